/*
 * Builds a white dialog on FlatDefaultBase with the base's body panel hidden. The prompt fills the
 * middle, while the note and the button banner dock to the bottom. Buttons are centred through the
 * overridable LayoutButtons on every banner resize, and OffsetTop and Indent are applied as
 * padding on the two labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Base;

namespace WinModules.Common.MessageDialogs
{
    /// <summary>
    /// Prompt box: the prompt, an optional note under it and "确定". Returns OK.
    /// </summary>
    public class FrmPromptDialog : FlatDefaultBase
    {
        public Label lblPrompt;
        protected Label lblNote;
        protected Panel bannerButtons;
        protected Button btnConfirm;
        /// <summary>
        /// Padding from these two fields is applied only by SetPadding, which only their setters
        /// call, so the initial indent of 20 has no effect until one of them is set.
        /// </summary>
        private int m_offsetTop;
        private int m_indent = 20;

        public FrmPromptDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The SetChildIndex calls leave the prompt at index 0, then the note, the banner and the
        /// base head panel. WinForms docks from the highest index down, so the bottom banner and
        /// note take their space first and the Fill prompt gets what is left.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPrompt = new Label();
            this.lblNote = new Label();
            this.bannerButtons = new Panel();
            this.btnConfirm = new Button();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.Dock = DockStyle.Fill;
            this.lblPrompt.Font = new Font("微软雅黑", 12F);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblNote
            // 
            this.lblNote.Dock = DockStyle.Bottom;
            this.lblNote.Font = new Font("微软雅黑", 9F);
            this.lblNote.ForeColor = Color.Gray;
            this.lblNote.Height = 30;
            this.lblNote.Name = "lblNote";
            this.lblNote.TextAlign = ContentAlignment.MiddleCenter;
            this.lblNote.Visible = false;
            // 
            // bannerButtons
            // 
            this.bannerButtons.Dock = DockStyle.Bottom;
            this.bannerButtons.Height = 50;
            this.bannerButtons.Name = "bannerButtons";
            this.bannerButtons.Controls.Add(this.btnConfirm);
            this.bannerButtons.Resize += delegate { LayoutButtons(); };
            // 
            // btnConfirm
            // 
            this.btnConfirm.DialogResult = DialogResult.OK;
            this.btnConfirm.FlatStyle = FlatStyle.Flat;
            this.btnConfirm.BackColor = Color.FromArgb(61, 120, 204);
            this.btnConfirm.ForeColor = Color.White;
            this.btnConfirm.Font = new Font("微软雅黑", 10F);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new Size(90, 32);
            this.btnConfirm.Text = "确定";
            // 
            // FrmPromptDialog
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(420, 220);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.bannerButtons);
            this.Controls.SetChildIndex(this.baseHeadPanel, 0);
            this.Controls.SetChildIndex(this.bannerButtons, 0);
            this.Controls.SetChildIndex(this.lblNote, 0);
            this.Controls.SetChildIndex(this.lblPrompt, 0);
            this.baseBodyPanel.Visible = false;
            this.IsOnlyShowCloseButton = true;
            this.AcceptButton = this.btnConfirm;
            this.CancelButton = this.btnConfirm;
            this.Name = "FrmPromptDialog";
            this.ShowInTaskbar = false;
            this.Text = "系统提示";
            this.ResumeLayout(false);
            LayoutButtons();
        }

        /// <summary>
        /// Also runs from the base constructor and from every banner Resize, so overrides must cope
        /// with their own fields still being null.
        /// </summary>
        protected virtual void LayoutButtons()
        {
            // For example, a 420-wide banner and a 90-wide button give x = 165.
            btnConfirm.Location = new Point((bannerButtons.Width - btnConfirm.Width) / 2, 8);
        }

        public string Prompt
        {
            get { return lblPrompt.Text; }
            set { lblPrompt.Text = value; }
        }

        public string Note
        {
            get { return lblNote.Text; }
            set
            {
                lblNote.Text = value;
                // A null or empty note hides the label, and the prompt grows into its 30 pixels.
                lblNote.Visible = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// Space above the prompt.
        /// </summary>
        public int OffsetTop
        {
            get { return m_offsetTop; }
            set { m_offsetTop = value; SetPadding(); }
        }

        /// <summary>
        /// Left and right indent of the prompt and the note.
        /// </summary>
        public int Indent
        {
            get { return m_indent; }
            set { m_indent = value; SetPadding(); }
        }

        public ContentAlignment TextAlign
        {
            get { return lblPrompt.TextAlign; }
            set { lblPrompt.TextAlign = value; }
        }

        public ContentAlignment TipAlign
        {
            get { return lblNote.TextAlign; }
            set { lblNote.TextAlign = value; }
        }

        private void SetPadding()
        {
            // A negative OffsetTop is treated as 0. The note gets only the side indent, never the
            // top offset.
            lblPrompt.Padding = new Padding(m_indent, Math.Max(0, m_offsetTop), m_indent, 0);
            lblNote.Padding = new Padding(m_indent, 0, m_indent, 0);
        }
    }
}
