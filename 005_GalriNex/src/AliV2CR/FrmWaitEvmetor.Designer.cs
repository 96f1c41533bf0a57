namespace AliV2CR
{
    partial class FrmWaitEvmetor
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWaitEvmetor));
            this.lblLoading = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.bwTrans = new System.ComponentModel.BackgroundWorker();
            this.bwQuery = new System.ComponentModel.BackgroundWorker();
            this.lblMsg = new System.Windows.Forms.Label();
            this.bwRefund = new System.ComponentModel.BackgroundWorker();
            this.bwPrecreate = new System.ComponentModel.BackgroundWorker();
            this.lblTick = new System.Windows.Forms.Label();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.bwAgainQuery = new System.ComponentModel.BackgroundWorker();
            this.bwRefundQuery = new System.ComponentModel.BackgroundWorker();
            this.picTopLeft = new System.Windows.Forms.PictureBox();
            this.lbl30CancelTip = new System.Windows.Forms.Label();
            this.lbl30CancelCnt = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTopLeft)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLoading
            // 
            this.lblLoading.AutoSize = true;
            this.lblLoading.BackColor = System.Drawing.Color.Transparent;
            this.lblLoading.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLoading.ForeColor = System.Drawing.Color.White;
            this.lblLoading.Location = new System.Drawing.Point(22, 44);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(175, 22);
            this.lblLoading.TabIndex = 1;
            this.lblLoading.Text = "正在创建交易...";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // bwTrans
            // 
            this.bwTrans.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwTrans_DoWork);
            this.bwTrans.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwTrans_RunWorkerCompleted);
            // 
            // bwQuery
            // 
            this.bwQuery.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwQuery_DoWork);
            this.bwQuery.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwQuery_RunWorkerCompleted);
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.lblMsg.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMsg.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.lblMsg.Location = new System.Drawing.Point(12, 95);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(472, 44);
            this.lblMsg.TabIndex = 6;
            this.lblMsg.Text = "交易正在进行中，请耐心等待！\r\n（顾客在手机上完成付款后，本窗口自动关闭）";
            this.lblMsg.Visible = false;
            // 
            // bwRefund
            // 
            this.bwRefund.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRefund_DoWork);
            this.bwRefund.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRefund_RunWorkerCompleted);
            // 
            // bwPrecreate
            // 
            this.bwPrecreate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwPrecreate_DoWork);
            this.bwPrecreate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwPrecreate_RunWorkerCompleted);
            // 
            // lblTick
            // 
            this.lblTick.AutoSize = true;
            this.lblTick.BackColor = System.Drawing.Color.Transparent;
            this.lblTick.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTick.ForeColor = System.Drawing.Color.White;
            this.lblTick.Location = new System.Drawing.Point(281, 44);
            this.lblTick.Name = "lblTick";
            this.lblTick.Size = new System.Drawing.Size(46, 22);
            this.lblTick.TabIndex = 7;
            this.lblTick.Text = "...";
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.lbl30CancelCnt);
            this.pnlMain.Controls.Add(this.lbl30CancelTip);
            this.pnlMain.Controls.Add(this.btnExit);
            this.pnlMain.Controls.Add(this.btnOK);
            this.pnlMain.Controls.Add(this.lblLoading);
            this.pnlMain.Controls.Add(this.lblMsg);
            this.pnlMain.Controls.Add(this.lblTick);
            this.pnlMain.Location = new System.Drawing.Point(48, 57);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(560, 353);
            this.pnlMain.TabIndex = 9;
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.Transparent;
            this.btnExit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExit.BackgroundImage")));
            this.btnExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnExit.Enabled = false;
            this.btnExit.FlatAppearance.BorderSize = 0;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.ForeColor = System.Drawing.Color.White;
            this.btnExit.Location = new System.Drawing.Point(333, 279);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(110, 47);
            this.btnExit.TabIndex = 0;
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(220, 279);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(110, 47);
            this.btnOK.TabIndex = 8;
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // bwAgainQuery
            // 
            this.bwAgainQuery.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwAgainQuery_DoWork);
            this.bwAgainQuery.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwAgainQuery_RunWorkerCompleted);
            // 
            // bwRefundQuery
            // 
            this.bwRefundQuery.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwRefundQuery_DoWork);
            this.bwRefundQuery.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwRefundQuery_RunWorkerCompleted);
            // 
            // picTopLeft
            // 
            this.picTopLeft.BackColor = System.Drawing.Color.Transparent;
            this.picTopLeft.Image = ((System.Drawing.Image)(resources.GetObject("picTopLeft.Image")));
            this.picTopLeft.Location = new System.Drawing.Point(9, 16);
            this.picTopLeft.Margin = new System.Windows.Forms.Padding(0);
            this.picTopLeft.Name = "picTopLeft";
            this.picTopLeft.Size = new System.Drawing.Size(201, 39);
            this.picTopLeft.TabIndex = 39;
            this.picTopLeft.TabStop = false;
            this.picTopLeft.Tag = "8";
            // 
            // lbl30CancelTip
            // 
            this.lbl30CancelTip.AutoSize = true;
            this.lbl30CancelTip.BackColor = System.Drawing.Color.Transparent;
            this.lbl30CancelTip.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl30CancelTip.ForeColor = System.Drawing.Color.White;
            this.lbl30CancelTip.Location = new System.Drawing.Point(366, 260);
            this.lbl30CancelTip.Name = "lbl30CancelTip";
            this.lbl30CancelTip.Size = new System.Drawing.Size(98, 18);
            this.lbl30CancelTip.TabIndex = 9;
            this.lbl30CancelTip.Text = "秒后可取消";
            // 
            // lbl30CancelCnt
            // 
            this.lbl30CancelCnt.AutoSize = true;
            this.lbl30CancelCnt.BackColor = System.Drawing.Color.Transparent;
            this.lbl30CancelCnt.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl30CancelCnt.ForeColor = System.Drawing.Color.White;
            this.lbl30CancelCnt.Location = new System.Drawing.Point(336, 260);
            this.lbl30CancelCnt.Name = "lbl30CancelCnt";
            this.lbl30CancelCnt.Size = new System.Drawing.Size(26, 18);
            this.lbl30CancelCnt.TabIndex = 10;
            this.lbl30CancelCnt.Text = "30";
            // 
            // FrmWaitEvmetor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            this.ClientSize = new System.Drawing.Size(640, 468);
            this.Controls.Add(this.picTopLeft);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWaitEvmetor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JALVINOPay等待界面";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmWaitWx_FormClosing);
            this.Load += new System.EventHandler(this.FrmInitData_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmWait_KeyDown);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picTopLeft)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblLoading;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.BackgroundWorker bwTrans;
        private System.ComponentModel.BackgroundWorker bwQuery;
        private System.Windows.Forms.Label lblMsg;
        private System.ComponentModel.BackgroundWorker bwRefund;
        private System.ComponentModel.BackgroundWorker bwPrecreate;
        private System.Windows.Forms.Label lblTick;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.PictureBox picTopLeft;
        private System.ComponentModel.BackgroundWorker bwAgainQuery;
        private System.ComponentModel.BackgroundWorker bwRefundQuery;
        private System.Windows.Forms.Label lbl30CancelTip;
        private System.Windows.Forms.Label lbl30CancelCnt;
    }
}
