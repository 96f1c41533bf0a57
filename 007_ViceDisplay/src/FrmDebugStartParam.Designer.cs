namespace ViceDisplay
{
    partial class FrmDebugStartParam
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txtBranchNo = new System.Windows.Forms.TextBox();
            this.cmbProductVer = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPosId = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtOperId = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtStockNo = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtServerConnStr = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtLocalConnStr = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.lblProcessId = new System.Windows.Forms.Label();
            this.lblProcessName = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtIniFilePath = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtXmlFilePath = new System.Windows.Forms.TextBox();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "产品版本：";
            // 
            // txtBranchNo
            // 
            this.txtBranchNo.Location = new System.Drawing.Point(281, 15);
            this.txtBranchNo.Name = "txtBranchNo";
            this.txtBranchNo.Size = new System.Drawing.Size(100, 21);
            this.txtBranchNo.TabIndex = 1;
            this.txtBranchNo.Text = "000002";
            // 
            // cmbProductVer
            // 
            this.cmbProductVer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProductVer.Location = new System.Drawing.Point(83, 15);
            this.cmbProductVer.Name = "cmbProductVer";
            this.cmbProductVer.Size = new System.Drawing.Size(121, 20);
            this.cmbProductVer.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(210, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "门店编号：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(384, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "POS机编号：";
            // 
            // txtPosId
            // 
            this.txtPosId.Location = new System.Drawing.Point(461, 15);
            this.txtPosId.Name = "txtPosId";
            this.txtPosId.Size = new System.Drawing.Size(100, 21);
            this.txtPosId.TabIndex = 4;
            this.txtPosId.Text = "1234";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "操作员编号：";
            // 
            // txtOperId
            // 
            this.txtOperId.Location = new System.Drawing.Point(95, 41);
            this.txtOperId.Name = "txtOperId";
            this.txtOperId.Size = new System.Drawing.Size(100, 21);
            this.txtOperId.TabIndex = 6;
            this.txtOperId.Text = "1001";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(210, 44);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "机构编号：";
            // 
            // txtStockNo
            // 
            this.txtStockNo.Location = new System.Drawing.Point(281, 41);
            this.txtStockNo.Name = "txtStockNo";
            this.txtStockNo.Size = new System.Drawing.Size(100, 21);
            this.txtStockNo.TabIndex = 8;
            this.txtStockNo.Text = "000002";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 81);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(83, 12);
            this.label6.TabIndex = 11;
            this.label6.Text = "SqlserverDb：";
            // 
            // txtServerConnStr
            // 
            this.txtServerConnStr.Location = new System.Drawing.Point(95, 78);
            this.txtServerConnStr.Name = "txtServerConnStr";
            this.txtServerConnStr.Size = new System.Drawing.Size(467, 21);
            this.txtServerConnStr.TabIndex = 10;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(24, 108);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "SqliteDb：";
            // 
            // txtLocalConnStr
            // 
            this.txtLocalConnStr.Location = new System.Drawing.Point(95, 105);
            this.txtLocalConnStr.Name = "txtLocalConnStr";
            this.txtLocalConnStr.Size = new System.Drawing.Size(467, 21);
            this.txtLocalConnStr.TabIndex = 12;
            this.txtLocalConnStr.Text = "D:\\Program Files\\ExampleVendor\\net_zmV9\\item.db";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(24, 200);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 14;
            this.label8.Text = "进程编号：";
            // 
            // lblProcessId
            // 
            this.lblProcessId.AutoSize = true;
            this.lblProcessId.Location = new System.Drawing.Point(93, 200);
            this.lblProcessId.Name = "lblProcessId";
            this.lblProcessId.Size = new System.Drawing.Size(11, 12);
            this.lblProcessId.TabIndex = 15;
            this.lblProcessId.Text = "0";
            // 
            // lblProcessName
            // 
            this.lblProcessName.AutoSize = true;
            this.lblProcessName.Location = new System.Drawing.Point(230, 200);
            this.lblProcessName.Name = "lblProcessName";
            this.lblProcessName.Size = new System.Drawing.Size(11, 12);
            this.lblProcessName.TabIndex = 17;
            this.lblProcessName.Text = "0";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(161, 200);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 12);
            this.label11.TabIndex = 16;
            this.label11.Text = "进程名称：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 166);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(83, 12);
            this.label9.TabIndex = 21;
            this.label9.Text = "ini配置文件：";
            // 
            // txtIniFilePath
            // 
            this.txtIniFilePath.Location = new System.Drawing.Point(98, 163);
            this.txtIniFilePath.Name = "txtIniFilePath";
            this.txtIniFilePath.Size = new System.Drawing.Size(467, 21);
            this.txtIniFilePath.TabIndex = 20;
            this.txtIniFilePath.Text = "D:\\Program Files\\ExampleVendor\\net_zmV9\\zm9.ini";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 139);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(83, 12);
            this.label10.TabIndex = 19;
            this.label10.Text = "XML配置文件：";
            // 
            // txtXmlFilePath
            // 
            this.txtXmlFilePath.Location = new System.Drawing.Point(98, 136);
            this.txtXmlFilePath.Name = "txtXmlFilePath";
            this.txtXmlFilePath.Size = new System.Drawing.Size(467, 21);
            this.txtXmlFilePath.TabIndex = 18;
            this.txtXmlFilePath.Text = "D:\\Program Files\\ExampleVendor\\net_zmV9\\ViceSetting.xml";
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(477, 268);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 22;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(367, 268);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmDebugStartParam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(574, 303);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtIniFilePath);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtXmlFilePath);
            this.Controls.Add(this.lblProcessName);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.lblProcessId);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtLocalConnStr);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtServerConnStr);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtStockNo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtOperId);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtPosId);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbProductVer);
            this.Controls.Add(this.txtBranchNo);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDebugStartParam";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "调试模式启动参数修改器";
            this.Load += new System.EventHandler(this.FrmDebugStartParam_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBranchNo;
        private System.Windows.Forms.ComboBox cmbProductVer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtPosId;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtOperId;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtStockNo;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtServerConnStr;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtLocalConnStr;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblProcessId;
        private System.Windows.Forms.Label lblProcessName;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtIniFilePath;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtXmlFilePath;
        private System.Windows.Forms.Button btnConfirm;
        private System.Windows.Forms.Button btnCancel;
    }
}
