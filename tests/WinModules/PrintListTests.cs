/*
 * Drives the back office's print list page and label print window as a user would, against a label
 * stored in a per-test cache database. xUnit builds a new instance for each test, so the
 * constructor creates a fresh directory, label, host form and FrmIndex, and Dispose tears them
 * down. Dialogs are answered through the ModalWatcher: each new form is looked up by type in
 * m_forms and its handler run a little later from the message loop, while forms without a handler
 * get their "OK" button clicked. Tests register a handler first, then click the toolbar item or
 * button that opens the form. Send feeds raw window messages for keyboard and mouse input, and
 * Rows and Stored read the grid and the proxy's store back for the assertions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Front.Tests.Common;
using Microsoft.Common;
using Microsoft.WinControls.Default.FlashPanel;
using Microsoft.WinControls.Designers.CacheDao;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.CacheDao.Print;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.PrintPraser.Printing;
using PosHost;
using WinModules.Common.AssistTool;
using WinModules.Common.OtherDialogs;
using WinModules.Common.SelectDialogs.Order;
using WinModules.LabelBuilder.AppFace.Child.CollectItem;
using WinModules.LabelBuilder.Index;
using WinModules.LabelBuilder.PrintBrowser;
using Xunit;
using PrintWindow = WinModules.LabelBuilder.PrintBrowser.FrmMain;
using static Front.Tests.WinModules.SelectDialogTests;

namespace Front.Tests.WinModules
{
    /// <summary>
    /// The print list page and the print window as the back office opens them (PosHost's proxies
    /// over backoffice-data.json; set 1 holds 690100001×2, 690100002×1, 690100003×3, 690100010×1),
    /// with one 60×40 mm label (name and barcode of the item number) in a temporary cache database.
    /// </summary>
    public class PrintListTests : IDisposable
    {
        /// <summary>
        /// Per-instance directory holding cache.db; Dispose deletes it with everything in it.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "print-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Fixed 1100×900 form at the origin, shown and set as UIAssistorEx.MaskForm before the
        /// index form is created.
        /// </summary>
        readonly Form m_main = new Form { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(0, 0, 1100, 900) };
        readonly ModalWatcher m_watcher = new ModalWatcher();
        /// <summary>
        /// Handlers keyed by form type; an entry stays for the rest of the test, and a later
        /// assignment for the same type replaces it.
        /// </summary>
        readonly Dictionary<Type, Action<Form>> m_forms = new Dictionary<Type, Action<Form>>();
        readonly FrmIndex m_frm;
        readonly PrintList m_list;
        readonly LabelData m_label;

        public PrintListTests()
        {
            Directory.CreateDirectory(m_dir);
            // Set before the LabelDao insert so the label and any saved setups go to this test's
            // database.
            CacheDb.DbFile = Path.Combine(m_dir, "cache.db");
            // File.Delete does nothing when the file is absent, so this also holds on a first run.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppCache", "label_new_setup.txt"));
            PaperData paper = new PaperData();
            // Element 0 prints the item name; element 1 is the barcode of the item number, the one
            // whose ApplyBarCodeFormat J9 checks.
            paper.ElementList.Add(new DesignerElementConfig { ElementType = DesignerElementType.TextElement, FieldName = "ItemName", X = 5, Y = 5, Width = 200, Height = 24 });
            paper.ElementList.Add(new DesignerElementConfig { ElementType = DesignerElementType.BarcodeElement, PresentType = DesignerElementPresentType.BarCode, FieldName = "ItemNo", X = 5, Y = 40, Width = 180, Height = 90 });
            // The inserted label comes back with its LabelId, which J14 compares with the saved
            // setup.
            m_label = new LabelDao().Insert(new LabelData { LabelName = "价签", PaperData = paper }).Data;
            m_main.Show();
            UIAssistorEx.MaskForm = m_main;
            // Matching uses IsInstanceOfType, so a subclass of a registered type gets that
            // handler; the first match wins. Either way the work is deferred through Later so the
            // new form is up and its own message loop runs the step.
            m_watcher.OnForm = f =>
            {
                Action<Form> handler = m_forms.Where(x => x.Key.IsInstanceOfType(f)).Select(x => x.Value).FirstOrDefault();
                if (handler != null)
                    Later(() => handler(f));
                else
                    Later(() => { Button ok = All(f).OfType<Button>().FirstOrDefault(b => b.Text == "OK"); if (ok != null) ok.PerformClick(); });
            };
            // Built over backoffice-data.json; the tests reach the proxies through m_frm.Config.
            m_frm = BackOfficePrint.CreateIndex(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "backoffice-data.json"));
            m_frm.Show();
            m_list = m_frm.printList;
        }

        public void Dispose()
        {
            // The index form goes first, then the watcher's timer, the host form, and last the
            // directory with the database file.
            m_frm.Dispose();
            m_watcher.Dispose();
            m_main.Dispose();
            Directory.Delete(m_dir, true);
        }

        static IEnumerable<Control> All(Control _ctl)
        {
            // Depth-first: each child is followed by all its descendants; the control itself is
            // not included.
            return _ctl.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        static void Later(Action _action)
        {
            // One-shot: the timer disposes itself on its first tick, 400 ms on, before the action
            // runs, so the action runs once.
            Timer timer = new Timer { Interval = 400 };
            timer.Tick += delegate { timer.Dispose(); _action(); };
            timer.Start();
        }

        /// <summary>A window message to the control as the message loop hands it on: a key (WM_KEYDOWN) first to the key processing of the control and its form.</summary>
        static void Send(Control _ctl, int _msg, int _wParam, int _lParam)
        {
            // WndProc is protected, hence the reflection call; for WM_KEYDOWN (0x100) it is
            // skipped when PreProcessMessage reports the key as handled.
            Message msg = Message.Create(_ctl.Handle, _msg, (IntPtr)_wParam, (IntPtr)_lParam);
            if (_msg != 0x100 || !_ctl.PreProcessMessage(ref msg))
                typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(_ctl, new object[] { msg });
        }

        /// <summary>
        /// Read fresh from the grid's data on every access.
        /// </summary>
        List<PrintItemRow> Rows { get { return m_list.dg.GetDataList<PrintItemRow>(); } }

        List<PrintItemRow> Stored(int _setId)
        {
            // First throws when no set has that id.
            return ((BackOfficePrintSetProxy)m_frm.Config.PrintSetProxy).Store.Sets.First(x => x.SetId == _setId).Items;
        }

        string Flash { get { return Field<FlashMessagePanel>(m_list, "flashMessage").Controls["lblMessage"].Text; } }

        /// <summary>Opens the print window with 打印标签, runs the steps in it, then closes it.</summary>
        void InPrintWindow(Action<PrintWindow> _steps)
        {
            // The steps run in the ModalWatcher handler, so a failure there is caught and rethrown
            // afterwards, wrapped, to fail the test itself.
            Exception error = null;
            bool isDone = false;
            m_forms[typeof(PrintWindow)] = f =>
            {
                try { _steps((PrintWindow)f); }
                catch (Exception ex) { error = ex; }
                finally { f.Close(); isDone = true; }
            };
            ClickItem(m_frm.toolPanel.toolbar, "tbbPrint");
            // Fails unless the window was opened, worked and closed before the toolbar click
            // returned.
            Assert.True(isDone);
            if (error != null)
                throw new Exception("in the print window", error);
        }

        /// <summary>The label chosen with 应用标签 …, and the layout typed into the panel.</summary>
        void SetUp(PrintSetup _setup, int _rows, int _cols, string _format)
        {
            // The only stored label is the one made in the constructor, so confirming the
            // selection dialog applies it.
            m_forms[typeof(FrmList_SelectDialog)] = f => Field<Button>(f, "btnConfirm").PerformClick();
            Field<Button>(_setup, "btnSetCurrentLabel").PerformClick();
            // 130×90 mm paper with 5 mm between columns and 3 mm between rows: the numbers J9,
            // J12, J13 and J15 check.
            Field<NumericUpDown>(_setup, "txtPaperWidth").Value = 130;
            Field<NumericUpDown>(_setup, "txtPaperHeight").Value = 90;
            Field<NumericUpDown>(_setup, "txtLabelRowCount").Value = _rows;
            Field<NumericUpDown>(_setup, "txtLabelColCount").Value = _cols;
            Field<NumericUpDown>(_setup, "txtLabelColSpace").Value = 5;
            Field<NumericUpDown>(_setup, "txtLabelRowSpace").Value = 3;
            ComboBox format = Field<ComboBox>(_setup, "cmbFormat");
            // First throws if no format item has the given text.
            format.SelectedItem = format.Items.Cast<Microsoft.Common.ShareModel.ComItemData>().First(x => x.Text == _format);
        }

        [Fact]
        public void J1_ShowsTheChosenSetsRowsAllChecked()
        {
            // Set 1's four items in their stored order, all checked at first.
            Assert.Equal(new[] { "690100001", "690100002", "690100003", "690100010" }, Rows.Select(x => x.ItemNo));
            Assert.All(Rows, x => Assert.True(x.IsChecked));
            Assert.Equal(Color.Red, m_list.dg.Rows[0].DefaultCellStyle.ForeColor);
            // Node 1 is a set with no rows; the title follows the selected set.
            m_frm.navigator.tree.SelectedNode = m_frm.navigator.tree.Nodes[1];
            Assert.Empty(Rows);
            Assert.Equal("打印商品列表 - 促销价签", m_list.lblTitle.Text);
        }

        /// <summary>
        /// Keeps the real proxy's Store but makes the present query fail with only an error
        /// message.
        /// </summary>
        class PresentFails : BackOfficePrintItemProxy
        {
            public override SQLResult<PrintItemPresentData> GetPresent() { return new SQLResult<PrintItemPresentData> { ErrMessage = "连接失败" }; }
        }

        [Fact]
        public void J1_APresentQueryErrorIsShownAndThePageStillOpens()
        {
            // ThreadException is static, so the handler is removed in finally to keep it from
            // recording other tests' errors.
            List<Exception> errors = new List<Exception>();
            System.Threading.ThreadExceptionEventHandler record = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += record;
            try
            {
                using (FrmIndex frm = BackOfficePrint.CreateIndex(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "backoffice-data.json")))
                {
                    frm.Config.PrintItemProxy = new PresentFails { Store = ((BackOfficePrintItemProxy)frm.Config.PrintItemProxy).Store };
                    frm.Show();
                    // By the time AddItems returns, the watcher must have recorded the error box
                    // and no exception may have reached the thread handler.
                    frm.printList.AddItems(new List<object>());
                    Assert.Equal(new[] { "系统运行出错!\r\n详细：连接失败" }, m_watcher.Messages);
                    Assert.Empty(errors);
                }
            }
            finally
            {
                Application.ThreadException -= record;
            }
        }

        [Fact]
        public void J2_SearchBoxAddsThePickedGoods()
        {
            m_list.wsSearch.TextBox.Focus();
            m_list.wsSearch.TextBox.Text = "2kg";
            var popup = (Microsoft.WinControls.Default.DropDownIcon.FrmDropDownListOne)m_list.wsSearch.PopupForm;
            // Waits up to the default five seconds for the popup to show the three hits for "2kg".
            Assert.True(m_watcher.WaitFor(() => popup.Visible && popup.dg.Rows.Count == 3));
            Assert.Equal("舒肤佳洗衣液2kg", ((GoodsRow)popup.dg.Rows[0].DataBoundItem).ItemName);
            // Keys go where the keyboard is: the box keeps it, Down enters the list at its first row, Enter adds it.
            foreach (Keys key in new[] { Keys.Down, Keys.Enter })
                Send(new Control[] { m_list.wsSearch.TextBox, popup.dg }.First(x => x.Focused), 0x100, (int)key, 0);

            // The picked item lands last in the grid and in stored set 1, and the search text is
            // cleared.
            Assert.Equal("690100035", Rows.Last().ItemNo);
            Assert.Equal(new[] { "690100035" }, ((List<object>)m_list.GetData()).Cast<PrintItemRow>().Select(x => x.ItemNo));
            Assert.Equal(1, Stored(1).Last().SetId);
            Assert.Equal("", m_list.wsSearch.TextBox.Text);
        }

        [Fact]
        public void J2_ScannersEntryWithOneHit_GivesTheListTheKeyboard()
        {
            m_list.wsSearch.TextBox.Focus();
            // A scanner's keys come faster than a person types, and end in Enter.
            foreach (char key in "690100005")
                Send(m_list.wsSearch.TextBox, 0x102, key, 0);
            Send(m_list.wsSearch.TextBox, 0x100, (int)Keys.Enter, 0);
            // With a single hit the popup's grid takes the keyboard.
            Assert.True(((Microsoft.WinControls.Default.DropDownIcon.FrmDropDownListOne)m_list.wsSearch.PopupForm).dg.Focused);
        }

        [Fact]
        public void J3_OrderImportSkipsRowsAlreadyInTheList()
        {
            // PO20261201002: 690100001 (in the list), 690100032, 690100054.
            m_forms[typeof(FrmSelectOrder)] = f =>
            {
                // The order list fills asynchronously, so the handler waits for rows before
                // choosing the order row.
                FrmSelectOrder order = (FrmSelectOrder)f;
                m_watcher.WaitFor(() => order.dg.Rows.Count > 0);
                order.dg.CurrentCell = order.dg.Rows.Cast<DataGridViewRow>().First(r => ((OrderRow)r.DataBoundItem).OrderNo == "PO20261201002").Cells[0];
                ClickItem(Field<ToolStrip>(order, "toolbar"), "tbbConfirm");
            };
            ClickItem(m_frm.toolPanel.toolbar, "tbbImportOrder");
            // 4 original rows plus the 2 new ones; the row already present is not added again.
            Assert.Equal(6, Rows.Count);
            // Skip(4) passes over the original set, leaving only the appended items.
            Assert.Equal(new[] { "690100032", "690100054" }, Stored(1).Skip(4).Select(x => x.ItemNo));
            Assert.Contains("新加【2】条数据，【1】条数据已存在！", Flash);

            // Importing the same order again adds nothing and says so.
            ClickItem(m_frm.toolPanel.toolbar, "tbbImportOrder");
            Assert.Equal(6, Rows.Count);
            Assert.Contains("数据已在列表中！", Flash);
        }

        [Fact]
        public void J4_ChecksAndCopiesOneByOneAndInBatch()
        {
            Field<Button>(m_list, "btnClearChecked").PerformClick();
            Assert.Empty(Rows.Where(x => x.IsChecked));
            // A click in row 2's check box: the mouse down and up (WM_LBUTTONDOWN, WM_LBUTTONUP) the grid handles.
            Rectangle box = m_list.dg.GetCellDisplayRectangle(0, 1, false);
            // The lParam packs y into the high word and x into the low one; the wParam of 1 on the
            // button-down marks the left button as pressed.
            foreach (int msg in new[] { 0x201, 0x202 })
                Send(m_list.dg, msg, msg == 0x201 ? 1 : 0, (box.Y + box.Height / 2) << 16 | box.X + box.Width / 2);
            Assert.Equal(true, m_list.dg.Rows[1].Cells[0].EditedFormattedValue);
            Assert.Equal(new[] { "690100002" }, ((List<object>)m_list.GetData()).Cast<PrintItemRow>().Select(x => x.ItemNo));

            // A count typed into the grid is written to the store at once.
            m_list.dg.Rows[0].Cells["PrintCount"].Value = 7;
            Assert.Equal(7, Stored(1)[0].PrintCount);

            m_forms[typeof(FrmSetPrintCount)] = f =>
            {
                Field<NumericUpDown>(f, "txtAmount").Value = 4;
                Field<Button>(f, "btnConfirm").PerformClick();
            };
            Field<Button>(m_list, "btnSetPrintCount").PerformClick();
            // Original counts 2, 1, 3, 1: row 1 edited to 7, the checked row 2 set to 4 by the
            // batch, the unchecked rows unchanged.
            Assert.Equal(new[] { 7, 4, 3, 1 }, Stored(1).Select(x => x.PrintCount));
        }

        [Fact]
        public void J5_RemovesTheCheckedRows()
        {
            Field<Button>(m_list, "btnClearChecked").PerformClick();
            // After clearing, rows 0 and 2 are checked, so 690100001 and 690100003 go and the
            // other two remain.
            m_list.dg.SwitchCellCheckStatus(0);
            m_list.dg.SwitchCellCheckStatus(2);
            // Answers the delete confirmation with Yes; the watcher records its text.
            m_watcher.Answer = DialogResult.Yes;
            Field<Button>(m_list, "btnDelete").PerformClick();
            Assert.Equal(new[] { "真的要【删除】吗？" }, m_watcher.Messages);
            Assert.Equal(new[] { "690100002", "690100010" }, Rows.Select(x => x.ItemNo));
            Assert.Equal(new[] { "690100002", "690100010" }, Stored(1).Select(x => x.ItemNo));
        }

        [Fact]
        public void J9_SetsUpPaperLabelLayoutFormatAndRotation()
        {
            InPrintWindow(frm =>
            {
                SetUp(frm.setup, 2, 2, "QR_CODE");
                Field<NumericUpDown>(frm.setup, "txtPaperMarginLeft").Value = 2;
                // Beyond the designer's 0-100.
                Field<NumericUpDown>(frm.setup, "txtPaperMarginTop").Value = 150;
                Field<NumericUpDown>(frm.setup, "txtLabelOffsetX").Value = -1.5m;
                ComboBox angle = Field<ComboBox>(frm.setup, "cmbReverseAngle");
                // Index 1 of the rotation list gives a ReverseAngle of 90, as asserted below.
                angle.SelectedIndex = 1;

                // GetData reads back what the controls hold: margin 150 even beyond the designer's
                // range, and the 3 mm and 5 mm spaces set by SetUp.
                PrintSetupData data = frm.setup.GetData();
                Assert.Equal("价签", data.LabelSetupData.LabelData.LabelName);
                Assert.Equal(new object[] { 130m, 90m, 150m, 2m }, new object[] { data.PaperSetupData.Width, data.PaperSetupData.Height, data.PaperSetupData.Margin.Top, data.PaperSetupData.Margin.Left });
                Assert.Equal(new[] { 2, 2, 3, 5, 90, (int)ZXing.BarcodeFormat.QR_CODE }, new[] { data.LabelSetupData.RowCount, data.LabelSetupData.ColCount,
                    data.LabelSetupData.RowSpace, data.LabelSetupData.ColSpace, data.LabelSetupData.ReverseAngle, data.LabelSetupData.ApplyBarCodeFormat });
                Assert.Equal(-1.5m, data.LabelSetupData.OffsetX);
                Assert.Equal((int)ZXing.BarcodeFormat.QR_CODE, data.LabelSetupData.LabelData.PaperData.ElementList[1].ApplyBarCodeFormat);
                // Two turned 40×60 mm labels with 5 mm between need 85 mm: they fit; 150 mm at the top does not.
                Assert.StartsWith("每页打印2行标签需要纸张高度", new LabelPrintDocument().ValidateData(data));
            });
        }

        [Fact]
        public void J12_PreviewShowsPagesOfTheCheckedRows()
        {
            InPrintWindow(frm =>
            {
                // Before a label is applied the browser asks for one.
                Assert.Equal("请选择标签！", Field<Label>(frm.browser, "lblMessage").Text);
                SetUp(frm.setup, 1, 2, "CODE_128");
                Field<Button>(frm.setup, "btnPreview").PerformClick();
                PrintPreviewControl preview = Field<PrintPreviewControl>(frm.browser, "preview");
                Assert.True(preview.Visible);
                // 2 + 1 + 3 + 1 labels, two to a page.
                PreviewPrintController controller = new PreviewPrintController();
                preview.Document.PrintController = controller;
                preview.Document.Print();
                PreviewPageInfo[] pages = controller.GetPreviewPageInfo();
                // 2 + 1 + 3 + 1 = 7 labels at two a page: 2, 2, 2 and 1, so 4 pages.
                Assert.Equal(4, pages.Length);
                // In hundredths of an inch: 130 mm / 25.4 × 100 ≈ 511.8 → 512, 90 mm ≈ 354.3 →
                // 354.
                Assert.Equal(new Size(512, 354), pages[0].PhysicalSize);
                // The barcode of a second label, 5 + 60 + 5 mm from the left, is on all pages but the last.
                Func<int, bool> isSecondLabel = i =>
                {
                    Bitmap page = new Bitmap(pages[i].Image);
                    // Scans one row at 20 of 90 mm down, from 67 mm across for 45 mm, and looks
                    // for any dark pixel.
                    return Enumerable.Range(page.Width * 67 / 130, page.Width * 45 / 130).Any(x => page.GetPixel(x, page.Height * 20 / 90).GetBrightness() < 0.5f);
                };
                Assert.True(isSecondLabel(2));
                // Page 3 holds only the seventh label, so its second slot is empty.
                Assert.False(isSecondLabel(3));
            });
        }

        [Fact]
        public void J13_PrintWritesThePdfOrSaysNothingToPrint()
        {
            string folder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            Directory.CreateDirectory(folder);
            // Files already in HOME/PDF are remembered so only the one this print writes counts.
            HashSet<string> before = new HashSet<string>(Directory.GetFiles(folder));
            InPrintWindow(frm =>
            {
                SetUp(frm.setup, 1, 2, "CODE_128");
                Field<Button>(frm.setup, "btnPrint").PerformClick();
            });
            string pdf = null;
            // Up to 30 s for a new non-empty file, then a further second of message pumping so the
            // writer can finish.
            Assert.True(m_watcher.WaitFor(() => (pdf = Directory.GetFiles(folder).FirstOrDefault(x => !before.Contains(x) && new FileInfo(x).Length > 0)) != null, 30000));
            m_watcher.WaitFor(() => false, 1000);
            // ISO-8859-1 maps each byte to one char, so the PDF's ASCII keywords can be searched
            // whatever binary it holds.
            string text = File.ReadAllText(pdf, System.Text.Encoding.GetEncoding("ISO-8859-1"));
            Assert.Contains("/Count 4", text);
            // 130×90 mm in points.
            Assert.Matches(@"/MediaBox\s*\[0 0 36[89] 25[45]\]", text);
            Assert.Single(Directory.GetFiles(folder).Where(x => !before.Contains(x)));

            // An empty set has nothing to print; the message box text is checked instead of a
            // file.
            m_frm.navigator.tree.SelectedNode = m_frm.navigator.tree.Nodes[1];
            InPrintWindow(frm =>
            {
                SetUp(frm.setup, 1, 2, "CODE_128");
                Field<Button>(frm.setup, "btnPrint").PerformClick();
            });
            Assert.Contains("没有数据可打印！", m_watcher.Messages);
        }

        [Fact]
        public void J14_AddsSavesAndChoosesNamedSetups()
        {
            InPrintWindow(frm =>
            {
                ToolStrip toolbar = Field<ToolStrip>(frm.toolpanel, "toolbar");
                Assert.True(frm.toolpanel.Visible);
                SetUp(frm.setup, 1, 2, "CODE_128");
                m_forms[typeof(FrmCreatePrintSetup)] = f =>
                {
                    Field<TextBox>(f, "txtSetupName").Text = "两列价签";
                    Field<Button>(f, "btnConfirm").PerformClick();
                };
                // A new setup starts saved, so Save is disabled until a value changes.
                ClickItem(toolbar, "tbbAdd");
                Assert.False(toolbar.Items["tbbSave"].Enabled);
                Field<NumericUpDown>(frm.setup, "txtLabelRowCount").Value = 2;
                Assert.True(toolbar.Items["tbbSave"].Enabled);
                ClickItem(toolbar, "tbbSave");

                Field<NumericUpDown>(frm.setup, "txtLabelRowCount").Value = 1;
                m_forms[typeof(FrmSetupList)] = f => Field<Button>(f, "btnConfirm").PerformClick();
                // Choosing the saved setup restores its two rows over the 1 just typed, along with
                // its label.
                ClickItem(toolbar, "tbbSelect");
                Assert.Equal(2, Field<NumericUpDown>(frm.setup, "txtLabelRowCount").Value);
                Assert.Equal("价签", Field<TextBox>(frm.setup, "txtCurrentLabel").Text);
            });
            // The single stored setup has the name, the 2×2 layout and the constructor's label.
            PrintSetupData stored = new PrintSetupDao().SelectList(1, 1).Data.Single();
            Assert.Equal("两列价签", stored.SetupName);
            Assert.Equal(new[] { 2, 2 }, new[] { stored.LabelSetupData.RowCount, stored.LabelSetupData.ColCount });
            Assert.Equal(m_label.LabelId, stored.LabelSetupData.LabelData.LabelId);
        }

        [Fact]
        public void J15_ReopensWithTheLastSettings()
        {
            // The first window only applies a layout; the second must show it again when reopened.
            InPrintWindow(frm => SetUp(frm.setup, 1, 2, "QR_CODE"));
            InPrintWindow(frm =>
            {
                Assert.Equal("价签", Field<TextBox>(frm.setup, "txtCurrentLabel").Text);
                Assert.Equal(new[] { 130m, 90m, 2m, 5m, 3m }, new[] { "txtPaperWidth", "txtPaperHeight", "txtLabelColCount", "txtLabelColSpace", "txtLabelRowSpace" }
                    .Select(x => Field<NumericUpDown>(frm.setup, x).Value));
                Assert.Equal("QR_CODE", Field<ComboBox>(frm.setup, "cmbFormat").Text);
            });
        }

        [Fact]
        public void LabelPrintDocument_CopiesGridTurnAndValidation()
        {
            PrintSetupData config = new PrintSetupData();
            LabelPrintDocument document = new LabelPrintDocument { Config = config };
            // An empty setup is rejected first for lacking a label.
            Assert.Equal("请选择标签！", document.ValidateData(config));
            config.LabelSetupData.LabelData = m_label;
            config.PaperSetupData.Width = 100;
            config.PaperSetupData.Height = 70;
            config.LabelSetupData.RowCount = 1;
            config.LabelSetupData.ColCount = 2;
            // Two 60 mm labels need 120 mm.
            Assert.StartsWith("每行打印2个标签需要纸张宽度120mm", document.ValidateData(config));
            // Turned, they are 40 mm wide: 40 + 10 + 40 = 90 mm.
            config.LabelSetupData.ReverseAngle = 270;
            config.LabelSetupData.ColSpace = 10;
            // Paper is 70 mm high and a turned label 60 mm, so one row fits and the setup passes.
            Assert.Equal("", document.ValidateData(config));

            // No copies of the first row, 2 and 3 of the others: 5 labels, 2 a page.
            document.Data = new List<object> { new PrintItemRow { ItemNo = "1", PrintCount = 0 }, new PrintItemRow { ItemNo = "2", PrintCount = 2 }, new PrintItemRow { ItemNo = "3", PrintCount = 3 } };
            PreviewPrintController controller = new PreviewPrintController();
            document.PrintController = controller;
            document.Print();
            // 0 + 2 + 3 = 5 labels at two a page: 2, 2 and 1, so 3 pages.
            Assert.Equal(3, controller.GetPreviewPageInfo().Length);
        }
    }
}
