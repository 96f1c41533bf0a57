using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default
{
    /// <summary>
    /// The inner text box of TextBoxUC: a prompt shown while it is empty, and a tag that tells
    /// whether the last input came from a barcode scanner (keys arriving faster than a person
    /// types).
    /// </summary>
    public class TextBoxEx : TextBox
    {
        private const int ScanKeySpanMs = 50;
        private string m_inputPrompt;
        private DateTime m_lastKey = DateTime.MinValue;
        private int m_fastKeys;
        private int m_scanLength;

        public string InputPrompt
        {
            get { return m_inputPrompt; }
            set { m_inputPrompt = value; Invalidate(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            // WM_PAINT: the prompt is drawn over the empty box.
            if (m.Msg == 0x000F && TextLength == 0 && !string.IsNullOrEmpty(m_inputPrompt))
            {
                using (Graphics g = CreateGraphics())
                    TextRenderer.DrawText(g, m_inputPrompt, Font, ClientRectangle, Color.DarkGray, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
        }

        public bool IsShowZero { get; set; }

        public bool IsOnlyInputChinese { get; set; }

        // Enter ends the run on its key-down, before the box's KeyDown handlers search and read the tag.
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                m_scanLength = m_fastKeys + 1;
                m_fastKeys = 0;
            }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.KeyChar == '\r')
                return;
            DateTime now = DateTime.Now;
            if ((now - m_lastKey).TotalMilliseconds <= ScanKeySpanMs)
            {
                m_fastKeys++;
            }
            else
            {
                m_fastKeys = 0;
            }
            m_lastKey = now;
        }

        /// <summary>
        /// True when the text ended with Enter after at least _minLength keys that came in a fast
        /// run; the tag is then spent.
        /// </summary>
        public bool ReadScanTag(int _minLength)
        {
            bool isScan = m_scanLength >= _minLength;
            m_scanLength = 0;
            return isScan;
        }
    }

    /// <summary>
    /// Bordered text box with a prompt and a clear button.
    /// </summary>
    public class TextBoxUC : UserControl
    {
        private readonly TextBoxEx m_textBox;
        private readonly Label lblClear;
        private Color m_borderColor = Color.Silver;
        private bool m_isShowClearButton;

        public TextBoxUC()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            this.BackColor = Color.White;
            m_textBox = new TextBoxEx();
            m_textBox.Name = "textBox";
            m_textBox.BorderStyle = BorderStyle.None;
            m_textBox.Dock = DockStyle.Fill;
            lblClear = new Label();
            lblClear.Name = "lblClear";
            lblClear.Text = "×";
            lblClear.Cursor = Cursors.Hand;
            lblClear.AutoSize = false;
            lblClear.Dock = DockStyle.Right;
            lblClear.Width = 20;
            lblClear.TextAlign = ContentAlignment.MiddleCenter;
            lblClear.Visible = false;
            lblClear.Click += delegate { m_textBox.Text = ""; m_textBox.Focus(); };
            this.Controls.Add(m_textBox);
            this.Controls.Add(lblClear);
            m_textBox.TextChanged += delegate { RefreshFace(); };
            m_textBox.Enter += delegate { if (IsSelectTextWhenEnter) m_textBox.SelectAll(); };
        }

        public TextBoxEx TextBox { get { return m_textBox; } }

        public Color BorderColor { get { return m_borderColor; } set { m_borderColor = value; Invalidate(); } }
        public int ClearButtonClickWidth { get; set; }
        public Color ClearButtonForeColor { get { return lblClear.ForeColor; } set { lblClear.ForeColor = value; } }
        public int ClearButtonOffsetX { get; set; }
        public int ClearButtonOffsetY { get; set; }
        public int ClearButtonSize { get; set; }
        public Padding CustomPadding { get; set; }
        public int DecimalPlaces { get; set; }
        public decimal Increment { get; set; }
        public bool IsAutoModifyEmptyToZero { get; set; }
        public bool IsInputOnlyInputChinese { get; set; }
        public bool IsOnlyInputNumeric { get; set; }
        public bool IsSelectTextWhenEnter { get; set; }
        public bool IsShowClearButton { get { return m_isShowClearButton; } set { m_isShowClearButton = value; RefreshFace(); } }
        public bool IsShowZero { get; set; }
        public bool IsTrimTailZero { get; set; }
        public Image KeyBoardIcon { get; set; }
        public decimal Maximum { get; set; }
        public decimal Minimum { get; set; }
        public int Radius { get; set; }
        public string Tail { get; set; }
        public int TailOffsetX { get; set; }
        public int TailOffsetY { get; set; }
        public HorizontalAlignment TextAlign { get { return m_textBox.TextAlign; } set { m_textBox.TextAlign = value; } }

        public override string Text
        {
            get { return m_textBox.Text; }
            set { m_textBox.Text = value; }
        }

        /// <summary>
        /// Focuses the text box after the delay (once the form is shown).
        /// </summary>
        public void AsyncSetFocus(bool _selectAll, int _delayMs)
        {
            Timer timer = new Timer();
            timer.Interval = Math.Max(1, _delayMs);
            timer.Tick += delegate
            {
                timer.Stop();
                timer.Dispose();
                if (m_textBox.IsDisposed)
                    return;
                m_textBox.Focus();
                if (_selectAll)
                    m_textBox.SelectAll();
            };
            timer.Start();
        }

        private void RefreshFace()
        {
            lblClear.Visible = m_isShowClearButton && m_textBox.TextLength > 0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(m_borderColor))
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
        }
    }
}
