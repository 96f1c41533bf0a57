using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WinControls.Common
{
    public static class AppTool
    {
        /// <summary>
        /// The program's folder, without a trailing separator.
        /// </summary>
        public static string GetRunPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }
    }

    public static class ControlExtension
    {
        private const string WaitBarName = "__waitBar";

        /// <summary>
        /// Covers the control with a "loading" bar; with _isRefresh it is painted at once, for
        /// work that follows on the UI thread.
        /// </summary>
        public static void ShowWaitBar(this Control _ctl, bool _isRefresh)
        {
            if (_ctl.Controls.ContainsKey(WaitBarName))
                return;
            Label bar = new Label();
            bar.Name = WaitBarName;
            bar.Text = "正在加载，请稍候…";
            bar.TextAlign = ContentAlignment.MiddleCenter;
            bar.BackColor = Color.FromArgb(250, 250, 250);
            bar.Dock = DockStyle.Fill;
            _ctl.Controls.Add(bar);
            bar.BringToFront();
            if (_isRefresh)
                bar.Refresh();
        }

        public static void HideWaitBar(this Control _ctl, bool _isRefresh)
        {
            Control bar = _ctl.Controls[WaitBarName];
            if (bar == null)
                return;
            _ctl.Controls.Remove(bar);
            bar.Dispose();
            if (_isRefresh)
                _ctl.Refresh();
        }
    }
}
