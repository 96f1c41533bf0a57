namespace GalriNex
{
    partial class FrmVerification
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVerification));
            this.txtQueryHisOrder = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblChkRst = new System.Windows.Forms.Label();
            this.dgvMain = new System.Windows.Forms.DataGridView();
            this.col_out_trade_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_total_amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_order_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_pay_way = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_trade_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_interface_type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label5 = new System.Windows.Forms.Label();
            this.lblVer = new System.Windows.Forms.Label();
            this.tmrForeWindow = new System.Windows.Forms.Timer(this.components);
            this.lblScanTip = new System.Windows.Forms.Label();
            this.bwShowScanBtn = new System.ComponentModel.BackgroundWorker();
            this.btnScanOutTradeNo = new System.Windows.Forms.Button();
            this.btnQueryHisOrder = new System.Windows.Forms.Button();
            this.btnGoQueryOrder = new System.Windows.Forms.Button();
            this.picTopLeft = new System.Windows.Forms.PictureBox();
            this.btnCheckOrder = new System.Windows.Forms.Button();
            this.btnGoPay = new System.Windows.Forms.Button();
            this.picClose = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTopLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            this.SuspendLayout();
            // 
            // txtQueryHisOrder
            // 
            this.txtQueryHisOrder.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQueryHisOrder.Location = new System.Drawing.Point(72, 133);
            this.txtQueryHisOrder.Name = "txtQueryHisOrder";
            this.txtQueryHisOrder.Size = new System.Drawing.Size(207, 26);
            this.txtQueryHisOrder.TabIndex = 35;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label2.Location = new System.Drawing.Point(9, 137);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 15);
            this.label2.TabIndex = 34;
            this.label2.Text = "检索(F4)";
            // 
            // lblChkRst
            // 
            this.lblChkRst.AutoSize = true;
            this.lblChkRst.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblChkRst.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblChkRst.Location = new System.Drawing.Point(15, 82);
            this.lblChkRst.Name = "lblChkRst";
            this.lblChkRst.Size = new System.Drawing.Size(687, 15);
            this.lblChkRst.TabIndex = 33;
            this.lblChkRst.Text = "上下键选择，回车或点击核销键(F3)。按F4后输入单号，按F5检索订单（可模糊查询）。F1返回支付。";
            // 
            // dgvMain
            // 
            this.dgvMain.AllowUserToAddRows = false;
            this.dgvMain.AllowUserToDeleteRows = false;
            this.dgvMain.AllowUserToResizeRows = false;
            this.dgvMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvMain.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(251)))), ((int)(((byte)(227)))));
            this.dgvMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(204)))), ((int)(((byte)(254)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(204)))), ((int)(((byte)(254)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(204)))), ((int)(((byte)(254)))));
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMain.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_out_trade_no,
            this.col_total_amount,
            this.col_order_time,
            this.col_pay_way,
            this.col_trade_no,
            this.col_interface_type});
            this.dgvMain.EnableHeadersVisualStyles = false;
            this.dgvMain.Location = new System.Drawing.Point(2, 178);
            this.dgvMain.MultiSelect = false;
            this.dgvMain.Name = "dgvMain";
            this.dgvMain.ReadOnly = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(204)))), ((int)(((byte)(254)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlDark;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMain.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvMain.RowHeadersVisible = false;
            this.dgvMain.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvMain.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            this.dgvMain.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dgvMain.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            this.dgvMain.RowTemplate.Height = 23;
            this.dgvMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMain.Size = new System.Drawing.Size(707, 403);
            this.dgvMain.TabIndex = 31;
            // 
            // col_out_trade_no
            // 
            this.col_out_trade_no.DataPropertyName = "out_trade_no";
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.col_out_trade_no.DefaultCellStyle = dataGridViewCellStyle3;
            this.col_out_trade_no.HeaderText = "商户单号";
            this.col_out_trade_no.Name = "col_out_trade_no";
            this.col_out_trade_no.ReadOnly = true;
            this.col_out_trade_no.Width = 250;
            // 
            // col_total_amount
            // 
            this.col_total_amount.DataPropertyName = "total_amount";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.col_total_amount.DefaultCellStyle = dataGridViewCellStyle4;
            this.col_total_amount.HeaderText = "金额";
            this.col_total_amount.Name = "col_total_amount";
            this.col_total_amount.ReadOnly = true;
            this.col_total_amount.Width = 65;
            // 
            // col_order_time
            // 
            this.col_order_time.DataPropertyName = "order_time";
            dataGridViewCellStyle5.Format = "MM-dd HH:mm";
            dataGridViewCellStyle5.NullValue = null;
            this.col_order_time.DefaultCellStyle = dataGridViewCellStyle5;
            this.col_order_time.HeaderText = "时间";
            this.col_order_time.Name = "col_order_time";
            this.col_order_time.ReadOnly = true;
            this.col_order_time.Width = 95;
            // 
            // col_pay_way
            // 
            this.col_pay_way.DataPropertyName = "pay_way";
            this.col_pay_way.HeaderText = "pay_way";
            this.col_pay_way.Name = "col_pay_way";
            this.col_pay_way.ReadOnly = true;
            this.col_pay_way.Visible = false;
            // 
            // col_trade_no
            // 
            this.col_trade_no.DataPropertyName = "trade_no";
            this.col_trade_no.HeaderText = "交易单号";
            this.col_trade_no.Name = "col_trade_no";
            this.col_trade_no.ReadOnly = true;
            this.col_trade_no.Width = 240;
            // 
            // col_interface_type
            // 
            this.col_interface_type.DataPropertyName = "interface_type";
            this.col_interface_type.HeaderText = "interface_type";
            this.col_interface_type.Name = "col_interface_type";
            this.col_interface_type.ReadOnly = true;
            this.col_interface_type.Visible = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.label5.Location = new System.Drawing.Point(308, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 16);
            this.label5.TabIndex = 24;
            this.label5.Text = "手工核销";
            // 
            // lblVer
            // 
            this.lblVer.AutoSize = true;
            this.lblVer.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVer.Location = new System.Drawing.Point(327, 9);
            this.lblVer.Name = "lblVer";
            this.lblVer.Size = new System.Drawing.Size(31, 15);
            this.lblVer.TabIndex = 40;
            this.lblVer.Text = "ver";
            this.lblVer.Visible = false;
            // 
            // tmrForeWindow
            // 
            this.tmrForeWindow.Interval = 6000;
            this.tmrForeWindow.Tick += new System.EventHandler(this.tmrForeWindow_Tick);
            // 
            // lblScanTip
            // 
            this.lblScanTip.AutoSize = true;
            this.lblScanTip.Font = new System.Drawing.Font("宋体", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblScanTip.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblScanTip.Location = new System.Drawing.Point(15, 108);
            this.lblScanTip.Name = "lblScanTip";
            this.lblScanTip.Size = new System.Drawing.Size(247, 15);
            this.lblScanTip.TabIndex = 62;
            this.lblScanTip.Text = "如果列表中没有单号，请使用扫描。";
            this.lblScanTip.Visible = false;
            // 
            // bwShowScanBtn
            // 
            this.bwShowScanBtn.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwShowScanBtn_DoWork);
            this.bwShowScanBtn.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwShowScanBtn_RunWorkerCompleted);
            // 
            // btnScanOutTradeNo
            // 
            this.btnScanOutTradeNo.BackColor = System.Drawing.Color.Transparent;
            this.btnScanOutTradeNo.BackgroundImage = global::GalriNex.Properties.Resources.扫描f6;
            this.btnScanOutTradeNo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnScanOutTradeNo.FlatAppearance.BorderSize = 0;
            this.btnScanOutTradeNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScanOutTradeNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnScanOutTradeNo.Location = new System.Drawing.Point(602, 124);
            this.btnScanOutTradeNo.Name = "btnScanOutTradeNo";
            this.btnScanOutTradeNo.Size = new System.Drawing.Size(107, 48);
            this.btnScanOutTradeNo.TabIndex = 61;
            this.btnScanOutTradeNo.UseVisualStyleBackColor = false;
            this.btnScanOutTradeNo.Visible = false;
            this.btnScanOutTradeNo.Click += new System.EventHandler(this.btnScanOutTradeNo_Click);
            // 
            // btnQueryHisOrder
            // 
            this.btnQueryHisOrder.BackColor = System.Drawing.Color.Transparent;
            this.btnQueryHisOrder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnQueryHisOrder.BackgroundImage")));
            this.btnQueryHisOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnQueryHisOrder.FlatAppearance.BorderSize = 0;
            this.btnQueryHisOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQueryHisOrder.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQueryHisOrder.Location = new System.Drawing.Point(283, 124);
            this.btnQueryHisOrder.Name = "btnQueryHisOrder";
            this.btnQueryHisOrder.Size = new System.Drawing.Size(107, 48);
            this.btnQueryHisOrder.TabIndex = 36;
            this.btnQueryHisOrder.UseVisualStyleBackColor = false;
            this.btnQueryHisOrder.Click += new System.EventHandler(this.btnQueryHisOrder_Click);
            // 
            // btnGoQueryOrder
            // 
            this.btnGoQueryOrder.BackColor = System.Drawing.Color.Transparent;
            this.btnGoQueryOrder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGoQueryOrder.BackgroundImage")));
            this.btnGoQueryOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnGoQueryOrder.FlatAppearance.BorderSize = 0;
            this.btnGoQueryOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGoQueryOrder.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGoQueryOrder.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnGoQueryOrder.Location = new System.Drawing.Point(524, 7);
            this.btnGoQueryOrder.Name = "btnGoQueryOrder";
            this.btnGoQueryOrder.Size = new System.Drawing.Size(128, 52);
            this.btnGoQueryOrder.TabIndex = 60;
            this.btnGoQueryOrder.UseVisualStyleBackColor = false;
            this.btnGoQueryOrder.Visible = false;
            this.btnGoQueryOrder.Click += new System.EventHandler(this.btnGoQueryOrder_Click);
            // 
            // picTopLeft
            // 
            this.picTopLeft.BackColor = System.Drawing.Color.Transparent;
            this.picTopLeft.Image = ((System.Drawing.Image)(resources.GetObject("picTopLeft.Image")));
            this.picTopLeft.Location = new System.Drawing.Point(32, 25);
            this.picTopLeft.Margin = new System.Windows.Forms.Padding(0);
            this.picTopLeft.Name = "picTopLeft";
            this.picTopLeft.Size = new System.Drawing.Size(201, 39);
            this.picTopLeft.TabIndex = 38;
            this.picTopLeft.TabStop = false;
            this.picTopLeft.Tag = "8";
            // 
            // btnCheckOrder
            // 
            this.btnCheckOrder.BackColor = System.Drawing.Color.Transparent;
            this.btnCheckOrder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCheckOrder.BackgroundImage")));
            this.btnCheckOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCheckOrder.FlatAppearance.BorderSize = 0;
            this.btnCheckOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCheckOrder.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCheckOrder.Location = new System.Drawing.Point(390, 124);
            this.btnCheckOrder.Name = "btnCheckOrder";
            this.btnCheckOrder.Size = new System.Drawing.Size(107, 48);
            this.btnCheckOrder.TabIndex = 32;
            this.btnCheckOrder.UseVisualStyleBackColor = false;
            this.btnCheckOrder.Click += new System.EventHandler(this.btnCheckOrder_Click);
            // 
            // btnGoPay
            // 
            this.btnGoPay.BackColor = System.Drawing.Color.Transparent;
            this.btnGoPay.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnGoPay.BackgroundImage")));
            this.btnGoPay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnGoPay.FlatAppearance.BorderSize = 0;
            this.btnGoPay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnGoPay.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGoPay.Location = new System.Drawing.Point(496, 124);
            this.btnGoPay.Name = "btnGoPay";
            this.btnGoPay.Size = new System.Drawing.Size(107, 48);
            this.btnGoPay.TabIndex = 28;
            this.btnGoPay.UseVisualStyleBackColor = false;
            this.btnGoPay.Click += new System.EventHandler(this.btnGoPay_Click);
            // 
            // picClose
            // 
            this.picClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picClose.BackColor = System.Drawing.Color.Transparent;
            this.picClose.Image = global::GalriNex.Properties.Resources.win_close;
            this.picClose.Location = new System.Drawing.Point(676, 9);
            this.picClose.Margin = new System.Windows.Forms.Padding(0);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(25, 25);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picClose.TabIndex = 57;
            this.picClose.TabStop = false;
            this.picClose.Tag = "8";
            this.picClose.Visible = false;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            // 
            // FrmVerification
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(710, 582);
            this.Controls.Add(this.lblScanTip);
            this.Controls.Add(this.btnScanOutTradeNo);
            this.Controls.Add(this.btnQueryHisOrder);
            this.Controls.Add(this.btnGoQueryOrder);
            this.Controls.Add(this.txtQueryHisOrder);
            this.Controls.Add(this.picTopLeft);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblChkRst);
            this.Controls.Add(this.btnCheckOrder);
            this.Controls.Add(this.lblVer);
            this.Controls.Add(this.btnGoPay);
            this.Controls.Add(this.picClose);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dgvMain);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmVerification";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JALVINOPay核销";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVerification_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmMain_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTopLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.PictureBox picTopLeft;
        private System.Windows.Forms.PictureBox picClose;
        private System.Windows.Forms.Label lblChkRst;
        private System.Windows.Forms.Button btnCheckOrder;
        private System.Windows.Forms.DataGridView dgvMain;
        private System.Windows.Forms.Button btnGoPay;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblVer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnQueryHisOrder;
        private System.Windows.Forms.TextBox txtQueryHisOrder;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_out_trade_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_total_amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_order_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_pay_way;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_trade_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_interface_type;
        private System.Windows.Forms.Button btnGoQueryOrder;
        private System.Windows.Forms.Timer tmrForeWindow;
        private System.Windows.Forms.Button btnScanOutTradeNo;
        private System.Windows.Forms.Label lblScanTip;
        private System.ComponentModel.BackgroundWorker bwShowScanBtn;
    }
}
