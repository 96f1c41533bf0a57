/*
 * Runs each job of the Alipay plug-in end to end. Each test builds an AlipayV2PayInfo whose
 * interface_type picks the job, shows FrmMain modally with it and a fresh Ali2ReturnToProduct, and
 * reads the results from that object once the dialog closes. Jobs that act on an existing order
 * first create one with Sale and pass its out_trade_no on. Where the window needs input, RunWith
 * wraps the run in a Till whose handlers, keyed by form type name, scan codes, press keys or fill
 * dialogs. Results are checked against the gateway fixture's order book and the ini and log files
 * in its directory, which the whole Alipay collection shares.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Front.Tests.Wxpay;
using ObneNex;
using Xunit;

namespace Front.Tests.Alipay
{
    /// <summary>One test per job of the Alipay plug-in, each through new FrmMain(payinfo, RT).ShowDialog() as the till calls it.</summary>
    [Collection("Alipay")]
    public class AlipayJobTests
    {
        // Payment codes of the gateway stand-in (Alipay's shape, 25-30): 3rd digit 0-4 pays at once,
        // 8 waits until closed, 9 waits and is paid at the (4th digit + 1)th query.
        const string PaysNow = "280000000000000000", PaysAfterPoll = "289000000000000000", NeverConfirms = "288000000000000000";
        /// <summary>
        /// Full type name of the plug-in's main window, the key Till.On uses to attach a handler to
        /// it.
        /// </summary>
        const string Main = "ObneNex.FrmMain";
        readonly AlipayGatewayFixture gw;

        public AlipayJobTests(AlipayGatewayFixture gw)
        {
            this.gw = gw;
        }

        /// <summary>
        /// Fills the fields every job sends; type becomes interface_type, which selects the job: 0
        /// pays or refunds by sell_way, 2 precreates a QR, 3 queries, 4 draws a given QR, 5
        /// cancels, 6 pays without the window, 7 downloads a statement, 9 closes, 11 refunds
        /// without the window.
        /// </summary>
        static AlipayV2PayInfo Info(int type, string flowNo, string amount = "3.00")
        {
            return new AlipayV2PayInfo
            {
                interface_type = type, app_id = "2021000001", server_ip = "127.0.0.1", softdog_id = "12345678",
                branch_no = "01", store_id = "S01", flow_no = flowNo, total_amount = amount,
            };
        }

        /// <summary>
        /// ShowDialog blocks until FrmMain closes, so everything the job reports has been written
        /// into rt by the time it is returned.
        /// </summary>
        static Ali2ReturnToProduct Run(AlipayV2PayInfo p)
        {
            Ali2ReturnToProduct rt = new Ali2ReturnToProduct();
            new FrmMain(p, rt).ShowDialog();
            return rt;
        }

        /// <summary>
        /// The till is disposed as soon as the dialog returns, or when Run throws.
        /// </summary>
        static Ali2ReturnToProduct RunWith(AlipayV2PayInfo p, Till till)
        {
            using (till)
            {
                return Run(p);
            }
        }

        /// <summary>
        /// Creates a settled or pending order for the jobs that need one, using type 6, which takes
        /// the payment code directly. The code decides how the gateway settles it, and only the
        /// order number is returned.
        /// </summary>
        static string Sale(string flowNo, string code = PaysNow)
        {
            AlipayV2PayInfo p = Info(6, flowNo);
            p.auth_code = code;
            return Run(p).out_trade_no;
        }

        string Path_(string file)
        {
            return Path.Combine(gw.Dir, file);
        }

        /// <summary>
        /// Type 0 with sell_way "A" opens the payment window and waits for a scanned code; J3 uses
        /// "B" on the same type to refund.
        /// </summary>
        static AlipayV2PayInfo Pay(string flowNo)
        {
            AlipayV2PayInfo p = Info(0, flowNo);
            p.sell_way = "A";
            return p;
        }

        [Fact]
        public void J1_PayByScannedCode_WaitsAndPolls()
        {
            AlipayV2PayInfo p = Pay("J1");
            // PaysAfterPoll is "289…": third digit 9 means the gateway waits, and fourth digit 0
            // means it pays at the (0 + 1) = first query, so the window must poll once before
            // tradeflag becomes 1.
            Ali2ReturnToProduct rt = RunWith(p, new Till().On(Main, null, f => Till.Scan(f, PaysAfterPoll)));
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal(PaysAfterPoll, rt.auth_code);
            Assert.Equal("3.00", rt.total_amount_s);
            Assert.Equal("SUCCESS", gw.Gateway.Book.Find(rt.out_trade_no).State);
            // A confirmed payment leaves no AliLastQueryOrder.ini behind; J2 shows that this file
            // is what makes the plug-in offer to resume.
            Assert.False(File.Exists(Path_("AliLastQueryOrder.ini")));
        }

        [Fact]
        public void J2_ResumeUnfinishedPayment()
        {
            // Writes the order number, flow number and amount of a real pending order into
            // AliLastQueryOrder.ini, the record an unfinished payment leaves. The till answers Yes
            // to the box naming that order, and the plug-in must finish that same order and then
            // delete the file.
            string no = Sale("J2", PaysAfterPoll);
            string ini = Path_("AliLastQueryOrder.ini");
            DalreVo.SIIniFile.SetLocalSysParam("cfg", "out_trade_no", no, ini);
            DalreVo.SIIniFile.SetLocalSysParam("cfg", "flow_no", "J2", ini);
            DalreVo.SIIniFile.SetLocalSysParam("cfg", "total_amount", "3.00", ini);
            Till till = new Till { Answer = DialogResult.Yes };
            Ali2ReturnToProduct rt = RunWith(Pay("J2"), till);
            Assert.Contains(no, till.Messages[0]);
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal(no, rt.out_trade_no);
            Assert.False(File.Exists(ini));
        }

        [Fact]
        public void J3_RefundWithWindow()
        {
            // Refunds 1.00 of a 3.00 sale; the order book counts Refunded in hundredths, so 1.00
            // becomes 100.
            AlipayV2PayInfo p = Info(0, "J3", "1.00");
            p.sell_way = "B";
            p.out_trade_no = Sale("J3");
            Ali2ReturnToProduct rt = RunWith(p, new Till());
            Assert.Equal(1, rt.tradeflag);
            // The refund result must carry the request's out_request_no as refund_id and the
            // gateway's transaction id as trade_no.
            Assert.Equal(p.out_request_no, rt.refund_id);
            Assert.Equal(gw.Gateway.Book.Find(p.out_trade_no).TransactionId, rt.trade_no);
            Assert.Equal(100, gw.Gateway.Book.Find(p.out_trade_no).Refunded);
        }

        [Fact]
        public void J4_ManualVerification_F2()
        {
            // Pays a separate order first, so that the F2 verification has a known number to look
            // up.
            string no = Sale("J4a");
            AlipayV2PayInfo p = Pay("J4");
            p.EnableQueryOrderBtn = 1;
            // With EnableQueryOrderBtn set to 1, F2 on the main window opens FrmVerification; the
            // handler types the number and runs CheckOrder, and the result is reported as a
            // QueryOrder operation.
            Ali2ReturnToProduct rt = RunWith(p, new Till()
                .On(Main, null, f => Till.Call(f, "FrmMain_KeyDown", f, new KeyEventArgs(Keys.F2)))
                .On("ObneNex.FrmVerification", null, f => { Till.Get<TextBox>(f, "txtOutTradeNo").Text = no; Till.Call(f, "CheckOrder"); }));
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal(PayClientOperType.QueryOrder, rt.PayClientOperType);
            Assert.Equal(no, rt.out_trade_no);
        }

        [Fact]
        public void J5_VoiceSettingsThenAnnouncement()
        {
            // F7 opens FrmVoiceSelect, where the first check box is ticked and the accept button
            // pressed. The Alone-flagged Main handler then scans PaysNow, so voice is on when the
            // payment is confirmed.
            string log = Path_("JalvinoVoicePlay.log");
            try
            {
                Ali2ReturnToProduct rt = RunWith(Pay("J5"), new Till()
                    .On(Main, null, f => Till.Call(f, "FrmMain_KeyDown", f, new KeyEventArgs(Keys.F7)))
                    .On("ObneNex.FrmVoiceSelect", null, f => { f.Controls.OfType<CheckBox>().First().Checked = true; ((Button)f.AcceptButton).PerformClick(); })
                    .On(Main, Till.Alone, f => Till.Scan(f, PaysNow)));
                Assert.Equal("1", DalreVo.SIIniFile.GetLocalSysParam("cfg", "EnableVoice", "", Path_("ZalreNoOther.ini")));
                Assert.Equal(1, rt.tradeflag);
                // The announced amount 3 comes from the default total "3.00".
                Assert.Contains("支付宝到账3元", Till.ReadOnceWritten(log));
            }
            finally
            {
                // The voice setting lives in a file of the shared directory, so it is removed even
                // when an assertion fails, keeping it from later tests.
                File.Delete(Path_("ZalreNoOther.ini"));
            }
        }

        [Fact]
        public void J6_KeypadTypesIntoCodeBox()
        {
            // picKB_Click shows the on-screen keypad numKeyBoard1; the code is then entered one
            // digit button at a time, followed by the confirming key.
            Ali2ReturnToProduct rt = RunWith(Pay("J6"), new Till().On(Main, null, f =>
            {
                Till.Call(f, "picKB_Click", null, EventArgs.Empty);
                Control pad = Till.Get<Control>(f, "numKeyBoard1");
                foreach (string key in PaysNow.Select(c => c.ToString()).Concat(new[] { "确认" }))
                {
                    // The keys take no focus, so PerformClick (which needs CanSelect) would not press them.
                    Till.Call(pad.Controls.OfType<Button>().First(b => b.Text == key), "OnClick", EventArgs.Empty);
                }
            }));
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal(PaysNow, rt.auth_code);
        }

        [Fact]
        public void J7_PrecreateQrForCustomer()
        {
            // Type 2 creates an order without a code and saves its QR image. The order stays
            // NOTPAY until the qr_code URL is fetched, which the gateway fixture treats as the
            // customer paying.
            Ali2ReturnToProduct rt = Run(Info(2, "J7"));
            Assert.Equal(1, rt.tradeflag);
            Assert.True(File.Exists(rt.qr_code_img_full_name));
            Assert.Equal("NOTPAY", gw.Gateway.Book.Find(rt.out_trade_no).State);
            new WebClient().DownloadString(rt.qr_code);
            Assert.Equal("SUCCESS", gw.Gateway.Book.Find(rt.out_trade_no).State);
        }

        [Fact]
        public void J8_QrImageFromGivenCode()
        {
            // Type 4 only turns the given qr_code into an image, so the order number just needs to
            // be new; Ticks makes it unique per run. A QR image is square, hence width equals
            // height.
            AlipayV2PayInfo p = Info(4, "J8");
            p.qr_code = "https://qr.example/J8";
            p.out_trade_no = "QRJ8" + DateTime.Now.Ticks;
            Ali2ReturnToProduct rt = Run(p);
            Assert.Equal(1, rt.tradeflag);
            using (Image img = Image.FromFile(rt.qr_code_img_full_name))
            {
                Assert.Equal(img.Width, img.Height);
            }
        }

        [Fact]
        public void J9_Query()
        {
            // Type 3 queries a settled sale; receipt_amount 3.00 comes from the default total.
            AlipayV2PayInfo p = Info(3, "J9");
            p.out_trade_no = Sale("J9");
            Ali2ReturnToProduct rt = Run(p);
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal("TRADE_SUCCESS", rt.trade_status);
            Assert.Equal(3.00m, rt.receipt_amount);
        }

        [Fact]
        public void J10_Cancel()
        {
            // Type 5 cancels a paid order: the result code is "10000" and the gateway marks the
            // order REVOKED.
            AlipayV2PayInfo p = Info(5, "J10");
            p.out_trade_no = Sale("J10");
            Ali2ReturnToProduct rt = Run(p);
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal("10000", rt.code);
            Assert.Equal("REVOKED", gw.Gateway.Book.Find(p.out_trade_no).State);
        }

        [Fact]
        public void J11_CreatePaymentOnly_ResultIni()
        {
            // Type 6 also writes its result to Ali2Result.ini, whose code key holds "10000" on
            // success.
            AlipayV2PayInfo p = Info(6, "J11");
            p.auth_code = PaysNow;
            Ali2ReturnToProduct rt = Run(p);
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal("10000", DalreVo.SIIniFile.GetLocalSysParam("cfg", "code", "", Path_("Ali2Result.ini")));
            Assert.Equal("SUCCESS", gw.Gateway.Book.Find(rt.out_trade_no).State);
        }

        [Fact]
        public void J12_DownloadStatement()
        {
            // Six sales under app 2021000001 today make this merchant's statement the longer of
            // the two.
            string no = Sale("J12");
            for (int i = 0; i < 5; i++) Sale("J12"); // this merchant's statement is the longer one
            AlipayV2PayInfo p = Info(7, "J12");
            // bill_date takes today's date as yyyy-MM-dd, so the statement covers the sales just
            // made.
            p.bill_date = DateTime.Now.ToString("yyyy-MM-dd");
            Ali2ReturnToProduct rt = Run(p);
            Assert.Equal(1, rt.tradeflag);
            Assert.Contains(no, Statement(rt.bill_zip_fullname));
            // Another merchant's shorter statement of the same day, downloaded over the same file.
            AlipayV2PayInfo other = Info(6, "J12b");
            // Setting p.app_id in the same statement switches the later download to the second
            // merchant, who has a single sale.
            other.app_id = p.app_id = "2021000002";
            other.auth_code = PaysNow;
            string otherNo = Run(other).out_trade_no;
            // The shorter statement lands on the same zip path, so DoesNotContain(no) checks that
            // nothing of the first statement survives in it.
            rt = Run(p);
            Assert.Equal(1, rt.tradeflag);
            string second = Statement(rt.bill_zip_fullname);
            // The single entry's name starts with the merchant's app id and an underscore.
            Assert.StartsWith("2021000002_", second);
            Assert.Contains(otherNo, second);
            Assert.DoesNotContain(no, second);
        }

        /// <summary>The statement's file name and text.</summary>
        static string Statement(string zipFile)
        {
            // Single throws unless the archive holds exactly one entry. The entry name and its
            // text are joined with a space, so one string serves assertions on both.
            using (ZipArchive zip = new ZipArchive(File.OpenRead(zipFile)))
            using (StreamReader r = new StreamReader(zip.Entries.Single().Open()))
            {
                return zip.Entries.Single().FullName + " " + r.ReadToEnd();
            }
        }

        [Fact]
        public void J13_Close()
        {
            // NeverConfirms is "288…": third digit 8 leaves the order waiting until something
            // closes it, which type 9 does, ending in CLOSED.
            AlipayV2PayInfo p = Info(9, "J13");
            p.out_trade_no = Sale("J13", NeverConfirms);
            Ali2ReturnToProduct rt = Run(p);
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal("CLOSED", gw.Gateway.Book.Find(p.out_trade_no).State);
        }

        [Fact]
        public void J14_RefundWithoutWindow()
        {
            // Type 11 refunds 1.50 with no window; in hundredths that is 150.
            AlipayV2PayInfo p = Info(11, "J14", "1.50");
            p.out_trade_no = Sale("J14");
            Ali2ReturnToProduct rt = Run(p);
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal(150, gw.Gateway.Book.Find(p.out_trade_no).Refunded);
        }
    }
}
