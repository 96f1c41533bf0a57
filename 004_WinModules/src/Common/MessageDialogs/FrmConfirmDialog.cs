/*
 * Adds a Cancel button to the base's button banner, takes over Esc from the base's OK button, and
 * centres both buttons as a pair whenever the banner is laid out.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WinModules.Common.MessageDialogs
{
    /// <summary>
    /// Confirm box: the prompt, an optional note, "确定" (OK) and "取消" (Cancel).
    /// </summary>
    public class FrmConfirmDialog : FrmPromptDialog
    {
        protected Button btnCancel;

        public FrmConfirmDialog()
        {
            this.btnCancel = new Button();
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.FlatAppearance.BorderColor = Color.Silver;
            this.btnCancel.Font = new Font("微软雅黑", 10F);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 32);
            this.btnCancel.Text = "取消";
            this.bannerButtons.Controls.Add(this.btnCancel);
            // Replaces the base's CancelButton, which was btnConfirm, so Esc now returns Cancel
            // instead of OK.
            this.CancelButton = this.btnCancel;
            this.Name = "FrmConfirmDialog";
            // The base constructor laid out the buttons before btnCancel existed, so the layout is
            // run again here.
            LayoutButtons();
        }

        protected override void LayoutButtons()
        {
            // The base constructor calls this override (directly and through the banner's Resize)
            // before btnCancel is assigned. The null check falls back to centring only btnConfirm.
            if (btnCancel == null)
            {
                base.LayoutButtons();
                return;
            }
            // With a 420-wide banner, left = (420 - 90 - 90 - 20) / 2 = 110, which puts OK at 110
            // and Cancel at 220 with a 20-pixel gap.
            int left = (bannerButtons.Width - btnConfirm.Width - btnCancel.Width - 20) / 2;
            btnConfirm.Location = new Point(left, 8);
            btnCancel.Location = new Point(left + btnConfirm.Width + 20, 8);
        }
    }
}
