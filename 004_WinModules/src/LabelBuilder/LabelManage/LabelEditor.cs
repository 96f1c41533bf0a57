/*
 * Puts a label designer inside a user control, under a toolbar. OnLoad creates the LabelDesigner
 * and docks it into ccDesigner. Until that runs, designer is null, so InitFace, ShowData and the
 * other designer calls must wait for the control to load. Toolbar clicks are sent to designer
 * operations by item name. Pressing the mouse on the text, time or picture button starts a drag
 * that carries the element config. Designer data changes lead to a delayed refresh of the main
 * form's property editor and of the toolbar button states.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Designers;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.CacheDao.Label;

namespace WinModules.LabelBuilder.LabelManage
{
    public partial class LabelEditor : UserControl
    {
        FrmMain frmMain = null;
        /// <summary>
        /// Label last given to ShowData; GetData writes the designer's paper data back into this
        /// same object.
        /// </summary>
        private LabelData m_labelData;
        public LabelDesigner designer;
        public EventHandler PropertyChanged;
        public LabelEditor(FrmMain _frmMain)
        {
            frmMain = _frmMain;
            this.InitializeComponent();
        }

        #region ToolBar 事件 拖放
        private void toolbar_dragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }
        /// <summary>
        /// 当item被按下时触发
        /// </summary>
        private void toolbar_itemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem item = e.ClickedItem;
            // Items with no case here, such as the drag-source buttons and separators, do nothing
            // on click.
            switch (item.Name)
            {
                case "tbbAlignTop":
                case "tbbAlignBottom":
                case "tbbAlignLeft":
                case "tbbAlignRight":
                    // Substring(8) strips "tbbAlign", so "tbbAlignTop" passes "Top".
                    designer.SetAlign(item.Name.Substring(8));
                    break;
                case "tbbAdjustWidth":
                case "tbbAdjustHeight":
                case "tbbAdjustSize":
                    // Substring(9) strips "tbbAdjust", so "tbbAdjustWidth" passes "Width" and
                    // "tbbAdjustSize" passes "Size".
                    designer.AdjustSize(item.Name.Substring(9));
                    break;
                case "tbbDelete":
                    this.designer.DeleteSelectedItems();
                    break;
                case "tbbCopy":
                    this.designer.Copy();
                    break;
                case "tbbPaste":
                    this.designer.Paste();
                    break;
                case "tbbSetBackground":
                    this.SetBackGroundImage();
                    break;
                case "tbbClearBackground":
                    this.ClearBackground();
                    break;
            }
        }
        public void InitFace()
        {
            // The change handler needs designer to exist, which holds only after OnLoad has run
            // CreateFace.
            designer.AfterDataChanged = new EventHandler(designer_propertyChanged);
            designer.InitFace();
            // The paper stays hidden here; OnEnabledChanged later sets its visibility to match
            // Enabled.
            designer.paper.Visible = false;
        }
        public void ShowData(LabelData _labelData)
        {
            m_labelData = _labelData;
            // A null label sends null paper data to the designer.
            var paField = _labelData == null ? null : _labelData.PaperData;
          
            designer.ShowData(paField);
            this.designer.paper.HideAnchors();
        }
        public LabelData GetData()
        {
            // Paper data is written into the object from the last ShowData; with no label shown
            // there is none.
            LabelData result = this.m_labelData;
            if (result != null)
                result.PaperData = designer.GetData();
            return result;
        }
        public object GetSelectedObjects()
        {
            return this.designer.GetSelectedObjects();
        }
        public void RefreshData()
        {
            this.designer.RefreshFace();
        }
        /// <summary>
        /// tool bar 中的Item 按下并拖动时触发
        /// </summary>
        private void tbbItem_mouseDown(object sender, MouseEventArgs e)
        {
            ToolStripButton btn = sender as ToolStripButton;
            // Substring(3) strips "tbb", giving "Label", "CurrentTime" or "Picture". Enum.Parse
            // must find that text in DesignerElementType or it throws.
            string name = btn.Name.Substring(3);
            DesignerElementConfig config = new DesignerElementConfig();
            config.ElementType = (DesignerElementType)Enum.Parse(typeof(DesignerElementType), name);
            // Auto-size is on for Label and Picture only, so CurrentTime elements start with it
            // off.
            config.AutoSize = config.ElementType == DesignerElementType.Label || config.ElementType == DesignerElementType.Picture;
            // The button itself is the drag data, so its element config travels in Tag. The drag
            // starts from the tool strip: Mono's ToolStripItem.DoDragDrop does nothing.
            btn.Tag = config;
            if (btn != null)
            {
                this.toolbar.DoDragDrop(btn, DragDropEffects.Copy | DragDropEffects.Move);
            }
        }

        #endregion
        #region 元素的属性变化的事件处理
        /// <summary>
        /// 元素数据发生改变时的处理事件,刷新属性控件内容。
        /// </summary>
        private void designer_propertyChanged(object sender, EventArgs e)
        {
            // The method is named by a string, so this text must stay in step with
            // AsyncRefreshPropertyEditor below; renaming that method breaks the refresh.
            UIAssistor.AsyncNotRepeatCall(this, this, "AsyncRefreshPropertyEditor", null, 250);
        }
        #endregion

        /// <summary>
        /// 可用状态改变时调用
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // The paper is visible only while the control is enabled.
            this.designer.paper.Visible = this.Enabled;
        }

        public void ClearElements()
        {
            this.designer.ClearData();
        }
        /// <summary>
        /// 根据当前设计器的状态设置可用状态
        /// </summary>
        public void SetEnabled()
        {
            var ld = this.designer;
            var selectElements = ld.GetSelectedElements();
            // Each selection-dependent button is turned off first and then turned back on by the
            // counts below.
            this.tbbCopy.Enabled = false;
            this.tbbDelete.Enabled = false;
            this.tbbSetBackground.Enabled = false;
            this.tbbAlignLeft.Enabled = false;
            this.tbbAlignRight.Enabled = false;
            this.tbbAlignTop.Enabled = false;
            this.tbbAlignBottom.Enabled = false;
            this.tbbAdjustSize.Enabled = false;
            this.tbbAdjustHeight.Enabled = false;
            this.tbbAdjustWidth.Enabled = false;

            // With one selected element, only copy and delete become available.
            if (selectElements.Count > 0)
            {
                this.tbbCopy.Enabled = true;
                this.tbbDelete.Enabled = true;
            }
            // Paste depends on the copied elements, not on the current selection.
            this.tbbPaste.Enabled = designer.CopyElements.Count > 0;
            // Aligning and matching sizes need at least two selected elements.
            if (selectElements.Count > 1)
            {
                this.tbbAlignLeft.Enabled = true;
                this.tbbAlignRight.Enabled = true;
                this.tbbAlignTop.Enabled = true;
                this.tbbAlignBottom.Enabled = true;
                this.tbbAdjustSize.Enabled = true;
                this.tbbAdjustHeight.Enabled = true;
                this.tbbAdjustWidth.Enabled = true;
            }
            // A background can be set only when nothing is selected and the paper itself has
            // focus; the clear-background button is not changed here.
            if (selectElements.Count == 0 && ld.paper != null && ld.paper.IsFocused)
            {
                this.tbbSetBackground.Enabled = true;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // The designer must exist before SetEnabled reads its selection.
            this.CreateFace();
            this.SetEnabled();
        }
        private void CreateFace()
        {
            LabelDesigner ld = this.designer = new LabelDesigner();
            ld.Dock = DockStyle.Fill;
            // Padding keeps a 5-pixel right and 10-pixel bottom margin around the docked designer.
            ccDesigner.Padding = new Padding(0, 0, 5, 10);

            ccDesigner.Controls.Add(ld);

        }
        private void SetBackGroundImage()
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "(*.jpg,*.png,*.jpeg,*.bmp,*.gif)|*.jpg;*.png;*.jpeg;*.bmp;*.gif";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                var fileName = fd.FileName;
                designer.SetBackgroundImage(fileName);
                // The property editor is re-synced only when a file was chosen; a cancelled dialog
                // changes nothing.
                this.frmMain.SyncProperyEditor();
            }
        }
        private void ClearBackground()
        {
            designer.SetBackgroundImage(null);
        }
        private void AsyncRefreshPropertyEditor()
        {
            // Runs through the name-based call in designer_propertyChanged; it syncs the property
            // editor and then recomputes the toolbar states.
            this.frmMain.SyncProperyEditor();
            this.SetEnabled();
        }
    }
}
