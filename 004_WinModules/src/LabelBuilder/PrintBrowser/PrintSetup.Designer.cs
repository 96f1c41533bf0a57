namespace WinModules.LabelBuilder.PrintBrowser
{
    partial class PrintSetup
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.spRow1 = new System.Windows.Forms.Panel();
            this.btnPrint = new System.Windows.Forms.Button();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.btnPreview = new System.Windows.Forms.Button();
            this.spRow3 = new System.Windows.Forms.Panel();
            this.spRow2 = new System.Windows.Forms.Panel();
            this.lblTip = new System.Windows.Forms.Label();
            this.blkLabel = new Microsoft.WinControls.Default.PanelEx();
            this.cmbReverseAngle = new System.Windows.Forms.ComboBox();
            this.lblLabelOffsetXTail = new System.Windows.Forms.Label();
            this.lblLabelOffsetYTail = new System.Windows.Forms.Label();
            this.lblLabelOffsetX = new System.Windows.Forms.Label();
            this.lblLabelOffsetY = new System.Windows.Forms.Label();
            this.txtLabelOffsetY = new System.Windows.Forms.NumericUpDown();
            this.txtLabelOffsetX = new System.Windows.Forms.NumericUpDown();
            this.lblNote_Line3 = new System.Windows.Forms.Label();
            this.btnEdit = new System.Windows.Forms.Button();
            this.lblNote_Line1 = new System.Windows.Forms.Label();
            this.lblNote_Line2 = new System.Windows.Forms.Label();
            this.cmbFormat = new System.Windows.Forms.ComboBox();
            this.lblFormat = new System.Windows.Forms.Label();
            this.lblLabelRowCountTail = new System.Windows.Forms.Label();
            this.lblLabelRowCount = new System.Windows.Forms.Label();
            this.txtLabelRowCount = new System.Windows.Forms.NumericUpDown();
            this.lblCurrentLabelRequire = new System.Windows.Forms.Label();
            this.btnSetCurrentLabel = new System.Windows.Forms.Button();
            this.txtCurrentLabel = new System.Windows.Forms.TextBox();
            this.blkLabelHeader = new System.Windows.Forms.Panel();
            this.lblLabelTitle = new System.Windows.Forms.Label();
            this.lblCurrentLabel = new System.Windows.Forms.Label();
            this.lblLabelColSpaceTail = new System.Windows.Forms.Label();
            this.lblLabelColCount = new System.Windows.Forms.Label();
            this.txtLabelRowSpace = new System.Windows.Forms.NumericUpDown();
            this.lblLabelColSpace = new System.Windows.Forms.Label();
            this.txtLabelColSpace = new System.Windows.Forms.NumericUpDown();
            this.lblLabelRowSpaceTail = new System.Windows.Forms.Label();
            this.lblLabelRowSpace = new System.Windows.Forms.Label();
            this.txtLabelColCountTail = new System.Windows.Forms.Label();
            this.txtLabelColCount = new System.Windows.Forms.NumericUpDown();
            this.blkPaper = new Microsoft.WinControls.Default.PanelEx();
            this.txtPaperWidth = new System.Windows.Forms.NumericUpDown();
            this.lblPageSizeTail = new System.Windows.Forms.Label();
            this.txtPaperHeight = new System.Windows.Forms.NumericUpDown();
            this.btnSetPaper = new System.Windows.Forms.Button();
            this.rbtDirectionVertical = new System.Windows.Forms.RadioButton();
            this.lblPaperDirection = new System.Windows.Forms.Label();
            this.rbtDirectionHorizontal = new System.Windows.Forms.RadioButton();
            this.blkPaperHeader = new System.Windows.Forms.Panel();
            this.lblPaperTitle = new System.Windows.Forms.Label();
            this.lblPaperSize = new System.Windows.Forms.Label();
            this.txtPaperMarginBottom = new System.Windows.Forms.NumericUpDown();
            this.lblPaperMarginRight = new System.Windows.Forms.Label();
            this.lblPaperMarginBottom = new System.Windows.Forms.Label();
            this.lblPaperMarginTop = new System.Windows.Forms.Label();
            this.txtPaperMarginLeft = new System.Windows.Forms.NumericUpDown();
            this.txtPaperMarginTop = new System.Windows.Forms.NumericUpDown();
            this.txtPaperSplit = new System.Windows.Forms.Label();
            this.lblPaperMarginLeft = new System.Windows.Forms.Label();
            this.txtPaperMarginRight = new System.Windows.Forms.NumericUpDown();
            this.lblPrintReverse = new System.Windows.Forms.Label();
            this.lblReverseAngle = new System.Windows.Forms.Label();
            this.blkLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelOffsetY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelOffsetX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelRowCount)).BeginInit();
            this.blkLabelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelRowSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelColSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelColCount)).BeginInit();
            this.blkPaper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaperWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaperHeight)).BeginInit();
            this.blkPaperHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaperMarginBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaperMarginLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaperMarginTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaperMarginRight)).BeginInit();
            this.SuspendLayout();
            // 
            // spRow1
            // 
            this.spRow1.Dock = System.Windows.Forms.DockStyle.Top;
            this.spRow1.Location = new System.Drawing.Point(8, 217);
            this.spRow1.Name = "spRow1";
            this.spRow1.Size = new System.Drawing.Size(296, 10);
            this.spRow1.TabIndex = 48;
            // 
            // btnPrint
            // 
            this.btnPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnPrint.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPrint.Location = new System.Drawing.Point(8, 646);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(296, 44);
            this.btnPrint.TabIndex = 18;
            this.btnPrint.Text = "开始打印";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnPreview
            // 
            this.btnPreview.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnPreview.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.btnPreview.Location = new System.Drawing.Point(8, 596);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(296, 42);
            this.btnPreview.TabIndex = 17;
            this.btnPreview.Text = "生成预览";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.buttons_click);
            // 
            // spRow3
            // 
            this.spRow3.Dock = System.Windows.Forms.DockStyle.Top;
            this.spRow3.Location = new System.Drawing.Point(8, 638);
            this.spRow3.Name = "spRow3";
            this.spRow3.Size = new System.Drawing.Size(296, 8);
            this.spRow3.TabIndex = 54;
            // 
            // spRow2
            // 
            this.spRow2.Dock = System.Windows.Forms.DockStyle.Top;
            this.spRow2.Location = new System.Drawing.Point(8, 586);
            this.spRow2.Name = "spRow2";
            this.spRow2.Size = new System.Drawing.Size(296, 10);
            this.spRow2.TabIndex = 51;
            // 
            // lblTip
            // 
            this.lblTip.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTip.ForeColor = System.Drawing.Color.Red;
            this.lblTip.Image = global::Microsoft.WinModules.Properties.Resources.tip;
            this.lblTip.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTip.Location = new System.Drawing.Point(8, 690);
            this.lblTip.Name = "lblTip";
            this.lblTip.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.lblTip.Size = new System.Drawing.Size(296, 43);
            this.lblTip.TabIndex = 55;
            this.lblTip.Text = "   配置已变更点击【生成预览】可看效果";
            this.lblTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // blkLabel
            // 
            this.blkLabel.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.blkLabel.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.blkLabel.ArrowHeight = 0;
            this.blkLabel.ArrowOffset = 50;
            this.blkLabel.ArrowWidth = 0;
            this.blkLabel.BackColor = System.Drawing.Color.White;
            this.blkLabel.BorderColor = System.Drawing.Color.LightGray;
            this.blkLabel.BottomBorderIndent = 0;
            this.blkLabel.Controls.Add(this.lblReverseAngle);
            this.blkLabel.Controls.Add(this.lblPrintReverse);
            this.blkLabel.Controls.Add(this.cmbReverseAngle);
            this.blkLabel.Controls.Add(this.lblLabelOffsetXTail);
            this.blkLabel.Controls.Add(this.lblLabelOffsetYTail);
            this.blkLabel.Controls.Add(this.lblLabelOffsetX);
            this.blkLabel.Controls.Add(this.lblLabelOffsetY);
            this.blkLabel.Controls.Add(this.txtLabelOffsetY);
            this.blkLabel.Controls.Add(this.txtLabelOffsetX);
            this.blkLabel.Controls.Add(this.lblNote_Line3);
            this.blkLabel.Controls.Add(this.btnEdit);
            this.blkLabel.Controls.Add(this.lblNote_Line1);
            this.blkLabel.Controls.Add(this.lblNote_Line2);
            this.blkLabel.Controls.Add(this.cmbFormat);
            this.blkLabel.Controls.Add(this.lblFormat);
            this.blkLabel.Controls.Add(this.lblLabelRowCountTail);
            this.blkLabel.Controls.Add(this.lblLabelRowCount);
            this.blkLabel.Controls.Add(this.txtLabelRowCount);
            this.blkLabel.Controls.Add(this.lblCurrentLabelRequire);
            this.blkLabel.Controls.Add(this.btnSetCurrentLabel);
            this.blkLabel.Controls.Add(this.txtCurrentLabel);
            this.blkLabel.Controls.Add(this.blkLabelHeader);
            this.blkLabel.Controls.Add(this.lblCurrentLabel);
            this.blkLabel.Controls.Add(this.lblLabelColSpaceTail);
            this.blkLabel.Controls.Add(this.lblLabelColCount);
            this.blkLabel.Controls.Add(this.txtLabelRowSpace);
            this.blkLabel.Controls.Add(this.lblLabelColSpace);
            this.blkLabel.Controls.Add(this.txtLabelColSpace);
            this.blkLabel.Controls.Add(this.lblLabelRowSpaceTail);
            this.blkLabel.Controls.Add(this.lblLabelRowSpace);
            this.blkLabel.Controls.Add(this.txtLabelColCountTail);
            this.blkLabel.Controls.Add(this.txtLabelColCount);
            this.blkLabel.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Line;
            this.blkLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.blkLabel.HeaderBackColor = System.Drawing.Color.Empty;
            this.blkLabel.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.blkLabel.HeaderBottomLineOffsetWidth = 0;
            this.blkLabel.HeaderBottomLineOffsetX = 0;
            this.blkLabel.HeaderBottomLineOffsetY = 0;
            this.blkLabel.HeaderBottomLineVisible = false;
            this.blkLabel.HeaderHeight = 0;
            this.blkLabel.HeaderWidth = 0;
            this.blkLabel.IsHideBottomBorder = false;
            this.blkLabel.IsHideLeftBorder = false;
            this.blkLabel.IsHideRightBorder = false;
            this.blkLabel.IsHideTopBorder = false;
            this.blkLabel.IsIgnoreBorder = false;
            this.blkLabel.IsIgnoreFillHeaderBackColor = false;
            this.blkLabel.LeftBorderIndent = 0;
            this.blkLabel.Location = new System.Drawing.Point(8, 227);
            this.blkLabel.Name = "blkLabel";
            this.blkLabel.Padding = new System.Windows.Forms.Padding(1);
            this.blkLabel.Radius = 0;
            this.blkLabel.RightBorderIndent = 0;
            this.blkLabel.ShadowColor = System.Drawing.Color.Empty;
            this.blkLabel.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.blkLabel.ShadowWidth = 0;
            this.blkLabel.Size = new System.Drawing.Size(296, 359);
            this.blkLabel.TabIndex = 46;
            // 
            // cmbReverseAngle
            // 
            this.cmbReverseAngle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReverseAngle.FormattingEnabled = true;
            this.cmbReverseAngle.Location = new System.Drawing.Point(82, 270);
            this.cmbReverseAngle.Name = "cmbReverseAngle";
            this.cmbReverseAngle.Size = new System.Drawing.Size(114, 20);
            this.cmbReverseAngle.TabIndex = 62;
            this.cmbReverseAngle.SelectedValueChanged += new System.EventHandler(this.cmbReverseAngle_SelectedValueChanged);
            // 
            // lblLabelOffsetXTail
            // 
            this.lblLabelOffsetXTail.AutoSize = true;
            this.lblLabelOffsetXTail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLabelOffsetXTail.Location = new System.Drawing.Point(213, 189);
            this.lblLabelOffsetXTail.Name = "lblLabelOffsetXTail";
            this.lblLabelOffsetXTail.Size = new System.Drawing.Size(17, 12);
            this.lblLabelOffsetXTail.TabIndex = 61;
            this.lblLabelOffsetXTail.Text = "mm";
            // 
            // lblLabelOffsetYTail
            // 
            this.lblLabelOffsetYTail.AutoSize = true;
            this.lblLabelOffsetYTail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLabelOffsetYTail.Location = new System.Drawing.Point(213, 216);
            this.lblLabelOffsetYTail.Name = "lblLabelOffsetYTail";
            this.lblLabelOffsetYTail.Size = new System.Drawing.Size(17, 12);
            this.lblLabelOffsetYTail.TabIndex = 60;
            this.lblLabelOffsetYTail.Text = "mm";
            // 
            // lblLabelOffsetX
            // 
            this.lblLabelOffsetX.AutoSize = true;
            this.lblLabelOffsetX.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLabelOffsetX.Location = new System.Drawing.Point(11, 192);
            this.lblLabelOffsetX.Name = "lblLabelOffsetX";
            this.lblLabelOffsetX.Size = new System.Drawing.Size(65, 12);
            this.lblLabelOffsetX.TabIndex = 55;
            this.lblLabelOffsetX.Text = "打印左偏移";
            // 
            // lblLabelOffsetY
            // 
            this.lblLabelOffsetY.AutoSize = true;
            this.lblLabelOffsetY.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLabelOffsetY.Location = new System.Drawing.Point(11, 215);
            this.lblLabelOffsetY.Name = "lblLabelOffsetY";
            this.lblLabelOffsetY.Size = new System.Drawing.Size(65, 12);
            this.lblLabelOffsetY.TabIndex = 59;
            this.lblLabelOffsetY.Text = "打印上偏移";
            // 
            // txtLabelOffsetY
            // 
            this.txtLabelOffsetY.BackColor = System.Drawing.Color.White;
            this.txtLabelOffsetY.Location = new System.Drawing.Point(82, 214);
            this.txtLabelOffsetY.Name = "txtLabelOffsetY";
            this.txtLabelOffsetY.Size = new System.Drawing.Size(114, 21);
            this.txtLabelOffsetY.TabIndex = 58;
            // 
            // txtLabelOffsetX
            // 
            this.txtLabelOffsetX.BackColor = System.Drawing.Color.White;
            this.txtLabelOffsetX.Location = new System.Drawing.Point(82, 187);
            this.txtLabelOffsetX.Name = "txtLabelOffsetX";
            this.txtLabelOffsetX.Size = new System.Drawing.Size(114, 21);
            this.txtLabelOffsetX.TabIndex = 57;
            // 
            // lblNote_Line3
            // 
            this.lblNote_Line3.AutoEllipsis = true;
            this.lblNote_Line3.AutoSize = true;
            this.lblNote_Line3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNote_Line3.Location = new System.Drawing.Point(35, 336);
            this.lblNote_Line3.Name = "lblNote_Line3";
            this.lblNote_Line3.Size = new System.Drawing.Size(203, 12);
            this.lblNote_Line3.TabIndex = 54;
            this.lblNote_Line3.Text = "如果遇到格式不正确，可尝试Code128";
            // 
            // btnEdit
            // 
            this.btnEdit.Image = global::Microsoft.WinModules.Properties.Resources.edit;
            this.btnEdit.Location = new System.Drawing.Point(238, 35);
            this.btnEdit.Margin = new System.Windows.Forms.Padding(0);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(31, 23);
            this.btnEdit.TabIndex = 53;
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.buttons_click);
            // 
            // lblNote_Line1
            // 
            this.lblNote_Line1.AutoSize = true;
            this.lblNote_Line1.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNote_Line1.Location = new System.Drawing.Point(11, 297);
            this.lblNote_Line1.Name = "lblNote_Line1";
            this.lblNote_Line1.Size = new System.Drawing.Size(185, 12);
            this.lblNote_Line1.TabIndex = 52;
            this.lblNote_Line1.Text = "注：每次最好打印一种格式的条码";
            // 
            // lblNote_Line2
            // 
            this.lblNote_Line2.AutoEllipsis = true;
            this.lblNote_Line2.AutoSize = true;
            this.lblNote_Line2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lblNote_Line2.Location = new System.Drawing.Point(34, 315);
            this.lblNote_Line2.Name = "lblNote_Line2";
            this.lblNote_Line2.Size = new System.Drawing.Size(161, 12);
            this.lblNote_Line2.TabIndex = 51;
            this.lblNote_Line2.Text = "格式必须正确，否则无法扫瞄";
            // 
            // cmbFormat
            // 
            this.cmbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFormat.FormattingEnabled = true;
            this.cmbFormat.Location = new System.Drawing.Point(82, 242);
            this.cmbFormat.Name = "cmbFormat";
            this.cmbFormat.Size = new System.Drawing.Size(114, 20);
            this.cmbFormat.TabIndex = 50;
            // 
            // lblFormat
            // 
            this.lblFormat.AutoSize = true;
            this.lblFormat.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblFormat.Location = new System.Drawing.Point(12, 246);
            this.lblFormat.Name = "lblFormat";
            this.lblFormat.Size = new System.Drawing.Size(53, 12);
            this.lblFormat.TabIndex = 49;
            this.lblFormat.Text = "编码格式";
            // 
            // lblLabelRowCountTail
            // 
            this.lblLabelRowCountTail.AutoSize = true;
            this.lblLabelRowCountTail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLabelRowCountTail.Location = new System.Drawing.Point(214, 69);
            this.lblLabelRowCountTail.Name = "lblLabelRowCountTail";
            this.lblLabelRowCountTail.Size = new System.Drawing.Size(17, 12);
            this.lblLabelRowCountTail.TabIndex = 47;
            this.lblLabelRowCountTail.Text = "行";
            // 
            // lblLabelRowCount
            // 
            this.lblLabelRowCount.AutoSize = true;
            this.lblLabelRowCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLabelRowCount.Location = new System.Drawing.Point(12, 69);
            this.lblLabelRowCount.Name = "lblLabelRowCount";
            this.lblLabelRowCount.Size = new System.Drawing.Size(53, 12);
            this.lblLabelRowCount.TabIndex = 45;
            this.lblLabelRowCount.Text = "每页打印";
            // 
            // txtLabelRowCount
            // 
            this.txtLabelRowCount.BackColor = System.Drawing.Color.White;
            this.txtLabelRowCount.Location = new System.Drawing.Point(83, 64);
            this.txtLabelRowCount.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.txtLabelRowCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtLabelRowCount.Name = "txtLabelRowCount";
            this.txtLabelRowCount.Size = new System.Drawing.Size(114, 21);
            this.txtLabelRowCount.TabIndex = 12;
            this.txtLabelRowCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtLabelRowCount.ValueChanged += new System.EventHandler(this.ctrl_valueChanged);
            // 
            // lblCurrentLabelRequire
            // 
            this.lblCurrentLabelRequire.AutoSize = true;
            this.lblCurrentLabelRequire.ForeColor = System.Drawing.Color.Red;
            this.lblCurrentLabelRequire.Location = new System.Drawing.Point(3, 42);
            this.lblCurrentLabelRequire.Name = "lblCurrentLabelRequire";
            this.lblCurrentLabelRequire.Size = new System.Drawing.Size(11, 12);
            this.lblCurrentLabelRequire.TabIndex = 44;
            this.lblCurrentLabelRequire.Text = "*";
            // 
            // btnSetCurrentLabel
            // 
            this.btnSetCurrentLabel.Location = new System.Drawing.Point(203, 35);
            this.btnSetCurrentLabel.Margin = new System.Windows.Forms.Padding(0);
            this.btnSetCurrentLabel.Name = "btnSetCurrentLabel";
            this.btnSetCurrentLabel.Size = new System.Drawing.Size(31, 23);
            this.btnSetCurrentLabel.TabIndex = 11;
            this.btnSetCurrentLabel.Text = "…";
            this.btnSetCurrentLabel.UseVisualStyleBackColor = true;
            this.btnSetCurrentLabel.Click += new System.EventHandler(this.buttons_click);
            // 
            // txtCurrentLabel
            // 
            this.txtCurrentLabel.BackColor = System.Drawing.Color.White;
            this.txtCurrentLabel.Enabled = false;
            this.txtCurrentLabel.Location = new System.Drawing.Point(83, 36);
            this.txtCurrentLabel.MaxLength = 100;
            this.txtCurrentLabel.Name = "txtCurrentLabel";
            this.txtCurrentLabel.Size = new System.Drawing.Size(114, 21);
            this.txtCurrentLabel.TabIndex = 10;
            this.txtCurrentLabel.TextChanged += new System.EventHandler(this.ctrl_valueChanged);
            // 
            // blkLabelHeader
            // 
            this.blkLabelHeader.BackColor = System.Drawing.SystemColors.Control;
            this.blkLabelHeader.Controls.Add(this.lblLabelTitle);
            this.blkLabelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.blkLabelHeader.Location = new System.Drawing.Point(1, 1);
            this.blkLabelHeader.Name = "blkLabelHeader";
            this.blkLabelHeader.Size = new System.Drawing.Size(294, 30);
            this.blkLabelHeader.TabIndex = 26;
            // 
            // lblLabelTitle
            // 
            this.lblLabelTitle.AutoSize = true;
            this.lblLabelTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblLabelTitle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLabelTitle.ForeColor = System.Drawing.Color.Black;
            this.lblLabelTitle.Location = new System.Drawing.Point(5, 6);
            this.lblLabelTitle.Name = "lblLabelTitle";
            this.lblLabelTitle.Size = new System.Drawing.Size(56, 17);
            this.lblLabelTitle.TabIndex = 0;
            this.lblLabelTitle.Text = "标签设置";
            // 
            // lblCurrentLabel
            // 
            this.lblCurrentLabel.AutoSize = true;
            this.lblCurrentLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblCurrentLabel.Location = new System.Drawing.Point(12, 42);
            this.lblCurrentLabel.Name = "lblCurrentLabel";
            this.lblCurrentLabel.Size = new System.Drawing.Size(53, 12);
            this.lblCurrentLabel.TabIndex = 27;
            this.lblCurrentLabel.Text = "应用标签";
            // 
            // lblLabelColSpaceTail
            // 
            this.lblLabelColSpaceTail.AutoSize = true;
            this.lblLabelColSpaceTail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLabelColSpaceTail.Location = new System.Drawing.Point(214, 156);
            this.lblLabelColSpaceTail.Name = "lblLabelColSpaceTail";
            this.lblLabelColSpaceTail.Size = new System.Drawing.Size(17, 12);
            this.lblLabelColSpaceTail.TabIndex = 40;
            this.lblLabelColSpaceTail.Text = "mm";
            // 
            // lblLabelColCount
            // 
            this.lblLabelColCount.AutoSize = true;
            this.lblLabelColCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLabelColCount.Location = new System.Drawing.Point(12, 131);
            this.lblLabelColCount.Name = "lblLabelColCount";
            this.lblLabelColCount.Size = new System.Drawing.Size(53, 12);
            this.lblLabelColCount.TabIndex = 2;
            this.lblLabelColCount.Text = "每行打印";
            // 
            // txtLabelRowSpace
            // 
            this.txtLabelRowSpace.BackColor = System.Drawing.Color.White;
            this.txtLabelRowSpace.Location = new System.Drawing.Point(83, 90);
            this.txtLabelRowSpace.Name = "txtLabelRowSpace";
            this.txtLabelRowSpace.Size = new System.Drawing.Size(114, 21);
            this.txtLabelRowSpace.TabIndex = 13;
            this.txtLabelRowSpace.ValueChanged += new System.EventHandler(this.ctrl_valueChanged);
            // 
            // lblLabelColSpace
            // 
            this.lblLabelColSpace.AutoSize = true;
            this.lblLabelColSpace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLabelColSpace.Location = new System.Drawing.Point(12, 157);
            this.lblLabelColSpace.Name = "lblLabelColSpace";
            this.lblLabelColSpace.Size = new System.Drawing.Size(53, 12);
            this.lblLabelColSpace.TabIndex = 38;
            this.lblLabelColSpace.Text = "标签列距";
            // 
            // txtLabelColSpace
            // 
            this.txtLabelColSpace.BackColor = System.Drawing.Color.White;
            this.txtLabelColSpace.Location = new System.Drawing.Point(83, 152);
            this.txtLabelColSpace.Name = "txtLabelColSpace";
            this.txtLabelColSpace.Size = new System.Drawing.Size(114, 21);
            this.txtLabelColSpace.TabIndex = 25;
            this.txtLabelColSpace.ValueChanged += new System.EventHandler(this.ctrl_valueChanged);
            // 
            // lblLabelRowSpaceTail
            // 
            this.lblLabelRowSpaceTail.AutoSize = true;
            this.lblLabelRowSpaceTail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLabelRowSpaceTail.Location = new System.Drawing.Point(213, 94);
            this.lblLabelRowSpaceTail.Name = "lblLabelRowSpaceTail";
            this.lblLabelRowSpaceTail.Size = new System.Drawing.Size(17, 12);
            this.lblLabelRowSpaceTail.TabIndex = 37;
            this.lblLabelRowSpaceTail.Text = "mm";
            // 
            // lblLabelRowSpace
            // 
            this.lblLabelRowSpace.AutoSize = true;
            this.lblLabelRowSpace.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblLabelRowSpace.Location = new System.Drawing.Point(11, 95);
            this.lblLabelRowSpace.Name = "lblLabelRowSpace";
            this.lblLabelRowSpace.Size = new System.Drawing.Size(53, 12);
            this.lblLabelRowSpace.TabIndex = 35;
            this.lblLabelRowSpace.Text = "标签行距";
            // 
            // txtLabelColCountTail
            // 
            this.txtLabelColCountTail.AutoSize = true;
            this.txtLabelColCountTail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.txtLabelColCountTail.Location = new System.Drawing.Point(214, 132);
            this.txtLabelColCountTail.Name = "txtLabelColCountTail";
            this.txtLabelColCountTail.Size = new System.Drawing.Size(17, 12);
            this.txtLabelColCountTail.TabIndex = 4;
            this.txtLabelColCountTail.Text = "个";
            // 
            // txtLabelColCount
            // 
            this.txtLabelColCount.BackColor = System.Drawing.Color.White;
            this.txtLabelColCount.Location = new System.Drawing.Point(83, 126);
            this.txtLabelColCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtLabelColCount.Name = "txtLabelColCount";
            this.txtLabelColCount.Size = new System.Drawing.Size(114, 21);
            this.txtLabelColCount.TabIndex = 14;
            this.txtLabelColCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtLabelColCount.ValueChanged += new System.EventHandler(this.ctrl_valueChanged);
            // 
            // blkPaper
            // 
            this.blkPaper.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.blkPaper.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.blkPaper.ArrowHeight = 0;
            this.blkPaper.ArrowOffset = 50;
            this.blkPaper.ArrowWidth = 0;
            this.blkPaper.BackColor = System.Drawing.Color.White;
            this.blkPaper.BorderColor = System.Drawing.Color.LightGray;
            this.blkPaper.BottomBorderIndent = 0;
            this.blkPaper.Controls.Add(this.txtPaperWidth);
            this.blkPaper.Controls.Add(this.lblPageSizeTail);
            this.blkPaper.Controls.Add(this.txtPaperHeight);
            this.blkPaper.Controls.Add(this.btnSetPaper);
            this.blkPaper.Controls.Add(this.rbtDirectionVertical);
            this.blkPaper.Controls.Add(this.lblPaperDirection);
            this.blkPaper.Controls.Add(this.rbtDirectionHorizontal);
            this.blkPaper.Controls.Add(this.blkPaperHeader);
            this.blkPaper.Controls.Add(this.lblPaperSize);
            this.blkPaper.Controls.Add(this.txtPaperMarginBottom);
            this.blkPaper.Controls.Add(this.lblPaperMarginRight);
            this.blkPaper.Controls.Add(this.lblPaperMarginBottom);
            this.blkPaper.Controls.Add(this.lblPaperMarginTop);
            this.blkPaper.Controls.Add(this.txtPaperMarginLeft);
            this.blkPaper.Controls.Add(this.txtPaperMarginTop);
            this.blkPaper.Controls.Add(this.txtPaperSplit);
            this.blkPaper.Controls.Add(this.lblPaperMarginLeft);
            this.blkPaper.Controls.Add(this.txtPaperMarginRight);
            this.blkPaper.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Rectangle;
            this.blkPaper.Dock = System.Windows.Forms.DockStyle.Top;
            this.blkPaper.HeaderBackColor = System.Drawing.Color.Empty;
            this.blkPaper.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.blkPaper.HeaderBottomLineOffsetWidth = 0;
            this.blkPaper.HeaderBottomLineOffsetX = 0;
            this.blkPaper.HeaderBottomLineOffsetY = 0;
            this.blkPaper.HeaderBottomLineVisible = false;
            this.blkPaper.HeaderHeight = 0;
            this.blkPaper.HeaderWidth = 0;
            this.blkPaper.IsHideBottomBorder = false;
            this.blkPaper.IsHideLeftBorder = false;
            this.blkPaper.IsHideRightBorder = false;
            this.blkPaper.IsHideTopBorder = false;
            this.blkPaper.IsIgnoreBorder = false;
            this.blkPaper.IsIgnoreFillHeaderBackColor = false;
            this.blkPaper.LeftBorderIndent = 0;
            this.blkPaper.Location = new System.Drawing.Point(8, 2);
            this.blkPaper.Name = "blkPaper";
            this.blkPaper.Padding = new System.Windows.Forms.Padding(1);
            this.blkPaper.Radius = 0;
            this.blkPaper.RightBorderIndent = 0;
            this.blkPaper.ShadowColor = System.Drawing.Color.Empty;
            this.blkPaper.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.blkPaper.ShadowWidth = 0;
            this.blkPaper.Size = new System.Drawing.Size(296, 215);
            this.blkPaper.TabIndex = 45;
            // 
            // txtPaperWidth
            // 
            this.txtPaperWidth.BackColor = System.Drawing.Color.White;
            this.txtPaperWidth.Location = new System.Drawing.Point(82, 38);
            this.txtPaperWidth.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtPaperWidth.Name = "txtPaperWidth";
            this.txtPaperWidth.Size = new System.Drawing.Size(49, 21);
            this.txtPaperWidth.TabIndex = 1;
            this.txtPaperWidth.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.txtPaperWidth.ValueChanged += new System.EventHandler(this.ctrl_valueChanged);
            // 
            // lblPageSizeTail
            // 
            this.lblPageSizeTail.AutoSize = true;
            this.lblPageSizeTail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblPageSizeTail.Location = new System.Drawing.Point(219, 42);
            this.lblPageSizeTail.Name = "lblPageSizeTail";
            this.lblPageSizeTail.Size = new System.Drawing.Size(17, 12);
            this.lblPageSizeTail.TabIndex = 41;
            this.lblPageSizeTail.Text = "mm";
            // 
            // txtPaperHeight
            // 
            this.txtPaperHeight.BackColor = System.Drawing.Color.White;
            this.txtPaperHeight.Location = new System.Drawing.Point(149, 38);
            this.txtPaperHeight.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.txtPaperHeight.Name = "txtPaperHeight";
            this.txtPaperHeight.Size = new System.Drawing.Size(67, 21);
            this.txtPaperHeight.TabIndex = 2;
            this.txtPaperHeight.Value = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.txtPaperHeight.ValueChanged += new System.EventHandler(this.ctrl_valueChanged);
            // 
            // btnSetPaper
            // 
            this.btnSetPaper.Location = new System.Drawing.Point(238, 36);
            this.btnSetPaper.Margin = new System.Windows.Forms.Padding(0);
            this.btnSetPaper.Name = "btnSetPaper";
            this.btnSetPaper.Size = new System.Drawing.Size(31, 23);
            this.btnSetPaper.TabIndex = 3;
            this.btnSetPaper.Text = "…";
            this.btnSetPaper.UseVisualStyleBackColor = true;
            this.btnSetPaper.Visible = false;
            this.btnSetPaper.Click += new System.EventHandler(this.buttons_click);
            // 
            // rbtDirectionVertical
            // 
            this.rbtDirectionVertical.AutoSize = true;
            this.rbtDirectionVertical.Location = new System.Drawing.Point(135, 187);
            this.rbtDirectionVertical.Name = "rbtDirectionVertical";
            this.rbtDirectionVertical.Size = new System.Drawing.Size(47, 16);
            this.rbtDirectionVertical.TabIndex = 9;
            this.rbtDirectionVertical.Text = "横向";
            this.rbtDirectionVertical.UseVisualStyleBackColor = true;
            this.rbtDirectionVertical.Visible = false;
            // 
            // lblPaperDirection
            // 
            this.lblPaperDirection.AutoSize = true;
            this.lblPaperDirection.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblPaperDirection.Location = new System.Drawing.Point(9, 189);
            this.lblPaperDirection.Name = "lblPaperDirection";
            this.lblPaperDirection.Size = new System.Drawing.Size(53, 12);
            this.lblPaperDirection.TabIndex = 27;
            this.lblPaperDirection.Text = "纸张方向";
            this.lblPaperDirection.Visible = false;
            // 
            // rbtDirectionHorizontal
            // 
            this.rbtDirectionHorizontal.AutoSize = true;
            this.rbtDirectionHorizontal.Checked = true;
            this.rbtDirectionHorizontal.Location = new System.Drawing.Point(79, 187);
            this.rbtDirectionHorizontal.Name = "rbtDirectionHorizontal";
            this.rbtDirectionHorizontal.Size = new System.Drawing.Size(47, 16);
            this.rbtDirectionHorizontal.TabIndex = 8;
            this.rbtDirectionHorizontal.TabStop = true;
            this.rbtDirectionHorizontal.Text = "纵向";
            this.rbtDirectionHorizontal.UseVisualStyleBackColor = true;
            this.rbtDirectionHorizontal.Visible = false;
            this.rbtDirectionHorizontal.CheckedChanged += new System.EventHandler(this.ctrl_valueChanged);
            // 
            // blkPaperHeader
            // 
            this.blkPaperHeader.BackColor = System.Drawing.SystemColors.Control;
            this.blkPaperHeader.Controls.Add(this.lblPaperTitle);
            this.blkPaperHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.blkPaperHeader.Location = new System.Drawing.Point(1, 1);
            this.blkPaperHeader.Name = "blkPaperHeader";
            this.blkPaperHeader.Size = new System.Drawing.Size(294, 30);
            this.blkPaperHeader.TabIndex = 4;
            // 
            // lblPaperTitle
            // 
            this.lblPaperTitle.AutoSize = true;
            this.lblPaperTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblPaperTitle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPaperTitle.ForeColor = System.Drawing.Color.Black;
            this.lblPaperTitle.Location = new System.Drawing.Point(5, 6);
            this.lblPaperTitle.Name = "lblPaperTitle";
            this.lblPaperTitle.Size = new System.Drawing.Size(56, 17);
            this.lblPaperTitle.TabIndex = 0;
            this.lblPaperTitle.Text = "纸张设置";
            // 
            // lblPaperSize
            // 
            this.lblPaperSize.AutoSize = true;
            this.lblPaperSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblPaperSize.Location = new System.Drawing.Point(12, 40);
            this.lblPaperSize.Name = "lblPaperSize";
            this.lblPaperSize.Size = new System.Drawing.Size(71, 12);
            this.lblPaperSize.TabIndex = 6;
            this.lblPaperSize.Text = "纸张(宽*高)";
            // 
            // txtPaperMarginBottom
            // 
            this.txtPaperMarginBottom.BackColor = System.Drawing.Color.White;
            this.txtPaperMarginBottom.Location = new System.Drawing.Point(83, 98);
            this.txtPaperMarginBottom.Name = "txtPaperMarginBottom";
            this.txtPaperMarginBottom.Size = new System.Drawing.Size(133, 21);
            this.txtPaperMarginBottom.TabIndex = 5;
            this.txtPaperMarginBottom.ValueChanged += new System.EventHandler(this.ctrl_valueChanged);
            // 
            // lblPaperMarginRight
            // 
            this.lblPaperMarginRight.AutoSize = true;
            this.lblPaperMarginRight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblPaperMarginRight.Location = new System.Drawing.Point(12, 160);
            this.lblPaperMarginRight.Name = "lblPaperMarginRight";
            this.lblPaperMarginRight.Size = new System.Drawing.Size(65, 12);
            this.lblPaperMarginRight.TabIndex = 23;
            this.lblPaperMarginRight.Text = "右边距(mm)";
            // 
            // lblPaperMarginBottom
            // 
            this.lblPaperMarginBottom.AutoSize = true;
            this.lblPaperMarginBottom.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblPaperMarginBottom.Location = new System.Drawing.Point(12, 101);
            this.lblPaperMarginBottom.Name = "lblPaperMarginBottom";
            this.lblPaperMarginBottom.Size = new System.Drawing.Size(65, 12);
            this.lblPaperMarginBottom.TabIndex = 17;
            this.lblPaperMarginBottom.Text = "下边距(mm)";
            // 
            // lblPaperMarginTop
            // 
            this.lblPaperMarginTop.AutoSize = true;
            this.lblPaperMarginTop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblPaperMarginTop.Location = new System.Drawing.Point(12, 71);
            this.lblPaperMarginTop.Name = "lblPaperMarginTop";
            this.lblPaperMarginTop.Size = new System.Drawing.Size(65, 12);
            this.lblPaperMarginTop.TabIndex = 13;
            this.lblPaperMarginTop.Text = "上边距(mm)";
            // 
            // txtPaperMarginLeft
            // 
            this.txtPaperMarginLeft.BackColor = System.Drawing.Color.White;
            this.txtPaperMarginLeft.Location = new System.Drawing.Point(83, 128);
            this.txtPaperMarginLeft.Name = "txtPaperMarginLeft";
            this.txtPaperMarginLeft.Size = new System.Drawing.Size(133, 21);
            this.txtPaperMarginLeft.TabIndex = 6;
            this.txtPaperMarginLeft.ValueChanged += new System.EventHandler(this.ctrl_valueChanged);
            // 
            // txtPaperMarginTop
            // 
            this.txtPaperMarginTop.BackColor = System.Drawing.Color.White;
            this.txtPaperMarginTop.Location = new System.Drawing.Point(83, 68);
            this.txtPaperMarginTop.Name = "txtPaperMarginTop";
            this.txtPaperMarginTop.Size = new System.Drawing.Size(133, 21);
            this.txtPaperMarginTop.TabIndex = 4;
            this.txtPaperMarginTop.ValueChanged += new System.EventHandler(this.ctrl_valueChanged);
            // 
            // txtPaperSplit
            // 
            this.txtPaperSplit.AutoSize = true;
            this.txtPaperSplit.Location = new System.Drawing.Point(133, 42);
            this.txtPaperSplit.Name = "txtPaperSplit";
            this.txtPaperSplit.Size = new System.Drawing.Size(17, 12);
            this.txtPaperSplit.TabIndex = 9;
            this.txtPaperSplit.Text = "╳";
            this.txtPaperSplit.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblPaperMarginLeft
            // 
            this.lblPaperMarginLeft.AutoSize = true;
            this.lblPaperMarginLeft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblPaperMarginLeft.Location = new System.Drawing.Point(12, 131);
            this.lblPaperMarginLeft.Name = "lblPaperMarginLeft";
            this.lblPaperMarginLeft.Size = new System.Drawing.Size(65, 12);
            this.lblPaperMarginLeft.TabIndex = 20;
            this.lblPaperMarginLeft.Text = "左边距(mm)";
            // 
            // txtPaperMarginRight
            // 
            this.txtPaperMarginRight.BackColor = System.Drawing.Color.White;
            this.txtPaperMarginRight.Location = new System.Drawing.Point(83, 157);
            this.txtPaperMarginRight.Name = "txtPaperMarginRight";
            this.txtPaperMarginRight.Size = new System.Drawing.Size(133, 21);
            this.txtPaperMarginRight.TabIndex = 7;
            this.txtPaperMarginRight.ValueChanged += new System.EventHandler(this.ctrl_valueChanged);
            // 
            // lblPrintReverse
            // 
            this.lblPrintReverse.AutoSize = true;
            this.lblPrintReverse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblPrintReverse.Location = new System.Drawing.Point(12, 273);
            this.lblPrintReverse.Name = "lblPrintReverse";
            this.lblPrintReverse.Size = new System.Drawing.Size(53, 12);
            this.lblPrintReverse.TabIndex = 63;
            this.lblPrintReverse.Text = "打印旋转";
            // 
            // lblReverseAngle
            // 
            this.lblReverseAngle.AutoSize = true;
            this.lblReverseAngle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblReverseAngle.Location = new System.Drawing.Point(213, 273);
            this.lblReverseAngle.Name = "lblReverseAngle";
            this.lblReverseAngle.Size = new System.Drawing.Size(17, 12);
            this.lblReverseAngle.TabIndex = 64;
            this.lblReverseAngle.Text = "度";
            // 
            // PrintSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.spRow3);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.spRow2);
            this.Controls.Add(this.blkLabel);
            this.Controls.Add(this.spRow1);
            this.Controls.Add(this.blkPaper);
            this.Name = "PrintSetup";
            this.Padding = new System.Windows.Forms.Padding(8, 2, 8, 8);
            this.Size = new System.Drawing.Size(312, 753);
            this.blkLabel.ResumeLayout(false);
            this.blkLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelOffsetY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelOffsetX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelRowCount)).EndInit();
            this.blkLabelHeader.ResumeLayout(false);
            this.blkLabelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelRowSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelColSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLabelColCount)).EndInit();
            this.blkPaper.ResumeLayout(false);
            this.blkPaper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaperWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaperHeight)).EndInit();
            this.blkPaperHeader.ResumeLayout(false);
            this.blkPaperHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaperMarginBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaperMarginLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaperMarginTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaperMarginRight)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WinControls.Default.PanelEx blkPaper;
        private System.Windows.Forms.Panel blkPaperHeader;
        private System.Windows.Forms.Label lblPaperTitle;
        private System.Windows.Forms.Label lblPaperSize;
        private System.Windows.Forms.NumericUpDown txtPaperMarginBottom;
        private System.Windows.Forms.Label lblPaperMarginRight;
        private System.Windows.Forms.Label lblPaperMarginBottom;
        private System.Windows.Forms.Label lblPaperMarginTop;
        private System.Windows.Forms.NumericUpDown txtPaperMarginLeft;
        private System.Windows.Forms.NumericUpDown txtPaperMarginTop;
        private System.Windows.Forms.Label lblPaperMarginLeft;
        private System.Windows.Forms.NumericUpDown txtPaperMarginRight;
        private Microsoft.WinControls.Default.PanelEx blkLabel;
        private System.Windows.Forms.Panel blkLabelHeader;
        private System.Windows.Forms.Label lblLabelTitle;
        private System.Windows.Forms.Label lblCurrentLabel;
        private System.Windows.Forms.Label lblLabelColSpaceTail;
        private System.Windows.Forms.Label lblLabelColCount;
        private System.Windows.Forms.NumericUpDown txtLabelRowSpace;
        private System.Windows.Forms.Label lblLabelColSpace;
        private System.Windows.Forms.NumericUpDown txtLabelColSpace;
        private System.Windows.Forms.Label lblLabelRowSpaceTail;
        private System.Windows.Forms.Label lblLabelRowSpace;
        private System.Windows.Forms.Label txtLabelColCountTail;
        private System.Windows.Forms.NumericUpDown txtLabelColCount;
        private System.Windows.Forms.Panel spRow1;
        private System.Windows.Forms.RadioButton rbtDirectionVertical;
        private System.Windows.Forms.Label lblPaperDirection;
        private System.Windows.Forms.RadioButton rbtDirectionHorizontal;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnSetPaper;
        private System.Windows.Forms.NumericUpDown txtPaperHeight;
        private System.Windows.Forms.NumericUpDown txtPaperWidth;
        private System.Windows.Forms.Label txtPaperSplit;
        private System.Windows.Forms.Button btnSetCurrentLabel;
        private System.Windows.Forms.TextBox txtCurrentLabel;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.Label lblCurrentLabelRequire;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Panel spRow3;
        private System.Windows.Forms.Panel spRow2;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.Label lblLabelRowCountTail;
        private System.Windows.Forms.Label lblLabelRowCount;
        private System.Windows.Forms.NumericUpDown txtLabelRowCount;
        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.ComboBox cmbFormat;
        private System.Windows.Forms.Label lblNote_Line2;
        private System.Windows.Forms.Label lblNote_Line1;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Label lblNote_Line3;
        private System.Windows.Forms.Label lblLabelOffsetXTail;
        private System.Windows.Forms.Label lblLabelOffsetYTail;
        private System.Windows.Forms.Label lblLabelOffsetX;
        private System.Windows.Forms.Label lblLabelOffsetY;
        private System.Windows.Forms.NumericUpDown txtLabelOffsetY;
        private System.Windows.Forms.NumericUpDown txtLabelOffsetX;
        private System.Windows.Forms.Label lblPageSizeTail;
        private System.Windows.Forms.ComboBox cmbReverseAngle;
        private System.Windows.Forms.Label lblPrintReverse;
        private System.Windows.Forms.Label lblReverseAngle;
    }
}
