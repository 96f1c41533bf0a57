/*
 * A Panel that paints a money amount it keeps only as TripleDES ciphertext in Base64 form. It
 * draws the integer part, an optional prefix to its left and smaller decimals to its right, then
 * covers the area with a pattern of parallel lines. SetSafetyAmountText encrypts and stores the
 * value, then invalidates. OnPaint, GetSafetyAmount and GetSafetyAmountText each decrypt the
 * stored text again on every call. Both cipher helpers swallow exceptions and return an empty
 * string, which shows as nothing and reads as zero. Most style setters store the value and call
 * Invalidate so the next paint uses it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Security.Cryptography;
using System.IO;

namespace ViceDisplay
{
    public class SafetyAmountLabel : Panel
    {
        private ContentAlignment _textAlign = ContentAlignment.TopLeft;
        private string _text;
        private int _offsetX = 0;
        private int _offsetY = 0;
        private string _prefix;
        private Font _prefixFont;
        private int _prefixOffsetX = 0;
        private int _prefixOffsetY = 0;
        /// <summary>
        /// The decimals default to a 15-pixel font, separate from the control's Font used for the
        /// integer part.
        /// </summary>
        private Font _decimalsFont = new Font("微软雅黑", 15, GraphicsUnit.Pixel);
        private int _decimalsOffsetX = 0;
        private int _decimalsOffsetY = 0;
        private bool _drawingInterferenceLine = true;
        /// <summary>
        /// Line defaults are 15 px spacing, weight 1 and 45 degrees; 45 is the only diagonal angle
        /// drawn without rotating the Graphics.
        /// </summary>
        private int _interferenceLineSpace = 15;
        private int _interferenceLineWeight = 1;
        private int _interferenceLineAngle = 45;
        private int _interferenceLineOffsetLeft = 0;
        private int _interferenceLineOffsetRight = 0;
        private int _interferenceLineOffsetTop = 0;
        private int _interferenceLineOffsetBottom = 0;
        private DashStyle _interferenceLineDashStyle = DashStyle.Solid;
        private bool _automatchingInterferenceLineSizeByText = false;
        /// <summary>
        /// Holds ciphertext, never plain text. OnPaint decrypts this starting value until
        /// SetSafetyAmountText replaces it.
        /// </summary>
        private string _amountText = "4vthSp1n3eAiCl1vPSKysw==";
        private readonly Random _random = new Random();

        /// <summary>
        /// Encrypt and Decrypt both use this Base64 key and IV, so changing either one makes
        /// already stored values decrypt to an empty string.
        /// </summary>
        const string _customIV = "99ZkRj5y9uI=";
        const string _customKey = "Xpd09ooXol772ZaAh+97523Goa3+9f7D";

        public SafetyAmountLabel()
        {
            // The control paints everything itself in OnPaint, with double buffering so the many
            // lines do not flicker.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }

        #region ... 属性 ...
        public string Text { get { return _text; } set { _text = (_random.Next(15999, 8567552) * 0.003).ToString("F2"); } }
        public ContentAlignment TextAlign { get { return _textAlign; } set { _textAlign = value; this.Invalidate(); } }
        public int OffsetX { get { return _offsetX; } set { _offsetX = value; this.Invalidate(); } }
        public int OffsetY { get { return _offsetY; } set { _offsetY = value; this.Invalidate(); } }
        public string Prefix { get { return _prefix; } set { _prefix = value; this.Invalidate(); } }
        public Font PrefixFont { get { return _prefixFont; } set { _prefixFont = value; this.Invalidate(); } }
        public int PrefixOffsetX { get { return _prefixOffsetX; } set { _prefixOffsetX = value; this.Invalidate(); } }
        public int PrefixOffsetY { get { return _prefixOffsetY; } set { _prefixOffsetY = value; this.Invalidate(); } }
        public Font DecimalsFont { get { return _decimalsFont; } set { _decimalsFont = value; this.Invalidate(); } }
        public int DecimalsOffsetX { get { return _decimalsOffsetX; } set { _decimalsOffsetX = value; this.Invalidate(); } }
        public int DecimalsOffsetY { get { return _decimalsOffsetY; } set { _decimalsOffsetY = value; this.Invalidate(); } }
        public bool DrawingInterferenceLine { get { return _drawingInterferenceLine; } set { _drawingInterferenceLine = value; this.Invalidate(); } }
        public int InterferenceLineSpace { get { return _interferenceLineSpace; } set { _interferenceLineSpace = value; this.Invalidate(); } }
        public int InterferenceLineWeight { get { return _interferenceLineWeight; } set { _interferenceLineWeight = value; this.Invalidate(); } }
        public int InterferenceLineAngle { get { return _interferenceLineAngle; } set { _interferenceLineAngle = value; this.Invalidate(); } }
        public int InterferenceLineOffsetLeft { get { return _interferenceLineOffsetLeft; } set { _interferenceLineOffsetLeft = value; this.Invalidate(); } }
        public int InterferenceLineOffsetRight { get { return _interferenceLineOffsetRight; } set { _interferenceLineOffsetRight = value; this.Invalidate(); } }
        public int InterferenceLineOffsetTop { get { return _interferenceLineOffsetTop; } set { _interferenceLineOffsetTop = value; this.Invalidate(); } }
        public int InterferenceLineOffsetBottom { get { return _interferenceLineOffsetBottom; } set { _interferenceLineOffsetBottom = value; this.Invalidate(); } }
        public DashStyle InterferenceLineDashStyle { get { return _interferenceLineDashStyle; } set { _interferenceLineDashStyle = value; this.Invalidate(); } }
        public bool AutomatchingInterferenceLineSizeByText { get { return _automatchingInterferenceLineSizeByText; } set { _automatchingInterferenceLineSizeByText = value; this.Invalidate(); } }
        /// <summary>
        /// Protected, so only a subclass can change it. Otherwise it stays zero on every side and
        /// adds nothing to the alignment math in OnPaint.
        /// </summary>
        protected Padding Padding { get; set; }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Decrypting on every paint means a decrypt failure simply shows an empty amount
            // rather than throwing.
            string _amount;
            if (!string.IsNullOrEmpty(_amountText))
            {
                _amount = this.Decrypt(_amountText) ?? "";
            }
            else
            {
                _amount = "";
            }
            // allSize is measured on the whole amount in the main font, decimals included, and
            // drives alignment and line auto-sizing. Later amountSize covers only the integer part
            // and its dot.
            SizeF allSize = g.MeasureString(_amount, this.Font);
            // Only the first two pieces are used. "1234.56" becomes "1234." plus "56", "12." keeps
            // its dot with no decimals, "12" stays as is, and "1.2.3" draws "1." and "2".
            string[] _integer_Decimals = _amount.Split('.');
            string _decimals = _integer_Decimals.Length > 1 ? _integer_Decimals[1] : "";
            _amount = !string.IsNullOrEmpty(_decimals) || _amount.Contains(".") ? _integer_Decimals[0] + "." : _integer_Decimals[0];
            SizeF amountSize = g.MeasureString(_amount, this.Font);
            SizeF decimalsSize = string.IsNullOrEmpty(_decimals) ? new SizeF() : g.MeasureString(_decimals, this.DecimalsFont);
            // Without a prefix its size is zero, so every alignment case below adds nothing for
            // it.
            SizeF prefixSize = string.IsNullOrEmpty(this.Prefix) ? new SizeF() : g.MeasureString(this.Prefix, this.PrefixFont);
            PointF startPoint;
            // startPoint is the top-left of the integer part. Each case adds the prefix width so
            // the prefix fits to its left, and OffsetX is applied only in the two left cases that
            // include it. For example, MiddleCenter with Width 200, allSize.Width 100 and prefix
            // width 20 gives x = 50 + 20 = 70.
            switch (this._textAlign)
            {
                case ContentAlignment.TopLeft:
                    startPoint = new PointF(this.Padding.Left + prefixSize.Width + this.OffsetX, this.Padding.Top + this.OffsetY);
                    break;
                case ContentAlignment.TopCenter:
                    startPoint = new PointF((this.Width - allSize.Width) / 2 + prefixSize.Width, this.Padding.Top + this.OffsetY);
                    break;
                case ContentAlignment.TopRight:
                    startPoint = new PointF(this.Width - allSize.Width - this.Padding.Right + prefixSize.Width, this.Padding.Top + this.OffsetY);
                    break;
                case ContentAlignment.MiddleLeft:
                    startPoint = new PointF(this.Padding.Left + prefixSize.Width, (this.Height - allSize.Height) / 2 + this.OffsetY);
                    break;
                case ContentAlignment.MiddleCenter:
                    startPoint = new PointF((this.Width - allSize.Width) / 2 + prefixSize.Width, (this.Height - allSize.Height) / 2 + this.OffsetY);
                    break;
                case ContentAlignment.MiddleRight:
                    startPoint = new PointF(this.Width - allSize.Width - this.Padding.Right + prefixSize.Width, (this.Height - allSize.Height) / 2 + this.OffsetY);
                    break;
                case ContentAlignment.BottomCenter:
                    startPoint = new PointF((this.Width - allSize.Width) / 2 + prefixSize.Width, this.Height - allSize.Height - this.Padding.Bottom + this.OffsetY);
                    break;
                case ContentAlignment.BottomLeft:
                    startPoint = new PointF(this.Padding.Left + prefixSize.Width, this.Height - allSize.Height - this.Padding.Bottom + this.OffsetY);
                    break;
                case ContentAlignment.BottomRight:
                    startPoint = new PointF(this.Width - allSize.Width - this.Padding.Right + prefixSize.Width, this.Height - allSize.Height - this.Padding.Bottom + this.OffsetY);
                    break;
                // All nine ContentAlignment members have their own case, so this branch is reached
                // only by an undefined value cast to the enum.
                default:
                    startPoint = new PointF(this.Padding.Left + prefixSize.Width, this.Padding.Top + this.OffsetY);
                    break;
            }
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                g.DrawString(_amount, this.Font, brush, startPoint);
                if (!string.IsNullOrEmpty(this.Prefix))
                {
                    // The prefix ends where the integer part begins, moved by its own offsets and
                    // truncated to whole pixels.
                    var point = new Point((int)(startPoint.X - prefixSize.Width) + this.PrefixOffsetX, (int)startPoint.Y + this.PrefixOffsetY);
                    g.DrawString(this.Prefix, this.PrefixFont, brush, point);
                }
                if (!string.IsNullOrEmpty(_decimals))
                {
                    // The decimals start right after the integer part and share its bottom edge.
                    // For heights 40 and 20, y = startY + DecimalsOffsetY + 20.
                    var point = new Point((int)(startPoint.X + amountSize.Width) + this.DecimalsOffsetX, (int)(startPoint.Y + this.DecimalsOffsetY + (amountSize.Height - decimalsSize.Height)));
                    g.DrawString(_decimals, this.DecimalsFont, brush, point);
                }
            }

            // _amount here is the integer part after the split, so lines appear whenever any
            // amount text is drawn.
            if (this.DrawingInterferenceLine && this.InterferenceLineWeight > 0 && this.InterferenceLineSpace > 0 && !string.IsNullOrEmpty(_amount))
            {
                using (Pen pen = new Pen(this.ForeColor, this.InterferenceLineWeight))
                {
                    pen.DashStyle = this.InterferenceLineDashStyle;
                    int lineWidth = this.Width - this.InterferenceLineOffsetLeft - this.InterferenceLineOffsetRight;
                    int overLength = 0;

                    // When auto-matching is on and the text is wider than the line area, lines
                    // start further left. For example, Width 200, offsets 0 and text width 250
                    // give overLength 50, so x1 = -50.
                    if (this.AutomatchingInterferenceLineSizeByText && allSize.Width > lineWidth)
                    {
                        overLength = (int)(allSize.Width - lineWidth + this.InterferenceLineOffsetRight);
                    }

                    int lineSpace = this.InterferenceLineSpace;

                    // The first segment runs from (x1, bottom - space) to (x1 + space, bottom), a
                    // 45-degree stroke in the bottom-left corner. With Height 100, bottom offset 0
                    // and space 15 that is (0,85) to (15,100).
                    int x1 = this.InterferenceLineOffsetLeft - overLength;
                    int y1 = this.Height - this.InterferenceLineOffsetBottom - lineSpace;

                    int x2 = this.InterferenceLineOffsetLeft + lineSpace - overLength;
                    int y2 = this.Height - this.InterferenceLineOffsetBottom;

                    // full is the right limit and top the upper limit for both endpoints while the
                    // loop walks them.
                    int full = this.Width - this.InterferenceLineOffsetRight;
                    int top = this.InterferenceLineOffsetTop;

                    // Writing through the property also calls Invalidate. Angles above 90 are
                    // stored as 90, which takes the vertical-line case.
                    if (this.InterferenceLineAngle > 90)
                        this.InterferenceLineAngle = 90;
                    // This is the rotation relative to the 45-degree baseline: 30 gives -15, and
                    // 60 gives +15.
                    int offsetAngle = this.InterferenceLineAngle - 45;
                    Matrix m = null;
                    int lineLength = 0;

                    // 0 draws a horizontal line to full, and 90 draws a vertical line up to top.
                    // 45 draws the segment as computed, and other angles rotate the Graphics about
                    // the segment start.
                    switch (this.InterferenceLineAngle)
                    {
                        case 0:
                            x2 = full;
                            y2 = y1;
                            g.DrawLine(pen, new Point(x1, y1), new Point(x2, y2));
                            break;
                        case 90:
                            y1 = top;
                            x2 = x1;
                            g.DrawLine(pen, new Point(x1, y1), new Point(x2, y2));
                            break;
                        default:
                            if (offsetAngle == 0)
                            {
                                g.DrawLine(pen, new Point(x1, y1), new Point(x2, y2));
                            }
                            else
                            {
                                m = new Matrix();
                                m.RotateAt(offsetAngle, new Point(x1, y1), MatrixOrder.Append);
                                g.Transform = m;
                                if (this.InterferenceLineAngle < 60)
                                {
                                    // Here h = Height - y1 - bottom offset, which equals lineSpace
                                    // for the first segment, and the length is h / tan(angle). For
                                    // space 15 at 30 degrees: 15 / 0.577 ≈ 26, so the segment ends
                                    // at (x1+26, y1+26) before rotation.
                                    lineLength = Convert.ToInt32((this.Height - y1 - this.InterferenceLineOffsetBottom) / Math.Tan(this.InterferenceLineAngle * (Math.PI / 180)));
                                    // The length is never shorter than h, which matters as the
                                    // angle nears 60 and the tangent grows.
                                    lineLength = lineLength < this.Height - y1 - this.InterferenceLineOffsetBottom ? this.Height - y1 - this.InterferenceLineOffsetBottom : lineLength;
                                    g.SmoothingMode = SmoothingMode.AntiAlias;
                                    g.DrawLine(pen, new Point(x1, y1), new Point(x1 + lineLength, y1 + lineLength));
                                }
                            }
                            break;
                    }

                    // Each pass moves the start point up the left edge, then along the top. It
                    // moves the end point right along the bottom, then up the right edge. The
                    // parallel segments therefore sweep from bottom-left to top-right. With Height
                    // 100 and space 15 the second segment is (0,70) to (30,100).
                    int currLineSpace = lineSpace;
                    while (x1 < full || y2 > top)
                    {
                        // For angles under 45 (other than 0), once the next step would pass the
                        // top, the step widens by y2·tan(|offset|). For angle 30 and y2 = 100: 15
                        // + round(26.8) = 42. Other angles keep the spacing as it is.
                        lineSpace = offsetAngle < 0 && this.InterferenceLineAngle != 0 ? (y1 - lineSpace) > top ? currLineSpace : currLineSpace + Convert.ToInt32(y2 * Math.Tan(Math.Abs(offsetAngle) * (Math.PI / 180.0))) : lineSpace;
                        if (y1 - lineSpace > top)
                        {
                            y1 -= lineSpace;
                        }
                        else
                        {
                            // The part of the step left over at the top moves the start along the
                            // top edge. With y1 = 10, top 0 and space 15, x1 grows by 5 and y1
                            // becomes 0.
                            x1 += lineSpace - (y1 - top);
                            // Stops once the start point runs past the right limit.
                            if (x1 > full) break;
                            y1 = top;
                        }

                        if (x2 + lineSpace < full)
                        {
                            x2 += lineSpace;
                        }
                        else
                        {
                            // The same carry on the right edge: with x2 = 190, full 200 and space
                            // 15, y2 drops by 5 and x2 becomes 200.
                            y2 -= lineSpace - (full - x2);
                            // Stops once the end point rises above the top limit.
                            if (y2 < top) break;
                            x2 = full;
                        }

                        // Rotated angles rebuild the transform about each new start point and
                        // redraw with the length formula, so x2 and y2 only bound the loop.
                        if (offsetAngle != 0 && this.InterferenceLineAngle != 0 && this.InterferenceLineAngle != 90)
                        {
                            m = new Matrix();
                            m.RotateAt(offsetAngle, new Point(x1, y1), MatrixOrder.Append);
                            g.Transform = m;
                            lineLength = Convert.ToInt32((this.Height - y1 - this.InterferenceLineOffsetBottom) / Math.Tan(this.InterferenceLineAngle * (Math.PI / 180.0)));
                            lineLength = lineLength < this.Height - y1 - this.InterferenceLineOffsetBottom ? this.Height - y1 - this.InterferenceLineOffsetBottom : lineLength;
                            g.SmoothingMode = SmoothingMode.AntiAlias;
                            g.DrawLine(pen, new Point(x1, y1), new Point(x1 + lineLength, y1 + lineLength));
                        }
                        else
                        {
                            g.DrawLine(pen, new Point(x1, y1), new Point(x2, y2));
                        }
                    }

                    if (offsetAngle != 0 && this.InterferenceLineAngle != 0 && this.InterferenceLineAngle != 90)
                    {
                        // Restores an identity transform after rotated drawing, so later painting
                        // on this Graphics is not rotated.
                        m = new Matrix();
                        g.Transform = m;
                    }
                }
            }
        }

        /// <summary>
        /// 设置数字
        /// </summary>
        /// <param name="safeAmount"></param>
        public void SetSafetyAmountText(string safeAmount)
        {
            // A null or empty input stores an empty string. OnPaint then draws nothing, and
            // GetSafetyAmount returns 0.
            if (!string.IsNullOrEmpty(safeAmount))
            {
                // Encrypt returns an empty string on failure, so a failed encryption also clears
                // the amount.
                _amountText = Encrypt(safeAmount);
            }
            else
            {
                _amountText = "";
            }
            this.Invalidate();
        }

        /// <summary>
        /// 获取数字
        /// </summary>
        /// <returns></returns>
        public decimal GetSafetyAmount()
        {
            if (string.IsNullOrEmpty(_amountText))
            {
                return 0.0M;
            }

            decimal tmp;
            // Removes thousands separators and the "￥" sign before parsing, so "1,234.50" gives
            // 1234.50. If parsing fails, tmp stays 0, and parsing follows the current culture.
            decimal.TryParse(this.Decrypt(_amountText).Replace(",", "").Replace("￥", ""), out tmp);
            return tmp;
        }

        /// <summary>
        /// 获取文本格式的金额
        /// </summary>
        /// <returns></returns>
        public string GetSafetyAmountText()
        {
            // Any exception while decrypting gives an empty string rather than propagating to the
            // caller.
            try
            {
                if (string.IsNullOrEmpty(_amountText))
                {
                    return _amountText;
                }
                else
                {
                    return this.Decrypt(_amountText);
                }
            }
            catch
            {
            }
            return "";
        }

        #region ... 加密解密 ...
        // 加密
        private string Encrypt(string strData)
        {
            // Text is turned into bytes with ASCIIEncoding, which replaces non-ASCII characters
            // with '?'. Only ASCII text therefore comes back unchanged from Decrypt.
            try
            {
                string strResult = string.Empty;
                TripleDESCryptoServiceProvider tripleProvider = new TripleDESCryptoServiceProvider();
                tripleProvider.Key = Convert.FromBase64String(_customKey);
                tripleProvider.IV = Convert.FromBase64String(_customIV);
                // Mode and padding here must match Decrypt exactly, or decrypting throws and
                // yields an empty string.
                tripleProvider.Mode = CipherMode.ECB;
                tripleProvider.Padding = PaddingMode.PKCS7;
                ICryptoTransform trans = tripleProvider.CreateEncryptor();
                byte[] arrData = new System.Text.ASCIIEncoding().GetBytes(strData);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, trans, CryptoStreamMode.Write);
                cs.Write(arrData, 0, arrData.Length);
                // FlushFinalBlock writes the padded last block. It must run before ms.ToArray, or
                // the output would be incomplete.
                cs.FlushFinalBlock();
                // Base64 turns the cipher bytes into a string that can be kept in _amountText.
                strResult = Convert.ToBase64String(ms.ToArray());
                ms.Close();
                cs.Close();
                return strResult;
            }
            catch
            { }

            return "";
        }

        // 解密
        private string Decrypt(string data)
        {
            // Input that is not valid Base64, was made with another key, or has bad padding throws
            // here and produces an empty string.
            try
            {
                String strResult = string.Empty;
                SymmetricAlgorithm des = new TripleDESCryptoServiceProvider();
                des.Key = Convert.FromBase64String(_customKey);
                des.IV = Convert.FromBase64String(_customIV);
                des.Mode = CipherMode.ECB;
                des.Padding = PaddingMode.PKCS7;

                ICryptoTransform ct = des.CreateDecryptor(des.Key, des.IV);
                byte[] byt = Convert.FromBase64String(data);

                MemoryStream ms = new MemoryStream(byt);
                CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Read);

                // Reads with ASCII to mirror the encoding used in Encrypt.
                StreamReader sr = new StreamReader(cs, System.Text.Encoding.ASCII);
                strResult = sr.ReadToEnd();

                sr.Close();
                cs.Close();
                ms.Close();

                return strResult;
            }
            catch
            { }

            return "";
        }
        #endregion
    }
}
