using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// Tree view that draws its own node text (the current node on CurrentNodeBackColor at
    /// CurrentNodeBackOpacity, TextOffsetX from the icon) and makes the pressed node current and
    /// calls AfterMouseDown after a press. The binding members (DataSource, ...Member, ...Value) are kept for the designer.
    /// </summary>
    public class TreeViewEx : TreeView
    {
        public MouseEventHandler AfterMouseDown;

        public TreeViewEx()
        {
            this.DrawMode = TreeViewDrawMode.OwnerDrawText;
        }

        public Color CurrentNodeBackColor { get; set; }
        public int CurrentNodeBackOpacity { get; set; }
        public object DataSource { get; set; }
        public string DisabledMember { get; set; }
        public object DisabledValue { get; set; }
        public string DisplayMember { get; set; }
        public Color GridLineColor { get; set; }
        public int IconOffsetY { get; set; }
        public bool IsChecking { get; set; }
        public bool IsGridMode { get; set; }
        public List<TreeNode> NodeList { get; set; }
        public string ParentMember { get; set; }
        public string PrimaryMember { get; set; }
        public object RootValue { get; set; }
        public object StatusFalseValue { get; set; }
        public string StatusMember { get; set; }
        public object StatusTrueValue { get; set; }
        public int TextOffsetX { get; set; }
        public string ValueMember { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The pressed node becomes the current one at once (Mono's tree waits for the release).
            TreeNode node = this.GetNodeAt(e.Location);
            if (node != null)
                this.SelectedNode = node;
            base.OnMouseDown(e);
            if (AfterMouseDown != null)
                AfterMouseDown(this, e);
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            Rectangle row = new Rectangle(e.Bounds.X, e.Bounds.Y, this.ClientSize.Width - e.Bounds.X, e.Bounds.Height);
            bool isCurrent = (e.State & TreeNodeStates.Selected) != 0;
            using (Brush back = new SolidBrush(isCurrent ? Color.FromArgb(CurrentNodeBackOpacity, CurrentNodeBackColor) : this.BackColor))
                e.Graphics.FillRectangle(back, row);
            TextRenderer.DrawText(e.Graphics, e.Node.Text, this.Font, new Rectangle(row.X + TextOffsetX, row.Y, row.Width - TextOffsetX, row.Height),
                this.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
