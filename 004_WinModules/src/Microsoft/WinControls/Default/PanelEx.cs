using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default
{
    public enum CustomBorderStyle { None, All, Line, Rectangle }

    public enum ShadowDirection { None, Bottom, Right, All }

    /// <summary>
    /// A panel with a border (each side can be hidden or indented), an optional header strip
    /// with a bottom line.
    /// </summary>
    public class PanelEx : Panel
    {
        private Color m_borderColor = Color.Silver;

        public PanelEx()
        {
            // ResizeRedraw repaints the whole panel on resize, so the border lines move with the
            // edges.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public AnchorStyles ArcAnchor { get; set; }
        public ArrowDockStyle ArrowDockStyle { get; set; }
        public int ArrowHeight { get; set; }
        public int ArrowOffset { get; set; }
        public int ArrowWidth { get; set; }
        /// <summary>
        /// Only this setter invalidates; changes to the other properties appear at the next
        /// repaint.
        /// </summary>
        public Color BorderColor { get { return m_borderColor; } set { m_borderColor = value; Invalidate(); } }
        public int BottomBorderIndent { get; set; }
        public CustomBorderStyle CustomBoderStyle { get; set; }
        public Color HeaderBackColor { get; set; }
        public Color HeaderBottomLineColor { get; set; }
        public int HeaderBottomLineOffsetWidth { get; set; }
        public int HeaderBottomLineOffsetX { get; set; }
        public int HeaderBottomLineOffsetY { get; set; }
        public bool HeaderBottomLineVisible { get; set; }
        public int HeaderHeight { get; set; }
        public int HeaderWidth { get; set; }
        public bool IsHideBottomBorder { get; set; }
        public bool IsHideLeftBorder { get; set; }
        public bool IsHideRightBorder { get; set; }
        public bool IsHideTopBorder { get; set; }
        public bool IsIgnoreBorder { get; set; }
        public bool IsIgnoreFillHeaderBackColor { get; set; }
        public int LeftBorderIndent { get; set; }
        public int Radius { get; set; }
        public int RightBorderIndent { get; set; }
        public Color ShadowColor { get; set; }
        public ShadowDirection ShadowDirection { get; set; }
        public int ShadowWidth { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // w and h are the last pixel column and row: a 200 x 100 panel draws the right border
            // at x 199 and the bottom border at y 99.
            int w = Width - 1, h = Height - 1;
            if (HeaderHeight > 0)
            {
                // A HeaderWidth of 0 or less spans the full width.
                int headerWidth = HeaderWidth > 0 ? HeaderWidth : Width;
                // Color.Empty means no header fill.
                if (!IsIgnoreFillHeaderBackColor && HeaderBackColor != Color.Empty)
                    using (Brush brush = new SolidBrush(HeaderBackColor))
                        g.FillRectangle(brush, 0, 0, headerWidth, HeaderHeight);
                if (HeaderBottomLineVisible)
                    using (Pen pen = new Pen(HeaderBottomLineColor))
                    {
                        // With offset 0 the line lies on the first row below the header:
                        // HeaderHeight 30 and offset -1 put it at y 29, the header's last row.
                        int y = HeaderHeight + HeaderBottomLineOffsetY;
                        g.DrawLine(pen, HeaderBottomLineOffsetX, y, headerWidth - 1 + HeaderBottomLineOffsetWidth, y);
                    }
            }
            // The header is drawn before this return, so it still appears when the border is off.
            if (IsIgnoreBorder || CustomBoderStyle == CustomBorderStyle.None)
                return;
            using (Pen pen = new Pen(m_borderColor))
            {
                if (!IsHideTopBorder) g.DrawLine(pen, 0, 0, w, 0);
                // The indent trims both ends: indent 5 with w 199 draws x 5 to 194. The left and
                // right indents trim top and bottom the same way.
                if (!IsHideBottomBorder) g.DrawLine(pen, BottomBorderIndent, h, w - BottomBorderIndent, h);
                if (!IsHideLeftBorder) g.DrawLine(pen, 0, LeftBorderIndent, 0, h - LeftBorderIndent);
                if (!IsHideRightBorder) g.DrawLine(pen, w, RightBorderIndent, w, h - RightBorderIndent);
            }
        }
    }
}
