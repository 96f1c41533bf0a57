using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Newtonsoft.Json;

namespace Microsoft.WinControls.Designers.Common
{
    /// <summary>
    /// What an element on a label is: fixed text, the time of printing, a picture, a data field
    /// printed as text, a data field printed as a barcode. The first three are named after the
    /// designer's tool buttons (tbbLabel, tbbCurrentTime, tbbPicture).
    /// </summary>
    public enum DesignerElementType { Label, CurrentTime, Picture, TextElement, BarcodeElement }

    /// <summary>
    /// How an element is drawn: its text, its text in a square or circle frame, a barcode, a
    /// picture.
    /// </summary>
    public enum DesignerElementPresentType { Text, Square, Circle, BarCode, Picture }

    /// <summary>
    /// One element of a label, as stored and printed. X, Y, Width and Height are pixels of the
    /// designer at 96 per inch (mm = px * 25.4 / 96), from the paper's top-left corner.
    /// </summary>
    [Serializable]
    public class DesignerElementConfig
    {
        public DesignerElementConfig()
        {
            FontName = "宋体";
            FontSize = 9F;
            ForeColor = Color.Black;
            Format = "yyyy-MM-dd HH:mm";
            DefaultBarCodeFormat = ApplyBarCodeFormat = (int)ZXing.BarcodeFormat.CODE_128;
        }

        [Browsable(false)]
        public DesignerElementType ElementType { get; set; }

        [Category("外观"), DisplayName("显示方式")]
        public DesignerElementPresentType PresentType { get; set; }

        [Category("布局"), DisplayName("自动大小")]
        public bool AutoSize { get; set; }

        [Category("布局"), DisplayName("X")]
        public int X { get; set; }

        [Category("布局"), DisplayName("Y")]
        public int Y { get; set; }

        [Category("布局"), DisplayName("宽度")]
        public int Width { get; set; }

        [Category("布局"), DisplayName("高度")]
        public int Height { get; set; }

        /// <summary>
        /// The text of a fixed text; the field's display name for a data field.
        /// </summary>
        [Category("数据"), DisplayName("文本")]
        public string Text { get; set; }

        /// <summary>
        /// The property of a printed row whose value a data field prints.
        /// </summary>
        [Category("数据"), DisplayName("字段名"), ReadOnly(true)]
        public string FieldName { get; set; }

        /// <summary>
        /// DateTime format of a current-time element.
        /// </summary>
        [Category("数据"), DisplayName("时间格式")]
        public string Format { get; set; }

        [Category("外观"), DisplayName("字体")]
        public string FontName { get; set; }

        [Category("外观"), DisplayName("字号")]
        public float FontSize { get; set; }

        [Category("外观"), DisplayName("粗体")]
        public bool FontBold { get; set; }

        [Category("外观"), DisplayName("颜色")]
        public Color ForeColor { get; set; }

        /// <summary>
        /// The picture of a picture element, as base64 of the image file.
        /// </summary>
        [Browsable(false)]
        public string Image { get; set; }

        /// <summary>
        /// Setting a file name reads the file into Image.
        /// </summary>
        [Category("数据"), DisplayName("图片文件"), JsonIgnore]
        public string ImageFile
        {
            get { return m_imageFile; }
            set
            {
                m_imageFile = value;
                Image = System.IO.File.Exists(value) ? Convert.ToBase64String(System.IO.File.ReadAllBytes(value)) : null;
            }
        }
        [NonSerialized]
        private string m_imageFile;

        /// <summary>
        /// ZXing.BarcodeFormat of a barcode as designed, and as the print setup applies it.
        /// </summary>
        [Browsable(false)]
        public int DefaultBarCodeFormat { get; set; }

        [Category("数据"), DisplayName("条码格式"), JsonIgnore]
        public ZXing.BarcodeFormat BarCodeFormat
        {
            get { return (ZXing.BarcodeFormat)DefaultBarCodeFormat; }
            set { DefaultBarCodeFormat = ApplyBarCodeFormat = (int)value; }
        }

        [Browsable(false)]
        public int ApplyBarCodeFormat { get; set; }

        public Font CreateFont()
        {
            return new Font(FontName, FontSize > 0 ? FontSize : 9F, FontBold ? FontStyle.Bold : FontStyle.Regular);
        }
    }

    /// <summary>
    /// A label's paper: its size in mm, the default page grid of labels (rows and columns, spans
    /// in mm), the background picture (base64) and the elements, bottom first.
    /// </summary>
    [Serializable]
    public class PaperData
    {
        public PaperData()
        {
            mmWidth = 60;
            mmHeight = 40;
            PageRowCount = PageColCount = 1;
            ElementList = new List<DesignerElementConfig>();
        }

        [Browsable(false)]
        public List<DesignerElementConfig> ElementList { get; set; }

        [Category("纸张"), DisplayName("宽度(mm)")]
        public double mmWidth { get; set; }

        [Category("纸张"), DisplayName("高度(mm)")]
        public double mmHeight { get; set; }

        [Category("排版"), DisplayName("每页行数")]
        public int PageRowCount { get; set; }

        [Category("排版"), DisplayName("行间距(mm)")]
        public int PageRowSpan { get; set; }

        [Category("排版"), DisplayName("每页列数")]
        public int PageColCount { get; set; }

        [Category("排版"), DisplayName("列间距(mm)")]
        public int PageColSpan { get; set; }

        [Browsable(false)]
        public string BackgroundImage { get; set; }
    }
}
