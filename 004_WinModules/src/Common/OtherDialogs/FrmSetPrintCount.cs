/*
 * Asks for a copy count from 0 to 9999, starting at 1, and exposes it as Amount. Confirm always
 * accepts, so every confirm closes the dialog with OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WinModules.Common.OtherDialogs
{
    /// <summary>
    /// Asks the number of copies to print of each checked row.
    /// </summary>
    public class FrmSetPrintCount : FrmDialogBase
    {
        private readonly NumericUpDown txtAmount = new NumericUpDown();

        public FrmSetPrintCount()
        {
            this.Text = "批量设置打印份数";
            this.ClientSize = new Size(360, 170);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Minimum = 0;
            this.txtAmount.Maximum = 9999;
            this.txtAmount.Value = 1;
            this.AddField("打印份数", this.txtAmount, 20);
            this.AcceptButton = this.btnConfirm;
        }

        public int Amount { get; set; }

        protected override bool Confirm()
        {
            // Amount is written only here, so after a cancel it keeps its default of 0.
            this.Amount = (int)this.txtAmount.Value;
            return true;
        }
    }
}
