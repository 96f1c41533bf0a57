/*
 * Runs a small cashier window that reads a scanned payment code, checks it against the amount in
 * the request, and hands the trade to a modal wait form for a payment or a refund. When that form
 * closes, the outcome goes into the shared response object and the window closes. The request and
 * response come from static holders (parameterless constructor) or from the caller, and GParam
 * carries the file paths and mode flags set here for the other forms to read. On load, interface
 * type 0 works in pay mode and may first offer to resume an unfinished query recorded in an INI
 * file, while type 1 starts a refund at once. Most exits go through EnvExit, which turns _isCancel
 * into tradeflag and fills in empty response fields. A two-second timer keeps pulling the window
 * to the front and is stopped around most modal dialogs.
 */
namespace GalriNex {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Reflection;
	using System.Text;
	using System.Threading;
	using System.Windows.Forms;
	using AliV2CR;
	using Newtonsoft.Json;
	using ZalreNo;
	using SpeechLib;
	using GalriNex.Properties;
	using PublicCtl;

	public class FrmMain : Form {
		/// <summary>
		/// Set true just before a pay or refund starts; Enter, Escape and the cancel picture ignore
		/// input while it is set. Because the wait form is modal, the trade has finished by the
		/// time btnOk_Click returns, which is when the Enter handler clears it again.
		/// </summary>
		private bool isBusy = false;
		/// <summary>
		/// Starts true, so an exit without a confirmed success reports tradeflag 0; only a
		/// trade_status of 0 from a wait form sets it false.
		/// </summary>
		public bool _isCancel = true;
		private ZalreNoInfo payinfo;
		private PayReturnToProduct RT;
		/// <summary>
		/// Receives a shallow copy of payinfo taken in btnOk_Click right before each trade.
		/// </summary>
		private ZalreNoInfo _copyPay = new ZalreNoInfo();
		/// <summary>
		/// Pay-way code taken from the scanned code or from the unfinished-order INI; EnvExit
		/// copies it into the response only when the response has none.
		/// </summary>
		public static string _EvmetorMobilePayWay = "";
		private decimal _returnMoney;
		/// <summary>
		/// Filled only when the request marks the amount as manual ("1").
		/// </summary>
		private decimal _cachedTotAmt;
		private IContainer components;
		private Panel pnlMain;
		private PictureBox pbxCancel;
		private PictureBox picTopLeft;
		private TextBox lblMessage;
		private Panel pnlBarcode;
		private TextBox txtBarCode;
		private PictureBox picClose;
		private Label lblVer;
		private Button btnGoQueryOrder;
		private NumKeyBoard numKeyBoard1;
		private System.Windows.Forms.Timer tmrForeWindow;
		private PictureBox picKB;
		private PictureBox pbxVoice;
		public decimal ReturnMoney { get { return this._returnMoney; } }
		private string lblChkRstInitMsg = "上下键选择，回车或点击核销键(F3)。按F4后输入单号，按F5检索订单（可模糊查询）。F1返回支付。";

		/// <summary>
		/// Takes the request and response from the static holders and resolves the INI, TXT and XML
		/// paths against the executable's folder, so the GParam paths are valid only after this
		/// constructor runs. The window is cut to 127 high, centred on the primary work area and
		/// then moved 150 px right: a 1920-wide area and a 403-wide form give about 758.5, which is
		/// formatted to a whole number before the 150 is added. Any exception is only logged and
		/// the form still opens.
		/// </summary>
		public FrmMain() {
			this.InitializeComponent();
			try {
				this.payinfo = JalvinoPayInput.PayReq;
				this.RT = JalvinoPayOutput.PayRsp;
				GLog.WLog("开始 -----------------------------");
				string appDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
				GParam.InputIniFullName = Path.Combine(appDir, GParam.InputIniName);
				GParam.ResultIniFullName = Path.Combine(appDir, GParam.ResultIniName);
				GParam.InputTXTFullName = Path.Combine(appDir, GParam.InputTXTName);
				GParam.ZalreNoLastQueryOrderIniFname = Path.Combine(appDir, GParam.ZalreNoLastQueryOrderIni);
				GParam.InputXmlFullName = Path.Combine(appDir, GParam.InputXmlName);
				if ("1" == this.payinfo.IsManualAmt) {
					this._cachedTotAmt = SIString.TryDec(this.payinfo.total_amount);
				}
				Height = 127;
				StartPosition = FormStartPosition.Manual;
				Left = int.Parse(((decimal)(Screen.PrimaryScreen.WorkingArea.Width - Width) / 2m).ToString("F0"));
				Top = int.Parse(((decimal)(Screen.PrimaryScreen.WorkingArea.Height - Height) / 2m).ToString("F0"));
				Left += 150;
			} catch (Exception ex) {
				GLog.WLog("FrmMain  " + ex.Message);
			}
		}
		/// <summary>
		/// Uses the caller's request and response and skips both the path setup and the positioning
		/// done by the other constructor.
		/// </summary>
		public FrmMain(ZalreNoInfo payin, PayReturnToProduct rtin) {
			this.InitializeComponent();
			this.payinfo = payin;
			this.RT = rtin;
		}
		private void FrmMain_Load(object sender, EventArgs e) {
			try {
				Random rand = new Random();
				// The random four-digit suffix helps keep the title distinct, and the title is
				// what FindWindow uses here to bring this window to the front.
				Text = Text + " [程序：" + PayMain.GetAppVer() + "]" + rand.Next(1111, 9999);
				GLog.WLog("FrmMain_Load   this.Text:" + Text);
				txtBarCode.Focus();
				LoadEnableVoiceImg();
				// CA setup runs on a pool thread so loading does not wait for it.
				ThreadPool.QueueUserWorkItem(new WaitCallback(MU.CheckAndSetupCA));
				lblVer.Text = PayMain.GetAppVer();
				GParam.interface_type = payinfo.interface_type;
				if (payinfo.EnableQueryOrderBtn == 1) { btnGoQueryOrder.Visible = true; } else { btnGoQueryOrder.Visible = false; }
				if (0 == GParam.interface_type) {
					// With auto-enter, the code from the request is used as the scanned code and
					// submitted at once, and the unfinished-order check is skipped.
					if ("1" == payinfo.BarcodeAutoEnter) {
						txtBarCode.Text = payinfo.auth_code;
						btnOk_Click(null, null);
						isBusy = false;
						return;
					}
					if (File.Exists(GParam.ZalreNoLastQueryOrderIniFname)) {	// 查询上次异常单据操作
						string outTradeNo = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "out_trade_no", "", GParam.ZalreNoLastQueryOrderIniFname);
						string flowNo = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "flow_no", "", GParam.ZalreNoLastQueryOrderIniFname);
						string total_amount = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "total_amount", "", GParam.ZalreNoLastQueryOrderIniFname);
						_EvmetorMobilePayWay = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "pay_way", "", GParam.ZalreNoLastQueryOrderIniFname);
						// An INI without a pay way falls back to "ALI".
						if (string.IsNullOrEmpty(_EvmetorMobilePayWay)) {
							_EvmetorMobilePayWay = "ALI";
						}
						this.payinfo.OrgTradeTime = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "OrgTradeTime", "", GParam.ZalreNoLastQueryOrderIniFname);
						if (string.IsNullOrEmpty(this.payinfo.OrgTradeTime)) {
							this.payinfo.OrgTradeTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
						}
						GLog.WLog("有未完成的查询单据:flow_no:" + flowNo + " 金额：" + total_amount);
						// Flow numbers are compared trimmed and case-insensitively, and amounts as
						// decimals, so "10" and "10.00" still count as the same order.
						if (flowNo.Trim().ToLower() == (payinfo.flow_no ?? "").Trim().ToLower() && SIString.TryDec(total_amount) == SIString.TryDec(payinfo.total_amount)) {
							GLog.WLog("当前传入的flow_no和金额与最后的查询单据匹配");
							string msg = string.Format("有一笔未完成的{0}交易，\r\n商户单号{1},流水号{2},金额{3},\r\n是否继续查询交易状态来完成此单？\r\n是：继续查询交易状态，完成此单（建议）。\r\n否：进行新的{0}交易。", GParam._payWayName, outTradeNo, flowNo, total_amount);
							FrmMessageBox MessageBoxForm = new FrmMessageBox(msg, "确定", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
							DialogResult res = MessageBoxForm.ShowDialog();
							GLog.WLog(String.Format("当前对话内容是：\r\n{0} \r\n收银员的选择是：{1}", msg, res.ToString()));
							if (res == DialogResult.Yes) {//核心查询并填写返回内容
								GLog.WLog("转入查询逻辑");
								GParam.isLastOrderQuery = true;//表示是强制查询上次没有完成的订单
								payinfo.out_trade_no = outTradeNo;
								payinfo.pay_way = _EvmetorMobilePayWay;
								// The main window drops TopMost while the modal query form is up,
								// then takes it back and comes to the front.
								TopMost = false;
								FrmWaitEvmetor frm_qry = new FrmWaitEvmetor(this.payinfo, _copyPay, MyTradeType.payquery, RT);
								frm_qry.TopMost = true;
								frm_qry.ShowDialog();
								TopMost = true;
								try {
									IntPtr target = SINativeMethods.FindWindow(null, this.Text);
									SINativeMethods.SetForegroundWindow(target);
								} catch {
								}
								// A trade_status of 0 means the queried order succeeded, so the
								// window exits reporting success.
								if ((int)frm_qry.trade_status == 0) {
									this._isCancel = false;
									this.EnvExit();
									return;
								}
								if (!string.IsNullOrEmpty(frm_qry.LabelReturnMsg)) {
									lblMessage.Visible = true;
									lblMessage.Text = frm_qry.LabelReturnMsg;
								}
								// The message box spans y 109 to 157, so a height of 160 is needed
								// to show it.
								if (Height < 160) {
									Height = 160;
								}
								// If the cashier cancelled inside the query form, the window exits
								// as cancelled; otherwise it stays open for a new scan.
								if (frm_qry.ManualCancel) {
									this._isCancel = true;
									this.EnvExit();
									return;
								}
							}
						} else {
							GLog.WLog(string.Format("传入的flow_no {0}和金额{1}与最后的查询单据对不上，准备删除：", payinfo.flow_no ?? "", payinfo.total_amount ?? "") + GParam.ZalreNoLastQueryOrderIniFname);
							// Deleting the record on a mismatch stops the resume prompt from
							// coming back for unrelated orders.
							File.Delete(GParam.ZalreNoLastQueryOrderIniFname);
						}
					}
				} else if (1 == GParam.interface_type) {
					// Refund mode needs no scan: the box is disabled and the refund starts
					// straight away with its empty text.
					txtBarCode.Enabled = false;
					btnOk_Click(null, null);
				}
			} catch (Exception ex) {
				// An exception here closes the form without going through EnvExit, so tradeflag is
				// left as it was.
				MessageBox.Show(ex.Message);
				Close();
			}
		}
		private void FrmMain_Shown(object sender, EventArgs e) {
			try {
				#region 声音体检
				try {
					// The voice check runs on a pool thread; if it fails there, HideVoice moves
					// the hide onto the UI thread.
					ThreadPool.QueueUserWorkItem(new WaitCallback(CheckVoice));
				} catch (Exception) {
					this.pbxVoice.Visible = false;
				}
				#endregion
				this.TopMost = true;
				IntPtr target = SINativeMethods.FindWindow(null, this.Text);
				SINativeMethods.SetForegroundWindow(target);
				txtBarCode.Focus();
				this.tmrForeWindow.Start();
				this.CheckHosts();
				GLog.WLog("N4 V");
				GLog.WLog("窗口已显示，等待扫码。");
			} catch (Exception ex) {
				GLog.WLog("FrmMain_Shown:" + ex.Message);
			}
		}
		private void picClose_Click(object sender, EventArgs e) { this.btnEsc_Click(sender, e); }
		/// <summary>
		/// The finally block closes the window even if filling the response throws. Fields already
		/// set in RT are never overwritten; only empty ones take values from the request or the
		/// static pay way.
		/// </summary>
		public void EnvExit() {
			try {
				if (this._isCancel) {
					GLog.WLog("tradeflag：0");
					this.RT.tradeflag = 0;
				} else {
					GLog.WLog("tradeflag：1");
					this.RT.tradeflag = 1;
				}
				if (string.IsNullOrEmpty(this.RT.out_trade_no) && !string.IsNullOrEmpty(this.payinfo.out_trade_no)) {
					this.RT.out_trade_no = this.payinfo.out_trade_no;
				}
				this.RT.PayClientOperType = GParam._curPayCliOperType;
				if (string.IsNullOrEmpty(this.RT.mobile_pay_way) && !string.IsNullOrEmpty(_EvmetorMobilePayWay)) {
					this.RT.mobile_pay_way = _EvmetorMobilePayWay;
				}
				if (string.IsNullOrEmpty(RT.OrgTradeTime) && !string.IsNullOrEmpty(this.payinfo.OrgTradeTime)) {
					this.RT.OrgTradeTime = this.payinfo.OrgTradeTime;
				}
			} catch (Exception ex) {
				string MESSAGE = "EnvExit时异常：" + ex.Message + "请手动删除文件：" + GParam.ResultIniFullName;
				GLog.WLog(MESSAGE);
				MU.ShowOK_top(MESSAGE);
			} finally {
				GLog.WLog("程序退出");
				this.Close();
			}
		}
		/// <summary>
		/// KeyPreview is on, so these keys reach the form even while the barcode box has focus.
		/// Enter works only while the barcode panel is visible and no trade is running; F1 and F2
		/// need the query button enabled; F7 needs the voice icon visible; F3 to F6 do nothing
		/// here.
		/// </summary>
		private void FrmMain_KeyDown(object sender, KeyEventArgs e) {
			switch (e.KeyCode) {
				case Keys.Return: {
						if (!pnlBarcode.Visible)
							break;
						if (isBusy)
							break;
						btnOk_Click(sender, e);
						isBusy = false;
					}
					break;
				case Keys.Escape: {
						GLog.WLog("主窗口ESC被按下");
						if (isBusy)
							break;
						btnEsc_Click(sender, e);
					}
					break;
				case Keys.F2: {
						if (payinfo.EnableQueryOrderBtn != 1) {
							break;
						}
						btnGoQueryOrder_Click(null, null);
					}
					break;
				case Keys.F1: {
						if (payinfo.EnableQueryOrderBtn != 1) {
							break;
						}
						btnGoPay_Click(null, null);
					}
					break;
				case Keys.F6:
					break;
				case Keys.F7: {
						if (pbxVoice.Visible) {
							pbxVoice_Click(null, null);
						}
					}
					break;
				case Keys.F3:
				case Keys.F4:
				case Keys.F5: {
					}
					break;
			}
		}
		/// <summary>
		/// When confirmation is configured ("1"), the foreground timer stops while the Yes/No box
		/// is up, so the tick does not pull the main window over it, and No is the default button.
		/// Answering No restarts the timer and keeps the window open.
		/// </summary>
		protected virtual void btnEsc_Click(object sender, EventArgs e) {
			if (GParam._MainEscCfm == "1") {
				this.tmrForeWindow.Stop();
				Thread.Sleep(30);
				FrmMessageBox MessageBoxForm = new FrmMessageBox("是否退出？", "确定", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2);
				if (MessageBoxForm.ShowDialog() == DialogResult.No) {
					this.tmrForeWindow.Start();
					return;
				}
			}
			this._isCancel = true;
			this.DialogResult = DialogResult.Cancel;
			this.EnvExit();
		}
		/// <summary>
		/// Validates the scan and amount, sets the pay way and trade number, then runs the pay or
		/// refund. The operation type and last-order flag are reset first, so a normal trade is not
		/// reported as a resumed query.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e) {
			lblMessage.Visible = false;
			GParam._curPayCliOperType = PayClientOperType.Common;
			GParam.isLastOrderQuery = false;
			bool _isPay = true;
			if (GParam.interface_type == 1) {
				_isPay = false;
			}
			string barcode = txtBarCode.Text.Trim();
			if (_isPay && string.IsNullOrEmpty(barcode)) {
				lblMessage.Text = "手机条码不能为空！";
				lblMessage.Visible = true;
				txtBarCode.Focus();
				txtBarCode.SelectAll();
				return;
			}
			if (_isPay) {
				// Full-width characters are turned into half-width before any comparison.
				if (MU.HadQj(barcode)) {
					GLog.WLog("有全角");
					barcode = MU.ToBj(barcode);
				}
				// Only the first ten characters of the code are written to the log.
				if (barcode.Length > 10) {
					string ac10 = barcode.Substring(0, 10);
					GLog.WLog("手机条码：" + ac10);
				}
				string lastAuthCode = ZalreNoUtil.LastestAC_Read((payinfo.is_web == 1));
				// A code counts as reused only when it matches the last stored code and that code
				// is longer than six characters.
				if (!string.IsNullOrEmpty(barcode) && !string.IsNullOrEmpty(lastAuthCode) && lastAuthCode.Length > 6 && barcode == lastAuthCode) {
					string msg = "付款码重复使用！";
					GLog.WLog(msg);
					lblMessage.Text = msg;
					lblMessage.Visible = true;
					txtBarCode.Clear();
					return;
				}
			}
			if (!string.IsNullOrEmpty(barcode)) {
				_EvmetorMobilePayWay = ZalreNoUtil.MobilePayWay(barcode);
				this.payinfo.pay_way = _EvmetorMobilePayWay;
			}
			if (string.IsNullOrEmpty(this.payinfo.OrgTradeTime)) {
				// The trade time is set only when the request has none, so a time read from the
				// unfinished-order INI is kept.
				this.payinfo.OrgTradeTime = MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");
			}
			decimal curLogicAmt = SIString.TryDec(payinfo.total_amount);
			// Payments need an amount above zero, while refunds reject only exactly zero, so a
			// negative refund amount passes.
			if (_isPay && curLogicAmt <= decimal.Zero) {
				lblMessage.Text = "付款金额不能小于等于0";
				lblMessage.Visible = true;
				return;
			} else if (!_isPay && curLogicAmt == decimal.Zero) {
				lblMessage.Text = "退货金额不能等于0";
				lblMessage.Visible = true;
				return;
			}
			if (!string.IsNullOrEmpty(this.payinfo.evmetor_pay_id) && this.payinfo.evmetor_pay_id.Length >= 10) {
				string outer10 = this.payinfo.evmetor_pay_id.Substring(10);
				GLog.WLog("tmpMchNo:" + outer10);
			}
			try {
				string out_trade_no = ZalreNoUtil.MakeOutTradeNo(this.payinfo);
				this.payinfo.auth_code = barcode;
				// A payment stores the new number as out_trade_no; a refund stores it as
				// out_request_no and leaves the original trade number alone.
				if (_isPay) {
					this.payinfo.out_trade_no = out_trade_no;
				} else {
					this.payinfo.out_request_no = out_trade_no;
				}
				this._copyPay = this.payinfo.ShallowCopy();
				this.isBusy = true;
				if (_isPay) {
					this.BarCodePay(this.payinfo, this._copyPay);
				} else {
					this.BarCodeReturn(this.payinfo, this._copyPay);
				}
			} catch (Exception ex) {
				GLog.WLog("btnok:" + ex.Message);
				MU.ShowOK_top(ex.Message);
			}
		}
		/// <summary>
		/// Joins a device id of up to eight characters ("00000000" when blank; longer ids are cut),
		/// the branch number, the flow number and GParam.RandomNoLen random digits of 0 to 8. For
		/// example, id "AB12", branch "01", flow "123" and length 4 give "AB1201123" followed by
		/// four digits. Shorter ids are not padded, so the length can vary.
		/// </summary>
		public string MakeOutTradeNo() {
			Random rand = new Random();
			string softdog_id_n = this.payinfo.softdog_id;
			if (string.IsNullOrEmpty(softdog_id_n) || string.IsNullOrEmpty(softdog_id_n.Trim())) {
				softdog_id_n = "00000000";
			}
			if (softdog_id_n.Length > 8) {
				softdog_id_n = softdog_id_n.Substring(0, 8);
			}
			string flow_no_t = this.payinfo.flow_no;
			string zcys = string.Empty;
			for (int i = 1; i <= GParam.RandomNoLen; i++) {
				zcys += rand.Next(9);
			}
			return softdog_id_n + this.payinfo.branch_no + flow_no_t + zcys;
		}
		/// <summary>
		/// The barcode box is cleared whatever the result. On success the window optionally speaks
		/// the amount, warns if the payer repeats, then exits. On failure it shows the message and
		/// exits only if the cashier cancelled; otherwise it waits for another scan.
		/// </summary>
		public void BarCodePay(ZalreNoInfo payinfo, ZalreNoInfo copyPay) {
			try {
				if (!string.IsNullOrEmpty(payinfo.out_trade_no)) {
					GLog.WLog(" 商户单号：" + payinfo.out_trade_no);
				}
				this.TopMost = false;
				this.tmrForeWindow.Stop();
				FrmWaitEvmetor waitForm = new FrmWaitEvmetor(MyTradeType.pay);
				waitForm.TopMost = true;
				waitForm.ShowDialog();
				txtBarCode.Clear();
				this.TopMost = true;
				txtBarCode.Clear();
				txtBarCode.Focus();
				GLog.WLog("重新顶置本窗口");
				IntPtr target = SINativeMethods.FindWindow(null, this.Text);
				SINativeMethods.SetForegroundWindow(target);
				this.tmrForeWindow.Start();
				if ((int)waitForm.trade_status == 0) {
					this._isCancel = false;
					if (GParam.EnableVoice) {
						this.Speech2(RT.mobile_pay_way, RT.total_amount_s);
					}
					this.AlertSameOne();
					this.EnvExit();
				} else {
					if (!string.IsNullOrEmpty(waitForm.LabelReturnMsg)) {
						lblMessage.Visible = true;
						lblMessage.Text = waitForm.LabelReturnMsg;
						if (Height < 160) {
							Height = 160;
						}
					}
					if (waitForm.ManualCancel) {
						this._isCancel = true;
						this.EnvExit();
					}
				}
			} catch (Exception ex) {
				GLog.WLog("barcodepay:" + ex.Message);
			}
		}
		/// <summary>
		/// Unlike payment, any refund result other than success exits as cancelled, whether or not
		/// the cashier cancelled, so a refund is never retried from this window.
		/// </summary>
		public void BarCodeReturn(ZalreNoInfo payinfo, ZalreNoInfo copyPay) {
			try {
				if (!string.IsNullOrEmpty(payinfo.out_request_no)) {
					GLog.WLog("商户退款单号：" + payinfo.out_request_no);
				}
				if (!string.IsNullOrEmpty(payinfo.out_trade_no)) {
					GLog.WLog(" out_trade_no：" + payinfo.out_trade_no);
				}
				this.TopMost = false;
				this.tmrForeWindow.Stop();
				FrmWaitEvmetor waitForm = new FrmWaitEvmetor(MyTradeType.refund);
				waitForm.TopMost = true;
				waitForm.ShowDialog();
				this.TopMost = true;
				this.tmrForeWindow.Start();
				if ((int)waitForm.trade_status == 0) {
					this._isCancel = false;
					this.EnvExit();
				} else {
					if (!string.IsNullOrEmpty(waitForm.LabelReturnMsg)) {
						lblMessage.Visible = true;
						lblMessage.Text = waitForm.LabelReturnMsg;
					}
					_ = waitForm.ManualCancel;
					this._isCancel = true;
					this.EnvExit();
				}
			} catch (Exception ex) {
				GLog.WLog("barcodereturn:" + ex.Message);
			}
		}
		private void btnGoQueryOrder_Click(object sender, EventArgs e) {
			this.tmrForeWindow.Stop();
			FrmVerification frm = new FrmVerification(this.payinfo, this.RT);
			frm.ShowDialog();
			this.tmrForeWindow.Start();
			// An OK from the query form closes the window through Close, not EnvExit, so tradeflag
			// is not set here.
			if (frm.DialogResult == DialogResult.OK) {
				Close();
				return;
			}
			IntPtr target = SINativeMethods.FindWindow(null, this.Text);
			SINativeMethods.SetForegroundWindow(target);
			txtBarCode.Focus();
		}

		/// <summary>
		/// Reads the history files for today and yesterday and appends yesterday's orders after
		/// today's.
		/// </summary>
		private void LoadHistoryOrder() {
			try {
				List<history_order> todayOrders = new List<history_order>();
				List<history_order> yesterdayOrders = new List<history_order>();
				todayOrders = this.LoadHistoryOrder3(DateTime.Now);
				yesterdayOrders = this.LoadHistoryOrder3(DateTime.Now.AddDays(-1.0));
				if (yesterdayOrders != null && yesterdayOrders.Count > 0) {
					todayOrders.AddRange(yesterdayOrders);
				}
			} catch (Exception ex) {
				GLog.WLog("LoadHistoryOrder ex:" + ex.Message);
			}
		}
		/// <summary>
		/// Brings the pay view back, showing the query button only when the request enables it.
		/// </summary>
		private void btnGoPay_Click(object sender, EventArgs e) {
			if (this.payinfo.EnableQueryOrderBtn == 1) {
				this.btnGoQueryOrder.Visible = true;
			} else {
				this.btnGoQueryOrder.Visible = false;
			}
			this.pnlMain.Visible = true;
			this.txtBarCode.Focus();
			this.lblMessage.Text = "";
		}
		private void btnCheckOrder_Click(object sender, EventArgs e) { this.CheckOder(); }
		/// <summary>
		/// Only sets the operation type, which EnvExit later copies into the response.
		/// </summary>
		private void CheckOder() {
			GParam._curPayCliOperType = PayClientOperType.QueryOrder;
		}
		private void btnQueryHisOrder_Click(object sender, EventArgs e) { }
		private void FrmMain_Paint(object sender, PaintEventArgs e) { }
		/// <summary>
		/// History is one JSON file per day in a folder beside the executable, named by date in
		/// yyyy-MM-dd form; the folder is created if missing. A missing, blank or unreadable file
		/// gives an empty list, and parse errors are only logged.
		/// </summary>
		private List<history_order> LoadHistoryOrder3(DateTime dtiDate) {
			List<history_order> list = new List<history_order>();
			try {
				string dname = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), "ZalreNoHistoryOrder");
				if (!Directory.Exists(dname)) {
					Directory.CreateDirectory(dname);
				}
				string fname = "ZalreNoHistoryOrder_" + dtiDate.ToString("yyyy-MM-dd") + ".txt";
				string fullName = Path.Combine(dname, fname);
				if (File.Exists(fullName)) {
					string txtInRsp1 = "";
					using (FileStream fr1 = new FileStream(fullName, FileMode.Open, FileAccess.Read)) {
						using (StreamReader streamReader = new StreamReader(fr1)) {
							txtInRsp1 = streamReader.ReadToEnd();
						}
					}
					if (!string.IsNullOrEmpty(txtInRsp1) && !string.IsNullOrEmpty(txtInRsp1.Trim())) {
						try {
							list = Newtonsoft.Json.JsonConvert.DeserializeObject<List<history_order>>(txtInRsp1);
						} catch (Exception ex) {
							GLog.WLog("LoadHistoryOrder3 exDes:" + ex.Message);
						}
					}
				}
			} catch (Exception ex) {
				GLog.WLog("LoadHistoryOrder3 ex:" + ex.Message);
			}
			return list;
		}
		private void pbxCancel_Click(object sender, EventArgs e) {
			GLog.WLog("主窗口'取消'被按下");
			if (isBusy)
				return;
			GLog.WLog("主窗口isBusy pass");
			btnEsc_Click(sender, e);
		}
		/// <summary>
		/// Fires every 2000 ms; failures from the native calls are ignored.
		/// </summary>
		private void tmrForeWindow_Tick(object sender, EventArgs e) {
			try {
				IntPtr target = SINativeMethods.FindWindow(null, this.Text);
				SINativeMethods.SetForegroundWindow(target);
			} catch {
			}
		}
		private void FrmMain_FormClosing(object sender, FormClosingEventArgs e) {
			this.tmrForeWindow.Stop();
		}
		private void picKB_Click(object sender, EventArgs e) {
			// The keyboard panel spans y 171 to 389, so the full 401 height is needed to show it;
			// the window moves up 60 px, and the button is disabled so this runs only once.
			Height = 401;
			Top -= 60;
			this.picKB.Enabled = false;
		}
		private void pbxVoice_Click(object sender, EventArgs e) {
			try {
				TopMost = false;
				this.tmrForeWindow.Stop();
				FrmVoiceSelect VsForm = new FrmVoiceSelect();
				VsForm.ShowDialog();
				TopMost = true;
				this.tmrForeWindow.Start();
				LoadEnableVoiceImg();
			} catch (Exception) {	}
		}
		/// <summary>
		/// Voice is on only when the INI value is exactly "1"; a missing value defaults to "0". The
		/// icon and GParam.EnableVoice are set together.
		/// </summary>
		private void LoadEnableVoiceImg() {
			try {
				string ev = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "EnableVoice", "0", GParam.ZalreNoOtherIniFname);
				if (ev != "1") {
					pbxVoice.Image = Resources.语音关闭_01;
				} else {
					pbxVoice.Image = Resources.语音打开_02;
				}
				GParam.EnableVoice = (ev == "1") ? true : false;
			} catch { }
		}
		/// <summary>
		/// Builds spoken text from a payment-method name and the amount, trimming a trailing ".00"
		/// or ".0": "25.00" becomes "25", while "25.50" stays as it is. An unknown pay way gives an
		/// empty method name.
		/// </summary>
		private void Speech2(string pay_way, string money) {
			try {
				string mw = "";
				if (pay_way == "ALI") {
					mw = "支付宝";
				} else if (pay_way == "WX") {
					mw = "微信";
				} else if (pay_way == "UNIONPAY") {
					mw = "云闪付";
				}
				if (money.Contains(".") && money.EndsWith(".00")) {
					money = decimal.Parse(money).ToString("F0");
				} else if (money.Contains(".") && money.EndsWith(".0")) {
					money = decimal.Parse(money).ToString("F0");
				}
				string speakTxt = mw + "到账" + money + "元";
				string pidx = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "PlayerIndex", "-2", GParam.ZalreNoOtherIniFname);
				int idx = -2;
				int.TryParse(pidx, out idx);
				// A missing, unparsable or negative player index (default -2) means nothing is
				// played.
				if (idx < 0) {
					return;
				}
				string appFileName = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), "JalvinoVoicePlay.exe");
				StringBuilder args = new StringBuilder();
				args.Append(" \"");
				// Quotes are stripped so the text and the index stay as two quoted arguments.
				args.Append(speakTxt.Replace("\"", ""));
				args.Append("\" \"");
				args.Append(idx);
				args.Append("\"");
				ProcessStartInfo procInfo = new ProcessStartInfo(appFileName, args.ToString());
				procInfo.CreateNoWindow = true;
				procInfo.UseShellExecute = false;
				Process proc = new Process {
					StartInfo = procInfo
				};
				// The player is started without a window and is not waited for.
				proc.Start();
			} catch (Exception ex)	{
				GLog.WLog("Speech2 ex:" + ex.Message);
			}
		}

		/// <summary>
		/// Lists the installed speech voices through SAPI; an exception while listing hides the
		/// voice icon.
		/// </summary>
		private void CheckVoice(object obj) {
			try {
				SpVoice spVoice = new SpVoice();
				ISpeechObjectTokens spobs = spVoice.GetVoices(string.Empty, string.Empty);
				if (spobs != null) {
					int cnt = spobs.Count;
					for (int i = 0; i < cnt; ++i) {
						spobs.Item(i);
					}
				}
			} catch (Exception ex)	{
				this.HideVoice();
				GLog.WLog(MU.GED(ex));
			}
		}
		private void HideVoice() {
			try {
				if (base.InvokeRequired) {
					base.Invoke(new MethodInvoker(delegate {
						this.pbxVoice.Visible = false;
					}));
				} else {
					this.pbxVoice.Visible = false;
				}
			} catch (Exception)	{
			}
		}
		private void CheckHosts() {
			try	{
				bool needAlert = false;
				string fname = Path.Combine(Environment.GetEnvironmentVariable("windir"), "system32\\drivers\\etc\\hosts");
				if (File.Exists(fname)) {
					using (FileStream fr = new FileStream(fname, FileMode.Open, FileAccess.Read)) {
						using (StreamReader sr = new StreamReader(fr)) {
							string line;
							while ((line = sr.ReadLine()) != null) {
								if ((!string.IsNullOrEmpty(line)) && (!line.StartsWith("#"))) {
									if ((line.Contains("127.0.0.1"))) {
										if ((line.ToLower().Contains("evmetor"))) {
											needAlert = true;
											break;
										}
										if ((line.ToLower().Contains("jalvino"))) {
											needAlert = true;
											break;
										}
									}
								}
							}
						}
					}
				}
				if (needAlert) {
					GLog.WLog("hosts异常");
					MU.ShowOK_top("hosts异常");
				}
			} catch (Exception ex)
			{
				GLog.WLog("CheckHosts ex:" + ex.Message);
			}
		}
		/// <summary>
		/// Warns when this payer's id matches the one stored from the previous payment; a stored id
		/// counts only when it is longer than two characters. The current ids are then saved, with
		/// null saved as empty, for the next comparison.
		/// </summary>
		private void AlertSameOne() {
			try {
				string lastBuyUserid = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "sub_openid", "", GParam.ZalreNoOtherIniFname);
				string lastWXPayer = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "buyer_user_id", "", GParam.ZalreNoOtherIniFname);
				if (
					( (!string.IsNullOrEmpty(lastBuyUserid)) && lastBuyUserid.Length > 2 && (lastBuyUserid == this.RT.sub_openid))
					|| ( (!string.IsNullOrEmpty(lastWXPayer)) && lastWXPayer.Length >2 && (lastWXPayer == this.RT.buyer_user_id))
				){
					this.tmrForeWindow.Stop();
					FrmMessageBox MessageBoxForm = new FrmMessageBox("请注意：本次付款人与上一笔为同一人！", "确定", MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
					MessageBoxForm.ShowDialog();
				}
				SIIniFile.SetLocalSysParam(GParam.IniSectionName, "sub_openid", RT.sub_openid ?? "", GParam.ZalreNoOtherIniFname);
				SIIniFile.SetLocalSysParam(GParam.IniSectionName, "buyer_user_id", RT.buyer_user_id ?? "", GParam.ZalreNoOtherIniFname);
			} catch {
			}
		}

        protected override void Dispose(bool disposing) {
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The layout fills a 403 by 401 client area; the first constructor cuts the height to 127,
		/// so only the barcode row shows until a message or the keyboard makes the window taller.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
			this.pnlMain = new System.Windows.Forms.Panel();
			this.lblVer = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.TextBox();
			this.tmrForeWindow = new System.Windows.Forms.Timer(this.components);
			this.btnGoQueryOrder = new System.Windows.Forms.Button();
			this.pnlBarcode = new System.Windows.Forms.Panel();
			this.txtBarCode = new System.Windows.Forms.TextBox();
			this.picClose = new System.Windows.Forms.PictureBox();
			this.numKeyBoard1 = new NumKeyBoard();
			this.pbxVoice = new System.Windows.Forms.PictureBox();
			this.pbxCancel = new System.Windows.Forms.PictureBox();
			this.picKB = new System.Windows.Forms.PictureBox();
			this.picTopLeft = new System.Windows.Forms.PictureBox();
			this.pnlBarcode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxVoice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxCancel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picKB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picTopLeft)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.BackColor = System.Drawing.Color.Transparent;
			this.pnlMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pnlMain.Location = new System.Drawing.Point(12, 424);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(222, 73);
			this.pnlMain.TabIndex = 31;
			// 
			// lblVer
			// 
			this.lblVer.AutoSize = true;
			this.lblVer.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblVer.Location = new System.Drawing.Point(257, 447);
			this.lblVer.Name = "lblVer";
			this.lblVer.Size = new System.Drawing.Size(31, 15);
			this.lblVer.TabIndex = 40;
			this.lblVer.Text = "ver";
			this.lblVer.Visible = false;
			// 
			// lblMessage
			// 
			this.lblMessage.BackColor = System.Drawing.Color.FromArgb(0,169,240);
			this.lblMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lblMessage.Font = new System.Drawing.Font("宋体", 12F);
			this.lblMessage.ForeColor = System.Drawing.Color.White;
			this.lblMessage.Location = new System.Drawing.Point(21, 109);
			this.lblMessage.Multiline = true;
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.ReadOnly = true;
			this.lblMessage.Size = new System.Drawing.Size(360, 48);
			this.lblMessage.TabIndex = 22;
			this.lblMessage.Visible = false;
			// 
			// tmrForeWindow
			// 
			this.tmrForeWindow.Interval = 2000;
			this.tmrForeWindow.Tick += new System.EventHandler(this.tmrForeWindow_Tick);
			// 
			// btnGoQueryOrder
			// 
			this.btnGoQueryOrder.BackColor = System.Drawing.Color.Transparent;
			this.btnGoQueryOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.btnGoQueryOrder.BackgroundImage = global::GalriNex.Properties.Resources.核销;
			this.btnGoQueryOrder.FlatAppearance.BorderSize = 0;
			this.btnGoQueryOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnGoQueryOrder.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.btnGoQueryOrder.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.btnGoQueryOrder.Location = new System.Drawing.Point(319, 58);
			this.btnGoQueryOrder.Size = new System.Drawing.Size(80, 40);
			this.btnGoQueryOrder.Name = "btnGoQueryOrder";
			this.btnGoQueryOrder.TabIndex = 60;
			this.btnGoQueryOrder.UseVisualStyleBackColor = false;
			this.btnGoQueryOrder.Click += new System.EventHandler(this.btnGoQueryOrder_Click);
			// 
			// pnlBarcode
			// 
			this.pnlBarcode.BackgroundImage = global::GalriNex.Properties.Resources.付款码;
			this.pnlBarcode.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pnlBarcode.Controls.Add(this.txtBarCode);
			this.pnlBarcode.Location = new System.Drawing.Point(6, 59);
			this.pnlBarcode.Name = "pnlBarcode";
			this.pnlBarcode.Size = new System.Drawing.Size(268, 40);
			this.pnlBarcode.TabIndex = 25;
			// 
			// txtBarCode
			// 
			this.txtBarCode.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtBarCode.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.txtBarCode.Location = new System.Drawing.Point(68, 8);
			this.txtBarCode.Name = "txtBarCode";
			this.txtBarCode.Size = new System.Drawing.Size(197, 25);
			this.txtBarCode.TabIndex = 19;
			// 
			// picClose
			// 
			this.picClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.picClose.BackColor = System.Drawing.Color.Transparent;
			this.picClose.Image = global::GalriNex.Properties.Resources.关闭;
			this.picClose.Location = new System.Drawing.Point(370, 9);
			this.picClose.Margin = new System.Windows.Forms.Padding(0);
			this.picClose.Name = "picClose";
			this.picClose.Size = new System.Drawing.Size(24, 24);
			this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picClose.TabIndex = 57;
			this.picClose.TabStop = false;
			this.picClose.Tag = "8";
			this.picClose.Click += new System.EventHandler(this.picClose_Click);
			// 
			// numKeyBoard1
			// 
			this.numKeyBoard1.BackColor = System.Drawing.Color.Transparent;
			this.numKeyBoard1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.numKeyBoard1.Location = new System.Drawing.Point(18, 171);
			this.numKeyBoard1.Name = "numKeyBoard1";
			this.numKeyBoard1.Size = new System.Drawing.Size(370, 218);
			this.numKeyBoard1.TabIndex = 26;
			// 
			// pbxVoice
			// 
			this.pbxVoice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pbxVoice.BackColor = System.Drawing.Color.Transparent;
			this.pbxVoice.Image = global::GalriNex.Properties.Resources.语音关闭_01;
			this.pbxVoice.Location = new System.Drawing.Point(331, 9);
			this.pbxVoice.Margin = new System.Windows.Forms.Padding(0);
			this.pbxVoice.Name = "pbxVoice";
			this.pbxVoice.Size = new System.Drawing.Size(24, 24);
			this.pbxVoice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbxVoice.TabIndex = 62;
			this.pbxVoice.TabStop = false;
			this.pbxVoice.Tag = "8";
			this.pbxVoice.Click += new System.EventHandler(this.pbxVoice_Click);
			// 
			// pbxCancel
			// 
			this.pbxCancel.BackColor = System.Drawing.Color.FromArgb(0,169,240);
			this.pbxCancel.Image = ((System.Drawing.Image)(resources.GetObject("pbxCancel.Image")));
			this.pbxCancel.Location = new System.Drawing.Point(312, 242);
			this.pbxCancel.Name = "pbxCancel";
			this.pbxCancel.Size = new System.Drawing.Size(68, 72);
			this.pbxCancel.TabIndex = 23;
			this.pbxCancel.TabStop = false;
			this.pbxCancel.Click += new System.EventHandler(this.pbxCancel_Click);
			// 
			// picKB
			// 
			this.picKB.BackColor = System.Drawing.Color.FromArgb(0, 169, 240);
			this.picKB.Image = global::GalriNex.Properties.Resources.键盘按钮2;
			this.picKB.Location = new System.Drawing.Point(280, 63);
			this.picKB.Name = "picKB";
			this.picKB.Size = new System.Drawing.Size(32, 32);
			this.picKB.TabIndex = 61;
			this.picKB.TabStop = false;
			this.picKB.Click += new System.EventHandler(this.picKB_Click);
			// 
			// picTopLeft
			// 
			this.picTopLeft.BackColor = System.Drawing.Color.Transparent;
			this.picTopLeft.Image = ((System.Drawing.Image)(resources.GetObject("picTopLeft.Image")));
			this.picTopLeft.Location = new System.Drawing.Point(5, 14);
			this.picTopLeft.Margin = new System.Windows.Forms.Padding(0);
			this.picTopLeft.Name = "picTopLeft";
			this.picTopLeft.Size = new System.Drawing.Size(195, 33);
			this.picTopLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.picTopLeft.TabIndex = 38;
			this.picTopLeft.TabStop = false;
			this.picTopLeft.Tag = "8";
			// 
			// FrmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(0, 169, 240);
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(403, 401);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "FrmMain";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "JALVINOPay主界面";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
			this.Load += new System.EventHandler(this.FrmMain_Load);
			this.Shown += new System.EventHandler(this.FrmMain_Shown);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmMain_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyDown);
            this.Controls.Add(this.pbxVoice);
			this.Controls.Add(this.pbxCancel);
			this.Controls.Add(this.picKB);
			this.Controls.Add(this.numKeyBoard1);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblVer);
			this.Controls.Add(this.picTopLeft);
			this.Controls.Add(this.btnGoQueryOrder);
			this.Controls.Add(this.pnlBarcode);
			this.Controls.Add(this.picClose);
			this.pnlBarcode.ResumeLayout(false);
			this.pnlBarcode.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxVoice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxCancel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picKB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picTopLeft)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
