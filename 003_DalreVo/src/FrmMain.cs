/*
 * A borderless WinForms payment dialog that takes a payment barcode from the cashier, builds
 * merchant order or refund numbers, and runs each trade through a modal FrmWaitWx dialog. It also
 * offers operations without a dialog (pay only, cancel, close, refund, bill download, scan-to-pay
 * QR creation) that post JSON to a server on port 18916. All paths share the mutable payinfo
 * request, the _isCancel flag and the RT result object. EnvExit is the common exit: it turns
 * _isCancel into RT.wxpay_tradeflag, copies the non-empty trade numbers into RT and closes the
 * form. A one-second timer keeps the window in front by looking it up by title, so it is stopped
 * while child dialogs are open.
 */
using PublicCtl;
using System;
using System.ComponentModel;
using System.Diagnostics;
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

namespace DalreVo
{
    /// <summary>
    /// Lives as a modal dialog, and its caller reads the outcome from the RT object passed to the
    /// constructor, plus ReturnMoney. Child dialogs are shown with ShowDialog, so each handler
    /// below continues only after the trade dialog has closed.
    /// </summary>
    public class FrmMain : System.Windows.Forms.Form
    {
        private IContainer components;
        private TextBox txtBarCode;
        private TextBox lblMessage;
        private PictureBox pbxCancel;
        private LinkLabel lblDetail;
        private LinkLabel lblCopy;
        private Panel pnlMain;
        private Panel pnlQueryOrder;
        private TextBox txtOutTradeNo;
        private Button btnGoQueryOrder;
        private Button btnGoPay;
        private Panel pnlBarcode;
        private TextBox txtTradeNo;
        private PictureBox pbxHeaderLogo;
        private NumKeyBoard numKeyBoard1;
        private System.Windows.Forms.Timer tmrForeWindow;
        private PictureBox picClose;
        private PictureBox picKB;
        private PictureBox pbxVoice;
        /// <summary>
        /// Set to true just before a pay or refund starts. The Enter handler clears it again once
        /// btnOk_Click returns. While it is true, Escape and the cancel image do nothing.
        /// </summary>
        private bool isBusy;
        /// <summary>
        /// The request sent to the server, changed in place as the dialog runs: out_trade_no,
        /// out_refund_no, auth_code, transaction_id and evmetor_is_checkorder are all written here
        /// before requests are built from it.
        /// </summary>
        public WxPayInfo payinfo;
        /// <summary>
        /// total_fee divided by 100 and rounded to two places, set in btnOk_Click; for example a
        /// total_fee of 1999 gives 19.99. It stays 0 until a pay or refund is attempted.
        /// </summary>
        private decimal _returnMoney;
        /// <summary>
        /// Receives the result of CreateQuery's direct QueryCore call.
        /// </summary>
        private WxPayReturnInfo wpriQuery;
        private int _queryRetryCount;
        /// <summary>
        /// Passed on to FrmWaitWx and FrmVerification, and filled by EnvExit and the methods
        /// without a dialog; the caller reads the outcome from it after the form closes.
        /// </summary>
        private WxReturnToProduct RT;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both pnlQueryOrder (x 472) and btnGoPay (x 450) sit to the right of the 415-pixel client
        /// width, so they start out of view. numKeyBoard1 sits at y 182, below the 123-pixel height
        /// the constructor sets, so picKB_Click must enlarge the form before it shows. KeyPreview
        /// is true so FrmMain_KeyDown sees Enter and Escape before the focused text box does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(FrmMain));
            this.lblMessage = new TextBox();
            this.lblDetail = new LinkLabel();
            this.lblCopy = new LinkLabel();
            this.pnlMain = new Panel();
            this.tmrForeWindow = new System.Windows.Forms.Timer(this.components);
            this.numKeyBoard1 = new NumKeyBoard();
            this.pbxVoice = new PictureBox();
            this.picKB = new PictureBox();
            this.picClose = new PictureBox();
            this.pbxHeaderLogo = new PictureBox();
            this.btnGoQueryOrder = new Button();
            this.btnGoPay = new Button();
            this.pnlQueryOrder = new Panel();
            this.txtTradeNo = new TextBox();
            this.txtOutTradeNo = new TextBox();
            this.pnlBarcode = new Panel();
            this.txtBarCode = new TextBox();
            this.pbxCancel = new PictureBox();
            ((ISupportInitialize)this.pbxVoice).BeginInit();
            ((ISupportInitialize)this.picKB).BeginInit();
            ((ISupportInitialize)this.picClose).BeginInit();
            ((ISupportInitialize)this.pbxHeaderLogo).BeginInit();
            this.pnlQueryOrder.SuspendLayout();
            this.pnlBarcode.SuspendLayout();
            ((ISupportInitialize)this.pbxCancel).BeginInit();
            this.SuspendLayout();
            this.lblMessage.BackColor = SystemColors.Window;
            this.lblMessage.ForeColor = Color.Black;
            this.lblMessage.Location = new Point(32, 114);
            this.lblMessage.Multiline = true;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.ReadOnly = true;
            this.lblMessage.ScrollBars = ScrollBars.Both;
            this.lblMessage.Size = new Size(349, 58);
            this.lblMessage.TabIndex = 22;
            this.lblMessage.Visible = false;
            this.lblMessage.KeyDown += new KeyEventHandler(this.lblMessage_KeyDown);
            this.lblDetail.AutoSize = true;
            this.lblDetail.Location = new Point(168, 539);
            this.lblDetail.Name = "lblDetail";
            this.lblDetail.Size = new Size(29, 24);
            this.lblDetail.TabIndex = 25;
            this.lblDetail.TabStop = true;
            this.lblDetail.Text = "查看\r\n详情";
            this.lblDetail.Visible = false;
            this.lblDetail.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblDetail_LinkClicked);
            this.lblCopy.AutoSize = true;
            this.lblCopy.Location = new Point(229, 539);
            this.lblCopy.Name = "lblCopy";
            this.lblCopy.Size = new Size(29, 12);
            this.lblCopy.TabIndex = 26;
            this.lblCopy.TabStop = true;
            this.lblCopy.Text = "复制";
            this.lblCopy.Visible = false;
            this.lblCopy.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblCopy_LinkClicked);
            this.pnlMain.Location = new Point(129, 577);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(206, 52);
            this.pnlMain.TabIndex = 27;
            this.tmrForeWindow.Interval = 1000;
            this.tmrForeWindow.Tick += new EventHandler(this.tmrForeWindow_Tick);
            this.numKeyBoard1.BackColor = Color.Transparent;
            this.numKeyBoard1.BackgroundImageLayout = ImageLayout.None;
            this.numKeyBoard1.Location = new Point(25, 182);
            this.numKeyBoard1.Name = "numKeyBoard1";
            this.numKeyBoard1.Size = new Size(360, 212);
            this.numKeyBoard1.TabIndex = 33;
            this.pbxVoice.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.pbxVoice.BackColor = Color.Transparent;
            this.pbxVoice.Image = Properties.Resources.语音关闭_01;
            this.pbxVoice.Location = new Point(336, 7);
            this.pbxVoice.Margin = new Padding(0);
            this.pbxVoice.Name = "pbxVoice";
            this.pbxVoice.Size = new Size(24, 24);
            this.pbxVoice.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbxVoice.TabIndex = 65;
            this.pbxVoice.TabStop = false;
            this.pbxVoice.Tag = "8";
            this.pbxVoice.Click += new EventHandler(this.pbxVoice_Click);
            this.picKB.BackColor = Color.FromArgb(0, 169, 240);
            this.picKB.BackgroundImage = Properties.Resources.键盘按钮2;
            this.picKB.Location = new Point(281, 66);
            this.picKB.Name = "picKB";
            this.picKB.Size = new Size(32, 32);
            this.picKB.TabIndex = 62;
            this.picKB.TabStop = false;
            this.picKB.Click += new EventHandler(this.picKB_Click);
            this.picClose.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.picClose.BackColor = Color.Transparent;
            this.picClose.Image = Properties.Resources.关闭;
            this.picClose.Location = new Point(380, 7);
            this.picClose.Margin = new Padding(0);
            this.picClose.Name = "picClose";
            this.picClose.Size = new Size(25, 25);
            this.picClose.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picClose.TabIndex = 59;
            this.picClose.TabStop = false;
            this.picClose.Tag = "8";
            this.picClose.Click += new EventHandler(this.picClose_Click);
            this.pbxHeaderLogo.Image = Properties.Resources.微信支付;
            this.pbxHeaderLogo.Location = new Point(17, 7);
            this.pbxHeaderLogo.Name = "pbxHeaderLogo";
            this.pbxHeaderLogo.Size = new Size(155, 39);
            this.pbxHeaderLogo.TabIndex = 32;
            this.pbxHeaderLogo.TabStop = false;
            this.btnGoQueryOrder.BackColor = Color.Transparent;
            this.btnGoQueryOrder.BackgroundImage = Properties.Resources.核销;
            this.btnGoQueryOrder.BackgroundImageLayout = ImageLayout.None;
            this.btnGoQueryOrder.FlatAppearance.BorderSize = 0;
            this.btnGoQueryOrder.FlatStyle = FlatStyle.Flat;
            this.btnGoQueryOrder.Location = new Point(319, 62);
            this.btnGoQueryOrder.Name = "btnGoQueryOrder";
            this.btnGoQueryOrder.Size = new Size(80, 40);
            this.btnGoQueryOrder.TabIndex = 27;
            this.btnGoQueryOrder.UseVisualStyleBackColor = false;
            this.btnGoQueryOrder.Visible = false;
            this.btnGoQueryOrder.Click += new EventHandler(this.btnGoQueryOrder_Click);
            this.btnGoPay.BackColor = Color.Transparent;
            this.btnGoPay.BackgroundImage = Properties.Resources.返回;
            this.btnGoPay.BackgroundImageLayout = ImageLayout.None;
            this.btnGoPay.FlatAppearance.BorderSize = 0;
            this.btnGoPay.FlatStyle = FlatStyle.Flat;
            this.btnGoPay.Location = new Point(450, 182);
            this.btnGoPay.Name = "btnGoPay";
            this.btnGoPay.Size = new Size(80, 40);
            this.btnGoPay.TabIndex = 28;
            this.btnGoPay.UseVisualStyleBackColor = false;
            this.btnGoPay.Visible = false;
            this.btnGoPay.Click += new EventHandler(this.btnGoPay_Click);

            this.pnlQueryOrder.BackColor = Color.Transparent;
            this.pnlQueryOrder.BackgroundImage = Properties.Resources.交易商户框;
            this.pnlQueryOrder.BackgroundImageLayout = ImageLayout.None;
            this.pnlQueryOrder.Controls.Add(this.txtTradeNo);
            this.pnlQueryOrder.Controls.Add(this.txtOutTradeNo);
            this.pnlQueryOrder.Location = new Point(472, 62);
            this.pnlQueryOrder.Name = "pnlQueryOrder";
            this.pnlQueryOrder.Size = new Size(360, 94);
            this.pnlQueryOrder.TabIndex = 28;
            this.pnlQueryOrder.Visible = false;
            this.txtTradeNo.BorderStyle = BorderStyle.None;
            this.txtTradeNo.Font = new Font("宋体", 18f, FontStyle.Bold);
            this.txtTradeNo.Location = new Point(86, 60);
            this.txtTradeNo.Name = "txtTradeNo";
            this.txtTradeNo.Size = new Size(271, 28);
            this.txtTradeNo.TabIndex = 21;
            this.txtOutTradeNo.BorderStyle = BorderStyle.None;
            this.txtOutTradeNo.Font = new Font("宋体", 18f, FontStyle.Bold);
            this.txtOutTradeNo.Location = new Point(86, 7);
            this.txtOutTradeNo.Name = "txtOutTradeNo";
            this.txtOutTradeNo.Size = new Size(271, 28);
            this.txtOutTradeNo.TabIndex = 20;

            this.pnlBarcode.BackgroundImage = Properties.Resources.付款码;
            this.pnlBarcode.BackgroundImageLayout = ImageLayout.None;
            this.pnlBarcode.Controls.Add(this.txtBarCode);
            this.pnlBarcode.Location = new Point(7, 62);
            this.pnlBarcode.Name = "pnlBarcode";
            this.pnlBarcode.Size = new Size(268, 40);
            this.pnlBarcode.TabIndex = 29;
            this.txtBarCode.BorderStyle = BorderStyle.None;
            this.txtBarCode.Font = new Font("宋体", 17f);
            this.txtBarCode.Location = new Point(67, 7);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new Size(196, 26);
            this.txtBarCode.TabIndex = 0;
            this.pbxCancel.Image = Properties.Resources.取消;
            this.pbxCancel.Location = new Point(318, 253);
            this.pbxCancel.Name = "pbxCancel";
            this.pbxCancel.Size = new Size(67, 72);
            this.pbxCancel.TabIndex = 23;
            this.pbxCancel.TabStop = false;
            this.pbxCancel.Click += new EventHandler(this.pictureBox1_Click);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 169, 240);
            this.ClientSize = new Size(415, 409);
            this.Controls.Add(this.pbxVoice);
            this.Controls.Add(this.picKB);
            this.Controls.Add(this.picClose);
            this.Controls.Add(this.pbxHeaderLogo);
            this.Controls.Add(this.btnGoQueryOrder);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.btnGoPay);
            this.Controls.Add(this.pnlQueryOrder);
            this.Controls.Add(this.pnlBarcode);
            this.Controls.Add(this.pbxCancel);
            this.Controls.Add(this.numKeyBoard1);
            this.Controls.Add(this.lblCopy);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.lblDetail);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "微信支付";
            this.FormClosing += new FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new EventHandler(this.FrmMain_Load);
            this.Shown += new EventHandler(this.FrmMain_Shown);
            this.KeyDown += new KeyEventHandler(this.FrmMain_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.FrmMain_KeyPress);
            this.KeyUp += new KeyEventHandler(this.FrmMain_KeyUp);
            ((ISupportInitialize)this.pbxVoice).EndInit();
            ((ISupportInitialize)this.picKB).EndInit();
            ((ISupportInitialize)this.picClose).EndInit();
            ((ISupportInitialize)this.pbxHeaderLogo).EndInit();
            this.pnlQueryOrder.ResumeLayout(false);
            this.pnlQueryOrder.PerformLayout();
            this.pnlBarcode.ResumeLayout(false);
            this.pnlBarcode.PerformLayout();
            ((ISupportInitialize)this.pbxCancel).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Exposes the amount computed in btnOk_Click; it reads 0 if no pay or refund was
        /// attempted.
        /// </summary>
        public decimal ReturnMoney
        {
            get
            {
                return this._returnMoney;
            }
        }

        /// <summary>
        /// Stays true unless a trade succeeds. EnvExit maps true to wxpay_tradeflag 0 and false to
        /// 1, so every success path must clear it before calling EnvExit.
        /// </summary>
        public bool _isCancel = true;

        /// <summary>
        /// Like _refund_id, _code_url and _time_end, this is copied into RT by EnvExit only when it
        /// is not empty.
        /// </summary>
        public string _transaction_id = string.Empty;

        public string _refund_id = string.Empty;

        /// <summary>
        /// Text shown by the detail link and put on the clipboard by the copy link; both links do
        /// nothing while it is empty.
        /// </summary>
        private string reqExStr = "";

        public string _code_url = string.Empty;

        public int httpTimeOut = 30;

        /// <summary>
        /// The second request object that goes to FrmWaitWx with payinfo. It is rebuilt before
        /// every trade, so it reflects the numbers assigned just before.
        /// </summary>
        private WxPayInfo _copyPay = new WxPayInfo();

        public string _time_end = string.Empty;


        /// <summary>
        /// Collapses the form to the barcode row and centres it on the primary working area, then
        /// moves it 150 pixels right. For a 1920-wide area and a 415-wide form, (1920 − 415) / 2 =
        /// 752.5 is formatted with F0 and parsed back, giving about 753, then 903 after the shift.
        /// </summary>
        public FrmMain(WxPayInfo inpayinfo, WxReturnToProduct INRT)
        {
            this.InitializeComponent();
            GLog.WLog("FrmMain");
            this.payinfo = inpayinfo;
            this._isCancel = true;
            this.RT = INRT;
            // 123 pixels shows only the header and the barcode row. btnGoPay_Click returns to this
            // same height (0x7b).
            this.Height = 123;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Left = int.Parse(((decimal)(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2m).ToString("F0"));
            this.Top = int.Parse(((decimal)(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2m).ToString("F0"));
            this.Left += 150;
            // Puts the back-to-pay button exactly where the query-order button is, so the two can
            // swap places by toggling Visible.
            this.btnGoPay.Location = this.btnGoQueryOrder.Location;
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                Random random = new Random();
                // FindWindow later looks this window up by its title, so the version and a random
                // number from 1111 to 9998 are appended here. The title must not change after this
                // point, or the lookups fail.
                this.Text = string.Concat(this.Text, " [程序：", FrmMain.GetAppVer(), "]", random.Next(1111, 9999).ToString());
                GLog.WLog("FrmMain_Load   this.Text:" + this.Text);
                this.LoadEnableVoiceImg();
                // Queued on a thread-pool thread so that Load does not wait for it.
                ThreadPool.QueueUserWorkItem(new WaitCallback(MU.CheckAndSetupCA));
                // The same EnableQueryOrderBtn value also gates the F1 and F2 keys in
                // FrmMain_KeyDown.
                if (this.payinfo.EnableQueryOrderBtn == 1)
                {
                    this.btnGoQueryOrder.Visible = true;
                }
                // Only sell_way "A" (trimmed, any case) stays on screen for barcode entry. Any
                // other value, including an empty one, disables the barcode box and starts
                // btnOk_Click at once, which treats "B" as a refund and anything else as a sale.
                if (!string.IsNullOrEmpty(this.payinfo.sell_way) && (this.payinfo.sell_way.Trim().ToUpper() == "A"))
                {
                    // If the last-query file exists, an earlier query was left unfinished; it is
                    // offered for resumption only when it matches the current flow and amount.
                    if (File.Exists(GParam.LastQueryOrderIniFname))
                    {
                        string lastOutTradeNo = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "out_trade_no", "", GParam.LastQueryOrderIniFname);
                        string lastFlowNo = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "flow_no", "", GParam.LastQueryOrderIniFname);
                        string lastTotalFee = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "total_fee", "", GParam.LastQueryOrderIniFname);
                        GLog.WLog("有未完成的查询单据:flow_no:" + lastFlowNo + " total_fee：" + lastTotalFee);
                        // Both values must match: flow_no compared trimmed and ignoring case, and
                        // total_fee as an integer. For example, a stored "1500" matches a
                        // total_fee of 1500, and the prompt then shows 15.00. A null
                        // payinfo.flow_no throws here, and the outer catch then exits the
                        // application.
                        if ((lastFlowNo.Trim().ToLower() == this.payinfo.flow_no.Trim().ToLower()) && SIString.TryInt(lastTotalFee) == this.payinfo.total_fee)
                        {
                            GLog.WLog("当前传入的flow_no和金额与最后的查询单据匹配");
                            string message = string.Format("有一笔未完成的{0}交易，商户单号{1},流水号{2},金额{3},是否继续查询交易状态来完成此单？\r\n是：继续查询交易状态，完成此单（建议）。\r\n否：进行新的{0}交易。", GParam._payWayName, lastOutTradeNo, lastFlowNo, ((decimal)this.payinfo.total_fee / 100m).ToString("N2"));
                            DialogResult result = MU.ShowYNtop(message);
                            GLog.WLog(string.Format("当前对话内容是：\r\n{0} \r\n收银员的选择是：{1}", message, result.ToString()));
                            // Yes resumes the old order by querying its stored out_trade_no
                            // instead of creating a new trade. No leaves the file in place and
                            // continues with normal barcode entry.
                            if (result == DialogResult.Yes)
                            {
                                GLog.WLog("转入查询逻辑");
                                this.payinfo.out_trade_no = lastOutTradeNo;
                                this._copyPay = MU.MakeModel(this.payinfo);
                                this.TopMost = false;
                                FrmWaitWx wx = new FrmWaitWx(this.payinfo, this._copyPay, MyTradeType.payquery, this.RT) {
                                    TopMost = true
                                };
                                wx.ShowDialog();
                                this.TopMost = true;
                                // A successful query finishes the sale right away with _isCancel
                                // false.
                                if (wx.trade_status == wxpay_trade_state.SUCCESS)
                                {
                                    this._isCancel = false;
                                    this.EnvExit();
                                    return;
                                }
                                if (!string.IsNullOrEmpty(wx.LabelReturnMsg))
                                {
                                    this.lblMessage.Visible = true;
                                    this.lblMessage.Text = wx.LabelReturnMsg;
                                }
                                // A manual cancel in the wait dialog closes this form as
                                // cancelled. Otherwise the form stays open with the returned
                                // message, so the cashier can scan a new barcode.
                                if (wx.ManualCancel)
                                {
                                    this._isCancel = true;
                                    this.EnvExit();
                                    return;
                                }
                            }
                        }
                        else
                        {
                            // On a mismatch the stored record belongs to another sale, so the file
                            // is deleted and the prompt does not come back for this flow.
                            string mismatchMessage = string.Format("传入的flow_no {0}和total_fee {1}与最后的查询单据对不上，准备删除：", this.payinfo.flow_no ?? "", this.payinfo.total_fee.ToString());
                            GLog.WLog(mismatchMessage + GParam.LastQueryOrderIniFname);
                            File.Delete(GParam.LastQueryOrderIniFname);
                        }
                    }
                }
                else
                {
                    this.txtBarCode.Enabled = false;
                    this.TopMost = false;
                    this.btnOk_Click(null, null);
                }
                // In the maximised window pnlMain is centred from the new size. For example, a
                // width of 1920 and the panel's 206 give a left of 857.
                if (!string.IsNullOrEmpty(GParam.WindowMax) && (GParam.WindowMax == "1"))
                {
                    this.WindowState = FormWindowState.Maximized;
                    int width = this.Width;
                    int height = this.Height;
                    int left = int.Parse(((decimal)(width - this.pnlMain.Width) / 2m).ToString("F0"));
                    int top = int.Parse(((decimal)(height - this.pnlMain.Height) / 2m).ToString("F0"));
                    this.pnlMain.Location = new Point(left, top);
                }
            }
            catch (Exception exception)
            {
                // Any failure during load logs the message and exits the whole application, not
                // just this form.
                GLog.WLog("shown:" + exception.Message);
                System.Windows.Forms.Application.Exit();
            }
        }

        private void FrmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // This catch only covers a failure to queue the work item; failures inside
                    // CheckVoice are handled there through HideVoice.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(this.CheckVoice));
                }
                catch (Exception)
                {
                    this.pbxVoice.Visible = false;
                }
                this.TopMost = true;
                // The title set in Load is what FindWindow matches here, which is why that title
                // must stay unique and unchanged.
                IntPtr ptr = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(ptr);
                this.txtBarCode.Focus();
                // From now on the window is pulled to the front every 1000 ms until the form
                // closes or a child dialog stops the timer.
                this.tmrForeWindow.Start();
                // The network test runs only when all three hold: interface_type 0, TestBeforePay
                // 1 and sell_way "A". A failed test closes the form without calling EnvExit.
                if (((this.payinfo.interface_type == 0) && (this.payinfo.TestBeforePay == 1)) && (!string.IsNullOrEmpty(this.payinfo.sell_way) && (this.payinfo.sell_way.ToUpper() == "A")))
                {
                    FrmWaitWx wx = new FrmWaitWx(this.payinfo, this._copyPay, MyTradeType.testbeforepay, this.RT) {
                        TopMost = true
                    };
                    wx.ShowDialog();
                    if (!wx.NetTestRst)
                    {
                        MU.ShowOK_top("网络检查未通过！");
                        this.Close();
                    }
                }
            }
            catch (Exception exception)
            {
                GLog.WLog("FrmMain_Shown:" + exception.Message);
            }
        }

        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // With the barcode panel visible, Enter starts a pay or refund. Otherwise it runs
                // the manual order query. isBusy can be cleared straight after btnOk_Click because
                // the trade dialogs are modal, so the trade has ended by the time the call
                // returns.
                case Keys.Return:
                    if (this.pnlBarcode.Visible)
                    {
                        if (!this.isBusy)
                        {
                            this.btnOk_Click(sender, e);
                            this.isBusy = false;
                        }
                    }
                    else
                    {
                        this.CheckOder();
                    }
                    break;

                // Escape is ignored while busy. When _MainEscCfm is "1", a Yes/No prompt asks
                // first, with No as the default button, so a stray Enter does not exit.
                case Keys.Escape:
                    GLog.WLog("主窗口ESC被按下");
                    if (!this.isBusy)
                    {
                        if (GParam._MainEscCfm == "1")
                        {
                            DialogResult result = MessageBox.Show("是否退出？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                            if (result == DialogResult.No)
                            {
                                return;
                            }
                        }
                        this.btnEsc_Click(sender, e);
                    }
                    break;

                // F2 opens the verification dialog and F1 returns to the pay layout, both only
                // when the query button is enabled.
                case Keys.F2:
                    if (this.payinfo.EnableQueryOrderBtn == 1)
                    {
                        this.btnGoQueryOrder_Click(null, null);
                    }
                    break;

                case Keys.F1:
                    if (this.payinfo.EnableQueryOrderBtn == 1)
                    {
                        this.btnGoPay_Click(null, null);
                    }
                    break;

                // F7 opens voice settings only while the voice button is visible; HideVoice hides
                // it when speech is unavailable.
                case Keys.F7:
                    if (this.pbxVoice.Visible)
                    {
                        this.pbxVoice_Click(null, null);
                    }
                    break;
            }
        }

        /// <summary>
        /// Setting DialogResult closes a form shown with ShowDialog. Unlike EnvExit, this path
        /// leaves RT untouched.
        /// </summary>
        protected virtual void btnEsc_Click(object sender, EventArgs e)
        {
            this._isCancel = true;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Checks the input, assigns a new merchant number, and hands the trade to BarCodePay
        /// (sale) or BarCodeReturn (refund). Each failed check shows a message and sends nothing.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.lblMessage.Visible = false;
            this.lblDetail.Visible = false;
            this.lblCopy.Visible = false;
            // Resets the operation type to Common in both places. EnvExit later copies
            // GParam._curPayCliOperType into RT, so the two stay in step.
            GParam._curPayCliOperType = PayClientOperType.Common;
            RT.PayClientOperType = PayClientOperType.Common;
            if (string.IsNullOrEmpty(this.payinfo.wxpay_serverip))
            {
                this.lblMessage.Text = "服务地址未设置，微信付款失败！";
                this.lblMessage.Visible = true;
            }
            else
            {
                // Only sell_way "B" (trimmed, any case) counts as a refund; every other value,
                // empty included, is a sale.
                bool isSale = true;
                if (!string.IsNullOrEmpty(this.payinfo.sell_way) && (this.payinfo.sell_way.Trim().ToUpper() == "B"))
                {
                    isSale = false;
                }
                string authCode = this.txtBarCode.Text.Trim();
                // A sale needs a scanned code, while a refund may go ahead with an empty one.
                if (isSale && string.IsNullOrEmpty(authCode))
                {
                    this.lblMessage.Text = "手机条码不能为空！";
                    this.lblMessage.Visible = true;
                    this.txtBarCode.Focus();
                    this.txtBarCode.SelectAll();
                }
                else
                {
                    // When MU.HadQj reports true for the code, it is replaced by MU.ToBj's result
                    // before it is stored in auth_code.
                    if (MU.HadQj(authCode))
                    {
                        GLog.WLog("有全角");
                        authCode = MU.ToBj(authCode);
                    }
                    // For example, a total_fee of -500 gives -5.00. A refund passes with a
                    // negative amount because only zero is rejected for refunds, while a sale
                    // needs an amount above zero.
                    this._returnMoney = SIString.TryDec(((decimal)this.payinfo.total_fee / 100m).ToString("N2"));
                    if (isSale && (this._returnMoney <= 0m))
                    {
                        this.lblMessage.Text = "销售微信付款金额不能小于等于0";
                        this.lblMessage.Visible = true;
                    }
                    else if (!isSale && (this._returnMoney == 0m))
                    {
                        this.lblMessage.Text = "退货微信付款金额不能等于0";
                        this.lblMessage.Visible = true;
                    }
                    else
                    {
                        try
                        {
                            // The new number becomes out_trade_no for a sale and out_refund_no for
                            // a refund, so a refund keeps the out_trade_no the caller supplied.
                            string outTradeNo = this.MakeOutTradeNo(this.payinfo);
                            this.payinfo.auth_code = authCode;
                            if (isSale)
                            {
                                this.payinfo.out_trade_no = outTradeNo;
                            }
                            else
                            {
                                this.payinfo.out_refund_no = outTradeNo;
                            }
                            // Taken after auth_code and the new number are assigned, so it
                            // reflects them.
                            this._copyPay = this.payinfo.ShallowCopy();
                            this.isBusy = true;
                            if (isSale)
                            {
                                this.BarCodePay(this.payinfo, this._copyPay);
                            }
                            else
                            {
                                this.BarCodeReturn(this.payinfo, this._copyPay);
                            }
                        }
                        catch (Exception exception)
                        {
                            GLog.WLog("btnok:" + exception.Message);
                            MessageBox.Show(exception.Message);
                        }
                    }
                }
            }
        }

        public void BarCodePay(WxPayInfo payinfo, WxPayInfo copyPay)
        {
            try
            {
                GLog.WLog("交易开始，商户单号：" + payinfo.out_trade_no);
                // TopMost is dropped and the timer stopped so the tick does not pull this window
                // over the modal wait dialog. Both are restored once the dialog closes.
                this.TopMost = false;
                this.tmrForeWindow.Stop();
                FrmWaitWx wx = new FrmWaitWx(payinfo, this._copyPay, MyTradeType.pay, this.RT) { TopMost = true };
                wx.ShowDialog();
                this.TopMost = true;
                this.tmrForeWindow.Start();
                // The barcode is cleared whatever the outcome, so a used code can't be sent twice
                // by pressing Enter again.
                this.txtBarCode.Text = string.Empty;
                this.txtBarCode.Focus();
                IntPtr ptr = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(ptr);
                if (wx.trade_status == wxpay_trade_state.SUCCESS)
                {
                    this._isCancel = false;
                    // The spoken amount comes from RT.total_fee, not payinfo. For example, 1500
                    // becomes "15.00", which Speech2 shortens to 15. Speech errors are ignored so
                    // they cannot block the exit.
                    if (GParam.EnableVoice)
                    {
                        try
                        {
                            string money = ((decimal)this.RT.total_fee / 100m).ToString("F2");
                            this.Speech2("WX", money);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    this.EnvExit();
                }
                else
                {
                    if ((wx.trade_status == wxpay_trade_state.NOTPAY) || (wx.trade_status == wxpay_trade_state.PAYERROR))
                    {
                        this.txtBarCode.Text = string.Empty;
                        this.txtBarCode.Focus();
                    }
                    if (!string.IsNullOrEmpty(wx.LabelReturnMsg))
                    {
                        this.lblMessage.Visible = true;
                        this.lblMessage.Text = wx.LabelReturnMsg;
                    }
                    // At least 183 (0xb7) pixels are needed to show lblMessage, which runs from y
                    // 114 to 172.
                    if (this.Height < 0xb7)
                    {
                        this.Height = 0xb7;
                    }
                    // Unless the cashier cancelled in the wait dialog, the form stays open for
                    // another scan after a failed payment.
                    if (wx.ManualCancel)
                    {
                        this._isCancel = true;
                        this.EnvExit();
                    }
                }
            }
            catch (Exception exception)
            {
                GLog.WLog("barcodepay:" + exception.Message);
            }
        }

        public void BarCodeReturn(WxPayInfo payinfo, WxPayInfo copyPay)
        {
            try
            {
                GLog.WLog("退款开始，商户单号：" + payinfo.out_trade_no + " 商户退款单号：" + payinfo.out_refund_no);
                this.TopMost = false;
                this.tmrForeWindow.Stop();
                // The refund dialog receives payinfo with the caller's out_trade_no and the new
                // out_refund_no.
                FrmWaitWx wx = new FrmWaitWx(payinfo, this._copyPay, MyTradeType.refund, this.RT) { TopMost = true };
                wx.ShowDialog();
                this.TopMost = true;
                this.tmrForeWindow.Start();
                // The success value is spelled SUCCES in wxpay_refund_status, and only that value
                // counts as a completed refund.
                if (wx.refund_status == wxpay_refund_status.SUCCES)
                {
                    this._isCancel = false;
                    this.EnvExit();
                }
                else
                {
                    if (!string.IsNullOrEmpty(wx.LabelReturnMsg))
                    {
                        this.lblMessage.Visible = true;
                        this.lblMessage.Text = wx.LabelReturnMsg;
                        MU.ShowOK_top(wx.LabelReturnMsg);
                    }
                    // Height 186 (0xba) makes the message box visible before the form closes.
                    this.Height = 0xba;
                    // Both branches exit as cancelled, so a failed refund always closes the form
                    // with wxpay_tradeflag 0.
                    if (wx.ManualCancel)
                    {
                        this._isCancel = true;
                        this.EnvExit();
                    }
                    else
                    {
                        this._isCancel = true;
                        this.EnvExit();
                    }
                }
            }
            catch (Exception exception)
            {
                GLog.WLog("BarCodeReturn:" + exception.Message);
            }
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stopping the timer here keeps a late tick from looking up and pulling forward a
            // window that is closing.
            this.tmrForeWindow.Stop();
        }

        private void FrmMain_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void FrmMain_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// The cancel image follows the same busy rule as Escape, but never asks for confirmation.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            GLog.WLog("主窗口'取消'被按下");
            if (!this.isBusy)
            {
                GLog.WLog("主窗口isBusy pass");
                this.btnEsc_Click(sender, e);
            }
        }

        /// <summary>
        /// The one place where the result is written to RT, and the form always closes in finally,
        /// even when copying fails. The fields of the else branches and those that follow are
        /// copied only when not empty, so values already in RT are not overwritten with blanks.
        /// </summary>
        public void EnvExit()
        {
            try
            {
                if (this._isCancel)
                {
                    this.RT.wxpay_tradeflag = 0;
                    GLog.WLog("wxpay_tradeflag：0");
                }
                else
                {
                    this.RT.wxpay_tradeflag = 1;
                    GLog.WLog("wxpay_tradeflag：1");
                    // Here only "A" counts as a sale, while btnOk_Click treats everything but "B"
                    // as a sale. For any other sell_way, the refund fields are the ones copied,
                    // and only those that are set.
                    if (!string.IsNullOrEmpty(this.payinfo.sell_way) && (this.payinfo.sell_way.Trim().ToUpper() == "A"))
                    {
                        if (!string.IsNullOrEmpty(this.payinfo.auth_code))
                        {
                            this.RT.auth_code = this.payinfo.auth_code;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(this.payinfo.out_refund_no))
                        {
                            this.RT.out_refund_no = this.payinfo.out_refund_no;
                        }
                        if (!string.IsNullOrEmpty(this._refund_id))
                        {
                            this.RT.refund_id = this._refund_id;
                        }
                    }
                }
                if (!string.IsNullOrEmpty(this._code_url))
                {
                    this.RT.code_url = this._code_url;
                }
                if (!string.IsNullOrEmpty(this.payinfo.out_trade_no))
                {
                    this.RT.out_trade_no = this.payinfo.out_trade_no;
                }
                if (!string.IsNullOrEmpty(this._transaction_id))
                {
                    this.RT.transaction_id = this._transaction_id;
                }
                // Copied on every exit, so RT reports Common or QueryOrder depending on which path
                // ran last.
                RT.PayClientOperType = GParam._curPayCliOperType;
                if (!string.IsNullOrEmpty(this._time_end))
                {
                    this.RT.time_end = this._time_end;
                }
            }
            catch (Exception exception)
            {
                string message = "EnvExit时异常：" + exception.Message;
                GLog.WLog(message);
                MU.ShowOK_top(message);
            }
            finally
            {
                GLog.WLog("EnvExit,准备退出窗口");
                this.Close();
            }
        }

        /// <summary>
        /// Message 0xA1 with WParam 2 is the Win32 non-client left-button press on the caption; it
        /// is dropped, so the form can't be dragged that way. All other messages go to the base
        /// handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (!((m.Msg == 0xa1) && (m.WParam.ToInt32() == 2)))
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Creates a QR-code order without a dialog. Every path, success or failure, ends in
        /// EnvExit and closes the form.
        /// </summary>
        public void ScanBarCodePay()
        {
            try
            {
                string out_trade_no = this.MakeOutTradeNo(this.payinfo);
                this.payinfo.out_trade_no = out_trade_no;
                if (string.IsNullOrEmpty(this.payinfo.notify_url))
                {
                    // The server request needs notify_url, so a fixed default host is filled in
                    // when the caller left it empty.
                    this.payinfo.notify_url = "baidu.com";
                }
                WxPayInfo copyPay = MU.MakeModel(this.payinfo);
                string result = string.Empty;
                WebClient wc = new WebClient();
                wc.Headers["Content-Type"] = "application/json";
                wc.Encoding = Encoding.UTF8;
                string json = JsonConvert.SerializeObject(copyPay);
                string wxpay_serverip = this.payinfo.wxpay_serverip;
                GLog.WLog("创建扫码支付");
                // Posts the JSON to the unifiedorder path on port 18916 over plain HTTP. Network
                // errors raised here go to the outer catch.
                result = wc.UploadString("http://" + wxpay_serverip + ":18916/wxpay/unifiedorder", "POST", json);
                GLog.WLog("创建扫码支付END:" + result);
                WxPayReturnInfo returnInfo = null;
                try
                {
                    returnInfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(result);
                }
                catch (Exception exception)
                {
                    string message = "支付失败:无法接收服务器消息。" + exception.Message;
                    if (!string.IsNullOrEmpty(result))
                    {
                        message = message + "RST:" + result;
                    }
                    this.lblMessage.Text = message;
                    GLog.WLog(this.lblMessage.Text);
                    this.EnvExit();
                    return;
                }
                if (returnInfo != null)
                {
                    if (!string.IsNullOrEmpty(returnInfo.return_code) && (returnInfo.return_code.Trim().ToUpper() == "SUCCESS"))
                    {
                        if (!string.IsNullOrEmpty(returnInfo.result_code) && (returnInfo.result_code.Trim().ToUpper() == "SUCCESS"))
                        {
                            this._code_url = returnInfo.code_url;
                            string new_qr_code_file = string.Empty;
                            // The image is named after out_trade_no, and RT receives its path even
                            // if no new file was written.
                            GenQrCodeFromUrl(returnInfo.code_url, this.payinfo.out_trade_no, out new_qr_code_file);
                            this.RT.qr_code_img_full_name = new_qr_code_file;
                            this.RT.code_url = returnInfo.code_url;
                            // Only interface_type 2 exits as a success here. Other types also get
                            // the QR code but reach the EnvExit below with _isCancel still as
                            // before.
                            if (this.payinfo.interface_type == 2)
                            {
                                this._isCancel = false;
                                this.EnvExit();
                                return;
                            }
                        }
                        else
                        {
                            this.lblMessage.Text = "支付失败:" + returnInfo.err_code + " " + returnInfo.err_code_des;
                            GLog.WLog(this.lblMessage.Text);
                        }
                    }
                    else
                    {
                        this.lblMessage.Text = "支付失败:" + returnInfo.return_msg;
                        GLog.WLog(this.lblMessage.Text);
                        MU.ShowOK_top(this.lblMessage.Text);
                    }
                }
                else
                {
                    this.lblMessage.Text = "支付失败:未能连接到服务。";
                    GLog.WLog(this.lblMessage.Text);
                }
                this.EnvExit();
            }
            catch (Exception exception)
            {
                this.lblMessage.Text = "支付失败" + exception.Message;
                GLog.WLog(this.lblMessage.Text);
                this.EnvExit();
            }
        }

        /// <summary>
        /// Puts the saved detail text into the message box and reveals the copy link.
        /// </summary>
        private void lblDetail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.reqExStr))
            {
                this.lblMessage.Text = this.reqExStr;
                this.lblCopy.Visible = true;
            }
        }

        /// <summary>
        /// Ctrl+A selects the whole message text.
        /// </summary>
        private void lblMessage_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.A) && e.Control)
            {
                this.lblMessage.SelectAll();
            }
        }

        private void lblCopy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.reqExStr))
            {
                Clipboard.SetDataObject(this.reqExStr);
                MessageBox.Show("已复制到剪切板。");
            }
        }

        /// <summary>
        /// Reverses the current order through CancelCore. The reply codes go into RT whenever a
        /// reply was parsed, but the form closes only when both codes are SUCCESS; otherwise it
        /// stays open with _isCancel unchanged.
        /// </summary>
        public void TransCancel()
        {
            WxPayInfo copyPay = MU.MakeModel(this.payinfo);
            WxPayReturnInfo returnInfo = this.CancelCore(copyPay);
            if (returnInfo != null)
            {
                this.RT.return_code = returnInfo.return_code;
                this.RT.return_msg = returnInfo.return_msg;
                this.RT.result_code = returnInfo.result_code;
                this.RT.err_code = returnInfo.err_code;
                this.RT.err_code_des = returnInfo.err_code_des;
            }
            if (((returnInfo != null) && (!string.IsNullOrEmpty(returnInfo.return_code) && (returnInfo.return_code.Trim().ToUpper() == "SUCCESS"))) && (!string.IsNullOrEmpty(returnInfo.result_code) && (returnInfo.result_code.Trim().ToUpper() == "SUCCESS")))
            {
                this._isCancel = false;
                this.EnvExit();
            }
        }

        /// <summary>
        /// Has no try block, so network and JSON errors reach the caller. An empty reply
        /// deserialises to null, which callers must check.
        /// </summary>
        public WxPayReturnInfo CancelCore(WxPayInfo copyPay)
        {
            WebClient wc = new WebClient();
            wc.Headers["Content-Type"] = "application/json";
            wc.Encoding = Encoding.UTF8;
            string json = JsonConvert.SerializeObject(copyPay);
            string wxpay_serverip = this.payinfo.wxpay_serverip;
            GLog.WLog("撤销交易开始");
            string result = wc.UploadString("http://" + wxpay_serverip + ":18916/wxpay/reverse", "POST", json);
            GLog.WLog("撤销交易结束：" + result);
            return JsonConvert.DeserializeObject<WxPayReturnInfo>(result);
        }

        /// <summary>
        /// Calls QueryCore on a FrmWaitWx that is never shown, so the query runs at once and its
        /// result is kept in wpriQuery.
        /// </summary>
        private void CreateQuery()
        {
            WxPayInfo copyPay = MU.MakeModel(this.payinfo);
            FrmWaitWx wx = new FrmWaitWx(this.payinfo, copyPay, MyTradeType.payquery, this.RT);
            this.wpriQuery = wx.QueryCore();
        }

        public static string GetAppVer()
        {
            string version = "1.0.0.0";
            try
            {
                object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
                if (customAttributes.Length > 0)
                {
                    version = ((AssemblyFileVersionAttribute)customAttributes[0]).Version;
                }
            }
            catch
            {
            }
            return version;
        }

        /// <summary>
        /// Joins softdog_id (blank becomes eight zeros, longer is cut to 8, shorter is kept as is),
        /// branch_no, flow_no and GParam.RandomNoLen random digits. For example, "ABCD1234XY",
        /// "01", "5678" and a length of 3 give "ABCD1234015678" plus three digits such as "372".
        /// </summary>
        public string MakeOutTradeNo(WxPayInfo payinfo)
        {
            Random random = new Random();
            string softdog_id = payinfo.softdog_id;
            if (string.IsNullOrEmpty(softdog_id) || string.IsNullOrEmpty(softdog_id.Trim()))
            {
                softdog_id = "00000000";
            }
            if (softdog_id.Length > 8)
            {
                softdog_id = softdog_id.Substring(0, 8);
            }
            string flow_no = payinfo.flow_no;
            string randomDigits = string.Empty;
            for (int i = 1; i <= GParam.RandomNoLen; i++)
            {
                // Random.Next(9) returns 0 to 8, so each added digit is never 9. A null branch_no
                // or flow_no joins as an empty string.
                randomDigits = randomDigits + random.Next(9).ToString();
            }
            return (softdog_id + payinfo.branch_no + flow_no + randomDigits);
        }

        /// <summary>
        /// Hides this form while FrmVerification runs, with the timer paused. An OK result closes
        /// this form without EnvExit; any other result brings the form back to the front with the
        /// barcode box focused.
        /// </summary>
        private void btnGoQueryOrder_Click(object sender, EventArgs e)
        {
            this.tmrForeWindow.Stop();
            this.Visible = false;
            FrmVerification verification = new FrmVerification(this.payinfo, this.RT);
            verification.ShowDialog();
            this.Visible = true;
            this.tmrForeWindow.Start();
            if (verification.DialogResult == DialogResult.OK)
            {
                this.Close();
            }
            else
            {
                IntPtr ptr = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(ptr);
                this.txtBarCode.Focus();
            }
        }

        /// <summary>
        /// Restores the pay layout: 123 pixels high (as in the constructor), 400 wide, the message
        /// at (24, 110), and the barcode panel shown instead of the query panel.
        /// </summary>
        private void btnGoPay_Click(object sender, EventArgs e)
        {
            this.lblMessage.Visible = false;
            this.Height = 0x7b;
            this.Width = 400;
            this.lblMessage.Location = new Point(0x18, 110);
            this.pnlBarcode.Visible = true;
            this.pnlQueryOrder.Visible = false;
            this.txtBarCode.Focus();
            this.lblMessage.Text = "";
            this.btnGoQueryOrder.Visible = true;
            this.btnGoPay.Visible = false;
        }

        /// <summary>
        /// Runs a manual query for an order typed in by the cashier, marked as QueryOrder in both
        /// GParam and RT so that EnvExit reports that type.
        /// </summary>
        private void CheckOder()
        {
            GParam._curPayCliOperType = PayClientOperType.QueryOrder;
            this.RT.PayClientOperType = PayClientOperType.QueryOrder;
            this.lblMessage.Visible = false;
            if (string.IsNullOrEmpty(this.txtOutTradeNo.Text.Trim()) && string.IsNullOrEmpty(this.txtTradeNo.Text.Trim()))
            {
                this.lblMessage.Visible = true;
                this.lblMessage.Text = "商户单号或交易单号不能为空！仅用输入其中一个即可";
            }
            else
            {
                try
                {
                    this.payinfo.evmetor_is_checkorder = "1";
                    if (!string.IsNullOrEmpty(this.txtOutTradeNo.Text.Trim()))
                    {
                        this.payinfo.out_trade_no = this.txtOutTradeNo.Text.Trim();
                    }
                    // When both numbers are typed, transaction_id wins and out_trade_no is
                    // cleared, so the query is sent with only one identifier.
                    if (!string.IsNullOrEmpty(this.txtTradeNo.Text.Trim()))
                    {
                        this.payinfo.transaction_id = this.txtTradeNo.Text.Trim();
                        this.payinfo.out_trade_no = string.Empty;
                    }
                    GLog.WLog(string.Format("手工核销，商户单号：{0} ,交易单号：{1}", this.payinfo.out_trade_no ?? "", this.payinfo.transaction_id ?? ""));
                    this._copyPay = MU.MakeModel(this.payinfo);
                    this.TopMost = false;
                    // QueryThenCloseWin is set only for this manual query.
                    FrmWaitWx wx = new FrmWaitWx(this.payinfo, this._copyPay, MyTradeType.payquery, this.RT) { TopMost = true, QueryThenCloseWin = true };
                    wx.ShowDialog();
                    this.TopMost = true;
                    if (wx.trade_status == wxpay_trade_state.SUCCESS)
                    {
                        this._isCancel = false;
                        this.EnvExit();
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(wx.LabelReturnMsg))
                        {
                            this.lblMessage.Visible = true;
                            this.lblMessage.Text = wx.LabelReturnMsg;
                        }
                        // Grows the form to 240 and moves the message to (83, 170) so that the
                        // failure text shows below the query fields.
                        this.Height = 240;
                        this.lblMessage.Location = new Point(0x53, 170);
                        if (wx.ManualCancel)
                        {
                            this._isCancel = true;
                            this.EnvExit();
                        }
                    }
                }
                catch (Exception exception)
                {
                    this.lblMessage.Visible = true;
                    this.lblMessage.Text = exception.Message;
                }
            }
        }

        /// <summary>
        /// Writes a QR image for qr_code to wx_qrcode\&lt;theFileName&gt;.jpg beside the assembly.
        /// fileFullName is set before any check, so the caller gets the path even when nothing is
        /// written.
        /// </summary>
        public static void GenQrCodeFromUrl(string qr_code, string theFileName, out string fileFullName)
        {
            string directoryName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
            fileFullName = "";
            string fileName = theFileName + ".jpg";
            GLog.WLog("filename;" + fileName);
            string path = Path.Combine(directoryName, "wx_qrcode");
            GLog.WLog("filepath;" + path);
            string fullName = Path.Combine(path, fileName);
            fileFullName = fullName;
            GLog.WLog("fFullName;" + fullName);
            // An existing file is kept as it is, and nothing is written when either input is
            // empty.
            if (!File.Exists(fullName) && (!string.IsNullOrEmpty(qr_code) && !string.IsNullOrEmpty(theFileName)))
            {
                GLog.WLog("qr_code 不为空;");
                // Byte mode, 4 pixels per module, fixed version 8 (49 by 49 modules in the QR
                // standard) and medium error correction.
                QRCodeEncoder encoder = new QRCodeEncoder {
                    QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE,
                    QRCodeScale = 4,
                    QRCodeVersion = 8,
                    QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M
                };
                Image image = encoder.Encode(qr_code);
                try
                {
                    // A failure to create the folder is ignored, so the FileStream below then
                    // throws to the caller.
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                }
                catch
                {
                }
                FileStream stream = new FileStream(fullName, FileMode.OpenOrCreate, FileAccess.Write);
                image.Save(stream, ImageFormat.Jpeg);
                stream.Close();
                image.Dispose();
            }
        }

        /// <summary>
        /// Pays by barcode in one request with no dialog or EnvExit. The result is left in RT and
        /// in the result ini file under section "Wxpay", and _isCancel is cleared only on a double
        /// SUCCESS.
        /// </summary>
        public void CreatePayOnly()
        {
            try
            {
                // The merchant number is made by a separately constructed FrmMain for the same
                // payinfo and RT.
                FrmMain main = new FrmMain(this.payinfo, this.RT);
                this.payinfo.out_trade_no = main.MakeOutTradeNo(this.payinfo);
                GLog.WLog("商户单号：" + this.payinfo.out_trade_no);
                this.RT.out_trade_no = this.payinfo.out_trade_no;
                WxPayInfo copyPay = MU.MakeModel(this.payinfo);
                string json = JsonConvert.SerializeObject(copyPay);
                string wxpay_serverip = this.payinfo.wxpay_serverip;
                string requestUriString = "http://" + wxpay_serverip + ":18916/wxpay/micropay";
                string response = MU.HttpReq(requestUriString, json);
                // An empty reply deserialises to null, and the next line then throws; the catch
                // records that as err_code "error".
                WxPayReturnInfo returnInfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(response);
                if (!string.IsNullOrEmpty(returnInfo.return_code))
                {
                    SIIniFile.SetLocalSysParam("Wxpay", "return_code", returnInfo.return_code, GParam.ResultIniFullName);
                }
                if (!string.IsNullOrEmpty(returnInfo.return_msg))
                {
                    SIIniFile.SetLocalSysParam("Wxpay", "return_msg", returnInfo.return_msg, GParam.ResultIniFullName);
                }
                if (!string.IsNullOrEmpty(returnInfo.result_code))
                {
                    SIIniFile.SetLocalSysParam("Wxpay", "result_code", returnInfo.result_code, GParam.ResultIniFullName);
                }
                this.RT.return_code = returnInfo.return_code;
                this.RT.return_msg = returnInfo.return_msg;
                this.RT.result_code = returnInfo.result_code;
                this.RT.err_code = returnInfo.err_code;
                this.RT.err_code_des = returnInfo.err_code_des;
                if (!string.IsNullOrEmpty(returnInfo.return_code) && (returnInfo.return_code.Trim().ToUpper() == "SUCCESS"))
                {
                    if (!string.IsNullOrEmpty(returnInfo.result_code) && (returnInfo.result_code.Trim().ToUpper() == "SUCCESS"))
                    {
                        if (!string.IsNullOrEmpty(returnInfo.transaction_id))
                        {
                            this.RT.transaction_id = returnInfo.transaction_id;
                        }
                        if (!string.IsNullOrEmpty(returnInfo.time_end))
                        {
                            this.RT.time_end = returnInfo.time_end;
                        }
                        if (!string.IsNullOrEmpty(returnInfo.total_fee))
                        {
                            // The returned total_fee string is converted with SIString.TryInt
                            // before it replaces RT.total_fee.
                            this.RT.total_fee = SIString.TryInt(returnInfo.total_fee);
                        }
                        this._isCancel = false;
                    }
                }
                if (!string.IsNullOrEmpty(returnInfo.err_code))
                {
                    SIIniFile.SetLocalSysParam("Wxpay", "err_code", returnInfo.err_code, GParam.ResultIniFullName);
                }
                if (!string.IsNullOrEmpty(returnInfo.err_code_des))
                {
                    SIIniFile.SetLocalSysParam("Wxpay", "err_code_des", returnInfo.err_code_des, GParam.ResultIniFullName);
                }
            }
            catch (Exception other)
            {
                SIIniFile.SetLocalSysParam("Wxpay", "err_code", "error", GParam.ResultIniFullName);
                this.RT.err_code = "error";
                if (other is WebException)
                {
                    WebException exception = (WebException) other;
                    // Connection and name-lookup failures stay "error". Any other web failure,
                    // such as a timeout, is recorded as USERPAYING, so the caller treats the
                    // payment state as still open.
                    if ((exception.Status != WebExceptionStatus.ConnectFailure) && (exception.Status != WebExceptionStatus.NameResolutionFailure))
                    {
                        SIIniFile.SetLocalSysParam("Wxpay", "err_code", "USERPAYING", GParam.ResultIniFullName);
                        this.RT.err_code = "USERPAYING";
                    }
                }
                SIIniFile.SetLocalSysParam("Wxpay", "err_code_des", other.Message, GParam.ResultIniFullName);
                this.RT.err_code_des = other.Message;
                GLog.WLog("CreatePayOnly ex:" + MU.GED(other));
            }
        }

        /// <summary>
        /// Closes the current order on the server. Exceptions reach the caller, and the form closes
        /// only on a double SUCCESS.
        /// </summary>
        public void TransClose()
        {
            WxPayInfo copyPay = MU.MakeModel(this.payinfo);
            WebClient wc = new WebClient();
            wc.Headers["Content-Type"] = "application/json";
            wc.Encoding = Encoding.UTF8;
            string json = JsonConvert.SerializeObject(copyPay);
            string wxpay_serverip = this.payinfo.wxpay_serverip;
            GLog.WLog("关闭交易开始");
            string result = wc.UploadString("http://" + wxpay_serverip + ":18916/wxpay/closeorder", "POST", json);
            GLog.WLog("关闭交易结束：" + result);
            WxPayReturnInfo returnInfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(result);
            if (returnInfo != null)
            {
                this.RT.return_code = returnInfo.return_code;
                this.RT.return_msg = returnInfo.return_msg;
                this.RT.result_code = returnInfo.result_code;
                this.RT.err_code = returnInfo.err_code;
                this.RT.err_code_des = returnInfo.err_code_des;
                if (!string.IsNullOrEmpty(returnInfo.return_code) && (returnInfo.return_code.Trim().ToUpper() == "SUCCESS"))
                {
                    if (!string.IsNullOrEmpty(returnInfo.result_code) && (returnInfo.result_code.Trim().ToUpper() == "SUCCESS"))
                    {
                        this._isCancel = false;
                        this.EnvExit();
                    }
                }
            }
        }

        /// <summary>
        /// Refunds without a dialog: a new out_refund_no is generated and both numbers go into RT
        /// before the request. On a double SUCCESS, the returned order and transaction numbers
        /// replace them and the form closes as a success.
        /// </summary>
        public void RefundNoUI()
        {
            if (!string.IsNullOrEmpty(this.payinfo.out_trade_no))
            {
                this.RT.out_trade_no = this.payinfo.out_trade_no;
            }
            this.payinfo.out_refund_no = this.MakeOutTradeNo(this.payinfo);
            this.RT.out_refund_no = this.payinfo.out_refund_no;
            WxPayInfo copyPay = MU.MakeModel(this.payinfo);
            WebClient wc = new WebClient();
            wc.Headers["Content-Type"] = "application/json";
            wc.Encoding = Encoding.UTF8;
            string json = JsonConvert.SerializeObject(copyPay);
            string wxpay_serverip = this.payinfo.wxpay_serverip;
            GLog.WLog("RefundNoUI开始");
            string result = wc.UploadString("http://" + wxpay_serverip + ":18916/wxpay/refund", "POST", json);
            GLog.WLog("RefundNoUI结束：" + result);
            WxPayReturnInfo returnInfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(result);
            if (returnInfo != null)
            {
                this.RT.return_code = returnInfo.return_code;
                this.RT.return_msg = returnInfo.return_msg;
                this.RT.result_code = returnInfo.result_code;
                this.RT.err_code = returnInfo.err_code;
                this.RT.err_code_des = returnInfo.err_code_des;
                if (!string.IsNullOrEmpty(returnInfo.return_code) && (returnInfo.return_code.Trim().ToUpper() == "SUCCESS"))
                {
                    if (!string.IsNullOrEmpty(returnInfo.result_code) && (returnInfo.result_code.Trim().ToUpper() == "SUCCESS"))
                    {
                        if (!string.IsNullOrEmpty(returnInfo.out_trade_no))
                        {
                            this.RT.out_trade_no = returnInfo.out_trade_no;
                        }
                        if (!string.IsNullOrEmpty(returnInfo.transaction_id))
                        {
                            this.RT.transaction_id = returnInfo.transaction_id;
                        }
                        this._isCancel = false;
                        this.EnvExit();
                    }
                }
            }
        }

        /// <summary>
        /// Runs every second while the timer is on, and brings the window with this form's title to
        /// the front. Errors are ignored so that a failed lookup does not stop the timer.
        /// </summary>
        private void tmrForeWindow_Tick(object sender, EventArgs e)
        {
            try
            {
                IntPtr ptr = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(ptr);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Posts a bill-download request. On a double SUCCESS, downloadbill_rst is copied into RT
        /// and the form closes as a success; otherwise it stays open.
        /// </summary>
        public void DownloadBill()
        {
            WxPayInfo copyPay = MU.MakeModel(this.payinfo);
            WebClient wc = new WebClient();
            wc.Headers["Content-Type"] = "application/json";
            wc.Encoding = Encoding.UTF8;
            string json = JsonConvert.SerializeObject(copyPay);
            string wxpay_serverip = this.payinfo.wxpay_serverip;
            GLog.WLog("DownloadBill开始");
            string result = wc.UploadString("http://" + wxpay_serverip + ":18916/wxpay/downloadbill", "POST", json);
            GLog.WLog("DownloadBill结束：" + result);
            WxPayReturnInfo returnInfo = JsonConvert.DeserializeObject<WxPayReturnInfo>(result);
            if (returnInfo != null)
            {
                this.RT.return_code = returnInfo.return_code;
                this.RT.return_msg = returnInfo.return_msg;
                this.RT.result_code = returnInfo.result_code;
                this.RT.err_code = returnInfo.err_code;
                this.RT.err_code_des = returnInfo.err_code_des;
                if (!string.IsNullOrEmpty(returnInfo.return_code) && (returnInfo.return_code.Trim().ToUpper() == "SUCCESS"))
                {
                    if (!string.IsNullOrEmpty(returnInfo.result_code) && (returnInfo.result_code.Trim().ToUpper() == "SUCCESS"))
                    {
                        this.RT.downloadbill_rst = returnInfo.downloadbill_rst;
                        this._isCancel = false;
                        this.EnvExit();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the cancel image, the close icon ignores isBusy and exits with the current
        /// _isCancel, which is true unless a trade has succeeded.
        /// </summary>
        private void picClose_Click(object sender, EventArgs e)
        {
            this.EnvExit();
        }

        /// <summary>
        /// 401 pixels (0x191) shows the keypad, which runs from y 182 to 394. The form moves up 60
        /// to stay on screen, and the button is disabled so the move can't repeat.
        /// </summary>
        private void picKB_Click(object sender, EventArgs e)
        {
            this.Height = 0x191;
            this.Top -= 60;
            this.picKB.Enabled = false;
        }

        /// <summary>
        /// The timer is paused so the settings dialog stays in front. The icon and
        /// GParam.EnableVoice are reloaded from the ini file when it closes.
        /// </summary>
        private void pbxVoice_Click(object sender, EventArgs e)
        {
            try
            {
                this.TopMost = false;
                this.tmrForeWindow.Stop();
                new FrmVoiceSelect().ShowDialog();
                this.TopMost = true;
                this.tmrForeWindow.Start();
                this.LoadEnableVoiceImg();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only the exact value "1" turns voice on; a missing key reads as "0". The flag set here
        /// decides whether BarCodePay speaks.
        /// </summary>
        private void LoadEnableVoiceImg()
        {
            try
            {
                string enableVoice = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "EnableVoice", "0", GParam.ZalreNoOtherIniFname);
                if (enableVoice != "1")
                {
                    this.pbxVoice.Image = Properties.Resources.语音关闭_01;
                }
                else
                {
                    this.pbxVoice.Image = Properties.Resources.语音打开_02;
                }
                GParam.EnableVoice = enableVoice == "1" ? true : false;
            }
            catch (Exception)
            {
            }
        }

        private void Speech2(string pay_way, string money)
        {
            try
            {
                // An unknown pay_way keeps the same name as "WX".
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
                // Whole amounts lose their decimals: "15.00" becomes "15", while "15.50" stays as
                // it is.
                if (money.Contains(".") && money.EndsWith(".00"))
                {
                    money = decimal.Parse(money).ToString("F0");
                }
                else if (money.Contains(".") && money.EndsWith(".0"))
                {
                    money = decimal.Parse(money).ToString("F0");
                }
                string speechText = payWayName + "到账" + money + "元";
                string playerIndexText = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "PlayerIndex", "-2", GParam.ZalreNoOtherIniFname);
                int playerIndex = -2;
                // int.TryParse sets 0 when parsing fails, so a non-numeric PlayerIndex such as
                // "abc" still launches the player. A missing key gives -2, and nothing is played.
                int.TryParse(playerIndexText, out playerIndex);
                if (playerIndex >= 0)
                {
                    string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                    // The player executable next to the assembly receives the text and the index
                    // as two quoted arguments. It runs without a window and is not waited for.
                    string fileName = System.IO.Path.Combine(path, "JalvinoVoicePlay.exe");
                    StringBuilder builder = new StringBuilder();
                    builder.Append(" \"");
                    builder.Append(speechText);
                    builder.Append("\" \"");
                    builder.Append(playerIndexText);
                    builder.Append("\"");
                    ProcessStartInfo psi = new ProcessStartInfo(fileName, builder.ToString()) {
                        CreateNoWindow = true,
                        UseShellExecute = false
                    };
                    Process process = new Process {
                        StartInfo = psi
                    };
                    process.Start();
                }
            }
            catch (Exception exception)
            {
                GLog.WLog("Speech2 ex:" + exception.Message);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Every installed SAPI voice token is fetched, so if speech
        /// is missing or broken the exception hides the voice button.
        /// </summary>
        private void CheckVoice(object obj)
        {
            try
            {
                SpVoiceClass voice = new SpVoiceClass();
                ISpeechObjectTokens voices = voice.GetVoices(string.Empty, string.Empty);
                if (voices != null)
                {
                    int count = voices.Count;
                    for (int i = 0; i < count; i++)
                    {
                        voices.Item(i);
                    }
                }
            }
            catch (Exception exception)
            {
                this.HideVoice();
                GLog.WLog(MU.GED(exception));
            }
        }

        /// <summary>
        /// Marshals to the UI thread with Invoke when called from CheckVoice's worker thread.
        /// Errors are ignored, for example when the form is already gone.
        /// </summary>
        private void HideVoice()
        {
            MethodInvoker method = null;
            try
            {
                if (base.InvokeRequired)
                {
                    if (method == null)
                    {
                        method = delegate {
                            this.pbxVoice.Visible = false;
                        };
                    }
                    base.Invoke(method);
                }
                else
                {
                    this.pbxVoice.Visible = false;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
