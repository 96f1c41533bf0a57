namespace ViceDisplay
{
    partial class FrmDisplayItemList1607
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
            this.plLeft = new System.Windows.Forms.Panel();
            this.plList = new System.Windows.Forms.Panel();
            this.plListTotal = new System.Windows.Forms.Panel();
            this.plLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // plLeft
            // 
            this.plLeft.BackColor = System.Drawing.Color.White;
            this.plLeft.BackgroundImage = global::ViceDisplay.Properties.Resources.pl_left_line_bkg;
            this.plLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.plLeft.Controls.Add(this.plList);
            this.plLeft.Controls.Add(this.plListTotal);
            this.plLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.plLeft.Location = new System.Drawing.Point(0, 0);
            this.plLeft.Name = "plLeft";
            this.plLeft.Size = new System.Drawing.Size(245, 600);
            this.plLeft.TabIndex = 7;
            // 
            // plList
            // 
            this.plList.BackColor = System.Drawing.Color.Transparent;
            this.plList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plList.Location = new System.Drawing.Point(0, 0);
            this.plList.Name = "plList";
            this.plList.Size = new System.Drawing.Size(245, 540);
            this.plList.TabIndex = 0;
            this.plList.Paint += new System.Windows.Forms.PaintEventHandler(this.plList_Paint);
            // 
            // plListTotal
            // 
            this.plListTotal.BackgroundImage = global::ViceDisplay.Properties.Resources.pl_bottom_bkg;
            this.plListTotal.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.plListTotal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plListTotal.Location = new System.Drawing.Point(0, 540);
            this.plListTotal.Name = "plListTotal";
            this.plListTotal.Size = new System.Drawing.Size(245, 60);
            this.plListTotal.TabIndex = 1;
            this.plListTotal.Paint += new System.Windows.Forms.PaintEventHandler(this.plListTotal_Paint);
            // 
            // FrmDisplayItemList1607
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.plLeft);
            this.Name = "FrmDisplayItemList1607";
            this.Text = "FrmDisplayItemList1607";
            this.plLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel plLeft;
        private System.Windows.Forms.Panel plList;
        private System.Windows.Forms.Panel plListTotal;
    }
}
