/*
 * Runs one payment operation for a host program inside a borderless, always-on-top form; the
 * operation is chosen by payinfo.interface_type. Mode 0 is interactive barcode pay or refund;
 * modes 2 to 11 run without input and cover QR precreate, QR image generation, query, cancel,
 * pay-only, bill download, close and refund. Each operation fills trade numbers with
 * MakeOutTradeNo and builds the outgoing request with MakeModel. It then either sends that request
 * to the configured server or hands it to a modal FrmWaitWx, and writes codes, messages and trade
 * numbers onto RT. Most paths end in EnvExit, which turns _isCancel into RT.tradeflag and closes
 * the form. A one-second timer keeps pulling the window to the front and is stopped while modal
 * dialogs are open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using ThoughtWorks.QRCode.Codec;
using SpeechLib;
using System.Diagnostics;
using DalreVo;

namespace ObneNex
{
    public partial class FrmMain : Form
    {
        #region 声明

        /// <summary>
        /// GParam.Init runs before InitializeComponent, so GParam is set up from the pay info
        /// before any control exists. For any interface_type other than 0 the window is hidden and
        /// minimised, because Load runs those modes without user input. btnGoPay is moved onto
        /// btnGoQueryOrder's spot and hidden, so the two buttons can swap places in the same
        /// position.
        /// </summary>
        public FrmMain(AlipayV2PayInfo inpayinfo, Ali2ReturnToProduct inrt)
        {
            GParam.Init(inpayinfo);
            InitializeComponent();
            payinfo = inpayinfo;
            RT = inrt;
            try
            {
                GParam.interface_type = payinfo.interface_type;
                if (GParam.interface_type != 0)
                {
                    Visible = false;
                    WindowState = FormWindowState.Minimized;
                }

                btnGoPay.Location = btnGoQueryOrder.Location;
                btnGoPay.Visible = false;
            }
            catch (Exception ex)
            {
                MU.ShowOK_top("FrmMain:" + ex.Message);
            }

            // A height of 133 shows only the header and the barcode row of the 411x409 design;
            // picKB_Click later opens it to full height.
            Height = 133;
            StartPosition = FormStartPosition.Manual;
            // Centres the form on the primary work area, rounding with F0, then shifts it 150 px
            // right. Example: work width 1920 and Width 411 give (1920-411)/2 = 754.5, F0 makes
            // that 755, and Left ends at 905.
            Left = int.Parse(((decimal)(Screen.PrimaryScreen.WorkingArea.Width - Width) / 2).ToString("F0"));
            Top = int.Parse(((decimal)(Screen.PrimaryScreen.WorkingArea.Height - Height) / 2).ToString("F0"));
            Left = Left + 150;
        }

        /// <summary>
        /// Holds total_amount as parsed by btnOk_Click; it stays 0 until a payment or refund is
        /// submitted.
        /// </summary>
        public decimal ReturnMoney
        {
            get { return _returnMoney; }
        }

        /// <summary>
        /// Starts true, so any exit that does not pass through a success branch is reported by
        /// EnvExit as tradeflag 0.
        /// </summary>
        public bool _isCancel = true;
        public string _trade_no = string.Empty;
        public string _out_trade_no = string.Empty;
        /// <summary>
        /// Set to out_request_no by BarCodeReturn on success; EnvExit copies it to RT.refund_id
        /// when sell_way is not A.
        /// </summary>
        public string _refund_id = string.Empty;
        public string _receipt_amount = "0";
        public string _buyer_pay_amount = "0";
        /// <summary>
        /// Keeps the last raw server reply from CreateTrans or DownloadBill.
        /// </summary>
        string strRst = string.Empty;
        string reqExStr = "";
        /// <summary>
        /// The request object given to FrmWaitWx. Each operation rebuilds it before use, with
        /// MakeModel or, in btnOk_Click, with a ShallowCopy of payinfo.
        /// </summary>
        AlipayV2PayInfo _copyPay = new AlipayV2PayInfo();
        string _strRefund = string.Empty;
        /// <summary>
        /// Raw precreate reply kept after ScanBarCodePay.
        /// </summary>
        string _strPrecreate = string.Empty;
        public string _send_pay_date = string.Empty;
        public string _total_amount = "0";
        #endregion

        #region FrmMain

        /// <summary>
        /// Dispatches on interface_type. Mode 0 sets up the barcode screen. Modes 2, 3, 5, 6, 7, 9
        /// and 11 each run one request and then exit. Mode 4 only writes a QR image. Any other
        /// value exits at once with _isCancel still true.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                Random r = new Random();
                // Appends the version and a random number from 1111 to 9998 to the title. Shown,
                // BarCodePay and the foreground timer all find this window with FindWindow by this
                // exact title.
                Text = Text + " [程序：" + GetAppVer() + "]" + r.Next(1111, 9999).ToString(); ;
                GLog.WLog("FrmMain_Load   this.Text:" + Text);
                // Mode 4 never contacts the server: it renders the given qr_code to a JPEG named
                // after out_trade_no, stores the path on RT and exits as a success.
                if (payinfo.interface_type == 4)
                {
                    string fFullName = "";
                    GenQrCodeFromUrl(payinfo.qr_code, payinfo.out_trade_no, out fFullName);
                    RT.qr_code_img_full_name = fFullName;
                    _isCancel = false;
                    EnvExit();
                    return;
                }

                // Every later mode needs app_id; a value that is only whitespace counts as
                // missing.
                if (string.IsNullOrEmpty(payinfo.app_id) || string.IsNullOrEmpty(payinfo.app_id.Trim()))
                {
                    MessageBox.Show("app_id参数为空！");
                    EnvExit();
                    return;
                }

                // app_id is written to the log only when a logPtn.txt file exists in the startup
                // folder.
                string logPtnFname = Path.Combine(Application.StartupPath, "logPtn.txt");
                if (File.Exists(logPtnFname))
                {
                    GLog.WLog("app_id:" + payinfo.app_id);
                }

                // This checks the string flag on GParam; the F1 and F2 keys check the integer
                // payinfo.EnableQueryOrderBtn instead.
                if (GParam.EnableQueryOrderBtn == "1")
                {
                    btnGoQueryOrder.Visible = true;
                }

                if (payinfo.interface_type == 0)
                {
                    LoadEnableVoiceImg();
                    // MU.CheckAndSetupCA is queued on a pool thread, so Load carries on without
                    // waiting for it.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(MU.CheckAndSetupCA));
                    // Mode 0 needs sell_way. This exit uses Application.Exit rather than EnvExit,
                    // so RT is not filled in here.
                    if (string.IsNullOrEmpty(payinfo.sell_way) || string.IsNullOrEmpty(payinfo.sell_way.Trim()))
                    {
                        GLog.WLog("参数sell_way为空。");
                        MU.ShowOK_top("参数sell_way为空。");
                        Application.Exit();
                        return;
                    }
                    if (payinfo.sell_way.Trim().ToUpper() == "A") //A 条码销售付款
                    {
                        // A saved record of an unfinished query exists. It is offered for
                        // resumption only when flow_no matches without regard to case and the two
                        // amounts are equal as decimals, so "10.0" and "10.00" match. Answering No
                        // keeps the file and goes on to a new sale.
                        if (File.Exists(GParam.LastQueryOrderIniFname))
                        {
                            string last_out_trade_no = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "out_trade_no", "", GParam.LastQueryOrderIniFname);
                            string last_flow_no = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "flow_no", "", GParam.LastQueryOrderIniFname);
                            string last_total_amount = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "total_amount", "", GParam.LastQueryOrderIniFname);
                            GLog.WLog("有未完成的查询单据:flow_no:" + last_flow_no + " 金额：" + last_total_amount);
                            if (last_flow_no.Trim().ToLower() == payinfo.flow_no.Trim().ToLower()
                                && SIString.TryDec(last_total_amount) == SIString.TryDec(payinfo.total_amount))
                            {
                                GLog.WLog("当前传入的flow_no和金额与最后的查询单据匹配");
                                //有未完成的{0}交易，商户单号{1},流水号{2},金额{3},是否继续查询交易状态来完成此单？
                                //是：继续查询交易状态，完成此单（建议）。
                                //否：进行新的{0}交易
                                string theMsg = "有一笔未完成的{0}交易，商户单号{1},流水号{2},金额{3},是否继续查询交易状态来完成此单？\r\n是：继续查询交易状态，完成此单（建议）。\r\n否：进行新的{0}交易。";
                                string disMsg = string.Format(theMsg, GParam._payWayName, last_out_trade_no, last_flow_no, last_total_amount);
                                DialogResult diaR = MU.ShowYNtop(disMsg);
                                GLog.WLog(string.Format("当前对话内容是：\r\n{0} \r\n收银员的选择是：{1}", disMsg, diaR.ToString()));
                                if (diaR == DialogResult.Yes)
                                {
                                    GLog.WLog("转入查询逻辑");
                                    // The old out_trade_no replaces the current one so the query
                                    // targets the unfinished trade. MakeModel also clears
                                    // payinfo.auth_code.
                                    payinfo.out_trade_no = last_out_trade_no;
                                    _copyPay = MakeModel(payinfo);
                                    // This form drops TopMost while the topmost wait dialog is
                                    // open, so the dialog stays in front; TopMost is restored
                                    // afterwards.
                                    TopMost = false;
                                    FrmWaitWx fWx = new FrmWaitWx(payinfo, _copyPay, MyTradeType.payquery, RT);
                                    fWx.TopMost = true;
                                    fWx.ShowDialog();
                                    TopMost = true;
                                    if (fWx.trade_status == alipayv2_trade_state.TRADE_SUCCESS)
                                    {
                                        _isCancel = false;
                                        EnvExit();
                                        return;
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(fWx.LabelReturnMsg))
                                        {
                                            lblMessage.Visible = true;
                                            lblMessage.Text = fWx.LabelReturnMsg;
                                        }
                                        // If the query neither succeeded nor was cancelled by
                                        // hand, Load falls through to normal barcode entry with
                                        // the returned message showing.
                                        if (fWx.ManualCancel)
                                        {
                                            _isCancel = true;
                                            EnvExit();
                                            return;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // When the saved record does not match this sale, the file is
                                // deleted so the prompt does not appear again.
                                string sMsg = string.Format("传入的flow_no {0}和金额{1}与最后的查询单据对不上，准备删除：", payinfo.flow_no ?? "", payinfo.total_amount ?? "");
                                GLog.WLog(sMsg + GParam.LastQueryOrderIniFname);
                                File.Delete(GParam.LastQueryOrderIniFname);
                            }
                        }
                    }
                    else //B  退款
                    {
                        //退货扣款不需要弹出条码窗口
                        txtBarCode.Enabled = false;
                        // Every sell_way other than A is a refund. A refund is submitted at once
                        // with the barcode box disabled; its empty text is allowed because
                        // btnOk_Click requires a barcode only for payments.
                        btnOk_Click(null, null);
                    }
                }
                else if (payinfo.interface_type == 2) //生成二维码(模式1，产品界面自己生成二维码)
                {
                    ScanBarCodePay();
                }
                else if (payinfo.interface_type == 3) //交易查询
                {
                    // TransQuery calls EnvExit itself on success; this call covers every other
                    // outcome and leaves _isCancel true, so RT.tradeflag becomes 0.
                    TransQuery();
                    EnvExit();
                }
                else if (payinfo.interface_type == 5) //交易撤销
                {
                    // TransCancel only exits on a 10000 code; retry or failure reach this EnvExit
                    // with _isCancel true.
                    TransCancel();
                    EnvExit();
                }
                else if (payinfo.interface_type == 6) //只创建Pay,不查询,但产生结果文件
                {
                    // CreatePayOnly never calls EnvExit itself, so this call both reports its
                    // _isCancel result and closes the form.
                    CreatePayOnly();
                    EnvExit();
                }
                else if (payinfo.interface_type == 7) //下载对账单
                {
                    // A bill download refers to no trade, so out_trade_no is emptied and the
                    // amount set to "0" before MakeModel packs them into request_data.
                    payinfo.out_trade_no = "";
                    payinfo.total_amount = "0";
                    DownloadBill();
                    EnvExit();
                }
                else if (payinfo.interface_type == 9) //交易关闭
                {
                    TransClose();
                    EnvExit();
                }
                else if (payinfo.interface_type == 11) //无界面退款
                {
                    RefundNoUI();
                    EnvExit();
                }
                else
                {
                    // Unknown modes exit immediately and report tradeflag 0.
                    EnvExit();
                }
            }
            catch (Exception ex)
            {
                string mes = "load:" + ex.Message;
                GLog.WLog(mes);
                // A message box appears only in the modes without input; mode 0 only logs the
                // error. Application.Exit bypasses EnvExit.
                if (GParam.interface_type != 0)
                {
                    MU.ShowOK_top(mes);
                }
                Application.Exit();
            }
        }

        private void FrmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // The surrounding catch only covers queueing the work item; failures inside
                    // CheckVoice are handled there by HideVoice.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(CheckVoice));
                }
                catch (Exception)
                {
                    pbxVoice.Visible = false;
                }

                // With WindowMax "1" the form is maximised and pnlMain is centred. For example, a
                // 1920x1080 window and the 108x32 panel put it at (906, 524).
                if (!string.IsNullOrEmpty(GParam.WindowMax) && GParam.WindowMax == "1")
                {
                    WindowState = FormWindowState.Maximized;
                    int fWidth = Width;
                    int fHeight = Height;
                    int panD = int.Parse(((decimal)(fWidth - pnlMain.Width) / 2).ToString("F0"));
                    int panHg = int.Parse(((decimal)(fHeight - pnlMain.Height) / 2).ToString("F0"));
                    pnlMain.Location = new Point(panD, panHg);
                }
                TopMost = true;
                // Brings this window to the front by its title; tmrForeWindow then repeats this
                // every second.
                IntPtr ptr = SINativeMethods.FindWindow(null, Text);
                SINativeMethods.SetForegroundWindow(ptr);
                txtBarCode.Focus();
                tmrForeWindow.Start();

                //支付前检查网络
                if (payinfo.interface_type == 0 && payinfo.TestBeforePay == 1
                    && !string.IsNullOrEmpty(payinfo.sell_way) && payinfo.sell_way.ToUpper() == "A") //A 条码销售付款
                {
                    // The network pre-check runs only in mode 0 with TestBeforePay 1 and sell_way
                    // A. A failed check closes the form without EnvExit, so RT.tradeflag is not
                    // set on that path.
                    FrmWaitWx fWx = new FrmWaitWx(payinfo, _copyPay, MyTradeType.testbeforepay, RT);
                    fWx.TopMost = true;
                    fWx.ShowDialog();
                    if (!fWx.NetTestRst)
                    {
                        MU.ShowOK_top("网络检查未通过！");
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("FrmMain_Shown:" + ex.Message);
            }
        }

        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form sees these keys before the
            // focused text box does.
            switch (e.KeyCode)
            {
                case Keys.Return:
                    // On the barcode screen, Return submits. isBusy is cleared afterwards, because
                    // the modal dialogs opened by btnOk_Click have already returned by then.
                    // Otherwise Return runs the order check for the query fields.
                    if (pnlBarcode.Visible == true) //条码支付界面
                    {
                        if (isBusy)
                        {
                            return;
                        }
                        btnOk_Click(sender, e);
                        isBusy = false;
                    }
                    else
                    {
                        CheckOder();
                    }
                    break;
                case Keys.Escape:
                    GLog.WLog("主窗口ESC被按下");
                    // Escape is ignored while a submission is busy. With _MainEscCfm "1" the
                    // cashier must confirm, and No is the default button.
                    if (isBusy)
                    {
                        return;
                    }
                    GLog.WLog("主窗口isBusy pass");
                    if (GParam._MainEscCfm == "1")
                    {
                        DialogResult dr = MessageBox.Show("是否退出？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        if (dr == DialogResult.No)
                        {
                            return;
                        }
                    }
                    btnEsc_Click(sender, e);
                    break;
                case Keys.F2:
                    // F2 and F1 switch between the query and pay screens only when
                    // payinfo.EnableQueryOrderBtn is 1.
                    if (payinfo.EnableQueryOrderBtn == 1)
                    {
                        btnGoQueryOrder_Click(null, null);
                    }
                    break;
                case Keys.F1:
                    if (payinfo.EnableQueryOrderBtn == 1)
                    {
                        btnGoPay_Click(null, null);
                    }
                    break;
                case Keys.F7:
                    // F7 opens voice selection only while the voice icon is shown; CheckVoice
                    // hides the icon if speech cannot be used.
                    if (pbxVoice.Visible)
                    {
                        pbxVoice_Click(null, null);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Marks the operation as cancelled and sets DialogResult for a caller that shows the form
        /// modally; EnvExit then reports tradeflag 0 and closes.
        /// </summary>
        protected virtual void btnEsc_Click(object sender, EventArgs e)
        {
            _isCancel = true;
            DialogResult = DialogResult.Cancel;
            EnvExit();
        }

        /// <summary>
        /// 确认付款或退款
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The operation type is reset to Common on both GParam and RT first, so an earlier
            // CheckOder, which sets QueryOrder, does not carry over into a payment.
            lblMessage.Visible = false;
            GParam._curPayCliOperType = PayClientOperType.Common;
            RT.PayClientOperType = PayClientOperType.Common;
            // Missing server_ip or app_id only shows a message and leaves the form open for
            // another try.
            if (string.IsNullOrEmpty(payinfo.server_ip))
            {
                lblMessage.Text = "服务地址未设置，付款失败！";
                lblMessage.Visible = true;
                return;
            }

            if (string.IsNullOrEmpty(payinfo.app_id))
            {
                lblMessage.Text = "app_id未设置，付款失败！";
                lblMessage.Visible = true;
                return;
            }
            // Only sell_way B means refund; any other value, including empty, means payment.
            bool isPayOrRefund = true;//付款退款标志位：true为付款
            if (!string.IsNullOrEmpty(payinfo.sell_way) && payinfo.sell_way.Trim().ToUpper() == "B") //A 条码销售付款 B 退款
            {
                isPayOrRefund = false;
            }

            string tmpdata = txtBarCode.Text.Trim();
            // A payment needs a scanned barcode; a refund may go ahead without one.
            if (isPayOrRefund && string.IsNullOrEmpty(tmpdata))
            {
                lblMessage.Text = "手机条码不能为空！";
                lblMessage.Visible = true;
                txtBarCode.Focus();
                txtBarCode.SelectAll();
                return;
            }
            // Text keyed in with full-width characters is passed through MU.ToBj before it becomes
            // auth_code.
            bool isQj = MU.HadQj(tmpdata);
            if (isQj) //有全角
            {
                GLog.WLog("有全角");
                tmpdata = MU.ToBj(tmpdata);
            }

            // Payments need an amount above 0. Refunds need any non-zero amount, so "-5" passes
            // only as a refund, while "0.00" is rejected in both modes.
            _returnMoney = SIString.TryDec(payinfo.total_amount);
            if (isPayOrRefund && _returnMoney <= 0)
            {
                lblMessage.Text = "销售付款金额不能小于等于0";
                lblMessage.Visible = true;
                return;
            }

            if (!isPayOrRefund && _returnMoney == 0)
            {
                lblMessage.Text = "退货金额不能等于0";
                lblMessage.Visible = true;
                return;
            }

            try
            {
                // One generator serves both cases. A payment gets a new out_trade_no. A refund
                // gets a new out_request_no and keeps the out_trade_no the caller supplied.
                string theTradeNo = MakeOutTradeNo(payinfo);
                payinfo.auth_code = tmpdata;
                if (isPayOrRefund)
                {
                    payinfo.out_trade_no = theTradeNo;
                }
                else
                {
                    payinfo.out_request_no = theTradeNo;
                }
                // This path uses ShallowCopy instead of MakeModel. isBusy is set just before the
                // modal dialog opens, which blocks Escape and the cancel picture.
                _copyPay = payinfo.ShallowCopy();
                isBusy = true;
                if (isPayOrRefund)
                {
                    BarCodePay(payinfo, _copyPay);
                }
                else
                {
                    BarCodeReturn(payinfo, _copyPay);
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("btnok:" + ex.Message);
                MU.ShowOK_top(ex.Message);
            }
        }

        private void CreateTrans(AlipayV2PayInfo copyPay)
        {
            GLog.WLog("进入CreateTrans");
            string paramsStr = JsonConvert.SerializeObject(copyPay);
            string serverIp = payinfo.server_ip;
            string url = "http://" + serverIp + ":" + GParam.serverPort + "/PayServer/AlipayV2pay";
            GLog.WLog("创建交易，通讯开始");
            strRst = MU.HttpReq(url, paramsStr);
            GLog.WLog("创建交易，通讯结束:" + strRst);
        }

        //付款码支付
        public void BarCodePay(AlipayV2PayInfo payinfo, AlipayV2PayInfo copyPay)
        {
            try
            {
                // The trade number is logged only when set, which is after btnOk_Click has filled
                // it.
                if (!string.IsNullOrEmpty(payinfo.out_trade_no))
                {
                    GLog.WLog(" 商户单号：" + payinfo.out_trade_no);
                }
                // The foreground timer is stopped and TopMost dropped first; otherwise the timer
                // would keep pulling this window over the wait dialog. FrmWaitWx receives the
                // _copyPay field, not the copyPay argument, which is the same object when called
                // from btnOk_Click.
                TopMost = false;
                tmrForeWindow.Stop();
                FrmWaitWx fWx = new FrmWaitWx(payinfo, _copyPay, MyTradeType.pay, RT);
                fWx.TopMost = true;
                fWx.ShowDialog();
                TopMost = true;
                tmrForeWindow.Start();
                // The barcode box is cleared and refocused, so after a failure the next scan
                // starts in an empty box.
                txtBarCode.Clear();
                txtBarCode.Focus();
                GLog.WLog("重新顶置本窗口");
                IntPtr ptr = SINativeMethods.FindWindow(null, Text);
                SINativeMethods.SetForegroundWindow(ptr);

                // On success the amount in RT.total_amount_s is announced if voice is on, and the
                // form exits with tradeflag 1.
                if (fWx.trade_status == alipayv2_trade_state.TRADE_SUCCESS)
                {
                    _isCancel = false;
                    if (GParam.EnableVoice)
                    {
                        Speech2("ALI", RT.total_amount_s);
                    }
                    EnvExit();
                }
                else
                {
                    if (!string.IsNullOrEmpty(fWx.LabelReturnMsg))
                    {
                        lblMessage.Visible = true;
                        lblMessage.Text = fWx.LabelReturnMsg;
                    }
                    // A closed trade replaces any returned message with a rescan instruction.
                    if (fWx.trade_status == alipayv2_trade_state.TRADE_CLOSED)
                    {
                        lblMessage.Text = "交易已关闭，顾客未付款。若要收款，请重新扫码！(若顾客未绑定银行卡，请顾客先绑定银行卡再付款。)";
                    }

                    // The form grows to at least 183 px so lblMessage, at y 113 with height 58 and
                    // so ending at 171, is visible.
                    if (Height < 183)
                    {
                        Height = 183;
                    }

                    // Only a manual cancel ends the form; otherwise it stays open for another
                    // scan.
                    if (fWx.ManualCancel)
                    {
                        _isCancel = true;
                        EnvExit();
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged, and the form stays open.
                GLog.WLog("barcodepay:" + ex.Message);
            }
        }

        public static AlipayV2PayInfo MakeModel(AlipayV2PayInfo payinfo)
        {
            // A missing timeout defaults to "1h" for mode 2 and "1m" otherwise. The default is
            // written onto payinfo itself, so later calls see it.
            if (string.IsNullOrEmpty(payinfo.timeout_express) || string.IsNullOrEmpty(payinfo.timeout_express.Trim()))
            {
                if (payinfo.interface_type == 2) //扫码交易
                {
                    payinfo.timeout_express = "1h";
                }
                else
                {
                    payinfo.timeout_express = "1m"; //条码支付有效时间不能超过1440m,即24小时
                }
            }
            string privStr=payinfo.privite_key_str_p1??"";
            string pubStr =payinfo.alipay_publick_key_str_p1??"";

            AlipayV2PayInfo copyPay = payinfo.ShallowCopy();
            StringBuilder verBuider = new StringBuilder(2000);
            string t = "[sp]";
            // Packs seven fields in a fixed order, joined by six "[sp]" separators: app_id,
            // store_id, total_amount, trade_no, the two key parts and auth_code. A null becomes
            // empty so positions hold. For example, app_id "A", no store_id and amount "10" begin
            // "A[sp][sp]10[sp]".
            string jiaMiStr = payinfo.app_id + t + (payinfo.store_id??"") + t + (payinfo.total_amount??"") + t + (payinfo.trade_no??"") 
                + t + privStr + t + pubStr + t + (payinfo.auth_code??"");
            // The same 2000-capacity builder is used twice: version takes its content after
            // GetVer, and request_data takes its content after GetEnc has been given the packed
            // string.
            RsaHelper.GetVer(verBuider, 2000);
            copyPay.version = verBuider.ToString();
            RsaHelper.GetEnc(jiaMiStr, verBuider, 2000);
            copyPay.request_data = verBuider.ToString();

            // Clears the plain fields on the copy, so they travel only inside request_data. The
            // caller's payinfo also loses auth_code, so a later EnvExit has no barcode to copy
            // unless it is set again. The copy's auth_code is "" rather than null, so it is still
            // serialised when DefaultValueHandling.Ignore drops the null fields.
            payinfo.auth_code = null;
            copyPay.auth_code = "";
            copyPay.app_id = null;
            copyPay.store_id = null;
            copyPay.total_amount = null;
            copyPay.trade_no = null;
            copyPay.server_ip = null;
            copyPay.privite_key_str = null;
            copyPay.privite_key_str_p1 = null;
            copyPay.alipay_publick_key_str = null;
            copyPay.alipay_publick_key_str_p1 = null;
            return copyPay;
        }

        /// <summary>
        /// 退货
        /// </summary>
        public void BarCodeReturn(AlipayV2PayInfo payinfo, AlipayV2PayInfo copyPay)
        {
            try
            {
                // The log line is written only when both the refund request number and trade_no
                // are present.
                if (!string.IsNullOrEmpty(payinfo.out_request_no) && !string.IsNullOrEmpty(payinfo.trade_no))
                {
                    GLog.WLog("商户退款单号：" + payinfo.out_request_no + " trade_no：" + payinfo.trade_no);
                }
                // As in BarCodePay, the timer and TopMost are paused around the modal refund
                // dialog.
                TopMost = false;
                tmrForeWindow.Stop();
                FrmWaitWx fWx = new FrmWaitWx(payinfo, _copyPay, MyTradeType.refund, RT);
                fWx.TopMost = true;
                fWx.ShowDialog();
                TopMost = true;
                tmrForeWindow.Start();
                // On success out_request_no is kept in _refund_id, which EnvExit hands to
                // RT.refund_id.
                if (fWx.trade_status == alipayv2_trade_state.TRADE_SUCCESS)
                {
                    _isCancel = false;
                    _refund_id = payinfo.out_request_no;
                    EnvExit();
                }
                else
                {
                    if (!string.IsNullOrEmpty(fWx.LabelReturnMsg))
                    {
                        lblMessage.Visible = true;
                        lblMessage.Text = fWx.LabelReturnMsg;
                    }

                    // Height 198 gives room for the returned message.
                    Height = 198;
                    
                    // Unlike payment, a failed refund never stays open: both branches exit with
                    // tradeflag 0.
                    if (fWx.ManualCancel)
                    {
                        _isCancel = true;
                        EnvExit();
                        return;
                    }
                    _isCancel = true;
                    EnvExit();
                }

            }
            catch (Exception ex)
            {
                GLog.WLog("barcodereturn:" + ex.Message);
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Handles clicks on pbxKbCancel. It works like Escape but asks for no confirmation,
            // and it is still ignored while busy.
            GLog.WLog("主窗口'取消'被按下");
            if (isBusy)
            {
                return;
            }
            GLog.WLog("主窗口isBusy pass");
            btnEsc_Click(sender, e);
            return;
        }

        /// <summary>
        /// 环境退出
        /// </summary>
        public void EnvExit()
        {
            // Maps _isCancel to RT.tradeflag: true gives 0, false gives 1. Only successes copy
            // identifiers onto RT.
            try
            {
                if (_isCancel)
                {
                    RT.tradeflag = 0;  //正常取消
                    GLog.WLog("tradeflag：0");
                }
                else
                {
                    RT.tradeflag = 1;  //正常退出
                    GLog.WLog("tradeflag：1");
                    // A payment copies auth_code if it is still set; MakeModel empties it on
                    // payinfo. A refund copies _refund_id instead.
                    if (!string.IsNullOrEmpty(payinfo.sell_way) && payinfo.sell_way.Trim().ToUpper() == "A") //A 条码销售付款 
                    {
                        if (!string.IsNullOrEmpty(payinfo.auth_code))
                        {
                            RT.auth_code = payinfo.auth_code;
                        }
                    }
                    else if (!string.IsNullOrEmpty(_refund_id))
                    {
                        RT.refund_id = _refund_id;
                    }
                    // payinfo.out_trade_no is used only if RT has none yet, so a value set earlier
                    // from a server reply is kept.
                    if (string.IsNullOrEmpty(RT.out_trade_no) && !string.IsNullOrEmpty(payinfo.out_trade_no))
                    {
                        RT.out_trade_no = payinfo.out_trade_no;
                    }
                }
                // The operation type is copied on every exit, cancel or success.
                RT.PayClientOperType = GParam._curPayCliOperType;
            }
            catch (Exception ex)
            {
                string mes = "EnvExit时异常：" + ex.Message;
                GLog.WLog(mes);
                MU.ShowOK_top(mes);
            }
            finally
            {
                // The finally block closes the form even if filling RT threw. Load calls EnvExit
                // again after some operations that already called it, which repeats the same
                // writes.
                GLog.WLog("EnvExit");
                Close();
            }
        }

        //阻止拖动窗口
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0xA1)   //系统消息WM_NCLBUTTONDOWN
            {
                if (m.WParam.ToInt32() == 2)  //如果鼠标按下的是标题栏
                {
                    return;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// 从url创建图片
        /// </summary>
        public static void GenQrCodeFromUrl(string qr_code, string theFileName, out string fileFullName)
        {
            // The image path is <program folder>\ali_qrcode\<theFileName>.jpg, and it is returned
            // through fileFullName before anything is written.
            string exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
            fileFullName = "";
            string ss = theFileName + ".jpg";
            GLog.WLog("filename;" + ss);
            string qrcode_fp = Path.Combine(exePath, "ali_qrcode");
            GLog.WLog("filepath;" + qrcode_fp);
            string fFullName = Path.Combine(qrcode_fp, ss);
            fileFullName = fFullName;
            GLog.WLog("fFullName;" + fFullName);
            // An existing file is reused as is. When qr_code is empty, nothing is written but
            // fileFullName still holds the path.
            if (File.Exists(fFullName))
            {
                return;
            }
            if (!string.IsNullOrEmpty(qr_code))
            {
                GLog.WLog("qr_code 不为空;");

                // Byte mode, 4 pixels per module, error correction M. The symbol version is fixed
                // at 8 (49x49 modules under the QR standard) instead of being chosen from the data
                // length.
                QRCodeEncoder qrcodeEncoder = new QRCodeEncoder();
                qrcodeEncoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                qrcodeEncoder.QRCodeScale = 4;
                qrcodeEncoder.QRCodeVersion = 8;
                qrcodeEncoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
                string data = qr_code;
                Image image = qrcodeEncoder.Encode(data);

                // Errors while creating the folder are swallowed; a folder that is still missing
                // then fails when the FileStream opens.
                try
                {
                    if (!Directory.Exists(qrcode_fp))
                    {
                        Directory.CreateDirectory(qrcode_fp);
                    }
                }
                catch
                { }

                // OpenOrCreate always creates here, because an existing file returned early above.
                FileStream fstm = new FileStream(fFullName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write);
                image.Save(fstm, ImageFormat.Jpeg);
                fstm.Close();
                image.Dispose();
            }
        }

        /// <summary>
        /// 扫码支付(模式1，产品界面自己生成二维码)
        /// </summary>
        public void ScanBarCodePay()
        {
            try
            {
                // Gets a new out_trade_no, builds the request with MakeModel and posts it to the
                // precreate endpoint on payinfo.server_ip.
                payinfo.out_trade_no = MakeOutTradeNo(payinfo);
                _copyPay = MakeModel(payinfo);
                GLog.WLog("创建二维码开始");
                string paramsStr = JsonConvert.SerializeObject(_copyPay);
                string serverIp = payinfo.server_ip;
                string url = "http://" + serverIp + ":" + GParam.serverPort + "/PayServer/AlipayV2precreate";
                _strPrecreate = MU.HttpReq(url, paramsStr);

                GLog.WLog("创建二维码结束：" + _strPrecreate);
                AlipayV2PrecreateResult ret = JsonConvert.DeserializeObject<AlipayV2PrecreateResult>(_strPrecreate);

                // A null reply body or a missing response object is treated as no connection, and
                // the form exits as cancelled.
                if (ret == null || ret.alipay_trade_precreate_response == null)
                {
                    string exStr = "支付失败:未能连接到服务。";
                    MU.ShowOK_top(exStr);
                    _isCancel = true;
                    EnvExit();
                    return;
                }

                alipay_trade_precreate_response preRst = ret.alipay_trade_precreate_response;
                // Code "10000" is the only success. Then out_trade_no, trade_no if returned, and
                // qr_code go onto RT for the host to show.
                if (!string.IsNullOrEmpty(preRst.code) && preRst.code.Trim().ToUpper() == "10000")
                {
                    RT.out_trade_no = payinfo.out_trade_no;
                    if (!string.IsNullOrEmpty(preRst.trade_no))
                    {
                        RT.trade_no = preRst.trade_no;
                    }
                    RT.qr_code = preRst.qr_code;
                    // The JPEG is written only when gen_qrcode_img is "1"; otherwise the host gets
                    // only the qr_code text.
                    if (GParam.gen_qrcode_img == "1")
                    {
                        GLog.WLog("gen_qrcode_img为1");
                        string fFullName = "";
                        GenQrCodeFromUrl(preRst.qr_code, RT.out_trade_no, out fFullName);
                        RT.qr_code_img_full_name = fFullName;
                    }
                    _isCancel = false;
                    EnvExit();
                }
                else
                {
                    // Builds "支付失败:" followed by code, msg, sub_code and sub_msg. Example: code
                    // 40004, msg "Business Failed" and sub_code ACQ.ACCESS_FORBIDDEN also get the
                    // signing hint before sub_msg.
                    string exStr = "支付失败:" + preRst.code + " " + preRst.msg;
                    if (!string.IsNullOrEmpty(preRst.sub_code))
                    {
                        exStr += " " + preRst.sub_code;
                    }
                    if (!string.IsNullOrEmpty(preRst.sub_code) && preRst.sub_code.ToUpper() == "ACQ.ACCESS_FORBIDDEN")
                    {
                        exStr += " (可能是未签约当面付2.0，请检查)";
                    }
                    if (!string.IsNullOrEmpty(preRst.sub_msg))
                    {
                        exStr += " " + preRst.sub_msg;
                    }
                    MU.ShowOK_top(exStr);
                    _isCancel = true;
                    EnvExit();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown and the form exits with _isCancel as it stands, which is
                // true unless a success branch already changed it.
                lblMessage.Text = "支付失败" + ex.Message;
                MU.ShowOK_top(lblMessage.Text);
                EnvExit();
            }
        }


        public string MakeOutTradeNo(AlipayV2PayInfo payinfo)
        {
            // The number is the first 8 characters of softdog_id, then branch_no, flow_no and
            // GParam.RandomNoLen random digits. A blank softdog_id becomes "00000000"; a shorter
            // one is not padded, and null parts add nothing. Example: softdog_id "1234567890",
            // branch_no "01", flow_no "1001", length 3 give "12345678011001" plus three digits.
            Random ranGen = new Random();
            string sfid = payinfo.softdog_id;
            if (string.IsNullOrEmpty(sfid) || string.IsNullOrEmpty(sfid.Trim()))
            {
                sfid = "00000000";
            }
            if (sfid.Length > 8)
            {
                sfid = sfid.Substring(0, 8);
            }

            string flowno = payinfo.flow_no;
            string rndNo = string.Empty;
            for (int i = 1; i <= GParam.RandomNoLen; i++)
            {
                // Random.Next(9) returns 0 to 8, so each appended digit is in that range.
                rndNo = rndNo + ranGen.Next(9);
            }
            string outTradeNo = sfid + payinfo.branch_no + flowno + rndNo;
            return outTradeNo;
        }

        /// <summary>
        /// 交易查询
        /// </summary>
        public void TransQuery()
        {
            // A query can be keyed by out_trade_no, by trade_no or by both, whichever the caller
            // supplied.
            GLog.WLog("TransQuery - out trade no:" + (payinfo.out_trade_no ?? "") + "  trade no:" + (payinfo.trade_no ?? ""));
            AlipayV2PayInfo copyPay = MakeModel(payinfo);
            // FrmWaitWx is never shown here; only its QueryCore is called, so the query runs
            // without a window.
            FrmWaitWx fWx = new FrmWaitWx(payinfo, copyPay, MyTradeType.payquery, RT);
            AlipayV2QueryResult ret = fWx.QueryCore();
            if (ret != null && ret.alipay_trade_query_response != null)
            {
                alipay_trade_query_response queryRet = ret.alipay_trade_query_response;
                // Code, message and sub-codes go onto RT whatever the outcome, so the host can see
                // why a query failed.
                RT.code = queryRet.code;
                RT.msg = queryRet.msg;
                RT.sub_code = queryRet.sub_code;
                RT.sub_msg = queryRet.sub_msg;
                if (!string.IsNullOrEmpty(queryRet.code) && queryRet.code.Trim().ToUpper() == "10000")
                {
                    RT.trade_no = queryRet.trade_no;
                    RT.out_trade_no = queryRet.out_trade_no;
                    // An empty trade_status is treated as WAIT_BUYER_PAY and leaves
                    // RT.trade_status unset. Only TRADE_SUCCESS fills amounts and exits as a
                    // success.
                    string trade_status = "WAIT_BUYER_PAY";
                    if (!string.IsNullOrEmpty(queryRet.trade_status) && !string.IsNullOrEmpty(queryRet.trade_status.Trim()))
                    {
                        trade_status = queryRet.trade_status.Trim().ToUpper();
                        RT.trade_status = trade_status;
                        GParam.trade_status = trade_status;
                        GLog.WLog("PayExpProc,trade_state:" + trade_status);
                    }

                    if (trade_status == "TRADE_SUCCESS")
                    {
                        // The amounts are converted through ToString and decimal.Parse onto RT.
                        RT.receipt_amount = decimal.Parse(queryRet.receipt_amount.ToString());
                        RT.buyer_pay_amount = decimal.Parse(queryRet.buyer_pay_amount.ToString());
                        RT.send_pay_date = queryRet.send_pay_date;
                        _isCancel = false;
                        EnvExit();
                    }
                }
            }
        }

        /// <summary>
        /// 交易撤销
        /// </summary>
        private void TransCancel()
        {
            // Sends the cancel through CancelCore and copies the code, message and sub-codes onto
            // RT.
            AlipayV2PayInfo copyPay = MakeModel(payinfo);
            AlipayV2CancelResult ret = CancelCore(copyPay);
            if (ret != null && ret.alipay_trade_cancel_response != null)
            {
                alipay_trade_cancel_response queryRet = ret.alipay_trade_cancel_response;
                RT.code = queryRet.code;
                RT.msg = queryRet.msg;
                RT.sub_code = queryRet.sub_code;
                RT.sub_msg = queryRet.sub_msg;

                // retry_flag Y returns before the code is checked. The error text asks for a
                // retry, and Load's later EnvExit reports tradeflag 0.
                if (!string.IsNullOrEmpty(queryRet.retry_flag) && queryRet.retry_flag.Trim().ToUpper() == "Y")
                {
                    GParam.cancel_err_msg = "需要重试撤销";
                    RT.cancel_err_msg = "需要重试撤销";
                    return;
                }

                if (!string.IsNullOrEmpty(queryRet.code) && queryRet.code.Trim().ToUpper() == "10000")
                {
                    _isCancel = false;
                    EnvExit();
                }
                else
                {
                    // Appends only the non-empty parts, for example "撤销失败： 40004 Business Failed",
                    // and stores it on both GParam and RT.
                    string exStr = "撤销失败：";
                    if (!string.IsNullOrEmpty(queryRet.code))
                    {
                        exStr = exStr + " " + queryRet.code;
                    }
                    if (!string.IsNullOrEmpty(queryRet.msg))
                    {
                        exStr = exStr + " " + queryRet.msg;
                    }
                    if (!string.IsNullOrEmpty(queryRet.sub_code))
                    {
                        exStr = exStr + " " + queryRet.sub_code;
                    }
                    if (!string.IsNullOrEmpty(queryRet.sub_msg))
                    {
                        exStr = exStr + " " + queryRet.sub_msg;
                    }
                    GParam.cancel_err_msg = exStr;
                    RT.cancel_err_msg = exStr;
                }
            }
        }

        /// <summary>
        /// 交易撤销
        /// </summary>
        public AlipayV2CancelResult CancelCore(AlipayV2PayInfo copyPay)
        {
            // Unlike the other requests, this one posts directly with WebClient: JSON content
            // type, UTF-8, method POST. The address comes from the form's payinfo because the
            // copy's server_ip was cleared by MakeModel. Network or parse exceptions propagate to
            // Load's catch.
            WebClient wc = new WebClient();
            wc.Headers["Content-Type"] = "application/json";
            wc.Encoding = Encoding.UTF8;
            string paramsStr = JsonConvert.SerializeObject(copyPay);
            string serverIp = payinfo.server_ip;
            string url = "http://" + serverIp + ":" + GParam.serverPort + "/PayServer/AlipayV2cancel";
            string resStr = string.Empty;
            GLog.WLog("撤销交易开始");
            resStr = wc.UploadString(url, "POST", paramsStr);
            GLog.WLog("撤销交易结束：" + resStr);
            AlipayV2CancelResult data = JsonConvert.DeserializeObject<AlipayV2CancelResult>(resStr);
            return data;
        }

        public static string GetAppVer()
        {
            string ver = "1.0.0.0";
            try
            {
                object[] cAtt = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
                if (cAtt.Length > 0)
                {
                    ver = ((AssemblyFileVersionAttribute)cAtt[0]).Version;
                }
            }
            catch
            { }
            return ver;
        }

        /// <summary>
        /// 创建支付不查询（独立支付）
        /// </summary>
        private void CreatePayOnly()
        {
            try
            {
                // out_trade_no goes onto RT before the request, so the host has it even if the
                // call fails.
                payinfo.out_trade_no = MakeOutTradeNo(payinfo);
                GLog.WLog("商户单号：" + payinfo.out_trade_no);
                RT.out_trade_no = payinfo.out_trade_no;

                AlipayV2PayInfo copyPay = MakeModel(payinfo);
                JsonSerializerSettings settings = new JsonSerializerSettings();
                // DefaultValueHandling.Ignore leaves null and zero-valued properties out of the
                // JSON.
                settings.DefaultValueHandling = DefaultValueHandling.Ignore;
                string paramsStr = JsonConvert.SerializeObject(copyPay, settings);
                string serverIp = payinfo.server_ip;
                string url = "http://" + serverIp + ":" + GParam.serverPort + "/PayServer/AlipayV2pay";
                string strData = MU.HttpReq(url, paramsStr);
                AlipayV2PayResult ret = JsonConvert.DeserializeObject<AlipayV2PayResult>(strData);

                alipay_trade_pay_response _pay_rst = ret.alipay_trade_pay_response;
                // Each result field is written to the result INI only when non-empty, and the same
                // values also go onto RT.
                if (!string.IsNullOrEmpty(_pay_rst.code))
                {
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "code", _pay_rst.code, GParam.ResultIniFullName);
                }
                if (!string.IsNullOrEmpty(_pay_rst.msg))
                {
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "msg", _pay_rst.msg, GParam.ResultIniFullName);
                }
                if (!string.IsNullOrEmpty(_pay_rst.sub_code))
                {
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "sub_code", _pay_rst.sub_code, GParam.ResultIniFullName);
                }
                if (!string.IsNullOrEmpty(_pay_rst.sub_msg))
                {
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "sub_msg", _pay_rst.sub_msg, GParam.ResultIniFullName);
                }
                RT.code = _pay_rst.code;
                RT.msg = _pay_rst.msg;
                RT.sub_code = _pay_rst.sub_code;
                RT.sub_msg = _pay_rst.sub_msg;

                // On code 10000 the trade number, amounts and payment time go onto RT, and
                // _isCancel is cleared. Load's EnvExit then reports tradeflag 1.
                if (_pay_rst.code.Trim().ToUpper() == "10000")
                {
                    if (!string.IsNullOrEmpty(_pay_rst.trade_no))
                    {
                        RT.trade_no = _pay_rst.trade_no;
                    }
                    RT.receipt_amount = _pay_rst.receipt_amount;
                    RT.buyer_pay_amount = _pay_rst.buyer_pay_amount;
                    RT.send_pay_date = _pay_rst.gmt_payment;

                    _isCancel = false;
                }
            }
            catch (Exception ex)
            {
                // Any failure records code "error". Connection and name-resolution failures keep
                // "error"; every other WebException status, such as a timeout, becomes "10003".
                // The exception message is stored as msg.
                SIIniFile.SetLocalSysParam(GParam.IniSectionName, "code", "error", GParam.ResultIniFullName);
                RT.code = "error";
                if (ex is WebException)
                {
                    WebException wEx = (WebException)ex as WebException;
                    if (wEx.Status != WebExceptionStatus.ConnectFailure && wEx.Status != WebExceptionStatus.NameResolutionFailure)
                    {
                        SIIniFile.SetLocalSysParam(GParam.IniSectionName, "code", "10003", GParam.ResultIniFullName);
                        RT.code = "10003";
                    }
                }
                SIIniFile.SetLocalSysParam(GParam.IniSectionName, "msg", ex.Message, GParam.ResultIniFullName);
                RT.msg = ex.Message;

                GLog.WLog("CreatePayOnly ex:" + MU.GED(ex));
            }
        }

        private void splitInput2014(string inputstr)
        {
            // Expects "[sp]"-separated parts in the order app_id, total_amount, trade_no,
            // server_ip. Fewer than four parts throws IndexOutOfRangeException.
            string[] myTempString = new string[] { "[sp]" };
            string[] allElements = inputstr.Split(myTempString, StringSplitOptions.None);
            payinfo.app_id = allElements[0];
            payinfo.total_amount = allElements[1];
            payinfo.trade_no = allElements[2];
            payinfo.server_ip = allElements[3];
        }

        /// <summary>
        /// 拆分在线升级输入数据
        /// </summary>
        /// <param name="inputstr">输入数据</param>
        private void splitInput2016(string inputstr)
        {
            // Splits on "\n" and assigns each line whose lowercase text starts with a known key. A
            // later line with the same key overwrites an earlier one, and "out_trade_no" does not
            // match the trade_no prefix.
            string[] myTempString = new string[] { "\n" };
            string[] allElements = inputstr.Split(myTempString, StringSplitOptions.None);
            foreach (string kv in allElements)
            {
                if (kv.ToLower().StartsWith("app_id"))
                {
                    payinfo.app_id = GetKValue(kv);
                }
                if (kv.ToLower().StartsWith("total_amount"))
                {
                    payinfo.total_amount = GetKValue(kv);
                }
                if (kv.ToLower().StartsWith("trade_no"))
                {
                    payinfo.trade_no = GetKValue(kv);
                }
                if (kv.ToLower().StartsWith("server_ip"))
                {
                    payinfo.server_ip = GetKValue(kv);
                }
            }
        }

        private string GetKValue(string kv)
        {
            // Returns the text after the last '=': "a=b=c" gives "c". Blank input, input with no
            // '=' and input ending in '=' all return an empty string.
            string theVal = string.Empty;
            if (string.IsNullOrEmpty(kv) || string.IsNullOrEmpty(kv.Trim()))
            {
                return theVal;
            }
            if (kv.Contains("="))
            {
                if (kv.Length == kv.LastIndexOf("=") + 1)
                {
                    return theVal;
                }
                else
                {
                    theVal = kv.Substring(kv.LastIndexOf("=") + 1);
                }
            }
            else
            {
                return theVal;
            }

            return theVal;
        }

        private void btnGoQueryOrder_Click(object sender, EventArgs e)
        {
            // The form is hidden and the timer stopped while FrmVerification is open, so neither
            // covers it.
            tmrForeWindow.Stop();
            Visible = false;
            FrmVerification fv = new FrmVerification(payinfo, RT);
            fv.ShowDialog();
            Visible = true;
            tmrForeWindow.Start();
            // An OK result closes the form directly without EnvExit, so RT.tradeflag is not set on
            // this path. Any other result brings the barcode screen back to the front.
            if (fv.DialogResult == DialogResult.OK)
            {
                Close();
                return;
            }
            IntPtr ptr = SINativeMethods.FindWindow(null, Text);
            SINativeMethods.SetForegroundWindow(ptr);
            txtBarCode.Focus();
        }

        private void btnGoPay_Click(object sender, EventArgs e)
        {
            // Restores the 400x133 barcode layout, moves the message back under the barcode row
            // and swaps the two buttons.
            lblMessage.Visible = false;
            Height = 133;
            Width = 400;
            lblMessage.Location = new Point(24, 110);
            pnlBarcode.Visible = true;
            pnlQueryOrder.Visible = false;
            txtBarCode.Focus();
            lblMessage.Text = "";
            btnGoQueryOrder.Visible = true;
            btnGoPay.Visible = false;
        }

        /// <summary>
        /// 检查单据
        /// </summary>
        private void CheckOder()
        {
            // Marks the operation as QueryOrder on GParam and RT, which EnvExit copies on exit.
            GParam._curPayCliOperType = PayClientOperType.QueryOrder;
            RT.PayClientOperType = PayClientOperType.QueryOrder;
            lblMessage.Visible = false;
            // At least one of the two numbers is required. If both are entered, trade_no wins and
            // out_trade_no is cleared: entering "A1" and "T9" queries only T9.
            if (string.IsNullOrEmpty(txtOutTradeNo.Text.Trim()) && string.IsNullOrEmpty(txtTradeNo.Text.Trim()))
            {
                lblMessage.Visible = true;
                lblMessage.Text = "商户单号或交易单号不能为空！仅用输入其中一个即可";
                return;
            }
            try
            {
                // Marks the request as a manual order check before MakeModel builds the copy.
                payinfo.evmetor_is_checkorder = "1";
                if (!string.IsNullOrEmpty(txtOutTradeNo.Text.Trim()))
                {
                    payinfo.out_trade_no = txtOutTradeNo.Text.Trim();
                }
                if (!string.IsNullOrEmpty(txtTradeNo.Text.Trim()))
                {
                    payinfo.trade_no = txtTradeNo.Text.Trim();
                    payinfo.out_trade_no = string.Empty;
                }

                GLog.WLog(string.Format("手工核销，商户单号：{0} ,交易单号：{1}", payinfo.out_trade_no ?? "", payinfo.trade_no ?? ""));
                _copyPay = MakeModel(payinfo);
                TopMost = false;
                FrmWaitWx fWx = new FrmWaitWx(payinfo, _copyPay, MyTradeType.payquery, RT);
                fWx.TopMost = true;
                // QueryThenCloseWin makes the wait dialog close after its query.
                fWx.QueryThenCloseWin = true;
                fWx.ShowDialog();
                TopMost = true;
                if (fWx.trade_status == alipayv2_trade_state.TRADE_SUCCESS)
                {
                    _isCancel = false;
                    EnvExit();
                }
                else
                {
                    if (!string.IsNullOrEmpty(fWx.LabelReturnMsg))
                    {
                        lblMessage.Visible = true;
                        lblMessage.Text = fWx.LabelReturnMsg;
                    }

                    // Grows the form to 240 and moves the message below the query fields.
                    Height = 240;
                    
                    lblMessage.Location = new Point(83, 170);

                    if (fWx.ManualCancel)
                    {
                        _isCancel = true;
                        EnvExit();
                    }
                }
            }
            catch (Exception ex)
            {
                lblMessage.Visible = true;
                lblMessage.Text = ex.Message;
            }
        }

        private void DownloadBill()
        {
            try
            {
                // Builds the request with MakeModel and posts it to the bill URL endpoint,
                // dropping default-valued fields as CreatePayOnly does.
                _copyPay = MakeModel(payinfo);
                JsonSerializerSettings settings = new JsonSerializerSettings();
                settings.DefaultValueHandling = DefaultValueHandling.Ignore;
                string paramsStr = JsonConvert.SerializeObject(_copyPay, settings);
                string serverIp = payinfo.server_ip;
                string url = "http://" + serverIp + ":" + GParam.serverPort + "/PayServer/AlipayV2billurl";
                GLog.WLog(" 通讯开始");

                DateTime dt1 = DateTime.Now;
                strRst = MU.HttpReq(url, paramsStr);
                DateTime dt2 = DateTime.Now;
                // Measures the round trip; calls of 6 seconds or more get an extra log line.
                double TotalSec = (dt2 - dt1).TotalSeconds;
                string ttStr = " 耗时：" + TotalSec.ToString("N2") + "秒";
                GLog.WLog(" 通讯结束:" + ttStr + " 。" + strRst);
                if (TotalSec >= 6)
                {
                    GLog.WLog("通讯耗时超过6秒" + ttStr);
                }

                AlipayV2BillUrlResult data = JsonConvert.DeserializeObject<AlipayV2BillUrlResult>(strRst);
                if (data != null && data.alipay_data_dataservice_bill_downloadurl_query_response != null)
                {
                    // Only code "10000" counts. Exact comparison is used here, without the Trim
                    // and ToUpper of the other checks.
                    if (data.alipay_data_dataservice_bill_downloadurl_query_response.code != null
                        && data.alipay_data_dataservice_bill_downloadurl_query_response.code == "10000")
                    {
                        SIIniFile.SetLocalSysParam(GParam.IniSectionName, "bill_download_url", data.alipay_data_dataservice_bill_downloadurl_query_response.bill_download_url, GParam.ResultIniFullName);
                        SIIniFile.SetLocalSysParam(GParam.IniSectionName, "bill_download_url_len", data.alipay_data_dataservice_bill_downloadurl_query_response.bill_download_url.Length.ToString(), GParam.ResultIniFullName);

                        string appPath = Path.Combine(Application.StartupPath, "Temp");
                        appPath = Path.Combine(appPath, "Ali2Bill");
                        if (!Directory.Exists(appPath))
                        {
                            Directory.CreateDirectory(appPath);
                        }
                        // The archive is saved as <startup>\Temp\Ali2Bill\<bill_date>.zip, and a
                        // later download for the same date uses the same path.
                        string bFname = Path.Combine(appPath, payinfo.bill_date + ".zip");
                        MU.DownLoadFile(data.alipay_data_dataservice_bill_downloadurl_query_response.bill_download_url, bFname);
                        SIIniFile.SetLocalSysParam(GParam.IniSectionName, "bill_zip_fullname", bFname, GParam.ResultIniFullName);
                        RT.bill_zip_fullname = bFname;
                        // _isCancel is cleared only after the file is saved, so a failed download
                        // reports tradeflag 0.
                        _isCancel = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are recorded as err_code in the result INI, not as code as CreatePayOnly
                // does.
                SIIniFile.SetLocalSysParam(GParam.IniSectionName, "err_code", ex.Message, GParam.ResultIniFullName);
                GLog.WLog("down bill ex:" + MU.GED(ex));
            }
        }

        //交易关闭
        private void TransClose()
        {
            // Sends the close request and copies the code and message onto RT; only code 10000
            // exits here, and every other outcome relies on Load's EnvExit.
            AlipayV2PayInfo copyPay = MakeModel(payinfo);
            string paramsStr = JsonConvert.SerializeObject(copyPay);
            string serverIp = payinfo.server_ip;
            string resStr = string.Empty;
            GLog.WLog("开始close");
            string url = "http://" + serverIp + ":" + GParam.serverPort + "/PayServer/AlipayV2close";
            resStr = MU.HttpReq(url, paramsStr);
            GLog.WLog("close结束，结果：" + resStr);
            AlipayV2CloseResult data = JsonConvert.DeserializeObject<AlipayV2CloseResult>(resStr);
            if (data != null && data.alipay_trade_close_response != null)
            {
                alipay_trade_close_response closeRet = data.alipay_trade_close_response;
                RT.code = closeRet.code;
                RT.msg = closeRet.msg;
                RT.sub_code = closeRet.sub_code;
                RT.sub_msg = closeRet.sub_msg;
                if (!string.IsNullOrEmpty(closeRet.code) && closeRet.code.Trim().ToUpper() == "10000")
                {
                    _isCancel = false;
                    EnvExit();
                }
            }
        }

        //无界面退款
        private void RefundNoUI()
        {
            // The original out_trade_no goes onto RT before MakeModel runs.
            if (!string.IsNullOrEmpty(payinfo.out_trade_no))
            {
                RT.out_trade_no = payinfo.out_trade_no;
            }
            // Each call makes a fresh out_request_no with the same generator as payments and
            // reports it on RT even if the refund fails.
            payinfo.out_request_no = MakeOutTradeNo(payinfo);
            RT.out_request_no = payinfo.out_request_no;

            AlipayV2PayInfo copyPay = MakeModel(payinfo);
            string paramsStr = JsonConvert.SerializeObject(copyPay);
            string serverIp = payinfo.server_ip;
            string resStr = string.Empty;
            GLog.WLog("开始RefundNoUI");
            string url = "http://" + serverIp + ":" + GParam.serverPort + "/PayServer/AlipayV2refund";
            resStr = MU.HttpReq(url, paramsStr);
            GLog.WLog("RefundNoUI结束，结果：" + resStr);
            AlipayV2RefundResult data = JsonConvert.DeserializeObject<AlipayV2RefundResult>(resStr);
            if (data != null && data.alipay_trade_refund_response != null)
            {
                alipay_trade_refund_response refundRet = data.alipay_trade_refund_response;
                RT.code = refundRet.code;
                RT.msg = refundRet.msg;
                RT.sub_code = refundRet.sub_code;
                RT.sub_msg = refundRet.sub_msg;
                if (!string.IsNullOrEmpty(refundRet.code) && refundRet.code.Trim().ToUpper() == "10000")
                {
                    // A returned out_trade_no replaces the one set before the request; trade_no is
                    // copied as returned.
                    if (!string.IsNullOrEmpty(refundRet.out_trade_no))
                    {
                        RT.out_trade_no = refundRet.out_trade_no;
                    }
                    RT.trade_no = refundRet.trade_no;
                    _isCancel = false;
                    EnvExit();
                }
            }
        }

        private void tmrForeWindow_Tick(object sender, EventArgs e)
        {
            // Runs every 1000 ms. Errors from the native calls are swallowed so one failed tick
            // does not stop the timer.
            try
            {
                IntPtr ptr = SINativeMethods.FindWindow(null, Text);
                SINativeMethods.SetForegroundWindow(ptr);
            }
            catch
            { }
        }
        #endregion

        #region 声明

        private IContainer components;
        private TextBox txtBarCode;
        private TextBox lblMessage;
        private PictureBox pbxKbCancel;
        private Panel pnlBarcode;
        private Button btnGoQueryOrder;
        private Panel pnlQueryOrder;
        private TextBox txtTradeNo;
        private Button btnGoPay;
        private TextBox txtOutTradeNo;
        private Panel pnlMain;
        private PictureBox pbxHeaderLogo;
        private PublicCtl.NumKeyBoard numKeyBoard1;
        private System.Windows.Forms.Timer tmrForeWindow;
        private PictureBox picClose;
        private PictureBox picKB;
        private PictureBox pbxVoice;
        /// <summary>
        /// Set by btnOk_Click just before a payment or refund dialog opens and cleared by
        /// FrmMain_KeyDown after Return; while true, Escape and the cancel picture do nothing.
        /// </summary>
        bool isBusy = false;
        /// <summary>
        /// The caller's pay info. It is changed in place: trade numbers, timeout and auth_code are
        /// all written back by the methods above.
        /// </summary>
        public AlipayV2PayInfo payinfo;
        decimal _returnMoney = 0;
        /// <summary>
        /// Receives every outcome for the host program: codes, messages, trade numbers, file paths
        /// and tradeflag.
        /// </summary>
        Ali2ReturnToProduct RT;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 411x409 borderless form. The constructor shrinks it to 133 px, so the
        /// keyboard at y 186 and the cancel picture at y 257 appear only when picKB_Click restores
        /// the full height. pnlQueryOrder and btnGoPay start at x 607, beyond the client width.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMain));
            lblMessage = new TextBox();
            pnlMain = new Panel();
            tmrForeWindow = new System.Windows.Forms.Timer(components);
            pbxVoice = new PictureBox();
            picKB = new PictureBox();
            pbxKbCancel = new PictureBox();
            picClose = new PictureBox();
            btnGoQueryOrder = new Button();
            pnlQueryOrder = new Panel();
            txtTradeNo = new TextBox();
            txtOutTradeNo = new TextBox();
            pbxHeaderLogo = new PictureBox();
            btnGoPay = new Button();
            pnlBarcode = new Panel();
            txtBarCode = new TextBox();
            numKeyBoard1 = new PublicCtl.NumKeyBoard();
            ((ISupportInitialize)(pbxVoice)).BeginInit();
            ((ISupportInitialize)(picKB)).BeginInit();
            ((ISupportInitialize)(pbxKbCancel)).BeginInit();
            ((ISupportInitialize)(picClose)).BeginInit();
            pnlQueryOrder.SuspendLayout();
            ((ISupportInitialize)(pbxHeaderLogo)).BeginInit();
            pnlBarcode.SuspendLayout();
            SuspendLayout();
            // 
            // lblMessage
            // 
            lblMessage.BackColor = SystemColors.Window;
            lblMessage.Font = new Font("宋体", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            lblMessage.ForeColor = Color.Black;
            lblMessage.Location = new Point(24, 113);
            lblMessage.Multiline = true;
            lblMessage.Name = "lblMessage";
            lblMessage.ReadOnly = true;
            lblMessage.ScrollBars = ScrollBars.Both;
            lblMessage.Size = new Size(360, 58);
            lblMessage.TabIndex = 22;
            lblMessage.Visible = false;
            // 
            // pnlMain
            // 
            pnlMain.Location = new Point(124, 523);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new Size(108, 32);
            pnlMain.TabIndex = 30;
            // 
            // tmrForeWindow
            // 
            tmrForeWindow.Interval = 1000;
            tmrForeWindow.Tick += new EventHandler(tmrForeWindow_Tick);
            // 
            // pbxVoice
            // 
            pbxVoice.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            pbxVoice.BackColor = Color.Transparent;
            pbxVoice.Image = global::ObneNex.Properties.Resources.语音关闭_01;
            pbxVoice.Location = new Point(328, 10);
            pbxVoice.Margin = new Padding(0);
            pbxVoice.Name = "pbxVoice";
            pbxVoice.Size = new Size(24, 24);
            pbxVoice.SizeMode = PictureBoxSizeMode.Zoom;
            pbxVoice.TabIndex = 64;
            pbxVoice.TabStop = false;
            pbxVoice.Tag = "8";
            pbxVoice.Click += new EventHandler(pbxVoice_Click);
            // 
            // picKB
            // 
            picKB.BackColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            picKB.BackgroundImage = global::ObneNex.Properties.Resources.键盘按钮2;
            picKB.Location = new Point(281, 69);
            picKB.Name = "picKB";
            picKB.Size = new Size(32, 32);
            picKB.TabIndex = 63;
            picKB.TabStop = false;
            picKB.Click += new EventHandler(picKB_Click);
            // 
            // pbxKbCancel
            // 
            pbxKbCancel.Image = global::ObneNex.Properties.Resources.取消;
            pbxKbCancel.Location = new Point(317, 257);
            pbxKbCancel.Name = "pbxKbCancel";
            pbxKbCancel.Size = new Size(67, 72);
            pbxKbCancel.TabIndex = 23;
            pbxKbCancel.TabStop = false;
            pbxKbCancel.Click += new EventHandler(pictureBox1_Click);
            // 
            // picClose
            // 
            picClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            picClose.BackColor = Color.Transparent;
            picClose.Image = global::ObneNex.Properties.Resources.关闭;
            picClose.Location = new Point(372, 9);
            picClose.Margin = new Padding(0);
            picClose.Name = "picClose";
            picClose.Size = new Size(24, 24);
            picClose.SizeMode = PictureBoxSizeMode.CenterImage;
            picClose.TabIndex = 58;
            picClose.TabStop = false;
            picClose.Tag = "8";
            picClose.Click += new EventHandler(picClose_Click);
            // 
            // btnGoQueryOrder
            // 
            btnGoQueryOrder.BackgroundImage = global::ObneNex.Properties.Resources.核销;
            btnGoQueryOrder.BackgroundImageLayout = ImageLayout.None;
            btnGoQueryOrder.FlatAppearance.BorderSize = 0;
            btnGoQueryOrder.FlatStyle = FlatStyle.Flat;
            btnGoQueryOrder.Location = new Point(320, 64);
            btnGoQueryOrder.Name = "btnGoQueryOrder";
            btnGoQueryOrder.Size = new Size(80, 40);
            btnGoQueryOrder.TabIndex = 28;
            btnGoQueryOrder.UseVisualStyleBackColor = true;
            btnGoQueryOrder.Visible = false;
            btnGoQueryOrder.Click += new EventHandler(btnGoQueryOrder_Click);
            // 
            // pnlQueryOrder
            // 
            pnlQueryOrder.BackColor = Color.Transparent;
            pnlQueryOrder.BackgroundImage = global::ObneNex.Properties.Resources.交易商户框;
            pnlQueryOrder.BackgroundImageLayout = ImageLayout.None;
            pnlQueryOrder.Controls.Add(txtTradeNo);
            pnlQueryOrder.Controls.Add(txtOutTradeNo);
            pnlQueryOrder.Location = new Point(607, 83);
            pnlQueryOrder.Name = "pnlQueryOrder";
            pnlQueryOrder.Size = new Size(360, 94);
            pnlQueryOrder.TabIndex = 29;
            pnlQueryOrder.Visible = false;
            // 
            // txtTradeNo
            // 
            txtTradeNo.BorderStyle = BorderStyle.None;
            txtTradeNo.Font = new Font("宋体", 18F, FontStyle.Bold);
            txtTradeNo.Location = new Point(87, 59);
            txtTradeNo.Name = "txtTradeNo";
            txtTradeNo.Size = new Size(267, 28);
            txtTradeNo.TabIndex = 21;
            // 
            // txtOutTradeNo
            // 
            txtOutTradeNo.BorderStyle = BorderStyle.None;
            txtOutTradeNo.Font = new Font("宋体", 18F, FontStyle.Bold);
            txtOutTradeNo.Location = new Point(88, 7);
            txtOutTradeNo.Name = "txtOutTradeNo";
            txtOutTradeNo.Size = new Size(266, 28);
            txtOutTradeNo.TabIndex = 20;
            // 
            // pbxHeaderLogo
            // 
            pbxHeaderLogo.Image = global::ObneNex.Properties.Resources.支付宝1;
            pbxHeaderLogo.Location = new Point(12, 12);
            pbxHeaderLogo.Name = "pbxHeaderLogo";
            pbxHeaderLogo.Size = new Size(174, 38);
            pbxHeaderLogo.TabIndex = 31;
            pbxHeaderLogo.TabStop = false;
            // 
            // btnGoPay
            // 
            btnGoPay.BackColor = Color.Transparent;
            btnGoPay.BackgroundImage = global::ObneNex.Properties.Resources.返回;
            btnGoPay.BackgroundImageLayout = ImageLayout.None;
            btnGoPay.FlatAppearance.BorderSize = 0;
            btnGoPay.FlatStyle = FlatStyle.Flat;
            btnGoPay.Location = new Point(607, 197);
            btnGoPay.Name = "btnGoPay";
            btnGoPay.Size = new Size(80, 40);
            btnGoPay.TabIndex = 28;
            btnGoPay.UseVisualStyleBackColor = false;
            btnGoPay.Click += new EventHandler(btnGoPay_Click);
            // 
            // pnlBarcode
            // 
            pnlBarcode.BackColor = Color.Transparent;
            pnlBarcode.BackgroundImage = global::ObneNex.Properties.Resources.付款码;
            pnlBarcode.BackgroundImageLayout = ImageLayout.Center;
            pnlBarcode.Controls.Add(txtBarCode);
            pnlBarcode.Location = new Point(8, 63);
            pnlBarcode.Name = "pnlBarcode";
            pnlBarcode.Size = new Size(268, 40);
            pnlBarcode.TabIndex = 25;
            // 
            // txtBarCode
            // 
            txtBarCode.BorderStyle = BorderStyle.None;
            txtBarCode.Font = new Font("宋体", 17F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            txtBarCode.Location = new Point(67, 7);
            txtBarCode.Name = "txtBarCode";
            txtBarCode.Size = new Size(198, 26);
            txtBarCode.TabIndex = 0;
            // 
            // numKeyBoard1
            // 
            numKeyBoard1.BackColor = Color.Transparent;
            numKeyBoard1.BackgroundImageLayout = ImageLayout.None;
            numKeyBoard1.Location = new Point(24, 186);
            numKeyBoard1.Name = "numKeyBoard1";
            numKeyBoard1.Size = new Size(360, 212);
            numKeyBoard1.TabIndex = 32;
            // 
            // FrmMain
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            ClientSize = new Size(411, 409);
            Controls.Add(pbxVoice);
            Controls.Add(picKB);
            Controls.Add(pbxKbCancel);
            Controls.Add(picClose);
            Controls.Add(numKeyBoard1);
            Controls.Add(btnGoQueryOrder);
            Controls.Add(pnlQueryOrder);
            Controls.Add(pnlMain);
            Controls.Add(lblMessage);
            Controls.Add(pbxHeaderLogo);
            Controls.Add(btnGoPay);
            Controls.Add(pnlBarcode);
            FormBorderStyle = FormBorderStyle.None;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmMain";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "支付宝2.0";
            FormClosing += new FormClosingEventHandler(FrmMain_FormClosing);
            Load += new EventHandler(FrmMain_Load);
            Shown += new EventHandler(FrmMain_Shown);
            KeyDown += new KeyEventHandler(FrmMain_KeyDown);
            ((ISupportInitialize)(pbxVoice)).EndInit();
            ((ISupportInitialize)(picKB)).EndInit();
            ((ISupportInitialize)(pbxKbCancel)).EndInit();
            ((ISupportInitialize)(picClose)).EndInit();
            pnlQueryOrder.ResumeLayout(false);
            pnlQueryOrder.PerformLayout();
            ((ISupportInitialize)(pbxHeaderLogo)).EndInit();
            pnlBarcode.ResumeLayout(false);
            pnlBarcode.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the foreground timer so no tick tries to raise the window while it is closing.
            tmrForeWindow.Stop();
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            // Exits with _isCancel as it stands, which is true unless an operation succeeded.
            // Unlike Escape it does not check isBusy.
            EnvExit();
        }

        private void picKB_Click(object sender, EventArgs e)
        {
            // Opens the full height to reveal the keyboard and moves the form up 60 px. Disabling
            // the button stops repeated clicks from moving it again.
            Height = 409; 
            Top = Top - 60;
            picKB.Enabled = false;
        }

        private void pbxVoice_Click(object sender, EventArgs e)
        {
            try
            {
                // The timer and TopMost are paused so the voice dialog stays in front, and the
                // icon is refreshed from the INI afterwards.
                TopMost = false;
                tmrForeWindow.Stop();
                FrmVoiceSelect fVs = new FrmVoiceSelect();
                fVs.ShowDialog();
                TopMost = true;
                tmrForeWindow.Start();
                LoadEnableVoiceImg();
            }
            catch (Exception)
            {
            }
        }

        private void LoadEnableVoiceImg()
        {
            try
            {
                // Voice counts as on only when EnableVoice in the other INI file is exactly "1"; a
                // missing key reads as "0". GParam.EnableVoice follows the same value.
                string voiceType = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "EnableVoice", "0", GParam.ZalreNoOtherIniFname);
                if (voiceType != "1")
                {
                    pbxVoice.Image = global::ObneNex.Properties.Resources.语音关闭_01;
                }
                else
                {
                    pbxVoice.Image = global::ObneNex.Properties.Resources.语音打开_02;
                }

                GParam.EnableVoice = (voiceType == "1" ? true : false);
            }
            catch (Exception)
            {
            }
        }

        private void Speech2(string pay_way, string money)
        {
            try
            {
                // Unknown pay_way values fall back to the first name.
                string payWayName = "微信";
                if (pay_way == "ALI")
                {
                    payWayName = "支付宝";
                }
                else if (pay_way == "WX")
                {
                    payWayName = "微信";
                }
                else if (pay_way == "UNIONPAY")
                {
                    payWayName = "云闪付";
                }

                // Drops a zero fraction before speaking: "12.00" and "12.0" become "12", while
                // "12.50" is spoken as is.
                if (money.Contains(".") && money.EndsWith(".00"))
                {
                    money = decimal.Parse(money).ToString("F0");
                }
                else if (money.Contains(".") && money.EndsWith(".0"))
                {
                    money = decimal.Parse(money).ToString("F0");
                }

                string voicetxt = payWayName + "到账" + money + "元";
                // PlayerIndex defaults to -2, and any negative index turns announcements off.
                string sPIndex = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "PlayerIndex", "-2", GParam.ZalreNoOtherIniFname);
                int pIndex = -2;
                int.TryParse(sPIndex,out pIndex);
                if (pIndex < 0)
                {
                    return;
                }

                // Starts the player executable from the program folder with the quoted text and
                // index as its two arguments, with no window, and does not wait for it.
                string exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string exeFullN = Path.Combine(exePath, "JalvinoVoicePlay.exe");
                StringBuilder arg = new StringBuilder();
                arg.Append(" \"");
                arg.Append(voicetxt);
                arg.Append("\" \"");
                arg.Append(sPIndex);
                arg.Append("\"");
                ProcessStartInfo startInfo = new ProcessStartInfo(exeFullN, arg.ToString());
                startInfo.CreateNoWindow = true;
                startInfo.UseShellExecute = false;
                Process p = new Process();
                p.StartInfo = startInfo;
                p.Start();
            }
            catch (Exception ex)
            {
                GLog.WLog("Speech2 ex:" + ex.Message);
            }
        }

        private void CheckVoice(object obj)
        {
            // Runs on a pool thread. Creating the voice object and reading every voice token
            // proves speech works; each token is fetched and discarded, and any exception hides
            // the voice icon.
            try
            {
                SpeechLib.SpVoice speaker2 = new SpeechLib.SpVoice();
                SpeechLib.ISpeechObjectTokens token = speaker2.GetVoices(string.Empty, string.Empty);
                if (token != null)
                {
                    int intCountItems = token.Count;
                    for (int i = 0; i < intCountItems; i++)
                    {
                        SpeechLib.ISpeechObjectToken v = token.Item(i);
                    }
                }
            }
            catch (Exception ex)
            {
                HideVoice();
                GLog.WLog(MU.GED(ex));
            }
        }

        private void HideVoice()
        {
            // Called from a pool thread, so the change is sent through Invoke to the UI thread
            // when needed; errors such as a form already disposed are swallowed.
            MethodInvoker mi = null;
            try
            {
                if (this.InvokeRequired)
                {
                    if (null == mi)
                    {
                        mi = delegate()
                        {
                            pbxVoice.Visible = false;
                        };
                    }
                    this.Invoke(mi);
                }
                else
                {
                    pbxVoice.Visible = false;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
