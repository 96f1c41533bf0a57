using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Default.FlashPanel
{
    public enum FlashMessageIconType { None, Information, Warning, Error, Success }

    /// <summary>
    /// A short message shown over its parent for a while, then hidden again.
    /// </summary>
    public class FlashMessagePanel : Panel
    {
        private readonly Label lblMessage = new Label();
        private readonly Timer timer = new Timer();

        public FlashMessagePanel()
        {
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            this.Controls.Add(this.lblMessage);
            // The timer is one-shot: the first tick stops it and hides the panel.
            this.timer.Tick += delegate
            {
                this.timer.Stop();
                this.Visible = false;
            };
        }

        public bool IsApplyArcStyle { get; set; }
        public bool IsAutoSize { get; set; }
        public bool IsDynamicShow { get; set; }
        public bool IsShowClose { get; set; }
        public bool IsShowIcon { get; set; }

        public void ShowMessage(string _message, FlashMessageIconType _icon, int _showMs)
        {
            this.lblMessage.Text = _message;
            // Error and Warning are shown in red; every other type, None included, in blue.
            this.lblMessage.ForeColor = _icon == FlashMessageIconType.Error || _icon == FlashMessageIconType.Warning ? Color.Red : Color.FromArgb(61, 120, 204);
            if (this.IsAutoSize)
            {
                // Adds 24 px of width and 16 px of height around the measured text.
                this.Size = TextRenderer.MeasureText(this.lblMessage.Text, this.Font) + new Size(24, 16);
            }
            this.lblMessage.Padding = new Padding(10, 0, 0, 0);
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Visible = true;
            this.BringToFront();
            // Stopping before Start restarts the full period, so a new message is shown for its
            // whole time even while an earlier one is still visible.
            this.timer.Stop();
            // A value of 0 or less gives 3000 ms.
            this.timer.Interval = _showMs > 0 ? _showMs : 3000;
            this.timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            // The timer belongs to no components container, so it is disposed here.
            if (disposing)
                this.timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
