/*
 * Holds the text and drawing settings for one item drawn by PaintFunc.RePaint: its text and style,
 * an optional affix item, padding and offsets, a separate font for the decimal part, and the
 * interference-line settings. Some setters filter their input, and TextStyle is created on first
 * read, so Text and TextStyle never return null.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ViceDisplay {
    /// <summary>
    /// 绘制模型对象
    /// </summary>
    public class PaintModel {
        /// <summary>
        /// Starts empty rather than null, and the setter below never stores null.
        /// </summary>
        private string _text = string.Empty;
        private TextStyle _textStyle;

        /// <summary>
        /// 文字内容
        /// </summary>
        public string Text {
            get {
                return _text;
            }
            set {
                // Null or empty values are ignored, so once set the text cannot be cleared by
                // assigning an empty string; a whitespace-only value does become empty after Trim.
                // Surrounding spaces are removed, so " 12.5 " is stored as "12.5".
                if (!string.IsNullOrEmpty(value)) {
                    _text = value.Trim();
                }
            }
        }

        /// <summary>
        /// 文字样式
        /// </summary>
        public TextStyle TextStyle {
            get {
                // Created on first read so RePaint can use TextStyle without a null check;
                // assigning null is ignored and keeps the current style.
                if (_textStyle == null) {
                    _textStyle = new TextStyle();
                }
                return _textStyle;
            }
            set {
                if (value != null) {
                    _textStyle = value;
                }
            }
        }

        /// <summary>
        /// 附加文本模型
        /// </summary>
        public PaintModel AffixModel { get; set; }

        private int _paddingRight;

        /// <summary>
        /// 右侧顶格位置
        /// </summary>
        public int PaddingRight {
            get { return _paddingRight; }
            set {
                // Only positive values are stored; zero or a negative value leaves the previous
                // padding, so once set it cannot be returned to 0 through this property.
                if (value > 0) {
                    _paddingRight = value;
                }
            }
        }

        /// <summary>
        /// X横向偏移位置
        /// </summary>
        public int OffsetX { get; set; }

        /// <summary>
        /// Y纵向偏移位置
        /// </summary>
        public int OffsetY { get; set; }

        /// <summary>
        /// 小数部分X横向偏移位置
        /// </summary>
        public int DecimalsOffsetX { get; set; }

        /// <summary>
        /// 小数部分Y纵向偏移位置
        /// </summary>
        public int DecimalsOffsetY { get; set; }

        /// <summary>
        /// 小数部分字体
        /// </summary>
        public Font DecimalsFont { get; set; } = new Font("微软雅黑", 15, GraphicsUnit.Pixel);

        /// <summary>
        /// 干扰线偏移左侧宽度
        /// </summary>
        public int InterferenceLineOffsetLeft { get; set; }

        /// <summary>
        /// 干扰线偏移右侧宽度
        /// </summary>
        public int InterferenceLineOffsetRight { get; set; }

        /// <summary>
        /// 干扰线偏移上侧高度
        /// </summary>
        public int InterferenceLineOffsetTop { get; set; }

        /// <summary>
        /// 干扰线偏移下侧高度
        /// </summary>
        public int InterferenceLineOffsetBottom { get; set; }

        /// <summary>
        /// 是否绘制干扰线
        /// </summary>
        public bool DrawingInterferenceLine { get; set; } = true;

        /// <summary>
        /// 干扰线间距
        /// </summary>
        public int InterferenceLineSpace { get; set; } = 15;

        /// <summary>
        /// 干扰线粗细
        /// </summary>
        public int InterferenceLineWeight { get; set; } = 1;

        /// <summary>
        /// 干扰线绘制角度（默认45度）
        /// </summary>
        public int InterferenceLineAngle { get; set; } = 45;

        /// <summary>
        /// 干扰线绘制样式,默认DashStyle.Solid
        /// </summary>
        public DashStyle InterferenceLineDashStyle { get; set; }

        /// <summary>
        /// 启用自动调整干扰线大小根据文字大小
        /// </summary>
        public bool AutomatchingInterferenceLineSizeByText { get; set; }
    }
}
