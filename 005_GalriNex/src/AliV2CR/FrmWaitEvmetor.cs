/*
 * Runs one mobile-payment operation against the server on background workers while a
 * once-per-second timer counts down and, after a configured delay, enables the cancel button.
 * FrmInitData_Load picks the job from _TradeType: a payment through CreateTrans, a refund, a QR
 * precreate, or status polling. A payment turns into polling when the server answers
 * WAIT_BUYER_PAY or when the outcome is unclear after a network error or a special message, and
 * polling repeats by having bwQuery's completed handler start bwQuery again until QueryRstPorc
 * reports a final result or a cancel or close flag ends it. Results reach the caller through RT,
 * trade_status, LabelReturnMsg, ManualCancel and DialogResult. Before a payment is sent, the
 * pending order is written to an ini file and to a daily JSON history file, and DelLast and
 * DelHisOrder remove those records again on the relevant outcomes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using Jalvino.V2Https;
using ZalreNo;
using System.Net;
using GalriNex;
using swiftpass.utils;

namespace AliV2CR
{
    public partial class FrmWaitEvmetor : Form
    {
        /// <summary>
        /// Second request model. The constructors check its pay_way, the precreate and refund-query
        /// workers send it as their body, a WAIT_BUYER_PAY answer updates its pay_way, and its
        /// out_trade_no is added to payment failure text.
        /// </summary>
        ZalreNoInfo _copypay;
        /// <summary>
        /// 过程是否继续中
        /// </summary>
        bool IsProc;
        DateTime dtiStart = DateTime.Now;
        /// <summary>
        /// 交易类型
        /// </summary>
        public MyTradeType _TradeType;
        /// <summary>
        /// 交易返回字符串
        /// </summary>
        string strRst;
        /// <summary>
        /// 查询次数
        /// </summary>
        int queryCount = 0;
        /// <summary>
        /// 最后一次查询的结果
        /// </summary>
        ZalreNoRetInfo _queryretinfo;
        /// <summary>
        /// 交易成功的状态
        /// </summary>
        public ZalreNoTradeStatus trade_status { get { return _trade_status; } }
        /// <summary>
        /// 交易状态
        /// </summary>
        ZalreNoTradeStatus _trade_status = ZalreNoTradeStatus.WAIT_BUYER_PAY;
        /// <summary>
        /// 返回的标签内容
        /// </summary>
        public string LabelReturnMsg { get; set; }
        /// <summary>
        /// Raw text of the latest query response. QueryCore clears it, fills it and deserializes
        /// it, and the timed poll, the 6-second recheck and btnOK_Click all go through QueryCore
        /// and write this same field.
        /// </summary>
        string QueryRst = string.Empty;
        /// <summary>
        /// 退出后台线程用的
        /// </summary>
        bool _exit = false;
        /// <summary>
        /// Source model for every request. Its order fields go into the pending-order records,
        /// auth_code and is_web go to LastestAC after a successful payment, and server_ip gives the
        /// host for the precreate and refund-query calls.
        /// </summary>
        ZalreNoInfo _payinfo;
        /// <summary>
        /// 手机支付方式
        /// </summary>
        public string _EvmetorMobilePayWay { get; set; }
        /// <summary>
        /// 思迅支付渠道
        /// </summary>
        public string _ZalreNoChannel { get; set; }
        /// <summary>
        /// Result object handed back to the caller. Success paths fill trade numbers, time, amount,
        /// pay way and buyer ids, and refund paths set out_request_no, trade_no and mobile_pay_way.
        /// </summary>
        PayReturnToProduct RT;
        string _preMsg = @"顾客需要在手机上输入密码（或因余额不足，需要绑定新银行卡或选择蚂蚁花呗
来支付），请提醒顾客。
绑定或开通耗时较长，请耐心等待！正在查询交易";
        /// <summary>
        /// 标志当前显示的倒计时时间
        /// </summary>
        int _flagCountDown = 120;
        /// <summary>
        /// 显示的倒计时时间
        /// </summary>
        int countDown = 120;
        /// <summary>
        /// 在查询中显示的提示信息
        /// </summary>
        string _queryingDetMsg = "";
        /// <summary>
        /// Each worker's DoWork stores the exception it catches in one of these fields, and the
        /// matching completed handler reads it on the UI thread. Each DoWork first resets its field
        /// to null, so the value read there always comes from the latest run.
        /// </summary>
        System.Exception _exTradePay;
        System.Exception _exTradeQuery;
        System.Exception _exTradeRefund;
        System.Exception _exRefundQuery;

        /// <summary>
        /// Raw refund response written by bwRefund_DoWork and parsed by
        /// bwRefund_RunWorkerCompleted.
        /// </summary>
        string _strRefund = "";
        string _strPrecreate = "";
        /// <summary>
        /// Number of btnOK presses whose query did not reach a final result; it is shown in the red
        /// retry text.
        /// </summary>
        int _btnClick = 0;
        /// <summary>
        /// 是否中断查询过程
        /// </summary>
        bool _stopQueryBw;
        /// <summary>
        /// 是否手工取消(不需要关闭弹出Query)
        /// </summary>
        public bool ManualCancel { get; set; }

        /// <summary>
        /// 取消的时间限制
        /// </summary>
        int _cancel30cnt = 30;

        /// <summary>
        /// 付款后需要查询，且查到交易成功了就直接关闭对话框。
        /// </summary>
        public bool QueryThenCloseWin { get; set; }

        /// <summary>
        /// 退款构造函数
        /// </summary>
        /// <param name="tradeType"></param>
        public FrmWaitEvmetor(MyTradeType tradeType)
        {
            InitializeComponent();
            // This constructor reads the request and result objects from JalvinoPayInput.PayReq
            // and JalvinoPayOutput.PayRsp, so those must be filled before the form is created.
            _copypay = JalvinoPayInput.PayReq;
            _TradeType = tradeType;
            _payinfo = JalvinoPayInput.PayReq;
            RT = JalvinoPayOutput.PayRsp;
            // Shows the starting 120 before the first tick; after that DisplayLblMsg refreshes it
            // every second.
            lblTick.Text = countDown.ToString();
            // An ALI pay_way gets the longer list, which adds card binding and enabling credit;
            // any other pay way gets the short list. The text is shown in lblMsg only once the
            // form is in payquery mode.
            if (_copypay.pay_way == EvmetorMobilePayWay.ALI.ToString())
            {
                _queryingDetMsg = "顾客正在支付中，可能在进行如下操作，请耐心等待！\r\n1、输入密码\r\n2、绑定新银行卡\r\n3、选择开通蚂蚁花呗\r\n4、...\r\n请与顾客确认支付结果！以微信/支付宝账单为准！\r\n(按ESC取消)\r\n";
            }
            else
            {
                _queryingDetMsg = "顾客正在支付中，可能在进行如下操作，请耐心等待！\r\n1、输入密码\r\n2、...\r\n请与顾客确认支付结果！以微信/支付宝账单为准！\r\n(按ESC取消)\r\n";
            }
        }

        /// <summary>
        /// 付款后需要查询，且查到交易成功了就直接关闭对话框。
        /// </summary>
        public FrmWaitEvmetor(ZalreNoInfo payin, ZalreNoInfo copypay, MyTradeType tradeType, PayReturnToProduct rtin)
        {
            InitializeComponent();
            // In this overload the caller supplies both models and the result object. payin drives
            // the requests and the pending-order records, and copypay feeds the pay_way check, the
            // precreate and refund-query bodies and the failure text.
            _copypay = copypay;
            _TradeType = tradeType;
            _payinfo = payin;
            RT = rtin;
            lblTick.Text = countDown.ToString();
            if (copypay.pay_way == EvmetorMobilePayWay.ALI.ToString())
            {
                _queryingDetMsg = "顾客正在支付中，可能在进行如下操作，请耐心等待！\r\n1、输入密码\r\n2、绑定新银行卡\r\n3、选择开通蚂蚁花呗\r\n4、...\r\n请与顾客确认支付结果！以微信/支付宝账单为准！\r\n(按ESC取消)\r\n";
            }
            else
            {
                _queryingDetMsg = "顾客正在支付中，可能在进行如下操作，请耐心等待！\r\n1、输入密码\r\n2、...\r\n请与顾客确认支付结果！以微信/支付宝账单为准！\r\n(按ESC取消)\r\n";
            }
        }

        /// <summary>
        /// 窗体初始化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmInitData_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(GParam.WindowMax))
            {
                // With WindowMax set to "1" the form is maximized and the fixed-size panel is
                // moved to the middle; any other value keeps the designed layout.
                if (GParam.WindowMax == "1")
                {
                    this.WindowState = FormWindowState.Maximized;
                    // Half of the size difference, rounded by the "F0" format and parsed back to
                    // int. For example, a form width of 1920 with the 560-wide panel gives a left
                    // offset of (1920-560)/2 = 680.
                    int left = int.Parse(((decimal)(this.Width - pnlMain.Width) / 2).ToString("F0"));
                    int top = int.Parse(((decimal)(this.Height - pnlMain.Height) / 2).ToString("F0"));
                    this.pnlMain.Location = new Point(left, top);
                }
            }
            if (_TradeType == MyTradeType.pay)
            {
                lblLoading.Text = "正在创建交易，请稍等";
                lblMsg.Visible = true;
            }
            // A refund hides the cancel button and the 30-second hint, so Escape and N do nothing
            // for a refund, because FrmWait_KeyDown only acts on a visible button.
            if (_TradeType == MyTradeType.refund)
            {
                lblLoading.Text = "正在退款，请稍等";
                btnExit.Visible = false;
                this.lbl30CancelCnt.Visible = false;
                this.lbl30CancelTip.Visible = false;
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
                // QueryThenCloseWin is read here and in bwQuery_DoWork, so it must be set before
                // the form loads. In that mode the form runs a single query with no delay and no
                // cancel button.
                if (this.QueryThenCloseWin)
                {
                    lblMsg.Text = "正在查询交易状态！";
                    lblLoading.Text = "正在查询交易状态！";
                    btnExit.Visible = false;
                    this.lbl30CancelCnt.Visible = false;
                    this.lbl30CancelTip.Visible = false;
                }
            }
            // The timer starts before any worker, so the countdown runs for every trade type. The
            // return statements make sure exactly one worker is started, chosen by the same
            // _TradeType as the label setup above.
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
            }
        }

        /// <summary>
        /// 计时器响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void timer1_Tick(object sender, EventArgs e)
        {
            // Threshold in seconds after which cancel is allowed, read fresh on each tick.
            int cbtnVisiTrigger;
            try
            {
                IntPtr hwnd;
                // Looks up this form's own window by its caption and brings it to the front on
                // every tick. Any failure of these native calls is ignored.
                hwnd = SINativeMethods.FindWindow(null, this.Text);
                //将窗口设置到最前端
                SINativeMethods.SetForegroundWindow(hwnd);
            }
            catch { }
            // The designer sets the timer interval to 1000 ms, so countDown and _cancel30cnt each
            // drop by one per second and are clamped at zero.
            countDown--;
            //如果倒计时已经到0，则不让它小于0。
            if (countDown <= 0)
                countDown = 0;
            //30秒后允许取消
            _cancel30cnt--;
            if (_cancel30cnt <= 0)
                _cancel30cnt = 0;
            // Skips the label refresh once the form is disposed, since a tick can still fire while
            // the form is closing.
            if (!IsDisposed)
            {
                DisplayLblMsg();
            }
            //触发取消按钮可用时间参数,如果值大于31，则15
            cbtnVisiTrigger = GParam.CancelButtonEnableTrigger;
            // In payquery mode a configured trigger above 31 is replaced by 15, so polling becomes
            // cancellable after at most 31 seconds.
            if (_TradeType == MyTradeType.payquery)
            {
                if (cbtnVisiTrigger > 31)
                    cbtnVisiTrigger = 15;
            }
            // _flagCountDown stays at 120, so the left side is the number of elapsed seconds,
            // capped at 120 by the clamp. Example: with a trigger of 10, after 10 ticks countDown
            // is 110 and 120-110 = 10 enables btnExit. Once the condition holds it repeats on
            // every later tick, so the image is reset and focus is pulled back to btnExit each
            // second. Outside payquery, a trigger above 120 can never be reached.
            if (Math.Abs(_flagCountDown) - Math.Abs(countDown) >= cbtnVisiTrigger)
            {
                btnExit.Enabled = true;
                btnExit.BackgroundImage = GalriNex.Properties.Resources.取消_1;
                btnExit.Focus();//增加焦点，让回车也能响应。
            }
        }

        /// <summary>
        /// 显示标签
        /// </summary>
        private void DisplayLblMsg()
        {
            // Refreshes the countdown and the 30-second counter and hides the 30-second hint at
            // zero. This hint is separate from the trigger that actually enables btnExit.
            lblTick.Text = countDown.ToString();
            this.lbl30CancelCnt.Text = _cancel30cnt.ToString();
            if (_cancel30cnt <= 0)
            {
                this.lbl30CancelCnt.Visible = false;
                this.lbl30CancelTip.Visible = false;
            }
            if (_TradeType == MyTradeType.payquery)
            {
                // queryCount is incremented when a bwQuery run starts, so the number shown
                // includes a query that is still in progress.
                lblLoading.Text = "正在查询交易状态(" + queryCount.ToString() + "次)";
                lblLoading.Visible = true;
            }
        }

        /// <summary>
        /// 当前界面响应按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmWait_KeyDown(object sender, KeyEventArgs e)
        {
            GLog.WLog("按下了键：" + e.KeyCode.ToString());
            // Escape and N only press cancel while btnExit is both visible and enabled, so the
            // keys cannot get around the trigger delay. The designer sets KeyPreview, so the form
            // sees these keys before the focused button does.
            if (e.KeyCode == Keys.Escape)
            {
                if (this.btnExit.Visible && this.btnExit.Enabled)
                {
                    this.btnExit_Click(null, null);
                    return;
                }
            }
            if (e.Alt && e.KeyCode == Keys.F4)
            {
                //屏蔽关闭快捷键
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.N)
            {
                if (this.btnExit.Visible && this.btnExit.Enabled)
                {
                    this.btnExit_Click(null, null);
                }
                return;
            }
            // Y presses btnOK only after the first cancel press has made it visible.
            if (e.KeyCode == Keys.Y)
            {
                if (this.btnOK.Visible && this.btnOK.Enabled)
                {
                    this.btnOK_Click(null, null);
                }
                return;
            }
        }

        /// <summary>
        /// 向服务端请求，查询交易状态-默认超时时间-可让异步环境使用
        /// </summary>
        /// <returns></returns>
        public ZalreNoRetInfo QueryCore()
        {
            // Uses the configured default HTTP timeout. bwAgainQuery calls the overload directly
            // with 6 seconds.
            return QueryCore(GParam.httpTimeOut);
        }

        /// <summary>
        /// 向服务端请求，查询交易状态-带超时时间
        /// </summary>
        /// <param name="httpTimeout"></param>
        /// <returns></returns>
        public ZalreNoRetInfo QueryCore(int httpTimeout)
        {
            // Runs on whatever thread calls it: the bwQuery or bwAgainQuery worker, or the UI
            // thread in btnOK_Click. Exceptions from the HTTP call or from deserialization reach
            // the caller.
            ZalreNoInfo payin = _payinfo;
            JsonSerializerSettings jsettings = new JsonSerializerSettings();
            jsettings.DefaultValueHandling = DefaultValueHandling.Ignore;
            QueryRst = string.Empty;
            string _u_schema = GParam.v2_protocol;
            string _u_host = GParam.domain_name;
            string _u_path = "/zalreno/v2tradeQuery";
            string _url2 = _u_schema + "://" + _u_host + _u_path;
            // Four fresh random strings per call, taken from the first hex digits of new GUIDs in
            // "N" format: RA or RB plus 16 hex digits, and K or V plus 15, which makes k and v 16
            // characters each. V2MakeModel builds the request copy from payin and these values.
            string _ran_str_a = ("RA" + Guid.NewGuid().ToString("N").Substring(0, 16));
            string _ran_str_b = ("RB" + Guid.NewGuid().ToString("N").Substring(0, 16));
            string _k = ("K" + Guid.NewGuid().ToString("N").Substring(0, 15));
            string _v = ("V" + Guid.NewGuid().ToString("N").Substring(0, 15));
            f_req_rsp_model itm = new f_req_rsp_model();
            itm.k = _k;
            itm.v = _v;
            itm.r = _ran_str_a;
            itm.random_str_b = _ran_str_b;
            ZalreNoInfo copypay = ZalreNo.ZalreNoUtil.V2MakeModel(payin, itm);
            // The query copy drops auth_code and goods_detail. With DefaultValueHandling.Ignore,
            // those null fields are left out of the JSON.
            copypay.auth_code = null;
            copypay.goods_detail = null;
            string QueryReq = JsonConvert.SerializeObject(copypay, jsettings);
            GLog.WLog("查询交易开始");
            DateTime nDate = DateTime.Now;
            // Blocking HTTP call; the elapsed time is measured around it only for logging.
            QueryRst = MU.HttpReq(_url2, QueryReq, httpTimeout);
            double useTime = (DateTime.Now - nDate).TotalSeconds;//接口交互时长
            string tipmsg = " 耗时：" + useTime.ToString("N2") + "秒";
            GLog.WLog("查询交易结束：" + tipmsg + " 。" + QueryRst);
            // Calls taking 6 seconds or more get an extra log line so slow traffic is easy to
            // find.
            if (useTime >= 6)
            {
                GLog.WLog("通讯耗时超过6秒" + tipmsg);
            }
            // The response text is deserialized here as it stands. An empty response gives null,
            // which QueryRstPorc treats as no result.
            return JsonConvert.DeserializeObject<ZalreNoRetInfo>(QueryRst);
        }

        //交易
        private void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {
            // The exception field is cleared first; any failure in recording or sending is stored
            // for the completed handler instead of being thrown.
            _exTradePay = null;
            try
            {
                // The order is recorded as pending, with an empty status, before the server is
                // contacted. DelLast later deletes the ini part on resolved outcomes, while the
                // daily history entry is removed only through DelHisOrder.
                WriteLastQueryOrderIni("");//交易状态暂时为空
                CreateTrans();
            }
            catch (Exception ex)
            {
                _exTradePay = ex;
            }
        }

        private void bwTrans_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ZalreNoRetInfo retinfo;
            //处理HTTP异常问题
            if (_exTradePay != null)
            {
                Exception ex = _exTradePay;
                string msg =
                    string.Format(
                        "异常类型：{0}\r\n" +
                        "异常消息：{1}\r\n" +
                        "异常信息：{2}\r\n",
                            ex.GetType().Name,
                            ex.Message,
                            ex.StackTrace);
                // 获取内部异常
                if (ex.InnerException != null)
                {
                    msg += string.Format(
                        "InnerException异常类型：{0}\r\n" +
                        "异常消息：{1}\r\n" +
                        "异常信息：{2}\r\n",
                            ex.InnerException.GetType().Name,
                            ex.InnerException.Message,
                            ex.InnerException.StackTrace);
                }
                GLog.WLog("付款时异常：" + msg);
                // Sorts the failure: a WebException that failed to connect or to resolve the name
                // fails the payment, any other WebException (a timeout, for example) goes to
                // PayExpProc to query the trade, and any other exception type fails the payment.
                if (ex is WebException)
                {
                    WebException we = (WebException)ex;
                    GLog.WLog("付款时Web异常：" + we.Message);
                    GLog.WLog("付款时Web异常,Status：" + we.Status.ToString());
                    if (we.Status == WebExceptionStatus.ConnectFailure || we.Status == WebExceptionStatus.NameResolutionFailure)
                    {
                        // No connection was made, so the pending ini is deleted and the form
                        // closes with the failure text. A message containing "TLS" gets a text
                        // about checking the system clock and the network device instead.
                        DelLast();//连接失败时清除最后上传
                        LabelReturnMsg = "支付失败：无法连接服务器，请检查网络连接！" + we.Message;
                        if (we.Message != null && we.Message.Contains("TLS"))
                        {
                            LabelReturnMsg = "HTTP通讯异常：1.检查系统时间是否准确。2.尝试重启路由器或猫。EX：" + we.Message;
                        }
                        GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
                        Close();
                        return;
                    }
                    else
                    {
                        GLog.WLog("准备异常处理");
                    }
                }
                else
                {
                    // This branch also catches the exceptions CreateTrans throws itself for a
                    // missing rsp_aes_data or a random-string mismatch, so those end as immediate
                    // failures with the pending ini deleted.
                    DelLast();
                    LabelReturnMsg = "支付失败" + ex.Message;
                    GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
                    Close();
                    return;
                }
                PayExpProc();
                return;
            }
            retinfo = null;
            try
            {
                // strRst now holds the JSON that CreateTrans re-serialized, not the raw server
                // text. If it cannot be parsed, the trade is queried through PayExpProc instead of
                // being failed.
                retinfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(strRst);
            }
            catch (Exception ex)
            {
                //2015年3月9日添加RST:返回。
                string MgsTip = "支付失败:无法接收服务器消息。" + ex.Message;
                if (!string.IsNullOrEmpty(strRst))
                    MgsTip += "RST:" + strRst;
                LabelReturnMsg = MgsTip;
                GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
                GLog.WLog(MgsTip);
                PayExpProc();
                return;
            }

            if (retinfo != null)
            {
                // Whenever the server names a non-blank channel, it is stored both in GParam and
                // in the config ini. A failure to write the ini is only logged.
                if (!string.IsNullOrEmpty(retinfo.evmetor_pay_channel) && !string.IsNullOrEmpty(retinfo.evmetor_pay_channel.Trim()))
                {
                    try
                    {
                        GParam.evmetor_pay_channel = retinfo.evmetor_pay_channel;
                        SIIniFile.SetLocalSysParam(GParam.IniSectionName, "evmetor_pay_channel", retinfo.evmetor_pay_channel.Trim(), GParam.CfgIniFullName);
                    }
                    catch (Exception ex)
                    {
                        GLog.WLog("exWritePayWay:" + ex.Message);
                    }
                }
                //微信需求返回了交易号，没有收款，需要更新tradeno到原始数据中。在收款未果时返回。
                if (!string.IsNullOrEmpty(retinfo.out_trade_no))
                {
                    // Trade numbers are written back whenever out_trade_no is present, before the
                    // code is checked, so failed and pending answers are written back too.
                    ZalreNoUtil.WriteBackTradeNo(retinfo.out_trade_no, retinfo.trade_no, retinfo.pay_way);
                }
                // Codes are trimmed and upper-cased before they are compared with the enum name,
                // so "success " also matches SUCCESS. Optional RT fields are copied only when
                // present, so earlier values stay if the server leaves them out.
                if (!string.IsNullOrEmpty(retinfo.code) && retinfo.code.Trim().ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                {
                    DelLast();
                    if (!string.IsNullOrEmpty(retinfo.out_trade_no))
                        RT.out_trade_no = retinfo.out_trade_no;
                    if (!string.IsNullOrEmpty(retinfo.trade_time))
                        RT.OrgTradeTime = retinfo.trade_time;
                    RT.trade_no = retinfo.trade_no;
                    RT.total_amount = SIString.TryDec(retinfo.total_amount);
                    _trade_status = ZalreNoTradeStatus.TRADE_SUCCESS;
                    _EvmetorMobilePayWay = retinfo.pay_way;//微信或支付宝
                    RT.mobile_pay_way = _EvmetorMobilePayWay;
                    if (!string.IsNullOrEmpty(retinfo.buyer_user_id))
                        RT.buyer_user_id = retinfo.buyer_user_id;//买家支付宝账户号
                    if (!string.IsNullOrEmpty(retinfo.buyer_logon_id))
                        RT.buyer_logon_id = retinfo.buyer_logon_id;//买家支付宝账号
                    if (!string.IsNullOrEmpty(retinfo.openid))
                        RT.openid = retinfo.openid;//微信公众账号
                    if (!string.IsNullOrEmpty(retinfo.sub_openid))
                        RT.sub_openid = retinfo.sub_openid;//微信子商户唯一标识
                    // On this path the auth code is recorded only after a successful payment;
                    // is_web equal to 1 is passed as true.
                    ZalreNoUtil.LastestAC(_payinfo.auth_code, _payinfo.is_web == 1 ? true : false);//记录最后的授权码。
                    Close();
                    return;
                }
                //需要查询的交易
                if (!string.IsNullOrEmpty(retinfo.code) && retinfo.code.Trim().ToUpper() == ZalreNoReturnCode.WAIT_BUYER_PAY.ToString())
                {
                    GLog.WLog("需要查询的交易，顾客需要在手机端确认付款才能交易成功，code:" + retinfo.code);
                    // The switch to payquery changes how the rest of the form behaves:
                    // DisplayLblMsg starts showing the query count, and a pay_way from the server
                    // is copied into both models, which decides the shorter 3-second first wait
                    // for UNIONPAY and feeds later records.
                    _TradeType = MyTradeType.payquery;
                    lblMsg.Text = _queryingDetMsg;
                    lblMsg.Visible = true;
                    if (!string.IsNullOrEmpty(retinfo.pay_way))
                    {
                        _payinfo.pay_way = retinfo.pay_way;
                        _copypay.pay_way = retinfo.pay_way;
                    }
                    bwQuery.RunWorkerAsync();
                    return;
                }
                // A special server message makes the result uncertain, so the trade is queried and
                // DelLast is not called, which keeps the pending ini.
                if (ZalreNo.ZalreNoUtil.ContainsSpecMsg(retinfo.msg))
                {
                    GLog.WLog("服务端返回的特殊错误需要查询交易状态. msg:" + retinfo.msg);
                    PayExpProc();
                    return;
                }
                // Every other answer counts as a final failure, so the pending ini is deleted.
                // When the message points to an invalid payment code or the create-order failure
                // flag is "1", today's history entry is removed too, and any error while doing
                // that is ignored.
                DelLast();
                try
                {
                    if (!string.IsNullOrEmpty(retinfo.msg))
                    {
                        if (retinfo.msg.Contains("付款码无效") || retinfo.msg.Contains("Auth code invalid") || retinfo.msg.Contains("evmetor_create_order_fail") || retinfo.msg.Contains("授权码无效") || retinfo.msg.Contains("请扫描微信支付授权码") || "1" == retinfo.evmetor_create_order_fail)
                        {
                            //删除历史的订单
                            DelHisOrder(_payinfo.out_trade_no);
                        }
                    }
                }
                catch (Exception)
                {
                }
                // The failure text combines the code, the message and, if known, the merchant
                // order number.
                string errmsg = "支付失败:" + retinfo.code + " " + retinfo.msg;
                if (!string.IsNullOrEmpty(_copypay.out_trade_no))
                {
                    errmsg += Environment.NewLine + " 商户单号:" + _copypay.out_trade_no;
                }
                LabelReturnMsg = errmsg;
                GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
                GLog.WLog(errmsg);
            }
            else
            {
                // A null parse result, for example from an empty response, is reported as a
                // failure to reach the service.
                DelLast();
                LabelReturnMsg = "支付失败:未能连接到服务。";
                GLog.WLog("bwTrans_RunWorkerCompleted:" + LabelReturnMsg);
            }
            Close();
        }

        /// <summary>
        /// 请求服务端
        /// </summary>
        public string CreateTrans()
        {
            // Runs on the bwTrans worker. It builds the same envelope as QueryCore but passes
            // MyTradeType.pay to V2MakeModel and keeps auth_code and goods_detail.
            ZalreNoInfo payin = _payinfo;
            JsonSerializerSettings jsettings = new JsonSerializerSettings();
            jsettings.DefaultValueHandling = DefaultValueHandling.Ignore;//忽略空值
            string _u_schema = GParam.v2_protocol;
            string _u_host = GParam.domain_name;
            string _u_path = "/zalreno/v2tradepay";
            string _url2 = _u_schema + "://" + _u_host + _u_path;
            string _ran_str_a = ("RA" + Guid.NewGuid().ToString("N").Substring(0, 16));
            string _ran_str_b = ("RB" + Guid.NewGuid().ToString("N").Substring(0, 16));
            string _k = ("K" + Guid.NewGuid().ToString("N").Substring(0, 15));
            string _v = ("V" + Guid.NewGuid().ToString("N").Substring(0, 15));
            f_req_rsp_model itm = new f_req_rsp_model();
            itm.k = _k;
            itm.v = _v;
            itm.r = _ran_str_a;
            itm.random_str_b = _ran_str_b;
            ZalreNoInfo copypay = ZalreNo.ZalreNoUtil.V2MakeModel(payin, itm, MyTradeType.pay);
            string ZalreNoReq = JsonConvert.SerializeObject(copypay, jsettings);
            GLog.WLog("创建交易，通讯开始");
            DateTime beg = DateTime.Now;
            // strRst holds the raw response first. If a check below throws, the raw text stays in
            // strRst.
            strRst = MU.HttpReq(_url2, ZalreNoReq, GParam.httpTimeOut);
            double useTime = (DateTime.Now - beg).TotalSeconds;//接口交互时长
            string tipmsg = " 耗时：" + useTime.ToString("N2") + "秒";
            GLog.WLog("创建交易，通讯结束:" + tipmsg + " 。" + strRst);
            if (useTime >= 6)
            {
                GLog.WLog("通讯耗时超过6秒" + tipmsg);
            }

            ZalreNoRetInfo fResult = JsonConvert.DeserializeObject<ZalreNoRetInfo>(strRst);
            if (fResult != null && !string.IsNullOrEmpty(fResult.code))
            {
                // Any code other than FAIL must come with an encrypted payload; a FAIL answer is
                // accepted without one.
                if (fResult.code != ZalreNoReturnCode.FAIL.ToString() && string.IsNullOrEmpty(fResult.rsp_aes_data))
                {
                    throw new Exception("缺少rsp_aes_data！");
                }
            }
            if (fResult != null && !string.IsNullOrEmpty(fResult.rsp_aes_data))
            {
                rsp_aes_model rsp_aes_data = null;
                // The payload is decrypted with this request's own k and v. A code inside the
                // payload replaces the outer code, and both random strings must come back exactly
                // as sent, otherwise an exception ends the payment as a failure.
                rsp_aes_data = JsonConvert.DeserializeObject<rsp_aes_model>(
                    SPayApply_AES.Decrypt(fResult.rsp_aes_data, _k, _v));
                if (!string.IsNullOrEmpty(rsp_aes_data.code))
                {
                    fResult.code = rsp_aes_data.code;
                }
                if (rsp_aes_data != null && rsp_aes_data.random_str_a != _ran_str_a)
                {
                    throw new Exception("随机字符串A不相等！");
                }
                if (rsp_aes_data != null && rsp_aes_data.random_str_b != _ran_str_b)
                {
                    throw new Exception("随机字符串B不相等！");
                }
            }

            // The checked result, possibly with its code replaced, is re-serialized with default
            // values left out, stored back in strRst and returned.
            string retMsgJson = JsonConvert.SerializeObject(fResult, jsettings);
            return (strRst = retMsgJson);
        }

        /// <summary>
        /// 支付异常处理 注意：付款的时候尽量不要请求网络，以缩短用户的等待时间。
        /// 偶尔会看到创建交易时出现Tls  ClientHello错误，
        /// </summary>
        private void PayExpProc()
        {
            // Called on the UI thread from the payment completed handler. It switches to polling
            // without deleting the pending ini, so the order stays recorded until the query
            // settles it.
            lblMsg.Visible = true;
            lblMsg.Text = "创建交易时出现网络异常，请查看客户手机是否已付款。\r\n正在查询交易状态，请稍候";
            _TradeType = MyTradeType.payquery;
            bwQuery.RunWorkerAsync();
        }

        //查询
        private void bwQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            _exTradeQuery = null;
            try
            {
                // queryCount goes up before the wait, so the label counts a query from the moment
                // it starts.
                queryCount++;
                if (!QueryThenCloseWin)
                {
                    // In normal mode the wait comes before the request, on the worker thread so
                    // the UI keeps running: the first UNIONPAY query runs after about 3 seconds,
                    // and every other query after about 5. QueryThenCloseWin skips the wait
                    // entirely.
                    if (queryCount == 1 && _payinfo.pay_way == EvmetorMobilePayWay.UNIONPAY.ToString())
                    {
                        Thread.Sleep(3000);
                    }
                    else
                        Thread.Sleep(5000);
                }
                // Cleared first so that a failed call leaves null instead of the previous answer.
                _queryretinfo = null;
                _queryretinfo = QueryCore();
            }
            catch (Exception ex)
            {
                _exTradeQuery = ex;
            }
        }

        private void bwQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A query exception is only logged. The null result then makes QueryRstPorc return
            // false, so polling goes on after a network error.
            if (_exTradeQuery != null)
            {
                Exception ex = _exTradeQuery;
                GLog.WLog("查询交易状态时异常:" + MU.GED(ex));
            }

            ZalreNoRetInfo retinfo;
            retinfo = _queryretinfo;
            // The result is handled before the cancel flags are checked, so a final answer that
            // arrives after cancel still closes the form with that result.
            if (QueryRstPorc(retinfo))
            {
                return;
            }
            //如果收到了退出命令
            if (_exit)
            {
                GLog.WLog("query 收到退出命令");//取消按钮操作中断查询问题
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            // Set by the first cancel press, this ends the polling loop without closing the form,
            // which stays on the confirm screen. Nothing here resets it, so later btnOK queries do
            // not restart the loop.
            if (_stopQueryBw)
            {
                GLog.WLog("_stopQueryBw:" + _stopQueryBw.ToString());
                return;//中断查询旧过程。
            }
            //直接关闭窗口
            if (QueryThenCloseWin)
            {
                GLog.WLog("QueryThenCloseWin:" + QueryThenCloseWin.ToString());
                Close();
                return;
            }
            GLog.WLog("已查询次数：" + queryCount.ToString());

            // Starting the worker again from its own completed handler keeps polling until one of
            // the exits above is taken.
            bwQuery.RunWorkerAsync();
        }

        private void FrmWaitWx_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The timer is stopped so that no tick runs against a form that is closing.
                timer1.Enabled = false;
            }
            catch (Exception ex)
            {
                GLog.WLog("FrmWaitWx_FormClosing ex:" + ex.Message);
            }
        }

        //退款
        private void bwRefund_DoWork(object sender, DoWorkEventArgs e)
        {
            // The refund uses the same encrypted envelope as QueryCore, with a fixed 63-second
            // timeout instead of the configured one. The raw response is stored for the completed
            // handler.
            _exTradeRefund = null;
            try
            {
                JsonSerializerSettings jsettings = new JsonSerializerSettings();
                jsettings.DefaultValueHandling = DefaultValueHandling.Ignore;//忽略空值
                string _u_schema = GParam.v2_protocol;
                string _u_host = GParam.domain_name;
                string _u_path = "/zalreno/v2traderefund";
                string _url2 = _u_schema + "://" + _u_host + _u_path;
                string _ran_str_a = ("RA" + Guid.NewGuid().ToString("N").Substring(0, 16));
                string _ran_str_b = ("RB" + Guid.NewGuid().ToString("N").Substring(0, 16));
                string _k = ("K" + Guid.NewGuid().ToString("N").Substring(0, 15));
                string _v = ("V" + Guid.NewGuid().ToString("N").Substring(0, 15));
                f_req_rsp_model itm = new f_req_rsp_model();
                itm.k = _k;
                itm.v = _v;
                itm.r = _ran_str_a;
                itm.random_str_b = _ran_str_b;
                ZalreNoInfo copypay = ZalreNo.ZalreNoUtil.V2MakeModel(_payinfo, itm);
                copypay.auth_code = null;
                copypay.goods_detail = null;
                string RefundReq = JsonConvert.SerializeObject(copypay, jsettings);
                GLog.WLog("退款开始");
                DateTime nDate = DateTime.Now;
                _strRefund = MU.HttpReq(_url2, RefundReq, 63);
                double useTime = (DateTime.Now - nDate).TotalSeconds;//接口交互时长
                string tipmsg = " 耗时：" + useTime.ToString("N2") + "秒";
                GLog.WLog("退款结束：" + tipmsg + " 。" + _strRefund);
                if (useTime >= 6)
                {
                    GLog.WLog("通讯耗时超过6秒" + tipmsg);
                }
            }
            catch (Exception ex)
            {
                _exTradeRefund = ex;
            }
        }

        private void bwRefund_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A refund exception is shown in a message box and stored in LabelReturnMsg before the
            // form closes.
            if (_exTradeRefund != null)
            {
                Exception emex = _exTradeRefund;
                MU.ShowOK_top(emex.Message);
                LabelReturnMsg = "退款失败:" + emex.Message;
                GLog.WLog(emex.Message);
                Close();
                return;
            }
            ZalreNoRetInfo retinfo;
            retinfo = null;
            try
            {
                // A response that cannot be parsed is logged and shown, and LabelReturnMsg is not
                // set on this path.
                retinfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(_strRefund);
            }
            catch (Exception ex)
            {
                GLog.WLog(_strRefund);
                MU.ShowOK_top(ex.Message);
                Close();
                return;
            }
            if (retinfo != null)
            {
                // out_request_no is copied before the code is checked, so the caller gets it even
                // when the refund fails.
                if (!string.IsNullOrEmpty(retinfo.out_request_no))
                    RT.out_request_no = retinfo.out_request_no;
                if (!string.IsNullOrEmpty(retinfo.code) && retinfo.code.Trim().ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                {
                    // A successful refund also sets TRADE_SUCCESS. The pay way goes to RT and to
                    // the FrmMain static, and the order's entry in today's history file is
                    // removed.
                    _trade_status = ZalreNoTradeStatus.TRADE_SUCCESS;
                    _ZalreNoChannel = retinfo.evmetor_pay_channel;
                    if (!string.IsNullOrEmpty(this._payinfo.pay_way))
                    {
                        RT.mobile_pay_way = this._payinfo.pay_way;
                        FrmMain._EvmetorMobilePayWay = this._payinfo.pay_way;
                    }
                    DelHisOrder(_payinfo.out_trade_no);
                    Close();
                    return;
                }
                // A SYSTEMERROR from the channel named on this line leaves the refund outcome
                // open, so the refund status is queried and the form stays open until that query
                // completes.
                if (!string.IsNullOrEmpty(retinfo.msg)&&retinfo.msg.Contains("SYSTEMERROR") && ZalreNoChannel.SWIFTPASS.ToString()==retinfo.evmetor_pay_channel)
                {
                    bwRefundQuery.RunWorkerAsync();
                    return;
                }
                string errmsg = "退款失败:" + retinfo.code + " " + retinfo.msg;
               
                // A REFUND_FEE_INVALID message is replaced with a clearer explanation of the
                // refund amount error.
                if (!string.IsNullOrEmpty(retinfo.msg) && retinfo.msg.Contains("REFUND_FEE_INVALID"))
                {
                    errmsg = "退款失败:" + retinfo.code + " 累计退款金额大于支付金额（或退款金额无效）,REFUND_FEE_INVALID";
                }
                LabelReturnMsg = errmsg;
                GLog.WLog(errmsg);
                MU.ShowOK_top(errmsg);
            }
            else
            {
                // A null parse result is reported without a message box, unlike the other refund
                // failures.
                LabelReturnMsg = "退款失败:未能连接到服务。";
            }
            Close();
        }

        //创建二维码
        private void bwPrecreate_DoWork(object sender, DoWorkEventArgs e)
        {
            GLog.WLog("创建二维码开始");
            // _copypay is serialized with default settings, so null fields are included. It is
            // posted over plain http to server_ip and the configured port using the HttpReq
            // overload without a timeout, and the raw response is kept in _strPrecreate.
            string PrecreateReq = JsonConvert.SerializeObject(_copypay);
            string _ho = _payinfo.server_ip;
            string _u_path = "/zalreno/AlipayV2precreate";
            string _url2 = "http://" + _ho + ":" + GParam._zalreNoPort.ToString() + _u_path;
            _strPrecreate = MU.HttpReq(_url2, PrecreateReq);
            GLog.WLog("创建二维码结束：" + _strPrecreate);
        }

        private void bwPrecreate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// 写入最后查询状态
        /// </summary>
        public void WriteLastQueryOrderIni(string tradeStatus)
        {
            // Writes six keys into the GParam.IniSectionName section of the last-order ini.
            // DelLast deletes this whole file, and the daily history append follows.
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "trade_status", tradeStatus, GParam.ZalreNoLastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "out_trade_no", _payinfo.out_trade_no, GParam.ZalreNoLastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "flow_no", _payinfo.flow_no, GParam.ZalreNoLastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "total_amount", _payinfo.total_amount, GParam.ZalreNoLastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "pay_way", _payinfo.pay_way, GParam.ZalreNoLastQueryOrderIniFname);
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "OrgTradeTime", _payinfo.OrgTradeTime, GParam.ZalreNoLastQueryOrderIniFname);
            WriteLastOrderTxt(_payinfo);
        }

        /// <summary>
        /// 记录最后的订单txt
        /// </summary>
        /// <param name="payinfo"></param>
        public static void WriteLastOrderTxt(ZalreNoInfo payinfo)
        {
            try
            {
                // With interface_type 2 the stored pay_way is the specific method as given.
                // Otherwise the given pay_way is used, or, when it is empty, one derived from the
                // auth code.
                string payway = EvmetorMobilePayWay.WX.ToString();
                if (payinfo.interface_type == 2)
                    payway = payinfo.pay_way;//不是微信和支付宝，而是具体的支付方式
                else
                {
                    if (string.IsNullOrEmpty(payinfo.pay_way))
                    {
                        payway = ZalreNoUtil.MobilePayWay(payinfo.auth_code);
                    }
                    else
                    {
                        payway = payinfo.pay_way;
                    }
                }
                ZalreNo.history_order fHO = new ZalreNo.history_order();
                fHO.order_time = DateTime.Now;
                fHO.out_trade_no = payinfo.out_trade_no;
                fHO.flow_no = payinfo.flow_no;
                fHO.total_amount = payinfo.total_amount;
                fHO.pay_way = payway;
                fHO.interface_type = payinfo.interface_type;
                List<ZalreNo.history_order> fHOList = new List<ZalreNo.history_order>();
                // History files live in a ZalreNoHistoryOrder folder next to the running module;
                // the folder is created when it is missing.
                string dir_path = Path.Combine(
            Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName)
            , "ZalreNoHistoryOrder");
                if (!Directory.Exists(dir_path))
                {
                    Directory.CreateDirectory(dir_path);
                }
                // One file per day, named by UTC plus 8 hours. For example, at 17:00 UTC the
                // shifted time is past midnight, so the record goes into the next day's file.
                string fname = "ZalreNoHistoryOrder_" + DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd") + ".txt";
                string file_path = Path.Combine(dir_path, fname);
                // The whole file is read as a JSON list, the new record is added and the list is
                // written back. A missing or blank file starts a new list.
                if (File.Exists(file_path))
                {
                    string fHOStr = "";
                    using (FileStream fs = new FileStream(file_path, FileMode.Open, FileAccess.Read))
                    {
                        using (StreamReader sr = new StreamReader(fs))
                        {
                            fHOStr = sr.ReadToEnd();
                        }
                    }
                    if (string.IsNullOrEmpty(fHOStr) || string.IsNullOrEmpty(fHOStr.Trim()))
                    {
                        fHOList.Add(fHO);
                    }
                    else
                    {
                        try
                        {
                            fHOList = JsonConvert.DeserializeObject<List<ZalreNo.history_order>>(fHOStr);
                            fHOList.Add(fHO);
                        }
                        catch (Exception ex)
                        {
                            // If the file content cannot be parsed, the list still holds only the
                            // new record, so the rewrite replaces the unreadable content with that
                            // single entry.
                            fHOList.Add(fHO);
                            GLog.WLog("WriteLastQueryOrderIni exDes:" + ex.Message);
                        }
                    }
                }
                else
                {
                    fHOList.Add(fHO);
                }
                string jsonContext = JsonConvert.SerializeObject(fHOList);
                // FileMode.Create truncates the file, so the whole list is rewritten on every
                // call.
                using (FileStream fs = new FileStream(file_path, FileMode.Create, FileAccess.Write))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.Write(jsonContext);
                    }
                }
            }
            catch (Exception ex1)
            {
                // Any file error is only logged, so the payment request still goes ahead.
                GLog.WLog("WriteLastQueryOrderIni:" + ex1.Message);
            }
        }

        /// <summary>
        /// 取消--需要再操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            GLog.WLog("触发了取消事件");
            // Cancel works in two stages. The first press shows btnOK with the operator's choices
            // and stops the countdown and polling; a second press, once btnOK is visible, confirms
            // by checking the trade one more time.
            if (btnOK.Visible)
            {
                // Disabled at once so the recheck cannot be started twice; bwAgainQuery's
                // completed handler enables it again.
                btnExit.Enabled = false;//点击了以后，立刻使他不可用。
                lblMsg.Text = "正在确认交易状态，请稍等……";
                bwAgainQuery.RunWorkerAsync();
            }
            else
            {
                // On the first press btnOK becomes visible, which is what routes the next cancel
                // press to the branch above.
                btnOK.Visible = true;//是否交易成功的按钮
                btnOK.Focus();
                lblMsg.Text = @"顾客正在支付中，请按以下的场景选择：

1、如果确认顾客交易支付成功，请选择确定键，
将继续查询当前交易。

2、如果确认顾客取消了当前支付交易，请选择取消
键，将回到结算界面，请再次按易收Pay付款
或改用其它方式付款。
";
                timer1.Enabled = false;//关闭倒计时
                lblTick.Visible = false;
                // A query already in flight still finishes, and a final result from it still
                // closes the form; only the restart of the loop is stopped.
                _stopQueryBw = true;//中断查询旧过程。
            }
        }

        /// <summary>
        /// 点击确定再次查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The query runs synchronously on the UI thread, so the form does not respond until
            // the request returns or times out. A failure is logged and ends in QueryRstPorc with
            // null.
            ZalreNoRetInfo retinfo = null;
            try
            {
                retinfo = QueryCore();
            }
            catch (Exception ex)
            {
                GLog.WLog("btnOK_Click:" + MU.GED(ex));
            }
            if (QueryRstPorc(retinfo))
            {
                return;
            }
            // Counts the presses that did not reach a final result and shows the count in red.
            _btnClick++;
            lblLoading.Text = String.Format("没有查到支付成功交易{0}次，可继续按确定查询支付交易", _btnClick.ToString());
            lblLoading.ForeColor = Color.Red;
        }

        /// <summary>
        /// 删除最后订单信息文件
        /// </summary>
        private void DelLast()
        {
            // Deletes only the last-order ini, never the daily history file. Errors are ignored.
            try
            {
                GLog.WLog("D Last");
                File.Delete(GParam.ZalreNoLastQueryOrderIniFname);
            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// 处理返回报文
        /// </summary>
        /// <param name="retinfo"></param>
        /// <returns></returns>
        private bool QueryRstPorc(ZalreNoRetInfo retinfo)
        {
            // Returns true when it has closed the form with a final result, and false when waiting
            // should go on. _str_date holds the trimmed, upper-cased trade_status, or stays empty
            // when there is none.
            string _str_date = "";
            if (retinfo != null)
            {
                if (!string.IsNullOrEmpty(retinfo.code) && retinfo.code.Trim().ToUpper() == ZalreNoReturnCode.SUCCESS.ToString())
                {
                    if (!string.IsNullOrEmpty(retinfo.trade_status) && !string.IsNullOrEmpty(retinfo.trade_status.Trim()))
                    {
                        _str_date = retinfo.trade_status.Trim().ToUpper();
                    }
                    // Paid: this repeats the success handling in bwTrans_RunWorkerCompleted and
                    // also sets the success text, updates the FrmMain pay way and writes back the
                    // trade numbers.
                    if (_str_date == ZalreNoTradeStatus.TRADE_SUCCESS.ToString())
                    {
                        DelLast();
                        timer1.Enabled = false;
                        _trade_status = ZalreNoTradeStatus.TRADE_SUCCESS;
                        if (!string.IsNullOrEmpty(retinfo.out_trade_no))
                            RT.out_trade_no = retinfo.out_trade_no;
                        if (!string.IsNullOrEmpty(retinfo.trade_time))
                            RT.OrgTradeTime = retinfo.trade_time;
                        RT.trade_no = retinfo.trade_no;
                        RT.total_amount = SIString.TryDec(retinfo.total_amount);
                        LabelReturnMsg = "支付成功！";
                        if (!string.IsNullOrEmpty(retinfo.pay_way))
                        {
                            RT.mobile_pay_way = retinfo.pay_way;
                            FrmMain._EvmetorMobilePayWay = retinfo.pay_way;
                        }
                        //微信需求返回了交易号，没有收款，需要更新tradeno到原始数据中。在收款未果时返回。
                        ZalreNo.ZalreNoUtil.WriteBackTradeNo(retinfo.out_trade_no, retinfo.trade_no, retinfo.pay_way);

                        if (!string.IsNullOrEmpty(retinfo.buyer_user_id))
                            RT.buyer_user_id = retinfo.buyer_user_id;//买家支付宝账户号
                        if (!string.IsNullOrEmpty(retinfo.buyer_logon_id))
                            RT.buyer_logon_id = retinfo.buyer_logon_id;//买家支付宝账号
                        if (!string.IsNullOrEmpty(retinfo.openid))
                            RT.openid = retinfo.openid;//微信公众账号
                        if (!string.IsNullOrEmpty(retinfo.sub_openid))
                            RT.sub_openid = retinfo.sub_openid;//微信子商户唯一标识
                        ZalreNoUtil.LastestAC(_payinfo.auth_code, _payinfo.is_web == 1 ? true : false);//记录最后的授权码。
                        Close();
                        return true;
                    }
                    else if (_str_date == ZalreNoTradeStatus.WAIT_BUYER_PAY.ToString())
                    {
                        this.LabelReturnMsg = "支付失败,用户支付中(正在输入密码或绑定银行卡)";
                        return false;
                    }
                    else if (_str_date == ZalreNoTradeStatus.NOTPAY.ToString())
                    {
                        DelLast();//删除最后的上传状态
                        timer1.Enabled = false;
                        _trade_status = ZalreNoTradeStatus.NOTPAY;
                        LabelReturnMsg = "支付失败，客户在手机上关闭了付款界面(密码输入界面点击了关闭)。";
                        Close();
                        return true;
                    }
                    else if (_str_date == ZalreNoTradeStatus.PAYERROR.ToString())
                    {
                        DelLast();//删除最后的上传状态
                        timer1.Enabled = false;
                        _trade_status = ZalreNoTradeStatus.PAYERROR;
                        LabelReturnMsg = "支付失败，需要重新扫码。(输错密码或其他原因，如银行返回失败。)";
                        Close();
                        return true;
                    }
                    else if (_str_date == ZalreNoTradeStatus.TRADE_CLOSED.ToString())
                    {
                        DelLast();//删除最后的上传状态
                        timer1.Enabled = false;
                        _trade_status = ZalreNoTradeStatus.TRADE_CLOSED;
                        LabelReturnMsg = "交易已关闭，顾客未付款。若要收款，请重新扫码！";
                        Close();
                        return true;
                    }
                    else if (_str_date == ZalreNoTradeStatus.REVOKED.ToString())
                    {
                        DelLast();//删除最后的上传状态
                        timer1.Enabled = false;
                        _trade_status = ZalreNoTradeStatus.REVOKED;
                        LabelReturnMsg = "交易已被撤销，顾客未付款。若要收款，请重新扫码！";
                        Close();
                        return true;
                    }
                    else
                    {
                        // Any other status, including an empty one, closes the form with the
                        // status and the message, and _trade_status is left unchanged.
                        LabelReturnMsg = "交易失败！" + _str_date + retinfo.msg;
                        Close();
                        return true;
                    }
                }
                // A code other than SUCCESS keeps polling only for a special message while the
                // operation type is Common; otherwise it closes with "code:msg".
                if (!string.IsNullOrEmpty(retinfo.code))
                {
                    //碰到需要查询的错误，由查询自行处理
                    if (ZalreNo.ZalreNoUtil.ContainsSpecMsg(retinfo.msg) && GParam._curPayCliOperType == PayClientOperType.Common)
                    {
                        return false;
                    }
                    string strErr = retinfo.code;
                    if (!string.IsNullOrEmpty(retinfo.msg))
                    {
                        strErr += ":" + retinfo.msg;
                    }
                    LabelReturnMsg = strErr;
                    Close();
                    return true;
                }
                // A response with no code at all closes the form as an unknown result.
                LabelReturnMsg = "未知结果！";
                Close();
                return true;
            }
            else
            {
                // With no response, polling goes on, and this text stays in LabelReturnMsg if the
                // form closes later without another result.
                LabelReturnMsg = "没有拿返回结果！可能是网络问题。";
                GLog.WLog(LabelReturnMsg);
            }
            return false;
        }

        /// <summary>
        /// 删除历史订单
        /// </summary>
        /// <param name="out_trade_no"></param>
        public static void DelHisOrder(string out_trade_no)
        {
            try
            {
                // Only the file for the current UTC+8 day is searched, so an order recorded in an
                // earlier day's file is not removed.
                List<ZalreNo.history_order> lstHistoryOrder = new List<ZalreNo.history_order>();
                string dir_path = Path.Combine(
                    Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName)
                    , "ZalreNoHistoryOrder");
                string fname = "ZalreNoHistoryOrder_" + DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd") + ".txt";
                string file_path = Path.Combine(dir_path, fname);
                if (File.Exists(file_path))
                {
                    string fHOStr = "";
                    using (FileStream fs = new FileStream(file_path, FileMode.Open, FileAccess.Read))
                    {
                        using (StreamReader sr = new StreamReader(fs))
                        {
                            fHOStr = sr.ReadToEnd();
                        }
                    }
                    if (!string.IsNullOrEmpty(fHOStr) && !string.IsNullOrEmpty(fHOStr.Trim()))
                    {
                        try
                        {
                            lstHistoryOrder = JsonConvert.DeserializeObject<List<ZalreNo.history_order>>(fHOStr);
                            if (lstHistoryOrder != null && lstHistoryOrder.Count > 0)
                            {
                                bool flagFind = false;
                                // The search runs from the end, and only the last entry with a
                                // matching trimmed order number is removed; earlier duplicates
                                // stay. The file is rewritten only when a match was found.
                                for (int i = lstHistoryOrder.Count - 1; i >= 0; i--)
                                {
                                    if (lstHistoryOrder[i].out_trade_no.Trim() == out_trade_no.Trim())
                                    {
                                        flagFind = true;
                                        lstHistoryOrder.RemoveAt(i);
                                        break;
                                    }
                                }
                                if (flagFind)
                                {
                                    string jsonContext = "";
                                    // An emptied list is written as an empty file, which
                                    // WriteLastOrderTxt later treats as the start of a new list.
                                    if (lstHistoryOrder != null && lstHistoryOrder.Count > 0)
                                    {
                                        jsonContext = JsonConvert.SerializeObject(lstHistoryOrder);
                                    }
                                    using (FileStream fs = new FileStream(file_path, FileMode.Create, FileAccess.Write))
                                    {
                                        using (StreamWriter sw = new StreamWriter(fs))
                                        {
                                            sw.Write(jsonContext);
                                        }
                                    }
                                    GLog.WLog("DelHisOrder 商户单号从历史列表中移除:" + out_trade_no);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Parse and write errors are only logged and never reach the refund or
                            // payment flow.
                            GLog.WLog("DelHisOrder exDes:" + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex1)
            {
                GLog.WLog("DelHisOrder:" + ex1.Message);
            }
        }

        private void bwAgainQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The 6-second timeout keeps the confirmed cancel short. An exception leaves
                // e.Result null, which leads to the cancel path.
                ZalreNoRetInfo retinfo = QueryCore(6);//设置超时为6秒
                e.Result = retinfo;
            }
            catch (Exception ex)
            {
                GLog.WLog("bwAgainQuery_DoWork ex:" + MU.GED(ex));
            }
        }

        private void bwAgainQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // btnExit is enabled again first, so a later press can repeat the recheck.
                btnExit.Enabled = true;
                if (e.Result != null)
                {
                    ZalreNoRetInfo retinfo = e.Result as ZalreNoRetInfo;
                    // A final result closes the form through QueryRstPorc, so the cancel below is
                    // skipped.
                    if (QueryRstPorc(retinfo))
                    {
                        return;
                    }
                }
                // If there is no final result, the cancel goes through. _exit makes a bwQuery run
                // still in flight also end with Cancel, and ManualCancel tells the caller that the
                // operator cancelled.
                _exit = true;
                ManualCancel = true;
                this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception ex)
            {
                GLog.WLog("bwAgainQuery_RunWorkerCompleted ex:" + MU.GED(ex));
                // An unexpected error in this handler closes the form without setting a
                // DialogResult.
                this.Close();
            }
        }

        /// <summary>
        /// 退款查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bwRefundQuery_DoWork(object sender, DoWorkEventArgs e)
        {
            _exRefundQuery = null;
            try
            {
                JsonSerializerSettings jsettings = new JsonSerializerSettings();
                jsettings.DefaultValueHandling = DefaultValueHandling.Ignore;//忽略空值
                // The refund query posts _copypay as plain JSON without the encrypted envelope,
                // over plain http to server_ip and the configured port, with a 63-second timeout.
                // The raw text is passed on through e.Result.
                string jsonDate = JsonConvert.SerializeObject(this._copypay, jsettings);
                string fHo = _payinfo.server_ip;
                string fUrl = "http://" + fHo + ":" + GParam._zalreNoPort.ToString();
                string fPath = "/zalreno/traderefundQuery";
                string _url2 = fUrl + fPath;
                GLog.WLog("退款查询开始");
                DateTime nDate = DateTime.Now;
                string fRetV = MU.HttpReq(_url2, jsonDate, 63);
                e.Result = fRetV;
                double useTime = (DateTime.Now - nDate).TotalSeconds;//接口交互时长
                string tipmsg = " 耗时：" + useTime.ToString("N2") + "秒";
                GLog.WLog("退款查询结束：" + tipmsg + " 。" + fRetV);
                if (useTime >= 6)
                {
                    GLog.WLog("通讯耗时超过6秒" + tipmsg);
                }
            }
            catch (Exception ex)
            {
                _exRefundQuery = ex;
            }
        }

        private void bwRefundQuery_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A request exception is shown in a message box and asks the operator to check the
            // refund in the merchant backend.
            if (_exRefundQuery != null)
            {
                Exception emex = _exRefundQuery;
                MU.ShowOK_top(emex.Message);
                LabelReturnMsg = "退款失败:请联系管理员，在商户后台确认退款状态！" + emex.Message;
                GLog.WLog(emex.Message);
                Close();
                return;
            }
            // e.Result stays null when HttpReq gave back nothing, and that is reported as an
            // unknown refund status.
            if (e.Result == null)
            {
                this.LabelReturnMsg = "退款失败:无法获取退款查询结果！请联系管理员，在商户后台确认退款状态！";
                GLog.WLog(LabelReturnMsg);
                MU.ShowOK_top(LabelReturnMsg);
                Close();
                return;
            }
            ZalreNoRetInfo retinfo = null;
            try
            {
                retinfo = JsonConvert.DeserializeObject<ZalreNoRetInfo>(e.Result.ToString());
            }
            catch (Exception ex)
            {
                GLog.WLog(e.Result.ToString());
                MU.ShowOK_top(ex.Message);
                Close();
                return;
            }
            if (retinfo != null)
            {

                // Only a SUCCESS code that comes with the original XML is inspected further.
                // ClientResponseHandler turns that XML into a Hashtable of parameters.
                if (!string.IsNullOrEmpty(retinfo.code) && retinfo.code.Trim().ToUpper() == ZalreNoReturnCode.SUCCESS.ToString() && !string.IsNullOrEmpty(retinfo.org_xml))
                {
                    ClientResponseHandler resHandler = new ClientResponseHandler();
                    resHandler.setContent(retinfo.org_xml);
                    Hashtable tb = resHandler.getAllParameters();
                    // Keys are indexed from 0, so the latest refund is at refund_count - 1. For
                    // example, refund_count 3 reads refund_status_2, and a count of 0 or a value
                    // that is not a number is treated as no usable result.
                    if (tb.Contains("refund_count") && SIString.TryInt(tb["refund_count"].ToString()) > 0)
                    {
                        //参数名 refund_status_012 第三个数字表示   需要查询的退款笔数 refund_count
                        string refund_status = EvmetorRefundStatus.NOTSURE.ToString();
                        string posstr = "refund_status_" + ((SIString.TryInt(tb["refund_count"].ToString())) - 1).ToString();
                        if (tb.Contains(posstr))
                        {
                            refund_status = tb[posstr].ToString();
                            GLog.WLog("退款状态：" + refund_status);

                            // SUCCESS and PROCESSING both count as a successful refund and are
                            // handled like the SUCCESS branch in bwRefund_RunWorkerCompleted.
                            if (EvmetorRefundStatus.SUCCESS.ToString() == refund_status || EvmetorRefundStatus.PROCESSING.ToString() == refund_status)
                            {
                                _trade_status = ZalreNoTradeStatus.TRADE_SUCCESS;
                                _ZalreNoChannel = retinfo.evmetor_pay_channel;
                                if (!string.IsNullOrEmpty(retinfo.trade_no))
                                    RT.trade_no = retinfo.trade_no;
                                if (!string.IsNullOrEmpty(_payinfo.pay_way))
                                {
                                    RT.mobile_pay_way = _payinfo.pay_way;
                                    FrmMain._EvmetorMobilePayWay = _payinfo.pay_way;
                                }
                                DelHisOrder(_payinfo.out_trade_no);
                                Close();
                                return;

                            }
                            else
                            {
                                //如果退款未果或其他状态都上报给管理员

                                string errmsg = string.Format("退款状态为:{0},请联系管理员，在商户后台确认退款状态！", refund_status);
                                // Any other status is shown, logged and stored in LabelReturnMsg,
                                // and the form then closes.
                                LabelReturnMsg = errmsg;
                                GLog.WLog(errmsg);
                                MU.ShowOK_top(errmsg);
                            }
                        }
                        else
                        {
                            //如果退款未果或其他状态都上报给管理员
                            string errmsg = "退款查询失败:请联系管理员，在商户后台确认退款状态！";
                            // The refund_status key for the latest refund is missing, so the
                            // status is unknown.
                            LabelReturnMsg = errmsg;
                            GLog.WLog(errmsg);
                            MU.ShowOK_top(errmsg);
                        }
                    }
                    else
                    {
                        //如果退款未果或其他状态都上报给管理员
                        string errmsg = "退款查询失败:请联系管理员，在商户后台确认退款状态！";
                        LabelReturnMsg = errmsg;
                        GLog.WLog(errmsg);
                        MU.ShowOK_top(errmsg);
                    }

                    Close();
                    return;
                }
                // A code other than SUCCESS, or a success without the XML, is reported with the
                // code and the message.
                string errmsgf = "退款查询失败:请联系管理员，在商户后台确认退款状态！" + retinfo.code + " " + retinfo.msg;
                LabelReturnMsg = errmsgf;
                GLog.WLog(errmsgf);
                MU.ShowOK_top(errmsgf);
            }
            else
            {
                // A null parse result is reported as not reaching the service, without a message
                // box.
                LabelReturnMsg = "退款查询失败:未能连接到服务。请联系管理员，在商户后台确认退款状态！";
            }
            // Every path through this handler ends with the form closed, so the refund query is
            // never repeated from here.
            Close();
        }
    }
}
