using System.Drawing;

namespace Microsoft.WinControls.Common
{
    public enum MarkSignType { None, Triangle, Circle }

    public enum ArrowDockStyle { None, Left, Top, Right, Bottom }

    /// <summary>
    /// The expand/collapse mark of a tree row in a grid.
    /// </summary>
    public class MarkSign
    {
        public Color FillColor { get; set; }

        public int OffstX { get; set; }

        public int OffstY { get; set; }

        public Size Size { get; set; }

        public MarkSignType Type { get; set; }
    }

    /// <summary>
    /// How a grid shows its rows as a tree (GridViewMode.Tree).
    /// </summary>
    public class ListTreeViewConfig
    {
        public string ChildListName { get; set; }

        public object CollapsedValue { get; set; }

        public string EcIconPropertyName { get; set; }

        public object ExpandedValue { get; set; }

        public int Indent { get; set; }

        public MarkSign MarkSign { get; set; }

        public string ParentPropertyName { get; set; }

        public string RowSpanPropertyName { get; set; }

        public string StatusPropertyName { get; set; }
    }
}
