/*
 * Drives a full-screen customer-facing display on a secondary monitor, turning key/value commands
 * from the cashier side into label text, a product list, member details, payment amounts and scale
 * readings. At load time it fits the form to its screen, reads the display settings, picks
 * built-in fallback images and starts timers for picture rotation, advert scrolling and the
 * payment-amount flicker. Execut then updates the shared sale state (_isSelling, _sellRows,
 * totals) and calls ResetMode, which decides which panels are visible. Every image passes through
 * LoadImage, which returns a copy or null, and SetImage, which disposes the image it replaces.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ViceController;

namespace ViceDisplay
{
    /// <summary>
    /// 副屏显示界面
    /// </summary>
    public partial class FrmDisplay1607 : FrmDisplayBase
    {
        /// <summary>
        /// 副屏设置参数
        /// </summary>
        protected SettingParam _setting;

        /// <summary>
        /// 是否处于销售状态(enter_sell 至 leave_sell)
        /// </summary>
        protected bool _isSelling;

        /// <summary>
        /// 商品列表行(商品编号,商品名称,附加属性,数量,价格,金额)
        /// </summary>
        protected List<string[]> _sellRows = new List<string[]>();

        /// <summary>
        /// 当前选中行索引，-1表示没有选中行
        /// </summary>
        protected int _currentRowIndex = -1;

        /// <summary>
        /// 列表总数量
        /// </summary>
        protected string _totalQty = string.Empty;

        /// <summary>
        /// 列表总金额
        /// </summary>
        protected string _totalAmt = string.Empty;

        /// <summary>
        /// Shared by each tmrAmount_Tick to pick a random line offset and whether the interference
        /// lines are drawn on that tick.
        /// </summary>
        private readonly Random _random = new Random();

        public FrmDisplay1607()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Everything after the screen match depends on _setting, so the settings are assigned
        /// before any image, timer or layout call.
        /// </summary>
        private void FrmDisplay1607_Load(object sender, EventArgs e)
        {
            try
            {
                // 铺满DisplayManager指定的副屏
                foreach (Screen item in Screen.AllScreens)
                {
                    // The form's location must already equal the top-left corner of a non-primary
                    // screen; if no screen matches, the bounds stay as they were.
                    if (item.Primary == false && item.Bounds.Location == this.Location)
                    {
                        this.Bounds = item.Bounds;
                        break;
                    }
                }

                // A default SettingParam replaces a null setting so the later reads of _setting
                // always have an object.
                _setting = SettingManager.GetSettingManager().Setting ?? new SettingParam();

                // Only used below to choose the fallback QR code image.
                bool isTD = StartParam.ProductVer == ProductVerType.TDLS || StartParam.ProductVer == ProductVerType.TDCY;
                Image logo;
                bool isEvmetor = false;
                switch (StartParam.ProductVer)
                {
                    case ProductVerType.ZM9:
                    case ProductVerType.DEBUG:
                        logo = Properties.Resources.zm9_logo;
                        break;
                    case ProductVerType.BALV3:
                        logo = Properties.Resources.balv3_logo;
                        break;
                    case ProductVerType.FSV9:
                        logo = Properties.Resources.fsv9_logo;
                        break;
                    case ProductVerType.YYTV3:
                        logo = Properties.Resources.yytv3_logo;
                        break;
                    case ProductVerType.BAKEV9:
                        logo = Properties.Resources.bakev9_logo;
                        break;
                    case ProductVerType.TDLS:
                        logo = Properties.Resources.td_logo;
                        break;
                    case ProductVerType.TDCY:
                        logo = Properties.Resources.cy_logo;
                        break;
                    default:
                        logo = Properties.Resources.evmetor_logo;
                        isEvmetor = true;
                        break;
                }
                // The default case is the only one that sets isEvmetor, so it is the only version
                // that gets the alternate form background.
                this.BackgroundImage = isEvmetor ? Properties.Resources.evmetor_bkg : Properties.Resources.frm_bkg;
                plBottom.BackgroundImage = Properties.Resources.pl_bottom_bkg;
                // A configured logo file wins; when LoadImage returns null (not a picture, missing
                // or unreadable), the logo chosen by the switch is used.
                picLogo.Image = LoadImage(_setting.LogoPath) ?? logo;
                picQRCode.Image = LoadImage(_setting.QRCodePath) ?? (isTD ? Properties.Resources.td_qr_code : Properties.Resources.qr_code);
                lblWelcome.Text = _setting.WelcomeMsg;

                // 应付金额：干扰线参数来自联机安全方案，按APPDEFINE间隔跳动刷新
                ClientParamSecurityOnline security = StartParam.SecurityOnline ?? new ClientParamSecurityOnline();
                if (security.AmountInterferenceLineRGB.HasValue)
                {
                    salPayTotal.ForeColor = security.AmountInterferenceLineRGB.Value;
                }
                // The line weight, spacing and angle are set once here; only the offset and
                // visibility change later on each tick.
                salPayTotal.InterferenceLineWeight = security.AmountInterferenceLineWeight;
                salPayTotal.InterferenceLineSpace = security.AmountInterferenceLineSpacing;
                salPayTotal.InterferenceLineAngle = security.AmountInterferenceLineAngle;
                salPayTotal.SetSafetyAmountText("");
                // The interval is given in seconds and converted to milliseconds, so a value of 2
                // would become 2000.
                tmrAmount.Interval = APPDEFINE.AMOUNTLABLE_REFRESH_SECONDS * 1000;

                // 图片轮播(视频文件不在此播放)
                tmrPlay.Interval = (int)(_setting.PlayPicSpeed * 1000);
                // The first picture is shown at once; the timer starts only with more than one
                // file, because one file would never change.
                this.ShowNextPlayFile();
                if (_setting.PlayFileList.Count > 1)
                {
                    tmrPlay.Start();
                }

                // 广告滚动
                if (_setting.AdvertList.Count > 0)
                {
                    // The first advert is placed at the right edge before the timer starts moving
                    // it left.
                    this.ShowNextAdvert();
                    tmrAdvert.Start();
                }

                // _isSelling is still false here, so this applies the idle layout.
                this.ResetMode();
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
            }

            // The loaded flag is set even when the try block failed, because the catch only logs
            // and then falls through to this point.
            lock (_isLoadedLock)
            {
                _isLoaded = true;
            }
        }

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="cmd"></param>
        internal override void Execut(ViceCmd cmd)
        {
            // A null command is ignored; otherwise each pair is handled in the order the command
            // lists it.
            if (cmd == null)
            {
                return;
            }

            foreach (KeyValuePair<string, string> kv in cmd.Cmds)
            {
                // Each pair has its own try, so one bad value is logged and the remaining pairs
                // are still applied.
                try
                {
                    switch (kv.Key)
                    {
                        case "enter_sell":
                            _isSelling = true;
                            this.ResetMode();
                            break;
                        // Leaving a sale clears the product list, closes the payment panel, hides
                        // and empties the member panel, and then restores the idle layout.
                        case "leave_sell":
                            _isSelling = false;
                            this.ClearSell();
                            this.LeavePay();
                            plVip.Visible = false;
                            lblVipId.Text = lblVipName.Text = lblVipAcc.Text = string.Empty;
                            this.ResetMode();
                            break;
                        case "item_name":
                            lblItemName.Text = kv.Value;
                            break;
                        case "item_qty":
                            lblItemQty.Text = kv.Value;
                            break;
                        case "item_price":
                            lblItemPrice.Text = kv.Value;
                            break;
                        case "item_amt":
                            lblItemAmt.Text = kv.Value;
                            break;
                        case "total_amt":
                            lblTotalAmt.Text = kv.Value;
                            break;
                        case "item_pic":
                            this.ShowItemPic(kv.Value);
                            break;
                        case "sell_list":
                            this.ShowSellList(kv.Value);
                            break;
                        case "vip_id":
                            lblVipId.Text = kv.Value;
                            // Any one of the three member keys is enough to show the member panel.
                            plVip.Visible = true;
                            break;
                        case "vip_name":
                            lblVipName.Text = kv.Value;
                            plVip.Visible = true;
                            break;
                        case "vip_acc":
                            lblVipAcc.Text = kv.Value;
                            plVip.Visible = true;
                            break;
                        case "enter_pay":
                            plPay.Visible = true;
                            // The flicker timer runs only while the payment panel is open;
                            // LeavePay stops it again.
                            tmrAmount.Start();
                            break;
                        case "leave_pay":
                            this.LeavePay();
                            break;
                        case "pay_total_amt":
                            salPayTotal.SetSafetyAmountText(kv.Value);
                            break;
                        case "pay_rec_amt":
                            lblPayRec.Text = kv.Value;
                            break;
                        case "pay_pre_amt":
                            lblPayPre.Text = kv.Value;
                            break;
                        case "pay_real_amt":
                            lblPayReal.Text = kv.Value;
                            break;
                        case "pay_odd_amt":
                            lblPayOdd.Text = kv.Value;
                            break;
                        case "weight_info":
                            this.ShowWeightInfo(kv.Value);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
            }
        }

        /// <summary>
        /// 按销售状态和设置切换显示区域：空闲时轮播图片(可全屏)，销售时显示商品信息和图片
        /// </summary>
        protected virtual void ResetMode()
        {
            // Full-screen play needs both idle state and the setting; during a sale the top and
            // right panels always show.
            bool fullScreen = !_isSelling && _setting.IsFullScreenPlay;
            plTop.Visible = !fullScreen;
            plRight.Visible = !fullScreen;
            plItemInfo.Visible = _isSelling;
            picItem.Visible = _isSelling && _setting.IsUseItemPic;
            // picPlay is visible exactly when picItem is not, so one of the two picture boxes
            // shows at a time.
            picPlay.Visible = !picItem.Visible;
            wibWeight.Visible = _setting.ShowWeightInfo && !fullScreen;
        }

        /// <summary>
        /// 商品列表：行以\x02分隔、字段以\x01分隔，之后以\x03分隔当前行索引、总数量、总金额和当前商品图片
        /// </summary>
        protected virtual void ShowSellList(string value)
        {
            // For example, "1\x01Tea\x01L\x012\x013\x016\x03 0\x03 2\x03 6\x03 p.jpg" gives one
            // row, index 0, quantity 2, amount 6 and picture p.jpg.
            string[] parts = value.Split((char)3);
            _sellRows.Clear();
            // Splitting an empty string still gives one empty element, so this check keeps an
            // empty rows part from becoming one blank row.
            if (parts[0].Length > 0)
            {
                foreach (string row in parts[0].Split((char)2))
                {
                    string[] fields = row.Split((char)1);
                    // Resizing to six drops any extra fields and pads short rows with nulls, so
                    // indexes 1 to 5 below never go out of range.
                    Array.Resize(ref fields, 6);
                    _sellRows.Add(fields);
                }
            }
            // The index text is read as a decimal with -1 as the fallback and then truncated to an
            // int; a missing part also gives -1.
            _currentRowIndex = parts.Length > 1 ? (int)SISString.TryToDecimal(parts[1], -1) : -1;
            _totalQty = parts.Length > 2 ? parts[2] : string.Empty;
            _totalAmt = parts.Length > 3 ? parts[3] : string.Empty;

            lblTotalQty.Text = _totalQty;
            lblTotalAmt.Text = _totalAmt;
            // An index outside the list leaves the current item labels unchanged; the totals have
            // already been updated.
            if (_currentRowIndex > -1 && _currentRowIndex < _sellRows.Count)
            {
                string[] current = _sellRows[_currentRowIndex];
                // String concatenation treats a null padded field as empty, so a missing attribute
                // shows only the name.
                lblItemName.Text = current[1] + current[2];
                lblItemQty.Text = current[3];
                lblItemPrice.Text = current[4];
                lblItemAmt.Text = current[5];
            }
            // A missing picture part becomes an empty path, which shows no_pic when item pictures
            // are enabled.
            this.ShowItemPic(parts.Length > 4 ? parts[4] : string.Empty);
        }

        /// <summary>
        /// 商品图片，没有或读不到时显示no_pic
        /// </summary>
        private void ShowItemPic(string path)
        {
            // With item pictures disabled nothing is loaded and picItem keeps its current image.
            if (_setting.IsUseItemPic)
            {
                SetImage(picItem, LoadImage(path) ?? Properties.Resources.no_pic);
            }
        }

        private void ShowWeightInfo(string value)
        {
            // 稳定\x03零位\x03皮重\x03净重\x03皮重值\x03金额\x03
            string[] info = value.Split((char)3);
            // A value with fewer than six parts is ignored as a whole; the flags are true only for
            // an exact "Y".
            if (info.Length >= 6)
            {
                wibWeight.IsWeighingStable = info[0] == "Y";
                wibWeight.IsZeroPosition = info[1] == "Y";
                wibWeight.HasTareWeight = info[2] == "Y";
                // Numbers that cannot be parsed fall back to 0 rather than throwing.
                wibWeight.NetWeight = SISString.TryToDecimal(info[3], 0);
                wibWeight.TareWeight = SISString.TryToDecimal(info[4], 0);
                wibWeight.Amount = SISString.TryToDecimal(info[5], 0);
                wibWeight.RefreshInfo(null, null);
            }
        }

        private void ClearSell()
        {
            lblItemName.Text = lblItemQty.Text = lblItemPrice.Text = lblItemAmt.Text = string.Empty;
            lblTotalAmt.Text = lblTotalQty.Text = string.Empty;
            // SetImage disposes the previous product picture as it clears the box.
            SetImage(picItem, null);
            _sellRows.Clear();
            _currentRowIndex = -1;
            _totalQty = _totalAmt = string.Empty;
        }

        private void LeavePay()
        {
            // Resetting the amount text to empty matches the state set at load time.
            tmrAmount.Stop();
            plPay.Visible = false;
            salPayTotal.SetSafetyAmountText("");
            lblPayRec.Text = lblPayPre.Text = lblPayReal.Text = lblPayOdd.Text = string.Empty;
        }

        /// <summary>
        /// 播放列表中的下一张图片；视频文件跳过，没有可显示的图片时显示背景图片
        /// </summary>
        private void ShowNextPlayFile()
        {
            Image img = null;
            int count = _setting.PlayFileList.Count;
            // Each call to GetNextPlayFile advances the list, and at most count entries are tried,
            // so a list with no usable picture ends the loop instead of cycling forever.
            for (int i = 0; i < count && img == null; i++)
            {
                img = LoadImage(_setting.GetNextPlayFile());
            }
            // With an empty list or no usable file, the configured background picture is tried,
            // then the built-in one.
            SetImage(picPlay, img ?? LoadImage(_setting.BkgPicPath) ?? Properties.Resources.bkg_pic);
        }

        private void ShowNextAdvert()
        {
            lblAdvert.Text = _setting.GetNextAdvert();
            // Setting Left to the panel width places the text just past the right edge, ready to
            // scroll in.
            lblAdvert.Left = plBottom.Width;
        }

        private void tmrPlay_Tick(object sender, EventArgs e)
        {
            this.ShowNextPlayFile();
        }

        private void tmrAdvert_Tick(object sender, EventArgs e)
        {
            // The label moves two pixels per tick, and the next advert starts only after its right
            // edge has passed the left edge.
            lblAdvert.Left -= 2;
            if (lblAdvert.Right < 0)
            {
                this.ShowNextAdvert();
            }
        }

        /// <summary>
        /// 应付金额跳动刷新：干扰线每次错开位置，并按概率隐去
        /// </summary>
        private void tmrAmount_Tick(object sender, EventArgs e)
        {
            ClientParamSecurityOnline security = StartParam.SecurityOnline ?? new ClientParamSecurityOnline();
            // Math.Max keeps the bound at least 1, because Random.Next with 0 returns 0 and with a
            // negative bound throws; with a spacing of 10 the offset is 0 to 9.
            salPayTotal.InterferenceLineOffsetLeft = _random.Next(Math.Max(1, security.AmountInterferenceLineSpacing));
            // Next(100) yields 0 to 99, so with a chance of 30 the lines are drawn for 70 of the
            // 100 values, and with 0 they are always drawn.
            salPayTotal.DrawingInterferenceLine = _random.Next(100) >= security.AmountPointDisappearChance;
        }

        /// <summary>
        /// 读取图片副本(不锁定文件)，不是图片或读取失败时返回null
        /// </summary>
        private static Image LoadImage(string path)
        {
            // Both the picture check and the existence check must pass before the file is opened;
            // otherwise null is returned without logging.
            if (SISString.CheckPic(path) && File.Exists(path))
            {
                try
                {
                    // The file is read into a new Bitmap and the original is disposed, so the file
                    // is not held open; any failure is logged and null is returned.
                    using (Image img = Image.FromFile(path))
                    {
                        return new Bitmap(img);
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
            }
            return null;
        }

        /// <summary>
        /// The new image is assigned before the old one is disposed, so the box never holds a
        /// disposed image; passing null just clears the box.
        /// </summary>
        private static void SetImage(PictureBox box, Image img)
        {
            Image old = box.Image;
            box.Image = img;
            if (old != null)
            {
                old.Dispose();
            }
        }
    }
}
