/*
 * Shows a modal picker that lists orders page by page and hands the chosen row back to the caller.
 * On load it styles the grid from the layout returned by Proxy.GetPresent, then calls InitData by
 * name through UIAssistor.AsyncCall to run the first SelectData. SelectData sends the inherited
 * OptionData and RequestData, an "OrderNo" filter taken from the search box, and a page index and
 * size to Proxy.SelectPage, then binds the rows to the grid. Confirm passes the current row's
 * bound item to Proxy.SelectReturnResult and stores the returned list in Result before closing
 * with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WinControls;
using WinModules.LabelBuilder.AppFace.Child.Grid;
using Microsoft.WinControls.Composite.FileterPanel;
using WinModules.LabelBuilder.Common.AssistTool;
using Microsoft.Common;
using WinModules.LabelBuilder.AppFace.Child.ImportSource;
using WinModules.Common.AssistTool;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.ComModel;

namespace WinModules.Common.SelectDialogs.Order
{
    public class FrmSelectOrder : WinModules.Common.SelectDialogs.Base.FrmSelectBase
    {
        public FrmSelectOrder()
        {
            InitializeComponent();
            // Gives the inherited Toolbar property the toolbar built by InitializeComponent, which
            // must therefore run first.
            this.Toolbar = toolbar;
            this.ShowInTaskbar = false;
        }

        /// <summary>
        /// Confirm assigns this the list from SelectResult; when the server reports an error it is
        /// set to null and the dialog stays open.
        /// </summary>
        public override object Result
        {
            get;
            set;
        }

        #region OnStart

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitFace();
            // InitData is named as a string, so renaming that method stops the first query without
            // a compile error. SetEnabled runs before any rows are bound.
            UIAssistor.AsyncCall(this, "InitData", null, 250);
            this.SetEnabled();
        }

        private void toolbar_itemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string contorl_name = e.ClickedItem.Name;
            // Only Confirm and Exit set DialogResult, and setting it is what closes the modal
            // form.
            switch (contorl_name)
            {
                case "tbbConfirm":
                    this.Confirm();
                    return;
                case "tbbExit":
                    this.DialogResult = DialogResult.Cancel;
                    return;
                case "tbbClearFilter":
                    this.ClearFilter();
                    break;
                default:
                    return;
            }
        }

        private void button_click(object sender, EventArgs e)
        {
            string contorl_name = (sender as System.Windows.Forms.Control).Name;
            switch (contorl_name)
            {
                case "btnSearch":
                    // Resets to page 1 because the new search text may return fewer pages than the
                    // current index.
                    this.pageBar.PageIndex = 1;
                    this.SelectData();
                    break;
            }
        }

        private void pageBar_pageChanged(object sender, EventArgs e)
        {
            this.SelectData();
        }
        #endregion

        #region 事件
        private void dg_currentCellChanged(object sender, EventArgs e)
        {
            this.SetEnabled();
        }
        public void SetEnabled()
        {
            // Confirm is enabled only while the grid has a current row; this is rechecked after
            // every query and every current-cell change.
            toolbar.Items["tbbConfirm"].Enabled = this.dg.CurrentRow != null;
        }
        #endregion

        #region 初始化界面

        private void InitFace()
        {
            GridPresentData _present = this.GetPresent();
            // GetPresent returns null when the server data is not a GridPresentData, and then the
            // grid keeps its designer style.
            if(_present!=null)
            {
                this.SetGridStyle(_present);
            }
            txtSearch.TextBox.InputPrompt = "请输入单号进行查询";
            txtSearch.TextBox.MaxLength = 40;
            txtSearch.AsyncSetFocus(false, 100);
            // Assigns the handler rather than adding it, so it replaces any earlier PageChanged
            // handler.
            this.pageBar.PageChanged = new EventHandler(pageBar_pageChanged);
        }

        /// <summary>
        /// 列表样式
        /// </summary>
        private void SetGridStyle(GridPresentData _present)
        {
            DataGridViewEx dg = this.dg;
            GridAssistor.SetGridStyle(dg, _present);
            dg.HeaderBackgroundImage = null;
            dg.MultiSelect = false;
            dg.CreateStyleColumns();
            // Needs CreateStyleColumns to have produced at least one column, otherwise Columns[0]
            // throws.
            DataGridViewColumnExtension.SetOffset(dg.Columns[0], 10, 0);
        }

        private void InitData()
        {
            this.SelectData();
        }

        private void Confirm()
        {
            if(this.dg.CurrentRow==null)
            {
                MessageBox.Show("没选择任何数据！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            this.Result = this.SelectResult();
            // A null result means SelectResult has already shown the error; the dialog stays open
            // so the user can retry or exit.
            if (this.Result == null)
                return;
        
            this.DialogResult = DialogResult.OK;
        }

        private void ClearFilter()
        {
            this.pageBar.PageIndex = 1;
            this.SetEnabled();
        }

        #endregion

        #region 处理样式
        private GridPresentData GetPresent()
        {
            SQLResult<object> ret = Proxy.GetPresent(LabelBuilderGridStyleType.Import_Order, this.RequestData);
            // The error is shown, but the method still returns ret.Data, which may be null.
            if (!string.IsNullOrEmpty(ret.ErrMessage))
            {
                UIAssistorEx.ShowError(ret);
            }
            return ret.Data as GridPresentData;
        }
        #endregion

        #region 查询
        private void SelectData()
        {
            ImportSourceQuery entity = new ImportSourceQuery();
            entity.OptionData = this.OptionData;
            entity.SoruceData = this.RequestData;

            Microsoft.WinControls.Composite.Common.FilterFieldData filed = new Microsoft.WinControls.Composite.Common.FilterFieldData();
            filed.FieldName = "OrderNo";
            filed.FieldValue = this.txtSearch.TextBox.Text.Trim();
            entity.FilterList.Add(filed);
            // Sizes the page to the rows that fit in the grid. With the designer sizes (height
            // 602, header 40, row 40), (602 − 40) / 40 = 14, and integer division drops the
            // remainder of 2. The grid is docked to fill, so the runtime height can give a
            // different count.
            int pageSize = (this.dg.Height - this.dg.ColumnHeadersHeight) / this.dg.RowTemplate.Height;
            var pageIndex = this.pageBar.PageIndex;
            PaginationResult<List<object>> ret = this.Proxy.SelectPage(entity, pageIndex, pageSize, true);
            // A null page result is treated as a query the proxy does not support.
            if (ret == null)
            {
                MessageBox.Show("功能未实现！");
                return;
            }
            if (!string.IsNullOrEmpty(ret.ErrMessage))
            {
                MessageBox.Show("系统运行出错!\r\n详细：" + ret.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.dg.DataSource = ret.Data;
            this.pageBar.ShowData(ret);
            this.dg.Focus();
            // Binding new data changes the current row, so the Confirm state is refreshed
            // afterwards.
            this.SetEnabled();
        }

        private List<object> SelectResult()
        {
            ImportSourceQuery entity = new ImportSourceQuery();
            entity.SoruceData = this.RequestData;
            // Sends the selected row's bound object as Tag. Unlike SelectData, no OptionData or
            // filter is sent here.
            entity.Tag = this.dg.CurrentRow.DataBoundItem;
            SQLResult<List<object>> ret = this.Proxy.SelectReturnResult(entity);
            if (!string.IsNullOrEmpty(ret.ErrMessage))
            {
                MessageBox.Show("系统运行出错!\r\n详细：" + ret.ErrMessage, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            return ret.Data;
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters listViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            Microsoft.WinControls.Common.ListTreeViewConfig treeConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerSearch = new Microsoft.WinControls.Composite.FileterPanel.SearchPanel();
            this.txtSearch = new Microsoft.WinControls.Default.TextBoxUC();
            this.btnSearch = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.bannerToolbar = new System.Windows.Forms.Panel();
            this.toolbar = new System.Windows.Forms.ToolStrip();
            this.tbbConfirm = new System.Windows.Forms.ToolStripButton();
            this.tbbExit = new System.Windows.Forms.ToolStripButton();
            this.bannerFooter = new System.Windows.Forms.Panel();
            this.pageBar = new Microsoft.WinControls.PageBar();
            this.spLine02 = new Microsoft.WinControls.LineSpeator();
            this.spLine01 = new Microsoft.WinControls.LineSpeator();
            this.bannerWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.bannerSearch.SuspendLayout();
            this.bannerToolbar.SuspendLayout();
            this.toolbar.SuspendLayout();
            this.bannerFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // baseHeadPanel
            // 
            this.baseHeadPanel.Location = new System.Drawing.Point(1, 1);
            this.baseHeadPanel.Size = new System.Drawing.Size(1022, 35);
            // 
            // baseBodyPanel
            // 
            this.baseBodyPanel.Location = new System.Drawing.Point(1, 36);
            this.baseBodyPanel.Size = new System.Drawing.Size(1022, 731);
            // 
            // bannerWork
            // 
            this.bannerWork.BackColor = System.Drawing.Color.White;
            this.bannerWork.Controls.Add(this.dg);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(1, 119);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new System.Drawing.Size(1022, 602);
            this.bannerWork.TabIndex = 1;
            // 
            // dg
            // 
            this.dg.BackgroundColor = System.Drawing.Color.White;
            this.dg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dg.CellBorderColor = System.Drawing.Color.Silver;
            this.dg.CellBorderIndent = 0;
            this.dg.CellBorderPattern = null;
            this.dg.CellBorderWidth = 1;
            this.dg.CellOffsetHeight = 0;
            this.dg.CheckColumnName = null;
            this.dg.ClickSpeedSpan = 0;
            this.dg.ColumnHeaderRowCount = 2;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg.ColumnHeadersHeight = 40;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.DefaultCellStyle = dataGridViewCellStyle2;
            this.dg.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dg.DisableForeColor = System.Drawing.Color.Gray;
            this.dg.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.None;
            this.dg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dg.GridColor = System.Drawing.Color.Gainsboro;
            this.dg.HeaderBackgroundImage = null;
            this.dg.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            this.dg.HeaderVerticalBorderColor = System.Drawing.Color.Silver;
            this.dg.HideSelection = false;
            this.dg.IgnoreCustomDraw = false;
            this.dg.IsApplyCustomMutilSelect = false;
            this.dg.IsChangeCursorWhenMouseMove = true;
            this.dg.IsDrawCellOutBorder = false;
            this.dg.IsIgnoreCurrentCellBackground = false;
            this.dg.IsIgnoreEc = false;
            this.dg.IsIgnoreHalfRow = false;
            this.dg.IsRefreshVisibleRangeWhenEc = true;
            this.dg.IsRepairBorder = false;
            this.dg.IsSetFocusWhenClick = true;
            this.dg.IsSuspending = false;
            listViewItemParameters1.Height = 143;
            listViewItemParameters1.Radius = 0;
            listViewItemParameters1.Space = 0;
            listViewItemParameters1.Width = 125;
            this.dg.ListViewItemParameters = listViewItemParameters1;
            this.dg.Location = new System.Drawing.Point(0, 0);
            this.dg.MinRowHeight = 0;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            this.dg.RowHeadersVisible = false;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.RowTemplate.Height = 40;
            this.dg.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg.Size = new System.Drawing.Size(1022, 602);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 3;
            this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            treeConfig1.ChildListName = null;
            treeConfig1.CollapsedValue = null;
            treeConfig1.EcIconPropertyName = null;
            treeConfig1.ExpandedValue = null;
            treeConfig1.Indent = 12;
            markSign1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10))))); ;
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new System.Drawing.Size(9, 9);
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.Triangle;
            treeConfig1.MarkSign = markSign1;
            treeConfig1.ParentPropertyName = null;
            treeConfig1.RowSpanPropertyName = null;
            treeConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = treeConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.None;
            this.dg.VirtualMode = true;
            this.dg.CurrentCellChanged += new System.EventHandler(this.dg_currentCellChanged);
            // 
            // bannerSearch
            // 
            this.bannerSearch.BackColor = System.Drawing.Color.White;
            this.bannerSearch.Controls.Add(this.txtSearch);
            this.bannerSearch.Controls.Add(this.btnSearch);
            this.bannerSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerSearch.Location = new System.Drawing.Point(1, 67);
            this.bannerSearch.Name = "bannerSearch";
            this.bannerSearch.Padding = new System.Windows.Forms.Padding(1);
            this.bannerSearch.Size = new System.Drawing.Size(1022, 50);
            this.bannerSearch.TabIndex = 4;
            // 
            // txtSearch
            // 
            this.txtSearch.BorderColor = System.Drawing.Color.Silver;
            this.txtSearch.ClearButtonClickWidth = 40;
            this.txtSearch.ClearButtonForeColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.txtSearch.ClearButtonOffsetX = -12;
            this.txtSearch.ClearButtonOffsetY = -1;
            this.txtSearch.ClearButtonSize = 8;
            this.txtSearch.CustomPadding = new System.Windows.Forms.Padding(10, 2, 2, 2);
            this.txtSearch.DecimalPlaces = 0;
            this.txtSearch.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearch.ForeColor = System.Drawing.Color.Black;
            this.txtSearch.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtSearch.IsAutoModifyEmptyToZero = true;
            this.txtSearch.IsInputOnlyInputChinese = false;
            this.txtSearch.IsOnlyInputNumeric = false;
            this.txtSearch.IsSelectTextWhenEnter = true;
            this.txtSearch.IsShowClearButton = true;
            this.txtSearch.IsShowZero = true;
            this.txtSearch.IsTrimTailZero = false;
            this.txtSearch.KeyBoardIcon = null;
            this.txtSearch.Location = new System.Drawing.Point(11, 11);
            this.txtSearch.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtSearch.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Padding = new System.Windows.Forms.Padding(10, 8, 45, 8);
            this.txtSearch.Radius = 16;
            this.txtSearch.Size = new System.Drawing.Size(283, 29);
            this.txtSearch.TabIndex = 22;
            this.txtSearch.Tail = "";
            this.txtSearch.TailOffsetX = 0;
            this.txtSearch.TailOffsetY = 0;
            this.txtSearch.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // btnSearch
            // 
            this.btnSearch.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.BorderColor = System.Drawing.Color.Silver;
            this.btnSearch.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSearch.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSearch.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSearch.CornerTip.Height = 20;
            this.btnSearch.CornerTip.MinValue = 99;
            this.btnSearch.CornerTip.OffsetY = 0;
            this.btnSearch.CornerTip.OffseX = 0;
            this.btnSearch.CornerTip.Value = 0;
            this.btnSearch.CornerTip.Width = 25;
            this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearch.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.btnSearch.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSearch.DisableForeColor = System.Drawing.Color.DarkGray;
            this.btnSearch.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.FocusBackColor = System.Drawing.SystemColors.Control;
            this.btnSearch.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnSearch.FocusForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.IgnoreFocused = true;
            this.btnSearch.IgnoreMouseOver = false;
            this.btnSearch.IgnoreMouseOverOffset = false;
            this.btnSearch.Image = null;
            this.btnSearch.ImageGrayLevelWhenDisable = 100;
            this.btnSearch.ImageOffsetX = 0;
            this.btnSearch.ImageOffsetY = 0;
            this.btnSearch.IsAloneLayoutImage = false;
            this.btnSearch.IsCallMouseDownWhenEnter = true;
            this.btnSearch.IsHideVriticalBorder = false;
            this.btnSearch.IsIgnoreBrushBorder = false;
            this.btnSearch.IsIgnoreEnter = false;
            this.btnSearch.IsProcessImageWhenDisable = true;
            this.btnSearch.IsProcessTransparentBackground = true;
            this.btnSearch.IsShowTip = false;
            this.btnSearch.Location = new System.Drawing.Point(305, 11);
            this.btnSearch.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnSearch.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnSearch.MouseOverForeColor = System.Drawing.Color.White;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Radius = 8;
            this.btnSearch.Size = new System.Drawing.Size(62, 29);
            this.btnSearch.TabIndex = 21;
            this.btnSearch.Text = "查询";
            this.btnSearch.TextOffsetX = 0;
            this.btnSearch.TextOffsetY = 0;
            this.btnSearch.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnSearch.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSearch.Tip.Count = 0;
            this.btnSearch.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSearch.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSearch.Tip.OffsetY = 0;
            this.btnSearch.Tip.OffseX = 0;
            this.btnSearch.Tip.Radius = 8;
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.button_click);
            // 
            // bannerToolbar
            // 
            this.bannerToolbar.BackColor = System.Drawing.SystemColors.Control;
            this.bannerToolbar.Controls.Add(this.toolbar);
            this.bannerToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerToolbar.Location = new System.Drawing.Point(1, 38);
            this.bannerToolbar.Margin = new System.Windows.Forms.Padding(0);
            this.bannerToolbar.Name = "bannerToolbar";
            this.bannerToolbar.Size = new System.Drawing.Size(1022, 29);
            this.bannerToolbar.TabIndex = 2;
            // 
            // toolbar
            // 
            this.toolbar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolbar.AutoSize = false;
            this.toolbar.BackColor = System.Drawing.Color.Transparent;
            this.toolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.toolbar.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolbar.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbbConfirm,
            this.tbbExit});
            this.toolbar.Location = new System.Drawing.Point(0, 0);
            this.toolbar.Name = "toolbar";
            this.toolbar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolbar.Size = new System.Drawing.Size(1024, 28);
            this.toolbar.TabIndex = 1;
            this.toolbar.Text = "toolStrip1";
            this.toolbar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolbar_itemClicked);
            // 
            // tbbConfirm
            // 
            this.tbbConfirm.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbbConfirm.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tbbConfirm.Image = Microsoft.WinModules.Properties.Resources.confirm;
            this.tbbConfirm.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbConfirm.Name = "tbbConfirm";
            this.tbbConfirm.Size = new System.Drawing.Size(49, 25);
            this.tbbConfirm.Text = "确定";
            // 
            // tbbExit
            // 
            this.tbbExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.tbbExit.Image = Microsoft.WinModules.Properties.Resources.exit;
            this.tbbExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbbExit.Name = "tbbExit";
            this.tbbExit.Size = new System.Drawing.Size(49, 25);
            this.tbbExit.Text = "返回";
            // 
            // bannerFooter
            // 
            this.bannerFooter.BackColor = System.Drawing.SystemColors.Control;
            this.bannerFooter.Controls.Add(this.pageBar);
            this.bannerFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerFooter.Location = new System.Drawing.Point(1, 721);
            this.bannerFooter.Name = "bannerFooter";
            this.bannerFooter.Size = new System.Drawing.Size(1022, 46);
            this.bannerFooter.TabIndex = 3;
            // 
            // pageBar
            // 
            this.pageBar.Enabled = false;
            this.pageBar.Location = new System.Drawing.Point(3, 3);
            this.pageBar.Name = "pageBar";
            this.pageBar.PageIndex = 1;
            this.pageBar.Size = new System.Drawing.Size(473, 28);
            this.pageBar.TabIndex = 4;
            // 
            // spLine02
            // 
            this.spLine02.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.spLine02.Dock = System.Windows.Forms.DockStyle.Top;
            this.spLine02.LineColorA = System.Drawing.Color.White;
            this.spLine02.LineColorB = System.Drawing.Color.Gainsboro;
            this.spLine02.LinePattern = null;
            this.spLine02.Location = new System.Drawing.Point(1, 117);
            this.spLine02.Name = "spLine02";
            this.spLine02.OffsetLength = 0;
            this.spLine02.ShadowColor = System.Drawing.Color.Empty;
            this.spLine02.ShadowType = Microsoft.WinControls.SplitShadowType.None;
            this.spLine02.ShadowWidth = 0;
            this.spLine02.Size = new System.Drawing.Size(1022, 2);
            this.spLine02.TabIndex = 5;
            // 
            // spLine01
            // 
            this.spLine01.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.spLine01.Dock = System.Windows.Forms.DockStyle.Top;
            this.spLine01.LineColorA = System.Drawing.SystemColors.Control;
            this.spLine01.LineColorB = System.Drawing.Color.Gainsboro;
            this.spLine01.LinePattern = null;
            this.spLine01.Location = new System.Drawing.Point(1, 36);
            this.spLine01.Name = "spLine01";
            this.spLine01.OffsetLength = 0;
            this.spLine01.ShadowColor = System.Drawing.Color.Empty;
            this.spLine01.ShadowType = Microsoft.WinControls.SplitShadowType.None;
            this.spLine01.ShadowWidth = 0;
            this.spLine01.Size = new System.Drawing.Size(1022, 2);
            this.spLine01.TabIndex = 6;
            // 
            // FrmSelectOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.spLine02);
            this.Controls.Add(this.bannerFooter);
            this.Controls.Add(this.bannerSearch);
            this.Controls.Add(this.bannerToolbar);
            this.Controls.Add(this.spLine01);
            this.Name = "FrmSelectOrder";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.Text = "选择商品（从档案)";
            this.Controls.SetChildIndex(this.baseHeadPanel, 0);
            this.Controls.SetChildIndex(this.baseBodyPanel, 0);
            this.Controls.SetChildIndex(this.spLine01, 0);
            this.Controls.SetChildIndex(this.bannerToolbar, 0);
            this.Controls.SetChildIndex(this.bannerSearch, 0);
            this.Controls.SetChildIndex(this.bannerFooter, 0);
            this.Controls.SetChildIndex(this.spLine02, 0);
            this.Controls.SetChildIndex(this.bannerWork, 0);
            this.bannerWork.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.bannerSearch.ResumeLayout(false);
            this.bannerToolbar.ResumeLayout(false);
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.bannerFooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel bannerWork;
        private System.Windows.Forms.Panel bannerToolbar;
        private System.Windows.Forms.ToolStripButton tbbConfirm;
        private System.Windows.Forms.ToolStripButton tbbExit;
        private System.Windows.Forms.Panel bannerFooter;
        private System.Windows.Forms.ToolStrip toolbar;
        /// <summary>
        /// The grid is public while the other controls are private.
        /// </summary>
        public Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
        SearchPanel bannerSearch;
        private LineSpeator spLine02;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSearch;
        private Microsoft.WinControls.Default.TextBoxUC txtSearch;
        private LineSpeator spLine01;
        /// <summary>
        /// The designer sets PageIndex to 1 and leaves the bar disabled; only SelectData calls
        /// ShowData with each page result.
        /// </summary>
        private PageBar pageBar; 
        #endregion
    }
}
