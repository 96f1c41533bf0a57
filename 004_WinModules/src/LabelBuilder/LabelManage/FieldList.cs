/*
 * Lists the label fields the proxy supplies as tree nodes and lets the user drag one onto the
 * label. On load the tree gets its mouse-down hook and one node per field, with the field's config
 * stored in the node's Tag. A press on a node raises a flag and asks for StartDrag after a delay.
 * A mouse up, a click or entering the tree in the meantime clears the flag, so only a press that
 * is held becomes a drag. StartDrag turns the selected node's field config into a designer element
 * config and passes it to DoDragDrop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.AjaxJsonEx;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Designers.CacheDao;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.Designer.Paper;
using Microsoft.WinControls.Designers.Designer.Serializer;
using Microsoft.WinControls.Designers.Element.PropertyEditor.DefaultFace;
using WinModules.Common.AssistTool;

namespace WinModules.LabelBuilder.LabelManage
{
    /// <summary>
    /// 可添加字段列表
    /// </summary>
    public partial class FieldList : UserControl
    {
        private FrmMain frmMain;
        /// <summary>
        /// Raised by a press on a node and cleared by ResetDrag; StartDrag goes on only if it is
        /// still true when the delayed call arrives.
        /// </summary>
        private bool m_isDraging = false;

        public FieldList(FrmMain _frmMain)
        {
            frmMain = _frmMain;
            InitializeComponent();
        }

        #region 公共属性

        /// <summary>
        /// 标签代理
        /// </summary>
        public Microsoft.WinControls.Designers.CacheDao.Label.LabelProxyBase Proxy { get; set; }

        #endregion

        #region 标准事件

        protected override void OnLoad(EventArgs e)
        {
            // InitFace runs before InitData. Proxy must be assigned before the control loads,
            // since InitData calls it directly.
            base.OnLoad(e);
            InitFace();
            InitData();
        }

        #endregion

        #region 控件事件处理

        private void tree_afterMouseDown(object sender, MouseEventArgs e)
        {
            // A press off every node starts no drag (the tree has already made a pressed node
            // current).
            if (tree.GetNodeAt(e.X, e.Y) == null)
            {
                return;
            }
            m_isDraging = true;
            // StartDrag is reached only through this string name, so renaming the method stops
            // drags without a compile error. The 250 delay leaves room for a release to reset the
            // flag first.
            UIAssistor.AsyncCall(this, "StartDrag", null, 250);
        }

        /// <summary>
        /// Entering the tree also puts back the cursor that StartDrag changed to PanEast.
        /// </summary>
        private void tree_mouseEnter(object sender, EventArgs e)
        {
            ResetDrag();
        }

        private void tree_nodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            ResetDrag();
        }

        /// <summary>
        /// A release before the delayed call clears the flag, so a plain click only selects the
        /// node and adds nothing.
        /// </summary>
        private void tree_mouseUp(object sender, MouseEventArgs e)
        {
            ResetDrag();
        }
        #endregion

        #region 页面初始化逻辑

        private void InitFace()
        {
            tree.IconOffsetY = 1;
            tree.AfterMouseDown = tree_afterMouseDown;
        }

        private void InitData()
        {
            SQLResult<List<Microsoft.WinControls.Designers.CacheDao.Label.FieldElementConfigData>> data =  Proxy.GetDesignerFields();
            // When the query reports an error, the error is shown and the tree stays empty.
            if(!string.IsNullOrEmpty(data.ErrMessage))
            {
                UIAssistorEx.ShowError(data);
                return;
            }
            foreach (Microsoft.WinControls.Designers.CacheDao.Label.FieldElementConfigData item in data.Data)
            {
                string imageKey = "fld";
                TreeNode tnNode = new TreeNode();
                tnNode.ImageKey = imageKey;
                tnNode.Text = item.DisplayName;
                tnNode.ImageKey = tnNode.SelectedImageKey = "fld";
                // StartDrag reads this Tag back as FieldElementConfigData to build the dropped
                // element.
                tnNode.Tag = item;
                tnNode.ToolTipText = "按住鼠标【拖动】可添加至标签";
                tree.Nodes.Add(tnNode);
            }
        }

        #endregion

        #region 拖动

        /// <summary>
        /// 开始拖动
        /// </summary>
        private void StartDrag()
        {
            // The config comes from the selected node, not from the pressed point, so this relies
            // on the press having selected the node.
            if (!m_isDraging || tree.SelectedNode == null)
            {
                return;
            }
            tree.Cursor = Cursors.PanEast;
            Microsoft.WinControls.Designers.CacheDao.Label.FieldElementConfigData fieldConfig = tree.SelectedNode.Tag as Microsoft.WinControls.Designers.CacheDao.Label.FieldElementConfigData;
            DesignerElementConfig elementConfig = new DesignerElementConfig();
            elementConfig.ElementType = fieldConfig.DesignerType;
            elementConfig.PresentType = fieldConfig.PresentType;
            // Only text and barcode elements auto-size, and a barcode then takes AutoSize from the
            // field config. For example, a text field gives true, a barcode whose config says
            // false gives false, and any other type gives false.
            elementConfig.AutoSize = elementConfig.ElementType == DesignerElementType.TextElement || elementConfig.ElementType == DesignerElementType.BarcodeElement ? true : false;
            if (elementConfig.ElementType == DesignerElementType.BarcodeElement)
            {
                elementConfig.AutoSize = fieldConfig.AutoSize;
            }
            // Square gives 100×50 and Circle gives 50×50; other present types keep the size
            // DesignerElementConfig starts with.
            if (elementConfig.PresentType == DesignerElementPresentType.Square)
            {
                elementConfig.Width = 100;
                elementConfig.Height = 50;
            }
            else if (elementConfig.PresentType == DesignerElementPresentType.Circle)
            {
                elementConfig.Width = 50;
                elementConfig.Height = 50;
            }

            elementConfig.Text = fieldConfig.DisplayName;
            elementConfig.FieldName = fieldConfig.FieldName;
            // The config rides in the Tag of a button created only as drag data. The button is
            // never added to a tool strip; the drag starts from the tree, as Mono's
            // ToolStripItem.DoDragDrop does nothing.
            ToolStripButton tbb = new ToolStripButton() { Tag = elementConfig };
            tree.DoDragDrop(tbb, DragDropEffects.Copy | DragDropEffects.Move);
        }

        private void ResetDrag()
        {
            m_isDraging = false;
            tree.Cursor = Cursors.Default;
        }

        #endregion
    }
}
