namespace ViceDisplay
{
    partial class FrmSetting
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSetting));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btn_advertDown = new System.Windows.Forms.Button();
            this.btn_advertUp = new System.Windows.Forms.Button();
            this.btn_advertDel = new System.Windows.Forms.Button();
            this.btn_advertAdd = new System.Windows.Forms.Button();
            this.dgvAdvert = new System.Windows.Forms.DataGridView();
            this.flow_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.advert = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btn_playDown = new System.Windows.Forms.Button();
            this.btn_playUp = new System.Windows.Forms.Button();
            this.btn_playDel = new System.Windows.Forms.Button();
            this.btn_playAdd = new System.Windows.Forms.Button();
            this.dgvPlay = new System.Windows.Forms.DataGridView();
            this.index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.filePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numSpeed = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.chbShowItemList = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chbShowItemPic = new System.Windows.Forms.CheckBox();
            this.chbFullScreen = new System.Windows.Forms.CheckBox();
            this.chbDouble = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnDefaultLogo = new System.Windows.Forms.Button();
            this.btnDefaultQRSel = new System.Windows.Forms.Button();
            this.btnLogoSel = new System.Windows.Forms.Button();
            this.btnQRSel = new System.Windows.Forms.Button();
            this.txtLogo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtQR_Code = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtWelcome = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblVer = new System.Windows.Forms.Label();
            this.chbWeight = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdvert)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlay)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeed)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(576, 516);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "退出";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(486, 516);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(662, 504);
            this.tabControl1.TabIndex = 9;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(654, 478);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "设置项1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox3.Controls.Add(this.btn_advertDown);
            this.groupBox3.Controls.Add(this.btn_advertUp);
            this.groupBox3.Controls.Add(this.btn_advertDel);
            this.groupBox3.Controls.Add(this.btn_advertAdd);
            this.groupBox3.Controls.Add(this.dgvAdvert);
            this.groupBox3.Location = new System.Drawing.Point(3, 301);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(648, 171);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "广告列表";
            // 
            // btn_advertDown
            // 
            this.btn_advertDown.Location = new System.Drawing.Point(569, 135);
            this.btn_advertDown.Name = "btn_advertDown";
            this.btn_advertDown.Size = new System.Drawing.Size(75, 23);
            this.btn_advertDown.TabIndex = 8;
            this.btn_advertDown.Text = "下移";
            this.btn_advertDown.UseVisualStyleBackColor = true;
            this.btn_advertDown.Click += new System.EventHandler(this.btn_advertDown_Click);
            // 
            // btn_advertUp
            // 
            this.btn_advertUp.Location = new System.Drawing.Point(569, 100);
            this.btn_advertUp.Name = "btn_advertUp";
            this.btn_advertUp.Size = new System.Drawing.Size(75, 23);
            this.btn_advertUp.TabIndex = 7;
            this.btn_advertUp.Text = "上移";
            this.btn_advertUp.UseVisualStyleBackColor = true;
            this.btn_advertUp.Click += new System.EventHandler(this.btn_advertUp_Click);
            // 
            // btn_advertDel
            // 
            this.btn_advertDel.Location = new System.Drawing.Point(569, 65);
            this.btn_advertDel.Name = "btn_advertDel";
            this.btn_advertDel.Size = new System.Drawing.Size(75, 23);
            this.btn_advertDel.TabIndex = 6;
            this.btn_advertDel.Text = "删除";
            this.btn_advertDel.UseVisualStyleBackColor = true;
            this.btn_advertDel.Click += new System.EventHandler(this.btn_advertDel_Click);
            // 
            // btn_advertAdd
            // 
            this.btn_advertAdd.Location = new System.Drawing.Point(569, 29);
            this.btn_advertAdd.Name = "btn_advertAdd";
            this.btn_advertAdd.Size = new System.Drawing.Size(75, 23);
            this.btn_advertAdd.TabIndex = 5;
            this.btn_advertAdd.Text = "添加";
            this.btn_advertAdd.UseVisualStyleBackColor = true;
            this.btn_advertAdd.Click += new System.EventHandler(this.btn_advertAdd_Click);
            // 
            // dgvAdvert
            // 
            this.dgvAdvert.AllowUserToAddRows = false;
            this.dgvAdvert.AllowUserToDeleteRows = false;
            this.dgvAdvert.AllowUserToResizeColumns = false;
            this.dgvAdvert.AllowUserToResizeRows = false;
            this.dgvAdvert.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvAdvert.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvAdvert.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAdvert.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.flow_no,
            this.advert});
            this.dgvAdvert.Location = new System.Drawing.Point(6, 20);
            this.dgvAdvert.MultiSelect = false;
            this.dgvAdvert.Name = "dgvAdvert";
            this.dgvAdvert.RowHeadersVisible = false;
            this.dgvAdvert.RowTemplate.Height = 23;
            this.dgvAdvert.Size = new System.Drawing.Size(556, 152);
            this.dgvAdvert.TabIndex = 1;
            // 
            // flow_no
            // 
            this.flow_no.HeaderText = "序号";
            this.flow_no.MinimumWidth = 55;
            this.flow_no.Name = "flow_no";
            this.flow_no.ReadOnly = true;
            this.flow_no.Width = 55;
            // 
            // advert
            // 
            this.advert.FillWeight = 490F;
            this.advert.HeaderText = "广告内容";
            this.advert.MaxInputLength = 500;
            this.advert.Name = "advert";
            this.advert.Width = 490;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox2.Controls.Add(this.btn_playDown);
            this.groupBox2.Controls.Add(this.btn_playUp);
            this.groupBox2.Controls.Add(this.btn_playDel);
            this.groupBox2.Controls.Add(this.btn_playAdd);
            this.groupBox2.Controls.Add(this.dgvPlay);
            this.groupBox2.Location = new System.Drawing.Point(3, 132);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(648, 159);
            this.groupBox2.TabIndex = 10;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "播放列表";
            // 
            // btn_playDown
            // 
            this.btn_playDown.Location = new System.Drawing.Point(569, 134);
            this.btn_playDown.Name = "btn_playDown";
            this.btn_playDown.Size = new System.Drawing.Size(75, 23);
            this.btn_playDown.TabIndex = 4;
            this.btn_playDown.Text = "下移";
            this.btn_playDown.UseVisualStyleBackColor = true;
            this.btn_playDown.Click += new System.EventHandler(this.btn_playDown_Click);
            // 
            // btn_playUp
            // 
            this.btn_playUp.Location = new System.Drawing.Point(569, 99);
            this.btn_playUp.Name = "btn_playUp";
            this.btn_playUp.Size = new System.Drawing.Size(75, 23);
            this.btn_playUp.TabIndex = 3;
            this.btn_playUp.Text = "上移";
            this.btn_playUp.UseVisualStyleBackColor = true;
            this.btn_playUp.Click += new System.EventHandler(this.btn_playUp_Click);
            // 
            // btn_playDel
            // 
            this.btn_playDel.Location = new System.Drawing.Point(569, 64);
            this.btn_playDel.Name = "btn_playDel";
            this.btn_playDel.Size = new System.Drawing.Size(75, 23);
            this.btn_playDel.TabIndex = 2;
            this.btn_playDel.Text = "删除";
            this.btn_playDel.UseVisualStyleBackColor = true;
            this.btn_playDel.Click += new System.EventHandler(this.btn_playDel_Click);
            // 
            // btn_playAdd
            // 
            this.btn_playAdd.Location = new System.Drawing.Point(569, 28);
            this.btn_playAdd.Name = "btn_playAdd";
            this.btn_playAdd.Size = new System.Drawing.Size(75, 23);
            this.btn_playAdd.TabIndex = 1;
            this.btn_playAdd.Text = "添加";
            this.btn_playAdd.UseVisualStyleBackColor = true;
            this.btn_playAdd.Click += new System.EventHandler(this.btn_playAdd_Click);
            // 
            // dgvPlay
            // 
            this.dgvPlay.AllowUserToAddRows = false;
            this.dgvPlay.AllowUserToDeleteRows = false;
            this.dgvPlay.AllowUserToResizeColumns = false;
            this.dgvPlay.AllowUserToResizeRows = false;
            this.dgvPlay.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvPlay.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvPlay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPlay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.index,
            this.filePath});
            this.dgvPlay.Location = new System.Drawing.Point(6, 19);
            this.dgvPlay.MultiSelect = false;
            this.dgvPlay.Name = "dgvPlay";
            this.dgvPlay.RowHeadersVisible = false;
            this.dgvPlay.RowTemplate.Height = 23;
            this.dgvPlay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPlay.Size = new System.Drawing.Size(556, 152);
            this.dgvPlay.TabIndex = 0;
            // 
            // index
            // 
            this.index.HeaderText = "序号";
            this.index.MinimumWidth = 55;
            this.index.Name = "index";
            this.index.ReadOnly = true;
            this.index.Width = 55;
            // 
            // filePath
            // 
            this.filePath.FillWeight = 490F;
            this.filePath.HeaderText = "文件路径";
            this.filePath.Name = "filePath";
            this.filePath.ReadOnly = true;
            this.filePath.Width = 490;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chbWeight);
            this.groupBox1.Controls.Add(this.numSpeed);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.chbShowItemList);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.chbShowItemPic);
            this.groupBox1.Controls.Add(this.chbFullScreen);
            this.groupBox1.Controls.Add(this.chbDouble);
            this.groupBox1.Location = new System.Drawing.Point(3, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(648, 121);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基础设置";
            // 
            // numSpeed
            // 
            this.numSpeed.DecimalPlaces = 1;
            this.numSpeed.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numSpeed.Location = new System.Drawing.Point(568, 15);
            this.numSpeed.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numSpeed.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numSpeed.Name = "numSpeed";
            this.numSpeed.Size = new System.Drawing.Size(50, 21);
            this.numSpeed.TabIndex = 11;
            this.numSpeed.Value = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(625, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 12);
            this.label8.TabIndex = 10;
            this.label8.Text = "秒";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(461, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(101, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "播放图片停留时间";
            // 
            // chbShowItemList
            // 
            this.chbShowItemList.AutoSize = true;
            this.chbShowItemList.Location = new System.Drawing.Point(312, 18);
            this.chbShowItemList.Name = "chbShowItemList";
            this.chbShowItemList.Size = new System.Drawing.Size(144, 16);
            this.chbShowItemList.TabIndex = 7;
            this.chbShowItemList.Text = "销售界面显示商品列表";
            this.chbShowItemList.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(6, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(599, 48);
            this.label1.TabIndex = 6;
            this.label1.Text = "1.广告图片及商品图片尺寸请勿大于1920*1200。2.商品图片与总部保持相同路径，需要从总部电脑复制到门店。\r\n如：商品A的图片在总部电" +
    "脑是d:\\pic\\a.jpg。则在门店电脑也需要是d:\\pic\\a.jpg。\r\n3.请确保选择的视频文件在当前电脑Media Player播放器中能正常播放。" +
    "如当前电脑不能播放MP4或AVI格式视频\r\n时，可安装对应的解码器。（如：安装完美解码）";
            // 
            // chbShowItemPic
            // 
            this.chbShowItemPic.AutoSize = true;
            this.chbShowItemPic.Location = new System.Drawing.Point(84, 18);
            this.chbShowItemPic.Name = "chbShowItemPic";
            this.chbShowItemPic.Size = new System.Drawing.Size(96, 16);
            this.chbShowItemPic.TabIndex = 5;
            this.chbShowItemPic.Tag = "";
            this.chbShowItemPic.Text = "启用商品图片";
            this.chbShowItemPic.UseVisualStyleBackColor = true;
            // 
            // chbFullScreen
            // 
            this.chbFullScreen.AutoSize = true;
            this.chbFullScreen.Location = new System.Drawing.Point(186, 18);
            this.chbFullScreen.Name = "chbFullScreen";
            this.chbFullScreen.Size = new System.Drawing.Size(120, 16);
            this.chbFullScreen.TabIndex = 4;
            this.chbFullScreen.Text = "双屏图片全屏显示";
            this.chbFullScreen.UseVisualStyleBackColor = true;
            // 
            // chbDouble
            // 
            this.chbDouble.AutoSize = true;
            this.chbDouble.Location = new System.Drawing.Point(6, 18);
            this.chbDouble.Name = "chbDouble";
            this.chbDouble.Size = new System.Drawing.Size(72, 16);
            this.chbDouble.TabIndex = 3;
            this.chbDouble.Text = "是否双屏";
            this.chbDouble.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label6);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(654, 478);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "设置项2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.ForeColor = System.Drawing.Color.Blue;
            this.label6.Location = new System.Drawing.Point(65, 160);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(221, 60);
            this.label6.TabIndex = 14;
            this.label6.Text = "说明：\r\n\r\n二维码尺寸：100 X 100 (尺寸不必精确)\r\n\r\nLogo  尺寸：400 X 75  (尺" +
    "寸不必精确)";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnDefaultLogo);
            this.groupBox4.Controls.Add(this.btnDefaultQRSel);
            this.groupBox4.Controls.Add(this.btnLogoSel);
            this.groupBox4.Controls.Add(this.btnQRSel);
            this.groupBox4.Controls.Add(this.txtLogo);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.txtQR_Code);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.txtWelcome);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Location = new System.Drawing.Point(6, 10);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(642, 120);
            this.groupBox4.TabIndex = 13;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "其他设置";
            // 
            // btnDefaultLogo
            // 
            this.btnDefaultLogo.Location = new System.Drawing.Point(566, 51);
            this.btnDefaultLogo.Name = "btnDefaultLogo";
            this.btnDefaultLogo.Size = new System.Drawing.Size(66, 23);
            this.btnDefaultLogo.TabIndex = 9;
            this.btnDefaultLogo.Text = "默认";
            this.btnDefaultLogo.UseVisualStyleBackColor = true;
            this.btnDefaultLogo.Click += new System.EventHandler(this.btnDefaultLogo_Click);
            // 
            // btnDefaultQRSel
            // 
            this.btnDefaultQRSel.Location = new System.Drawing.Point(566, 18);
            this.btnDefaultQRSel.Name = "btnDefaultQRSel";
            this.btnDefaultQRSel.Size = new System.Drawing.Size(66, 23);
            this.btnDefaultQRSel.TabIndex = 8;
            this.btnDefaultQRSel.Text = "默认";
            this.btnDefaultQRSel.UseVisualStyleBackColor = true;
            this.btnDefaultQRSel.Click += new System.EventHandler(this.btnDefaultQRSel_Click);
            // 
            // btnLogoSel
            // 
            this.btnLogoSel.Location = new System.Drawing.Point(491, 51);
            this.btnLogoSel.Name = "btnLogoSel";
            this.btnLogoSel.Size = new System.Drawing.Size(66, 23);
            this.btnLogoSel.TabIndex = 7;
            this.btnLogoSel.Text = "选择";
            this.btnLogoSel.UseVisualStyleBackColor = true;
            this.btnLogoSel.Click += new System.EventHandler(this.btnLogoSel_Click);
            // 
            // btnQRSel
            // 
            this.btnQRSel.Location = new System.Drawing.Point(491, 18);
            this.btnQRSel.Name = "btnQRSel";
            this.btnQRSel.Size = new System.Drawing.Size(66, 23);
            this.btnQRSel.TabIndex = 6;
            this.btnQRSel.Text = "选择";
            this.btnQRSel.UseVisualStyleBackColor = true;
            this.btnQRSel.Click += new System.EventHandler(this.btnQRSel_Click);
            // 
            // txtLogo
            // 
            this.txtLogo.Location = new System.Drawing.Point(61, 53);
            this.txtLogo.Name = "txtLogo";
            this.txtLogo.ReadOnly = true;
            this.txtLogo.Size = new System.Drawing.Size(424, 21);
            this.txtLogo.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 56);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "Logo:";
            // 
            // txtQR_Code
            // 
            this.txtQR_Code.Location = new System.Drawing.Point(61, 20);
            this.txtQR_Code.Name = "txtQR_Code";
            this.txtQR_Code.ReadOnly = true;
            this.txtQR_Code.Size = new System.Drawing.Size(424, 21);
            this.txtQR_Code.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "二维码:";
            // 
            // txtWelcome
            // 
            this.txtWelcome.Location = new System.Drawing.Point(61, 86);
            this.txtWelcome.MaxLength = 14;
            this.txtWelcome.Name = "txtWelcome";
            this.txtWelcome.Size = new System.Drawing.Size(424, 21);
            this.txtWelcome.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 89);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "欢迎词:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(234, 521);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(53, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "版本号：";
            // 
            // lblVer
            // 
            this.lblVer.AutoSize = true;
            this.lblVer.Location = new System.Drawing.Point(293, 521);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(17, 12);
            this.lblVer.TabIndex = 11;
            this.lblVer.Text = "无";
            // 
            // chbWeight
            // 
            this.chbWeight.AutoSize = true;
            this.chbWeight.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.chbWeight.Location = new System.Drawing.Point(6, 38);
            this.chbWeight.Name = "chbWeight";
            this.chbWeight.Size = new System.Drawing.Size(112, 24);
            this.chbWeight.TabIndex = 15;
            this.chbWeight.Text = "称重信息显示";
            this.chbWeight.UseVisualStyleBackColor = true;
            // 
            // FrmSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(666, 551);
            this.Controls.Add(this.lblVer);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "双屏设置";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmSetting_FormClosed);
            this.Load += new System.EventHandler(this.FrmSetting_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAdvert)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPlay)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeed)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btn_advertDown;
        private System.Windows.Forms.Button btn_advertUp;
        private System.Windows.Forms.Button btn_advertDel;
        private System.Windows.Forms.Button btn_advertAdd;
        private System.Windows.Forms.DataGridView dgvAdvert;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btn_playDown;
        private System.Windows.Forms.Button btn_playUp;
        private System.Windows.Forms.Button btn_playDel;
        private System.Windows.Forms.Button btn_playAdd;
        private System.Windows.Forms.DataGridView dgvPlay;
        private System.Windows.Forms.DataGridViewTextBoxColumn index;
        private System.Windows.Forms.DataGridViewTextBoxColumn filePath;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chbShowItemPic;
        private System.Windows.Forms.CheckBox chbFullScreen;
        private System.Windows.Forms.CheckBox chbDouble;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox txtLogo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtQR_Code;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtWelcome;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnLogoSel;
        private System.Windows.Forms.Button btnQRSel;
        private System.Windows.Forms.DataGridViewTextBoxColumn flow_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn advert;
        private System.Windows.Forms.Button btnDefaultLogo;
        private System.Windows.Forms.Button btnDefaultQRSel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblVer;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chbShowItemList;
        private System.Windows.Forms.NumericUpDown numSpeed;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox chbWeight;

    }
}
