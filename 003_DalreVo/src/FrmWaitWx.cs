/*
 * Runs one payment-service operation while this waiting form is shown: creating a payment,
 * refunding, polling a payment's state, or testing the network. The trade type passed to the
 * constructor picks the operation. The Load handler starts one BackgroundWorker for that mode.
 * Each worker's DoWork makes the network call and parks its reply or exception in a field, and its
 * RunWorkerCompleted handler reads that field on the UI thread, decides the outcome, and either
 * closes the form or starts another worker. A payment whose outcome is unclear switches the form
 * into query mode, where bwQuery restarts itself after each answer until QueryRstPorc sees a final
 * state or _stopQueryBw is set. The caller reads the result after closing from trade_status,
 * refund_status, LabelReturnMsg, NetTestRst and the fields written into RT.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.IO;
using Newtonsoft.Json;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.Net;
using ThoughtWorks.QRCode.Codec;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Jalvino.V2Https;

namespace DalreVo
{
    /// <summary>
    /// 收款界面、扫码界面、创建交易界面
    /// </summary>
    public class FrmWaitWx : Form
    {
        /// <summary>
        /// Outcome of a payment for the caller. It stays NOTPAY on every path that never sets it,
        /// such as a failed create or a failed connection, so NOTPAY alone does not mean the
        /// service reported NOTPAY.
        /// </summary>
        private wxpay_trade_state _trade_status = wxpay_trade_state.NOTPAY;
        /// <summary>
        /// Outcome of a refund. It starts as PROCESSING and changes only through
        /// bwRefund_RunWorkerCompleted, refundquery or the public setter, so a failed refund
        /// request leaves it at PROCESSING.
        /// </summary>
        private wxpay_refund_status _refund_status = wxpay_refund_status.PROCESSING;
        DateTime dtiStart = DateTime.Now;
        /// <summary>
        /// Fixed starting value that timer1_Tick compares countDown against. The difference is the
        /// number of elapsed one-second ticks, e.g. countDown 90 means 30 ticks.
        /// </summary>
        int _flagCountDown = 120;
        /// <summary>
        /// Seconds shown in lblTick. It is decremented once per timer1 tick and clamped at 0 rather
        /// than going negative.
        /// </summary>
        int countDown =120;
        string _preMsg = "等待顾客输入密码确认付款，请提示顾客输入密码";
        /// <summary>
        /// Reply JSON of the create-payment call. CreateTrans fills it on the worker thread, and
        /// bwTrans_RunWorkerCompleted parses it afterwards on the UI thread.
        /// </summary>
        string strCTRst = string.Empty;
        /// <summary>
        /// Text of the last create-payment exception, with type, message, stack trace and any inner
        /// exception; it is built only for the log.
        /// </summary>
        string reqExStr = "";
        /// <summary>
        /// Raw reply of the refund call, written by CreateRefund inside bwRefund and parsed by
        /// bwRefund_RunWorkerCompleted.
        /// </summary>
        string strCRefund = string.Empty;
        /// <summary>
        /// Prompt put into lblMsg when the form opens directly in query mode.
        /// </summary>
        string _queryingDetMsg = ""; 
        /// <summary>
        /// _copypay is serialized as it is for the reverse requests to the wxpay_serverip host.
        /// _payinfo is the source for the V2 requests and for the order details written to the ini
        /// files.
        /// </summary>
        WxPayInfo _copypay;
        WxPayInfo _payinfo;

        /// <summary>
        /// Each worker that uses one of these fields parks its caught exception there, and the
        /// matching RunWorkerCompleted handler reads it. The DoWork clears its own field first, so
        /// an error from a previous run is not reported again.
        /// </summary>
        Exception _exTradePay;
        Exception _exTradeQuery;
        Exception _exTradeRefund;
        Exception _exRefundQuery;
        Exception _exTradeClose;

        public bool ManualCancel { get; set; }

        /// <summary>
        /// 返回支付结果
        /// </summary>
        public wxpay_trade_state trade_status
        {
            // Read-only for callers; it is set internally by the completion handlers, QueryRstPorc
            // and the cancel paths.
            get
            {
                return _trade_status;
            }
        }

        /// <summary>
        /// 退款结果
        /// </summary>
        public wxpay_refund_status refund_status
        {
            get
            {
                return _refund_status;
            }
            set
            {
                _refund_status = value;
            }
        }

        private bool IsProc = false;

        /// <summary>
        /// Message for the caller to show after the form closes. The last handler that runs before
        /// Close decides its text. It stays null on success paths that never set it, such as a
        /// successful create or refund.
        /// </summary>
        public string LabelReturnMsg
        {
            get;
            set;
        }

        /// <summary>
        /// Number of bwQuery runs, shown by DisplayLblMsg. It is incremented at the very start of
        /// DoWork, so a run stopped early by _stopQueryBw still counts.
        /// </summary>
        private int queryCount = 0;

        /// <summary>
        /// Stop flag for the bwQuery loop. It is checked after the five-second wait in DoWork and
        /// again at the start of RunWorkerCompleted. Setting it ends the loop within one cycle, and
        /// any answer from a query already under way is discarded.
        /// </summary>
        public bool _stopQueryBw
        {
            get;
            set;
        }

        /// <summary>
        /// When true, bwQuery queries once without the five-second wait, and the form closes after
        /// the first non-final answer. It must be set before the form loads, because the Load
        /// handler also reads it to change the labels and hide cancel.
        /// </summary>
        public bool QueryThenCloseWin
        {
            get;
            set;
        }

        /// <summary>
        /// Result of the testbeforepay mode, set by bwTestBeforePay_RunWorkerCompleted just before
        /// the form closes.
        /// </summary>
        public bool NetTestRst
        {
            get;
            set;
        }
        /// <summary>
        /// Latest query reply handed from bwQuery_DoWork to bwQuery_RunWorkerCompleted; it is null
        /// when the query threw.
        /// </summary>
        WxPayReturnInfo _queryretinfo = null;
        /// <summary>
        /// Mode chosen by the caller. The create-payment path rewrites it to payquery when the
        /// outcome must be found by querying, which makes DisplayLblMsg start showing the query
        /// count.
        /// </summary>
        public MyTradeType _TradeType;
        /// <summary>
        /// Count of OK presses whose query found no final state, shown in the red retry hint.
        /// </summary>
        int _btnClick= 0;

        /// <summary>
        /// Receives the ids, amount and time of successful answers. transaction_id and refund_id
        /// are written only when non-empty, and total_fee only when it is positive. time_end, and
        /// out_trade_no on the query path, are copied as they are.
        /// </summary>
        WxReturnToProduct RT;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="inpayinfo"></param>
        /// <param name="incopypay"></param>
        /// <param name="tradeType"></param>
        /// <param name="INRT"></param>
        public FrmWaitWx(WxPayInfo inpayinfo, WxPayInfo incopypay, MyTradeType tradeType, WxReturnToProduct INRT)
        {
            // InitializeComponent must run first because the rest of the constructor writes to
            // lblTick. The payment objects and the mode are only stored here; no request is sent
            // until the Load event.
            InitializeComponent();
            _payinfo = inpayinfo;
            _copypay = incopypay;
            this.RT = INRT;
            _TradeType = tradeType;
            lblTick.Text = countDown.ToString();
            _queryingDetMsg = "等待顾客输入密码确认付款，请提示顾客输入密码";            
        }

        /// <summary>
        /// Adjusts labels and buttons for the chosen mode, then starts one worker; payquery and any
        /// value not listed fall through to bwQuery. An exception is logged and shown, and no
        /// worker is started after the point where it occurred.
        /// </summary>
        private void FrmInitData_Load(object sender, EventArgs e)
        {
            try
            {
                // When the window-maximise setting is "1", the form fills the screen and pnlMain
                // is re-centred by hand. Each offset is half the free space, made whole by the F0
                // format and parsed back, e.g. a width of 1600 gives (1600 - 551) / 2 = 524.5
                // before rounding.
                if (!string.IsNullOrEmpty(GParam.WindowMax) && GParam.WindowMax == "1")
                {
                    this.WindowState = FormWindowState.Maximized;
                    int left = int.Parse(((decimal)(this.Width - pnlMain.Width) / 2).ToString("F0"));
                    int top = int.Parse(((decimal)(this.Height - pnlMain.Height) / 2).ToString("F0"));
                    pnlMain.Location = new Point(left, top);
                }

                if (_TradeType ==  MyTradeType.pay)
                {
                    lblLoading.Text = "正在创建交易，请稍等";
                }

                // Refund and network-test modes hide cancel. The Esc, N and Y shortcuts also
                // require the button to be visible, so these modes cannot be interrupted from the
                // form.
                if (_TradeType == MyTradeType.refund)
                {
                    lblLoading.Text = "正在退款，请稍等";
                    btnExit.Visible = false;

                    lblCloseWhenPay.Visible = false;
                }

                if (_TradeType == MyTradeType.payquery)
                {
                    lblMsg.Text = _queryingDetMsg;
                    lblMsg.Visible = true;
                    if (this.QueryThenCloseWin)
                    {
                        lblMsg.Text = "正在查询交易状态！";
                        lblLoading.Text = "正在查询交易状态！";
                        btnExit.Visible = false;
                    }
                }

                if (_TradeType == MyTradeType.testbeforepay)
                {
                    lblLoading.Text = "正在检查网络，请稍等";
                    btnExit.Visible = false;

                    lblCloseWhenPay.Visible = false;
                }

                // timer1 ticks every 1000 ms and drives the countdown, the foreground call and the
                // unlocking of cancel. It is started before the worker, so the countdown already
                // runs during the first request.
                timer1.Enabled = true;

                if (_TradeType ==  MyTradeType.pay)
                {
                    bwTrans.RunWorkerAsync();
                }
                else if (_TradeType == MyTradeType.refund)
                {
                    bwRefund.RunWorkerAsync();
                }
                else if (_TradeType == MyTradeType.testbeforepay)
                {
                    bwTestBeforePay.RunWorkerAsync();
                }
                else
                {
                    bwQuery.RunWorkerAsync();
                }
                    
            }
            catch (Exception ex)
            {
                GLog.WLog("FrmInitData_Load ex:" + ex.Message);
                MU.ShowOK_top("FrmInitData_Load ex:" + ex.Message);
            }            
        }

        /// <summary>
        /// Runs once a second: pulls the window forward, with any failure ignored, then updates the
        /// countdown and, once enough ticks have passed, unlocks cancel and shows the red warning.
        /// </summary>
        public void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // FindWindow with a null class looks for a top-level window whose title equals
                // this form's text, here the designer title 处理中.
                IntPtr hWnd_Notepad = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(hWnd_Notepad);
            }
            catch { }

            // Because countDown stops at 0, the check below can see at most 120 elapsed ticks. An
            // EnableCancelBtnTimeOut above 120 therefore never unlocks cancel through this path.
            countDown--;
            if (countDown <= 0)
            {
                countDown = 0;
            }
            if (!this.IsDisposed)
            {
                DisplayLblMsg();
            }

            // Elapsed ticks are _flagCountDown minus countDown. With EnableCancelBtnTimeOut at 30,
            // cancel unlocks on the tick where countDown drops to 90. The !btnExit.Enabled test
            // makes this run only while cancel is still locked.
            if ((Math.Abs(_flagCountDown) - Math.Abs(countDown)) >= GParam.EnableCancelBtnTimeOut &&  !btnExit.Enabled)
            {
                btnExit.Enabled = true;
                btnExit.BackgroundImage = global::DalreVo.Properties.Resources.微信_取消_正常;
                btnExit.Focus();
                lblRedWarning.Visible = true;
            }
        }

        /// <summary>
        /// Writes the remaining seconds and, only in query mode, the running count of query
        /// attempts into the labels.
        /// </summary>
        private void DisplayLblMsg()
        {
            lblTick.Text = countDown.ToString();
            if (_TradeType == MyTradeType.payquery)
            {
                lblLoading.Text = "正在查询交易状态(" + queryCount.ToString() + "次)";
                lblLoading.Visible = true;
            }
        }

        /// <summary>
        /// Asks the wxpay_serverip host for the state of a refund and closes the form on one of the
        /// listed answers. The status is read from the raw XML in org_xml_wx at
        /// xml/refund_status_N, where N = refund_count - 1, so a refund_count of 2 reads
        /// xml/refund_status_1. A missing node, bad XML or an unlisted value leaves "NOTPAY", which
        /// matches no branch and keeps the form open.
        /// </summary>
        void refundquery()
        {
            if (_refund_status == wxpay_refund_status.SUCCES)
            {
                timer1.Enabled = false;                
                Close();
            }

            // UploadString blocks the calling thread until the reply arrives and raises
            // WebException when the request fails.
            WebClient client = new WebClient();
            client.Headers["Content-Type"] = "application/json";
            client.Encoding = System.Text.Encoding.UTF8;
            //发送退款查询请求
            string ori = JsonConvert.SerializeObject(_copypay);
            
            string serip = _payinfo.wxpay_serverip;
            string rsltt = client.UploadString("http://" + serip + ":18916/wxpay/refundquery", "POST", ori);
            WxPayReturnInfo retinfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(rsltt);

            if (retinfo != null && !string.IsNullOrEmpty(retinfo.return_code)
                && retinfo.return_code.Trim().ToUpper() == "SUCCESS"
                && !string.IsNullOrEmpty(retinfo.result_code)
                && retinfo.result_code.Trim().ToUpper() == "SUCCESS")
            {
                string refundStatus = "NOTPAY";
                try
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(retinfo.org_xml_wx);
                    int refundAt = retinfo.refund_count - 1;

                    string xmlPathL = string.Format(@"xml/refund_status_{0}", refundAt);

                    XmlNode st = xmlDoc.SelectSingleNode(xmlPathL);

                    if (st != null)
                    {
                        //获取退款状态
                        refundStatus = st.InnerText;
                    }
                }
                catch { }

                // NOTSURE and CHANGE map to their own refund states. SUCCES and PROCESSING both
                // stop the timer and close the form, and PROCESSING overrides the SUCCES set just
                // before it.
                if (refundStatus == "NOTSURE")
                {
                    timer1.Enabled = false;
                    this._refund_status = wxpay_refund_status.NOTSURE;
                    lblLoading.Text = "交易已关闭，支付失败！";
                    Close();
                }

                else if (refundStatus == "CHANGE")
                {
                    timer1.Enabled = false;
                    this._refund_status = wxpay_refund_status.CHANGE;
                    lblLoading.Text = "交易已撤销，支付失败！";
                    Close();
                }

                else if (refundStatus == "SUCCES" || refundStatus == "PROCESSING")
                {
                    timer1.Enabled = false;
                    this._refund_status = wxpay_refund_status.SUCCES;

                    if (refundStatus == "PROCESSING")
                    {
                        this._refund_status = wxpay_refund_status.PROCESSING;
                    }
                    lblLoading.Text = "支付成功！";
                    Close();
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then repeats the reverse request until it succeeds or the
        /// operator gives up. A FAIL result with recall "Y" retries at once; from the third such
        /// answer on, each retry first asks whether to keep going. Any exception asks the same
        /// question every time. Any other answer breaks out to a last prompt asking whether to
        /// leave the transaction.
        /// </summary>
        public void btnESC_Click(object sender, EventArgs e)
        {
            //撤销确认
            string msg = "是否撤销交易？" + System.Environment.NewLine + 
                         "如果此订单用户支付失败，微信支付系统会将此订单关闭；" + System.Environment.NewLine +
                         "如果用户支付成功，微信支付系统会将此订单资金退还给用户。";
            DialogResult dlg = MessageBox.Show(msg, "", MessageBoxButtons.YesNo);
            if (dlg == DialogResult.No)
            {
                return;
            }

            // revTimes counts only recall answers, so exceptions never move the loop toward the
            // three-answer prompt.
            int revTimes = 0;
            while (true)
            {
                string rst = string.Empty;
                try
                {
                    //发起撤销
                    string ori = JsonConvert.SerializeObject(_copypay);
                    string serip = _payinfo.wxpay_serverip;
                    GLog.WLog("开始撤销");
                    string url = "http://" + serip + ":18916/wxpay/reverse";
                    // The body is sent as UTF-8 with ContentLength set to its byte count. Both
                    // timeouts treat GParam.httpTimeOut as seconds, e.g. 30 gives 30000 ms.
                    byte[] postData = Encoding.UTF8.GetBytes(ori);
                    HttpWebRequest webrqst = (HttpWebRequest)WebRequest.Create(url);
                    webrqst.Timeout = GParam.httpTimeOut * 1000;
                    webrqst.ReadWriteTimeout = GParam.httpTimeOut * 1000;
                    webrqst.Method = "POST";
                    webrqst.ContentType = "application/json;charset=utf-8";
                    webrqst.ContentLength = postData.Length;
                    using (Stream stream = webrqst.GetRequestStream())
                    {
                        stream.Write(postData, 0, postData.Length);
                    }
                    HttpWebResponse webrp = webrqst.GetResponse() as HttpWebResponse;
                    // The 800-byte array is replaced by the whole body. The response is copied
                    // through a 1024-byte buffer into a MemoryStream until Read returns 0, so a
                    // reply of any length is read completely.
                    byte[] bodyBuffer = new byte[800];
                    using (Stream bodyStream = webrp.GetResponseStream())
                    {
                        int HTTP_BUF_STEP_SIZE = 1024;
                        int fetchBytes = 0;
                        using (MemoryStream memStream = new MemoryStream())
                        {
                            byte[] buffer = new byte[HTTP_BUF_STEP_SIZE];
                            do
                            {
                                fetchBytes = bodyStream.Read(buffer, 0, HTTP_BUF_STEP_SIZE);
                                memStream.Write(buffer, 0, fetchBytes);
                            }
                            while (fetchBytes > 0);
                            bodyBuffer = memStream.ToArray();
                        }
                    }
                    rst = Encoding.UTF8.GetString(bodyBuffer);
                    GLog.WLog("撤销结束，结果：" + rst);
                    WxPayReturnInfo retinfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(rst);

                    // Only return_code SUCCESS together with result_code SUCCESS counts as
                    // reversed, and this sets trade_status to CLOSED.
                    if (retinfo != null && !string.IsNullOrEmpty(retinfo.return_code) && retinfo.return_code.Trim().ToUpper() == "SUCCESS")
                    {
                        if (!string.IsNullOrEmpty(retinfo.result_code) && retinfo.result_code.Trim().ToUpper() == "SUCCESS")
                        {
                            timer1.Enabled = false;
                            this._trade_status = wxpay_trade_state.CLOSED;
                            lblLoading.Text = "交易撤销成功";
                            Close();
                            return;
                        }
                        else if (!string.IsNullOrEmpty(retinfo.result_code) && retinfo.result_code.Trim().ToUpper() == "FAIL" &&
                            !string.IsNullOrEmpty(retinfo.recall) && retinfo.recall.Trim().ToUpper() == "Y")
                        {
                            revTimes++;
                            if (revTimes >= 3)
                            {
                                string msg2 = "交易撤销失败，是否重试？" + System.Environment.NewLine +
                                              "是：继续重试撤销。" + System.Environment.NewLine +
                                              "否：退出交易。";
                                DialogResult dlg2 = MessageBox.Show(msg2, "", MessageBoxButtons.YesNo);
                                if (dlg2 == DialogResult.No)
                                {
                                    timer1.Enabled = false;
                                    Close();
                                    return;
                                }
                            }
                            continue;
                        }
                    }
                    // Reached for a non-SUCCESS return_code, or for a result that is neither
                    // SUCCESS nor FAIL with recall "Y"; the loop ends and the last prompt follows.
                    break;
                }
                catch (Exception er)
                {
                    string msg3 = "交易撤销失败，是否重试？" + System.Environment.NewLine +
                                  "是：继续重试撤销。" + System.Environment.NewLine +
                                  "否：退出交易。" + er.Message;
                    DialogResult dlg2 = MessageBox.Show(msg3, "", MessageBoxButtons.YesNo);
                    if (dlg2 == DialogResult.No)
                    {
                        timer1.Enabled = false;
                        Close();
                        return;
                    }
                }
            }
            DialogResult rstdlg = MessageBox.Show("交易撤销失败，是否退出交易？", "", MessageBoxButtons.YesNo);
            if (rstdlg == DialogResult.Yes)
            {
                timer1.Enabled = false;              
                Close();
            }
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before any control. Escape and N act as
        /// cancel and Y as OK, each only while that button is visible and enabled, which keeps the
        /// shortcuts in step with the screen. Alt+F4 is marked handled.
        /// </summary>
        private void FrmWait_KeyDown(object sender, KeyEventArgs e)
        {
            GLog.WLog("按下了键：" + e.KeyCode.ToString());
            if (e.KeyCode == Keys.Escape)
            {
                if (btnExit.Visible && btnExit.Enabled)
                {
                    this.btnExit_Click(null, null);
                }
            }
            else if (e.Alt && e.KeyCode == Keys.F4)
            {
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.N)
            {
                if (btnExit.Visible && btnExit.Enabled)
                {
                    this.btnExit_Click(null, null);
                }
            }
            else if (e.KeyCode == Keys.Y)
            {
                if (btnOK.Visible && btnOK.Enabled)
                {
                    this.btnOK_Click(null, null);
                }
            }
            
                
        }

        /// <summary>
        /// 查询核心
        /// </summary>
        /// <returns></returns>
        public WxPayReturnInfo QueryCore()
        {
           // Uses the configured httpTimeOut; the cancel paths call the overload with 6 seconds
           // instead.
           return QueryCore(GParam.httpTimeOut);
        }

        /// <summary>
        /// Sends an order query to the V2OrderQuery endpoint and returns the parsed reply; judging
        /// the reply is left to QueryRstPorc or the caller. The request is built as in CreateTrans:
        /// fresh random strings a, b, k and v go into f_req_rsp_model, and WxUtil.V2MakeModel
        /// builds the body from _payinfo. Exceptions pass to the caller.
        /// </summary>
        public WxPayReturnInfo QueryCore(int httpTimeout)
        {
            string retinfo = string.Empty;
            JsonSerializerSettings Settings = new JsonSerializerSettings();
            Settings.DefaultValueHandling = DefaultValueHandling.Ignore;

            string proType = GParam.v2_protocol;
            string baseurl = GParam.domain_name;
            string RequestMethod = "/api/V2OrderQuery";
            string url = proType + "://" + baseurl + RequestMethod;

            // Each random string is a fixed prefix plus the leading hex digits of a new GUID in
            // "N" format, which has 32 hex digits. The a and b strings are 18 characters long, and
            // k and v are 16.
            string random_str_a = "RA" + Guid.NewGuid().ToString("N").Substring(0, 16);
            string random_str_b = "RB" + Guid.NewGuid().ToString("N").Substring(0, 16);
            string random_str_k = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
            string random_str_v = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);

            f_req_rsp_model fmodel = new f_req_rsp_model();
            fmodel.k = random_str_k;
            fmodel.v = random_str_v;
            fmodel.r = random_str_a;
            fmodel.random_str_b = random_str_b;

            WxPayInfo _currpayinfo = _payinfo;

            WxPayInfo payInfoModel = WxUtil.V2MakeModel(_currpayinfo, fmodel);

            // Setting auth_code and goods_detail to null, together with
            // DefaultValueHandling.Ignore, leaves both out of the query JSON.
            payInfoModel.auth_code = null;
            payInfoModel.goods_detail = null;

            string json = JsonConvert.SerializeObject(payInfoModel, Settings);
            GLog.WLog("发送查询请求");

            retinfo = MU.HttpReq(url, json, httpTimeout);
            GLog.WLog("收到查询请求结果,json=>\r\n" + retinfo);

            WxPayReturnInfo rst = JsonConvert.DeserializeObject<WxPayReturnInfo>(retinfo);
            return rst;
        }

        /// <summary>
        /// 关闭timer防止错误
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmWaitWx_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the timer is stopped. A running BackgroundWorker still finishes and raises
            // RunWorkerCompleted, so the query loop is ended by _stopQueryBw rather than here.
            try
            {
                this.timer1.Enabled = false;
            }
            catch (Exception ex)
            {
                GLog.WLog("FrmWaitWx_FormClosing ex:" + ex.Message);
            }
        }

        /// <summary>
        /// One cycle of the query loop on a worker thread. It counts the attempt, waits five
        /// seconds unless QueryThenCloseWin is set, gives up if _stopQueryBw was set meanwhile,
        /// then queries.
        /// </summary>
        private void bwQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            this._exTradeQuery = null;
            try
            { 
                queryCount++;                               
            
                if(!this.QueryThenCloseWin)
                {
                    //先停一下，再查询
                    Thread.Sleep(5000);
                }

                if (_stopQueryBw)
                {
                    //提前停止
                    GLog.WLog("_stopQueryBw bwQuery_DoWork:" + this._stopQueryBw.ToString());
                    return;
                }

                // Cleared first so that when QueryCore throws, the completion handler sees null
                // instead of the previous cycle's answer.
                this._queryretinfo = null;

                //进行查询
                this._queryretinfo = QueryCore();
            }
            catch (Exception ex)
            {
                this._exTradeQuery = ex;
            }
        }

        /// <summary>
        /// Runs on the UI thread after each query. A caught exception only sets LabelReturnMsg, and
        /// the loop goes on because QueryRstPorc returns false for null. A final state ends the
        /// loop through QueryRstPorc. Otherwise the form closes in QueryThenCloseWin mode, or the
        /// same worker is restarted, which works because it is no longer busy once this handler
        /// runs.
        /// </summary>
        private void bwQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (this._stopQueryBw)
            {
                GLog.WLog("_stopQueryBw bwQuery_RunWorkerCompleted 1:" + this._stopQueryBw.ToString());
                return;
            }

            if (_exTradeQuery != null)
            {
                Exception eex = _exTradeQuery;
                GLog.WLog("查询交易状态时异常:" + MU.GED(eex));
                this.LabelReturnMsg = "查询交易状态时异常:" + eex.Message;
                
                if (eex is WebException)
                {
                    this.LabelReturnMsg = "查询交易状态时异常,请检查网络:" + eex.Message;
                }
            }

            WxPayReturnInfo retinfo = _queryretinfo;

            var v = this.QueryRstPorc(retinfo);
            if (v)
            {
                return;
            }
            GLog.WLog("已查询次数：" + this.queryCount.ToString());
            if (this._stopQueryBw)
            {
                GLog.WLog("_stopQueryBw bwQuery_RunWorkerCompleted 2:" + this._stopQueryBw.ToString());
                return;
            }

            if (this.QueryThenCloseWin)
            {
                GLog.WLog("QueryThenCloseWin:" + this.QueryThenCloseWin.ToString());
                this.Close();
            }
            else
            {
                bwQuery.RunWorkerAsync();
            }            
        }

        /// <summary>
        /// Records the order as pending before the create request, with an empty status in the
        /// last-order file and a 创建 line in the daily file. bwTrans_RunWorkerCompleted calls
        /// DelLast on each path that ends the payment there, and keeps the record on the paths that
        /// hand over to querying.
        /// </summary>
        private void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {
            this._exTradePay = null;
            try
            {
                WriteLastQueryOrderIni("");
                WriteOrderAndStatsuIni(ReturnToProductStatus.创建);

                CreateTrans();
            }
            catch (Exception ex)
            {
                this._exTradePay = ex;
            }
        }

        /// <summary>
        /// Decides the create-payment outcome on the UI thread from _exTradePay and strCTRst.
        /// </summary>
        private void bwTrans_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_exTradePay != null)
            {
                Exception ex = _exTradePay;
                reqExStr = string.Format("异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                    ex.GetType().Name, ex.Message, ex.StackTrace);

                if(ex.InnerException!=null)
                {
                    reqExStr += string.Format("InnerException异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                       ex.InnerException.GetType().Name, ex.InnerException.Message, ex.InnerException.StackTrace);
                }

                GLog.WLog("付款时异常：" + reqExStr);

                // A WebException other than ConnectFailure or NameResolutionFailure can occur
                // after the request reached the server, so such a payment is settled by querying.
                // Those two statuses mean no connection was made, and the payment is failed
                // outright.
                if (ex is WebException)
                {
                    WebException web_ex = (WebException)ex;
                    GLog.WLog("付款时Web异常：" + web_ex.Message);
                    GLog.WLog("付款时Web异常,Status：" +  web_ex.Status.ToString());
                    if (web_ex.Status != WebExceptionStatus.ConnectFailure && web_ex.Status != WebExceptionStatus.NameResolutionFailure)
                    {
                        GLog.WLog("准备异常处理");
                        this.PayExpProc1();
                    }
                    else
                    {
                        this.DelLast();
                        this.LabelReturnMsg = "支付失败：无法连接服务器，请检查网络连接！";
                        GLog.WLog("bwTrans_RunWorkerCompleted:" + this.LabelReturnMsg);
                        this.Close();
                    }
                }
                else
                {
                    this.DelLast();
                    this.LabelReturnMsg = "支付失败：可能是网络问题。" + ex.Message;
                    GLog.WLog("bwTrans_RunWorkerCompleted:" + this.LabelReturnMsg);
                    this.Close();
                }
                
                return;
            }

            // A reply that cannot be parsed is also handed over to querying instead of being
            // failed.
            WxPayReturnInfo retinfo = null;

            try
            {
                retinfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(strCTRst);
            }
            catch (Exception ex)
            {
                string arlm = "支付失败:无法接收服务器消息。" + ex.Message;
                if (!string.IsNullOrEmpty(strCTRst))
                {
                    arlm += "RST:" + strCTRst;
                }

                this.LabelReturnMsg = arlm;
                GLog.WLog(arlm);

                PayExpProc1();

                return;
            }

            if (retinfo != null)
            {
                if (!string.IsNullOrEmpty(retinfo.return_code) && retinfo.return_code.Trim().ToUpper() == "SUCCESS")
                {
                    // SUCCESS on both codes is a completed payment: the pending record is dropped,
                    // a 成功 line is written, and RT is filled before closing.
                    if (!string.IsNullOrEmpty(retinfo.result_code) && retinfo.result_code.Trim().ToUpper() == "SUCCESS")
                    {
                        //交易成功，准备返回前台信息
                        this.DelLast();
                        //相应结果成功时写成功状态
                        this.WriteOrderAndStatsuIni(ReturnToProductStatus.成功);
                        //交易成功直接关闭交易窗口
                        GLog.WLog("result_code:" + retinfo.result_code);

                        if (!string.IsNullOrEmpty(retinfo.transaction_id))
                        {
                            this.RT.transaction_id = retinfo.transaction_id;
                        }
                            
                        this.RT.time_end = retinfo.time_end;

                        // total_fee is copied only when SIString.TryInt gives a value above 0;
                        // otherwise RT keeps the amount it already holds.
                        if (SIString.TryInt(retinfo.total_fee) > 0)
                        {
                            this.RT.total_fee = SIString.TryInt(retinfo.total_fee);
                        }

                        this._trade_status = wxpay_trade_state.SUCCESS;
                        this.Close();
                        return;
                    }
                    else if (!string.IsNullOrEmpty(retinfo.result_code) && retinfo.result_code.Trim().ToUpper() == "FAIL"
                        && !string.IsNullOrEmpty(retinfo.err_code)
                        && (retinfo.err_code.Trim().ToUpper() == "USERPAYING" || retinfo.err_code.Trim().ToUpper() == ("SYSTEMERROR")
                            || retinfo.err_code.Trim().ToUpper() == ("BANKERROR")))
                    {
                        //输入密码，继续
                        GLog.WLog("code:" + retinfo.err_code);
                        // USERPAYING, SYSTEMERROR and BANKERROR leave the payment open, so the
                        // form switches to query mode and starts bwQuery. SYSTEMERROR and
                        // BANKERROR show a prompt to check the customer's phone instead of the
                        // password prompt.
                        this._TradeType = MyTradeType.payquery;
                        this.lblMsg.Text = "等待顾客输入密码确认付款，请提示顾客输入密码";
                        this.lblMsg.Visible = true;

                        if (retinfo.err_code.Trim().ToUpper() == ("SYSTEMERROR")
                        || retinfo.err_code.Trim().ToUpper() == ("BANKERROR"))
                        {
                            this.lblMsg.Text = retinfo.err_code.Trim() + "正在确认交易状态，请查看客户手机是否付款成功";
                        }

                        bwQuery.RunWorkerAsync();
                        return;
                    }
                    else
                    {
                        // Any other result_code fails the payment with err_code_des and err_code;
                        // AUTHCODEEXPIRE gets a re-enter-the-code message instead. The form is
                        // closed at the end of the method.
                        this.DelLast();

                        string show = "支付失败:  " + retinfo.err_code_des + " (" + retinfo.err_code + ")";

                        this.LabelReturnMsg = show;

                        if (!string.IsNullOrEmpty(retinfo.err_code) && retinfo.err_code.ToUpper() == "AUTHCODEEXPIRE")
                        {
                            this.LabelReturnMsg = "支付失败:条码错误，请重新输入！(" + retinfo.err_code_des + ")";
                        }
                    }

                }
                else
                {
                    // When return_code is not SUCCESS, the message comes from return_msg, with the
                    // two known sub-merchant messages reworded.
                    this.LabelReturnMsg = "支付失败：未知错误。";
                    if (!string.IsNullOrEmpty(retinfo.return_msg))
                    {
                        GLog.WLog("return_code FAIL:" + retinfo.return_msg);
                        this.LabelReturnMsg = "支付失败:" + retinfo.return_msg;
                        if (retinfo.return_msg == "sub_mch_id参数格式错误")
                        {
                            //(子商户格式错误，终端提示设置重新扫码设置。)"
                            this.LabelReturnMsg = "支付失败:子商户参数格式错误，请检查设置！(" + retinfo.return_msg + ")";
                        }
                        else if (retinfo.return_msg == "商户号mch_id或sub_mch_id不存在")
                        {
                            this.LabelReturnMsg = "支付失败:子商户参数错误，请检查设置！(" + retinfo.return_msg + ")";
                        }

                        //通过服务器返回的，需要进行交易状态的查询.
                        string responseheader = "ResponseHeader".ToLower();
                        // Messages that suggest a transport timeout hand the payment over to
                        // querying instead of failing it. A message matches if it contains
                        // "responseheader" in any case, "超时", or both "time" and "out"; e.g. "The
                        // operation has timed out" matches on the last rule.
                        if (retinfo.return_msg.ToLower().Contains(responseheader) ||
                            retinfo.return_msg.Contains("超时") || ((retinfo.return_msg.ToLower().Contains("time")) 
                             && retinfo.return_msg.ToLower().Contains("out")))
                        {
                            GLog.WLog("服务端返回的特殊错误需要查询交易状态.retinfo.return_msg:" + retinfo.return_msg);
                            PayExpProc1();
                            return;
                        }
                    }

                    this.DelLast();
                }
            }
            else
            {
                this.DelLast();
                this.LabelReturnMsg = "支付失败:未能连接到服务。";
            }

            // Every branch that did not return above ends here with LabelReturnMsg already set.
            Close();
        }

        /// <summary>
        /// Sends the payment-create request to V2MicroPay on a worker thread and leaves the checked
        /// reply in strCTRst. If the reply carries rsp_aes_data, it is decrypted with this call's k
        /// and v strings, and its return_code and result_code replace the outer ones when present.
        /// Its echoed random_str_a and random_str_b must equal the ones just sent, or an exception
        /// is thrown. A SUCCESS reply without rsp_aes_data also throws.
        /// </summary>
        public string CreateTrans()
        {
            JsonSerializerSettings Settings = new JsonSerializerSettings();
            Settings.DefaultValueHandling = DefaultValueHandling.Ignore;

            string proType = GParam.v2_protocol;
            string baseurl = GParam.domain_name;
            string RequestMethod = "/api/V2MicroPay";
            string url = proType + "://" + baseurl + RequestMethod;

            string random_str_a = "RA" + Guid.NewGuid().ToString("N").Substring(0, 16);
            string random_str_b = "RB" + Guid.NewGuid().ToString("N").Substring(0, 16);            
            string random_str_k = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
            string random_str_v = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);

            WxPayInfo _currpayinfo = _payinfo;

            f_req_rsp_model fmodel = new f_req_rsp_model();
            fmodel.k = random_str_k;
            fmodel.v = random_str_v;
            fmodel.r = random_str_a;
            fmodel.random_str_b = random_str_b;

            WxPayInfo payInfoModel = WxUtil.V2MakeModel(_currpayinfo, fmodel);
            // sub_appid is dropped from the create body, because Ignore skips nulls.
            payInfoModel.sub_appid = null;

            string json = JsonConvert.SerializeObject(payInfoModel, Settings);
            GLog.WLog("创建交易，通讯开始");

            // strCTRst first holds the raw reply and is overwritten at the end with the
            // re-serialized, possibly updated object.
            strCTRst = MU.HttpReq(url, json);

            GLog.WLog("创建交易，通讯结束:\r\n" + strCTRst);

          
            WxPayReturnInfo rsp = JsonConvert.DeserializeObject<WxPayReturnInfo>(strCTRst);
            if (rsp != null && !string.IsNullOrEmpty(rsp.return_code)
                && rsp.return_code == "SUCCESS" && string.IsNullOrEmpty(rsp.rsp_aes_data))
            {
                throw new Exception("缺少rsp_aes_data！");
            }

            rsp_aes_model rsp_aes = null;
            if (rsp != null && !string.IsNullOrEmpty(rsp.rsp_aes_data))
            {
                rsp_aes = null;
                string destRsp = SPayApply_AES.Decrypt(rsp.rsp_aes_data, random_str_k, random_str_v);

                rsp_aes = JsonConvert.DeserializeObject<rsp_aes_model>(destRsp);

                if (!string.IsNullOrEmpty(rsp_aes.return_code))
                {
                    rsp.return_code = rsp_aes.return_code;
                    rsp.result_code = rsp_aes.result_code;
                }

                if (rsp_aes != null && rsp_aes.random_str_a != random_str_a)
                {
                    throw new Exception("随机字符串A不相等！");
                }
                if (rsp_aes != null && rsp_aes.random_str_b != random_str_b)
                {
                    throw new Exception("随机字符串B不相等！");
                }
            }

            strCTRst = JsonConvert.SerializeObject(rsp, Settings);
            return strCTRst;
        }

        /// <summary>
        /// Shows the check-the-phone notice and switches the form to query mode. bwQuery must be
        /// idle here, since RunWorkerAsync throws InvalidOperationException on a busy worker.
        /// </summary>
        private void PayExpProc1()
        {
            this.lblMsg.Visible = true;
            this.lblMsg.Text = "创建交易时出现网络异常，请查看客户手机是否已付款。" + Environment.NewLine +
                "正在查询交易状态，请稍候";
            _TradeType = MyTradeType.payquery;
            bwQuery.RunWorkerAsync();
        }

        /// <summary>
        /// Worker side of refund mode: CreateRefund leaves the raw reply in strCRefund, and any
        /// exception goes to _exTradeRefund.
        /// </summary>
        private void bwRefund_DoWork(object sender, DoWorkEventArgs e)
        {
            this._exTradeRefund = null;
            try
            {
                CreateRefund();               
            }
            catch (Exception ex)
            {
                this._exTradeRefund = ex;
            }
        }

        /// <summary>
        /// Any exception from the request is shown, and the form closes with refund_status still
        /// PROCESSING. SUCCESS on both codes sets SUCCES and copies refund_id, transaction_id and
        /// out_trade_no into RT when present. Other answers only set LabelReturnMsg, and a parse
        /// error is shown in a message box before closing.
        /// </summary>
        private void bwRefund_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_exTradeRefund != null)
            {
                MU.ShowOK_top(_exTradeRefund.Message);
                GLog.WLog("bwRefund_RunWorkerCompleted-" + MU.GED(_exTradeRefund));

                this.Close();
                return;
            }

            try
            {
                WxPayReturnInfo retinfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(strCRefund);
                if (retinfo != null)
                {
                    if (!string.IsNullOrEmpty(retinfo.return_code) && retinfo.return_code.Trim().ToUpper() == "SUCCESS")
                    {
                        if (!string.IsNullOrEmpty(retinfo.result_code) && retinfo.result_code.Trim().ToUpper() == "SUCCESS")
                        {

                            this._refund_status = wxpay_refund_status.SUCCES;

                            if (!string.IsNullOrEmpty(retinfo.refund_id))
                            {
                                this.RT.refund_id = retinfo.refund_id;
                            }

                            if (!string.IsNullOrEmpty(retinfo.transaction_id))
                            {
                                this.RT.transaction_id = retinfo.transaction_id;
                            }

                            if (!string.IsNullOrEmpty(retinfo.out_trade_no))
                            {
                                this.RT.out_trade_no = retinfo.out_trade_no;

                            }
                            
                            this.Close();
                            return;
                        }
                        else
                        {
                            this.LabelReturnMsg = "退款失败:" + retinfo.err_code + " " + retinfo.err_code_des;
                        }
                    }
                    else
                    {
                        this.LabelReturnMsg = "退款失败:" + retinfo.return_msg;
                    }
                }
                else
                {
                    this.LabelReturnMsg = "退款失败:未能连接到服务。";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + strCRefund);
            }
            this.Close();
        }
        /// <summary>
        /// Builds the refund request as CreateTrans does and stores the raw reply in strCRefund;
        /// the reply is not decrypted here. An ini file next to the executable can redirect the
        /// request. With user_cert "1" and a non-empty server_ip, it goes over http to server_ip at
        /// GParam.serverPort, path /wxpay/refund3, and the body becomes a shallow copy of _payinfo
        /// instead of the V2 model.
        /// </summary>
        private void CreateRefund()
        {

            JsonSerializerSettings Settings = new JsonSerializerSettings();
            Settings.DefaultValueHandling = DefaultValueHandling.Ignore;

            string proType = GParam.v2_protocol;
            string baseurl = GParam.domain_name;
            string RequestMethod = "/api/V2Refund";
            string url = proType + "://" + baseurl + RequestMethod;

            string random_str_a = "RA" + Guid.NewGuid().ToString("N").Substring(0, 16);
            string random_str_b = "RB" + Guid.NewGuid().ToString("N").Substring(0, 16);

            string random_str_k = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
            string random_str_v = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);

            WxPayInfo _currpayinfo = this._payinfo;

            f_req_rsp_model fmodel = new f_req_rsp_model();
            fmodel.k = random_str_k;
            fmodel.v = random_str_v;
            fmodel.r = random_str_a;
            fmodel.random_str_b = random_str_b;

            WxPayInfo payInfoModel = WxUtil.V2MakeModel(_currpayinfo, fmodel);

            payInfoModel.sub_appid = null;
            string ori = JsonConvert.SerializeObject(payInfoModel, Settings);

            try
            {
                string _refundchl = "0";
                string _serverip = "";
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                // As a side effect, this updates the shared GParam.WxUserCertIniFname with the
                // full ini path.
                GParam.WxUserCertIniFname = System.IO.Path.Combine(path, GParam.WxUserCertIni);
                if (System.IO.File.Exists(GParam.WxUserCertIniFname))
                {
                    _refundchl = SIIniFile.GetLocalSysParam(GParam.CfgSectionName, "user_cert", "0", GParam.WxUserCertIniFname);
                    _serverip = SIIniFile.GetLocalSysParam(GParam.CfgSectionName, "server_ip", "", GParam.WxUserCertIniFname);
                }

                if (_refundchl == "1" && !string.IsNullOrEmpty(_serverip))
                {
                    url = @"http://" + _serverip + ":" + GParam.serverPort + "/wxpay/refund3";
                    _currpayinfo = _payinfo.ShallowCopy();
                    ori = JsonConvert.SerializeObject(_currpayinfo, Settings);
                    GLog.WLog("地址：\r\n" + url);
                }
            }
            catch (Exception err)
            {
                // A failure while reading the ini or switching the target is only logged, and the
                // request goes ahead with the url and body set up to that point.
                GLog.WLog("非子商户退款特殊处理 ex:" + err.Message);
            }

            GLog.WLog("退款开始");

            strCRefund = MU.HttpReq(url, ori);

            GLog.WLog("退款结束:" + strCRefund);            
        }

        /// <summary>
        /// Cancel has three meanings. If OK is already shown, this is the second step: one last
        /// query through bwAgainQuery decides between a final state and giving up. Otherwise, with
        /// EnableCancelWhenPay at 1, the query loop and countdown stop and bwCancel tries to
        /// reverse the payment. Without it, FirstCancelClick only switches to the two-button
        /// choice.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            GLog.WLog("触发了取消事件");
            if (btnOK.Visible)
            {
                btnExit.Enabled = false;
                this.lblMsg.Text = "正在确认交易状态，请稍等……";
                bwAgainQuery.RunWorkerAsync();
            }
            else
            {
                if (_payinfo.EnableCancelWhenPay == 1)
                {
                    this._stopQueryBw = true;
                    timer1.Enabled = false;
                    btnExit.Enabled = false;
                    lblMsg.Text = "正在关闭交易，请稍等……";
                    bwCancel.RunWorkerAsync();
                }
                else
                {
                    FirstCancelClick();
                }
            }
        }

        /// <summary>
        /// Runs one query on the UI thread, so the form does not respond until it returns. A query
        /// exception is logged and treated like no answer. A final state closes the form through
        /// QueryRstPorc; otherwise the press is counted and the red hint shows the count, e.g. 2
        /// after the second press that finds nothing.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            WxPayReturnInfo retinfo = null;
            try
            {
                retinfo = QueryCore();
            }
            catch (Exception ex)
            {
                GLog.WLog("btnOK_Click:" + MU.GED(ex));
            }

            var v = this.QueryRstPorc(retinfo);
            if (v)
            {
                return;
            }

            _btnClick++;
            lblLoading.Text = string.Format("没有查到支付成功交易{0}次，可继续按确定查询支付交易", _btnClick.ToString());
            lblLoading.ForeColor = System.Drawing.Color.Red;
        }

        /// <summary>
        /// Records the order in flight in GParam.LastQueryOrderIniFname, and DelLast deletes the
        /// whole file. There is no catch here, so a write failure inside bwTrans_DoWork fails the
        /// create as an ordinary exception.
        /// </summary>
        public void WriteLastQueryOrderIni(string tradeStatus)
        {
            //最后查询的信息
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "trade_status", tradeStatus, GParam.LastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "out_trade_no", this._payinfo.out_trade_no, GParam.LastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "flow_no", this._payinfo.flow_no, GParam.LastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "total_fee", this._payinfo.total_fee.ToString(), GParam.LastQueryOrderIniFname);
        }

        /// <summary>
        /// Deletes the pending-order file. File.Delete does nothing when the file is absent, and
        /// any other error is swallowed.
        /// </summary>
        private void DelLast()
        {
            try
            {
                GLog.WLog("D Last");
                System.IO.File.Delete(GParam.LastQueryOrderIniFname);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes one entry per order, keyed by out_trade_no, into a daily file
        /// txt/WX&lt;yyyy-MM-dd&gt;.ini next to the executable, creating the folder if needed. The
        /// value is amount, status and a millisecond timestamp. total_fee is in hundredths, e.g.
        /// 1234 becomes "12.34", padded to eight characters as "   12.34". Errors are only logged.
        /// </summary>
        public void WriteOrderAndStatsuIni(ReturnToProductStatus sta)
        {
            try
            {
                string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string p2 = System.IO.Path.Combine(path, @"txt");
                if (!System.IO.Directory.Exists(p2))
                {
                    System.IO.Directory.CreateDirectory(p2);
                }

                string p3 = "WX" + DateTime.Now.ToString("yyyy-MM-dd") + ".ini";
                string p4 = System.IO.Path.Combine(p2, p3);

                string p5 = this._payinfo.out_trade_no;

                decimal amt = (decimal)this._payinfo.total_fee / 100;
                string p6 = amt.ToString("F2");
                p6 = p6.PadLeft(8, ' ');

                string mailMsgCont = string.Format("{0},{1},{2}", p6, sta.ToString(), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                SIIniFile.SetLocalSysParam(GParam.IniSectionName, p5, mailMsgCont, p4);
            }
            catch (Exception ex)
            {
                GLog.WLog("WriteOrderAndStatsuIni ex:" + ex.Message);
            }
        }

        /// <summary>
        /// Interprets a query reply and returns true once it has closed the form. It returns false
        /// only for a null reply or a trade state of USERPAYING, and an empty trade_state also
        /// counts as USERPAYING. Every other reply closes the form, including error codes and
        /// non-SUCCESS return codes. The error-code and return-code branches close without calling
        /// DelLast, so the pending-order file stays.
        /// </summary>
        private bool QueryRstPorc(WxPayReturnInfo retinfo)
        {
            if (retinfo != null)
            {
                if (!string.IsNullOrEmpty(retinfo.return_code) && retinfo.return_code.Trim().ToUpper() == "SUCCESS")
                {
                    if (!string.IsNullOrEmpty(retinfo.result_code) && retinfo.result_code.Trim().ToUpper() == "SUCCESS")
                    {
                        string tdst = "USERPAYING";
                        if (!string.IsNullOrEmpty(retinfo.trade_state) && !string.IsNullOrEmpty(retinfo.trade_state.Trim()))
                        {
                            tdst = retinfo.trade_state.Trim().ToUpper();
                        }

                        GLog.WLog("返回的交易状态:" + tdst);

                        if (tdst == "CLOSED")
                        {
                            this.DelLast();
                            this.timer1.Enabled = false;
                            this._trade_status = wxpay_trade_state.CLOSED;
                            this.LabelReturnMsg = "交易已关闭，支付失败！";
                            this.Close();

                            return true;
                        }
                        else if (tdst == "REVOKED")
                        {
                            this.DelLast();
                            this.timer1.Enabled = false;
                            this._trade_status = wxpay_trade_state.REVOKED;
                            this.LabelReturnMsg = "交易已被撤销，顾客未付款成功。若要收款，请重新扫码！";
                            this.Close();

                            return true;
                        }
                        else if (tdst == "PAYERROR")
                        {
                            this.DelLast();
                            this.timer1.Enabled = false;
                            this._trade_status = wxpay_trade_state.PAYERROR;
                            this.LabelReturnMsg = "支付失败，需要重新扫码。(输错密码或其他原因，如银行返回失败。)";
                            this.Close();

                            return true;
                        }
                        else if (tdst == "SUCCESS")
                        {
                            this.DelLast();
                            //相应结果成功时写成功状态
                            this.WriteOrderAndStatsuIni(ReturnToProductStatus.成功);
                            this.timer1.Enabled = false;

                            if (!string.IsNullOrEmpty(retinfo.transaction_id))
                            {
                                this.RT.transaction_id = retinfo.transaction_id;                                
                            }
                            this.RT.out_trade_no = retinfo.out_trade_no;

                            if(SIString.TryInt(retinfo.total_fee)>0)
                            {
                                this.RT.total_fee = SIString.TryInt(retinfo.total_fee);
                            }

                            this.RT.time_end = retinfo.time_end;
                            this._trade_status = wxpay_trade_state.SUCCESS;
                            this.LabelReturnMsg = "支付成功！";
                            this.Close();

                            return true;
                        }
                        else if (tdst == "USERPAYING")
                        {
                            //用户支付中
                            this._trade_status = wxpay_trade_state.USERPAYING;
                            this.LabelReturnMsg = "用户支付中";
                        }
                        else if (tdst == "NOTPAY")
                        {
                            this.DelLast();
                            this.timer1.Enabled = false;
                            this._trade_status = wxpay_trade_state.NOTPAY;
                            this.LabelReturnMsg = "支付失败，客户在手机上关闭了付款界面(密码输入界面点击了关闭)。";
                            this.Close();

                            return true;
                        }
                        else
                        {
                            // Any other trade state closes the form with the raw state as the
                            // message. REFUND and NOPAY also set their own trade_status; the rest
                            // keep the previous value.
                            this.DelLast();
                            this.timer1.Enabled = false;
                            this.LabelReturnMsg = tdst;

                            if (tdst == "REFUND")
                            {                                
                                this._trade_status = wxpay_trade_state.REFUND;
                                this.LabelReturnMsg = "这笔交易已退款！";
                            }
                            
                            //交易未发生支付
                            if (tdst == "NOPAY")
                            {
                                this._trade_status = wxpay_trade_state.NOPAY;
                            }

                            this.Close();

                            return true;
                        }
                    }
                    else
                    {
                        // When result_code is not SUCCESS, the message shows err_code and
                        // err_code_des, or a rescan message for ORDERNOTEXIST.
                        this.LabelReturnMsg = string.Format("err_code:{0};err_code_des:{1};", retinfo.err_code ?? "", retinfo.err_code_des ?? "");
                        if (!string.IsNullOrEmpty(retinfo.err_code) && retinfo.err_code.ToUpper() == "ORDERNOTEXIST")
                        {
                            this.LabelReturnMsg = "订单不存在，如需支付，请重新扫码！";                            
                        }
                        this.Close();
                        return true;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(retinfo.return_code) && retinfo.return_code.Trim().ToUpper() =="FAIL")
                    {
                        if (!string.IsNullOrEmpty(retinfo.return_msg))
                        {
                            this.LabelReturnMsg =  retinfo.return_msg;
                        }
                        this.Close();
                        return true;
                    }
                    else
                    {
                        this.Close();
                        return true;
                    }
                    
                }                
            }

            return false;
        }

        /// <summary>
        /// One-shot timer that re-enables cancel 2 s after FirstCancelClick; until then, a repeated
        /// click or key press on cancel does nothing.
        /// </summary>
        private void tmrEnableCancelBtn_Tick(object sender, EventArgs e)
        {
            btnExit.Enabled = true;
            tmrEnableCancelBtn.Stop();
        }

        /// <summary>
        /// Sends the reverse request for inp to wxpay_serverip and reports whether it succeeded,
        /// with at most two attempts. The finally block counts every pass, including those ended by
        /// continue: passes 1 and 2 send requests, and a third pass returns false at the top.
        /// Recall "Y" answers and exceptions both use up an attempt; any other non-success answer
        /// returns false at once. On success, trade_status becomes CLOSED.
        /// </summary>
        public bool CancelProc(WxPayInfo inp)
        {
            int trdCanceltimes = 0;

            while (true)
            {
                try
                {
                    if (trdCanceltimes >= 2)		
                    {		
                        return false;		
                    }  

                    string ori = JsonConvert.SerializeObject(inp);
                    string serip = _payinfo.wxpay_serverip;
                    string rst = string.Empty;
                    GLog.WLog("开始撤销");
                    string url = "http://" + serip + ":18916/wxpay/reverse";
                    byte[] postData = Encoding.UTF8.GetBytes(ori);
                    HttpWebRequest webrqst = (HttpWebRequest)WebRequest.Create(url);
                    webrqst.Timeout = GParam.httpTimeOut * 1000;
                    webrqst.ReadWriteTimeout = GParam.httpTimeOut * 1000;
                    webrqst.Method = "POST";
                    webrqst.ContentType = "application/json;charset=utf-8";
                    webrqst.ContentLength = postData.Length;
                    using (Stream stream = webrqst.GetRequestStream())
                    {
                        stream.Write(postData, 0, postData.Length);
                    }
                    HttpWebResponse webrp = webrqst.GetResponse() as HttpWebResponse;
                    byte[] bodyBuffer = new byte[800];
                    using (Stream bodyStream = webrp.GetResponseStream())
                    {
                        int HTTP_BUF_STEP_SIZE = 1024;
                        int fetchBytes = 0;
                        using (MemoryStream memStream = new MemoryStream())
                        {
                            byte[] buffer = new byte[HTTP_BUF_STEP_SIZE];
                            do
                            {
                                fetchBytes = bodyStream.Read(buffer, 0, HTTP_BUF_STEP_SIZE);
                                memStream.Write(buffer, 0, fetchBytes);
                            }
                            while (fetchBytes > 0);
                            bodyBuffer = memStream.ToArray();
                        }
                    }
                    rst = Encoding.UTF8.GetString(bodyBuffer);
                    GLog.WLog("撤销结束，结果：" + rst);
                    WxPayReturnInfo retinfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(rst);

                    if (retinfo != null && !string.IsNullOrEmpty(retinfo.return_code) && retinfo.return_code.Trim().ToUpper() == "SUCCESS")
                    {
                        if (!string.IsNullOrEmpty(retinfo.result_code) && retinfo.result_code.Trim().ToUpper() == "SUCCESS")
                        {
                            this._trade_status = wxpay_trade_state.CLOSED;
                            GLog.WLog("交易撤销成功");
                            return true;
                        }
                        else if (!string.IsNullOrEmpty(retinfo.result_code) && retinfo.result_code.Trim().ToUpper() == "FAIL" &&
                            !string.IsNullOrEmpty(retinfo.recall) && retinfo.recall.Trim().ToUpper() == "Y")
                        {
                            //继续撤销
                            continue;
                        }
                    }
                    break;
                }
                catch (Exception er)
                {
                    GLog.WLog("cancel ex:" + MU.GED(er));
                    continue;
                }
                finally
                {
                    trdCanceltimes++;       
                }
            }

            return false;
        }

        /// <summary>
        /// One-shot delay of 3 s after a successful reverse, so the revoked notice stays on screen
        /// before the form closes.
        /// </summary>
        private void tmrWaitAndClose_Tick(object sender, EventArgs e)
        {
            tmrWaitAndClose.Stop();
            Close();
        }

        /// <summary>
        /// Network test. The timeout is raised to at least 3 s, e.g. 1 becomes 3, and this changes
        /// _payinfo itself. The reply body is only logged, and any exception is left to the worker
        /// so that it arrives as e.Error.
        /// </summary>
        private void bwTestBeforePay_DoWork(object sender, DoWorkEventArgs e)
        {
            if (_payinfo.TestNetTimeOut < 3)
            {
                _payinfo.TestNetTimeOut = 3;
            }

            TestBeforePay tst = new TestBeforePay();
            tst.req_time = DateTime.Now.ToString();

            string ori = JsonConvert.SerializeObject(tst);

            string serip = _payinfo.wxpay_serverip;

            string url = "http://" + serip + ":18916/wxpay/nettest";
            GLog.WLog("检查网络开始");

            string rsltt = MU.HttpReq(url, ori, _payinfo.TestNetTimeOut);

            GLog.WLog("检查网络结束:" + rsltt);
        }

        private void bwTestBeforePay_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // NetTestRst is true whenever the request finished without throwing, whatever the
            // reply said.
            if (e.Error != null)
            {
                this.NetTestRst = false;
            }
            else
            {
                this.NetTestRst = true;
            }
            this.Close();
        }

        /// <summary>
        /// Queries with a 6 s timeout and attempts a reverse only while the service still reports
        /// USERPAYING; an e.Result of "1" means the payment was reversed. Exceptions from the query
        /// become e.Error.
        /// </summary>
        private void bwCancel_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = "0";

            WxPayReturnInfo retinfo = QueryCore(6);

            if (retinfo != null && !string.IsNullOrEmpty(retinfo.return_code)
                && retinfo.return_code.Trim().ToUpper() == "SUCCESS"
                && !string.IsNullOrEmpty(retinfo.result_code)
                && retinfo.result_code.Trim().ToUpper() == "SUCCESS"
                && !string.IsNullOrEmpty(retinfo.trade_state)
                && retinfo.trade_state.Trim().ToUpper() == "USERPAYING")
            {
                if (CancelProc(_copypay))
                {
                    e.Result = "1";
                }
            }
        }

        private void bwCancel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // After a reverse, the form shows the notice, sets trade_status to REVOKED and closes
            // once tmrWaitAndClose's 3 s have passed. Otherwise, including errors and payments
            // already past USERPAYING, it falls back to the same two-button choice as
            // FirstCancelClick, with the query loop and countdown stopped.
            btnExit.Enabled = true;

            if (e.Error != null)
            {
                GLog.WLog("bwCancel ex:" + MU.GED(e.Error));
            }

            if (e.Error == null && e.Result != null && e.Result.ToString() == "1")
            {
                lblMsg.Text = "交易已被撤销，顾客不会被扣款！" + "\r\n" + "请告知顾客，并与顾客确认！" + "\r\n";

                _trade_status = wxpay_trade_state.REVOKED;
                LabelReturnMsg = "交易已被撤销，顾客不会被扣款！请告知顾客，并与顾客确认！\r\n若要收款，请重新扫码！";
                tmrWaitAndClose.Start();
            }
            else
            {
                btnOK.Visible = true;
                btnOK.Focus();
                lblMsg.Text = string.Format("顾客正在支付中，请按以下的场景选择：" + "\r\n" +
                               "\r\n" + "1、如果确认顾客交易支付成功，请选择确定键，将继续查询" + "\r\n" + "当前交易。" + "\r\n" +
                               "\r\n" + "2、如果确认顾客取消了当前支付交易，请选择取消键，将" + "\r\n" + "回到结算界面，请再次按{0}付款或改用其它方式付款。" + "\r\n", GParam._payWayName);

                timer1.Enabled = false;
                this.lblTick.Visible = false;
                _stopQueryBw = true;
            }
        }

        /// <summary>
        /// Second-step query with a 6 s timeout; an exception is logged and leaves e.Result null.
        /// </summary>
        private void bwAgainQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                WxPayReturnInfo retinfo = QueryCore(6);

                e.Result = retinfo;
            }
            catch (Exception ex)
            {
                GLog.WLog("bwAgainQuery_DoWork ex:" + MU.GED(ex));
            }
        }

        /// <summary>
        /// A final state closes the form through QueryRstPorc. A null result or USERPAYING is taken
        /// as the operator's cancel: a 取消 line is written to the daily file and the form closes.
        /// trade_status keeps its value, which is USERPAYING in the latter case.
        /// </summary>
        private void bwAgainQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                btnExit.Enabled = true;

                if (e.Result != null)
                {
                    WxPayReturnInfo retinfo = e.Result as WxPayReturnInfo;
                    var ret = QueryRstPorc(retinfo);
                    if (ret)
                    {
                        return;
                    }
                }

                this.WriteOrderAndStatsuIni(ReturnToProductStatus.取消);
                //失败在撤销和关单时写入最后状态
                _stopQueryBw = true;
                Close();                               
            }
            catch (Exception ex)
            {
                GLog.WLog("bwAgainQuery_RunWorkerCompleted ex:" + MU.GED(ex));
                Close();
            }                
        }

        /// <summary>
        /// First cancel press when EnableCancelWhenPay is off. It hides the auto-close hint, locks
        /// cancel for 2 s, shows OK and the choice text, and stops the countdown and the query
        /// loop. bwQuery_RunWorkerCompleted discards the answer of a query still under way.
        /// </summary>
        private void FirstCancelClick()
        {
            this.lblCloseWhenPay.Visible = false;
            btnExit.Enabled = false;
            tmrEnableCancelBtn.Start();

            btnOK.Visible = true;
            btnOK.Focus();
            lblMsg.Text = string.Format("顾客正在支付中，请按以下的场景选择：" + "\r\n" +
                               "\r\n" + "1、如果确认顾客交易支付成功，请选择确定键，将继续查询" + "\r\n" + "当前交易。" + "\r\n" +
                               "\r\n" + "2、如果确认顾客取消了当前支付交易，请选择取消键，将" + "\r\n" + "回到结算界面，请再次按{0}付款或改用其它方式付款。" + "\r\n", GParam._payWayName);

            timer1.Enabled = false;
            this.lblTick.Visible = false;
            _stopQueryBw = true;
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblLoading;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lblMsg;
        private System.ComponentModel.BackgroundWorker bwQuery;
        private System.ComponentModel.BackgroundWorker bwTrans;
        private System.ComponentModel.BackgroundWorker bwRefund;
        private System.Windows.Forms.Label lblTick;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Timer tmrEnableCancelBtn;
        private System.Windows.Forms.Label lblRedWarning;
        private System.Windows.Forms.Timer tmrWaitAndClose;
        private System.Windows.Forms.Label lblCloseWhenPay;
        private System.ComponentModel.BackgroundWorker bwTestBeforePay;
        private System.ComponentModel.BackgroundWorker bwCancel;
        private System.Windows.Forms.PictureBox pbxHeaderLogo;
        private System.ComponentModel.BackgroundWorker bwAgainQuery;

        /// <summary>
        /// components holds only the three timers; the BackgroundWorkers are created without it and
        /// are not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The starting states that matter: cancel is disabled until timer1 or
        /// tmrEnableCancelBtn enables it, OK is hidden, KeyPreview is on for the shortcuts, and the
        /// title 处理中 is what timer1_Tick looks for when bringing the window forward.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWaitWx));
            this.lblLoading = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.lblMsg = new System.Windows.Forms.Label();
            this.bwQuery = new System.ComponentModel.BackgroundWorker();
            this.bwTrans = new System.ComponentModel.BackgroundWorker();
            this.bwRefund = new System.ComponentModel.BackgroundWorker();
            this.lblTick = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pbxHeaderLogo = new System.Windows.Forms.PictureBox();
            this.lblCloseWhenPay = new System.Windows.Forms.Label();
            this.lblRedWarning = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tmrEnableCancelBtn = new System.Windows.Forms.Timer(this.components);
            this.tmrWaitAndClose = new System.Windows.Forms.Timer(this.components);
            this.bwTestBeforePay = new System.ComponentModel.BackgroundWorker();
            this.bwCancel = new System.ComponentModel.BackgroundWorker();
            this.bwAgainQuery = new System.ComponentModel.BackgroundWorker();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxHeaderLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLoading
            // 
            this.lblLoading.AutoSize = true;
            this.lblLoading.BackColor = System.Drawing.Color.Transparent;
            this.lblLoading.Font = new System.Drawing.Font("宋体", 12F);
            this.lblLoading.Location = new System.Drawing.Point(43, 109);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(128, 16);
            this.lblLoading.TabIndex = 1;
            this.lblLoading.Text = "正在创建交易...";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblMsg.Location = new System.Drawing.Point(26, 160);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(409, 16);
            this.lblMsg.TabIndex = 5;
            this.lblMsg.Text = "等待顾客输入密码确认付款，请提示顾客输入密码...";
            this.lblMsg.Visible = false;
            // 
            // bwQuery
            // 
            this.bwQuery.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwQuery_DoWork);
            this.bwQuery.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwQuery_RunWorkerCompleted);
            // 
            // bwTrans
            // 
            this.bwTrans.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwTrans_DoWork);
            this.bwTrans.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwTrans_RunWorkerCompleted);
            // 
            // bwRefund
            // 
            this.bwRefund.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRefund_DoWork);
            this.bwRefund.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRefund_RunWorkerCompleted);
            // 
            // lblTick
            // 
            this.lblTick.AutoSize = true;
            this.lblTick.BackColor = System.Drawing.Color.Transparent;
            this.lblTick.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTick.Location = new System.Drawing.Point(327, 109);
            this.lblTick.Name = "lblTick";
            this.lblTick.Size = new System.Drawing.Size(32, 16);
            this.lblTick.TabIndex = 8;
            this.lblTick.Text = "...";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pbxHeaderLogo);
            this.pnlMain.Controls.Add(this.lblCloseWhenPay);
            this.pnlMain.Controls.Add(this.lblRedWarning);
            this.pnlMain.Controls.Add(this.btnExit);
            this.pnlMain.Controls.Add(this.btnOK);
            this.pnlMain.Controls.Add(this.lblLoading);
            this.pnlMain.Controls.Add(this.lblMsg);
            this.pnlMain.Controls.Add(this.lblTick);
            this.pnlMain.Location = new System.Drawing.Point(3, 3);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(551, 485);
            this.pnlMain.TabIndex = 11;
            // 
            // pbxHeaderLogo
            // 
            this.pbxHeaderLogo.Image = global::DalreVo.Properties.Resources.微信支付0;
            this.pbxHeaderLogo.Location = new System.Drawing.Point(0, 0);
            this.pbxHeaderLogo.Name = "pbxHeaderLogo";
            this.pbxHeaderLogo.Size = new System.Drawing.Size(551, 71);
            this.pbxHeaderLogo.TabIndex = 33;
            this.pbxHeaderLogo.TabStop = false;
            // 
            // lblCloseWhenPay
            // 
            this.lblCloseWhenPay.AutoSize = true;
            this.lblCloseWhenPay.BackColor = System.Drawing.Color.Transparent;
            this.lblCloseWhenPay.Font = new System.Drawing.Font("宋体", 12F);
            this.lblCloseWhenPay.ForeColor = System.Drawing.Color.Black;
            this.lblCloseWhenPay.Location = new System.Drawing.Point(32, 312);
            this.lblCloseWhenPay.Name = "lblCloseWhenPay";
            this.lblCloseWhenPay.Size = new System.Drawing.Size(432, 16);
            this.lblCloseWhenPay.TabIndex = 12;
            this.lblCloseWhenPay.Text = "(若顾客在手机上完成付款，本窗口会自动关闭！按ESC取消)";
            // 
            // lblRedWarning
            // 
            this.lblRedWarning.AutoSize = true;
            this.lblRedWarning.BackColor = System.Drawing.Color.Transparent;
            this.lblRedWarning.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lblRedWarning.ForeColor = System.Drawing.Color.Red;
            this.lblRedWarning.Location = new System.Drawing.Point(32, 397);
            this.lblRedWarning.Name = "lblRedWarning";
            this.lblRedWarning.Size = new System.Drawing.Size(450, 16);
            this.lblRedWarning.TabIndex = 11;
            this.lblRedWarning.Text = "请耐心等待勿取消，若因取消产生长短款金额请自行负责！";
            this.lblRedWarning.Visible = false;
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.Transparent;
            this.btnExit.BackgroundImage = global::DalreVo.Properties.Resources.微信_取消;
            this.btnExit.Enabled = false;
            this.btnExit.FlatAppearance.BorderSize = 0;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.Location = new System.Drawing.Point(330, 344);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(88, 40);
            this.btnExit.TabIndex = 9;
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BackgroundImage = global::DalreVo.Properties.Resources.微信_确定;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.Black;
            this.btnOK.Location = new System.Drawing.Point(234, 344);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(88, 40);
            this.btnOK.TabIndex = 10;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tmrEnableCancelBtn
            // 
            this.tmrEnableCancelBtn.Interval = 2000;
            this.tmrEnableCancelBtn.Tick += new System.EventHandler(this.tmrEnableCancelBtn_Tick);
            // 
            // tmrWaitAndClose
            // 
            this.tmrWaitAndClose.Interval = 3000;
            this.tmrWaitAndClose.Tick += new System.EventHandler(this.tmrWaitAndClose_Tick);
            // 
            // bwTestBeforePay
            // 
            this.bwTestBeforePay.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwTestBeforePay_DoWork);
            this.bwTestBeforePay.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwTestBeforePay_RunWorkerCompleted);
            // 
            // bwCancel
            // 
            this.bwCancel.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwCancel_DoWork);
            this.bwCancel.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwCancel_RunWorkerCompleted);
            // 
            // bwAgainQuery
            // 
            this.bwAgainQuery.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwAgainQuery_DoWork);
            this.bwAgainQuery.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwAgainQuery_RunWorkerCompleted);
            // 
            // FrmWaitWx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(551, 487);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWaitWx";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "处理中";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWaitWx_FormClosing);
            this.Load += new System.EventHandler(this.FrmInitData_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmWait_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxHeaderLogo)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
