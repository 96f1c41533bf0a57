namespace WinModules.LabelBuilder.LabelManage
{
    partial class LabelEditor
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelEditor));
            this.sd = new System.Windows.Forms.Panel();
            this.toolbar = new System.Windows.Forms.ToolStrip();
            this.tbbLabel = new System.Windows.Forms.ToolStripButton();
            this.tbbCurrentTime = new System.Windows.Forms.ToolStripButton();
            this.tbbPicture = new System.Windows.Forms.ToolStripButton();
            this.tbbsp1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbbCopy = new System.Windows.Forms.ToolStripButton();
            this.tbbPaste = new System.Windows.Forms.ToolStripButton();
            this.tbbDelete = new System.Windows.Forms.ToolStripButton();
            this.tbbsp2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbbAlignTop = new System.Windows.Forms.ToolStripButton();
            this.tbbAlignBottom = new System.Windows.Forms.ToolStripButton();
            this.tbbAlignLeft = new System.Windows.Forms.ToolStripButton();
            this.tbbAlignRight = new System.Windows.Forms.ToolStripButton();
            this.tbbsp3 = new System.Windows.Forms.ToolStripSeparator();
            this.tbbAdjustWidth = new System.Windows.Forms.ToolStripButton();
            this.tbbAdjustHeight = new System.Windows.Forms.ToolStripButton();
            this.tbbAdjustSize = new System.Windows.Forms.ToolStripButton();
            this.tbbsp4 = new System.Windows.Forms.ToolStripSeparator();
            this.tbbSetBackground = new System.Windows.Forms.ToolStripButton();
            this.tbbClearBackground = new System.Windows.Forms.ToolStripButton();
            this.ccDesigner = new System.Windows.Forms.Panel();
            this.hd = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.sd.SuspendLayout();
            this.toolbar.SuspendLayout();
            this.hd.SuspendLayout();
            this.SuspendLayout();
            // 
            // sd
            // 
            this.sd.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.sd.Controls.Add(this.toolbar);
            this.sd.Dock = System.Windows.Forms.DockStyle.Top;
            this.sd.Location = new System.Drawing.Point(0, 31);
            this.sd.Name = "sd";
            this.sd.Size = new System.Drawing.Size(895, 28);
            this.sd.TabIndex = 2;
            // 
            // toolbar
            // 
            this.toolbar.AllowDrop = true;
            this.toolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.toolbar.AutoSize = false;
            this.toolbar.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.toolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.toolbar.GripMargin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbbLabel,
            this.tbbCurrentTime,
            this.tbbPicture,
            this.tbbsp1,
            this.tbbCopy,
            this.tbbPaste,
            this.tbbDelete,
            this.tbbsp2,
            this.tbbAlignTop,
            this.tbbAlignBottom,
            this.tbbAlignLeft,
            this.tbbAlignRight,
            this.tbbsp3,
            this.tbbAdjustWidth,
            this.tbbAdjustHeight,
            this.tbbAdjustSize,
            this.tbbsp4,
            this.tbbSetBackground,
            this.tbbClearBackground});
            this.toolbar.Location = new System.Drawing.Point(-3, 1);
            this.toolbar.Name = "toolbar";
            this.toolbar.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.toolbar.Size = new System.Drawing.Size(901, 29);
            this.toolbar.TabIndex = 0;
            this.toolbar.Text = "toolbar";
            this.toolbar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolbar_itemClicked);
            this.toolbar.DragEnter += new System.Windows.Forms.DragEventHandler(this.toolbar_dragEnter);
            // 
            // tbbLabel
            // 
            this.tbbLabel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbLabel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbbLabel.Image = global::Microsoft.WinModules.Properties.Resources.lbl;
            this.tbbLabel.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbLabel.Name = "tbbLabel";
            this.tbbLabel.Size = new System.Drawing.Size(23, 24);
            this.tbbLabel.Text = "固定文本";
            this.tbbLabel.ToolTipText = "固定文本（按住鼠标【拖动】可添加至标签）";
            this.tbbLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbbItem_mouseDown);
            // 
            // tbbCurrentTime
            // 
            this.tbbCurrentTime.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbCurrentTime.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbbCurrentTime.Image = global::Microsoft.WinModules.Properties.Resources.lblTime;
            this.tbbCurrentTime.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbCurrentTime.Name = "tbbCurrentTime";
            this.tbbCurrentTime.Size = new System.Drawing.Size(23, 24);
            this.tbbCurrentTime.Text = "当前时间";
            this.tbbCurrentTime.ToolTipText = "当前时间（按住鼠标【拖动】可添加至标签）";
            this.tbbCurrentTime.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbbItem_mouseDown);
            // 
            // tbbPicture
            // 
            this.tbbPicture.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbPicture.Image = global::Microsoft.WinModules.Properties.Resources.bitmap;
            this.tbbPicture.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbPicture.Name = "tbbPicture";
            this.tbbPicture.Size = new System.Drawing.Size(23, 24);
            this.tbbPicture.Text = "图片";
            this.tbbPicture.ToolTipText = "图片（按住鼠标【拖动】可添加至标签）";
            this.tbbPicture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbbItem_mouseDown);
            // 
            // tbbsp1
            // 
            this.tbbsp1.Name = "tbbsp1";
            this.tbbsp1.Size = new System.Drawing.Size(6, 27);
            // 
            // tbbCopy
            // 
            this.tbbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbCopy.Image = global::Microsoft.WinModules.Properties.Resources.copy;
            this.tbbCopy.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbCopy.Name = "tbbCopy";
            this.tbbCopy.Size = new System.Drawing.Size(23, 24);
            this.tbbCopy.Text = "复制元素";
            // 
            // tbbPaste
            // 
            this.tbbPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbPaste.Image = global::Microsoft.WinModules.Properties.Resources.paste;
            this.tbbPaste.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbPaste.Name = "tbbPaste";
            this.tbbPaste.Size = new System.Drawing.Size(23, 24);
            this.tbbPaste.Text = "粘贴元素";
            // 
            // tbbDelete
            // 
            this.tbbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbDelete.Image = ((System.Drawing.Image)(resources.GetObject("tbbDelete.Image")));
            this.tbbDelete.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbDelete.Name = "tbbDelete";
            this.tbbDelete.Size = new System.Drawing.Size(23, 26);
            this.tbbDelete.Text = "删除";
            // 
            // tbbsp2
            // 
            this.tbbsp2.Name = "tbbsp2";
            this.tbbsp2.Size = new System.Drawing.Size(6, 27);
            // 
            // tbbAlignTop
            // 
            this.tbbAlignTop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbAlignTop.Image = global::Microsoft.WinModules.Properties.Resources.alignTop;
            this.tbbAlignTop.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbAlignTop.Name = "tbbAlignTop";
            this.tbbAlignTop.Size = new System.Drawing.Size(23, 24);
            this.tbbAlignTop.Text = "上端对齐";
            // 
            // tbbAlignBottom
            // 
            this.tbbAlignBottom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbAlignBottom.Image = global::Microsoft.WinModules.Properties.Resources.alignBottom;
            this.tbbAlignBottom.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbAlignBottom.Name = "tbbAlignBottom";
            this.tbbAlignBottom.Size = new System.Drawing.Size(23, 24);
            this.tbbAlignBottom.Text = "底端对齐";
            // 
            // tbbAlignLeft
            // 
            this.tbbAlignLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbAlignLeft.Image = global::Microsoft.WinModules.Properties.Resources.alignLeft;
            this.tbbAlignLeft.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbAlignLeft.Name = "tbbAlignLeft";
            this.tbbAlignLeft.Size = new System.Drawing.Size(23, 24);
            this.tbbAlignLeft.Text = "左边对齐";
            // 
            // tbbAlignRight
            // 
            this.tbbAlignRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbAlignRight.Image = global::Microsoft.WinModules.Properties.Resources.alignRight;
            this.tbbAlignRight.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbAlignRight.Name = "tbbAlignRight";
            this.tbbAlignRight.Size = new System.Drawing.Size(23, 24);
            this.tbbAlignRight.Text = "右边对齐";
            // 
            // tbbsp3
            // 
            this.tbbsp3.Name = "tbbsp3";
            this.tbbsp3.Size = new System.Drawing.Size(6, 27);
            // 
            // tbbAdjustWidth
            // 
            this.tbbAdjustWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbAdjustWidth.Image = global::Microsoft.WinModules.Properties.Resources.resize_width;
            this.tbbAdjustWidth.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbAdjustWidth.Name = "tbbAdjustWidth";
            this.tbbAdjustWidth.Size = new System.Drawing.Size(23, 24);
            this.tbbAdjustWidth.Text = "宽度相同";
            // 
            // tbbAdjustHeight
            // 
            this.tbbAdjustHeight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbAdjustHeight.Image = global::Microsoft.WinModules.Properties.Resources.resize_height;
            this.tbbAdjustHeight.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbAdjustHeight.Name = "tbbAdjustHeight";
            this.tbbAdjustHeight.Size = new System.Drawing.Size(23, 24);
            this.tbbAdjustHeight.Text = "高度相同";
            // 
            // tbbAdjustSize
            // 
            this.tbbAdjustSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tbbAdjustSize.Image = global::Microsoft.WinModules.Properties.Resources.resize_all;
            this.tbbAdjustSize.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbAdjustSize.Name = "tbbAdjustSize";
            this.tbbAdjustSize.Size = new System.Drawing.Size(23, 24);
            this.tbbAdjustSize.Text = "宽度、高度均相同";
            // 
            // tbbsp4
            // 
            this.tbbsp4.Name = "tbbsp4";
            this.tbbsp4.Size = new System.Drawing.Size(6, 27);
            // 
            // tbbSetBackground
            // 
            this.tbbSetBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tbbSetBackground.ForeColor = System.Drawing.Color.Black;
            this.tbbSetBackground.Image = global::Microsoft.WinModules.Properties.Resources.behind;
            this.tbbSetBackground.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbSetBackground.Name = "tbbSetBackground";
            this.tbbSetBackground.Size = new System.Drawing.Size(76, 24);
            this.tbbSetBackground.Text = "设置背景";
            this.tbbSetBackground.ToolTipText = "设置背景（标签底图）";
            // 
            // tbbClearBackground
            // 
            this.tbbClearBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tbbClearBackground.ForeColor = System.Drawing.Color.Black;
            this.tbbClearBackground.Image = global::Microsoft.WinModules.Properties.Resources.behind_del;
            this.tbbClearBackground.ImageTransparentColor = System.Drawing.Color.White;
            this.tbbClearBackground.Name = "tbbClearBackground";
            this.tbbClearBackground.Size = new System.Drawing.Size(76, 24);
            this.tbbClearBackground.Text = "清除背景";
            this.tbbClearBackground.ToolTipText = "清除背景（标签底图）";
            // 
            // ccDesigner
            // 
            this.ccDesigner.BackColor = System.Drawing.SystemColors.Control;
            this.ccDesigner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ccDesigner.Location = new System.Drawing.Point(0, 59);
            this.ccDesigner.Name = "ccDesigner";
            this.ccDesigner.Size = new System.Drawing.Size(895, 676);
            this.ccDesigner.TabIndex = 3;
            // 
            // hd
            // 
            this.hd.BackColor = System.Drawing.Color.Silver;
            this.hd.Controls.Add(this.lblTitle);
            this.hd.Dock = System.Windows.Forms.DockStyle.Top;
            this.hd.Location = new System.Drawing.Point(0, 0);
            this.hd.Name = "hd";
            this.hd.Size = new System.Drawing.Size(895, 31);
            this.hd.TabIndex = 1;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(5, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(56, 17);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "标签设计";
            // 
            // LabelEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ccDesigner);
            this.Controls.Add(this.sd);
            this.Controls.Add(this.hd);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LabelEditor";
            this.Size = new System.Drawing.Size(895, 735);
            this.sd.ResumeLayout(false);
            this.toolbar.ResumeLayout(false);
            this.toolbar.PerformLayout();
            this.hd.ResumeLayout(false);
            this.hd.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel hd;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel sd;
        private System.Windows.Forms.ToolStrip toolbar;
        private System.Windows.Forms.ToolStripButton tbbAlignTop;
        private System.Windows.Forms.ToolStripButton tbbAlignBottom;
        private System.Windows.Forms.ToolStripButton tbbAlignLeft;
        private System.Windows.Forms.ToolStripButton tbbAlignRight;
        private System.Windows.Forms.ToolStripButton tbbAdjustWidth;
        private System.Windows.Forms.ToolStripSeparator tbbsp3;
        private System.Windows.Forms.ToolStripButton tbbAdjustHeight;
        private System.Windows.Forms.ToolStripSeparator tbbsp4;
        private System.Windows.Forms.ToolStripButton tbbAdjustSize;
        private System.Windows.Forms.Panel ccDesigner;
        private System.Windows.Forms.ToolStripButton tbbLabel;
        private System.Windows.Forms.ToolStripButton tbbPicture;
        private System.Windows.Forms.ToolStripButton tbbDelete;
        private System.Windows.Forms.ToolStripButton tbbCopy;
        private System.Windows.Forms.ToolStripSeparator tbbsp2;
        private System.Windows.Forms.ToolStripSeparator tbbsp1;
        private System.Windows.Forms.ToolStripButton tbbPaste;
        private System.Windows.Forms.ToolStripButton tbbSetBackground;
        private System.Windows.Forms.ToolStripButton tbbClearBackground;
        private System.Windows.Forms.ToolStripButton tbbCurrentTime;
    }
}
