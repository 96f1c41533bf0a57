/*
 * Hosts the label designer: a tool panel on top, the field list on the left, the label editor in
 * the middle and the property editor on the right, all built in InitFace when the form loads. When
 * Caller is "edit", InitData then shows InitLabelData through the tool panel. Most actions end in
 * SetEnabled, which refreshes the tool panel and enables the three work panels only while the tool
 * panel has a current label. Keys go to the editor's designer unless the property editor is busy,
 * and Result reads the label back from the editor on each access.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Designers.CacheDao;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Default;
using WinModules.LabelBuilder.BaseInfoManage;
using Microsoft.WinControls.Designers.CacheDao.Schema;
using WinModules.Common.AssistTool;
using WinModules.Common.NotifyCenter;
using Microsoft.WinControls.Common.Notify.Responsive;
using Microsoft.AjaxJsonEx;
using Microsoft.Common;

namespace WinModules.LabelBuilder.LabelManage
{
    /// <summary>
    /// 标签制作主页
    /// </summary>
    public class FrmMain : FlatDefaultBase
    {
        /// <summary>
        /// These four panels are created in InitFace during Load; SetEnabled and the other members
        /// that use them must not run before then.
        /// </summary>
        private ToolPanel toolPanel;
        private FieldList fields;
        public LabelEditor labelEditor;
        private PropertyEditor propertyEditor;

        #region 构造方法

        public FrmMain()
        {
            InitializeComponent();
            // Double buffering with full redraw on resize keeps the large designer surface from
            // flickering.
            this.SetStyle(
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.OptimizedDoubleBuffer,
                true);
            // 禁止窗口移动
            this.IsDisabledMove = true;
        }

        #endregion

        #region 公共属性

        /// <summary>
        /// 调用者
        /// </summary>
        public string Caller { get; set; }

        /// <summary>
        /// 初始标签对象
        /// </summary>
        public Microsoft.WinControls.Designers.CacheDao.Label.LabelData InitLabelData { get; set; } 

        /// <summary>
        /// 标签对象
        /// </summary>
        public Microsoft.WinControls.Designers.CacheDao.Label.LabelData Result
        {
            // Built fresh from the editor on every read, so it reflects the editor's current
            // content.
            get { return GetData(); }
        }

        /// <summary>
        /// 标签代理
        /// </summary>
        public LabelProxyBase Proxy { get; set; }

        #endregion

        #region 控件事件处理

        private void frm_load(object sender, EventArgs e)
        {
            InitFace();
            InitData();
        }

        private void toolbar_itemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Content anchors are hidden before any toolbar action, and SetEnabled runs afterwards
            // even for names that no case matches.
            this.ClearSelectStatus();
            switch (e.ClickedItem.Name)
            {
                case "tbbAdd":
                    this.AddLabel();
                    break;
                case "tbbEdit":
                    this.EditLabel();
                    break;
                case "tbbDelete":
                    this.DeleteLabel("删除");
                    break;
                case "tbbSaveAs":
                    this.SaveAsLabel();
                    break;
                case "tbbSave":
                    this.Save();
                    break;
                case "tbbReject":
                    this.DeleteLabel("废除");
                    break;
                case "tbbExit":
                    // If the form is shown with ShowDialog, setting this closes it and runs the
                    // unsaved-change check in OnFormClosing.
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
            SetEnabled();
        }

        private void navigator_afterSelect(object sender, TreeViewEventArgs e)
        {
            LabelData tag = e.Node.Tag as LabelData;
            // A label without PaperData is not loaded, so the editor keeps showing whatever it had
            // before; focus still moves to the paper.
            if (tag.PaperData != null)
            {
                this.labelEditor.ShowData(tag);
            }
            this.labelEditor.designer.paper.SetFoucs();
            SetEnabled();
        }

        private void property_enter(object sender, EventArgs e)
        {
            // Moving focus into the property editor hides the designer's cross pointer.
            if (labelEditor != null && labelEditor.designer != null)
            {
                labelEditor.designer.HideCrossPointer();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // 退出 is disabled while the label has changes, so closing with them (title bar ×)
            // asks here what Exit would ask.
            if (this.DialogResult != DialogResult.OK && toolPanel != null && toolPanel.CurrentLabel != null && labelEditor.designer.IsModify
                && UIAssistorEx.ShowConfirm("数据已变更，真的放弃修改吗？") != DialogResult.OK)
            {
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        protected override bool ProcessCmdKey(ref Message _msg, Keys _keyData)
        {
            // While the property editor is processing input, keys such as the arrows are not
            // forwarded, so typing there does not move elements. The key always reaches the base
            // handler, and its return value is kept.
            if (!this.propertyEditor.editor.IsProcessing)
            {
                this.labelEditor.designer.ProcessKeys(_keyData);
            }
            return base.ProcessCmdKey(ref _msg, _keyData);
        }

        #endregion

        #region 公共方法

        public void SyncProperyEditor()
        {
            // The editor's current selection is handed to the property editor, which shows it;
            // SetEnabled then reapplies the enabled states.
            object obj = this.labelEditor.GetSelectedObjects();
            this.propertyEditor.RefreshData(obj);
            SetEnabled();
        }

        /// <summary>
        /// 显示标签数据
        /// </summary>
        /// <param name="_labelData"></param>
        public void ShowData(LabelData _labelData)
        {
            this.labelEditor.ShowData(_labelData);
            SetEnabled();
        }

        /// <summary>
        /// 同步至画板
        /// </summary>
        public void SyncToLabelEditor()
        {
            this.labelEditor.RefreshData();
            SetEnabled();
        }

        /// <summary>
        /// 撤销
        /// </summary>
        /// <param name="_labelData">标签数据</param>
        public void Reject(LabelData _labelData)
        {
            labelEditor.ShowData(_labelData);
            SetEnabled();
        }

        /// <summary>
        /// 清除选中状态
        /// </summary>
        public void ClearSelectStatus()
        {
            labelEditor.designer.paper.HideContentAnchors(null);
        }

        /// <summary>
        /// 获取当前画板数据
        /// </summary>
        /// <returns></returns>
        public LabelData GetData()
        {
            return labelEditor.GetData();
        }

        public void SetEnabled(int _delay)
        {
            // Schedules the parameterless overload by its string name after the given delay;
            // InitFace uses 50, so the first enable pass runs after construction rather than
            // inside it.
            UIAssistor.AsyncNotRepeatCall(this, this, "SetEnabled", null, _delay);
        }
        public void SetEnabled()
        {
            // Example: with no current label, all three panels are disabled. With a label and two
            // selected elements, the fields and editor are enabled but the property editor is
            // disabled. With one selected element, all three are enabled.
            bool currentLabelExist = toolPanel.CurrentLabel != null;
            bool labelModify = this.labelEditor.designer.IsModify;

            toolPanel.SetEnabled();
            if (!currentLabelExist)
            {
                this.fields.Enabled = false;
                this.labelEditor.Enabled = false;
                this.propertyEditor.Enabled = false;
            }
            else
            {
                this.fields.Enabled = true;
                this.labelEditor.Enabled = true;
                this.propertyEditor.Enabled = true;
            }
            // The cast gives null when the selection is not a List<DesignerElementBase>, and only
            // a list of two or more elements disables the property editor.
            List<DesignerElementBase> nowObjs = labelEditor.designer.GetSelectedObjects() as List<DesignerElementBase>;
            if (nowObjs != null && nowObjs.Count > 1)
            {
                this.propertyEditor.Enabled = false;
            }
        }

        #endregion

        #region 页面初始化逻辑

        private void InitFace()
        {
            this.SuspendLayout();

            //付工具条
            ToolPanel tp = toolPanel = new ToolPanel(this);
            tp.Dock = DockStyle.Fill;
            this.bannerTop.Controls.Add(tp);

            //左侧列表(添加自定义数据项)
            FieldList li = this.fields = new FieldList(this);
            li.Dock = DockStyle.Fill;
            // Proxy is set before the list is added to its panel, because the list's own load
            // queries it.
            li.Proxy = this.Proxy;
            this.areaLeft.Controls.Add(li);

            //标签编辑
            LabelEditor le = this.labelEditor = new LabelEditor(this);
            le.Dock = DockStyle.Fill;
            this.areaCenter.Controls.Add(le);
            // The editor's InitFace runs only after it is docked into areaCenter; the property
            // editor below follows the same order.
            le.InitFace();

            //属性编辑
            PropertyEditor en = this.propertyEditor = new PropertyEditor(this);
            en.Dock = DockStyle.Fill;
            en.Enter += property_enter;
            this.areaRight.Controls.Add(en);
            en.InitFace();
            SetEnabled(50);

            SetTip();

            this.ResumeLayout();
        }

        private void InitData()
        {
            // Only the "edit" caller opens a label at start. Otherwise no label is current and
            // SetEnabled leaves the work panels disabled.
            if (this.Caller == "edit")
            {
                toolPanel.manager.ShowLabel(this.InitLabelData);
            }
        }

        /// <summary>
        /// 设置提示信息
        /// </summary>
        void SetTip()
        {
            this.tipIcon.Image = Microsoft.WinModules.Properties.Resources.tip;
            this.tipIcon.ForeColor = Color.Black;
            // Shows the usage hints in the status bar. It replaces the designer's grey fore colour
            // with black.
            this.tipIcon.Text = "操作提示：①选择多个元素（Ctrl+点击元素/按下鼠标通过拖动圈选）;  ②移动元素：←↑→↓;  ③改变大小:Ctrl+←↑→↓;  ④添加元素：按下鼠标【拖动】元素到标签上";
            this.tipIcon.Visible = true;
            statusBar.ForeColor = Color.Black;
        }

        #endregion

        #region 功能按钮处理

        /// <summary>
        /// 添加标签
        /// </summary>
        private void AddLabel()
        {
        }

        /// <summary>
        /// 编辑标签
        /// </summary>
        private void EditLabel()
        {
        }

        /// <summary>
        /// 删除标签
        /// </summary>
        private void DeleteLabel(string _action)
        {
        }

        /// <summary>
        /// 另存标签
        /// </summary>
        private void SaveAsLabel()
        {
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {
        }

        #endregion

        #region 资源释放

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never creates components, so it stays null and only
            // base.Dispose releases anything.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Docked controls are laid out in reverse order of adding, so areaLeft takes the left edge
        /// first, then sp1, areaRight, sp2, and areaCenter fills what remains. Changing the Add
        /// order changes the layout. The status strip docks to the bottom by default, before
        /// bannerWork fills the body.
        /// </summary>
        private void InitializeComponent()
        {
            this.bannerWork = new System.Windows.Forms.Panel();
            this.areaCenter = new Microsoft.WinControls.Default.PanelEx();
            this.sp2 = new System.Windows.Forms.Splitter();
            this.areaRight = new Microsoft.WinControls.Default.PanelEx();
            this.sp1 = new System.Windows.Forms.Splitter();
            this.areaLeft = new Microsoft.WinControls.Default.PanelEx();
            this.bannerTop = new System.Windows.Forms.Panel();
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.tipIcon = new System.Windows.Forms.ToolStripStatusLabel();
            this.baseHeadPanel.SuspendLayout();
            this.baseBodyPanel.SuspendLayout();
            this.bannerWork.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // baseHeadPanel
            // 
            this.baseHeadPanel.Location = new System.Drawing.Point(1, 1);
            this.baseHeadPanel.Size = new System.Drawing.Size(898, 35);
            // 
            // baseBodyPanel
            // 
            this.baseBodyPanel.Controls.Add(this.bannerWork);
            this.baseBodyPanel.Controls.Add(this.statusBar);
            this.baseBodyPanel.Controls.Add(this.bannerTop);
            this.baseBodyPanel.Location = new System.Drawing.Point(1, 36);
            this.baseBodyPanel.Size = new System.Drawing.Size(898, 698);
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Location = new System.Drawing.Point(798, 0);
            // 
            // bannerWork
            // 
            this.bannerWork.BackColor = System.Drawing.SystemColors.Control;
            this.bannerWork.Controls.Add(this.areaCenter);
            this.bannerWork.Controls.Add(this.sp2);
            this.bannerWork.Controls.Add(this.areaRight);
            this.bannerWork.Controls.Add(this.sp1);
            this.bannerWork.Controls.Add(this.areaLeft);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(0, 35);
            this.bannerWork.Margin = new System.Windows.Forms.Padding(0);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(3, 1, 2, 2);
            this.bannerWork.Size = new System.Drawing.Size(898, 628);
            this.bannerWork.TabIndex = 4;
            // 
            // areaCenter
            // 
            this.areaCenter.ArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.areaCenter.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.areaCenter.ArrowHeight = 0;
            this.areaCenter.ArrowOffset = 50;
            this.areaCenter.ArrowWidth = 0;
            this.areaCenter.BackColor = System.Drawing.SystemColors.Control;
            this.areaCenter.BorderColor = System.Drawing.Color.DarkGray;
            this.areaCenter.BottomBorderIndent = 0;
            this.areaCenter.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.All;
            this.areaCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaCenter.HeaderBackColor = System.Drawing.Color.Empty;
            this.areaCenter.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.areaCenter.HeaderBottomLineOffsetWidth = 0;
            this.areaCenter.HeaderBottomLineOffsetX = 0;
            this.areaCenter.HeaderBottomLineOffsetY = 0;
            this.areaCenter.HeaderBottomLineVisible = false;
            this.areaCenter.HeaderHeight = 0;
            this.areaCenter.HeaderWidth = 0;
            this.areaCenter.IsHideBottomBorder = false;
            this.areaCenter.IsHideLeftBorder = false;
            this.areaCenter.IsHideRightBorder = false;
            this.areaCenter.IsHideTopBorder = false;
            this.areaCenter.IsIgnoreBorder = false;
            this.areaCenter.IsIgnoreFillHeaderBackColor = false;
            this.areaCenter.LeftBorderIndent = 0;
            this.areaCenter.Location = new System.Drawing.Point(154, 1);
            this.areaCenter.Name = "areaCenter";
            this.areaCenter.Padding = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.areaCenter.Radius = 0;
            this.areaCenter.RightBorderIndent = 0;
            this.areaCenter.ShadowColor = System.Drawing.Color.Empty;
            this.areaCenter.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.areaCenter.ShadowWidth = 0;
            this.areaCenter.Size = new System.Drawing.Size(507, 625);
            this.areaCenter.TabIndex = 2;
            // 
            // sp2
            // 
            this.sp2.Dock = System.Windows.Forms.DockStyle.Right;
            this.sp2.Location = new System.Drawing.Point(661, 1);
            this.sp2.Name = "sp2";
            this.sp2.Size = new System.Drawing.Size(3, 625);
            this.sp2.TabIndex = 4;
            this.sp2.TabStop = false;
            // 
            // areaRight
            // 
            this.areaRight.ArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.areaRight.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.areaRight.ArrowHeight = 0;
            this.areaRight.ArrowOffset = 50;
            this.areaRight.ArrowWidth = 0;
            this.areaRight.BackColor = System.Drawing.SystemColors.Control;
            this.areaRight.BorderColor = System.Drawing.Color.DarkGray;
            this.areaRight.BottomBorderIndent = 0;
            this.areaRight.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.All;
            this.areaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.areaRight.HeaderBackColor = System.Drawing.Color.Empty;
            this.areaRight.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.areaRight.HeaderBottomLineOffsetWidth = 0;
            this.areaRight.HeaderBottomLineOffsetX = 0;
            this.areaRight.HeaderBottomLineOffsetY = 0;
            this.areaRight.HeaderBottomLineVisible = false;
            this.areaRight.HeaderHeight = 0;
            this.areaRight.HeaderWidth = 0;
            this.areaRight.IsHideBottomBorder = false;
            this.areaRight.IsHideLeftBorder = false;
            this.areaRight.IsHideRightBorder = false;
            this.areaRight.IsHideTopBorder = false;
            this.areaRight.IsIgnoreBorder = false;
            this.areaRight.IsIgnoreFillHeaderBackColor = false;
            this.areaRight.LeftBorderIndent = 0;
            this.areaRight.Location = new System.Drawing.Point(664, 1);
            this.areaRight.Name = "areaRight";
            this.areaRight.Padding = new System.Windows.Forms.Padding(1, 1, 3, 2);
            this.areaRight.Radius = 0;
            this.areaRight.RightBorderIndent = 1;
            this.areaRight.ShadowColor = System.Drawing.Color.Empty;
            this.areaRight.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.areaRight.ShadowWidth = 0;
            this.areaRight.Size = new System.Drawing.Size(232, 625);
            this.areaRight.TabIndex = 3;
            // 
            // sp1
            // 
            this.sp1.Location = new System.Drawing.Point(151, 1);
            this.sp1.Name = "sp1";
            this.sp1.Size = new System.Drawing.Size(3, 625);
            this.sp1.TabIndex = 1;
            this.sp1.TabStop = false;
            // 
            // areaLeft
            // 
            this.areaLeft.ArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.areaLeft.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.areaLeft.ArrowHeight = 0;
            this.areaLeft.ArrowOffset = 50;
            this.areaLeft.ArrowWidth = 0;
            this.areaLeft.BackColor = System.Drawing.SystemColors.Control;
            this.areaLeft.BorderColor = System.Drawing.Color.DarkGray;
            this.areaLeft.BottomBorderIndent = 0;
            this.areaLeft.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.All;
            this.areaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.areaLeft.HeaderBackColor = System.Drawing.Color.Empty;
            this.areaLeft.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.areaLeft.HeaderBottomLineOffsetWidth = 0;
            this.areaLeft.HeaderBottomLineOffsetX = 0;
            this.areaLeft.HeaderBottomLineOffsetY = 0;
            this.areaLeft.HeaderBottomLineVisible = false;
            this.areaLeft.HeaderHeight = 0;
            this.areaLeft.HeaderWidth = 0;
            this.areaLeft.IsHideBottomBorder = false;
            this.areaLeft.IsHideLeftBorder = false;
            this.areaLeft.IsHideRightBorder = false;
            this.areaLeft.IsHideTopBorder = false;
            this.areaLeft.IsIgnoreBorder = false;
            this.areaLeft.IsIgnoreFillHeaderBackColor = false;
            this.areaLeft.LeftBorderIndent = 0;
            this.areaLeft.Location = new System.Drawing.Point(3, 1);
            this.areaLeft.Margin = new System.Windows.Forms.Padding(0);
            this.areaLeft.Name = "areaLeft";
            this.areaLeft.Padding = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.areaLeft.Radius = 0;
            this.areaLeft.RightBorderIndent = 0;
            this.areaLeft.ShadowColor = System.Drawing.Color.Empty;
            this.areaLeft.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.areaLeft.ShadowWidth = 0;
            this.areaLeft.Size = new System.Drawing.Size(148, 625);
            this.areaLeft.TabIndex = 0;
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = System.Drawing.SystemColors.Control;
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(0, 0);
            this.bannerTop.Margin = new System.Windows.Forms.Padding(0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(898, 35);
            this.bannerTop.TabIndex = 3;
            // 
            // statusBar
            // 
            this.statusBar.AutoSize = false;
            this.statusBar.GripMargin = new System.Windows.Forms.Padding(4, 2, 2, 2);
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tipIcon});
            this.statusBar.Location = new System.Drawing.Point(0, 663);
            this.statusBar.Name = "statusBar";
            this.statusBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusBar.Size = new System.Drawing.Size(898, 35);
            this.statusBar.TabIndex = 5;
            this.statusBar.Text = "statusBar";
            // 
            // tipIcon
            // 
            this.tipIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tipIcon.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.tipIcon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tipIcon.Image = global::Microsoft.WinModules.Properties.Resources.tip;
            this.tipIcon.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tipIcon.Margin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            this.tipIcon.Name = "tipIcon";
            this.tipIcon.Size = new System.Drawing.Size(16, 31);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(900, 735);
            this.Icon = global::Microsoft.WinModules.Properties.Resources.label;
            this.Name = "FrmMain";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.Text = "标签管理";
            this.Load += new System.EventHandler(this.frm_load);
            this.baseHeadPanel.ResumeLayout(false);
            this.baseBodyPanel.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel bannerTop;
        private System.Windows.Forms.Panel bannerWork;
        private System.Windows.Forms.Splitter sp1;
        private Microsoft.WinControls.Default.PanelEx areaLeft;
        private System.Windows.Forms.Splitter sp2;
        private Microsoft.WinControls.Default.PanelEx areaRight;
        private System.Windows.Forms.StatusStrip statusBar;
        public System.Windows.Forms.ToolStripStatusLabel tipIcon;
        private Microsoft.WinControls.Default.PanelEx areaCenter;

        #endregion
    }
}
