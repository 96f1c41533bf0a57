namespace ViceDisplay
{
    partial class FrmDisplay1607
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
            this.plTop = new System.Windows.Forms.Panel();
            this.lblWelcome = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.plBottom = new System.Windows.Forms.Panel();
            this.lblAdvert = new System.Windows.Forms.Label();
            this.plRight = new System.Windows.Forms.Panel();
            this.picQRCode = new System.Windows.Forms.PictureBox();
            this.plPay = new System.Windows.Forms.Panel();
            this.salPayTotal = new ViceDisplay.SafetyAmountLabel();
            this.lblPayTotalTitle = new System.Windows.Forms.Label();
            this.lblPayRecTitle = new System.Windows.Forms.Label();
            this.lblPayRec = new System.Windows.Forms.Label();
            this.lblPayPreTitle = new System.Windows.Forms.Label();
            this.lblPayPre = new System.Windows.Forms.Label();
            this.lblPayRealTitle = new System.Windows.Forms.Label();
            this.lblPayReal = new System.Windows.Forms.Label();
            this.lblPayOddTitle = new System.Windows.Forms.Label();
            this.lblPayOdd = new System.Windows.Forms.Label();
            this.plVip = new System.Windows.Forms.Panel();
            this.lblVipIdTitle = new System.Windows.Forms.Label();
            this.lblVipId = new System.Windows.Forms.Label();
            this.lblVipNameTitle = new System.Windows.Forms.Label();
            this.lblVipName = new System.Windows.Forms.Label();
            this.lblVipAccTitle = new System.Windows.Forms.Label();
            this.lblVipAcc = new System.Windows.Forms.Label();
            this.plTotal = new System.Windows.Forms.Panel();
            this.lblTotalAmtTitle = new System.Windows.Forms.Label();
            this.lblTotalAmt = new System.Windows.Forms.Label();
            this.lblTotalQtyTitle = new System.Windows.Forms.Label();
            this.lblTotalQty = new System.Windows.Forms.Label();
            this.wibWeight = new ViceDisplay.WeightInfoBoxControl();
            this.plItemInfo = new System.Windows.Forms.Panel();
            this.lblItemName = new System.Windows.Forms.Label();
            this.lblItemPriceTitle = new System.Windows.Forms.Label();
            this.lblItemPrice = new System.Windows.Forms.Label();
            this.lblItemQtyTitle = new System.Windows.Forms.Label();
            this.lblItemQty = new System.Windows.Forms.Label();
            this.lblItemAmtTitle = new System.Windows.Forms.Label();
            this.lblItemAmt = new System.Windows.Forms.Label();
            this.picItem = new System.Windows.Forms.PictureBox();
            this.picPlay = new System.Windows.Forms.PictureBox();
            this.tmrPlay = new System.Windows.Forms.Timer(this.components);
            this.tmrAdvert = new System.Windows.Forms.Timer(this.components);
            this.tmrAmount = new System.Windows.Forms.Timer(this.components);
            this.plTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.plBottom.SuspendLayout();
            this.plRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picQRCode)).BeginInit();
            this.plPay.SuspendLayout();
            this.plVip.SuspendLayout();
            this.plTotal.SuspendLayout();
            this.plItemInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlay)).BeginInit();
            this.SuspendLayout();
            // 
            // plTop
            // 
            this.plTop.BackColor = System.Drawing.Color.Transparent;
            this.plTop.Controls.Add(this.lblWelcome);
            this.plTop.Controls.Add(this.picLogo);
            this.plTop.Controls.Add(this.picQRCode);
            this.plTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.plTop.Location = new System.Drawing.Point(0, 0);
            this.plTop.Name = "plTop";
            this.plTop.Size = new System.Drawing.Size(800, 70);
            this.plTop.TabIndex = 0;
            // 
            // lblWelcome
            // 
            this.lblWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWelcome.Font = new System.Drawing.Font("微软雅黑", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblWelcome.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(103)))), ((int)(((byte)(241)))));
            this.lblWelcome.Location = new System.Drawing.Point(200, 0);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(530, 70);
            this.lblWelcome.TabIndex = 1;
            this.lblWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picLogo
            // 
            this.picLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.picLogo.Location = new System.Drawing.Point(0, 0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(200, 70);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogo.TabIndex = 0;
            this.picLogo.TabStop = false;
            // 
            // plBottom
            // 
            this.plBottom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.plBottom.Controls.Add(this.lblAdvert);
            this.plBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plBottom.Location = new System.Drawing.Point(0, 560);
            this.plBottom.Name = "plBottom";
            this.plBottom.Size = new System.Drawing.Size(800, 40);
            this.plBottom.TabIndex = 1;
            // 
            // lblAdvert
            // 
            this.lblAdvert.AutoSize = true;
            this.lblAdvert.BackColor = System.Drawing.Color.Transparent;
            this.lblAdvert.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAdvert.Location = new System.Drawing.Point(800, 5);
            this.lblAdvert.Name = "lblAdvert";
            this.lblAdvert.Size = new System.Drawing.Size(0, 28);
            this.lblAdvert.TabIndex = 0;
            // 
            // plRight
            // 
            this.plRight.BackColor = System.Drawing.Color.White;
            this.plRight.Controls.Add(this.plPay);
            this.plRight.Controls.Add(this.plVip);
            this.plRight.Controls.Add(this.plTotal);
            this.plRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.plRight.Location = new System.Drawing.Point(500, 70);
            this.plRight.Name = "plRight";
            this.plRight.Size = new System.Drawing.Size(300, 390);
            this.plRight.TabIndex = 2;
            // 
            // picQRCode
            // 
            this.picQRCode.Dock = System.Windows.Forms.DockStyle.Right;
            this.picQRCode.Location = new System.Drawing.Point(730, 0);
            this.picQRCode.Name = "picQRCode";
            this.picQRCode.Size = new System.Drawing.Size(70, 70);
            this.picQRCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picQRCode.TabIndex = 3;
            this.picQRCode.TabStop = false;
            // 
            // plPay
            // 
            this.plPay.Controls.Add(this.salPayTotal);
            this.plPay.Controls.Add(this.lblPayTotalTitle);
            this.plPay.Controls.Add(this.lblPayRecTitle);
            this.plPay.Controls.Add(this.lblPayRec);
            this.plPay.Controls.Add(this.lblPayPreTitle);
            this.plPay.Controls.Add(this.lblPayPre);
            this.plPay.Controls.Add(this.lblPayRealTitle);
            this.plPay.Controls.Add(this.lblPayReal);
            this.plPay.Controls.Add(this.lblPayOddTitle);
            this.plPay.Controls.Add(this.lblPayOdd);
            this.plPay.Dock = System.Windows.Forms.DockStyle.Top;
            this.plPay.Location = new System.Drawing.Point(0, 170);
            this.plPay.Name = "plPay";
            this.plPay.Size = new System.Drawing.Size(300, 180);
            this.plPay.TabIndex = 2;
            this.plPay.Visible = false;
            // 
            // salPayTotal
            // 
            this.salPayTotal.AutomatchingInterferenceLineSizeByText = true;
            this.salPayTotal.DecimalsFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.salPayTotal.Font = new System.Drawing.Font("微软雅黑", 26F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.salPayTotal.ForeColor = System.Drawing.Color.Red;
            this.salPayTotal.Location = new System.Drawing.Point(100, 2);
            this.salPayTotal.Name = "salPayTotal";
            this.salPayTotal.Size = new System.Drawing.Size(195, 50);
            this.salPayTotal.TabIndex = 0;
            this.salPayTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPayTotalTitle
            // 
            this.lblPayTotalTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayTotalTitle.Location = new System.Drawing.Point(5, 12);
            this.lblPayTotalTitle.Name = "lblPayTotalTitle";
            this.lblPayTotalTitle.Size = new System.Drawing.Size(95, 30);
            this.lblPayTotalTitle.TabIndex = 1;
            this.lblPayTotalTitle.Text = "应收：";
            // 
            // lblPayRecTitle
            // 
            this.lblPayRecTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayRecTitle.Location = new System.Drawing.Point(5, 55);
            this.lblPayRecTitle.Name = "lblPayRecTitle";
            this.lblPayRecTitle.Size = new System.Drawing.Size(95, 28);
            this.lblPayRecTitle.TabIndex = 2;
            this.lblPayRecTitle.Text = "实收：";
            // 
            // lblPayRec
            // 
            this.lblPayRec.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayRec.Location = new System.Drawing.Point(100, 55);
            this.lblPayRec.Name = "lblPayRec";
            this.lblPayRec.Size = new System.Drawing.Size(195, 28);
            this.lblPayRec.TabIndex = 3;
            // 
            // lblPayPreTitle
            // 
            this.lblPayPreTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayPreTitle.Location = new System.Drawing.Point(5, 85);
            this.lblPayPreTitle.Name = "lblPayPreTitle";
            this.lblPayPreTitle.Size = new System.Drawing.Size(95, 28);
            this.lblPayPreTitle.TabIndex = 4;
            this.lblPayPreTitle.Text = "预收：";
            // 
            // lblPayPre
            // 
            this.lblPayPre.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayPre.Location = new System.Drawing.Point(100, 85);
            this.lblPayPre.Name = "lblPayPre";
            this.lblPayPre.Size = new System.Drawing.Size(195, 28);
            this.lblPayPre.TabIndex = 5;
            // 
            // lblPayRealTitle
            // 
            this.lblPayRealTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayRealTitle.Location = new System.Drawing.Point(5, 115);
            this.lblPayRealTitle.Name = "lblPayRealTitle";
            this.lblPayRealTitle.Size = new System.Drawing.Size(95, 28);
            this.lblPayRealTitle.TabIndex = 6;
            this.lblPayRealTitle.Text = "折后：";
            // 
            // lblPayReal
            // 
            this.lblPayReal.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayReal.Location = new System.Drawing.Point(100, 115);
            this.lblPayReal.Name = "lblPayReal";
            this.lblPayReal.Size = new System.Drawing.Size(195, 28);
            this.lblPayReal.TabIndex = 7;
            // 
            // lblPayOddTitle
            // 
            this.lblPayOddTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayOddTitle.Location = new System.Drawing.Point(5, 145);
            this.lblPayOddTitle.Name = "lblPayOddTitle";
            this.lblPayOddTitle.Size = new System.Drawing.Size(95, 30);
            this.lblPayOddTitle.TabIndex = 8;
            this.lblPayOddTitle.Text = "找零：";
            // 
            // lblPayOdd
            // 
            this.lblPayOdd.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayOdd.ForeColor = System.Drawing.Color.Red;
            this.lblPayOdd.Location = new System.Drawing.Point(100, 145);
            this.lblPayOdd.Name = "lblPayOdd";
            this.lblPayOdd.Size = new System.Drawing.Size(195, 30);
            this.lblPayOdd.TabIndex = 9;
            // 
            // plVip
            // 
            this.plVip.Controls.Add(this.lblVipIdTitle);
            this.plVip.Controls.Add(this.lblVipId);
            this.plVip.Controls.Add(this.lblVipNameTitle);
            this.plVip.Controls.Add(this.lblVipName);
            this.plVip.Controls.Add(this.lblVipAccTitle);
            this.plVip.Controls.Add(this.lblVipAcc);
            this.plVip.Dock = System.Windows.Forms.DockStyle.Top;
            this.plVip.Location = new System.Drawing.Point(0, 80);
            this.plVip.Name = "plVip";
            this.plVip.Size = new System.Drawing.Size(300, 90);
            this.plVip.TabIndex = 1;
            this.plVip.Visible = false;
            // 
            // lblVipIdTitle
            // 
            this.lblVipIdTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipIdTitle.Location = new System.Drawing.Point(5, 3);
            this.lblVipIdTitle.Name = "lblVipIdTitle";
            this.lblVipIdTitle.Size = new System.Drawing.Size(95, 26);
            this.lblVipIdTitle.TabIndex = 0;
            this.lblVipIdTitle.Text = "会员卡号：";
            // 
            // lblVipId
            // 
            this.lblVipId.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipId.Location = new System.Drawing.Point(100, 3);
            this.lblVipId.Name = "lblVipId";
            this.lblVipId.Size = new System.Drawing.Size(195, 26);
            this.lblVipId.TabIndex = 1;
            // 
            // lblVipNameTitle
            // 
            this.lblVipNameTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipNameTitle.Location = new System.Drawing.Point(5, 31);
            this.lblVipNameTitle.Name = "lblVipNameTitle";
            this.lblVipNameTitle.Size = new System.Drawing.Size(95, 26);
            this.lblVipNameTitle.TabIndex = 2;
            this.lblVipNameTitle.Text = "会员姓名：";
            // 
            // lblVipName
            // 
            this.lblVipName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipName.Location = new System.Drawing.Point(100, 31);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(195, 26);
            this.lblVipName.TabIndex = 3;
            // 
            // lblVipAccTitle
            // 
            this.lblVipAccTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipAccTitle.Location = new System.Drawing.Point(5, 59);
            this.lblVipAccTitle.Name = "lblVipAccTitle";
            this.lblVipAccTitle.Size = new System.Drawing.Size(95, 26);
            this.lblVipAccTitle.TabIndex = 4;
            this.lblVipAccTitle.Text = "会员余额：";
            // 
            // lblVipAcc
            // 
            this.lblVipAcc.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipAcc.Location = new System.Drawing.Point(100, 59);
            this.lblVipAcc.Name = "lblVipAcc";
            this.lblVipAcc.Size = new System.Drawing.Size(195, 26);
            this.lblVipAcc.TabIndex = 5;
            // 
            // plTotal
            // 
            this.plTotal.Controls.Add(this.lblTotalAmtTitle);
            this.plTotal.Controls.Add(this.lblTotalAmt);
            this.plTotal.Controls.Add(this.lblTotalQtyTitle);
            this.plTotal.Controls.Add(this.lblTotalQty);
            this.plTotal.Dock = System.Windows.Forms.DockStyle.Top;
            this.plTotal.Location = new System.Drawing.Point(0, 0);
            this.plTotal.Name = "plTotal";
            this.plTotal.Size = new System.Drawing.Size(300, 80);
            this.plTotal.TabIndex = 0;
            // 
            // lblTotalAmtTitle
            // 
            this.lblTotalAmtTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotalAmtTitle.Location = new System.Drawing.Point(5, 10);
            this.lblTotalAmtTitle.Name = "lblTotalAmtTitle";
            this.lblTotalAmtTitle.Size = new System.Drawing.Size(95, 30);
            this.lblTotalAmtTitle.TabIndex = 0;
            this.lblTotalAmtTitle.Text = "合计：";
            // 
            // lblTotalAmt
            // 
            this.lblTotalAmt.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotalAmt.ForeColor = System.Drawing.Color.Red;
            this.lblTotalAmt.Location = new System.Drawing.Point(100, 2);
            this.lblTotalAmt.Name = "lblTotalAmt";
            this.lblTotalAmt.Size = new System.Drawing.Size(195, 42);
            this.lblTotalAmt.TabIndex = 1;
            this.lblTotalAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotalQtyTitle
            // 
            this.lblTotalQtyTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotalQtyTitle.Location = new System.Drawing.Point(5, 50);
            this.lblTotalQtyTitle.Name = "lblTotalQtyTitle";
            this.lblTotalQtyTitle.Size = new System.Drawing.Size(95, 26);
            this.lblTotalQtyTitle.TabIndex = 2;
            this.lblTotalQtyTitle.Text = "数量：";
            // 
            // lblTotalQty
            // 
            this.lblTotalQty.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotalQty.Location = new System.Drawing.Point(100, 50);
            this.lblTotalQty.Name = "lblTotalQty";
            this.lblTotalQty.Size = new System.Drawing.Size(195, 26);
            this.lblTotalQty.TabIndex = 3;
            // 
            // wibWeight
            // 
            this.wibWeight.AmountVisible = true;
            this.wibWeight.BackColor = System.Drawing.Color.White;
            this.wibWeight.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.wibWeight.Location = new System.Drawing.Point(0, 460);
            this.wibWeight.Name = "wibWeight";
            this.wibWeight.PaddingLeft = 5;
            this.wibWeight.ShowSettingButton = false;
            this.wibWeight.Size = new System.Drawing.Size(800, 100);
            this.wibWeight.TabIndex = 3;
            this.wibWeight.Visible = false;
            // 
            // plItemInfo
            // 
            this.plItemInfo.BackColor = System.Drawing.Color.White;
            this.plItemInfo.Controls.Add(this.lblItemName);
            this.plItemInfo.Controls.Add(this.lblItemPriceTitle);
            this.plItemInfo.Controls.Add(this.lblItemPrice);
            this.plItemInfo.Controls.Add(this.lblItemQtyTitle);
            this.plItemInfo.Controls.Add(this.lblItemQty);
            this.plItemInfo.Controls.Add(this.lblItemAmtTitle);
            this.plItemInfo.Controls.Add(this.lblItemAmt);
            this.plItemInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plItemInfo.Location = new System.Drawing.Point(0, 320);
            this.plItemInfo.Name = "plItemInfo";
            this.plItemInfo.Size = new System.Drawing.Size(500, 116);
            this.plItemInfo.TabIndex = 4;
            this.plItemInfo.Visible = false;
            // 
            // lblItemName
            // 
            this.lblItemName.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemName.Location = new System.Drawing.Point(5, 5);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(490, 40);
            this.lblItemName.AutoEllipsis = true;
            this.lblItemName.TabIndex = 0;
            // 
            // lblItemPriceTitle
            // 
            this.lblItemPriceTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemPriceTitle.Location = new System.Drawing.Point(5, 55);
            this.lblItemPriceTitle.Name = "lblItemPriceTitle";
            this.lblItemPriceTitle.Size = new System.Drawing.Size(55, 26);
            this.lblItemPriceTitle.TabIndex = 1;
            this.lblItemPriceTitle.Text = "单价：";
            // 
            // lblItemPrice
            // 
            this.lblItemPrice.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemPrice.Location = new System.Drawing.Point(60, 55);
            this.lblItemPrice.Name = "lblItemPrice";
            this.lblItemPrice.Size = new System.Drawing.Size(75, 26);
            this.lblItemPrice.TabIndex = 2;
            // 
            // lblItemQtyTitle
            // 
            this.lblItemQtyTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemQtyTitle.Location = new System.Drawing.Point(140, 55);
            this.lblItemQtyTitle.Name = "lblItemQtyTitle";
            this.lblItemQtyTitle.Size = new System.Drawing.Size(55, 26);
            this.lblItemQtyTitle.TabIndex = 3;
            this.lblItemQtyTitle.Text = "数量：";
            // 
            // lblItemQty
            // 
            this.lblItemQty.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemQty.Location = new System.Drawing.Point(195, 55);
            this.lblItemQty.Name = "lblItemQty";
            this.lblItemQty.Size = new System.Drawing.Size(60, 26);
            this.lblItemQty.TabIndex = 4;
            // 
            // lblItemAmtTitle
            // 
            this.lblItemAmtTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemAmtTitle.Location = new System.Drawing.Point(5, 85);
            this.lblItemAmtTitle.Name = "lblItemAmtTitle";
            this.lblItemAmtTitle.Size = new System.Drawing.Size(55, 26);
            this.lblItemAmtTitle.TabIndex = 5;
            this.lblItemAmtTitle.Text = "金额：";
            // 
            // lblItemAmt
            // 
            this.lblItemAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblItemAmt.ForeColor = System.Drawing.Color.Red;
            this.lblItemAmt.Location = new System.Drawing.Point(60, 85);
            this.lblItemAmt.Name = "lblItemAmt";
            this.lblItemAmt.Size = new System.Drawing.Size(190, 26);
            this.lblItemAmt.TabIndex = 6;
            // 
            // picItem
            // 
            this.picItem.BackColor = System.Drawing.Color.White;
            this.picItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picItem.Location = new System.Drawing.Point(0, 70);
            this.picItem.Name = "picItem";
            this.picItem.Size = new System.Drawing.Size(500, 250);
            this.picItem.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picItem.TabIndex = 5;
            this.picItem.TabStop = false;
            this.picItem.Visible = false;
            // 
            // picPlay
            // 
            this.picPlay.BackColor = System.Drawing.Color.Transparent;
            this.picPlay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picPlay.Location = new System.Drawing.Point(0, 70);
            this.picPlay.Name = "picPlay";
            this.picPlay.Size = new System.Drawing.Size(500, 250);
            this.picPlay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picPlay.TabIndex = 6;
            this.picPlay.TabStop = false;
            // 
            // tmrPlay
            // 
            this.tmrPlay.Interval = 1500;
            this.tmrPlay.Tick += new System.EventHandler(this.tmrPlay_Tick);
            // 
            // tmrAdvert
            // 
            this.tmrAdvert.Interval = 30;
            this.tmrAdvert.Tick += new System.EventHandler(this.tmrAdvert_Tick);
            // 
            // tmrAmount
            // 
            this.tmrAmount.Interval = 1000;
            this.tmrAmount.Tick += new System.EventHandler(this.tmrAmount_Tick);
            // 
            // FrmDisplay1607
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.picItem);
            this.Controls.Add(this.picPlay);
            this.Controls.Add(this.plItemInfo);
            this.Controls.Add(this.plRight);
            this.Controls.Add(this.wibWeight);
            this.Controls.Add(this.plBottom);
            this.Controls.Add(this.plTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmDisplay1607";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmDisplay1607";
            this.Load += new System.EventHandler(this.FrmDisplay1607_Load);
            this.plTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.plBottom.ResumeLayout(false);
            this.plBottom.PerformLayout();
            this.plRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picQRCode)).EndInit();
            this.plPay.ResumeLayout(false);
            this.plVip.ResumeLayout(false);
            this.plTotal.ResumeLayout(false);
            this.plItemInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPlay)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel plTop;
        private System.Windows.Forms.Label lblWelcome;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Panel plBottom;
        private System.Windows.Forms.Label lblAdvert;
        private System.Windows.Forms.Panel plRight;
        private System.Windows.Forms.PictureBox picQRCode;
        private System.Windows.Forms.Panel plPay;
        private ViceDisplay.SafetyAmountLabel salPayTotal;
        private System.Windows.Forms.Label lblPayTotalTitle;
        private System.Windows.Forms.Label lblPayRecTitle;
        private System.Windows.Forms.Label lblPayRec;
        private System.Windows.Forms.Label lblPayPreTitle;
        private System.Windows.Forms.Label lblPayPre;
        private System.Windows.Forms.Label lblPayRealTitle;
        private System.Windows.Forms.Label lblPayReal;
        private System.Windows.Forms.Label lblPayOddTitle;
        private System.Windows.Forms.Label lblPayOdd;
        private System.Windows.Forms.Panel plVip;
        private System.Windows.Forms.Label lblVipIdTitle;
        private System.Windows.Forms.Label lblVipId;
        private System.Windows.Forms.Label lblVipNameTitle;
        private System.Windows.Forms.Label lblVipName;
        private System.Windows.Forms.Label lblVipAccTitle;
        private System.Windows.Forms.Label lblVipAcc;
        private System.Windows.Forms.Panel plTotal;
        private System.Windows.Forms.Label lblTotalAmtTitle;
        private System.Windows.Forms.Label lblTotalAmt;
        private System.Windows.Forms.Label lblTotalQtyTitle;
        private System.Windows.Forms.Label lblTotalQty;
        private ViceDisplay.WeightInfoBoxControl wibWeight;
        protected System.Windows.Forms.Panel plItemInfo;
        private System.Windows.Forms.Label lblItemName;
        private System.Windows.Forms.Label lblItemPriceTitle;
        private System.Windows.Forms.Label lblItemPrice;
        private System.Windows.Forms.Label lblItemQtyTitle;
        private System.Windows.Forms.Label lblItemQty;
        private System.Windows.Forms.Label lblItemAmtTitle;
        private System.Windows.Forms.Label lblItemAmt;
        private System.Windows.Forms.PictureBox picItem;
        private System.Windows.Forms.PictureBox picPlay;
        private System.Windows.Forms.Timer tmrPlay;
        private System.Windows.Forms.Timer tmrAdvert;
        private System.Windows.Forms.Timer tmrAmount;
    }
}
