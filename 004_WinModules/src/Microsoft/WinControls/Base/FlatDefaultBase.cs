/*
 * Builds a borderless form with its own 35-pixel blue title bar (a title label and a right-hand
 * strip of minimise, maximise and close buttons) and a body panel that fills the rest inside a
 * one-pixel frame. The title label follows the form's Text, and the three buttons share one click
 * handler that dispatches on the button's Name. Dragging on the title bar or label moves the form
 * by the change in the screen mouse position between MouseDown and each MouseMove. OnPaint draws
 * the frame line in the title bar's colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Base
{
    /// <summary>
    /// Borderless "flat" form with its own title bar (baseHeadPanel: title, minimise, maximise,
    /// close), a body panel behind the derived form's controls and a one-pixel frame. Dragging the
    /// title bar moves the form unless IsDisabledMove.
    /// </summary>
    public class FlatDefaultBase : Form
    {
        protected Panel baseHeadPanel;
        protected Panel baseBodyPanel;
        protected Panel buttonsPanel;
        private Label lblTitle;
        private Button btnMin;
        private Button btnMax;
        private Button btnClose;
        /// <summary>
        /// Screen position of the mouse at the last drag step.
        /// </summary>
        private Point m_mouseDown;
        private bool m_isOnlyShowCloseButton;
        private static readonly Color HeadColor = Color.FromArgb(61, 120, 204);

        public FlatDefaultBase()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Padding = new Padding(1);

            baseBodyPanel = new Panel();
            baseBodyPanel.Name = "baseBodyPanel";
            // (1, 36) leaves the one-pixel frame plus the 35-pixel head above the body; the size
            // takes off 2 in width and 37 in height. For example, a 400x300 client gives a 398x263
            // body, which the four anchors then stretch with the form.
            baseBodyPanel.Location = new Point(1, 36);
            baseBodyPanel.Size = new Size(this.ClientSize.Width - 2, this.ClientSize.Height - 37);
            baseBodyPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            baseHeadPanel = new Panel();
            baseHeadPanel.Name = "baseHeadPanel";
            // Docking respects the form's Padding(1), so the head sits inside the frame line.
            baseHeadPanel.Dock = DockStyle.Top;
            baseHeadPanel.Height = 35;
            baseHeadPanel.BackColor = HeadColor;

            lblTitle = new Label();
            lblTitle.Name = "lblTitle";
            lblTitle.Dock = DockStyle.Fill;
            lblTitle.ForeColor = Color.White;
            lblTitle.Font = new Font("微软雅黑", 10.5F);
            lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            lblTitle.Padding = new Padding(10, 0, 0, 0);

            buttonsPanel = new Panel();
            buttonsPanel.Name = "buttonsPanel";
            buttonsPanel.Dock = DockStyle.Right;
            // The strip is 100 pixels wide, holding three 32-pixel buttons at 0, 33 and 66 with
            // one-pixel gaps.
            buttonsPanel.Width = 100;
            btnMin = CreateHeadButton("btnMin", "—", 0);
            btnMax = CreateHeadButton("btnMax", "□", 33);
            btnClose = CreateHeadButton("btnClose", "×", 66);
            buttonsPanel.Controls.AddRange(new Control[] { btnMin, btnMax, btnClose });

            baseHeadPanel.Controls.Add(lblTitle);
            // buttonsPanel is added after lblTitle, so docking gives it the right-hand strip first
            // and the label fills what remains.
            baseHeadPanel.Controls.Add(buttonsPanel);
            // The label covers most of the head, so it needs the drag handlers too; the buttons
            // and their strip have none, so pressing them never drags.
            foreach (Control ctl in new Control[] { baseHeadPanel, lblTitle })
            {
                ctl.MouseDown += head_mouseDown;
                ctl.MouseMove += head_mouseMove;
            }
            this.Controls.Add(baseBodyPanel);
            this.Controls.Add(baseHeadPanel);
        }

        private Button CreateHeadButton(string _name, string _text, int _left)
        {
            Button button = new Button();
            button.Name = _name;
            button.Text = _text;
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.ForeColor = Color.White;
            button.BackColor = HeadColor;
            button.Bounds = new Rectangle(_left, 2, 32, 31);
            button.TabStop = false;
            button.Click += headButton_click;
            return button;
        }

        /// <summary>
        /// The title bar cannot move the form.
        /// </summary>
        public bool IsDisabledMove { get; set; }

        /// <summary>
        /// Hides the minimise and maximise buttons.
        /// </summary>
        public bool IsOnlyShowCloseButton
        {
            get { return m_isOnlyShowCloseButton; }
            set
            {
                m_isOnlyShowCloseButton = value;
                // Only minimise and maximise are hidden; close keeps its place at the right of the
                // strip.
                btnMin.Visible = btnMax.Visible = !value;
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            lblTitle.Text = this.Text;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Width - 1 and Height - 1 keep the right and bottom lines inside the form.
            using (Pen pen = new Pen(HeadColor))
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
        }

        private void headButton_click(object sender, EventArgs e)
        {
            // Any name other than btnMin or btnMax is handled as close.
            switch ((sender as Control).Name)
            {
                case "btnMin":
                    this.WindowState = FormWindowState.Minimized;
                    break;
                case "btnMax":
                    this.WindowState = this.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
                    break;
                default:
                    // For a modal form, setting DialogResult ends ShowDialog with Cancel; a
                    // modeless form is closed.
                    if (this.Modal)
                        this.DialogResult = DialogResult.Cancel;
                    else
                        this.Close();
                    break;
            }
        }

        private void head_mouseDown(object sender, MouseEventArgs e)
        {
            // Screen coordinates are used rather than e.Location, so each step's change stays
            // correct while the form moves under the cursor.
            m_mouseDown = Control.MousePosition;
        }

        private void head_mouseMove(object sender, MouseEventArgs e)
        {
            // Only a left-button drag moves the form, and only while it is neither maximised nor
            // minimised.
            if (IsDisabledMove || e.Button != MouseButtons.Left || this.WindowState != FormWindowState.Normal)
                return;
            Point now = Control.MousePosition;
            // For example, a press at (500, 300) followed by the mouse at (510, 295) moves the
            // form 10 pixels right and 5 up; storing the new point then measures the next step
            // from there.
            this.Location = new Point(this.Left + now.X - m_mouseDown.X, this.Top + now.Y - m_mouseDown.Y);
            m_mouseDown = now;
        }
    }
}
