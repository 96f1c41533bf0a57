/*
 * Builds two dialogs entirely in code. FrmMessageBox lays out a fixed message label and one or two
 * buttons whose DialogResult values end ShowDialog. FrmScanOutTradeNo collects an order number, a
 * pay way from a fixed list and a yesterday flag, copying them into its properties only when OK is
 * pressed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GalriNex
{
    /// <summary>A top-most question box; ShowDialog returns the button pressed (Yes/No, OK/Cancel, OK).</summary>
    public class FrmMessageBox : Form
    {
        public FrmMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
        {
            Text = caption;
            TopMost = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 190);
            Controls.Add(new Label { Text = text, Location = new Point(16, 12), Size = new Size(390, 120) });
            // Any button set other than YesNo and OKCancel, such as YesNoCancel, falls back to a
            // single OK button.
            DialogResult[] results = buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No }
                : buttons == MessageBoxButtons.OKCancel ? new[] { DialogResult.OK, DialogResult.Cancel } : new[] { DialogResult.OK };
            for (int i = 0; i < results.Length; i++)
            {
                Button b = new Button { Text = results[i] == DialogResult.Yes ? "是(&Y)" : results[i] == DialogResult.No ? "否(&N)" : results[i] == DialogResult.OK ? "确定" : "取消",
                    DialogResult = results[i], Size = new Size(90, 30), Location = new Point(420 - (results.Length - i) * 100, 145) };
                Controls.Add(b);
                // Button2 makes the second button the default. A lone button is always the
                // default, even when Button2 was asked for.
                if (i == (defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0) || results.Length == 1)
                {
                    AcceptButton = b;
                    ActiveControl = b;
                }
            }
            // The last control added is the last button, so Escape gives No, Cancel, or OK when OK
            // stands alone.
            CancelButton = (IButtonControl)Controls[Controls.Count - 1];
        }
    }

    /// <summary>Voice settings: 003's dialog on the same shared ZalreNoOther ini.</summary>
    public class FrmVoiceSelect : DalreVo.FrmVoiceSelect { }

    /// <summary>
    /// The number shown on the customer's phone (scanned or typed), its pay way and whether the trade was
    /// yesterday (TradeDate "Y").
    /// </summary>
    public class FrmScanOutTradeNo : Form
    {
        private TextBox txtNo;
        private ComboBox cboPayWay;
        private CheckBox chkYesterday;

        public string OutTradeNo { get; private set; }
        public string TradeDate { get; private set; }
        public string PayWay { get; private set; }

        public FrmScanOutTradeNo()
        {
            Text = "扫描顾客手机上的单号";
            TopMost = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(380, 150);
            Controls.Add(new Label { Text = "单号", Location = new Point(16, 18), AutoSize = true });
            txtNo = new TextBox { Location = new Point(80, 14), Width = 280 };
            Controls.Add(new Label { Text = "支付方式", Location = new Point(16, 52), AutoSize = true });
            cboPayWay = new ComboBox { Location = new Point(80, 48), Width = 120, DropDownStyle = ComboBoxStyle.DropDownList };
            cboPayWay.Items.AddRange(new object[] { "WX", "ALI", "UNIONPAY" });
            // WX is preselected and the list cannot be cleared, so PayWay is never null after OK.
            cboPayWay.SelectedIndex = 0;
            chkYesterday = new CheckBox { Text = "昨天的交易", Location = new Point(220, 50), AutoSize = true };
            Button btnOk = new Button { Text = "确定", Location = new Point(180, 105), Size = new Size(80, 30) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(275, 105), Size = new Size(80, 30), DialogResult = DialogResult.Cancel };
            // The three properties stay null until this runs, so a cancelled dialog leaves them
            // unset.
            btnOk.Click += (s, e) =>
            {
                OutTradeNo = txtNo.Text.Trim();
                PayWay = (string)cboPayWay.SelectedItem;
                TradeDate = chkYesterday.Checked ? "Y" : "N";
                DialogResult = DialogResult.OK;
            };
            // btnOk has no DialogResult of its own; Enter runs this Click handler, which fills the
            // properties before closing with OK.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { txtNo, cboPayWay, chkYesterday, btnOk, btnCancel });
            ActiveControl = txtNo;
        }
    }
}
