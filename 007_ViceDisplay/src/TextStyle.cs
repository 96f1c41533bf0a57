/*
 * Holds drawing settings for a piece of text: a width with a percent flag, an alignment, and the
 * font, brush and StringFormat used to draw it. The font, brush and format setters ignore null, so
 * these three always hold an object, starting from "宋体" 9, a black brush and centred text.
 */
using System.Drawing;

namespace ViceDisplay
{
    public class TextStyle
    {

        public bool IsPecent
        {
            get { return _isPecent; }
            set { _isPecent = value; }
        }
        public float Width
        {
            get { return _width; }
            set { _width = value; }
        }
        public TextAlign Align
        {
            get { return _align; }
            set { _align = value; }
        }

        public Font TextFont
        {
            get { return _textFont; }
            set { if (value != null) _textFont = value; }
        }
        public SolidBrush FontBrush
        {
            get { return _fontBrush; }
            set { if (value != null) _fontBrush = value; }
        }
        public StringFormat TextFormat
        {
            get { return _textFormat; }
            set { if (value != null) _textFormat = value; }
        }
        #region ... Variables  ...

        private bool _isPecent;
        private float _width;
        private TextAlign _align;

        private Font _textFont = new Font("宋体", 9);
        private SolidBrush _fontBrush = new SolidBrush(Color.Black);
        /// <summary>
        /// Centres text both horizontally and vertically inside whatever rectangle it is drawn
        /// into.
        /// </summary>
        private StringFormat _textFormat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
        #endregion
    }
}
