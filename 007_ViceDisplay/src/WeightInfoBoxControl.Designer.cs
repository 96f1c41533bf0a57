namespace ViceDisplay
{
    partial class WeightInfoBoxControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tblBody = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblTareWeight = new System.Windows.Forms.Label();
            this.panelTareWeight = new System.Windows.Forms.Panel();
            this.lblWeighingNetWeightValue = new System.Windows.Forms.Label();
            this.lblWeighingTareValue = new System.Windows.Forms.Label();
            this.lblWeighingAmountValue = new System.Windows.Forms.Label();
            this.lblWeighingNetWeight = new System.Windows.Forms.Label();
            this.lblWeighingTare = new System.Windows.Forms.Label();
            this.lblWeighingAmount = new System.Windows.Forms.Label();
            this.panelNetWeight = new System.Windows.Forms.Panel();
            this.lblWeighingStable = new System.Windows.Forms.Label();
            this.panelCheckBoxButtonStable = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblZeroPosition = new System.Windows.Forms.Label();
            this.panelZeroPosition = new System.Windows.Forms.Panel();
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.btnWeightingSetting = new System.Windows.Forms.PictureBox();
            this.panelExample = new System.Windows.Forms.Panel();
            this.txtWeighingTareValue = new EVMETOR.ExControls.JalviNoTextBox();
            this.txtWeighingAmountValue = new EVMETOR.ExControls.JalviNoTextBox();
            this.txtWeighingNetWeightValue = new EVMETOR.ExControls.JalviNoTextBox();
            this.tblBody.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelNetWeight.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tblMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnWeightingSetting)).BeginInit();
            this.panelExample.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblBody
            // 
            this.tblBody.ColumnCount = 4;
            this.tblBody.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblBody.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblBody.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblBody.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblBody.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblBody.Controls.Add(this.panel3, 0, 3);
            this.tblBody.Controls.Add(this.lblWeighingNetWeightValue, 1, 2);
            this.tblBody.Controls.Add(this.lblWeighingTareValue, 2, 2);
            this.tblBody.Controls.Add(this.lblWeighingAmountValue, 3, 2);
            this.tblBody.Controls.Add(this.lblWeighingNetWeight, 1, 0);
            this.tblBody.Controls.Add(this.lblWeighingTare, 2, 0);
            this.tblBody.Controls.Add(this.lblWeighingAmount, 3, 0);
            this.tblBody.Controls.Add(this.panelNetWeight, 0, 0);
            this.tblBody.Controls.Add(this.panel1, 0, 1);
            this.tblBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblBody.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tblBody.Location = new System.Drawing.Point(0, 0);
            this.tblBody.Margin = new System.Windows.Forms.Padding(0);
            this.tblBody.Name = "tblBody";
            this.tblBody.RowCount = 4;
            this.tblBody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33139F));
            this.tblBody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66694F));
            this.tblBody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66694F));
            this.tblBody.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33472F));
            this.tblBody.Size = new System.Drawing.Size(425, 124);
            this.tblBody.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblTareWeight);
            this.panel3.Controls.Add(this.panelTareWeight);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 81);
            this.panel3.Margin = new System.Windows.Forms.Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(106, 43);
            this.panel3.TabIndex = 11;
            // 
            // lblTareWeight
            // 
            this.lblTareWeight.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTareWeight.AutoSize = true;
            this.lblTareWeight.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTareWeight.ForeColor = System.Drawing.Color.Black;
            this.lblTareWeight.Location = new System.Drawing.Point(59, 10);
            this.lblTareWeight.Name = "lblTareWeight";
            this.lblTareWeight.Size = new System.Drawing.Size(37, 19);
            this.lblTareWeight.TabIndex = 1;
            this.lblTareWeight.Text = "皮重";
            // 
            // panelTareWeight
            // 
            this.panelTareWeight.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panelTareWeight.BackColor = System.Drawing.Color.White;
            this.panelTareWeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTareWeight.Location = new System.Drawing.Point(41, 14);
            this.panelTareWeight.Name = "panelTareWeight";
            this.panelTareWeight.Size = new System.Drawing.Size(13, 13);
            this.panelTareWeight.TabIndex = 0;
            // 
            // lblWeighingNetWeightValue
            // 
            this.lblWeighingNetWeightValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWeighingNetWeightValue.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWeighingNetWeightValue.ForeColor = System.Drawing.Color.SandyBrown;
            this.lblWeighingNetWeightValue.Location = new System.Drawing.Point(106, 61);
            this.lblWeighingNetWeightValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblWeighingNetWeightValue.Name = "lblWeighingNetWeightValue";
            this.tblBody.SetRowSpan(this.lblWeighingNetWeightValue, 2);
            this.lblWeighingNetWeightValue.Size = new System.Drawing.Size(106, 63);
            this.lblWeighingNetWeightValue.TabIndex = 0;
            this.lblWeighingNetWeightValue.Text = "11.500";
            this.lblWeighingNetWeightValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWeighingTareValue
            // 
            this.lblWeighingTareValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWeighingTareValue.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWeighingTareValue.ForeColor = System.Drawing.Color.SandyBrown;
            this.lblWeighingTareValue.Location = new System.Drawing.Point(212, 61);
            this.lblWeighingTareValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblWeighingTareValue.Name = "lblWeighingTareValue";
            this.tblBody.SetRowSpan(this.lblWeighingTareValue, 2);
            this.lblWeighingTareValue.Size = new System.Drawing.Size(106, 63);
            this.lblWeighingTareValue.TabIndex = 1;
            this.lblWeighingTareValue.Text = "0.000";
            this.lblWeighingTareValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWeighingAmountValue
            // 
            this.lblWeighingAmountValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWeighingAmountValue.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWeighingAmountValue.ForeColor = System.Drawing.Color.SandyBrown;
            this.lblWeighingAmountValue.Location = new System.Drawing.Point(318, 61);
            this.lblWeighingAmountValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblWeighingAmountValue.Name = "lblWeighingAmountValue";
            this.tblBody.SetRowSpan(this.lblWeighingAmountValue, 2);
            this.lblWeighingAmountValue.Size = new System.Drawing.Size(107, 63);
            this.lblWeighingAmountValue.TabIndex = 2;
            this.lblWeighingAmountValue.Text = "4.500";
            this.lblWeighingAmountValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWeighingNetWeight
            // 
            this.lblWeighingNetWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWeighingNetWeight.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWeighingNetWeight.ForeColor = System.Drawing.Color.Black;
            this.lblWeighingNetWeight.Location = new System.Drawing.Point(106, 0);
            this.lblWeighingNetWeight.Margin = new System.Windows.Forms.Padding(0);
            this.lblWeighingNetWeight.Name = "lblWeighingNetWeight";
            this.tblBody.SetRowSpan(this.lblWeighingNetWeight, 2);
            this.lblWeighingNetWeight.Size = new System.Drawing.Size(106, 61);
            this.lblWeighingNetWeight.TabIndex = 3;
            this.lblWeighingNetWeight.Text = "净重";
            this.lblWeighingNetWeight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWeighingTare
            // 
            this.lblWeighingTare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWeighingTare.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWeighingTare.ForeColor = System.Drawing.Color.Black;
            this.lblWeighingTare.Location = new System.Drawing.Point(212, 0);
            this.lblWeighingTare.Margin = new System.Windows.Forms.Padding(0);
            this.lblWeighingTare.Name = "lblWeighingTare";
            this.tblBody.SetRowSpan(this.lblWeighingTare, 2);
            this.lblWeighingTare.Size = new System.Drawing.Size(106, 61);
            this.lblWeighingTare.TabIndex = 4;
            this.lblWeighingTare.Text = "皮重";
            this.lblWeighingTare.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblWeighingAmount
            // 
            this.lblWeighingAmount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWeighingAmount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWeighingAmount.ForeColor = System.Drawing.Color.Black;
            this.lblWeighingAmount.Location = new System.Drawing.Point(318, 0);
            this.lblWeighingAmount.Margin = new System.Windows.Forms.Padding(0);
            this.lblWeighingAmount.Name = "lblWeighingAmount";
            this.tblBody.SetRowSpan(this.lblWeighingAmount, 2);
            this.lblWeighingAmount.Size = new System.Drawing.Size(107, 61);
            this.lblWeighingAmount.TabIndex = 5;
            this.lblWeighingAmount.Text = "金额";
            this.lblWeighingAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelNetWeight
            // 
            this.panelNetWeight.Controls.Add(this.lblWeighingStable);
            this.panelNetWeight.Controls.Add(this.panelCheckBoxButtonStable);
            this.panelNetWeight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelNetWeight.Location = new System.Drawing.Point(0, 0);
            this.panelNetWeight.Margin = new System.Windows.Forms.Padding(0);
            this.panelNetWeight.Name = "panelNetWeight";
            this.panelNetWeight.Size = new System.Drawing.Size(106, 41);
            this.panelNetWeight.TabIndex = 9;
            // 
            // lblWeighingStable
            // 
            this.lblWeighingStable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblWeighingStable.AutoSize = true;
            this.lblWeighingStable.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWeighingStable.ForeColor = System.Drawing.Color.Black;
            this.lblWeighingStable.Location = new System.Drawing.Point(59, 10);
            this.lblWeighingStable.Name = "lblWeighingStable";
            this.lblWeighingStable.Size = new System.Drawing.Size(37, 19);
            this.lblWeighingStable.TabIndex = 3;
            this.lblWeighingStable.Text = "稳定";
            // 
            // panelCheckBoxButtonStable
            // 
            this.panelCheckBoxButtonStable.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panelCheckBoxButtonStable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(200)))), ((int)(((byte)(99)))));
            this.panelCheckBoxButtonStable.Location = new System.Drawing.Point(41, 14);
            this.panelCheckBoxButtonStable.Name = "panelCheckBoxButtonStable";
            this.panelCheckBoxButtonStable.Size = new System.Drawing.Size(14, 14);
            this.panelCheckBoxButtonStable.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblZeroPosition);
            this.panel1.Controls.Add(this.panelZeroPosition);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 41);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.tblBody.SetRowSpan(this.panel1, 2);
            this.panel1.Size = new System.Drawing.Size(106, 40);
            this.panel1.TabIndex = 10;
            // 
            // lblZeroPosition
            // 
            this.lblZeroPosition.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblZeroPosition.AutoSize = true;
            this.lblZeroPosition.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblZeroPosition.ForeColor = System.Drawing.Color.Black;
            this.lblZeroPosition.Location = new System.Drawing.Point(59, 9);
            this.lblZeroPosition.Name = "lblZeroPosition";
            this.lblZeroPosition.Size = new System.Drawing.Size(37, 19);
            this.lblZeroPosition.TabIndex = 1;
            this.lblZeroPosition.Text = "零位";
            // 
            // panelZeroPosition
            // 
            this.panelZeroPosition.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panelZeroPosition.BackColor = System.Drawing.Color.White;
            this.panelZeroPosition.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelZeroPosition.Location = new System.Drawing.Point(41, 13);
            this.panelZeroPosition.Name = "panelZeroPosition";
            this.panelZeroPosition.Size = new System.Drawing.Size(13, 13);
            this.panelZeroPosition.TabIndex = 0;
            // 
            // tblMain
            // 
            this.tblMain.BackColor = System.Drawing.Color.White;
            this.tblMain.ColumnCount = 3;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tblMain.Controls.Add(this.tblBody, 0, 0);
            this.tblMain.Controls.Add(this.btnWeightingSetting, 2, 0);
            this.tblMain.Controls.Add(this.panelExample, 1, 0);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 1;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Size = new System.Drawing.Size(569, 124);
            this.tblMain.TabIndex = 1;
            // 
            // btnWeightingSetting
            // 
            this.btnWeightingSetting.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnWeightingSetting.Location = new System.Drawing.Point(538, 6);
            this.btnWeightingSetting.Margin = new System.Windows.Forms.Padding(7, 6, 8, 3);
            this.btnWeightingSetting.Name = "btnWeightingSetting";
            this.btnWeightingSetting.Size = new System.Drawing.Size(23, 20);
            this.btnWeightingSetting.TabIndex = 1;
            this.btnWeightingSetting.TabStop = false;
            this.btnWeightingSetting.Visible = false;
            this.btnWeightingSetting.Click += new System.EventHandler(this.btnWeightingSetting_Click);
            // 
            // panelExample
            // 
            this.panelExample.Controls.Add(this.txtWeighingTareValue);
            this.panelExample.Controls.Add(this.txtWeighingAmountValue);
            this.panelExample.Controls.Add(this.txtWeighingNetWeightValue);
            this.panelExample.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelExample.Location = new System.Drawing.Point(425, 0);
            this.panelExample.Margin = new System.Windows.Forms.Padding(0);
            this.panelExample.Name = "panelExample";
            this.panelExample.Size = new System.Drawing.Size(106, 124);
            this.panelExample.TabIndex = 2;
            // 
            // txtWeighingTareValue
            // 
            this.txtWeighingTareValue.BackColor = System.Drawing.Color.White;
            this.txtWeighingTareValue.BorderColor = System.Drawing.Color.Empty;
            this.txtWeighingTareValue.EnterBorderColor = System.Drawing.Color.Empty;
            this.txtWeighingTareValue.EnterSelectAllText = true;
            this.txtWeighingTareValue.InputText = "0.000";
            this.txtWeighingTareValue.Location = new System.Drawing.Point(3, 43);
            this.txtWeighingTareValue.Name = "txtWeighingTareValue";
            this.txtWeighingTareValue.Radius = 1;
            this.txtWeighingTareValue.RoundeStyle = EVMETOR.ExControls.RoundStyle.None;
            this.txtWeighingTareValue.Size = new System.Drawing.Size(84, 36);
            this.txtWeighingTareValue.TabIndex = 2;
            // 
            // txtWeighingAmountValue
            // 
            this.txtWeighingAmountValue.BackColor = System.Drawing.Color.White;
            this.txtWeighingAmountValue.BorderColor = System.Drawing.Color.Empty;
            this.txtWeighingAmountValue.EnterBorderColor = System.Drawing.Color.Empty;
            this.txtWeighingAmountValue.EnterSelectAllText = true;
            this.txtWeighingAmountValue.InputText = "4.500";
            this.txtWeighingAmountValue.Location = new System.Drawing.Point(3, 84);
            this.txtWeighingAmountValue.Name = "txtWeighingAmountValue";
            this.txtWeighingAmountValue.Radius = 1;
            this.txtWeighingAmountValue.RoundeStyle = EVMETOR.ExControls.RoundStyle.None;
            this.txtWeighingAmountValue.Size = new System.Drawing.Size(84, 36);
            this.txtWeighingAmountValue.TabIndex = 1;
            // 
            // txtWeighingNetWeightValue
            // 
            this.txtWeighingNetWeightValue.BackColor = System.Drawing.Color.White;
            this.txtWeighingNetWeightValue.BorderColor = System.Drawing.Color.Empty;
            this.txtWeighingNetWeightValue.EnterBorderColor = System.Drawing.Color.Empty;
            this.txtWeighingNetWeightValue.EnterSelectAllText = true;
            this.txtWeighingNetWeightValue.InputText = "1.500";
            this.txtWeighingNetWeightValue.Location = new System.Drawing.Point(3, 3);
            this.txtWeighingNetWeightValue.Name = "txtWeighingNetWeightValue";
            this.txtWeighingNetWeightValue.Radius = 1;
            this.txtWeighingNetWeightValue.RoundeStyle = EVMETOR.ExControls.RoundStyle.None;
            this.txtWeighingNetWeightValue.Size = new System.Drawing.Size(84, 36);
            this.txtWeighingNetWeightValue.TabIndex = 0;
            // 
            // WeightInfoBoxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tblMain);
            this.Name = "WeightInfoBoxControl";
            this.Size = new System.Drawing.Size(569, 124);
            this.Load += new System.EventHandler(this.WeightInfoBoxControl_Load);
            this.tblBody.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panelNetWeight.ResumeLayout(false);
            this.panelNetWeight.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tblMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnWeightingSetting)).EndInit();
            this.panelExample.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblBody;
        private System.Windows.Forms.Label lblWeighingNetWeightValue;
        private System.Windows.Forms.Label lblWeighingTareValue;
        private System.Windows.Forms.Label lblWeighingAmountValue;
        private System.Windows.Forms.Label lblWeighingNetWeight;
        private System.Windows.Forms.Label lblWeighingTare;
        private System.Windows.Forms.Label lblWeighingAmount;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblTareWeight;
        private System.Windows.Forms.Panel panelTareWeight;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblZeroPosition;
        private System.Windows.Forms.Panel panelZeroPosition;
        private System.Windows.Forms.Panel panelNetWeight;
        private System.Windows.Forms.Label lblWeighingStable;
        private System.Windows.Forms.Panel panelCheckBoxButtonStable;
        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.PictureBox btnWeightingSetting;
        private System.Windows.Forms.Panel panelExample;
        private EVMETOR.ExControls.JalviNoTextBox txtWeighingNetWeightValue;
        private EVMETOR.ExControls.JalviNoTextBox txtWeighingTareValue;
        private EVMETOR.ExControls.JalviNoTextBox txtWeighingAmountValue;
    }
}
