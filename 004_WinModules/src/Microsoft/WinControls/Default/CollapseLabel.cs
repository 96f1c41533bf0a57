/*
 * Declares the collapse and title icon enums, a BorderParameters class and CollapseLabel, a label
 * that paints its own text. OnPaint draws the text left-aligned and vertically centred, shifted
 * right by Padding.Left plus OffsetX and down by OffsetY, then draws a one-pixel line along the
 * bottom edge when IsShowSplitLine is set. Besides the label's own Text, Font, ForeColor, Padding
 * and size, painting reads only TextRenderingHint, OffsetX, OffsetY, IsShowSplitLine and
 * SplitLineColor; the other properties just hold their values.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Common
{
    public enum CollapseIconType { None, Arrow, PlusMinus }

    public enum CollapseIconPosition { Left, Right }

    public enum BlockTitleIconType { None, Dot, Bar }

    /// <summary>
    /// A frame drawn around a control: colour, fill, size, offset and corner radius.
    /// </summary>
    public class BorderParameters
    {
        public Color BackColor { get; set; }
        public Color Color { get; set; }
        public int Height { get; set; }
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
        public int Radius { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
    }
}

namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// A block's title: its text moved by OffsetX/OffsetY, an optional split line under it.
    /// </summary>
    public class CollapseLabel : Label
    {
        public BorderParameters BorderParameters { get; set; }
        public CollapseIconType CollapseIcon { get; set; }
        public int CollapseIconOffsetX { get; set; }
        public int CollapseIconOffsetY { get; set; }
        public CollapseIconPosition CollapseIconPosition { get; set; }
        public string Format { get; set; }
        public int Index { get; set; }
        public bool IsCanMoveForm { get; set; }
        public bool IsCollapsed { get; set; }
        public bool IsShowSplitLine { get; set; }
        public int OffsetX { get; set; }
        public int OffsetY { get; set; }
        public object ParentObject { get; set; }
        public Color SplitLineColor { get; set; }
        public TextRenderingHint TextRenderingHint { get; set; }
        public BlockTitleIconType TitleIcon { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The hint is set on the Graphics before any text is drawn.
            e.Graphics.TextRenderingHint = this.TextRenderingHint;
            // With Padding.Left 4, OffsetX 6, OffsetY 2 and Width 200, the text box starts at x
            // 10, y 2 and is 190 wide and as tall as the label.
            Rectangle rect = new Rectangle(this.Padding.Left + this.OffsetX, this.OffsetY, this.Width - this.Padding.Left - this.OffsetX, this.Height);
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, rect, this.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            if (this.IsShowSplitLine)
            {
                using (Pen pen = new Pen(this.SplitLineColor))
                    e.Graphics.DrawLine(pen, 0, this.Height - 1, this.Width, this.Height - 1);
            }
        }
    }
}
