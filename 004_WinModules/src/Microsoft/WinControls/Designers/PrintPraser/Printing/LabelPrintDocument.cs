/*
 * Prints or previews labels. OnBeginPrint expands the rows of Data into one entry per printed
 * label, resets the page index and sets a paper size that matches the configured paper.
 * OnPrintPage then places labels in a grid on each page, measured in millimetres, and asks for
 * more pages until all entries are used. Each label is drawn into a bitmap by DrawLabel, which
 * draws elements through DrawElement, GetText and DrawBarcode, and is then scaled into its cell.
 * m_labels and m_index are the state shared across pages. ValidateData checks the setup separately
 * and is not called by the printing methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using Microsoft.Common;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.CacheDao.Print;
using Microsoft.WinControls.Designers.Common;

namespace Microsoft.WinControls.Designers.PrintPraser
{
    /// <summary>
    /// What a document is made for: the preview (label frames drawn) or the printer.
    /// </summary>
    public enum DocumentDisplayMode { Preview, Print }
}

namespace Microsoft.WinControls.Designers.PrintPraser.Printing
{
    /// <summary>
    /// Prints labels: the rows of Data, each PrintCount times, laid out RowCount × ColCount per
    /// page of the configured paper, from the top-left margin plus the offset, with the row and
    /// column spacing between labels (all in mm). Each label is the configured label filled from
    /// its row (data fields by FieldName, barcodes drawn by ZXing in the chosen format), drawn at
    /// Zoom × 96 dpi and turned by ReverseAngle.
    /// </summary>
    public class LabelPrintDocument : PrintDocument
    {
        /// <summary>
        /// Labels are drawn at three times the designer resolution (288 per inch) to keep text and
        /// bars sharp when scaled onto the page.
        /// </summary>
        private const float Zoom = 3F;
        private const float PixelPerMm = 96F / 25.4F;
        private List<object> m_labels;
        /// <summary>
        /// Position in m_labels of the next label to draw. It carries over from one page to the
        /// next.
        /// </summary>
        private int m_index;

        public DocumentDisplayMode Mode { get; set; }

        /// <summary>
        /// The rows to print (a list of objects).
        /// </summary>
        public object Data { get; set; }

        public PrintSetupData Config { get; set; }

        /// <summary>
        /// Why the setup cannot be printed, or "" when it can.
        /// </summary>
        public string ValidateData(PrintSetupData _config)
        {
            if (_config == null || _config.LabelSetupData.LabelData == null || _config.LabelSetupData.LabelData.PaperData == null)
                return "请选择标签！";
            PrintPaperSetupData paper = _config.PaperSetupData;
            PrintLabelSetupData setup = _config.LabelSetupData;
            if (paper.Width <= 0 || paper.Height <= 0)
                return "请设置纸张大小！";
            if (setup.RowCount <= 0 || setup.ColCount <= 0)
                return "每页打印行数和每行打印个数必须大于0！";
            SizeF cell = GetCellSize(_config);
            // Example: margins 2 + 2 mm, two labels of 60 mm and 3 mm between them need 127 mm. A
            // 125 mm paper is then rejected; the 0.01 mm tolerance absorbs rounding.
            decimal width = paper.Margin.Left + paper.Margin.Right + setup.ColCount * (decimal)cell.Width + (setup.ColCount - 1) * setup.ColSpace;
            if (width > paper.Width + 0.01m)
                return string.Format("每行打印{0}个标签需要纸张宽度{1:0.#}mm，纸张宽度只有{2:0.#}mm！", setup.ColCount, width, paper.Width);
            decimal height = paper.Margin.Top + paper.Margin.Bottom + setup.RowCount * (decimal)cell.Height + (setup.RowCount - 1) * setup.RowSpace;
            if (height > paper.Height + 0.01m)
                return string.Format("每页打印{0}行标签需要纸张高度{1:0.#}mm，纸张高度只有{2:0.#}mm！", setup.RowCount, height, paper.Height);
            return "";
        }

        /// <summary>
        /// The size of one label on the paper in mm, turned with the label.
        /// </summary>
        private static SizeF GetCellSize(PrintSetupData _config)
        {
            PaperData paper = _config.LabelSetupData.LabelData.PaperData;
            // A quarter turn swaps the sides. A 60 × 40 mm label turned by 90 or 270 takes a 40 ×
            // 60 mm cell; 180 keeps 60 × 40.
            bool isTurned = _config.LabelSetupData.ReverseAngle == 90 || _config.LabelSetupData.ReverseAngle == 270;
            return isTurned ? new SizeF((float)paper.mmHeight, (float)paper.mmWidth) : new SizeF((float)paper.mmWidth, (float)paper.mmHeight);
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            m_labels = new List<object>();
            m_index = 0;
            IEnumerable rows = this.Data as IEnumerable;
            if (rows != null)
            {
                foreach (object row in rows)
                {
                    // The number of copies per row comes from Entity.GetProperty with 1 passed as
                    // the last argument. A count of zero or less adds no label for that row.
                    for (int i = Entity.GetProperty<int>(row, "PrintCount", 1); i > 0; i--)
                        m_labels.Add(row);
                }
            }
            PrintPaperSetupData paper = this.Config.PaperSetupData;
            // Hundredths of an inch.
            this.DefaultPageSettings.PaperSize = new PaperSize("Label", (int)Math.Round(paper.Width / 0.254m), (int)Math.Round(paper.Height / 0.254m));
            this.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
            this.DefaultPageSettings.Landscape = false;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            Graphics g = e.Graphics;
            // All positions below are in millimetres, and DrawImage scales each label bitmap into
            // its cell.
            g.PageUnit = GraphicsUnit.Millimeter;
            PrintLabelSetupData setup = this.Config.LabelSetupData;
            MarginData margin = this.Config.PaperSetupData.Margin;
            SizeF cell = GetCellSize(this.Config);
            // Every page starts at the same margin plus offset. Rows go down and columns go
            // across.
            float left = (float)(margin.Left + setup.OffsetX);
            float top = (float)(margin.Top + setup.OffsetY);
            for (int r = 0; r < setup.RowCount && m_index < m_labels.Count; r++)
            {
                for (int c = 0; c < setup.ColCount && m_index < m_labels.Count; c++)
                {
                    // Example: with a 60 mm cell and 3 mm column spacing, column 1 starts 63 mm
                    // right of the left edge.
                    RectangleF rect = new RectangleF(left + c * (cell.Width + setup.ColSpace), top + r * (cell.Height + setup.RowSpace), cell.Width, cell.Height);
                    // The label bitmap is disposed after each label, so one label bitmap exists at
                    // a time.
                    using (Bitmap label = this.DrawLabel(m_labels[m_index++]))
                        g.DrawImage(label, rect);
                    if (this.Mode == DocumentDisplayMode.Preview)
                    {
                        using (Pen pen = new Pen(Color.Silver, 0.2F))
                            g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                    }
                }
            }
            // Another page is requested while entries remain. With no rows, a single blank page is
            // printed.
            e.HasMorePages = m_index < m_labels.Count;
        }

        /// <summary>
        /// The label filled from the row, at Zoom × the designer's 96 dpi, turned.
        /// </summary>
        private Bitmap DrawLabel(object _row)
        {
            PaperData paper = this.Config.LabelSetupData.LabelData.PaperData;
            // Ceiling keeps the whole label. Example: 60 × 40 mm gives 227 × 152 px, and a 681 ×
            // 456 bitmap at Zoom 3.
            Size size = new Size((int)Math.Ceiling(paper.mmWidth * PixelPerMm), (int)Math.Ceiling(paper.mmHeight * PixelPerMm));
            Bitmap bitmap = new Bitmap((int)(size.Width * Zoom), (int)(size.Height * Zoom));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                // After the scale, elements draw with their designer pixel coordinates unchanged.
                g.ScaleTransform(Zoom, Zoom);
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                if (!string.IsNullOrEmpty(paper.BackgroundImage))
                {
                    using (Image background = FromBase64(paper.BackgroundImage))
                        g.DrawImage(background, new Rectangle(Point.Empty, size));
                }
                foreach (DesignerElementConfig element in paper.ElementList ?? new List<DesignerElementConfig>())
                    this.DrawElement(g, element, _row);
            }
            // The turn happens after drawing, so element coordinates never need converting. Any
            // angle other than 90, 180 or 270 leaves the bitmap as drawn.
            switch (this.Config.LabelSetupData.ReverseAngle)
            {
                case 90:
                    bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    break;
                case 180:
                    bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    break;
                case 270:
                    bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    break;
            }
            return bitmap;
        }

        private void DrawElement(Graphics _g, DesignerElementConfig _element, object _row)
        {
            Rectangle rect = new Rectangle(_element.X, _element.Y, _element.Width, _element.Height);
            if (_element.ElementType == DesignerElementType.Picture)
            {
                if (!string.IsNullOrEmpty(_element.Image))
                {
                    using (Image picture = FromBase64(_element.Image))
                        _g.DrawImage(picture, rect);
                }
                return;
            }
            string text = GetText(_element, _row);
            // When DrawBarcode fails, a barcode element falls through and prints its text instead;
            // the brush below uses red for that case.
            if (_element.PresentType == DesignerElementPresentType.BarCode && this.DrawBarcode(_g, _element, text, rect))
                return;
            using (Font font = _element.CreateFont())
            using (Pen pen = new Pen(_element.ForeColor, 1F))
            using (Brush brush = new SolidBrush(_element.PresentType == DesignerElementPresentType.BarCode ? Color.Red : _element.ForeColor))
            using (StringFormat format = new StringFormat())
            {
                if (_element.PresentType == DesignerElementPresentType.Square)
                    _g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                else if (_element.PresentType == DesignerElementPresentType.Circle)
                    _g.DrawEllipse(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
                // Plain text is left-aligned; framed text and the barcode fallback are centred.
                // Text is inset 2 px from each side of the element.
                format.Alignment = _element.PresentType == DesignerElementPresentType.Text ? StringAlignment.Near : StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                _g.DrawString(text, font, brush, new RectangleF(rect.X + 2, rect.Y + 2, rect.Width - 4, rect.Height - 4), format);
            }
        }

        /// <summary>
        /// Draws the text as a barcode in the setup's format (else the element's); false when the
        /// format cannot encode it.
        /// </summary>
        private bool DrawBarcode(Graphics _g, DesignerElementConfig _element, string _text, Rectangle _rect)
        {
            // A non-zero format in the label setup overrides every barcode on the label. Otherwise
            // the element's applied format is used, then its designed format.
            int format = this.Config.LabelSetupData.ApplyBarCodeFormat;
            if (format == 0)
                format = _element.ApplyBarCodeFormat != 0 ? _element.ApplyBarCodeFormat : _element.DefaultBarCodeFormat;
            try
            {
                ZXing.BarcodeWriter writer = new ZXing.BarcodeWriter();
                writer.Format = (ZXing.BarcodeFormat)format;
                // The barcode is rendered at the bitmap's zoomed size, so DrawImage maps it about
                // one to one.
                writer.Options = new ZXing.Common.EncodingOptions { Width = (int)(_rect.Width * Zoom), Height = (int)(_rect.Height * Zoom), Margin = 0 };
                using (Bitmap barcode = writer.Write(_text))
                using (Bitmap copy = new Bitmap(barcode))
                {
                    // Nearest-neighbour scaling keeps bar edges hard instead of blurring them.
                    _g.InterpolationMode = InterpolationMode.NearestNeighbor;
                    _g.DrawImage(copy, _rect);
                }
                return true;
            }
            catch (Exception)
            {
                // Any exception from ZXing, such as text the format cannot encode, makes the
                // element print as text.
                return false;
            }
        }

        /// <summary>
        /// What the element prints: its text, the time now, or the row's field.
        /// </summary>
        private static string GetText(DesignerElementConfig _element, object _row)
        {
            switch (_element.ElementType)
            {
                case DesignerElementType.CurrentTime:
                    // A format that DateTime rejects prints the format string itself.
                    try { return DateTime.Now.ToString(_element.Format); }
                    catch (FormatException) { return _element.Format; }
                case DesignerElementType.TextElement:
                case DesignerElementType.BarcodeElement:
                    // Data fields take the row's value by FieldName; a null value prints as an
                    // empty string.
                    return Entity.GetValue<string>(_row, _element.FieldName) ?? "";
                default:
                    return _element.Text ?? "";
            }
        }

        private static Image FromBase64(string _data)
        {
            return Image.FromStream(new MemoryStream(Convert.FromBase64String(_data)));
        }
    }
}
