/*
 * Runs EvmetorWxpayMain.Main with invalid fields, with a server address that gets no answer, and
 * through the cashier window. Each case checks that wxpay_tradeflag is 0 and that the expected
 * message comes back in return_msg or on screen. The tests share the Wxpay collection's
 * GatewayFixture, take a base WxPayInfo from WxpayJobTests.Info, and use Till to answer the
 * windows.
 */
using System.Windows.Forms;
using DalreVo;
using Xunit;

namespace Front.Tests.Wxpay
{
    /// <summary>Bad input and unreachable servers: the caller gets the plug-in's own message back, never an exception.</summary>
    [Collection("Wxpay")]
    public class WxpayErrorTests
    {
        readonly GatewayFixture gw;

        public WxpayErrorTests(GatewayFixture gw)
        {
            this.gw = gw;
        }

        [Theory]
        [InlineData(6, "app_name", "", "app_name 产品简称不能为空")]
        [InlineData(0, "total_fee", "0", "total_fee不能小于等于0")]
        [InlineData(61, "jalvino_agent_id", "", "jalvino_agent_id 不能为空")]
        [InlineData(2, "wxpay_serverip", "127.0.0.1", "非法IP")]
        [InlineData(6, "auth_code", "", "auth_code（手机条码） 不能为空")]
        // DllChecker's private key is a placeholder, so an encrypted amount can never be read.
        [InlineData(6, "total_fee_enc", "AAAA", "金额_enc处理错误！")]
        public void BadInput_GetsTheCodesMessage(int type, string member, string value, string message)
        {
            // Each row sets the interface type and the field under test. The row's value replaces
            // that field by reflection and is parsed as an int when the property is an int, so
            // total_fee "0" becomes 0.
            WxPayInfo p = WxpayJobTests.Info(type, "E1");
            p.sell_way = "A";
            var prop = typeof(WxPayInfo).GetProperty(member);
            prop.SetValue(p, prop.PropertyType == typeof(int) ? (object)int.Parse(value) : value, null);
            WxReturnToProduct rt = new EvmetorWxpayMain().Main(p);
            Assert.Equal(0, rt.wxpay_tradeflag);
            Assert.Equal(message, rt.return_msg);
        }

        [Theory]
        [InlineData(3)]
        [InlineData(5)]
        [InlineData(7)]
        [InlineData(9)]
        [InlineData(11)]
        [InlineData(61)]
        public void ServerUnreachable_ComesBackInTheResult(int type)
        {
            WxPayInfo p = WxpayJobTests.Info(type, "E2");
            // The extra fields below let every type get past its input checks, so the failure
            // comes from the network call itself.
            p.wxpay_serverip = "127.0.0.2";
            p.out_trade_no = "E2NOORDER";
            p.refund_fee = 1;
            p.bill_date = "20200101";
            p.jalvino_agent_id = "1001";
            p.jalvino_agent_key = "stubagentkey1001";
            // GParam.domain_name is static and shared by the whole collection. It is restored in
            // finally so that a throwing Main cannot leave later tests pointed at the wrong
            // address.
            string domain = GParam.domain_name;
            GParam.domain_name = "127.0.0.2:" + gw.Gateway.V2Port;
            WxReturnToProduct rt;
            try
            {
                rt = new EvmetorWxpayMain().Main(p);
            }
            finally
            {
                GParam.domain_name = domain;
            }
            Assert.Equal(0, rt.wxpay_tradeflag);
            Assert.Equal("FAIL", rt.return_code);
            Assert.False(string.IsNullOrEmpty(rt.return_msg));
        }

        [Theory]
        [InlineData("", "", "手机条码不能为空！")]
        [InlineData("136000000000000000", "", "支付失败:")]
        [InlineData("134000000000000000", "127.0.0.2", "网络检查未通过！")]
        public void CashierWindow_ShowsTheCodesMessage(string code, string serverIp, string message)
        {
            WxPayInfo p = WxpayJobTests.Info(0, "E3");
            p.sell_way = "A";
            // An empty serverIp keeps the default address. Any other value replaces the IP and
            // sets TestBeforePay, so the network check runs before payment.
            if (serverIp != "")
            {
                p.wxpay_serverip = serverIp;
                p.TestBeforePay = 1;
            }
            string shown = null;
            WxReturnToProduct rt;
            // The first step scans the code into FrmMain. The second waits for lblMessage to show,
            // copies its text and presses Esc to end the window.
            using (Till till = new Till()
                .On("FrmMain", null, f => Till.Scan(f, code))
                .On("FrmMain", f => Till.Get<TextBox>(f, "lblMessage").Visible, f => { shown = Till.Get<TextBox>(f, "lblMessage").Text; Till.Call(f, "btnEsc_Click", null, System.EventArgs.Empty); }))
            {
                rt = new EvmetorWxpayMain().Main(p);
                // If lblMessage never showed, the message boxes that Till answered are used
                // instead, joined with "|".
                shown = shown ?? string.Join("|", till.Messages);
            }
            Assert.Equal(0, rt.wxpay_tradeflag);
            Assert.StartsWith(message, shown);
        }

        [Fact]
        public void CashierWindow_WithoutSellWay_AsksForTheCodeInsteadOfEndingTheTill()
        {
            string shown = null;
            WxReturnToProduct rt;
            using (new Till().On("FrmMain", f => Till.Get<TextBox>(f, "lblMessage").Visible, f => { shown = Till.Get<TextBox>(f, "lblMessage").Text; Till.Call(f, "btnEsc_Click", null, System.EventArgs.Empty); }))
            {
                // Without sell_way, the window stays open and shows the empty-code message; Esc
                // then ends the call.
                rt = new EvmetorWxpayMain().Main(WxpayJobTests.Info(0, "E4"));
            }
            Assert.Equal(0, rt.wxpay_tradeflag);
            Assert.Equal("手机条码不能为空！", shown);
        }
    }
}
