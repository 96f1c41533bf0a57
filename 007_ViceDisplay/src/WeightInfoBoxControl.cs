/*
 * Shows a scale's net weight, tare and amount, plus three coloured status squares for stability,
 * zero position and tare, either as read-only labels or as editable text boxes. Callers set the
 * flag and value properties and then call RefreshInfo, which colours the squares and writes the
 * values with three decimals; nothing on screen changes until that call. The Editable setter and
 * the Load handler both run ResetEditableStatus, which swaps each value label for its text box in
 * the same table cell, or back. The first time editing is switched on, it hooks parsing handlers
 * so typed text flows back into the decimal properties. AmountVisible reshapes the table columns
 * to show or hide the amount column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ViceDisplay
{
    public partial class WeightInfoBoxControl : UserControl, IControlWeightInfo
    {
        /// <summary>
        /// Indicator flags read by RefreshInfo; setting them alone changes nothing on screen.
        /// </summary>
        public bool IsWeighingStable { get; set; }
        public bool IsZeroPosition { get; set; }
        public bool HasTareWeight { get; set; }

        /// <summary>
        /// Values written out by RefreshInfo; in edit mode the text box handlers also write them
        /// from parsed input.
        /// </summary>
        public decimal NetWeight { get; set; }
        public decimal TareWeight { get; set; }
        public decimal Amount { get; set; }


        /// <summary>
        /// Left x position that Load gives each indicator square; its label keeps its designer
        /// distance from the square.
        /// </summary>
        [DefaultValue(41)]
        public int PaddingLeft { get; set; }

        /// <summary>
        /// Copied on Load into the width of the main table's second column, which is a percent
        /// column, so the value is read as a percentage.
        /// </summary>
        [DefaultValue(0)]
        public int BlankSpace { get; set; }

        private bool _editable = false;
        /// <summary>
        /// These flags keep the parsing handlers from being attached again each time Editable is
        /// toggled. The amount handlers have their own flag because they are attached only while
        /// the amount label is visible.
        /// </summary>
        private bool _editHandlersAttached = false;
        private bool _amountHandlersAttached = false;
        [DefaultValue(false)]
        public bool Editable
        {
            get { return _editable; }
            // Applies the swap at once, so setting this before Load already moves the text boxes
            // into the table.
            set { _editable = value; ResetEditableStatus(); Invalidate(); }
        }

        private bool _amountVisible = true;
        [DefaultValue(true)]
        public bool AmountVisible
        {
            get { return _amountVisible; }
            // Recomputes the column widths immediately; the value is applied again in Load.
            set { _amountVisible = value; SetAmountVisibleStatus(); Invalidate(); }
        }

        /// <summary>
        /// Read only in Load; changing it afterwards does not add or remove the setting button's
        /// column.
        /// </summary>
        public bool ShowSettingButton { get; set; }


        /// <summary>
        /// These outside handlers are handed to the text boxes only when the edit handlers are
        /// first attached. Subscribers must therefore be added before Editable first becomes true;
        /// later subscriptions are not forwarded.
        /// </summary>
        public event EventHandler TextNetWeightChanged;
        public event EventHandler TextTareWeightChanged;
        public event EventHandler TextAmountChanged;


        public event KeyPressEventHandler TextAmountKeyPress;
        public event KeyPressEventHandler TextNetWeightKeyPress;

        /// <summary>
        /// Invoked by the setting button's click handler when set; its bool result is ignored.
        /// </summary>
        public Func<bool> FunSettingClick { get; set; }

        #region 获取文本输入框IsFocused情况
        private BorderStyle BorderStyle
        {
            get { return System.Windows.Forms.BorderStyle.None; }
        }

        /// <summary>
        /// Reports focus only in edit mode; in read-only mode it is false whatever the text box's
        /// state.
        /// </summary>
        public bool NetWeightFocused
        {
            get { return Editable && txtWeighingNetWeightValue.Focused; }
        }

        public bool TareFocused
        {
            get { return Editable && txtWeighingTareValue.Focused; }
        }

        public bool AmountFocused
        {
            get { return Editable && txtWeighingAmountValue.Focused; }
        }

        /// <summary>
        /// These expose the inner text boxes directly; they are the same instances that get swapped
        /// into the table.
        /// </summary>
        public EVMETOR.ExControls.JalviNoTextBox TextBoxAmount
        {
            get { return txtWeighingAmountValue; }
        }

        public EVMETOR.ExControls.JalviNoTextBox TextBoxTareWeight
        {
            get { return txtWeighingTareValue; }
        }

        public EVMETOR.ExControls.JalviNoTextBox TextBoxNetWeight
        {
            get { return txtWeighingNetWeightValue; }
        }
        #endregion

        /// <summary>
        /// Fonts that ResetFontSize chooses between. Once one of them is assigned, a label never
        /// returns to its designer font.
        /// </summary>
        private readonly Font _smallFont = new Font("微软雅黑", 11, FontStyle.Bold);
        private readonly Font _normalFont = new Font("微软雅黑", 11, FontStyle.Bold);
        private readonly Font _bigFont = new Font("微软雅黑", 17, FontStyle.Bold);

        public WeightInfoBoxControl()
        {
            // ClearInfo must follow InitializeComponent, because RefreshInfo writes to the
            // designer's labels and panels.
            this.InitializeComponent();
            this.ClearInfo();
            this.PaddingLeft = 41;
            base.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ShowSettingButton = true;
            // The border fields start as a black single line, so OnPaint draws a frame from the
            // first paint.
            _borderStyle = BorderStyle.FixedSingle;
            _borderColor = System.Drawing.Color.Black;

            btnWeightingSetting.MouseHover += (s, e) =>
            {
                btnWeightingSetting.Cursor = Cursors.Hand;
            };
        }

        /// <summary>
        /// Fixed three decimals, e.g. 11.5m becomes "11.500".
        /// </summary>
        private const string _format = "f3";
        private BorderStyle _borderStyle;
        [DefaultValue(typeof(BorderStyle), "None")]
        public BorderStyle BorderStyle1
        {
            get { return _borderStyle; }
            set { _borderStyle = value; Invalidate(); }
        }

        private Color _borderColor;
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; Invalidate(); }
        }

        /// <summary>
        /// For a single-line style this draws a 1-pixel solid frame around the client area in
        /// BorderColor and skips base.OnPaint, so Paint event handlers run only for other styles.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (_borderStyle == BorderStyle.FixedSingle)
            {
                System.Windows.Forms.ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, _borderColor, 1, ButtonBorderStyle.Solid,
                    _borderColor, 1, ButtonBorderStyle.Solid,
                    _borderColor, 1, ButtonBorderStyle.Solid,
                    _borderColor, 1, ButtonBorderStyle.Solid);
            }
            else
            {
                base.OnPaint(e);
            }
        }

        private Padding _settingBtnMargin;
        /// <summary>
        /// Runs once the control loads, after designer layout and any property values set by the
        /// host. It lines up the indicators, sizes the columns, then applies the edit and amount
        /// modes.
        /// </summary>
        private void WeightInfoBoxControl_Load(object sender, EventArgs e)
        {
            this.SetPaddingLeft(panelCheckBoxButtonStable, lblWeighingStable);
            this.SetPaddingLeft(panelZeroPosition, lblZeroPosition);
            this.SetPaddingLeft(panelTareWeight, lblTareWeight);
            tblMain.ColumnStyles[1].Width = this.BlankSpace;

            // Removing the third column style lets the two percent columns share the full width
            // once the button is gone.
            if (!ShowSettingButton)
            {
                btnWeightingSetting.Visible = false;
                tblMain.ColumnStyles.RemoveAt(2);
            }
            else
            {
                _settingBtnMargin = btnWeightingSetting.Margin;
            }
            // The panel that held the text boxes in the designer stays hidden; in edit mode they
            // are moved into tblBody instead.
            panelExample.Visible = false;
            // Runs after the column styles are settled so the initial mode matches the current
            // Editable value.
            ResetEditableStatus();
            SetAmountVisibleStatus();
        }

        /// <summary>
        /// 尝试夺取焦点，成功返回true
        /// </summary>
        public bool Focus()
        {
            // Returns false without trying when read-only, since only the text boxes are focus
            // targets.
            return Editable ? this.txtWeighingNetWeightValue.Focus() : false;
        }

        public void FocusToNetWeight()
        {
            if (Editable)
            {
                this.txtWeighingNetWeightValue.Focus();
            }
        }
        public void FocusToAmount()
        {
            // The amount box is focused only when the amount column is shown.
            if (Editable && AmountVisible)
            {
                this.txtWeighingAmountValue.Focus();
            }
        }
        public void FocusToTare()
        {
            if (Editable)
            {
                this.txtWeighingTareValue.Focus();
            }
        }

        /// <summary>
        /// Moves the square c1 to PaddingLeft and keeps c2 at the same distance. With designer x
        /// values of 41 and 59, the gap is 18, so a PaddingLeft of 30 puts them at 30 and 48.
        /// </summary>
        private void SetPaddingLeft(Control c1, Control c2)
        {
            var gap = c2.Location.X - c1.Location.X;
            c1.Location = new Point(PaddingLeft, c1.Location.Y);
            c2.Location = new Point(PaddingLeft + gap, c2.Location.Y);
        }

        /// <summary>
        /// Swaps all three values into text boxes when editable. When read-only it swaps them back
        /// to labels, skipping the amount when it is hidden. SetAsEditable and SetAsReadonly return
        /// early when the swap is already done, so repeated calls are harmless.
        /// </summary>
        private void ResetEditableStatus()
        {
            if (_editable)
            {
                this.SetAsEditable(this.tblBody, lblWeighingNetWeightValue, txtWeighingNetWeightValue);
                this.SetAsEditable(this.tblBody, lblWeighingTareValue, txtWeighingTareValue);
                this.SetAsEditable(this.tblBody, lblWeighingAmountValue, txtWeighingAmountValue);
                if (!_editHandlersAttached)
                {
                    _editHandlersAttached = true;
                    txtWeighingNetWeightValue.TextChanged += (s, e) =>
                    {
                        decimal val = decimal.Zero;
                        // Empty input leaves val at zero, so clearing the box sets NetWeight to 0.
                        // Text that decimal.TryParse rejects under the current culture, such as
                        // "1.2.3", shows a message and empties the box instead of changing the
                        // value.
                        if (!string.IsNullOrEmpty(txtWeighingNetWeightValue.InputText) && !decimal.TryParse(txtWeighingNetWeightValue.InputText, out val))
                        {
                            MessageBox.Show(this, "输入的重量值不正确，请重新输入！");
                            txtWeighingNetWeightValue.InputText = "";
                        }
                        else
                        {
                            this.NetWeight = val;
                        }
                    };
                    if (this.TextNetWeightChanged != null)
                    {
                        txtWeighingNetWeightValue.AddTextChangedEvent(this.TextNetWeightChanged);
                    }

                    if (this.TextNetWeightKeyPress != null)
                    {
                        txtWeighingNetWeightValue.AddTextKeyPressEvent(this.TextNetWeightKeyPress);
                    }
                    // Same parse rule as net weight, writing TareWeight; the tare box gets no
                    // key-press forwarding.
                    txtWeighingTareValue.TextChanged += (s, e) =>
                        {
                            decimal val = decimal.Zero;
                            if (!string.IsNullOrEmpty(txtWeighingTareValue.InputText) && !decimal.TryParse(txtWeighingTareValue.InputText, out val))
                            {
                                MessageBox.Show(this, "输入的皮重值不正确，请重新输入！");
                                txtWeighingTareValue.InputText = "";
                            }
                            else
                            {
                                this.TareWeight = val;
                            }
                        };
                    if (this.TextTareWeightChanged != null)
                    {
                        txtWeighingTareValue.AddTextChangedEvent(this.TextTareWeightChanged);
                    }
                }
                // Amount handlers are attached only while the amount label reports Visible. If the
                // amount is hidden when editing starts, they are attached on a later run with it
                // visible.
                if (lblWeighingAmountValue.Visible && !_amountHandlersAttached)
                {
                    _amountHandlersAttached = true;
                    txtWeighingAmountValue.TextChanged += (s, e) =>
                    {
                        decimal val = decimal.Zero;
                        if (!string.IsNullOrEmpty(txtWeighingAmountValue.InputText) && !decimal.TryParse(txtWeighingAmountValue.InputText, out val))
                        {
                            MessageBox.Show(this, "输入的金额值不正确，请重新输入！");
                            txtWeighingAmountValue.InputText = "";
                        }
                        else
                        {
                            this.Amount = val;
                        }
                    };

                    if (this.TextAmountChanged != null)
                    {
                        txtWeighingAmountValue.AddTextChangedEvent(this.TextAmountChanged);
                    }
                    if (this.TextAmountKeyPress != null)
                    {
                        txtWeighingAmountValue.AddTextKeyPressEvent(this.TextAmountKeyPress);
                    }
                }
            }
            else
            {
                this.SetAsReadonly(this.tblBody, lblWeighingNetWeightValue, txtWeighingNetWeightValue);
                this.SetAsReadonly(this.tblBody, lblWeighingTareValue, txtWeighingTareValue);
                // When the amount is hidden, its text box is not swapped back here.
                if (lblWeighingAmountValue.Visible)
                {
                    this.SetAsReadonly(this.tblBody, lblWeighingAmountValue, txtWeighingAmountValue);
                }
            }
        }

        /// <summary>
        /// Does nothing if the label is no longer in the panel, meaning the text box already sits
        /// in its cell.
        /// </summary>
        private void SetAsEditable(TableLayoutPanel tblPanel, Label label, EVMETOR.ExControls.JalviNoTextBox textBox)
        {
            if (label.Parent != tblPanel)
            {
                return;
            }
            // The label's current cell, e.g. column 1 row 2 for net weight, is reused so the text
            // box lands exactly where the label was.
            var pos = tblPanel.GetPositionFromControl(label);
            tblPanel.Controls.Remove(label);
            tblPanel.Controls.Add(textBox);
            tblPanel.SetCellPosition(textBox, pos);
            textBox.Dock = DockStyle.Fill;
            // A row span of 2 matches the labels' designer span, so the box covers rows 2 and 3.
            tblPanel.SetRowSpan(textBox, 2);
            textBox.BorderColor = Color.FromArgb(209, 218, 240);
            textBox.EnterBorderColor = Color.FromArgb(28, 103, 241);
            textBox.ForeColor = label.ForeColor;
            // Keeps the label's colour and typeface at 15 points bold, so switching modes does not
            // change the look of the values.
            textBox.Font = new Font(label.Font.FontFamily, 15, FontStyle.Bold);
        }
        private void SetAsReadonly(TableLayoutPanel tblPanel, Label label, EVMETOR.ExControls.JalviNoTextBox textBox)
        {
            // A label already in the panel is in its cell, so nothing is swapped back.
            if (label.Parent == tblPanel)
            {
                return;
            }
            // The reverse swap reads the text box's cell and puts the label back there with the
            // same fill and row span.
            var pos = tblPanel.GetPositionFromControl(textBox);
            tblPanel.Controls.Remove(textBox);
            tblPanel.Controls.Add(label);
            tblPanel.SetCellPosition(label, pos);
            label.Dock = DockStyle.Fill;
            tblPanel.SetRowSpan(label, 2);
        }

        /// <summary>
        /// Column 0 keeps 25 percent. The other three are 25 each when the amount shows, or 37.5,
        /// 37.5 and 0 when it is hidden, so either way the widths total 100.
        /// </summary>
        private void SetAmountVisibleStatus()
        {
            if (_amountVisible)
            {
                tblBody.ColumnStyles[1].Width = 25f;
                tblBody.ColumnStyles[2].Width = 25f;
                tblBody.ColumnStyles[3].Width = 25f;

                lblWeighingAmount.Visible = true;
                lblWeighingAmountValue.Visible = true;
            }
            else
            {
                tblBody.ColumnStyles[1].Width = 37.5f;
                tblBody.ColumnStyles[2].Width = 37.5f;
                tblBody.ColumnStyles[3].Width = 0f;

                lblWeighingAmount.Visible = false;
                lblWeighingAmountValue.Visible = false;
            }
        }

        private void btnWeightingSetting_Click(object sender, EventArgs e)
        {
            if (this.FunSettingClick != null)
            {
                FunSettingClick();
            }
        }

        /// <summary>
        /// sender names the text box whose own change triggered the refresh; that box is left
        /// untouched so the user's typing is not overwritten. A null sender refreshes all three.
        /// Any exception is logged rather than thrown to the caller.
        /// </summary>
        public void RefreshInfo(object sender, EventArgs e)
        {
            try
            {
                // 稳定指示器
                this.panelCheckBoxButtonStable.BorderStyle = BorderStyle.None;
                // The stable square is borderless in both states: green when stable, red
                // otherwise.
                this.panelCheckBoxButtonStable.Size = new Size(13, 13);
                if (this.IsWeighingStable)
                {
                    this.panelCheckBoxButtonStable.BackColor = ColorTranslator.FromHtml("#4EC863");
                }
                else
                {
                    this.panelCheckBoxButtonStable.BackColor = ColorTranslator.FromHtml("#FF0000");
                }

                // 零位指示器
                if (this.IsZeroPosition)
                {
                    this.panelZeroPosition.BorderStyle = BorderStyle.None;
                    this.panelZeroPosition.Size = new Size(13, 13);
                    this.panelZeroPosition.BackColor = ColorTranslator.FromHtml("#4EC863");
                }
                else
                {
                    this.panelZeroPosition.BorderStyle = BorderStyle.FixedSingle;
                    this.panelZeroPosition.Size = new Size(13, 13);
                    this.panelZeroPosition.BackColor = ColorTranslator.FromHtml("#FFFFFF");
                }

                // 皮重指示器
                if (this.HasTareWeight)
                {
                    this.panelTareWeight.BorderStyle = BorderStyle.None;
                    this.panelTareWeight.Size = new Size(13, 13);
                    this.panelTareWeight.BackColor = ColorTranslator.FromHtml("#4EC863");
                }
                else
                {
                    this.panelTareWeight.BorderStyle = BorderStyle.FixedSingle;
                    this.panelTareWeight.Size = new Size(13, 13);
                    this.panelTareWeight.BackColor = ColorTranslator.FromHtml("#FFFFFF");
                }

                if (this.Editable)
                {
                    if (sender == null || !sender.Equals(this.txtWeighingNetWeightValue))
                    {
                        this.txtWeighingNetWeightValue.InputText = this.NetWeight.ToString(_format);
                    }
                    if (sender == null || !sender.Equals(this.txtWeighingTareValue))
                    {
                        this.txtWeighingTareValue.InputText = this.TareWeight.ToString(_format);
                    }
                    if (sender == null || !sender.Equals(this.txtWeighingAmountValue))
                    {
                        this.txtWeighingAmountValue.InputText = this.Amount.ToString(_format);
                    }
                }
                else
                {
                    // 重量值数值
                    this.lblWeighingNetWeightValue.Text = this.NetWeight.ToString(_format);
                    this.lblWeighingTareValue.Text = this.TareWeight.ToString(_format);
                    this.lblWeighingAmountValue.Text = this.Amount.ToString(_format);

                    // 如果字符过长，需要调整字体大小
                    int maxLenth = lblWeighingNetWeightValue.Text.Length;
                    if (lblWeighingTareValue.Text.Length > maxLenth)
                        maxLenth = lblWeighingTareValue.Text.Length;
                    if (lblWeighingAmountValue.Text.Length > maxLenth)
                        maxLenth = lblWeighingAmountValue.Text.Length;

                    ResetFontSize(lblWeighingNetWeightValue, maxLenth);
                    ResetFontSize(lblWeighingTareValue, maxLenth);
                    ResetFontSize(lblWeighingAmountValue, maxLenth);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
            }
        }

        /// <summary>
        /// Labels wider than 100 pixels are raised to the big font if smaller. Narrower labels get
        /// the small font once the longest text exceeds 7 characters, and the normal font
        /// otherwise.
        /// </summary>
        private void ResetFontSize(Label label, int maxLenth)
        {
            if (label.Width > 100)
            {
                if (label.Font.Size < _bigFont.Size)
                {
                    label.Font = _bigFont;
                }
            }
            else
            {
                // "123.456" has seven characters and keeps the normal font. "1234.567" has eight
                // and switches to the small font, but only when the current font is larger than
                // it.
                if (maxLenth > 7)
                {
                    if (label.Font.Size > _smallFont.Size)
                    {
                        label.Font = _smallFont;
                    }
                }
                else
                {
                    label.Font = _normalFont;
                }
            }
        }

        /// <summary>
        /// Resets to stable, at zero and without tare, with all values zero. It then refreshes with
        /// a null sender so every display, label or text box, is rewritten.
        /// </summary>
        public void ClearInfo()
        {
            this.IsWeighingStable = true;
            this.IsZeroPosition = true;
            this.HasTareWeight = false;
            this.NetWeight = decimal.Zero;
            this.TareWeight = decimal.Zero;
            this.Amount = decimal.Zero;
            this.RefreshInfo(null, null);
        }

        private void ShowMessage(string message)
        {
            // Uses the parent form as the owner when there is one, so the message box stays over
            // it; otherwise it shows an ownerless box.
            if (this.ParentForm != null)
            {
                MessageBox.Show(this.ParentForm, message);
            }
            else
            {
                MessageBox.Show(message);
            }
        }
    }
}
