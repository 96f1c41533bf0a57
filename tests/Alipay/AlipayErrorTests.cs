/*
 * xUnit tests in the "Alipay" collection that all share one AlipayGatewayFixture, so they use one
 * gateway and one plug-in directory. Each test builds a request with Pay, changes one field or
 * setting, and runs FrmMain modally through Run. The Till passed in drives the forms by rules,
 * each naming a form type, a condition (or null) and an action. The tests then check the returned
 * tradeflag, the message shown, the gateway's trade book or the files left in the directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Front.Tests.Wxpay;
using ObneNex;
using Xunit;

namespace Front.Tests.Alipay
{
    /// <summary>Bad input and the wait dialog's cancel, through FrmMain as the till calls it.</summary>
    [Collection("Alipay")]
    public class AlipayErrorTests
    {
        readonly AlipayGatewayFixture gw;

        public AlipayErrorTests(AlipayGatewayFixture gw)
        {
            this.gw = gw;
        }

        static AlipayV2PayInfo Pay(string flowNo)
        {
            return new AlipayV2PayInfo
            {
                interface_type = 0, sell_way = "A", app_id = "2021000001", server_ip = "127.0.0.1", softdog_id = "12345678",
                branch_no = "01", flow_no = flowNo, total_amount = "3.00",
            };
        }

        /// <summary>
        /// FrmMain writes its outcome into rt, which the caller owns. The using block disposes the
        /// till once ShowDialog returns, or if it throws.
        /// </summary>
        static Ali2ReturnToProduct Run(AlipayV2PayInfo p, Till till)
        {
            Ali2ReturnToProduct rt = new Ali2ReturnToProduct();
            using (till)
            {
                new FrmMain(p, rt).ShowDialog();
            }
            return rt;
        }

        [Fact]
        public void EmptyAppIdOrPaymentCode_CodesOwnMessage()
        {
            AlipayV2PayInfo p = Pay("E1");
            p.app_id = "";
            Till till = new Till();
            // A tradeflag of 0 means unpaid. Single also requires that exactly one message was
            // raised.
            Assert.Equal(0, Run(p, till).tradeflag);
            Assert.Equal("app_id参数为空！", till.Messages.Single());

            string shown = null;
            // Scans an empty payment code. Once lblMessage is visible, the rule saves its text and
            // presses Esc, which closes the dialog.
            Ali2ReturnToProduct rt = Run(Pay("E2"), new Till()
                .On("ObneNex.FrmMain", null, f => Till.Scan(f, ""))
                .On("ObneNex.FrmMain", f => Till.Get<TextBox>(f, "lblMessage").Visible, f => { shown = Till.Get<TextBox>(f, "lblMessage").Text; Till.Call(f, "btnEsc_Click", null, EventArgs.Empty); }));
            Assert.Equal(0, rt.tradeflag);
            Assert.Equal("手机条码不能为空！", shown);
        }

        [Fact]
        public void InterfaceTypeWithoutJob_ReturnsAtOnce()
        {
            AlipayV2PayInfo p = Pay("E3");
            p.interface_type = 1;
            DateTime start = DateTime.Now;
            Assert.Equal(0, Run(p, new Till(20)).tradeflag);
            // The run has to end within 10 seconds, although the till was given 20.
            Assert.True((DateTime.Now - start).TotalSeconds < 10);
        }

        [Fact]
        public void CancelWhileCustomerPays_ClosesTradeAndResumeFile()
        {
            string other = Path.Combine(gw.Dir, "ZalreNoOther.ini");
            // Puts the cancel timeout into the shared directory's ZalreNoOther.ini; the finally
            // below deletes the file so later tests in the collection never read it.
            DalreVo.SIIniFile.SetLocalSysParam("cfg", "EnableCancelBtnTimeOut", "10", other);
            AlipayV2PayInfo p = Pay("E4");
            string shown = null;
            Ali2ReturnToProduct rt;
            try
            {
                // Scans a code, clicks btnExit on the wait form as soon as it is enabled, then
                // saves FrmMain's message and closes the dialog with Esc.
                rt = Run(p, new Till(90)
                    .On("ObneNex.FrmMain", null, f => Till.Scan(f, "288000000000000000"))
                    .On("ObneNex.FrmWaitWx", f => Till.Get<Button>(f, "btnExit").Enabled, f => Till.Call(f, "btnExit_Click", null, EventArgs.Empty))
                    .On("ObneNex.FrmMain", f => Till.Get<TextBox>(f, "lblMessage").Visible, f => { shown = Till.Get<TextBox>(f, "lblMessage").Text; Till.Call(f, "btnEsc_Click", null, EventArgs.Empty); }));
            }
            finally
            {
                File.Delete(other);
            }
            Assert.Equal(0, rt.tradeflag);
            Assert.Contains("交易已关闭", shown);
            // The cancel has to close the trade at the gateway and also remove the
            // AliLastQueryOrder.ini resume file.
            Assert.Equal("CLOSED", gw.Gateway.Book.Find(p.out_trade_no).State);
            Assert.False(File.Exists(Path.Combine(gw.Dir, "AliLastQueryOrder.ini")));
        }

        [Fact]
        public void CloseFails_CashierGivesUp_WindowReturnsToTill()
        {
            string other = Path.Combine(gw.Dir, "ZalreNoOther.ini");
            DalreVo.SIIniFile.SetLocalSysParam("cfg", "EnableCancelBtnTimeOut", "10", other);
            AlipayV2PayInfo p = Pay("E5");
            p.server_ip = "127.0.0.2"; // the PayServer (close) is not there; the V2 API is
            DateTime start = DateTime.Now;
            Ali2ReturnToProduct rt;
            try
            {
                // A second wait-form rule: when btnOK becomes visible, btnExit is pressed again to
                // give up.
                rt = Run(p, new Till(60)
                    .On("ObneNex.FrmMain", null, f => Till.Scan(f, "288000000000000000"))
                    .On("ObneNex.FrmWaitWx", f => Till.Get<Button>(f, "btnExit").Enabled, f => Till.Call(f, "btnExit_Click", null, EventArgs.Empty))
                    .On("ObneNex.FrmWaitWx", f => Till.Get<Button>(f, "btnOK").Visible, f => Till.Call(f, "btnExit_Click", null, EventArgs.Empty)));
            }
            finally
            {
                File.Delete(other);
            }
            Assert.Equal(0, rt.tradeflag);
            // The run has to end within 40 seconds, although the till was given 60.
            Assert.True((DateTime.Now - start).TotalSeconds < 40);
        }
    }
}
