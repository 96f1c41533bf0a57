using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.Designer.Paper
{
    /// <summary>
    /// The label's paper in the designer, at its size in mm (96 pixels per inch), with its
    /// background picture. It holds the elements and draws the rubber band and the cross pointer
    /// (guide lines through the mouse); its mouse and drop events go to the designer.
    /// </summary>
    public class DesignerPaper : Panel
    {
        public const float PixelPerMm = 96F / 25.4F;
        private readonly LabelDesigner m_designer;
        internal Rectangle RubberBand = Rectangle.Empty;
        internal Point CrossPoint = new Point(-1, -1);

        public DesignerPaper(LabelDesigner _designer)
        {
            m_designer = _designer;
            this.SetStyle(ControlStyles.Selectable | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.White;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.AllowDrop = true;
            this.Cursor = Cursors.Cross;
        }

        /// <summary>
        /// The paper itself is chosen (clicked, nothing selected on it).
        /// </summary>
        public bool IsFocused { get; set; }

        public void SetFoucs()
        {
            this.HideAnchors();
            this.IsFocused = true;
            this.Focus();
        }

        /// <summary>
        /// Unselects every element.
        /// </summary>
        public void HideAnchors()
        {
            HideContentAnchors(null);
        }

        /// <summary>
        /// Unselects every element but the given one.
        /// </summary>
        public void HideContentAnchors(object _except)
        {
            m_designer.SelectOnly(_except as Microsoft.WinControls.Designers.Common.DesignerElementBase);
        }

        protected override bool IsInputKey(Keys _keyData)
        {
            Keys key = _keyData & Keys.KeyCode;
            return key == Keys.Left || key == Keys.Right || key == Keys.Up || key == Keys.Down || base.IsInputKey(_keyData);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(Color.Gray))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                if (CrossPoint.X >= 0)
                {
                    pen.DashStyle = DashStyle.Dot;
                    e.Graphics.DrawLine(pen, CrossPoint.X, 0, CrossPoint.X, this.Height);
                    e.Graphics.DrawLine(pen, 0, CrossPoint.Y, this.Width, CrossPoint.Y);
                }
            }
            if (RubberBand.Width > 0 || RubberBand.Height > 0)
            {
                using (Pen pen = new Pen(Color.RoyalBlue) { DashStyle = DashStyle.Dash })
                    e.Graphics.DrawRectangle(pen, RubberBand);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_designer.PaperMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            m_designer.PaperMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_designer.PaperMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_designer.HideCrossPointer();
        }
    }
}
