/*
 * Runs each job of the pay plug-in end to end by calling PayMain.Main with a ZalreNoInfo,
 * scripting the windows it opens through a Till, and then checking both the returned
 * PayReturnToProduct and the gateway's order book. All tests share one ZalrenoFixture through the
 * Zalreno collection, so orders, refunds, the request log and the files beside the DLL carry over
 * from test to test, and gw.Code keeps each payment code unique. Refund and verification tests
 * first create a paid order with Paid, then make a second Main call against that order's
 * out_trade_no.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Front.Tests.Wxpay;
using GalriNex;
using Xunit;

namespace Front.Tests.Zalreno
{
    /// <summary>One test per job of the aggregated pay plug-in, each through PayMain.Main as the till calls it.</summary>
    [Collection("Zalreno")]
    public class ZalrenoJobTests
    {
        /// <summary>
        /// One shared instance for the whole collection; anything a test adds to its gateway book
        /// stays visible to later tests.
        /// </summary>
        readonly ZalrenoFixture gw;

        public ZalrenoJobTests(ZalrenoFixture gw)
        {
            this.gw = gw;
        }

        /// <summary>
        /// Every call uses the same branch, dog id and merchant id M1001, so orders from different
        /// tests land under one merchant; the amount defaults to 0.01.
        /// </summary>
        static ZalreNoInfo Info(string flowNo, string amount = "0.01")
        {
            return new ZalreNoInfo
            {
                flow_no = flowNo, branch_no = "01", softdog_id = "12345678", evmetor_pay_id = "M1001", total_amount = amount,
                EnableQueryOrderBtn = 1, server_ip = "127.0.0.1",
            };
        }

        /// <summary>
        /// The using block disposes the till once Main returns or throws; a null till falls back to
        /// a fresh one with no handlers.
        /// </summary>
        static PayReturnToProduct Run(ZalreNoInfo info, Till till = null)
        {
            using (till ?? new Till())
            {
                return new PayMain().Main(info);
            }
        }

        /// <summary>The till hands the customer's code in (BarcodeAutoEnter); the gateway pays at once.</summary>
        PayReturnToProduct Paid(string flowNo)
        {
            ZalreNoInfo p = Info(flowNo);
            // With BarcodeAutoEnter set, the code goes in with the call itself, so no window needs
            // scripting.
            p.BarcodeAutoEnter = "1";
            // Code pads the time and sequence tail to fill 18 characters: "1340" plus four zeros
            // plus HHmmss plus a four-digit sequence number.
            p.auth_code = gw.Code("1340", 18);
            return Run(p);
        }

        [Fact]
        public void J1_PayByCustomerCode_PollsUntilConfirmed()
        {
            // UnionPay code (62...), rule 9 with one more query: waits for the customer, then paid.
            string code = gw.Code("6291", 19);
            // The amount is 1.50 here rather than the default, so the returned total_amount shows
            // that the amount passed in is the one reported back.
            PayReturnToProduct rt = Run(Info("J1", "1.50"), new Till().On("GalriNex.FrmMain", null, f => Till.Scan(f, code)));
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal("UNIONPAY", rt.mobile_pay_way);
            Assert.Equal(1.50m, rt.total_amount);
            Assert.Equal("SUCCESS", gw.Gateway.Book.Find(rt.out_trade_no).State);
            Assert.Equal(code, gw.Gateway.Book.Find(rt.out_trade_no).AuthCode);
            // The pending-order file that J2 writes by hand must not be left behind once a payment
            // is confirmed.
            Assert.False(File.Exists(Path.Combine(gw.Dir, "ZalreNoLastQueryOrder.ini")));
        }

        [Fact]
        public void J2_ResumeUnfinishedPayment()
        {
            // The time suffix keeps the order number new on each run against the shared book.
            string no = "1234567801J2" + DateTime.Now.ToString("HHmmss");
            PayGateway.Fields o = new PayGateway.Fields();
            // total_fee is given in cents: 150 stands for the 1.50 that the pending-order file
            // records.
            o["out_trade_no"] = no; o["total_fee"] = "150"; o["mch_id"] = "M1001"; o["auth_code"] = gw.Code("1390", 18);
            // The order exists at the gateway before the plug-in starts, so the resume path has
            // something to query.
            gw.Gateway.Book.Pay(o, "WX", false);
            File.WriteAllText(Path.Combine(gw.Dir, "ZalreNoLastQueryOrder.ini"),
                "[cfg]\nout_trade_no=" + no + "\nflow_no=J2\ntotal_amount=1.50\npay_way=WX\nOrgTradeTime=" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\n");
            // Answering Yes accepts the offer to resume the pending order instead of starting a
            // new one.
            PayReturnToProduct rt = Run(Info("J2", "1.5"), new Till().On("GalriNex.FrmMessageBox", null, f => f.DialogResult = DialogResult.Yes));
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal(no, rt.out_trade_no);
            Assert.Equal("SUCCESS", gw.Gateway.Book.Find(no).State);
            Assert.False(File.Exists(Path.Combine(gw.Dir, "ZalreNoLastQueryOrder.ini")));
        }

        [Fact]
        public void J3_Refund()
        {
            // The negative amount, together with interface_type 1, makes this call a refund of the
            // 0.01 paid just before.
            ZalreNoInfo p = Info("J3", "-0.01");
            p.interface_type = 1;
            p.out_trade_no = Paid("J3").out_trade_no;
            PayReturnToProduct rt = Run(p);
            Assert.Equal(1, rt.tradeflag);
            // Single also fails if the call recorded no refund or more than one.
            PayGateway.Refund r = gw.Gateway.Book.Find(p.out_trade_no).Refunds.Single();
            // Fee is in cents, so 1 is the full 0.01.
            Assert.Equal(1, r.Fee);
            // The refund number the plug-in reports must match the one the gateway stored.
            Assert.Equal(r.OutRefundNo, rt.out_request_no);
        }

        [Fact]
        public void J3b_RefundOverSwiftPass_StatusQueried()
        {
            ZalreNoInfo p = Info("J3b", "0.01");
            p.interface_type = 1;
            p.IsTdRWKJ = "1";
            p.SwfitpassKey = "swiftpasskey";
            p.out_trade_no = Paid("J3b").out_trade_no;
            PayReturnToProduct rt = Run(p);
            Assert.Equal(1, rt.tradeflag);
            Assert.Single(gw.Gateway.Book.Find(p.out_trade_no).Refunds);
            // Gateway threads append to Requests, so the search takes the same lock; a logged
            // status query with a 200 reply shows the refund was checked afterwards.
            lock (gw.Requests) Assert.Contains(gw.Requests, l => l.Contains("/zalreno/traderefundQuery -> 200"));
        }

        /// <summary>F2 in the cashier window opens the history list; the row of that order is checked (F3).</summary>
        static Till Verify(string outTradeNo, Action<Form> onList)
        {
            // The F3 action runs only once the grid has rows; First throws if the order is not
            // listed.
            return new Till()
                .On("GalriNex.FrmMain", null, f => Till.Call(f, "FrmMain_KeyDown", f, new KeyEventArgs(Keys.F2)))
                .On("GalriNex.FrmVerification", f => Till.Get<DataGridView>(f, "dgvMain").Rows.Count > 0, onList ?? (f =>
                {
                    DataGridView grid = Till.Get<DataGridView>(f, "dgvMain");
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["col_out_trade_no"].Value == outTradeNo).Cells["col_out_trade_no"];
                    Till.Call(f, "FrmMain_KeyDown", f, new KeyEventArgs(Keys.F3));
                }));
        }

        /// <summary>Back in the cashier window alone, the cashier presses Esc.</summary>
        static Till Leave(Till till)
        {
            // Till.Alone keeps this Esc from firing while another window is still open over the
            // cashier window.
            return till.On("GalriNex.FrmMain", Till.Alone, f => Till.Call(f, "FrmMain_KeyDown", f, new KeyEventArgs(Keys.Escape)));
        }

        [Fact]
        public void J4_ManualVerificationFromHistory()
        {
            string no = Paid("J4").out_trade_no;
            // A new flow number is used, so the match can come only from the history list and not
            // from the payment just made.
            PayReturnToProduct rt = Run(Info("J4b"), Verify(no, null));
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal(PayClientOperType.QueryOrder, rt.PayClientOperType);
            Assert.Equal("SUCCESS", rt.code);
            Assert.Equal(no, rt.out_trade_no);
        }

        [Fact]
        public void Verify_FullyRefundedOrder_Refused()
        {
            // Another till gave all the money back.
            PayGateway.Fields r = new PayGateway.Fields();
            // A refund fee of 1 cent returns the whole 0.01, which leaves the order closed.
            r["out_trade_no"] = Paid("V1").out_trade_no; r["mch_id"] = "M1001"; r["refund_fee"] = "1"; r["out_refund_no"] = "R" + r["out_trade_no"];
            Assert.Equal("SUCCESS", (string)gw.Gateway.Book.RefundOrder(r)["result_code"]);
            string said = null;
            // The extra handler waits until the scan tip is hidden and exactly two forms are
            // visible, reads the result label, then closes the list; Leave then ends the dialog
            // without paying.
            PayReturnToProduct rt = Run(Info("V1b"), Leave(Verify(r["out_trade_no"], null).On("GalriNex.FrmVerification",
                f => !Till.Get<Control>(f, "lblScanTip").Visible && Application.OpenForms.Cast<Form>().Count(x => x.Visible) == 2, f =>
                {
                    said = Till.Get<Control>(f, "lblChkRst").Text;
                    Till.Call(f, "FrmMain_KeyDown", f, new KeyEventArgs(Keys.Escape));
                })));
            // A refused check ends with tradeflag 0, not with a query result.
            Assert.Equal(0, rt.tradeflag);
            Assert.Contains("交易已关闭", said);
        }

        [Fact]
        public void J5_SearchHistoryList()
        {
            Paid("J5a");
            string no = Paid("J5b").out_trade_no;
            int all = 0, found = 0;
            PayReturnToProduct rt = Run(Info("J5c"), Leave(Verify(no, f =>
            {
                DataTable t = (DataTable)Till.Get<DataGridView>(f, "dgvMain").DataSource;
                // The count is taken before filtering; since the book is shared, it includes J5a,
                // J5b and earlier tests' orders.
                all = t.DefaultView.Count;
                // The search text is the order number minus its first eight characters, which must
                // still match only J5b's order.
                Till.Get<TextBox>(f, "txtQueryHisOrder").Text = no.Substring(8);
                Till.Call(f, "FrmMain_KeyDown", f, new KeyEventArgs(Keys.F5));
                // The same DataTable view is read after F5 to see what the filter left.
                found = t.DefaultView.Count;
                Till.Call(f, "FrmMain_KeyDown", f, new KeyEventArgs(Keys.Escape));
            })));
            Assert.True(all >= 2);
            Assert.Equal(1, found);
            Assert.Equal(0, rt.tradeflag);
        }

        [Fact]
        public void J6_VerifyByNumberOnCustomersPhone()
        {
            PayReturnToProduct paid = Paid("J6");
            // A failed attempt (balance not enough) first: the query also carries that attempt's out_trade_no.
            PayReturnToProduct rt = Run(Info("J6b"), new Till()
                .On("GalriNex.FrmMain", null, f => Till.Scan(f, gw.Code("1360", 18)))
                .On("GalriNex.FrmMain", Till.Alone, f => Till.Call(f, "FrmMain_KeyDown", f, new KeyEventArgs(Keys.F2)))
                .On("GalriNex.FrmVerification", f => Till.Get<Button>(f, "btnScanOutTradeNo").Visible,
                    f => Till.Call(f, "FrmMain_KeyDown", f, new KeyEventArgs(Keys.F6)))
                .On("GalriNex.FrmScanOutTradeNo", null, f =>
                {
                    // The number typed is the gateway's trade_no, not the till's out_trade_no, yet
                    // the result must carry both.
                    Till.Get<TextBox>(f, "txtNo").Text = paid.trade_no;
                    ((Button)f.AcceptButton).PerformClick();
                }));
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal(PayClientOperType.QueryOrder, rt.PayClientOperType);
            Assert.Equal(paid.trade_no, rt.trade_no);
            Assert.Equal(paid.out_trade_no, rt.out_trade_no);
        }

        [Fact]
        public void J7_CashierCancelsWhileWaiting_DialogReturns()
        {
            // Rule 8: the customer never confirms. The cancel button comes after 30 s (the default); the second
            // cancel asks once more and returns to the till.
            ZalreNoInfo p = Info("J7");
            p.BarcodeAutoEnter = "1";
            p.auth_code = gw.Code("1380", 18);
            // The first handler presses cancel once it is enabled; the second presses it again
            // once the confirm button appears.
            PayReturnToProduct rt = Run(p, new Till(90)
                .On("AliV2CR.FrmWaitEvmetor", f => Till.Get<Button>(f, "btnExit").Enabled, f => Till.Call(f, "btnExit_Click", null, EventArgs.Empty))
                .On("AliV2CR.FrmWaitEvmetor", f => Till.Get<Button>(f, "btnOK").Visible, f => Till.Call(f, "btnExit_Click", null, EventArgs.Empty)));
            Assert.Equal(0, rt.tradeflag);
            // Cancelling only ends the dialog; the gateway order stays in the waiting state.
            Assert.Equal("USERPAYING", gw.Gateway.Book.Find(rt.out_trade_no).State);
        }

        [Fact]
        public void J8_CancelWholeDialog()
        {
            // Esc before any scan returns an ordinary result with nothing paid.
            PayReturnToProduct rt = Run(Info("J8"), new Till().On("GalriNex.FrmMain", null, f => Till.Call(f, "FrmMain_KeyDown", f, new KeyEventArgs(Keys.Escape))));
            Assert.Equal(0, rt.tradeflag);
            Assert.Equal(PayClientOperType.Common, rt.PayClientOperType);
        }

        [Fact]
        public void J9_VoiceSettingsThenAnnouncement()
        {
            string log = Path.Combine(gw.Dir, "JalvinoVoicePlay.log");
            string code = gw.Code("1340", 18);
            try
            {
                PayReturnToProduct rt = Run(Info("J9", "2.30"), new Till()
                    .On("GalriNex.FrmMain", null, f => Till.Call(f, "FrmMain_KeyDown", f, new KeyEventArgs(Keys.F7)))
                    .On("GalriNex.FrmVoiceSelect", null, f => { f.Controls.OfType<CheckBox>().Single().Checked = true; ((Button)f.AcceptButton).PerformClick(); })
                    .On("GalriNex.FrmMain", Till.Alone, f => Till.Scan(f, code)));
                Assert.Equal(1, rt.tradeflag);
                // The spoken amount must match the 2.30 passed in.
                Assert.Contains("微信到账2.30元", Till.ReadOnceWritten(log));
            }
            finally
            {
                // Deleting the voice settings keeps them from carrying into later tests, because
                // the fixture clears them only once at start.
                File.Delete(Path.Combine(gw.Dir, "ZalreNoOther.ini"));
            }
        }

        [Fact]
        public void J10_KeypadTypesTheCode()
        {
            string code = gw.Code("1340", 18);
            int height = 0;
            PayReturnToProduct rt = Run(Info("J10"), new Till().On("GalriNex.FrmMain", null, f =>
            {
                // The keypad opens first; the form height is read straight after.
                Till.Call(f, "picKB_Click", null, EventArgs.Empty);
                height = f.Height;
                Control pad = Till.Get<Control>(f, "numKeyBoard1");
                // Each digit is pressed as its own button and then the confirm button; Single
                // throws if a key label is missing or repeated.
                foreach (string key in code.Select(c => c.ToString()).Concat(new[] { "确认" }))
                {
                    Till.Call(pad.Controls.OfType<Button>().Single(b => b.Text == key), "OnClick", EventArgs.Empty);
                }
            }));
            Assert.Equal(401, height);
            Assert.Equal(1, rt.tradeflag);
            Assert.Equal(code, gw.Gateway.Book.Find(rt.out_trade_no).AuthCode);
        }

        [Fact]
        public void Refund_MoreThanPaid_RefundFeeInvalid()
        {
            // A refund of 0.02 against an order paid at 0.01 must be refused.
            ZalreNoInfo p = Info("E2", "0.02");
            p.interface_type = 1;
            p.out_trade_no = Paid("E2").out_trade_no;
            Till till = new Till();
            PayReturnToProduct rt = Run(p, till);
            Assert.Equal(0, rt.tradeflag);
            Assert.Contains(till.Messages, m => m.Contains("REFUND_FEE_INVALID"));
            // A refused refund leaves no record in the book.
            Assert.Empty(gw.Gateway.Book.Find(p.out_trade_no).Refunds);
        }

        [Fact]
        public void BadInput_GetsTheCodesOwnMessage()
        {
            string zero = null, invalid = null;
            PayReturnToProduct rt = Run(Info("E1", "0"), new Till().On("GalriNex.FrmMain", null, f =>
            {
                Till.Scan(f, gw.Code("1340", 18));
                // With an amount of 0, scanning even a valid code gives the zero-amount message.
                zero = Till.Get<TextBox>(f, "lblMessage").Text;
                // The amount is set directly on the form's payinfo so the next scan gets past the
                // amount check and fails on the code alone.
                Till.Get<ZalreNoInfo>(f, "payinfo").total_amount = "0.01";
                Till.Scan(f, "1234");
                invalid = Till.Get<TextBox>(f, "lblMessage").Text;
                // Closing through btnEsc_Click ends the dialog with nothing paid.
                Till.Call(f, "btnEsc_Click", null, EventArgs.Empty);
            }));
            Assert.Equal("付款金额不能小于等于0", zero);
            Assert.Contains("付款码无效", invalid);
            Assert.Equal(0, rt.tradeflag);
        }
    }
}
