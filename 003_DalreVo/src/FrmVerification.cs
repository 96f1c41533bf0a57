/*
 * Reads the two entered numbers, writes them into the caller's payinfo and runs one modal
 * FrmWaitWx query. The result goes back only through shared state: the caller's payinfo and RT
 * objects are changed in place, GParam._curPayCliOperType is set, and DialogResult reports the
 * outcome. A failed or thrown query shows its message in the red label and leaves the form open,
 * so the cashier can correct the numbers and try again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DalreVo
{
    /// <summary>
    /// Manual verification (核销): the cashier enters a merchant order number (商户单号) or a WeChat
    /// transaction number (交易单号) and the order is queried once (FrmWaitWx, payquery,
    /// QueryThenCloseWin). A paid order fills RT as a successful sale (flag 1, QueryOrder) and closes
    /// with OK; Esc or F1 goes back to pay with Cancel.
    /// </summary>
    public class FrmVerification : Form
    {
        /// <summary>
        /// The caller's request object. CheckOrder overwrites evmetor_is_checkorder, out_trade_no
        /// and transaction_id on it, so the caller sees the numbers that were actually queried.
        /// </summary>
        private readonly WxPayInfo payinfo;
        /// <summary>
        /// The caller's result object. It is passed to FrmWaitWx, and its out_trade_no is read back
        /// after a successful query.
        /// </summary>
        private readonly WxReturnToProduct RT;
        private TextBox txtOutTradeNo;
        private TextBox txtTradeNo;
        private Label lblMessage;
        private Button btnQuery;
        private Button btnBack;

        public FrmVerification(WxPayInfo inpayinfo, WxReturnToProduct INRT)
        {
            this.payinfo = inpayinfo;
            this.RT = INRT;
            this.Text = "微信手工核销";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(420, 200);
            // Lets the form's KeyDown see Enter, Esc and F1 before the focused text box does,
            // because no AcceptButton or CancelButton is set.
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.TopMost = true;
            this.Controls.Add(new Label { Text = "商户单号", Location = new Point(20, 24), AutoSize = true });
            this.txtOutTradeNo = new TextBox { Location = new Point(100, 20), Width = 290 };
            this.Controls.Add(new Label { Text = "交易单号", Location = new Point(20, 64), AutoSize = true });
            this.txtTradeNo = new TextBox { Location = new Point(100, 60), Width = 290 };
            this.lblMessage = new Label { Location = new Point(20, 96), Size = new Size(380, 44), ForeColor = Color.Red };
            this.btnQuery = new Button { Text = "核销(Enter)", Location = new Point(190, 150), Size = new Size(100, 32) };
            this.btnBack = new Button { Text = "返回(F1)", Location = new Point(300, 150), Size = new Size(90, 32) };
            this.btnQuery.Click += (s, e) => this.CheckOrder();
            this.btnBack.Click += (s, e) => this.GoBack();
            this.Controls.AddRange(new Control[] { this.txtOutTradeNo, this.txtTradeNo, this.lblMessage, this.btnQuery, this.btnBack });
            this.KeyDown += this.FrmVerification_KeyDown;
        }

        private void FrmVerification_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marks Enter as handled so the focused text box does not also process it.
                e.Handled = true;
                this.CheckOrder();
            }
            else if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.F1)
            {
                this.GoBack();
            }
        }

        private void GoBack()
        {
            // Puts the global operation type back to normal payment, undoing what an earlier
            // CheckOrder set.
            GParam._curPayCliOperType = PayClientOperType.Common;
            // Setting DialogResult on a modal form closes it.
            this.DialogResult = DialogResult.Cancel;
        }

        private void CheckOrder()
        {
            // Set before the empty-input check, so even a rejected attempt leaves the global type
            // as QueryOrder.
            GParam._curPayCliOperType = PayClientOperType.QueryOrder;
            this.RT.PayClientOperType = PayClientOperType.QueryOrder;
            string outTradeNo = this.txtOutTradeNo.Text.Trim();
            string tradeNo = this.txtTradeNo.Text.Trim();
            if (outTradeNo.Length == 0 && tradeNo.Length == 0)
            {
                this.lblMessage.Text = "商户单号或交易单号不能为空！仅用输入其中一个即可";
                return;
            }
            try
            {
                this.payinfo.evmetor_is_checkorder = "1";
                this.payinfo.out_trade_no = outTradeNo;
                this.payinfo.transaction_id = tradeNo;
                // If both numbers are entered, the transaction number wins. For example, entering
                // "A1" and "T9" queries out_trade_no "" and transaction_id "T9".
                if (tradeNo.Length > 0)
                {
                    this.payinfo.out_trade_no = string.Empty;
                }
                // Logged after the clearing, so the log records what is actually queried, not what
                // was typed.
                GLog.WLog(string.Format("手工核销，商户单号：{0} ,交易单号：{1}", this.payinfo.out_trade_no, this.payinfo.transaction_id));
                // Drops this form's TopMost for the duration of the query so the TopMost wait
                // dialog can sit in front of it. It is restored once that dialog closes.
                this.TopMost = false;
                // Passes the original payinfo together with a member-wise copy of it.
                FrmWaitWx wx = new FrmWaitWx(this.payinfo, this.payinfo.ShallowCopy(), MyTradeType.payquery, this.RT) { TopMost = true, QueryThenCloseWin = true };
                wx.ShowDialog();
                this.TopMost = true;
                // Only SUCCESS counts as verified. Any other state leaves the form open with the
                // dialog's message.
                if (wx.trade_status == wxpay_trade_state.SUCCESS)
                {
                    this.RT.wxpay_tradeflag = 1;
                    // Copies the merchant order number from RT back into payinfo when RT holds
                    // one. This matters when the lookup was made by transaction number and
                    // out_trade_no was cleared above.
                    if (!string.IsNullOrEmpty(this.RT.out_trade_no))
                    {
                        this.payinfo.out_trade_no = this.RT.out_trade_no;
                    }
                    this.DialogResult = DialogResult.OK;
                    return;
                }
                // A null message from the dialog shows as an empty label rather than leaving the
                // old text.
                this.lblMessage.Text = wx.LabelReturnMsg ?? "";
            }
            catch (Exception ex)
            {
                // Failures are shown, not rethrown, so the form stays open.
                this.lblMessage.Text = ex.Message;
            }
        }
    }
}
