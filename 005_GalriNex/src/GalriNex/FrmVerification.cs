/*
 * Shows a grid of recent orders read from local history files and lets the operator query one of
 * them, or a scanned order number, through a modal FrmWaitEvmetor, then writes the outcome into
 * the shared PayReturnToProduct object. The form loads history in Load, pulls itself to the front
 * in Shown and starts a background request whose reply decides whether the scan button appears.
 * Every finishing path goes through EnvExit, which turns _isCancel into RT.tradeflag, fills any RT
 * fields still empty from payinfo or the static pay-way value, and closes the form. The
 * PayClientOperType set in GParam by each action is copied into RT on exit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AliV2CR;
using Newtonsoft.Json;
using ZalreNo;

namespace GalriNex
{
    public partial class FrmVerification : Form
    {
        /// <summary>
        /// Static, so the pay way kept by one instance stays visible to later instances until
        /// overwritten; EnvExit copies it into RT only when RT.mobile_pay_way is still empty.
        /// </summary>
        public static string _EvmetorMobilePayWay = "";
        /// <summary>
        /// Set only around the body of btnOk_Click; while true, Escape and pbxCancel_Click do not
        /// cancel the form.
        /// </summary>
        bool isBusy = false;
        ZalreNoInfo payinfo = null;
        PayReturnToProduct RT = null;
        public decimal ReturnMoney
        {
            get
            {
                return _returnMoney;
            }
        }
        private decimal _returnMoney = 0;
        /// <summary>
        /// Ceiling for a manually entered amount, cached once in the constructor from the incoming
        /// total_amount and compared against the entered amount in btnOk_Click.
        /// </summary>
        private decimal _cachedTotAmt = 0;
        /// <summary>
        /// Second copy of the order passed to each FrmWaitEvmetor alongside the main object; it is
        /// rebuilt from the order just before every query so it holds that query's values.
        /// </summary>
        private ZalreNoInfo _copyPay = new ZalreNoInfo();

        /// <summary>
        /// Starts true, so any exit that does not first set it to false, such as the close picture
        /// or Escape, reports tradeflag 0 to the caller.
        /// </summary>
        public bool _isCancel = true;//在核销过程中，指真正进入调用payClient进行取消。可能进入到FrmVerification后发现无功能键－取消在进行。在标准或传统模式下使用

        public FrmVerification(ZalreNoInfo payin, PayReturnToProduct rtin)
        {
            InitializeComponent();
            this.payinfo = payin;
            this.RT = rtin;

            try
            {
                GLog.WLog("开始 -----------------------------");
                // All working files are resolved against the folder holding the executing
                // assembly, not the current directory, so the paths stay stable however the host
                // process was started.
                string curAppFullPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                GParam.InputIniFullName = Path.Combine(curAppFullPath, GParam.InputIniName);
                GParam.ResultIniFullName = Path.Combine(curAppFullPath, GParam.ResultIniName);
                GParam.InputTXTFullName = Path.Combine(curAppFullPath, GParam.InputTXTName);
                GParam.ZalreNoLastQueryOrderIniFname = Path.Combine(curAppFullPath, GParam.ZalreNoLastQueryOrderIni);

                GParam.InputXmlFullName = Path.Combine(curAppFullPath, GParam.InputXmlName);
                // Only the string "1" turns on manual-amount mode; in that mode the original
                // amount, parsed with TryDec, becomes the upper limit for a pay.
                if ("1" == payinfo.IsManualAmt)
                {
                    _cachedTotAmt = payinfo.total_amount.TryDec();
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("FrmMain  " + ex.Message);
            }
        }

        string lblChkRstInitMsg = "上下键选择，回车或点击核销键(F3)。按F4后输入单号，按F5检索订单（可模糊查询）。F1返回支付。";
        /// <summary>
        /// Any exception here shows the message and closes the form before it is displayed, leaving
        /// RT untouched because EnvExit is not called.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // With auto-generation off, only the designer columns appear, each bound by
                // DataPropertyName to the matching DataTable column built in LoadHistoryOrder.
                dgvMain.AutoGenerateColumns = false;
                lblChkRst.Text = lblChkRstInitMsg;
                LoadHistoryOrder();
                lblVer.Text = PayMain.GetAppVer();
                // Stored globally because btnOk_Click reads GParam.interface_type, not payinfo, to
                // choose between pay and refund.
                GParam.interface_type = payinfo.interface_type;

                if (payinfo.EnableQueryOrderBtn != 1)
                {
                    btnGoQueryOrder.Visible = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                this.Close();
            }
        }

        private void FrmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                // The form is made topmost and brought to the foreground by finding its own window
                // through its title, then the grid takes focus so arrow keys and Enter act on rows
                // at once.
                TopMost = true;
                IntPtr AliWin1 = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(AliWin1);
                dgvMain.Focus();
                // The background request runs off the UI thread; only its completion handler
                // touches controls.
                bwShowScanBtn.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                GLog.WLog("FrmMain_Shown:" + ex.Message);
            }
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            EnvExit();
        }

        /// <summary>
        /// Always closes the form from the finally block, even when filling RT throws; in that case
        /// the error is logged and shown before closing.
        /// </summary>
        public void EnvExit()
        {
            try
            {
                if (_isCancel)
                {
                    GLog.WLog("tradeflag：0");
                    RT.tradeflag = 0;//代表失败
                }
                else
                {
                    GLog.WLog("tradeflag：1");
                    RT.tradeflag = 1;//成功
                }

                //其他返回值
                //out_trade_no
                if (string.IsNullOrEmpty(RT.out_trade_no) && (!string.IsNullOrEmpty(payinfo.out_trade_no)))
                {
                    RT.out_trade_no = payinfo.out_trade_no;
                }

                // Reports the last action type: Common after btnOk_Click, QueryOrder after a grid
                // check or a scan.
                RT.PayClientOperType = GParam._curPayCliOperType;
                if (string.IsNullOrEmpty(RT.mobile_pay_way) && (!string.IsNullOrEmpty(_EvmetorMobilePayWay)))
                {
                    RT.mobile_pay_way = _EvmetorMobilePayWay;
                }

                if (string.IsNullOrEmpty(RT.OrgTradeTime) && (!string.IsNullOrEmpty(payinfo.OrgTradeTime)))
                {
                    RT.OrgTradeTime = payinfo.OrgTradeTime;
                }
            }
            catch (Exception ex)
            {
                string msgExit = "EnvExit时异常：" + ex.Message + "请手动删除文件：" + GParam.ResultIniFullName;
                GLog.WLog(msgExit);
                MU.ShowOK_top(msgExit);
            }
            finally
            {
                GLog.WLog("程序退出");
                this.Close();
            }
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control: Enter checks
        /// the selected row or runs the search, F1 and F2 need EnableQueryOrderBtn equal to 1, F3
        /// checks, F4 jumps to the search box, F5 searches and F6 scans only once the scan button
        /// is visible.
        /// </summary>
        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    if (dgvMain.Focused)
                    {
                        CheckOder();
                        // The grid still has focus only when the check did not end the form; the
                        // queued Up offsets the grid's own Enter handling, which moves to the next
                        // row, so the selection stays on the row just checked. On the last row the
                        // grid cannot move down, so no Up is sent.
                        if (dgvMain.Focused)
                        {
                            if (dgvMain.Rows.Count > 0)
                            {
                                if (dgvMain.CurrentRow.Index != dgvMain.Rows.Count - 1)
                                {
                                    SendKeys.Send("{Up}");
                                }

                            }
                        }
                    }
                    else if (txtQueryHisOrder.Focused)
                    {
                        btnQueryHisOrder_Click(sender, e);
                    }
                    break;
                case Keys.Escape:
                    GLog.WLog("核销窗口ESC被按下");
                    if (!isBusy)
                    {
                        btnEsc_Click(sender, e);
                    }
                    break;
                case Keys.F2:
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
                case Keys.F3:
                    btnCheckOrder_Click(null, null);
                    break;
                case Keys.F4:
                    txtQueryHisOrder.Focus();
                    if (!string.IsNullOrEmpty(txtQueryHisOrder.Text))
                    {
                        txtQueryHisOrder.SelectAll();
                    }
                    break;
                case Keys.Up:
                case Keys.Down:
                    // Arrow keys typed in the search box hand focus back to the grid so row
                    // selection continues from the keyboard.
                    if (txtQueryHisOrder.Focused)
                    {
                        dgvMain.Focus();
                    }
                    break;
                case Keys.F5:
                    btnQueryHisOrder_Click(sender, e);
                    break;
                case Keys.F6:
                    if (btnScanOutTradeNo.Visible)
                    {
                        btnScanOutTradeNo_Click(sender, e);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Forces the failure flag and a Cancel result before the shared exit path, regardless of
        /// any earlier success flag.
        /// </summary>
        protected virtual void btnEsc_Click(object sender, EventArgs e)
        {
            _isCancel = true;
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            EnvExit();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            isBusy = true;
            GParam._curPayCliOperType = PayClientOperType.Common;
            GParam.isLastOrderQuery = false;
            string outTradeNo = "";
            bool isBarCodePay = true;
            // interface_type 1 selects the refund path; every other value is treated as a barcode
            // pay.
            if (GParam.interface_type == 1)
            {
                isBarCodePay = false;
            }

            string autoCode = "";
            // A barcode pay needs a non-empty auth code, and the code decides the pay way stored
            // on both the static field and payinfo.
            if (isBarCodePay && string.IsNullOrEmpty(autoCode))
            {
                isBusy = false;
                return;
            }

            if (!string.IsNullOrEmpty(autoCode))
            {
                _EvmetorMobilePayWay = ZalreNoUtil.MobilePayWay(autoCode);
                payinfo.pay_way = _EvmetorMobilePayWay;
            }

            // When the caller gave no original trade time, the local clock time at this point
            // becomes it, in "yyyy-MM-dd HH:mm:ss" form.
            if (string.IsNullOrEmpty(payinfo.OrgTradeTime))
            {
                payinfo.OrgTradeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            //补号或余额查询
            decimal totaMoney = 0.0M;
            // Amount sign rules: a pay needs a positive amount and a refund a negative one, so
            // zero is rejected on both paths.
            if (isBarCodePay && totaMoney <= 0)
            {
                isBusy = false;
                return;
            }

            if (!isBarCodePay && totaMoney >= 0)
            {
                isBusy = false;
                return;
            }

            // In manual-amount mode a pay above the cached original amount is refused; for example
            // with 50.00 cached, 60.00 returns here while 30.00 continues and is written back as
            // "30.00".
            if ("1" == payinfo.IsManualAmt)
            {
                if (isBarCodePay && totaMoney > _cachedTotAmt)
                {
                    isBusy = false;
                    return;
                }
                payinfo.total_amount = totaMoney.ToString("F2");
            }

            try
            {
                // The generated number is stored as out_trade_no for a pay and as out_request_no
                // for a refund, so a refund keeps the original out_trade_no.
                outTradeNo = ZalreNoUtil.MakeOutTradeNo(payinfo);

                payinfo.auth_code = autoCode;

                if (isBarCodePay)
                {
                    payinfo.out_trade_no = outTradeNo;
                }
                else
                {
                    payinfo.out_request_no = outTradeNo;
                }

                //经过上面赋值 ，复制出的对象 才是有效的
                _copyPay = ZalreNoUtil.MakeModel(payinfo);

                if (isBarCodePay)
                {
                    this.BarCodePay(payinfo, _copyPay);
                }
                else
                {
                    this.BarCodeReturn(payinfo, _copyPay);
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("btnok:" + ex.Message);
                MU.ShowOK_top(ex.Message);
            }
            finally
            {
                isBusy = false;
            }
        }

        /// <summary>
        /// Builds a number from the first eight characters of softdog_id (eight zeros when blank or
        /// whitespace), then branch_no, flow_no and GParam.RandomNoLen random digits. For example
        /// softdog_id "1234567890", branch "01", flow "A7" and length 3 give "123456780 1A7"
        /// without the space plus three digits; rd.Next(9) yields only digits 0 through 8.
        /// </summary>
        public string MakeOutTradeNo()
        {
            Random rd = new Random();
            string sid = payinfo.softdog_id;
            if (string.IsNullOrEmpty(sid) || string.IsNullOrEmpty(sid.Trim()))
            {
                sid = "00000000";
            }
            if (sid.Length > 8)
            {
                sid = sid.Substring(0, 8);
            }
            string fNo = payinfo.flow_no;
            string rdstr = string.Empty;
            for (int i = 1; i <= GParam.RandomNoLen; i++)
            {
                rdstr = rdstr + rd.Next(9);
            }
            string or = sid + payinfo.branch_no + fNo + rdstr;

            return or;
        }

        /// <summary>
        /// Runs the pay through a modal wait window; success and a manual cancel both end this
        /// form, any other status leaves it open so the operator can retry.
        /// </summary>
        public void BarCodePay(ZalreNoInfo payinfo, ZalreNoInfo copyPay)
        {
            try
            {
                if (!string.IsNullOrEmpty(payinfo.out_trade_no))
                {
                    GLog.WLog(" 商户单号：" + payinfo.out_trade_no);
                }
                // This form gives up topmost while the wait window is shown so the wait window can
                // stay above it, then takes topmost and the foreground back afterwards.
                TopMost = false;
                FrmWaitEvmetor frmWait = new FrmWaitEvmetor(payinfo, _copyPay, MyTradeType.pay, RT);
                frmWait.TopMost = true;
                frmWait.ShowDialog();
                TopMost = true;
                GLog.WLog("重新顶置本窗口");
                IntPtr AliWin = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(AliWin);

                if (frmWait.trade_status == ZalreNoTradeStatus.TRADE_SUCCESS)
                {
                    _isCancel = false;
                    EnvExit();
                }
                else
                {
                    if (frmWait.ManualCancel)
                    {
                        _isCancel = true;
                        EnvExit();
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("barcodepay:" + ex.Message);
            }

        }

        /// <summary>
        /// Unlike BarCodePay, every status other than success ends the form as a failure, so a
        /// refund is never retried from this window.
        /// </summary>
        public void BarCodeReturn(ZalreNoInfo payinfo, ZalreNoInfo copyPay)
        {
            try
            {
                if (!string.IsNullOrEmpty(payinfo.out_request_no))
                {
                    GLog.WLog("商户退款单号：" + payinfo.out_request_no);
                }
                if (!string.IsNullOrEmpty(payinfo.out_trade_no))
                {
                    GLog.WLog(" out_trade_no：" + payinfo.out_trade_no);
                }
                TopMost = false;
                FrmWaitEvmetor frmWait = new FrmWaitEvmetor(payinfo, _copyPay, MyTradeType.refund, RT);
                frmWait.TopMost = true;
                frmWait.ShowDialog();
                TopMost = true;
                if (frmWait.trade_status == ZalreNoTradeStatus.TRADE_SUCCESS)
                {
                    _isCancel = false;
                    EnvExit();
                }
                else
                {
                    _isCancel = true;
                    EnvExit();
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("barcodereturn:" + ex.Message);
            }

        }

        /// <summary>
        /// Reloading reapplies the unfiltered history, since a new DataTable replaces the one
        /// carrying the search filter.
        /// </summary>
        private void btnGoQueryOrder_Click(object sender, EventArgs e)
        {
            btnGoQueryOrder.Visible = false;
            lblChkRst.Text = this.lblChkRstInitMsg;
            LoadHistoryOrder();
            dgvMain.Focus();
        }

        /// <summary>
        /// Reads today's and yesterday's history files, with dates taken in UTC+8, from a
        /// ZalreNoHistoryOrder folder beside the assembly and from one two levels above it. At
        /// 17:00 UTC the UTC+8 clock already shows 01:00 of the next day, so "today" names that
        /// next day's file. The four lists are appended in the order local today, local yesterday,
        /// upper today, upper yesterday, then the grid is sorted newest first by order time; rows
        /// in both folders appear twice.
        /// </summary>
        private void LoadHistoryOrder()
        {
            try
            {
                //手工核销前加载
                DateTime dtnow = DateTime.UtcNow.AddHours(8);
                DateTime dt_1 = DateTime.UtcNow.AddHours(8).AddDays(-1);

                string ToBackupDiskFolder = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string iniFolder = Path.Combine(ToBackupDiskFolder, "ZalreNoHistoryOrder");
                string today = "ZalreNoHistoryOrder_" + dtnow.ToString("yyyy-MM-dd") + ".txt";
                string yesterday = "ZalreNoHistoryOrder_" + dt_1.ToString("yyyy-MM-dd") + ".txt";
                string fullFile_today = Path.Combine(iniFolder, today);
                string fullFile_yeday = Path.Combine(iniFolder, yesterday);

                DirectoryInfo root = new DirectoryInfo(Path.Combine(ToBackupDiskFolder, @"..\..\"));
                string t_backToll = root.FullName;
                string t_iniFolder = Path.Combine(t_backToll, "ZalreNoHistoryOrder");
                string t_fullFile_today = Path.Combine(t_iniFolder, today);
                string t_fullFile_yeday = Path.Combine(t_iniFolder, yesterday);

                List<ZalreNo.history_order> model_1 = new List<ZalreNo.history_order>();
                List<ZalreNo.history_order> model_2 = new List<ZalreNo.history_order>();
                List<ZalreNo.history_order> model_3 = new List<ZalreNo.history_order>();
                List<ZalreNo.history_order> model_4 = new List<ZalreNo.history_order>();

                model_1 = LoadHistoryOrder3(fullFile_today);
                model_2 = LoadHistoryOrder3(fullFile_yeday);
                model_3 = LoadHistoryOrder3(t_fullFile_today);
                model_4 = LoadHistoryOrder3(t_fullFile_yeday);

                if (model_2 != null && model_2.Count > 0)
                {
                    model_1.AddRange(model_2);
                }
                if (model_3 != null && model_3.Count > 0)
                {
                    model_1.AddRange(model_3);
                }
                if (model_4 != null && model_4.Count > 0)
                {
                    model_1.AddRange(model_4);
                }

                dgvMain.DataSource = model_1.ToDataTable();
                // Sorting by the bound column reorders the DataTable's default view, which the
                // search filter also sets later.
                dgvMain.Sort(dgvMain.Columns["col_order_time"], System.ComponentModel.ListSortDirection.Descending);
            }
            catch (Exception ex)
            {
                GLog.WLog("LoadHistoryOrder ex:" + ex.Message);
            }
        }

        /// <summary>
        /// Closes with Cancel without calling EnvExit, so RT.tradeflag and the other return fields
        /// are left as they were.
        /// </summary>
        private void btnGoPay_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void btnCheckOrder_Click(object sender, EventArgs e)
        {
            CheckOder();
        }

        /// <summary>
        /// Queries the selected history row through a modal wait window. Success fills any empty
        /// return fields, reports success and ends the form; other results stay open and show the
        /// wait window's message, unless the wait window was cancelled by hand.
        /// </summary>
        private void CheckOder()
        {
            GParam._curPayCliOperType = PayClientOperType.QueryOrder;
            try
            {
                // An empty grid only shows a message; CurrentRow would be null below.
                if (dgvMain.Rows.Count < 1)
                {
                    lblChkRst.Visible = true;
                    lblChkRst.Text = "无任何记录！";
                    return;
                }
                // The query works on a shallow copy so the row's values do not overwrite payinfo
                // unless the query succeeds.
                ZalreNoInfo copyPay = payinfo.ShallowCopy();

                copyPay.evmetor_is_checkorder = "1";
                copyPay.out_trade_no = dgvMain.CurrentRow.Cells["col_out_trade_no"].Value.ToString().Trim();
                // A cell that does not parse as a time falls back to the current time, so the
                // query still gets a value in "yyyy-MM-dd HH:mm:ss" form.
                copyPay.OrgTradeTime = dgvMain.CurrentRow.Cells["col_order_time"].Value.TryDateTime(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
                copyPay.total_amount = dgvMain.CurrentRow.Cells["col_total_amount"].Value.ToString().Trim();
                _EvmetorMobilePayWay = dgvMain.CurrentRow.Cells["col_pay_way"].Value.ToString().Trim();
                copyPay.pay_way = _EvmetorMobilePayWay;
                string interfacetype = dgvMain.CurrentRow.Cells["col_interface_type"].Value.ToString().Trim();
                // The row's order number is checked after trimming, so a number made only of
                // spaces is refused here.
                if (string.IsNullOrEmpty(copyPay.out_trade_no))
                {
                    lblChkRst.Visible = true;
                    lblChkRst.Text = "商户单号不能为空！";
                    return;
                }
                GLog.WLog(string.Format("手工核销，商户单号：{0}", copyPay.out_trade_no ?? ""));
                //经过上面赋值 ，复制出的对象 才是有效的
                _copyPay = copyPay.ShallowCopy();
                TopMost = false;
                FrmWaitEvmetor frmWait = new FrmWaitEvmetor(copyPay, _copyPay, MyTradeType.payquery, RT);
                frmWait.TopMost = true;
                frmWait.QueryThenCloseWin = true;
                frmWait.ShowDialog();
                TopMost = true;
                if (frmWait.trade_status == ZalreNoTradeStatus.TRADE_SUCCESS)
                {
                    // Only payinfo is updated; EnvExit then copies these values into RT because
                    // the same RT fields are empty there too.
                    if (string.IsNullOrEmpty(RT.out_trade_no))
                    {
                        payinfo.out_trade_no = copyPay.out_trade_no;
                    }
                    if (string.IsNullOrEmpty(RT.OrgTradeTime))
                    {
                        payinfo.OrgTradeTime = copyPay.OrgTradeTime;
                    }

                    RT.code = ZalreNoReturnCode.SUCCESS.ToString();
                    _isCancel = false;
                    EnvExit();
                    // Set after EnvExit so the result seen by the caller of ShowDialog is OK.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    if (!string.IsNullOrEmpty(frmWait.LabelReturnMsg))
                    {
                        lblChkRst.Visible = true;
                        lblChkRst.Text = frmWait.LabelReturnMsg;
                        lblChkRst.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
                        lblScanTip.Visible = false;
                    }
                    // For interface type "2", an unpaid result replaces the wait window's message
                    // with a fixed text saying the customer has not finished paying.
                    if (frmWait.trade_status == ZalreNoTradeStatus.NOTPAY && interfacetype == "2")
                    {
                        lblChkRst.Text = "支付失败，顾客还未完成付款！";
                    }
                    if (frmWait.ManualCancel)
                    {
                        _isCancel = true;
                        EnvExit();
                    }
                }
            }
            catch (Exception ex)
            {
                lblChkRst.Visible = true;
                lblChkRst.Text = ex.Message;
            }
        }

        /// <summary>
        /// An empty box reloads every file; otherwise the current table's view is filtered with a
        /// substring match on order number, amount or trade number.
        /// </summary>
        private void btnQueryHisOrder_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtQueryHisOrder.Text))
            {
                LoadHistoryOrder();
            }
            else
            {
                try
                {
                    DataTable dt = ((DataTable)dgvMain.DataSource);
                    // Single quotes in the typed text are doubled so they stay inside the
                    // RowFilter string literal; "12'3" becomes '%12''3%'.
                    string filter = string.Format(@" out_trade_no LIKE '%{0}%' OR total_amount LIKE '%{0}%' OR trade_no LIKE '%{0}%'", txtQueryHisOrder.Text.Replace("'", "''"));
                    dt.DefaultView.RowFilter = filter;
                }
                catch (Exception ex)
                {
                    GLog.WLog("btnQueryHisOrder_Click ex:" + ex.Message);
                }
            }
            dgvMain.Focus();
        }

        private void FrmMain_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Returns an empty list when the file is missing, empty, whitespace only or unreadable,
        /// and on malformed JSON, so the caller can merge the four results without special cases
        /// for those.
        /// </summary>
        private List<ZalreNo.history_order> LoadHistoryOrder3(string fullName)
        {
            List<ZalreNo.history_order> modelReturn = new List<ZalreNo.history_order>();
            try
            {
                if (File.Exists(fullName))
                {
                    string c_f_str = "";
                    // Opened read-only and read whole before parsing, so the file is released
                    // before deserialization starts.
                    using (FileStream fs = new FileStream(fullName, FileMode.Open, FileAccess.Read))
                    {
                        using (StreamReader streamReader = new StreamReader(fs))
                        {
                            c_f_str = streamReader.ReadToEnd();
                        }
                    }
                    if (!string.IsNullOrEmpty(c_f_str) && !string.IsNullOrEmpty(c_f_str.Trim()))
                    {
                        try
                        {
                            modelReturn = JsonConvert.DeserializeObject<List<ZalreNo.history_order>>(c_f_str);
                        }
                        catch (Exception exDes)
                        {
                            GLog.WLog("LoadHistoryOrder3 exDes:" + exDes.Message);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("LoadHistoryOrder3 ex:" + ex.Message);
            }
            return modelReturn;
        }

        /// <summary>
        /// Same guard as the Escape key: while busy the cancel request is only logged.
        /// </summary>
        private void pbxCancel_Click(object sender, EventArgs e)
        {
            GLog.WLog("主窗口'取消'被按下");
            if (!isBusy)
            {
                GLog.WLog("主窗口isBusy pass");
                btnEsc_Click(sender, e);
            }
        }

        /// <summary>
        /// Pulls this window back to the foreground on each tick; failures are ignored so a missing
        /// window never stops the timer.
        /// </summary>
        private void tmrForeWindow_Tick(object sender, EventArgs e)
        {
            try
            {
                IntPtr AliWin1 = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(AliWin1);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Stopping the timer here keeps ticks from firing against a form that is closing.
        /// </summary>
        private void FrmVerification_FormClosing(object sender, FormClosingEventArgs e)
        {
            tmrForeWindow.Stop();
        }

        /// <summary>
        /// Guards against a second scan dialog opening while the first scan, or the query that
        /// follows it, is still running; reset in the finally block.
        /// </summary>
        private bool _isbtnScanBusy;
        private void btnScanOutTradeNo_Click(object sender, EventArgs e)
        {
            try
            {
                if (_isbtnScanBusy)
                {
                    return;
                }
                _isbtnScanBusy = true;
                // Foreground pulling and topmost are switched off so the scan dialog can take
                // input; topmost comes back in the finally block.
                tmrForeWindow.Stop();
                TopMost = false;
                FrmScanOutTradeNo frmS = new FrmScanOutTradeNo();
                frmS.ShowDialog();

                if (frmS.DialogResult == DialogResult.OK && (!string.IsNullOrEmpty(frmS.OutTradeNo)))
                {
                    GParam._curPayCliOperType = PayClientOperType.QueryOrder;
                    // Reading the map reply is safe in practice only because the scan button and
                    // F6 become available after the background reply has set phone_orderno_map.
                    string nowStr = _OrderNoMapRsp.server_now;
                    // TradeDate "Y" moves the server time back one day at the same clock time, so
                    // a scan of an earlier day's order is queried with that day's date; server
                    // time "…10:00:00" becomes the day before at 10:00:00.
                    if (frmS.TradeDate == "Y")
                    {
                        DateTime nowDate = DateTime.Parse(_OrderNoMapRsp.server_now);
                        nowDate = nowDate.AddDays(-1);
                        nowStr = nowDate.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    ZalreNoInfo copyPay = payinfo.ShallowCopy();

                    copyPay.evmetor_is_checkorder = "Y";
                    // The server reply decides which number the scanned code is: when the map
                    // names trade_no it fills trade_no, otherwise out_trade_no.
                    if (_OrderNoMapRsp.phone_orderno_map == PhoneOrderNoMap.trade_no.ToString())
                    {
                        copyPay.trade_no = frmS.OutTradeNo;
                    }
                    else
                    {
                        copyPay.out_trade_no = frmS.OutTradeNo;
                    }
                    copyPay.OrgTradeTime = nowStr;
                    // A scanned order has no row amount, so the amount passed in by the caller is
                    // used.
                    copyPay.total_amount = payinfo.total_amount;
                    _EvmetorMobilePayWay = frmS.PayWay;
                    copyPay.pay_way = _EvmetorMobilePayWay;
                    string interfacetype = "0";
                    // At least one of the two numbers must be present before querying.
                    if (string.IsNullOrEmpty(copyPay.out_trade_no) && string.IsNullOrEmpty(copyPay.trade_no))
                    {
                        lblChkRst.Visible = true;
                        lblChkRst.Text = "out_trade_no,trade_no不能同时为空！";
                        return;
                    }
                    GLog.WLog(string.Format("手工核销，商户单号：{0} ,交易单号：{1}", copyPay.out_trade_no ?? "", copyPay.trade_no ?? ""));
                    _copyPay = copyPay.ShallowCopy();
                    FrmWaitEvmetor frmWait = new FrmWaitEvmetor(copyPay, _copyPay, MyTradeType.payquery, RT);
                    frmWait.TopMost = true;
                    frmWait.QueryThenCloseWin = true;
                    //不缓存的界面，如果调用者顶置，界面也要跟着顶置
                    frmWait.ShowDialog();
                    // Success is handled as in CheckOder: empty return fields are filled through
                    // payinfo, success is reported and the form ends.
                    if (frmWait.trade_status == ZalreNoTradeStatus.TRADE_SUCCESS)
                    {
                        if (string.IsNullOrEmpty(RT.out_trade_no))
                        {
                            payinfo.out_trade_no = copyPay.out_trade_no;
                        }
                        if (string.IsNullOrEmpty(RT.OrgTradeTime))
                        {
                            payinfo.OrgTradeTime = copyPay.OrgTradeTime;
                        }
                        RT.code = ZalreNoReturnCode.SUCCESS.ToString();
                        _isCancel = false;
                        EnvExit();
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(frmWait.LabelReturnMsg))
                        {
                            lblChkRst.Visible = true;
                            lblChkRst.Text = frmWait.LabelReturnMsg;
                            lblChkRst.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
                            lblScanTip.Visible = false;
                        }
                        if (frmWait.trade_status == ZalreNoTradeStatus.NOTPAY && interfacetype == "2")
                        {
                            lblChkRst.Text = "支付失败，顾客还未完成付款！";
                        }
                        if (frmWait.ManualCancel)
                        {
                            _isCancel = true;
                            EnvExit();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lblChkRst.Text = ex.Message;
            }
            finally
            {
                _isbtnScanBusy = false;
                TopMost = true;
            }
        }

        /// <summary>
        /// 输入框，控制label are visible,textbox enable
        /// </summary>
        private void ShowScanOutTradeNo()
        {
            lblScanTip.Visible = true;
            btnScanOutTradeNo.Visible = true;
        }

        #region 通讯延时调整相关OrderNoMap

        /// <summary>
        /// Starts as an empty reply, so scan code that reads it before the background request
        /// finishes sees empty fields rather than null.
        /// </summary>
        private OrderNoMapRsp _OrderNoMapRsp = new OrderNoMapRsp();

        /// <summary>
        /// Posts the pay id, a UTC+8 request time and a 32-character hex nonce as JSON to the
        /// order-map address built from GParam protocol and host. The elapsed time is logged and
        /// calls taking 6 seconds or more get an extra log line. Any failure leaves the previous
        /// reply in place and the scan button hidden.
        /// </summary>
        private void bwShowScanBtn_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                OrderNoMapReq modelReq = new OrderNoMapReq();
                modelReq.evmetor_pay_id = payinfo.evmetor_pay_id;
                modelReq.request_time = DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss");
                modelReq.nonce_str = Guid.NewGuid().ToString("N");
                string p = JsonConvert.SerializeObject(modelReq);
                string protocal = GParam.v2_protocol;
                string host = GParam.map_domain_name;
                const string uri = "/zalreno/OrderNoMap";
                string url = protocal + "://" + host + uri;
                GLog.WLog("OrderNoMapRsp开始");
                DateTime ts = DateTime.Now;
                string s = MU.HttpReq(url, p, 30);
                double diss_tot_se = (DateTime.Now - ts).TotalSeconds;
                string aff = " 耗时：" + diss_tot_se.ToString("N2") + "秒";
                GLog.WLog("OrderNoMapRsp结束：" + aff + " 。" + s);
                if (diss_tot_se >= 6)
                {
                    GLog.WLog("通讯耗时超过6秒" + aff);
                }
                _OrderNoMapRsp = JsonConvert.DeserializeObject<OrderNoMapRsp>(s);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs on the UI thread; the scan tip and button are shown only when the reply names a map
        /// other than "none", and a null or empty map keeps them hidden.
        /// </summary>
        private void bwShowScanBtn_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_OrderNoMapRsp != null && !string.IsNullOrEmpty(_OrderNoMapRsp.phone_orderno_map))
            {
                if (_OrderNoMapRsp.phone_orderno_map != PhoneOrderNoMap.none.ToString())
                {
                    ShowScanOutTradeNo();
                }
            }
        }

        #endregion
    }
}
