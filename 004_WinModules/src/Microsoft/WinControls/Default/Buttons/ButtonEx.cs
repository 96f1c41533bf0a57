/*
 * Keeps the style settings of an extended button and of its two badges, the corner number tip and
 * the round count tip, as plain properties. Only BorderColor, MouseOverBackColor and FaltStyle act
 * on the button itself, by forwarding to FlatAppearance and FlatStyle; the other properties keep
 * whatever value they are given.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.Buttons
{
    /// <summary>
    /// The number badge at a button's corner.
    /// </summary>
    public class CornerTipParameters
    {
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public int Height { get; set; }
        public int MinValue { get; set; }
        public int OffsetY { get; set; }
        public int OffseX { get; set; }
        public int Value { get; set; }
        public int Width { get; set; }
    }

    /// <summary>
    /// The round count tip beside a button's text.
    /// </summary>
    public class TipParameters
    {
        public Color BackColor { get; set; }
        public int Count { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public int OffsetY { get; set; }
        public int OffseX { get; set; }
        public int Radius { get; set; }
    }

    /// <summary>
    /// A flat button whose border and mouse-over colours come from its properties.
    /// </summary>
    public class ButtonEx : Button
    {
        /// <summary>
        /// Both parameter objects are created with the button and exposed get-only, so callers
        /// change their properties rather than replace them.
        /// </summary>
        private readonly CornerTipParameters m_cornerTip = new CornerTipParameters();
        private readonly TipParameters m_tip = new TipParameters();

        public AnchorStyles ArcAnchor { get; set; }
        /// <summary>
        /// Writes straight through to FlatAppearance, which takes effect when the button's
        /// FlatStyle is Flat.
        /// </summary>
        public Color BorderColor { get { return FlatAppearance.BorderColor; } set { FlatAppearance.BorderColor = value; } }
        public CornerTipParameters CornerTip { get { return m_cornerTip; } }
        public Color DisableForeColor { get; set; }
        public Color DisabledBackColor { get; set; }
        public Color DisabledBorderColor { get; set; }
        /// <summary>
        /// Another name for FlatStyle: setting either one changes both.
        /// </summary>
        public FlatStyle FaltStyle { get { return FlatStyle; } set { FlatStyle = value; } }
        public Color FocusBackColor { get; set; }
        public Color FocusBorderColor { get; set; }
        public Color FocusForeColor { get; set; }
        public bool IgnoreFocused { get; set; }
        public bool IgnoreMouseOver { get; set; }
        public bool IgnoreMouseOverOffset { get; set; }
        public int ImageGrayLevelWhenDisable { get; set; }
        public int ImageOffsetX { get; set; }
        public int ImageOffsetY { get; set; }
        public bool IsAloneLayoutImage { get; set; }
        public bool IsCallMouseDownWhenEnter { get; set; }
        public bool IsHideVriticalBorder { get; set; }
        public bool IsIgnoreBrushBorder { get; set; }
        public bool IsIgnoreEnter { get; set; }
        public bool IsProcessImageWhenDisable { get; set; }
        public bool IsProcessTransparentBackground { get; set; }
        public bool IsShowTip { get; set; }
        /// <summary>
        /// Forwards to FlatAppearance as well, so a flat button changes to this colour while the
        /// mouse is over it.
        /// </summary>
        public Color MouseOverBackColor { get { return FlatAppearance.MouseOverBackColor; } set { FlatAppearance.MouseOverBackColor = value; } }
        public Color MouseOverBorderColor { get; set; }
        public Color MouseOverForeColor { get; set; }
        public int Radius { get; set; }
        public int TextOffsetX { get; set; }
        public int TextOffsetY { get; set; }
        public TextRenderingHint TextRenderingHint { get; set; }
        public TipParameters Tip { get { return m_tip; } }
    }
}
