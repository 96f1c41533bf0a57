/*
 * Edits paper size and margins together with the label grid, offsets, rotation angle and barcode
 * format, and passes them to the main form's preview browser and to the printer. GetData reads
 * every control into a new PrintSetupData, and ShowData writes one back into the controls.
 * m_initData holds the last setup that was loaded, added or saved; IsEditing compares against it,
 * and GetData takes its ids and name from it. Editing an input shows the red tip and refreshes the
 * main form's tool panel, and Preview hides the tip again. OnLoad fills both combo boxes, so
 * ShowData and SetDefaultBarCodeFormat can select items only after load.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Common.Extensoin;
using Microsoft.Common.ShareModel;
using Microsoft.WinControls.AppFace.Environment;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.CacheDao.Print;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;
using System.Drawing.Printing;
using Microsoft.WinControls.Designers.PrintPraser;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Designers.Element.Designer;
using Microsoft.Common;
using WinModules.Common.AssistTool;
using WinModules.Common.OtherDialogs;
using WinModules.LabelBuilder.LabelManage;
using Microsoft.WinControls.Designers.PrintPraser.Printing;

namespace WinModules.LabelBuilder.PrintBrowser
{
    public partial class PrintSetup : UserControl
    {
        /// <summary>
        /// Owning main form. Preview, Print, SetLabel, EditLabel and SetEnabled all read its
        /// browser, PrintList, LabelProxy and toolpanel members, so it must not be null.
        /// </summary>
        private FrmMain frmMain;
        /// <summary>
        /// Null until ResetCache runs. While it is null, GetData uses the login tenant and branch
        /// and leaves the setup id unset, and IsEditing reports false. SaveDB reads its SetupId, so
        /// a setup must be loaded before saving.
        /// </summary>
        private PrintSetupData m_initData;

        /// <summary>
        /// The main form is stored after InitializeComponent runs. That is enough because the
        /// designer sets each default Value or Checked before it attaches the change handler, so no
        /// handler that reaches frmMain runs during construction.
        /// </summary>
        public PrintSetup(FrmMain _frmMain)
        {
            InitializeComponent();
            this.frmMain = _frmMain;
            // Margins, spacing, offsets and columns had the default range 0-100, so a label's or a
            // cached value beyond it threw; offsets may also move the labels left or up.
            foreach (NumericUpDown number in new NumericUpDown[] { txtPaperMarginTop, txtPaperMarginLeft, txtPaperMarginRight, txtPaperMarginBottom, txtLabelRowSpace, txtLabelColSpace, txtLabelColCount, txtLabelOffsetX, txtLabelOffsetY })
                number.Maximum = 999999;
            // Offsets get a negative minimum while keeping their designer value of 0. Their
            // maximum was already raised by the loop above.
            txtLabelOffsetX.Minimum = txtLabelOffsetY.Minimum = -999999;
        }

        #region 属性
        /// <summary>
        /// Value string of the rotation item selected last. The SelectedValueChanged handler
        /// compares against it so the tip appears only when the angle really changes.
        /// </summary>
        private string _roationDregree = string.Empty;

        /// <summary>
        /// 获取或设置当前打印配置是否处于编辑状态
        /// </summary>
        public bool IsEditing
        {
            get
            {
                // A setup that was never loaded, or whose id is 0 or less, never counts as edited.
                // Otherwise the current controls are rebuilt through GetData, which also rewrites
                // the label's barcode elements, and the result is compared field by field against
                // the cached copy.
                if (m_initData == null || m_initData.SetupId <= 0)
                {
                    return false;
                }
                PrintSetupData setupData1 = this.GetData();
                PrintSetupData setupData2 = m_initData;
                PrintPaperSetupData originPaper = setupData2.PaperSetupData;
                PrintPaperSetupData newPaper = setupData1.PaperSetupData;
                // Paper check: size, direction and all four margins. For example, a cached height
                // of 40 with the control now at 50 returns true here.
                if (newPaper.Width != originPaper.Width || newPaper.Height != originPaper.Height ||
                    newPaper.Direction != originPaper.Direction || newPaper.Margin.Top != originPaper.Margin.Top ||
                    newPaper.Margin.Bottom != originPaper.Margin.Bottom || newPaper.Margin.Left != originPaper.Margin.Left ||
                    newPaper.Margin.Right != originPaper.Margin.Right)
                {
                    return true;
                }
                PrintLabelSetupData originLabel = setupData2.LabelSetupData;
                PrintLabelSetupData newLabel = setupData1.LabelSetupData;
                // Label check: rotation, row and column counts and spaces, and the label id, which
                // is 0 when no label is chosen. Offsets and barcode format are not compared, so
                // changing only those leaves IsEditing false.
                if (newLabel.ReverseAngle != originLabel.ReverseAngle || newLabel.RowCount != originLabel.RowCount ||
                    newLabel.ColCount != originLabel.ColCount || newLabel.RowSpace != originLabel.RowSpace ||
                    newLabel.ColSpace != originLabel.ColSpace || newLabel.LabelId != originLabel.LabelId)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region 事件
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The combo items are added here rather than in the constructor, so ShowData finds
            // nothing to select if it runs before the control has loaded.
            this.InitFace();
        }
        #endregion

        #region 控件事件
        /// <summary>
        /// 按钮单击事件,包含纸张设置、标签设置、生成预览和打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttons_click(object sender, EventArgs e)
        {
            // Dispatch is by the control's Name string. A button renamed in the designer falls
            // through to the default case and does nothing.
            switch ((sender as Control).Name)
            {
                case "btnSetPaper"://纸张设置
                    this.SetPaper();
                    break;
                case "btnSetCurrentLabel"://标签设置
                    this.SetLabel();
                    break;
                case "btnPreview":
                    this.Preview();
                    break;
                case "btnPrint":
                    this.Print();
                    break;
                case "btnEdit":
                    this.EditLabel();
                    break;
                default:
                    break;
            }
            // Runs after every branch, including cancelled dialogs, so the tool panel is always
            // re-evaluated.
            SetEnabled();
        }

        /// <summary>
        /// 控件主要参数改变事件，改变后显示提示效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctrl_valueChanged(object sender, EventArgs e)
        {
            // Paper size, margins, direction, label text, row and column counts and spaces are
            // wired here. Offsets and the format combo have no handler, so changing them does not
            // show the tip.
            this.ResetTip();
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 初始化纸张
        /// </summary>
        public void InitPaper()
        {
            // Setting up the paper just builds a preview from the current controls.
            this.Preview();
        }

        public PrintSetupData GetData()
        {
            PrintSetupData setupData = new PrintSetupData();
            // Sizes, margins and offsets stay decimal. Counts and spaces below are cast to int,
            // which drops any fraction: for example 2.7 becomes 2.
            setupData.PaperSetupData.Width = this.txtPaperWidth.Value;
            setupData.PaperSetupData.Height = this.txtPaperHeight.Value;
            setupData.PaperSetupData.Margin = new MarginData() { Top = this.txtPaperMarginTop.Value, Left = this.txtPaperMarginLeft.Value, Right = this.txtPaperMarginRight.Value, Bottom = this.txtPaperMarginBottom.Value };
            // Both direction radios are hidden and horizontal starts checked, so this is
            // "horizontal" unless ShowData has loaded "vertical".
            setupData.PaperSetupData.Direction = this.rbtDirectionVertical.Checked ? "vertical" : "horizontal";
            //标签设置
            LabelData label = this.txtCurrentLabel.Tag as LabelData;
            setupData.LabelSetupData.LabelId = label == null ? 0 : label.LabelId;
            setupData.LabelSetupData.LabelData = label;
            setupData.LabelSetupData.RowCount = (int)this.txtLabelRowCount.Value;
            setupData.LabelSetupData.RowSpace = (int)this.txtLabelRowSpace.Value;
            setupData.LabelSetupData.ColCount = (int)this.txtLabelColCount.Value;
            setupData.LabelSetupData.ColSpace = (int)this.txtLabelColSpace.Value;
            setupData.LabelSetupData.OffsetX = this.txtLabelOffsetX.Value;
            setupData.LabelSetupData.OffsetY = this.txtLabelOffsetY.Value;
            // The rotation comes from the selected item's Value string, for example "90" becomes
            // 90. With nothing selected it is 0.
            if (this.cmbReverseAngle.SelectedItem != null)
            {
                setupData.LabelSetupData.ReverseAngle = int.Parse(((ComItemData)cmbReverseAngle.SelectedItem).Value);
            }
            else
            {
                setupData.LabelSetupData.ReverseAngle = 0;
            }
            // With no format selected, ApplyBarCodeFormat keeps whatever a new PrintSetupData
            // holds.
            if (this.cmbFormat.SelectedItem != null)
            {
                setupData.LabelSetupData.ApplyBarCodeFormat = int.Parse(((ComItemData)this.cmbFormat.SelectedItem).Value);
            }
            // Side effect: the label object in Tag is the same object put into
            // LabelSetupData.LabelData. Every GetData call, including those from IsEditing,
            // Preview, Print and SaveDB, therefore stamps the selected format onto its barcode
            // elements.
            this.SetLabelBarCodeFormat(label);//将设置格式同步到每一个条码元素格式上
            // Carrying over the cached id and name makes a later save update the same record
            // instead of describing a new one.
            if (m_initData != null)
            {
                setupData.TenantId = m_initData.TenantId;
                setupData.BranchId = m_initData.BranchId;
                setupData.SetupId = m_initData.SetupId;
                setupData.SetupName = m_initData.SetupName;
            }
            else
            {
                setupData.TenantId = AppCache.LoginData.TenantId;
                setupData.BranchId = AppCache.LoginData.BranchId;
            }
            return setupData;
        }

        /// <summary>
        /// 显示初始配置
        /// </summary>
        /// <param name="_setupData"></param>
        public void ShowData(PrintSetupData _setupData)
        {
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum to Maximum. A
            // width above 1000, or a row or column count below 1, stops loading partway through.
            this.txtPaperWidth.Value = _setupData.PaperSetupData.Width;
            this.txtPaperHeight.Value = _setupData.PaperSetupData.Height;
            this.txtPaperMarginTop.Value = _setupData.PaperSetupData.Margin.Top;
            this.txtPaperMarginLeft.Value = _setupData.PaperSetupData.Margin.Left;
            this.txtPaperMarginRight.Value = _setupData.PaperSetupData.Margin.Right;
            this.txtPaperMarginBottom.Value = _setupData.PaperSetupData.Margin.Bottom;
            // Any direction other than exactly "vertical", null included, selects horizontal.
            if (_setupData.PaperSetupData.Direction == "vertical")
            {
                this.rbtDirectionVertical.Checked = true;
            }
            else
            {
                this.rbtDirectionHorizontal.Checked = true;
            }
            this.txtLabelRowCount.Value = _setupData.LabelSetupData.RowCount;
            this.txtLabelRowSpace.Value = _setupData.LabelSetupData.RowSpace;
            this.txtLabelColCount.Value = _setupData.LabelSetupData.ColCount;
            this.txtLabelColSpace.Value = _setupData.LabelSetupData.ColSpace;
            if (cmbReverseAngle.Items != null)
            {
                // Items are matched by comparing their Value string with the angle's ToString, for
                // example 180 matches "180". If no item matches, such as 45, the previous
                // selection stays.
                foreach (ComItemData item in cmbReverseAngle.Items)
                {
                    if (item.Value == _setupData.LabelSetupData.ReverseAngle.ToString())
                    {
                        cmbReverseAngle.SelectedItem = item;
                        // Setting SelectedItem above already raises the change handler, which may
                        // show the tip. This line keeps the stored angle in step either way.
                        _roationDregree = item.Value;
                    }
                }
            }
            // The label text and Tag are replaced only when the setup carries a label.
            if (_setupData.LabelSetupData.LabelData != null)
            {
                this.txtCurrentLabel.Text = _setupData.LabelSetupData.LabelData.LabelName;
                this.txtCurrentLabel.Tag = _setupData.LabelSetupData.LabelData;
            }
            this.txtLabelOffsetX.Value = _setupData.LabelSetupData.OffsetX;
            this.txtLabelOffsetY.Value = _setupData.LabelSetupData.OffsetY;
            // The format is matched the same way, by its numeric value as a string against each
            // item's Value.
            if (cmbFormat.Items != null)
            {
                foreach (ComItemData item in this.cmbFormat.Items)
                {
                    if (item.Value == _setupData.LabelSetupData.ApplyBarCodeFormat.ToString())
                    {
                        this.cmbFormat.SelectedItem = item;
                    }
                }
            }
        }

        /// <summary>
        /// 选择打印配置
        /// </summary>
        public void SelectSetup()
        {
            // A cancelled selection leaves the controls and the cache unchanged.
            FrmSetupList frm = new FrmSetupList();
            if (UIAssistorEx.ShowDialog(frm) != DialogResult.OK)
            {
                return;
            }
            // The cache is set before the controls, so IsEditing compares against the newly chosen
            // setup. The tip is then shown because the preview still reflects the old settings.
            this.ResetCache(frm.Result);
            this.ShowData(frm.Result);
            this.ResetTip();
        }
        /// <summary>
        /// 添加
        /// </summary>
        public void Add()
        {
            // The new setup starts from the main form's setup panel's current values. Only an OK
            // result replaces the cache and the displayed values.
            PrintSetupData setupData = frmMain.setup.GetData();
            FrmCreatePrintSetup addFrm = new FrmCreatePrintSetup();
            addFrm.Action = "add";
            addFrm.SetupData = setupData;
            if (UIAssistor.ShowMaskDialog(frmMain, addFrm, PanelDockStyle.Right) != DialogResult.OK)
            {
                return;
            }
            this.ResetCache(addFrm.Result);
            this.ShowData(addFrm.Result);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            this.SaveDB();
        }

        /// <summary>
        /// 加载某种打印模板后，采用打印模板中条码设计默认的编码格式做为打印编码格式。
        /// </summary>
        /// <param name="_labelData"></param>
        public void SetDefaultBarCodeFormat(LabelData _labelData)
        {
            // Stops without changing the selection when there is no label, paper or element list.
            if (_labelData == null || _labelData.PaperData == null ||_labelData.PaperData.ElementList == null)
            {
                return;
            }
            // Stays -1 when no barcode element exists, and then the selection is left alone. Only
            // the first barcode element is read, because of the break.
            int format = -1; //默认格式
            if (_labelData.PaperData.ElementList != null)
            {
                foreach (DesignerElementConfig element in _labelData.PaperData.ElementList)
                {
                    if (element.PresentType == DesignerElementPresentType.BarCode)
                    {
                        format = element.DefaultBarCodeFormat;
                        break;
                    }
                }
            }
            // The match is by Value string, so a format number with no matching item leaves the
            // current selection. SetLabel differs: it selects by display text and lets the last
            // barcode element win.
            if (format >= 0)
            {
                foreach (var x in this.cmbFormat.Items)
                {
                    ComItemData item = x as ComItemData;
                    if (item.Value == format.ToString())
                    {
                        this.cmbFormat.SelectedItem = item;
                        return;
                    }
                }
            }
        }
        #endregion

        #region 功能方法
        private void InitFace()
        {
            //设置条码编码格式下拉框中的项
            this.SetBarcodeFormatSource();
            // Rotation items are added after the format items. Both methods append without
            // clearing.
            SetRoationDregree();
        }
        private void ResetCache(PrintSetupData _setupData)
        {
            // The cache holds whatever Serial.Copy returns, cast with as, so it becomes null if
            // that result is not a PrintSetupData. The Tag is taken from the argument's LabelData.
            m_initData = Serial.Copy(_setupData) as PrintSetupData;
            txtCurrentLabel.Tag = _setupData.LabelSetupData.LabelData;
            SetEnabled();
        }
        private void SetPaper()
        {
            // Only the width and height are taken from the chosen paper. The button is hidden in
            // the designer, so this runs only if it is made visible.
            FrmPaperList fm = new FrmPaperList();
            if (UIAssistorEx.ShowDialog(fm) == DialogResult.OK)
            {
                txtPaperWidth.Value = (decimal)fm.Result.Width;
                txtPaperHeight.Value = (decimal)fm.Result.Height;
            }
            // Runs even when the dialog is cancelled.
            ResetTip();
        }
        private void SetLabel()
        {
            FrmList_SelectDialog fm = new FrmList_SelectDialog();
            fm.Height = 600;
            fm.StartPosition = FormStartPosition.CenterParent;
            fm.CurrentLabel = txtCurrentLabel.Tag as LabelData;
            fm.Proxy = frmMain.LabelProxy;
            fm.Present = frmMain.LabelProxy.GetPresent().Data;
            // A cancelled dialog keeps the current label and every layout value.
            if (UIAssistorEx.ShowDialog(fm) != DialogResult.OK)
            {
                return;
            }
            LabelData label = fm.Result;
            txtCurrentLabel.Text = label.LabelName;
            txtCurrentLabel.Tag = label;
            // The loop does not break, so the last barcode element sets the format. The combo is
            // set through its Text to the element's format name, and the selection follows only
            // when that name equals an item's Text.
            if (label.PaperData.ElementList != null)
            {
                foreach (DesignerElementConfig element in label.PaperData.ElementList)
                {
                    if (element.PresentType == DesignerElementPresentType.BarCode)
                    {
                        this.cmbFormat.Text = ((ZXing.BarcodeFormat)element.DefaultBarCodeFormat).ToString();
                    }
                }
            }
            // The label's paper size and grid overwrite the controls. Values outside a control's
            // range throw here, for example a PageRowCount of 0 against a minimum of 1.
            this.txtPaperWidth.Value = (decimal)label.PaperData.mmWidth;
            this.txtPaperHeight.Value = (decimal) label.PaperData.mmHeight;
            this.txtLabelRowCount.Value = label.PaperData.PageRowCount;
            this.txtLabelRowSpace.Value = label.PaperData.PageRowSpan;
            this.txtLabelColCount.Value = label.PaperData.PageColCount;
            this.txtLabelColSpace.Value = label.PaperData.PageColSpan;
            ResetTip();
            SetEnabled();
        }
        private void Preview()
        {
            // The browser gets a fresh config and the main form's print list before it redraws.
            // The tip is hidden because the preview now matches the controls.
            PreviewBrowser preview = frmMain.browser;
            
            preview.Config = this.GetData();
            preview.Data = frmMain.PrintList;
            
            frmMain.browser.RefreshDocument();
            this.SetEnabled();//刷新底部工具条
            this.lblTip.Visible = false;
        }
        /// <summary>
        /// 打印
        /// </summary>
        private void Print()
        {
            object data = frmMain.PrintList;
            frmMain.browser.Config = GetData();
            // A separate print document is built from the same config and switched to print mode,
            // so the preview document is not reused for this job.
            LabelPrintDocument document = frmMain.browser.CreateDocument();
            document.Mode = DocumentDisplayMode.Print;
            // Stops with a warning when the document has no Data or the print list counts zero.
            if (document.Data == null || data.GetCount() == 0)
            {
                MessageBox.Show("没有数据可打印！", "验证提示", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                return;
            }
            // Validation runs before the printer dialog, so the user is not asked to pick a
            // printer for a job that would be rejected.
            string msg = document.ValidateData(document.Config);
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg, "验证提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            PrintDialog dialog = this.printDialog;
            dialog.Document = document;
            // Printing to file is allowed. A cancelled dialog leaves the browser's current
            // document unchanged.
            dialog.AllowPrintToFile = true;
            if (this.printDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The browser is given the document that is about to be printed.
            frmMain.browser.SetDocument(document);
            dialog.Document.Print();
        }
        private void EditLabel()
        {
            // Editing needs a chosen label in the Tag, otherwise the user only gets a notice.
            if (this.txtCurrentLabel.Tag == null)
            {
                MessageBox.Show("请先选择标签！", "操作提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            LabelManage.FrmMain label = new LabelManage.FrmMain();
            label.Caller = "edit";
            label.InitLabelData = this.txtCurrentLabel.Tag as LabelData;
            label.Proxy = frmMain.LabelProxy;
            label.Tag = frmMain;
            label.IsOnlyShowCloseButton = true;
            if (UIAssistorEx.ShowDialog(label, this.ParentForm) != DialogResult.OK)
            {
                return;
            }
            // Only the Tag is replaced with the edited label. The text box keeps showing the name
            // it had before.
            this.txtCurrentLabel.Tag = label.Result;
        }
        /// <summary>
        /// Public so other callers can refresh the main form's tool panel through this panel.
        /// </summary>
        public void SetEnabled()
        {
            frmMain.toolpanel.SetEnabled();
        }
        /// <summary>
        /// Shown whenever an input changes, and hidden again only by Preview.
        /// </summary>
        private void ResetTip()
        {
            this.lblTip.Visible = true;
            SetEnabled();
        }
        private void SaveDB()
        {
            try
            {
                PrintSetupData setupData = this.GetData();
                // Requires a loaded setup. If m_initData is null this throws, and the catch below
                // shows it as a system error.
                setupData.SetupId = m_initData.SetupId;
                var result = new PrintSetupDao().Update(setupData);
                // A non-empty ErrMessage means the update failed. The cache is not replaced, so
                // IsEditing keeps reporting the unsaved changes.
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    UIAssistorEx.ShowError(result);
                    return;
                }
                // The saved result becomes the new cache, so IsEditing returns false until the
                // next edit.
                this.ResetCache(result.Data);
            }
            catch (Exception ex)
            {
                // Any exception from reading the controls or from the update is reported here
                // instead of being passed on.
                MessageBox.Show(ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Each item's Value is a numeric string. GetData parses it with int.Parse, and ShowData
        /// and SetDefaultBarCodeFormat match against it, so a non-numeric Value would throw in
        /// GetData.
        /// </summary>
        private void SetBarcodeFormatSource()
        {
            this.cmbFormat.DisplayMember = "Text";
            this.cmbFormat.ValueMember = "Value";
            this.cmbFormat.Items.Add(new ComItemData() { Text = "AZTEC", Value = "1" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "CODABAR", Value = "2" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "CODE_39", Value = "4" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "CODE_93", Value = "8" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "CODE_128", Value = "16" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "DATA_MATRIX", Value = "32" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "EAN_8", Value = "64" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "EAN_13", Value = "128" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "ITF", Value = "256" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "MAXICODE", Value = "512" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "PDF_417", Value = "1024" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "QR_CODE", Value = "2048" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "RSS_14", Value = "4096" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "RSS_EXPANDED", Value = "8192" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "UPC_A", Value = "16384" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "UPC_E", Value = "32768" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "All_1D", Value = "61918" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "UPC_EAN_EXTENSION", Value = "65536" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "MSI", Value = "131072" });
            this.cmbFormat.Items.Add(new ComItemData() { Text = "PLESSEY", Value = "262144" });
        }
        private void SetRoationDregree()
        {
            // The angles are stored as strings and parsed back to int by GetData.
            this.cmbReverseAngle.DisplayMember = "Text";
            this.cmbReverseAngle.ValueMember = "Value";
            this.cmbReverseAngle.Items.Add(new ComItemData() { Text = "0", Value = "0" });
            this.cmbReverseAngle.Items.Add(new ComItemData() { Text = "90", Value = "90" });
            this.cmbReverseAngle.Items.Add(new ComItemData() { Text = "180", Value = "180" });
            this.cmbReverseAngle.Items.Add(new ComItemData() { Text = "270", Value = "270" });
        }
        private void SetLabelBarCodeFormat(LabelData _labelData)//将设置格式同步到每一个条码元素格式上
        {
            // With no selected format, the label's elements keep their current ApplyBarCodeFormat.
            if (string.IsNullOrEmpty(this.cmbFormat.Text) || cmbFormat.SelectedItem == null)
            {
                return;
            }
            // Only ApplyBarCodeFormat on barcode elements changes. DefaultBarCodeFormat, which
            // SetDefaultBarCodeFormat and SetLabel read, is left as it was.
            if (_labelData != null && _labelData.PaperData.ElementList != null)
            {
                ComItemData item = this.cmbFormat.SelectedItem as ComItemData;
                foreach (DesignerElementConfig element in _labelData.PaperData.ElementList)
                {
                    if (element.PresentType == DesignerElementPresentType.BarCode)
                    {
                        element.ApplyBarCodeFormat = int.Parse(item.Value.ToString());
                    }
                }
            }
        }
        private void cmbReverseAngle_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.cmbReverseAngle.Items.Count > 0)
            {
                // The tip is shown only on a real change. For example, with "0" stored, choosing
                // "90" shows the tip and stores "90", and choosing "90" again does nothing.
                if (((ComItemData)cmbReverseAngle.SelectedItem).Value != this._roationDregree)
                {
                    this.ResetTip();
                }
                this._roationDregree = ((ComItemData)cmbReverseAngle.SelectedItem).Value;
            }
        }
        #endregion
    }
}
