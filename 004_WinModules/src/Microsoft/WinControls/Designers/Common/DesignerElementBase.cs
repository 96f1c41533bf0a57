/*
 * Draws one element from its DesignerElementConfig and forwards its mouse events to the owning
 * LabelDesigner. ApplyConfig must run whenever the config changes. It rebuilds the cached image (a
 * decoded picture or a generated barcode), settles the size, writes that size back into the config
 * and sets Bounds from it. OnPaint draws the cached image when there is one, otherwise a frame and
 * text. Selection adds a dashed outline and a grip square, which IsOnGrip hit-tests. The control
 * owns the cached image and disposes it on each re-layout and in Dispose.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// One element on the designer's paper, drawn from its config: text (in a square or circle
    /// frame), the current time, a picture, or a barcode of sample content. A selected element
    /// shows a dashed frame and a resize grip at its bottom-right corner; its mouse events go to
    /// the designer.
    /// </summary>
    public class DesignerElementBase : Control
    {
        /// <summary>
        /// Side of the grip square in pixels; OnPaint and IsOnGrip share it, so the area that is
        /// hit matches the area that is painted.
        /// </summary>
        internal const int GripSize = 7;
        private const string BarcodeSample = "690123456789";
        private readonly LabelDesigner m_designer;
        /// <summary>
        /// Null makes OnPaint fall back to drawing a frame and text.
        /// </summary>
        private Image m_picture;
        private bool m_isSelected;

        public DesignerElementBase(LabelDesigner _designer, DesignerElementConfig _config)
        {
            m_designer = _designer;
            this.Config = _config;
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
            // Not selectable, so clicking an element does not move keyboard focus onto it.
            this.SetStyle(ControlStyles.Selectable, false);
            this.BackColor = Color.Transparent;
            this.AllowDrop = true;
        }

        public DesignerElementConfig Config { get; private set; }

        public bool IsSelected
        {
            get { return m_isSelected; }
            // The repaint makes the outline and grip appear or vanish at once.
            set { m_isSelected = value; this.Invalidate(); }
        }

        /// <summary>
        /// The shown text: the time for a current-time element, the field's name in brackets for
        /// a data field.
        /// </summary>
        private string ShownText
        {
            get
            {
                switch (Config.ElementType)
                {
                    case DesignerElementType.CurrentTime:
                        // A format string that DateTime rejects throws FormatException, and then
                        // the raw format text is shown instead.
                        try { return DateTime.Now.ToString(Config.Format); }
                        catch (FormatException) { return Config.Format; }
                    case DesignerElementType.TextElement:
                    case DesignerElementType.BarcodeElement:
                        // A data field shows its name as a placeholder: Text "Name" is shown as
                        // "[Name]".
                        return "[" + Config.Text + "]";
                    default:
                        return Config.Text ?? "";
                }
            }
        }

        /// <summary>
        /// Lays the element out from its config (auto-size from its content, or its default size
        /// when it has none).
        /// </summary>
        public void ApplyConfig()
        {
            // The old image is released first, so repeated layouts do not pile up undisposed
            // images.
            if (m_picture != null)
            {
                m_picture.Dispose();
                m_picture = null;
            }
            Size size = new Size(Config.Width, Config.Height);
            if (Config.ElementType == DesignerElementType.Picture)
            {
                // The picture is kept as Base64 in the config and decoded again on each layout.
                m_picture = Config.Image == null ? null : Image.FromStream(new MemoryStream(Convert.FromBase64String(Config.Image)));
                // Auto-size, or a missing width or height, takes the picture's own size, or 60x60
                // when there is no picture.
                if (Config.AutoSize || size.Width <= 0 || size.Height <= 0)
                    size = m_picture != null ? m_picture.Size : new Size(60, 60);
            }
            else if (Config.PresentType == DesignerElementPresentType.BarCode)
            {
                // A barcode never auto-sizes: it uses the config size, or 160x60 when none is set,
                // and is rendered at exactly that size.
                if (size.Width <= 0 || size.Height <= 0)
                    size = new Size(160, 60);
                m_picture = CreateBarcode(size);
            }
            else if (Config.AutoSize || size.Width <= 0 || size.Height <= 0)
            {
                using (Font font = Config.CreateFont())
                    size = TextRenderer.MeasureText(ShownText, font) + new Size(4, 4);
                if (Config.PresentType != DesignerElementPresentType.Text)
                    size += new Size(10, 10);
            }
            // The floor of 5 keeps the element grabbable. The write-back means the config holds
            // the laid-out size, which is the size later stored.
            Config.Width = Math.Max(5, size.Width);
            Config.Height = Math.Max(5, size.Height);
            this.Bounds = new Rectangle(Config.X, Config.Y, Config.Width, Config.Height);
            this.Invalidate();
        }

        private Image CreateBarcode(Size _size)
        {
            try
            {
                ZXing.BarcodeWriter writer = new ZXing.BarcodeWriter();
                // The element's own format wins unless it is 0, in which case the default is used.
                writer.Format = (ZXing.BarcodeFormat)(Config.ApplyBarCodeFormat != 0 ? Config.ApplyBarCodeFormat : Config.DefaultBarCodeFormat);
                // Zero margin lets the bars fill the whole element.
                writer.Options = new ZXing.Common.EncodingOptions { Width = _size.Width, Height = _size.Height, Margin = 0 };
                // Copied to 32 bpp: Mono draws ZXing's 24 bpp bitmap on screen as nothing.
                using (Bitmap barcode = writer.Write(BarcodeSample))
                    return new Bitmap(barcode);
            }
            catch (Exception)
            {
                // On any failure the element has no image, so OnPaint draws its text instead.
                return null;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // One pixel smaller, so the right and bottom edges of outlines fall inside the
            // control.
            Rectangle rect = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            if (m_picture != null)
            {
                g.DrawImage(m_picture, new Rectangle(0, 0, this.Width, this.Height));
            }
            else
            {
                using (Font font = Config.CreateFont())
                using (Pen pen = new Pen(Config.ForeColor))
                {
                    if (Config.PresentType == DesignerElementPresentType.Square)
                        g.DrawRectangle(pen, rect);
                    else if (Config.PresentType == DesignerElementPresentType.Circle)
                        g.DrawEllipse(pen, rect);
                    // A picture element without an image shows a centred placeholder word inside a
                    // silver border.
                    string text = Config.ElementType == DesignerElementType.Picture ? "图片" : ShownText;
                    // Only plain text elements are left-aligned; framed text and the picture
                    // placeholder are centred.
                    TextFormatFlags flags = Config.PresentType == DesignerElementPresentType.Text && Config.ElementType != DesignerElementType.Picture
                        ? TextFormatFlags.Left | TextFormatFlags.VerticalCenter
                        : TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter;
                    TextRenderer.DrawText(g, text, font, new Rectangle(2, 2, this.Width - 4, this.Height - 4), Config.ForeColor, flags | TextFormatFlags.WordBreak);
                    if (Config.ElementType == DesignerElementType.Picture)
                        g.DrawRectangle(Pens.Silver, rect);
                }
            }
            if (m_isSelected)
            {
                using (Pen pen = new Pen(Color.RoyalBlue) { DashStyle = DashStyle.Dash })
                    g.DrawRectangle(pen, rect);
                // The grip is the bottom-right square of GripSize that IsOnGrip tests.
                g.FillRectangle(Brushes.RoyalBlue, this.Width - GripSize, this.Height - GripSize, GripSize, GripSize);
            }
        }

        /// <summary>
        /// The point lies on the resize grip.
        /// </summary>
        internal bool IsOnGrip(Point _point)
        {
            // The point is in the element's own coordinates; an element that is not selected has
            // no grip.
            return m_isSelected && _point.X >= this.Width - GripSize && _point.Y >= this.Height - GripSize;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The base call runs first, so handlers attached to the control's MouseDown fire
            // before the designer acts.
            m_designer.ElementMouseDown(this, e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            m_designer.ElementMouseMove(this, e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_designer.ElementMouseUp(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_picture != null)
                m_picture.Dispose();
            base.Dispose(disposing);
        }
    }
}
