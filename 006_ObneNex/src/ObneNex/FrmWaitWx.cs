/*
 * Runs one payment-gateway operation behind a modal waiting window and reports the outcome, after
 * the form closes, through public properties and the shared RT object. The caller chooses the
 * operation with MyTradeType. The Load handler starts the matching BackgroundWorker, and its
 * completion handler then runs on the UI thread, reads the response text or exception the worker
 * left in fields, and either closes the form or starts another worker. A pay whose outcome is
 * unclear switches to payquery and repeats bwQuery until QueryRstPorc sees a final state. Cancel
 * stops that loop and tries bwClose; if the close fails, the operator decides with OK or Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Newtonsoft.Json;
using DalreVo;

namespace ObneNex
{
    public partial class FrmWaitWx : Form
    {
        /// <summary>
        /// Second copy of the pay info. It is the request body for precreate, is passed to
        /// CloseProc, and supplies the merchant order number shown in pay failure messages.
        /// Requests for pay, query and refund are built from payinfo.
        /// </summary>
        private AlipayV2PayInfo _copypay;
        public MyTradeType _TradeType;
        /// <summary>
        /// Raw response text from CreateTrans. When the response carries encrypted data, this is
        /// replaced by the re-serialized result, so the pay completion handler sees the decrypted
        /// code.
        /// </summary>
        private string strRst;
        /// <summary>
        /// Number of query rounds started. bwQuery_DoWork increments it and DisplayLblMsg shows it
        /// once per second.
        /// </summary>
        private int queryCount;
        private AlipayV2QueryResult _queryretinfo;
        /// <summary>
        /// Set only by btnExit_Click in its second mode. It makes a query round that finishes later
        /// close the form instead of starting another round.
        /// </summary>
        private bool _exit;
        private AlipayV2PayInfo payinfo;
        private Ali2ReturnToProduct RT;
        /// <summary>
        /// These three hold the exception caught inside each worker's DoWork, because DoWork
        /// swallows it. The completion handler reads it on the UI thread. Each DoWork resets its
        /// own field to null first, so a previous run's error is not reported again.
        /// </summary>
        private Exception _exTradePay;
        private Exception _exTradeQuery;
        private Exception _exTradeRefund;
        /// <summary>
        /// Counts OK clicks that found no successful payment. The count appears in the red prompt.
        /// </summary>
        private int _btnClick;
        /// <summary>
        /// Once true, the query loop stops. Both bwQuery handlers return early, and no further
        /// round is started.
        /// </summary>
        private bool _stopQueryBw;

        private alipayv2_trade_state _trade_status = alipayv2_trade_state.WAIT_BUYER_PAY;
        /// <summary>
        /// Raw text of the latest QueryCore response. It is cleared at the start of each call, so
        /// it stays empty if the request throws.
        /// </summary>
        private string QueryRst = string.Empty;
        /// <summary>
        /// Starting value of countDown. timer1_Tick compares the two to find how many seconds have
        /// elapsed.
        /// </summary>
        private int _flagCountDown = 120;
        /// <summary>
        /// Counts down once per second and stops at 0. Because of that floor, at most 120 seconds
        /// of elapsed time can be measured.
        /// </summary>
        private int countDown = 120;
        private string _queryingDetMsg = "";
        private string _strRefund = "";
        private string _strPrecreate = "";

        /// <summary>
        /// Final state for the caller. It stays WAIT_BUYER_PAY unless a handler records success or
        /// closing.
        /// </summary>
        public alipayv2_trade_state trade_status
        {
            get { return _trade_status; }
        }

        /// <summary>
        /// Message for the caller to show after the window closes. Every exit path overwrites it,
        /// except a successful pay or precreate, a precreate failure, and a failed refund
        /// deserialization.
        /// </summary>
        public string LabelReturnMsg { get; set; }

        /// <summary>
        /// True only when the operator left with Cancel after a failed close, that is, while the OK
        /// button was visible.
        /// </summary>
        public bool ManualCancel { get; set; }

        /// <summary>
        /// Read in the Load handler, so it must be set before the form is shown. In payquery mode
        /// it makes bwQuery run a single round with no 5-second wait and then close.
        /// </summary>
        public bool QueryThenCloseWin { get; set; }

        /// <summary>
        /// Set by the network test completion: true when the test request threw nothing, false
        /// otherwise.
        /// </summary>
        public bool NetTestRst { get; set; }

        public FrmWaitWx(AlipayV2PayInfo inpay, AlipayV2PayInfo copypay, MyTradeType tradeType, Ali2ReturnToProduct inrt)
        {
            InitializeComponent();
            payinfo = inpay;
            _copypay = copypay;
            _TradeType = tradeType;
            RT = inrt;
            // Shows the full countdown (120) before the first timer tick.
            lblTick.Text = countDown.ToString();
            _queryingDetMsg = "顾客正在支付中，可能在进行如下操作，请耐心等待！\r\n1、输入密码\r\n2、绑定新银行卡\r\n3、选择开通蚂蚁花呗\r\n4、...\r\n请与顾客确认支付结果！";
        }

        private void FrmInitData_Load(object sender, EventArgs e)
        {
            // In maximized mode the fixed-size panel is centered by hand. For example, a width of
            // 1024 and a panel width of 551 give (1024 - 551) / 2 = 236.5, which the F0 format
            // turns into 237.
            if (!string.IsNullOrEmpty(GParam.WindowMax) && GParam.WindowMax == "1")
            {
                WindowState = FormWindowState.Maximized;
                int left = int.Parse(((decimal)(this.Width - pnlMain.Width) / 2m).ToString("F0"));
                int top = int.Parse(((decimal)(this.Height - pnlMain.Height) / 2m).ToString("F0"));
                pnlMain.Location = new System.Drawing.Point(left, top);
            }
            // This first chain only sets captions and hides buttons per mode. The second chain
            // below starts the workers, after timer1 is enabled, so the countdown runs during the
            // first request.
            if (_TradeType == MyTradeType.pay)
            {
                lblLoading.Text = "正在创建交易，请稍等";
            }
            if (_TradeType == MyTradeType.refund)
            {
                lblLoading.Text = "正在退款，请稍等";
                btnExit.Visible = false;
                lblCloseWhenPay.Visible = false;
            }
            if (_TradeType == MyTradeType.precreate)
            {
                lblLoading.Text = "正在创建二维码交易，请稍等";
                btnExit.Visible = false;
            }
            if (_TradeType == MyTradeType.payquery)
            {
                lblMsg.Text = _queryingDetMsg;
                lblMsg.Visible = true;
                // A single status check hides Cancel, because the window closes on its own after
                // one query round.
                if (QueryThenCloseWin)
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
            // Exactly one worker is started, and only for a recognized trade type. Any other type
            // leaves the window open with just the timer running.
            timer1.Enabled = true;
            if (_TradeType == MyTradeType.pay)
            {
                bwTrans.RunWorkerAsync();
                return;
            }
            if (_TradeType == MyTradeType.refund)
            {
                bwRefund.RunWorkerAsync();
                return;
            }
            if (_TradeType == MyTradeType.precreate)
            {
                bwPrecreate.RunWorkerAsync();
                return;
            }
            if (_TradeType == MyTradeType.payquery)
            {
                bwQuery.RunWorkerAsync();
                return;
            }
            if (_TradeType == MyTradeType.testbeforepay)
            {
                bwTestBeforePay.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs every 1000 ms while timer1 is enabled. It pushes the window to the foreground by
        /// looking up this form's title, and it swallows any failure so that the countdown still
        /// advances.
        /// </summary>
        public void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                IntPtr hwnd = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(hwnd);
            }
            catch
            {
            }
            countDown--;
            if (countDown <= 0)
            {
                countDown = 0;
            }
            if (!this.IsDisposed)
            {
                DisplayLblMsg();
            }
            // Enables Cancel once enough seconds have passed. For example, with
            // EnableCancelBtnTimeOut of 10, the tenth tick leaves countDown at 110 and 120 - 110 =
            // 10, which meets the limit. The !btnExit.Enabled test makes this happen once, unless
            // something disables the button again.
            if (Math.Abs(_flagCountDown) - Math.Abs(countDown) >= GParam.EnableCancelBtnTimeOut && !btnExit.Enabled)
            {
                btnExit.Enabled = true;
                btnExit.BackgroundImage = ObneNex.Properties.Resources.支付宝_取消_正常;
                btnExit.Focus();
                // The red warning appears together with the enabled Cancel button.
                lblRedWarning.Visible = true;
            }
        }

        /// <summary>
        /// Refreshes the countdown text. In query mode it also replaces the caption with the number
        /// of query rounds so far.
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
        /// KeyPreview is set on the form, so keys reach this handler before the focused button.
        /// </summary>
        private void FrmWait_KeyDown(object sender, KeyEventArgs e)
        {
            GLog.WLog("按下了键：" + e.KeyCode.ToString());
            if (e.KeyCode == Keys.Escape)
            {
                // Escape and N reach Cancel only when it is visible and enabled. That keeps the
                // same guards as a mouse click, so bwClose is never started twice.
                if (btnExit.Visible && btnExit.Enabled)
                {
                    btnExit_Click(null, null);
                }
                return;
            }
            if (e.Alt && e.KeyCode == Keys.F4)
            {
                // Alt+F4 is marked handled and triggers neither button.
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.N)
            {
                if (btnExit.Visible && btnExit.Enabled)
                {
                    btnExit_Click(null, null);
                }
            }
            else if (e.KeyCode == Keys.Y && btnOK.Visible && btnOK.Enabled)
            {
                btnOK_Click(null, null);
            }
        }

        /// <summary>
        /// Queries with the global HTTP timeout. bwClose uses the other overload with a 6-second
        /// limit.
        /// </summary>
        public AlipayV2QueryResult QueryCore()
        {
            return QueryCore(GParam.httpTimeOut);
        }

        /// <summary>
        /// Builds and sends a query request for payinfo, then parses the raw reply. Unlike
        /// CreateTrans, it does not decrypt any rsp_aes_data or compare the random strings.
        /// Exceptions from the request or from parsing reach the caller.
        /// </summary>
        public AlipayV2QueryResult QueryCore(int httpTimeOut)
        {
            QueryRst = string.Empty;
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.DefaultValueHandling = DefaultValueHandling.Ignore;
            string scheme = GParam.v2_protocol;
            string host = GParam.domain_name;
            string path = "/api/v2tradeQuery";
            string url = scheme + "://" + host + path;
            // Each call makes fresh values. The random strings are a prefix plus 16 hex characters
            // (18 in total), and the key and IV are a letter plus 15 hex characters (16 in total).
            string randomA = "RA" + Guid.NewGuid().ToString("N").Substring(0, 16);
            string randomB = "RB" + Guid.NewGuid().ToString("N").Substring(0, 16);
            string aesKey = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
            string aesIv = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);
            Jalvino.V2Https.f_req_rsp_model reqModel = new Jalvino.V2Https.f_req_rsp_model();
            reqModel.k = aesKey;
            reqModel.v = aesIv;
            reqModel.r = randomA;
            reqModel.random_str_b = randomB;
            AlipayV2PayInfo model = AliV2Util.V2MakeModel(payinfo, reqModel);
            // DefaultValueHandling.Ignore omits null members, so clearing these two fields leaves
            // them out of the query JSON.
            model.auth_code = null;
            model.goods_detail = null;
            string json = JsonConvert.SerializeObject(model, settings);
            GLog.WLog("查询交易开始");
            DateTime start = DateTime.Now;
            QueryRst = MU.HttpReq(url, json, httpTimeOut);
            DateTime end = DateTime.Now;
            double seconds = (end - start).TotalSeconds;
            string elapsed = " 耗时：" + seconds.ToString("N2") + "秒";
            GLog.WLog("查询交易结束：" + elapsed + " 。" + QueryRst);
            // A reply that took 6 seconds or more is also logged as a slow call.
            if (seconds >= 6d)
            {
                GLog.WLog("通讯耗时超过6秒" + elapsed);
            }
            return JsonConvert.DeserializeObject<AlipayV2QueryResult>(QueryRst);
        }

        /// <summary>
        /// Runs on a worker thread. WriteLastQueryOrderIni records the order before the request is
        /// sent, so the record survives if the outcome is never learned. DelLast removes it once
        /// the outcome is known.
        /// </summary>
        private void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {
            _exTradePay = null;
            try
            {
                WriteLastQueryOrderIni("");
                CreateTrans();
            }
            catch (Exception ex)
            {
                _exTradePay = ex;
            }
        }

        /// <summary>
        /// Sorts the pay outcome into three groups: success (close), definite failure (delete the
        /// pending record and close), and unknown (PayExpProc, which keeps the record and starts
        /// polling). Exceptions thrown by CreateTrans, such as a missing encrypted payload or
        /// mismatched random strings, are definite failures unless they are a WebException.
        /// </summary>
        private void bwTrans_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_exTradePay != null)
            {
                Exception ex = _exTradePay;
                string detail = string.Format("异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", ex.GetType().Name, ex.Message, ex.StackTrace);
                if (ex.InnerException != null)
                {
                    detail += string.Format("InnerException异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", ex.InnerException.GetType().Name, ex.InnerException.Message, ex.InnerException.StackTrace);
                }
                GLog.WLog("付款时异常：" + detail);
                if (ex is System.Net.WebException)
                {
                    System.Net.WebException webEx = (System.Net.WebException)ex;
                    GLog.WLog("付款时Web异常：" + webEx.Message);
                    GLog.WLog("付款时Web异常,Status：" + webEx.Status.ToString());
                    // A connect failure or a name resolution failure is treated as never sent, so
                    // the payment is failed outright. Any other web status, such as a timeout, may
                    // have reached the server, so the trade is queried instead.
                    if (webEx.Status != System.Net.WebExceptionStatus.ConnectFailure && webEx.Status != System.Net.WebExceptionStatus.NameResolutionFailure)
                    {
                        GLog.WLog("准备异常处理");
                        PayExpProc();
                        return;
                    }
                    DelLast();
                    LabelReturnMsg = "支付失败：无法连接服务器，请检查网络连接！";
                    GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
                    Close();
                    return;
                }
                DelLast();
                LabelReturnMsg = "支付失败" + ex.Message;
                GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
                Close();
                return;
            }

            AlipayV2PayResult payResult = null;
            try
            {
                // strRst can be empty or non-JSON here. A parse failure goes to PayExpProc rather
                // than to a plain failure, because the server may still have charged.
                payResult = JsonConvert.DeserializeObject<AlipayV2PayResult>(strRst);
            }
            catch (Exception ex)
            {
                string msg = "支付失败:无法接收服务器消息。" + ex.Message;
                if (!string.IsNullOrEmpty(strRst))
                {
                    msg = msg + "RST:" + strRst;
                }
                LabelReturnMsg = msg;
                GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
                GLog.WLog(msg);
                PayExpProc();
                return;
            }

            if (payResult != null && payResult.alipay_trade_pay_response != null)
            {
                alipay_trade_pay_response rsp = payResult.alipay_trade_pay_response;
                // Code 10000 means paid. The pending record is deleted first, and a failed
                // signature check only warns the operator without stopping the success path.
                if (!string.IsNullOrEmpty(rsp.code) && rsp.code.Trim().ToUpper() == "10000")
                {
                    DelLast();
                    if (!payResult.CheckSignSuccess)
                    {
                        string signMsg = string.Concat(new string[]
                        {
                            "此提醒不影响交易！",
                            Environment.NewLine,
                            "验证签名失败，可能是支付宝公钥错误。",
                            Environment.NewLine,
                            "请在系统设置中检查支付宝公钥是否与支付宝网站中的支付宝公钥一致！"
                        });
                        MU.ShowOK_top(signMsg);
                    }
                    if (!string.IsNullOrEmpty(rsp.trade_no))
                    {
                        RT.trade_no = rsp.trade_no;
                    }
                    if (!string.IsNullOrEmpty(rsp.out_trade_no))
                    {
                        RT.out_trade_no = rsp.out_trade_no;
                    }
                    RT.receipt_amount = rsp.receipt_amount;
                    RT.buyer_pay_amount = rsp.buyer_pay_amount;
                    RT.total_amount = rsp.total_amount;
                    if (!string.IsNullOrEmpty(rsp.gmt_payment))
                    {
                        RT.send_pay_date = rsp.gmt_payment;
                    }
                    _trade_status = alipayv2_trade_state.TRADE_SUCCESS;
                    Close();
                    return;
                }
                if (!string.IsNullOrEmpty(rsp.code))
                {
                    // Codes 10003 and 20000 do not close the window. They switch to query mode and
                    // start the polling loop in place of a final result.
                    if (rsp.code.Trim().ToUpper() == "10003" || rsp.code.Trim().ToUpper() == "20000")
                    {
                        GLog.WLog("需要查询的交易，顾客需要在手机端确认付款才能交易成功，code:" + rsp.code);
                        _TradeType = MyTradeType.payquery;
                        lblMsg.Text = _queryingDetMsg;
                        lblMsg.Visible = true;
                        bwQuery.RunWorkerAsync();
                        return;
                    }
                }
                if (!string.IsNullOrEmpty(rsp.msg))
                {
                    // && binds tighter than ||, so the test reads as "closed connection" OR
                    // "timeout" OR (contains time AND contains out). For example, "Read timed out"
                    // matches through the last pair.
                    if (rsp.msg.Contains("基础连接已经关闭") || rsp.msg.Contains("超时") || rsp.msg.ToLower().Contains("time") && rsp.msg.ToLower().Contains("out"))
                    {
                        GLog.WLog("服务端返回的特殊错误需要查询交易状态. msg:" + rsp.msg);
                        PayExpProc();
                        return;
                    }
                }
                // Any other response is a definite failure. The message is built from code, msg,
                // sub_code, an access-forbidden hint, sub_msg and the merchant order number, in
                // that order.
                DelLast();
                string failMsg = "支付失败:" + rsp.code + " " + rsp.msg;
                if (!string.IsNullOrEmpty(rsp.sub_code))
                {
                    failMsg = failMsg + " " + rsp.sub_code;
                }
                if (!string.IsNullOrEmpty(rsp.sub_code) && rsp.sub_code.ToUpper() == "ACQ.ACCESS_FORBIDDEN")
                {
                    failMsg += " (可能是未签约当面付，请在支付宝商户平台检查)";
                }
                if (!string.IsNullOrEmpty(rsp.sub_msg))
                {
                    failMsg = failMsg + " " + rsp.sub_msg;
                }
                if (!string.IsNullOrEmpty(_copypay.out_trade_no))
                {
                    failMsg = failMsg + Environment.NewLine + " 商户单号:" + _copypay.out_trade_no;
                }
                LabelReturnMsg = failMsg;
                GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
            }
            else
            {
                DelLast();
                LabelReturnMsg = "支付失败:未能连接到服务。";
                GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
            }
            Close();
        }

        /// <summary>
        /// Runs on the worker thread, and its exceptions surface through _exTradePay. Each request
        /// gets a fresh key, IV and two random strings. The server must return them encrypted in
        /// rsp_aes_data, which proves the reply belongs to this request.
        /// </summary>
        public string CreateTrans()
        {
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.DefaultValueHandling = DefaultValueHandling.Ignore;
            string scheme = GParam.v2_protocol;
            string host = GParam.domain_name;
            string path = "/api/V2TradePay";
            string url = scheme + "://" + host + path;
            string randomA = "RA" + Guid.NewGuid().ToString("N").Substring(0, 16);
            string randomB = "RB" + Guid.NewGuid().ToString("N").Substring(0, 16);
            string aesKey = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
            string aesIv = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);
            Jalvino.V2Https.f_req_rsp_model reqModel = new Jalvino.V2Https.f_req_rsp_model();
            reqModel.k = aesKey;
            reqModel.v = aesIv;
            reqModel.r = randomA;
            reqModel.random_str_b = randomB;
            AlipayV2PayInfo model = AliV2Util.V2MakeModel(payinfo, reqModel);
            string json = JsonConvert.SerializeObject(model, settings);
            GLog.WLog("创建交易，通讯开始");
            DateTime start = DateTime.Now;
            strRst = MU.HttpReq(url, json);
            DateTime end = DateTime.Now;
            double seconds = (end - start).TotalSeconds;
            string elapsed = " 耗时：" + seconds.ToString("N2") + "秒";
            GLog.WLog("创建交易，通讯结束:" + elapsed + " 。" + strRst);
            if (seconds >= 6d)
            {
                GLog.WLog("通讯耗时超过6秒" + elapsed);
            }
            AlipayV2PayResult result = JsonConvert.DeserializeObject<AlipayV2PayResult>(strRst);
            if (result != null && result.alipay_trade_pay_response != null)
            {
                // For a success code or a pending code, a reply without the encrypted payload is
                // rejected, so a plain unencrypted reply cannot report success.
                if (result.alipay_trade_pay_response.code == "10000" || result.alipay_trade_pay_response.code == "10003")
                {
                    if (string.IsNullOrEmpty(result.rsp_aes_data))
                    {
                        throw new Exception("缺少rsp_aes_data！");
                    }
                }
            }
            if (result != null && !string.IsNullOrEmpty(result.rsp_aes_data))
            {
                string plain = Jalvino.V2Https.SPayApply_AES.Decrypt(result.rsp_aes_data, aesKey, aesIv);
                Jalvino.V2Https.rsp_aes_model rspModel = JsonConvert.DeserializeObject<Jalvino.V2Https.rsp_aes_model>(plain);
                if (!string.IsNullOrEmpty(rspModel.code) && result.alipay_trade_pay_response != null)
                {
                    // The decrypted code overrides the plain code, so the completion handler
                    // decides on the code that came inside the encrypted payload.
                    result.alipay_trade_pay_response.code = rspModel.code;
                }
                if (rspModel != null && rspModel.random_str_a != randomA)
                {
                    throw new Exception("随机字符串A不相等！");
                }
                if (rspModel != null && rspModel.random_str_b != randomB)
                {
                    throw new Exception("随机字符串B不相等！");
                }
                // Writes the possibly updated result back as text, because the completion handler
                // parses strRst again.
                strRst = JsonConvert.SerializeObject(result);
            }
            return strRst;
        }

        /// <summary>
        /// Used when a pay request may have reached the server without a usable reply. It keeps the
        /// pending record and starts the polling loop on bwQuery. This must run on the UI thread
        /// and only while bwQuery is idle, because RunWorkerAsync throws if the worker is busy.
        /// </summary>
        private void PayExpProc()
        {
            lblMsg.Visible = true;
            lblMsg.Text = "创建交易时出现网络异常，请查看客户手机是否已付款。\r\n正在查询交易状态，请稍候";
            _TradeType = MyTradeType.payquery;
            bwQuery.RunWorkerAsync();
        }

        /// <summary>
        /// One polling round. Each round waits 5 seconds before querying, unless it is a single
        /// status check. _stopQueryBw is tested after that wait, so a Cancel during the sleep skips
        /// the query.
        /// </summary>
        private void bwQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            _exTradeQuery = null;
            try
            {
                queryCount++;
                if (!QueryThenCloseWin)
                {
                    System.Threading.Thread.Sleep(5000);
                }
                if (_stopQueryBw)
                {
                    GLog.WLog("_stopQueryBw bwQuery_DoWork:" + _stopQueryBw.ToString());
                    return;
                }
                _queryretinfo = null;
                // The field is cleared first, so a failed query leaves null, never the previous
                // round's result.
                _queryretinfo = QueryCore();
            }
            catch (Exception ex)
            {
                _exTradeQuery = ex;
            }
        }

        /// <summary>
        /// Keeps the loop going by restarting bwQuery from its own completion, since the worker is
        /// no longer busy at this point. A query error only updates the messages, and its null
        /// result then lets QueryRstPorc return false, so polling continues.
        /// </summary>
        private void bwQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_stopQueryBw)
            {
                GLog.WLog("_stopQueryBw bwQuery_RunWorkerCompleted 1:" + _stopQueryBw.ToString());
                return;
            }
            lblMsg.Text = _queryingDetMsg;
            if (_exTradeQuery != null)
            {
                Exception ex = _exTradeQuery;
                GLog.WLog("查询交易状态时异常:" + MU.GED(ex));
                LabelReturnMsg = "查询交易状态时异常:" + ex.Message;
                if (ex is System.Net.WebException)
                {
                    LabelReturnMsg = "查询交易状态时异常,请检查网络:" + ex.Message;
                    lblMsg.Text = LabelReturnMsg;
                }
            }
            AlipayV2QueryResult queryResult = _queryretinfo;
            // A true result means QueryRstPorc reached a final state and already closed the form.
            if (QueryRstPorc(queryResult))
            {
                return;
            }
            // The stop flag is checked again because Cancel may have been pressed while this
            // round's request was running.
            if (_exit)
            {
                GLog.WLog("query 收到退出命令");
                Close();
                return;
            }
            if (_stopQueryBw)
            {
                GLog.WLog("_stopQueryBw bwQuery_RunWorkerCompleted 2:" + _stopQueryBw.ToString());
                return;
            }
            if (QueryThenCloseWin)
            {
                GLog.WLog("QueryThenCloseWin:" + QueryThenCloseWin.ToString());
                Close();
                return;
            }
            GLog.WLog("已查询次数：" + queryCount.ToString());
            bwQuery.RunWorkerAsync();
        }

        /// <summary>
        /// Stops the once-per-second timer so its ticks stop updating the closing form. An error
        /// here is only logged and does not block closing.
        /// </summary>
        private void FrmWaitWx_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                timer1.Enabled = false;
            }
            catch (Exception ex)
            {
                GLog.WLog("FrmWaitWx_FormClosing ex:" + ex.Message);
            }
        }

        /// <summary>
        /// Sends the refund for payinfo with the same per-request key, IV and random strings as the
        /// other calls. It does not decrypt or check the echoed values. Any error is left in
        /// _exTradeRefund for the completion handler.
        /// </summary>
        private void bwRefund_DoWork(object sender, DoWorkEventArgs e)
        {
            _exTradeRefund = null;
            try
            {
                _strRefund = "";
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.DefaultValueHandling = DefaultValueHandling.Ignore;
                string scheme = GParam.v2_protocol;
                string host = GParam.domain_name;
                string path = "/api/v2traderefund";
                string url = scheme + "://" + host + path;
                string randomA = "RA" + Guid.NewGuid().ToString("N").Substring(0, 16);
                string randomB = "RB" + Guid.NewGuid().ToString("N").Substring(0, 16);
                string aesKey = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
                string aesIv = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);
                Jalvino.V2Https.f_req_rsp_model reqModel = new Jalvino.V2Https.f_req_rsp_model();
                reqModel.k = aesKey;
                reqModel.v = aesIv;
                reqModel.r = randomA;
                reqModel.random_str_b = randomB;
                AlipayV2PayInfo model = AliV2Util.V2MakeModel(payinfo, reqModel);
                model.auth_code = null;
                model.goods_detail = null;
                string json = JsonConvert.SerializeObject(model, settings);
                GLog.WLog("退款开始");
                DateTime start = DateTime.Now;
                _strRefund = MU.HttpReq(url, json);
                DateTime end = DateTime.Now;
                double seconds = (end - start).TotalSeconds;
                string elapsed = " 耗时：" + seconds.ToString("N2") + "秒";
                GLog.WLog("退款结束：" + elapsed + " 。" + _strRefund);
                if (seconds >= 6d)
                {
                    GLog.WLog("通讯耗时超过6秒" + elapsed);
                }
            }
            catch (Exception ex)
            {
                _exTradeRefund = ex;
            }
        }

        /// <summary>
        /// Every path closes the form. Success sets TRADE_SUCCESS and copies the trade number and
        /// payinfo.out_request_no into RT. Failures are shown in a message box and, except for a
        /// parse error, also stored in LabelReturnMsg.
        /// </summary>
        private void bwRefund_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_exTradeRefund != null)
            {
                Exception ex = _exTradeRefund;
                MU.ShowOK_top(ex.Message);
                LabelReturnMsg = "退款失败:" + ex.Message;
                GLog.WLog(ex.Message);
                Close();
                return;
            }
            AlipayV2RefundResult refundResult = null;
            try
            {
                refundResult = JsonConvert.DeserializeObject<AlipayV2RefundResult>(_strRefund);
            }
            catch (Exception ex)
            {
                GLog.WLog(_strRefund);
                MU.ShowOK_top(ex.Message);
                Close();
                return;
            }
            if (refundResult != null && refundResult.alipay_trade_refund_response != null)
            {
                alipay_trade_refund_response rsp = refundResult.alipay_trade_refund_response;
                if (!string.IsNullOrEmpty(rsp.code) && rsp.code.Trim().ToUpper() == "10000")
                {
                    _trade_status = alipayv2_trade_state.TRADE_SUCCESS;
                    RT.trade_no = rsp.trade_no;
                    RT.out_request_no = payinfo.out_request_no;
                    Close();
                    return;
                }
                string failMsg = "退款失败:" + rsp.code + " " + rsp.msg;
                if (!string.IsNullOrEmpty(rsp.sub_code))
                {
                    failMsg = failMsg + " sub_code:" + rsp.sub_code;
                }
                if (!string.IsNullOrEmpty(rsp.sub_msg))
                {
                    failMsg = failMsg + " sub_msg:" + rsp.sub_msg;
                }
                // These sub-codes replace the composed message entirely with a fixed explanation.
                if (!string.IsNullOrEmpty(rsp.sub_code))
                {
                    if (rsp.sub_code == "ACQ.REASON_TRADE_REFUND_FEE_ERR" || rsp.sub_code == "ACQ.REFUND_AMT_NOT_EQUAL_TOTAL")
                    {
                        failMsg = "退款失败:" + (rsp.sub_code ?? "") + " 累计退款金额大于支付金额（或退款金额无效）";
                    }
                }
                if (!string.IsNullOrEmpty(rsp.sub_code) && rsp.sub_code == "ACQ.TRADE_STATUS_ERROR")
                {
                    failMsg = "退款失败:" + (rsp.sub_code ?? "") + " 累计退款金额大于支付金额（或交易状态非法）";
                }
                LabelReturnMsg = failMsg;
                MU.ShowOK_top(failMsg);
                GLog.WLog(failMsg);
            }
            else
            {
                LabelReturnMsg = "退款失败:未能连接到服务。";
            }
            Close();
        }

        /// <summary>
        /// DoWork has no try block here, so a request failure reaches the completion handler as
        /// e.Error. The body is _copypay serialized with default settings, which keeps null
        /// members, and it is sent to the configured server IP and port.
        /// </summary>
        private void bwPrecreate_DoWork(object sender, DoWorkEventArgs e)
        {
            GLog.WLog("创建二维码开始");
            string json = JsonConvert.SerializeObject(_copypay);
            string serverIp = payinfo.server_ip;
            string url = string.Concat(new string[]
            {
                "http://",
                serverIp,
                ":",
                GParam.serverPort,
                "/PayServer/AlipayV2precreate"
            });
            _strPrecreate = MU.HttpReq(url, json);
            GLog.WLog("创建二维码结束：" + _strPrecreate);
        }

        /// <summary>
        /// On code 10000, the QR code text and trade numbers go to RT, and an image file is also
        /// written when gen_qrcode_img is "1". Any other outcome is shown in a message box, and
        /// every path closes the form.
        /// </summary>
        private void bwPrecreate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MU.ShowOK_top(e.Error.Message);
                Close();
                return;
            }
            AlipayV2PrecreateResult precreateResult = null;
            try
            {
                precreateResult = JsonConvert.DeserializeObject<AlipayV2PrecreateResult>(_strPrecreate);
                if (precreateResult != null && precreateResult.alipay_trade_precreate_response != null)
                {
                    alipay_trade_precreate_response rsp = precreateResult.alipay_trade_precreate_response;
                    if (!string.IsNullOrEmpty(rsp.code) && rsp.code.Trim().ToUpper() == "10000")
                    {
                        RT.out_trade_no = payinfo.out_trade_no;
                        if (!string.IsNullOrEmpty(rsp.trade_no))
                        {
                            RT.trade_no = rsp.trade_no;
                        }
                        RT.qr_code = rsp.qr_code;
                        if (GParam.gen_qrcode_img == "1")
                        {
                            GLog.WLog("gen_qrcode_img为1");
                            string imgFullName = "";
                            FrmMain.GenQrCodeFromUrl(rsp.qr_code, RT.out_trade_no, out imgFullName);
                            RT.qr_code_img_full_name = imgFullName;
                        }
                        _trade_status = alipayv2_trade_state.TRADE_SUCCESS;
                        Close();
                        return;
                    }
                    string failMsg = "支付失败:" + rsp.code + " " + rsp.msg;
                    if (!string.IsNullOrEmpty(rsp.sub_code))
                    {
                        failMsg = failMsg + " " + rsp.sub_code;
                    }
                    if (!string.IsNullOrEmpty(rsp.sub_code) && rsp.sub_code.ToUpper() == "ACQ.ACCESS_FORBIDDEN")
                    {
                        failMsg += " (可能是未签约当面付2.0，请检查)";
                    }
                    if (!string.IsNullOrEmpty(rsp.sub_msg))
                    {
                        failMsg = failMsg + " " + rsp.sub_msg;
                    }
                    MU.ShowOK_top(failMsg);
                }
                else
                {
                    LabelReturnMsg = "支付失败:未能连接到服务。";
                    MU.ShowOK_top(LabelReturnMsg);
                }
                Close();
            }
            catch (Exception ex)
            {
                GLog.WLog(_strPrecreate);
                MU.ShowOK_top(ex.Message);
                Close();
            }
        }

        /// <summary>
        /// Records the order being paid in its own ini file: an empty status and the order number,
        /// flow number and amount from payinfo. The file remains while a pay is unresolved, and
        /// DelLast removes it.
        /// </summary>
        public void WriteLastQueryOrderIni(string tradeStatus)
        {
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "trade_status", tradeStatus, GParam.LastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "out_trade_no", payinfo.out_trade_no, GParam.LastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "flow_no", payinfo.flow_no, GParam.LastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "total_amount", payinfo.total_amount, GParam.LastQueryOrderIniFname);
        }

        /// <summary>
        /// Has two modes. While OK is visible (after a failed close), Cancel leaves at once and
        /// marks ManualCancel. Otherwise it stops polling and the countdown, disables itself so
        /// bwClose cannot be started twice, and tries to close the trade.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            GLog.WLog("触发了取消事件");
            if (btnOK.Visible)
            {
                _exit = true;
                ManualCancel = true;
                Close();
                return;
            }
            _stopQueryBw = true;
            timer1.Enabled = false;
            btnExit.Enabled = false;
            lblMsg.Text = "正在关闭交易，请稍等……";
            bwClose.RunWorkerAsync();
        }

        /// <summary>
        /// Queries synchronously on the UI thread, so the window stops responding for up to the
        /// HTTP timeout. A thrown error is logged and treated like a missing result. For example,
        /// after two clicks that find no payment, the red caption reports 2.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            AlipayV2QueryResult queryResult = null;
            try
            {
                queryResult = QueryCore();
            }
            catch (Exception ex)
            {
                GLog.WLog("btnOK_Click:" + MU.GED(ex));
            }
            if (QueryRstPorc(queryResult))
            {
                return;
            }
            _btnClick++;
            lblLoading.Text = string.Format("没有查到支付成功交易{0}次，可继续按确定查询支付交易", _btnClick.ToString());
            lblLoading.ForeColor = System.Drawing.Color.Red;
        }

        /// <summary>
        /// Removes the pending-order ini file once the outcome is settled. File.Delete does not
        /// fail when the file is already gone, and any other error is swallowed.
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
        /// Returns true only when it has closed the form. With code 10000, an empty trade status
        /// counts as WAIT_BUYER_PAY, and TRADE_CLOSED, TRADE_FINISHED and TRADE_SUCCESS are final.
        /// WAIT_BUYER_PAY, unknown statuses, code 20000 and a null reply return false, so the
        /// caller keeps waiting.
        /// </summary>
        private bool QueryRstPorc(AlipayV2QueryResult retinfo)
        {
            string status = "WAIT_BUYER_PAY";
            if (retinfo != null && retinfo.alipay_trade_query_response != null)
            {
                alipay_trade_query_response rsp = retinfo.alipay_trade_query_response;
                if (!string.IsNullOrEmpty(rsp.code) && rsp.code.Trim().ToUpper() == "10000")
                {
                    if (!string.IsNullOrEmpty(rsp.trade_status) && !string.IsNullOrEmpty(rsp.trade_status.Trim()))
                    {
                        status = rsp.trade_status.Trim().ToUpper();
                    }
                    if (status == "TRADE_CLOSED")
                    {
                        DelLast();
                        timer1.Enabled = false;
                        _trade_status = alipayv2_trade_state.TRADE_CLOSED;
                        LabelReturnMsg = "交易已关闭，顾客未付款。若要收款，请重新扫码！(若顾客未绑定银行卡，请顾客先绑定银行卡再付款。)";
                        Close();
                        return true;
                    }
                    // Unlike the closed and success cases, a finished trade keeps the
                    // pending-order file.
                    if (status == "TRADE_FINISHED")
                    {
                        timer1.Enabled = false;
                        _trade_status = alipayv2_trade_state.TRADE_FINISHED;
                        LabelReturnMsg = "交易结束，不可退款！";
                        Close();
                        return true;
                    }
                    if (status == "TRADE_SUCCESS")
                    {
                        DelLast();
                        timer1.Enabled = false;
                        _trade_status = alipayv2_trade_state.TRADE_SUCCESS;
                        if (!string.IsNullOrEmpty(rsp.trade_no))
                        {
                            RT.trade_no = rsp.trade_no;
                        }
                        if (!string.IsNullOrEmpty(rsp.out_trade_no))
                        {
                            RT.out_trade_no = rsp.out_trade_no;
                        }
                        if (!string.IsNullOrEmpty(rsp.send_pay_date))
                        {
                            RT.send_pay_date = rsp.send_pay_date;
                        }
                        RT.receipt_amount = rsp.receipt_amount;
                        RT.buyer_pay_amount = rsp.buyer_pay_amount;
                        RT.total_amount = rsp.total_amount;
                        LabelReturnMsg = "支付成功！";
                        Close();
                        return true;
                    }
                    if (status == "WAIT_BUYER_PAY")
                    {
                        LabelReturnMsg = DateTime.Now.ToString("mm:ss") + " 用户支付中……";
                    }
                }
                else if (string.IsNullOrEmpty(rsp.code) || rsp.code.Trim().ToUpper() != "20000")
                {
                    if (!string.IsNullOrEmpty(rsp.code))
                    {
                        string msg = rsp.code;
                        if (!string.IsNullOrEmpty(rsp.msg))
                        {
                            msg += rsp.msg;
                        }
                        if (!string.IsNullOrEmpty(rsp.sub_msg))
                        {
                            msg += rsp.sub_msg;
                        }
                        LabelReturnMsg = msg;
                        Close();
                        return true;
                    }
                    LabelReturnMsg = "未知结果！";
                    Close();
                    return true;
                }
            }
            else
            {
                LabelReturnMsg = "没有拿返回结果！请检查网络！";
                GLog.WLog(LabelReturnMsg);
            }
            return false;
        }

        /// <summary>
        /// Enables Cancel and stops itself, so each start of this 3-second timer fires only once.
        /// </summary>
        private void tmrEnableCancelBtn_Tick(object sender, EventArgs e)
        {
            btnExit.Enabled = true;
            tmrEnableCancelBtn.Stop();
        }

        private void bwTestBeforePay_DoWork(object sender, DoWorkEventArgs e)
        {
            // Raises any timeout below 3 to 3. For example, a configured 1 becomes 3. This changes
            // payinfo itself.
            if (payinfo.TestNetTimeOut < 3)
            {
                payinfo.TestNetTimeOut = 3;
            }
            TestBeforePay testReq = new TestBeforePay();
            testReq.req_time = DateTime.Now.ToString();
            string json = JsonConvert.SerializeObject(testReq);
            string serverIp = payinfo.server_ip;
            string url = "http://" + serverIp + ":" + GParam.serverPort + "/PayServer/nettest";
            GLog.WLog("检查网络开始");
            // The reply is only logged. The test result depends solely on whether this call
            // throws, which the completion handler sees as e.Error.
            string result = MU.HttpReq(url, json, payinfo.TestNetTimeOut);
            GLog.WLog("检查网络结束:" + result);
        }

        private void bwTestBeforePay_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                NetTestRst = false;
            }
            else
            {
                NetTestRst = true;
            }
            Close();
        }

        /// <summary>
        /// Asks the server to close the trade built from payinfo through AliV2Util.MakeModel,
        /// without the per-request key or random strings. It returns true and records TRADE_CLOSED
        /// only on code 10000. Any exception is logged and gives false.
        /// </summary>
        public bool CloseProc(AlipayV2PayInfo inp)
        {
            try
            {
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.DefaultValueHandling = DefaultValueHandling.Ignore;
                AlipayV2PayInfo model = AliV2Util.MakeModel(payinfo);
                string json = JsonConvert.SerializeObject(model, settings);
                string serverIp = payinfo.server_ip;
                string result = string.Empty;
                GLog.WLog("开始close");
                string url = "http://" + serverIp + ":" + GParam.serverPort + "/PayServer/AlipayV2close";
                result = MU.HttpReq(url, json);
                GLog.WLog("close结束，结果：" + result);
                AlipayV2CloseResult closeResult = JsonConvert.DeserializeObject<AlipayV2CloseResult>(result);
                if (closeResult != null && closeResult.alipay_trade_close_response != null && closeResult.alipay_trade_close_response.code == "10000")
                {
                    _trade_status = alipayv2_trade_state.TRADE_CLOSED;
                    GLog.WLog("交易关闭成功");
                    return true;
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("Close ex:" + MU.GED(ex));
            }
            return false;
        }

        /// <summary>
        /// Stops itself before closing, so the 4-second timer closes the form once.
        /// </summary>
        private void tmrWaitAndClose_Tick(object sender, EventArgs e)
        {
            tmrWaitAndClose.Stop();
            Close();
        }

        /// <summary>
        /// A trade is closed only when a query with a 6-second timeout shows exactly
        /// "WAIT_BUYER_PAY" (compared without trimming or changing case) and CloseProc then
        /// succeeds. The &amp;&amp; order means CloseProc never runs for a paid or unreadable
        /// trade. Result "1" means closed, and anything else stays "0".
        /// </summary>
        private void bwClose_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                e.Result = "0";
                AlipayV2QueryResult queryResult = QueryCore(6);
                if (queryResult != null && queryResult.alipay_trade_query_response != null && queryResult.alipay_trade_query_response.trade_status == "WAIT_BUYER_PAY" && CloseProc(_copypay))
                {
                    e.Result = "1";
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("bwClose_DoWork:" + MU.GED(ex));
            }
        }

        /// <summary>
        /// A successful close deletes the pending record and closes with TRADE_CLOSED. Any other
        /// result, including a trade that turned out to be paid, goes to CloseFailDo so that the
        /// operator chooses.
        /// </summary>
        private void bwClose_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnExit.Enabled = true;
            if (e.Result != null && e.Result.ToString() == "1")
            {
                lblMsg.Text = "已关闭此交易，顾客未付款！\r\n请告知顾客，并与顾客确认！\r\n";
                _trade_status = alipayv2_trade_state.TRADE_CLOSED;
                DelLast();
                LabelReturnMsg = "交易已被关闭，顾客未付款！若要收款，请重新扫码！";
                Close();
                return;
            }
            CloseFailDo();
        }

        /// <summary>
        /// Puts the window in operator-decision mode. It shows OK, stops the countdown and polling,
        /// and re-enables Cancel. Because OK is now visible, the next Cancel leaves at once, and OK
        /// runs a fresh query each time it is pressed.
        /// </summary>
        private void CloseFailDo()
        {
            btnOK.Visible = true;
            btnOK.Focus();
            lblMsg.Text = "顾客正在支付中，请按以下的场景选择：\r\n\r\n1、如果确认顾客交易支付成功，请选择确定键，将继续查询\r\n当前交易。\r\n\r\n2、如果确认顾客取消了当前支付交易，请选择取消键，将\r\n回到结算界面，请再次按支付宝付款或改用其它方式付款。\r\n";
            timer1.Enabled = false;
            lblTick.Visible = false;
            _stopQueryBw = true;
            btnExit.Enabled = true;
        }
    }
}
