/*
 * Paints a thin separator control. The whole client area is filled with LineColorA. A one-pixel
 * line in LineColorB is drawn along the top row or the left column, and can be dashed. An optional
 * frame is then stroked over both.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls
{
    public enum SplitLineDirection { Horizontal, Vertical }

    public enum SplitShadowType { None, Frame }

    /// <summary>
    /// A two-tone separator line: LineColorB on the first pixel row (column), LineColorA on the
    /// rest; LinePattern dashes it, OffsetLength indents both ends.
    /// </summary>
    public class LineSpeator : Control
    {
        private Color m_colorA = SystemColors.Control;
        private Color m_colorB = Color.Gainsboro;

        public LineSpeator()
        {
            // ResizeRedraw repaints on every size change, so the line ends, which depend on Width
            // or Height, stay in place. Double buffering hides the clear-then-draw sequence.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        public SplitLineDirection Direction { get; set; }

        /// <summary>
        /// Only the two colour setters invalidate; changes to the other properties show at the next
        /// paint.
        /// </summary>
        public Color LineColorA { get { return m_colorA; } set { m_colorA = value; Invalidate(); } }

        public Color LineColorB { get { return m_colorB; } set { m_colorB = value; Invalidate(); } }

        public float[] LinePattern { get; set; }

        public int OffsetLength { get; set; }

        public Color ShadowColor { get; set; }

        public SplitShadowType ShadowType { get; set; }

        public int ShadowWidth { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(m_colorA);
            using (Pen pen = new Pen(m_colorB))
            {
                if (LinePattern != null && LinePattern.Length > 0)
                    pen.DashPattern = LinePattern;
                // Example: Width 100 and OffsetLength 5 draw from x 5 to x 94, since the -1 keeps
                // the end on the last visible pixel.
                if (Direction == SplitLineDirection.Horizontal)
                    e.Graphics.DrawLine(pen, OffsetLength, 0, Width - 1 - OffsetLength, 0);
                else
                    e.Graphics.DrawLine(pen, 0, OffsetLength, 0, Height - 1 - OffsetLength);
            }
            // The frame is drawn last, so it covers the separator line where they overlap.
            if (ShadowType == SplitShadowType.Frame && ShadowWidth > 0)
            {
                using (Pen pen = new Pen(ShadowColor, ShadowWidth))
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
            }
        }
    }
}
