namespace WinModules.LabelBuilder.LabelManage
{
    partial class FieldList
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

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldList));
            this.hd = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.tree = new Microsoft.WinControls.Default.TreeViewEx();
            this.hd.SuspendLayout();
            this.SuspendLayout();
            // 
            // hd
            // 
            this.hd.BackColor = System.Drawing.Color.Silver;
            this.hd.Controls.Add(this.lblTitle);
            this.hd.Dock = System.Windows.Forms.DockStyle.Top;
            this.hd.ForeColor = System.Drawing.Color.Black;
            this.hd.Location = new System.Drawing.Point(0, 0);
            this.hd.Margin = new System.Windows.Forms.Padding(0);
            this.hd.Name = "hd";
            this.hd.Size = new System.Drawing.Size(136, 31);
            this.hd.TabIndex = 11;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(5, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(44, 17);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "数据项";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "fld");
            // 
            // tree
            // 
            this.tree.BackColor = System.Drawing.Color.White;
            this.tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tree.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
            this.tree.CurrentNodeBackOpacity = 150;
            this.tree.DataSource = null;
            this.tree.DisabledMember = null;
            this.tree.DisabledValue = null;
            this.tree.DisplayMember = null;
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.tree.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tree.GridLineColor = System.Drawing.Color.White;
            this.tree.IconOffsetY = 0;
            this.tree.ImageList = this.imageList;
            this.tree.Indent = 5;
            this.tree.IsChecking = false;
            this.tree.IsGridMode = false;
            this.tree.ItemHeight = 30;
            this.tree.Location = new System.Drawing.Point(0, 31);
            this.tree.Margin = new System.Windows.Forms.Padding(0);
            this.tree.Name = "tree";
            this.tree.NodeList = ((System.Collections.Generic.List<System.Windows.Forms.TreeNode>)(resources.GetObject("tree.NodeList")));
            this.tree.ParentMember = null;
            this.tree.PrimaryMember = null;
            this.tree.RootValue = null;
            this.tree.SelectedImageKey = "fld";
            this.tree.ShowLines = false;
            this.tree.ShowNodeToolTips = true;
            this.tree.ShowPlusMinus = false;
            this.tree.ShowRootLines = false;
            this.tree.Size = new System.Drawing.Size(136, 564);
            this.tree.StatusFalseValue = null;
            this.tree.StatusMember = null;
            this.tree.StatusTrueValue = null;
            this.tree.TabIndex = 10;
            this.tree.TextOffsetX = 3;
            this.tree.ValueMember = null;
            this.tree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tree_nodeMouseClick);
            this.tree.MouseEnter += new System.EventHandler(this.tree_mouseEnter);
            this.tree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tree_mouseUp);
            // 
            // FieldList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tree);
            this.Controls.Add(this.hd);
            this.Name = "FieldList";
            this.Size = new System.Drawing.Size(136, 595);
            this.hd.ResumeLayout(false);
            this.hd.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public Microsoft.WinControls.Default.TreeViewEx tree;
        private System.Windows.Forms.Panel hd;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ImageList imageList;
    }
}
