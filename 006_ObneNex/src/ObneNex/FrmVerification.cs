using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObneNex
{
    /// <summary>
    /// Manual verification (手工核销): the cashier enters a merchant order number (商户单号) or an Alipay
    /// trade number (交易单号) and the order is queried once (FrmWaitWx, payquery, QueryThenCloseWin). A
    /// paid order fills RT as a successful sale (flag 1, QueryOrder) and closes with OK; Esc or F1 goes
    /// back to pay with Cancel.
    /// </summary>
    public class FrmVerification : Form
    {
        private readonly AlipayV2PayInfo payinfo;
        private readonly Ali2ReturnToProduct RT;
        private TextBox txtOutTradeNo = new TextBox { Location = new Point(100, 20), Width = 290 };
        private TextBox txtTradeNo = new TextBox { Location = new Point(100, 60), Width = 290 };
        private Label lblMessage = new Label { Location = new Point(20, 96), Size = new Size(380, 44), ForeColor = Color.Red };

        public FrmVerification(AlipayV2PayInfo inpayinfo, Ali2ReturnToProduct inrt)
        {
            payinfo = inpayinfo;
            RT = inrt;
            Text = "支付宝手工核销";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 200);
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            TopMost = true;
            Button btnQuery = new Button { Text = "核销(Enter)", Location = new Point(190, 150), Size = new Size(100, 32) };
            Button btnBack = new Button { Text = "返回(F1)", Location = new Point(300, 150), Size = new Size(90, 32), DialogResult = DialogResult.Cancel };
            btnQuery.Click += (s, e) => CheckOrder();
            Controls.Add(new Label { Text = "商户单号", Location = new Point(20, 24), AutoSize = true });
            Controls.Add(new Label { Text = "交易单号", Location = new Point(20, 64), AutoSize = true });
            Controls.AddRange(new Control[] { txtOutTradeNo, txtTradeNo, lblMessage, btnQuery, btnBack });
            KeyDown += FrmVerification_KeyDown;
        }

        private void FrmVerification_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                CheckOrder();
            }
            else if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.F1)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        private void CheckOrder()
        {
            GParam._curPayCliOperType = PayClientOperType.QueryOrder;
            RT.PayClientOperType = PayClientOperType.QueryOrder;
            if (txtOutTradeNo.Text.Trim().Length == 0 && txtTradeNo.Text.Trim().Length == 0)
            {
                lblMessage.Text = "商户单号或交易单号不能为空！仅用输入其中一个即可";
                return;
            }
            try
            {
                payinfo.evmetor_is_checkorder = "1";
                payinfo.out_trade_no = txtTradeNo.Text.Trim().Length > 0 ? string.Empty : txtOutTradeNo.Text.Trim();
                payinfo.trade_no = txtTradeNo.Text.Trim();
                GLog.WLog(string.Format("手工核销，商户单号：{0} ,交易单号：{1}", payinfo.out_trade_no, payinfo.trade_no));
                TopMost = false;
                FrmWaitWx fWx = new FrmWaitWx(payinfo, payinfo.ShallowCopy(), MyTradeType.payquery, RT) { TopMost = true, QueryThenCloseWin = true };
                fWx.ShowDialog();
                TopMost = true;
                if (fWx.trade_status == alipayv2_trade_state.TRADE_SUCCESS)
                {
                    RT.tradeflag = 1;
                    DialogResult = DialogResult.OK;
                    return;
                }
                lblMessage.Text = fWx.LabelReturnMsg ?? "";
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }
    }

    /// <summary>Voice settings: 003's dialog on the same shared ZalreNoOther ini.</summary>
    public class FrmVoiceSelect : DalreVo.FrmVoiceSelect { }
}
