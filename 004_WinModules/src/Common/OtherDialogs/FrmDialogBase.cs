/*
 * Base frame for the small modal dialogs. It hides the inherited body panel and adds a fill panel,
 * which subclasses populate through AddField or by adding controls, plus a 50-pixel bottom strip
 * holding "确定" and "返回". Clicking confirm calls the virtual Confirm and sets DialogResult to OK
 * only when it returns true, so a subclass validates and stores its result there. Cancel closes
 * with Cancel and is also the form's CancelButton. Subclasses set Text, ClientSize and
 * AcceptButton in their own constructors, which run after this one has created btnConfirm.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Base;

namespace WinModules.Common.OtherDialogs
{
    /// <summary>
    /// The small dialogs' frame: a flat form whose body is filled by the dialog, with "确定" (runs
    /// Confirm, which closes with OK when it returns true) and "返回" at the bottom.
    /// </summary>
    public class FrmDialogBase : FlatDefaultBase
    {
        protected Panel body;
        protected Button btnConfirm;
        protected Button btnCancel;

        public FrmDialogBase()
        {
            this.BackColor = Color.White;
            this.IsOnlyShowCloseButton = true;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.baseBodyPanel.Visible = false;
            this.body = new Panel();
            this.body.Name = "body";
            this.body.Dock = DockStyle.Fill;
            this.body.Padding = new Padding(15, 10, 15, 5);
            this.body.Font = new Font("微软雅黑", 10F);
            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 50;
            this.btnConfirm = CreateButton("btnConfirm", "确定", Color.FromArgb(61, 120, 204), Color.White);
            this.btnCancel = CreateButton("btnCancel", "返回", Color.WhiteSmoke, Color.Black);
            this.btnConfirm.Click += delegate
            {
                // Setting DialogResult on a modal form closes it, so a false Confirm leaves the
                // dialog open with whatever message Confirm showed.
                if (this.Confirm())
                    this.DialogResult = DialogResult.OK;
            };
            this.btnCancel.DialogResult = DialogResult.Cancel;
            buttons.Controls.Add(this.btnConfirm);
            buttons.Controls.Add(this.btnCancel);
            buttons.Resize += delegate
            {
                // The buttons are re-centred on every resize. With a 360-wide strip, confirm
                // starts at 80 and cancel at 190, leaving 20 pixels between the two 90-wide
                // buttons.
                this.btnConfirm.Location = new Point(buttons.Width / 2 - 100, 9);
                this.btnCancel.Location = new Point(buttons.Width / 2 + 10, 9);
            };
            this.Controls.Add(this.body);
            this.Controls.Add(buttons);
            // Docked controls are laid out from the highest child index down. After these three
            // calls the head panel is docked first, the button strip next, and body, at index 0,
            // fills the space that remains.
            this.Controls.SetChildIndex(this.baseHeadPanel, 0);
            this.Controls.SetChildIndex(buttons, 0);
            this.Controls.SetChildIndex(this.body, 0);
            this.CancelButton = this.btnCancel;
        }

        private static Button CreateButton(string _name, string _text, Color _back, Color _fore)
        {
            Button button = new Button();
            button.Name = _name;
            button.Text = _text;
            button.FlatStyle = FlatStyle.Flat;
            button.BackColor = _back;
            button.ForeColor = _fore;
            button.Font = new Font("微软雅黑", 10F);
            button.Size = new Size(90, 32);
            return button;
        }

        /// <summary>
        /// Takes the dialog's result; false keeps the dialog open.
        /// </summary>
        protected virtual bool Confirm()
        {
            return true;
        }

        /// <summary>
        /// A label and its field on one line of the body.
        /// </summary>
        protected void AddField(string _label, Control _field, int _top)
        {
            Label label = new Label();
            label.Text = _label;
            label.AutoSize = false;
            label.TextAlign = ContentAlignment.MiddleRight;
            // The label spans x 10–100 and the field x 110–290, both 26 high at the given top,
            // inside body. Callers pick _top to place the row.
            label.Bounds = new Rectangle(10, _top, 90, 26);
            _field.Bounds = new Rectangle(110, _top, 180, 26);
            this.body.Controls.Add(label);
            this.body.Controls.Add(_field);
        }
    }
}
