/*
 * Runs each job of the payment plug-in through EvmetorWxpayMain.Main, with the job chosen by
 * interface_type on a WxPayInfo built by Info. Each test checks wxpay_tradeflag, the returned
 * fields, the gateway's order book, and the ini files the plug-in writes beside its assembly. Jobs
 * that open windows run inside a Till, whose steps press keys, fill fields and scan codes in
 * order. Several tests first create an order with Paid and then refund, reverse, query, verify or
 * bill it. Tests that write ZalreNoOther.ini delete it in finally, so later tests start without
 * those settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using DalreVo;
using Xunit;

namespace Front.Tests.Wxpay
{
    /// <summary>One test per job of the WeChat pay plug-in, each through EvmetorWxpayMain.Main as the till calls it.</summary>
    [Collection("Wxpay")]
    public class WxpayJobTests
    {
        // Payment codes of the gateway stand-in: 3rd digit 0-4 pays at once, 8 stays USERPAYING,
        // 9 answers USERPAYING and then SUCCESS after N (4th digit) more queries.
        const string PaysNow = "134000000000000000", PaysAfterPoll = "139000000000000000", NeverConfirms = "138000000000000000";
        readonly GatewayFixture gw;

        public WxpayJobTests(GatewayFixture gw)
        {
            this.gw = gw;
        }

        /// <summary>
        /// Sets the fields every job needs; each test adds the fields for its own interface type.
        /// total_fee 150 shows as 1.50 in the J7 announcement.
        /// </summary>
        internal static WxPayInfo Info(int type, string flowNo)
        {
            return new WxPayInfo
            {
                interface_type = type, app_name = "FrontPOS", softdog_id = "00000000", flow_no = flowNo, branch_no = "01",
                body = "条码支付-测试", wxpay_serverip = "localhost", sub_mch_id = "1230001", total_fee = 150,
            };
        }

        WxReturnToProduct Run(WxPayInfo info)
        {
            return new EvmetorWxpayMain().Main(info);
        }

        /// <summary>
        /// Pays without a window (type 6) using the given code, and returns the order number for a
        /// later job.
        /// </summary>
        string Paid(string flowNo, string code = PaysNow)
        {
            WxPayInfo p = Info(6, flowNo);
            p.auth_code = code;
            return Run(p).out_trade_no;
        }

        string Ini(string file, string section, string key)
        {
            // Reads a key from an ini file in the assembly folder, or returns an empty string when
            // the key is absent.
            return SIIniFile.GetLocalSysParam(section, key, "", Path.Combine(gw.Dir, file));
        }

        [Fact]
        public void J1_BarcodePay_ScanWaitPoll_Paid()
        {
            WxPayInfo p = Info(0, "J1");
            p.sell_way = "A";
            WxReturnToProduct rt;
            // PaysAfterPoll makes the gateway answer USERPAYING first, so Main must keep querying
            // until it gets SUCCESS.
            using (new Till().On("FrmMain", null, f => Till.Scan(f, PaysAfterPoll)))
            {
                rt = Run(p);
            }
            Assert.Equal(1, rt.wxpay_tradeflag);
            Assert.Equal("SUCCESS", gw.Gateway.Book.Find(rt.out_trade_no).State);
            Assert.Equal(150, rt.total_fee);
            // A finished payment deletes the resume record.
            Assert.False(File.Exists(Path.Combine(gw.Dir, "WxLastQueryOrder.ini")));
        }

        [Fact]
        public void J2_RefundWithWindow()
        {
            WxPayInfo p = Info(0, "J2");
            // With sell_way B, out_trade_no and refund_fee 100, the call refunds part of the 150
            // paid. The Till has no steps and only answers message boxes.
            p.sell_way = "B";
            p.out_trade_no = Paid("J2");
            p.refund_fee = 100;
            WxReturnToProduct rt;
            using (new Till())
            {
                rt = Run(p);
            }
            Assert.Equal(1, rt.wxpay_tradeflag);
            Assert.False(string.IsNullOrEmpty(rt.refund_id));
            Assert.Equal(100, gw.Gateway.Book.Find(p.out_trade_no).Refunded);
        }

        [Fact]
        public void J3_ResumeUnfinishedPayment()
        {
            // Builds the record that an interrupted payment leaves behind. Main finds it, asks
            // whether to resume (Answer is Yes), and the question contains the order number.
            string no = Paid("J3", PaysAfterPoll);
            string ini = Path.Combine(gw.Dir, "WxLastQueryOrder.ini");
            SIIniFile.SetLocalSysParam("cfg", "out_trade_no", no, ini);
            SIIniFile.SetLocalSysParam("cfg", "flow_no", "J3", ini);
            SIIniFile.SetLocalSysParam("cfg", "total_fee", "150", ini);
            WxPayInfo p = Info(0, "J3");
            p.sell_way = "A";
            WxReturnToProduct rt;
            using (Till till = new Till { Answer = DialogResult.Yes })
            {
                rt = Run(p);
                Assert.Contains(no, till.Messages[0]);
            }
            Assert.Equal(1, rt.wxpay_tradeflag);
            Assert.Equal(no, rt.out_trade_no);
            Assert.False(File.Exists(ini));
        }

        [Fact]
        public void J4_VerifyOrder_F2()
        {
            string no = Paid("J4a");
            WxPayInfo p = Info(0, "J4");
            p.sell_way = "A";
            // EnableQueryOrderBtn lets F2 open FrmVerification. The second step then enters the
            // paid order number and runs CheckOrder.
            p.EnableQueryOrderBtn = 1;
            WxReturnToProduct rt;
            using (new Till()
                .On("FrmMain", null, f => Till.Call(f, "FrmMain_KeyDown", f, new KeyEventArgs(Keys.F2)))
                .On("FrmVerification", null, f => { Till.Get<TextBox>(f, "txtOutTradeNo").Text = no; Till.Call(f, "CheckOrder"); }))
            {
                rt = Run(p);
            }
            Assert.Equal(1, rt.wxpay_tradeflag);
            Assert.Equal(PayClientOperType.QueryOrder, rt.PayClientOperType);
            Assert.Equal(no, rt.out_trade_no);
        }

        [Fact]
        public void J5_NetCheckBeforePay_PassesThenPays()
        {
            WxPayInfo p = Info(0, "J5");
            p.sell_way = "A";
            p.TestBeforePay = 1;
            WxReturnToProduct rt;
            // The scan waits until no FrmWaitWx is open, which is after the network check. An
            // empty Messages list shows that the check raised no message box.
            using (Till till = new Till().On("FrmMain", f => !Application.OpenForms.Cast<Form>().Any(x => x is FrmWaitWx), f => Till.Scan(f, PaysNow)))
            {
                rt = Run(p);
                Assert.Empty(till.Messages);
            }
            Assert.Equal(1, rt.wxpay_tradeflag);
        }

        [Fact]
        public void J6_CancelPendingPayment_Reversed()
        {
            string other = Path.Combine(gw.Dir, "ZalreNoOther.ini");
            // These settings let the waiting window offer btnExit; the Till waits until that
            // button is enabled before pressing it.
            SIIniFile.SetLocalSysParam("cfg", "EnableCancelWhenPay", "1", other);
            SIIniFile.SetLocalSysParam("cfg", "EnableCancelBtnTimeOut", "10", other);
            WxPayInfo p = Info(0, "J6");
            p.sell_way = "A";
            WxReturnToProduct rt;
            string shown = null;
            try
            {
                // The 90-second deadline gives extra time before Till closes every form.
                // NeverConfirms keeps the payment pending, so only the cancel ends it.
                using (new Till(90)
                    .On("FrmMain", null, f => Till.Scan(f, NeverConfirms))
                    .On("FrmWaitWx", f => Till.Get<Button>(f, "btnExit").Enabled, f => Till.Call(f, "btnExit_Click", null, EventArgs.Empty))
                    .On("FrmMain", f => Till.Get<TextBox>(f, "lblMessage").Visible, f => { shown = Till.Get<TextBox>(f, "lblMessage").Text; Till.Call(f, "btnEsc_Click", null, EventArgs.Empty); }))
                {
                    rt = Run(p);
                }
            }
            finally
            {
                File.Delete(other);
            }
            Assert.Equal(0, rt.wxpay_tradeflag);
            Assert.Contains("交易已被撤销", shown);
            // The lookup relies on Main having filled in p.out_trade_no.
            Assert.Equal("REVOKED", gw.Gateway.Book.Find(p.out_trade_no).State);
        }

        [Fact]
        public void J7_VoiceSettingsThenAnnouncement()
        {
            string log = Path.Combine(gw.Dir, "JalvinoVoicePlay.log");
            WxPayInfo p = Info(0, "J7");
            p.sell_way = "A";
            WxReturnToProduct rt;
            try
            {
                using (new Till()
                    .On("FrmMain", null, f => Till.Call(f, "FrmMain_KeyDown", f, new KeyEventArgs(Keys.F7)))
                    .On("FrmVoiceSelect", null, f => { Till.Get<CheckBox>(f, "chkEnable").Checked = true; Till.Call(f, "btnOk_Click", null, EventArgs.Empty); })
                    .On("FrmMain", Till.Alone, f => Till.Scan(f, PaysNow)))
                {
                    rt = Run(p);
                }
                Assert.Equal("1", Ini("ZalreNoOther.ini", "cfg", "EnableVoice"));
                Assert.Equal("0", Ini("ZalreNoOther.ini", "cfg", "PlayerIndex"));
                Assert.Equal(1, rt.wxpay_tradeflag);
                // Another process writes the log, so ReadOnceWritten polls for it. The 150 paid is
                // announced as 1.50.
                Assert.Contains("微信到账1.50元", Till.ReadOnceWritten(log));
            }
            finally
            {
                File.Delete(Path.Combine(gw.Dir, "ZalreNoOther.ini"));
            }
        }

        [Fact]
        public void J8_J9_ScanCodePayWithQrImage_ThenQuery()
        {
            // Type 2 creates a QR order and returns code_url along with an image file.
            WxReturnToProduct rt = Run(Info(2, "J8"));
            Assert.Equal(1, rt.wxpay_tradeflag);
            Assert.StartsWith("weixin://", rt.code_url);
            using (var img = System.Drawing.Image.FromFile(rt.qr_code_img_full_name))
            {
                Assert.True(img.Width > 100);
            }
            // The gateway marks the order paid as if a customer had scanned it. The type 3 query
            // then reports SUCCESS and records it in WxpayResult.ini.
            gw.Gateway.Book.CustomerPay(rt.code_url);
            WxPayInfo q = Info(3, "J9");
            q.out_trade_no = rt.out_trade_no;
            WxReturnToProduct rq = Run(q);
            Assert.Equal(1, rq.wxpay_tradeflag);
            Assert.Equal("SUCCESS", rq.trade_state);
            Assert.Equal("SUCCESS", Ini("WxpayResult.ini", "Wxpay", "trade_state"));
        }

        [Fact]
        public void J10_Reverse()
        {
            WxPayInfo p = Info(5, "J10");
            // NeverConfirms leaves the order pending, and type 5 reverses it.
            p.out_trade_no = Paid("J10", NeverConfirms);
            WxReturnToProduct rt = Run(p);
            Assert.Equal(1, rt.wxpay_tradeflag);
            Assert.Equal("SUCCESS", rt.return_code);
            Assert.Equal("REVOKED", gw.Gateway.Book.Find(p.out_trade_no).State);
        }

        [Fact]
        public void J11_PayWithoutWaiting_ResultIni()
        {
            WxPayInfo p = Info(6, "J11");
            p.auth_code = PaysNow;
            WxReturnToProduct rt = Run(p);
            Assert.Equal(1, rt.wxpay_tradeflag);
            Assert.Equal("SUCCESS", Ini("WxpayResult.ini", "Wxpay", "result_code"));
            Assert.Equal("SUCCESS", gw.Gateway.Book.Find(rt.out_trade_no).State);
        }

        [Fact]
        public void J12_DownloadBill()
        {
            string no = Paid("J12");
            WxPayInfo p = Info(7, "J12");
            // Today's bill must list the order paid just before.
            p.bill_date = DateTime.Now.ToString("yyyyMMdd");
            WxReturnToProduct rt = Run(p);
            Assert.Equal(1, rt.wxpay_tradeflag);
            Assert.Contains(no, rt.downloadbill_rst);
        }

        [Fact]
        public void J13_CloseUnpaidOrder()
        {
            WxPayInfo p = Info(9, "J13");
            // A new type 2 order is still unpaid, so type 9 can close it.
            p.out_trade_no = Run(Info(2, "J13")).out_trade_no;
            WxReturnToProduct rt = Run(p);
            Assert.Equal(1, rt.wxpay_tradeflag);
            Assert.Equal("CLOSED", gw.Gateway.Book.Find(p.out_trade_no).State);
        }

        [Fact]
        public void J14_RefundWithoutWindow()
        {
            WxPayInfo p = Info(11, "J14");
            p.out_trade_no = Paid("J14");
            p.refund_fee = 50;
            WxReturnToProduct rt = Run(p);
            Assert.Equal(1, rt.wxpay_tradeflag);
            Assert.False(string.IsNullOrEmpty(rt.out_refund_no));
            Assert.Equal(50, gw.Gateway.Book.Find(p.out_trade_no).Refunded);
        }

        [Fact]
        public void J15_H5Pay()
        {
            WxPayInfo p = Info(61, "J15");
            p.jalvino_agent_id = "1001";
            p.jalvino_agent_key = "stubagentkey1001";
            WxReturnToProduct rt = Run(p);
            Assert.Equal(1, rt.wxpay_tradeflag);
            Assert.False(string.IsNullOrEmpty(rt.mweb_url));
            // H5 returns a payment page URL, and the order stays NOTPAY because nobody pays it.
            Assert.Equal("NOTPAY", gw.Gateway.Book.Find(rt.out_trade_no).State);
        }

        [Fact]
        public void J16_J17_MerchantIdsAndFaceAuth()
        {
            WxReturnToProduct ids = Run(Info(91, "J16"));
            Assert.Equal(1, ids.wxpay_tradeflag);
            Assert.False(string.IsNullOrEmpty(ids.mch_id));
            WxReturnToProduct auth = Run(Info(92, "J17"));
            Assert.Equal(1, auth.wxpay_tradeflag);
            Assert.False(string.IsNullOrEmpty(auth.authinfo));
            Assert.Equal(ids.mch_id, auth.mch_id);
        }

        [Fact]
        public void J18_J19_FacePayThenQuery()
        {
            WxPayInfo p = Info(93, "J18");
            // Ticks make the order number unique within the gateway's book.
            p.out_trade_no = "FACE" + DateTime.Now.Ticks;
            Assert.Equal(1, Run(p).wxpay_tradeflag);
            WxPayInfo q = Info(94, "J19");
            q.out_trade_no = p.out_trade_no;
            WxReturnToProduct rt = Run(q);
            Assert.Equal(1, rt.wxpay_tradeflag);
            Assert.Equal(p.out_trade_no, rt.out_trade_no);
            Assert.Equal("SUCCESS", rt.trade_state);
        }

        [Fact]
        public void J20_CallerHelpers()
        {
            EvmetorWxpayMain main = new EvmetorWxpayMain();
            WxPayInfo p = Info(6, "J20");
            // Returns 1 on success and stores the goods id trimmed.
            Assert.Equal(1, main.AddGoodsDetail(p, " G1 ", "苹果", "2", "3.50"));
            Assert.Equal("G1", p.goods_detail[0].goods_id);
            RsaKeys keys = DllChecker.GenerateKeys();
            // Round trip: encrypt with the generated public key, then decrypt with the private key
            // using PKCS#1 v1.5 padding (the false argument), trimming trailing NUL characters.
            string enc = DllChecker.RsaEncryptStr("150", keys.PubKey);
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(keys.PriKey);
                Assert.Equal("150", Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(enc), false)).TrimEnd('\0'));
            }
            Assert.Equal("1.0.0.0", EvmetorWxpayMain.GetAppVer());
        }
    }
}
