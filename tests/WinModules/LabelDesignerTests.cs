/*
 * Opens the label designer's FrmMain over a per-test cache database and drives it as a user would:
 * it drops element payloads on the paper, sends mouse and key events through the controls'
 * protected handlers, clicks tool buttons, and answers modal dialogs through a ModalWatcher
 * callback. StoreLabelProxy connects the designer to LabelDao, so each save, rename, delete and
 * import can be checked in the stored rows. Tool button states are refreshed after a delay, so the
 * enabled sets are polled rather than read at once. The tests cover edit mode, manage mode, export
 * and import, and a refused save.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Front.Tests.Common;
using Microsoft.Common;
using Microsoft.WinControls.Designers;
using Microsoft.WinControls.Designers.CacheDao;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.Common;
using WinModules.Common.AssistTool;
using WinModules.Common.MessageDialogs;
using WinModules.LabelBuilder.LabelManage;
using Xunit;

namespace Front.Tests.WinModules
{
    /// <summary>The back office's labels: two fields and the label store of the local cache database.</summary>
    class StoreLabelProxy : LabelProxyBase
    {
        /// <summary>
        /// Offers two fields, a text element and a barcode element with the BarCode present type;
        /// their display names become the field tree's nodes and the dropped elements' texts.
        /// </summary>
        public override SQLResult<List<FieldElementConfigData>> GetDesignerFields()
        {
            return new SQLResult<List<FieldElementConfigData>> { Data = new List<FieldElementConfigData> {
                new FieldElementConfigData { DisplayName = "品名", FieldName = "ItemName", DesignerType = DesignerElementType.TextElement },
                new FieldElementConfigData { DisplayName = "条码", FieldName = "ItemNo", DesignerType = DesignerElementType.BarcodeElement, PresentType = DesignerElementPresentType.BarCode } } };
        }
        public override SQLResult<LabelPresentData> GetPresent() { return new SQLResult<LabelPresentData> { Data = new LabelPresentData() }; }
        /// <summary>
        /// The query is ignored, so Select returns every stored label. The other methods pass
        /// straight to LabelDao and use the database named by CacheDb.DbFile.
        /// </summary>
        public override SQLResult<List<LabelData>> Select(LabelQuery _query) { return new LabelDao().SelectList(); }
        public override SQLResult<LabelData> Insert(LabelData _label) { return new LabelDao().Insert(_label); }
        public override SQLResult<LabelData> Update(LabelData _label) { return new LabelDao().Update(_label); }
        public override SQLResult<object> Delete(LabelQuery _query) { return new LabelDao().Delete(_query); }
    }

    public class LabelDesignerTests : IDisposable
    {
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "labels-" + Guid.NewGuid().ToString("N"));
        readonly Form m_main = new Form { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(0, 0, 1000, 760) };
        readonly ModalWatcher m_watcher = new ModalWatcher();
        FrmMain m_frm;

        public LabelDesignerTests()
        {
            Directory.CreateDirectory(m_dir);
            // Each test gets its own cache file, so stored labels never carry over between tests.
            CacheDb.DbFile = Path.Combine(m_dir, "cache.db");
            m_main.Show();
            // A visible form is assigned as the helper's MaskForm for the length of the test.
            UIAssistorEx.MaskForm = m_main;
        }

        public void Dispose()
        {
            if (m_frm != null)
            {
                m_frm.DialogResult = DialogResult.OK;
                m_frm.Dispose();
            }
            m_watcher.Dispose();
            m_main.Dispose();
            // DbFile is cleared and the directory deleted only after the designer and the host
            // form have been disposed.
            CacheDb.DbFile = null;
            Directory.Delete(m_dir, true);
        }

        /// <summary>The designer as the back office opens it.</summary>
        FrmMain Open(string _caller, LabelData _label, LabelProxyBase _proxy = null)
        {
            // Edit mode is the only caller that shows just the close button; without a proxy the
            // store-backed one is used. m_frm is kept so Dispose can close it.
            m_frm = new FrmMain { Caller = _caller, InitLabelData = _label, Proxy = _proxy ?? new StoreLabelProxy(), IsOnlyShowCloseButton = _caller == "edit" };
            m_frm.Show();
            // Runs the loop a while: the state refresh follows, and the watcher takes the window as seen.
            m_watcher.WaitFor(() => false, 300);
            // The paper is shown only when a label is passed in; manage mode with null starts with
            // an empty designer.
            Assert.Equal(_label != null, Designer.paper.Visible);
            return m_frm;
        }

        LabelDesigner Designer { get { return m_frm.labelEditor.designer; } }
        /// <summary>
        /// Private fields are read by reflection: the tool panel's toolbar holds Save, Add, Edit
        /// and the like, and the editor's toolbar holds the copy, align and size tools.
        /// </summary>
        ToolStrip Tools { get { return SelectDialogTests.Field<ToolStrip>(SelectDialogTests.Field<ToolPanel>(m_frm, "toolPanel"), "toolbar"); } }
        ToolStrip EditorTools { get { return SelectDialogTests.Field<ToolStrip>(m_frm.labelEditor, "toolbar"); } }
        /// <summary>
        /// Throws when the designer holds no label, as after a new label is discarded.
        /// </summary>
        List<DesignerElementConfig> Elements { get { return Designer.GetData().ElementList; } }

        /// <summary>The enabled tool panel buttons, once the debounced state refresh has run.</summary>
        void AssertEnabled(string[] _names)
        {
            // Collects visible, enabled, non-separator items by name in toolbar order, so the
            // expected array must list them in that order. The wait ends once they match or after
            // 1500; the assert then reports the actual list on failure.
            Func<string[]> enabled = () => Tools.Items.Cast<ToolStripItem>().Where(i => i.Visible && i.Enabled && !(i is ToolStripSeparator)).Select(i => i.Name).ToArray();
            m_watcher.WaitFor(() => enabled().SequenceEqual(_names), 1500);
            Assert.Equal(_names, enabled());
        }

        /// <summary>Drops a drag payload (a button whose Tag is the element) on the paper.</summary>
        void Drop(DesignerElementConfig _config, int _x, int _y)
        {
            // DragEventArgs carries screen coordinates, so the paper point is converted before the
            // protected OnDragDrop is called directly, with no real drag.
            Point at = Designer.paper.PointToScreen(new Point(_x, _y));
            DragEventArgs e = new DragEventArgs(new DataObject(new ToolStripButton { Tag = _config }), 0, at.X, at.Y, DragDropEffects.Copy, DragDropEffects.Copy);
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Designer.paper, new object[] { e });
        }

        /// <summary>The tool button's payload, as its mouse-down builds it.</summary>
        static DesignerElementConfig Tool(DesignerElementType _type)
        {
            // Every element kind except CurrentTime is auto-sized.
            return new DesignerElementConfig { ElementType = _type, AutoSize = _type != DesignerElementType.CurrentTime };
        }

        void Mouse(Control _ctl, string _event, int _x, int _y)
        {
            // Invokes the named protected handler, such as OnMouseDown, OnMouseMove or OnMouseUp,
            // with one left click at the given client point.
            typeof(Control).GetMethod(_event, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_ctl, new object[] { new MouseEventArgs(MouseButtons.Left, 1, _x, _y, 0) });
        }

        void Key(Keys _key)
        {
            Message msg = new Message();
            // An empty Message is passed; only the key data is given to the form's command key
            // handling.
            typeof(FrmMain).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_frm, new object[] { msg, _key });
        }

        /// <summary>Answers the name dialog with the name and every confirm with OK.</summary>
        void AnswerName(string _name)
        {
            m_watcher.OnForm = f =>
            {
                // Any confirm dialog, or any form without a txtName box, is closed with OK; only
                // the name dialog gets the text. With null, as before Delete, only confirmations
                // are expected.
                if (f is FrmConfirmDialog || f.Controls.Find("txtName", true).Length == 0)
                {
                    f.DialogResult = DialogResult.OK;
                    return;
                }
                f.Controls.Find("txtName", true)[0].Text = _name;
                f.DialogResult = DialogResult.OK;
            };
        }

        [Fact]
        public void J6_EditMode_DesignEveryElementKindAndConfirmReturnsTheStoredLabel()
        {
            Open("edit", new LabelData { IsNew = true, LabelName = "价签", PaperData = new PaperData() });
            // In edit mode only Confirm and Return are visible.
            Assert.Equal(new[] { "确定", "返回" }, Tools.Items.Cast<ToolStripItem>().Where(i => i.Visible && !(i is ToolStripSeparator)).Select(i => i.Text));

            Drop(Tool(DesignerElementType.Label), 10, 10);
            Drop(Tool(DesignerElementType.CurrentTime), 10, 40);
            Drop(Tool(DesignerElementType.Picture), 150, 10);
            // One payload per field node, placed 30 apart from y 70 under the fixed items, so 品名
            // lands at (10, 70) and 条码 at (10, 100).
            foreach (TreeNode node in SelectDialogTests.Field<FieldList>(m_frm, "fields").tree.Nodes)
            {
                FieldElementConfigData field = (FieldElementConfigData)node.Tag;
                Drop(new DesignerElementConfig { ElementType = field.DesignerType, PresentType = field.PresentType, Text = field.DisplayName, FieldName = field.FieldName, AutoSize = true }, 10, 70 + 30 * node.Index);
            }
            // Fixed text gets its default text, time and picture have none, and field elements
            // take the field's display name.
            Assert.Equal(new[] { "固定文本", null, null, "品名", "条码" }, Elements.Select(c => c.Text));
            Assert.True(Designer.IsModify);
            AssertEnabled(new[] { "tbbSave" });

            // The grid edits the selected element; a changed text resizes it.
            Mouse(Designer.paper.Controls[4], "OnMouseDown", 2, 2);
            Mouse(Designer.paper.Controls[4], "OnMouseUp", 2, 2);
            PropertyGrid grid = SelectDialogTests.Field<global::WinModules.LabelBuilder.LabelManage.PropertyEditor>(m_frm, "propertyEditor").editor.property;
            Assert.True(m_watcher.WaitFor(() => grid.SelectedObject is DesignerElementConfig && ((DesignerElementConfig)grid.SelectedObject).Text == "固定文本"));
            int width = Elements[0].Width;
            // The text is set through its property descriptor, and the editor's PropertyChanged
            // handler is then called by hand, as the grid would call it on a user edit.
            TypeDescriptor(grid.SelectedObject, "Text", "本店特价商品");
            SelectDialogTests.Field<global::WinModules.LabelBuilder.LabelManage.PropertyEditor>(m_frm, "propertyEditor").editor.PropertyChanged(grid, EventArgs.Empty);
            Assert.True(Elements[0].Width > width);

            // Arrows move, Ctrl+arrows resize the selection.
            Key(Keys.Right);
            Key(Keys.Down);
            Key(Keys.Control | Keys.Right);
            Assert.Equal(new[] { 11, 11 }, new[] { Elements[0].X, Elements[0].Y });
            Assert.False(Elements[0].AutoSize);

            // A rubber band over the left column selects its four elements; align right, same width.
            Mouse(Designer.paper, "OnMouseDown", 5, 5);
            Mouse(Designer.paper, "OnMouseMove", 100, 140);
            Mouse(Designer.paper, "OnMouseUp", 100, 140);
            Assert.Equal(4, Designer.GetSelectedElements().Count);
            SelectDialogTests.ClickItem(EditorTools, "tbbAdjustWidth");
            SelectDialogTests.ClickItem(EditorTools, "tbbAlignRight");
            Assert.Single(Elements.Where(c => c.X < 100).Select(c => c.X + c.Width).Distinct());

            // Copy and paste add four copies, making 9 elements; delete then removes four, back to
            // 5.
            SelectDialogTests.ClickItem(EditorTools, "tbbCopy");
            SelectDialogTests.ClickItem(EditorTools, "tbbPaste");
            Assert.Equal(9, Elements.Count);
            SelectDialogTests.ClickItem(EditorTools, "tbbDelete");
            Assert.Equal(5, Elements.Count);

            string picture = Path.Combine(m_dir, "bg.png");
            using (Bitmap bmp = new Bitmap(20, 10))
                bmp.Save(picture);
            // The stored label keeps the background file as the Base64 of its bytes, as the later
            // check on the stored row shows.
            Designer.SetBackgroundImage(picture);
            Assert.NotNull(Designer.paper.BackgroundImage);

            SelectDialogTests.ClickItem(Tools, "tbbSave");
            Assert.Equal(DialogResult.OK, m_frm.DialogResult);
            LabelData result = m_frm.Result;
            Assert.False(result.IsNew);
            // Save in edit mode closes with OK, marks the result as no longer new and writes it
            // through the proxy, so the row can be read back by its id.
            LabelData stored = new LabelDao().SelectById(new LabelQuery { LabelId = result.LabelId }).Data;
            Assert.Equal("价签", stored.LabelName);
            Assert.Equal(Convert.ToBase64String(File.ReadAllBytes(picture)), stored.PaperData.BackgroundImage);
            Assert.Equal(new[] { "本店特价商品", null, null, "品名", "条码" }, stored.PaperData.ElementList.Select(c => c.Text));
            Assert.Equal(DesignerElementPresentType.BarCode, stored.PaperData.ElementList[4].PresentType);
        }

        [Fact]
        public void J7_ManageLabels_NewDiscardSaveRenameDeleteExit()
        {
            Open("manage", null);
            AssertEnabled(new[] { "tbbAdd", "tbbImport", "tbbExit" });
            // The handler must be set before Add, whose name dialog is answered during the click.
            AnswerName("冷藏价签");
            SelectDialogTests.ClickItem(Tools, "tbbAdd");
            // A new label: only Save and Discard (and Export of the canvas) are enabled.
            AssertEnabled(new[] { "tbbExport", "tbbSave", "tbbReject" });
            SelectDialogTests.ClickItem(Tools, "tbbReject");
            // Discarding a new label leaves the designer empty and stores nothing.
            Assert.Null(Designer.GetData());
            Assert.Empty(new LabelDao().SelectList().Data);

            SelectDialogTests.ClickItem(Tools, "tbbAdd");
            Drop(Tool(DesignerElementType.Label), 10, 10);
            SelectDialogTests.ClickItem(Tools, "tbbSave");
            // The stored name is the one typed; Edit and Delete become available once a saved
            // label is shown.
            Assert.Equal(new[] { "冷藏价签" }, new LabelDao().SelectList().Data.Select(l => l.LabelName));
            AssertEnabled(new[] { "tbbAdd", "tbbEdit", "tbbDelete", "tbbExport", "tbbImport", "tbbExit" });

            // Discarding changes of a stored label restores it as stored.
            Drop(Tool(DesignerElementType.Picture), 50, 50);
            AssertEnabled(new[] { "tbbExport", "tbbSave", "tbbReject" });
            SelectDialogTests.ClickItem(Tools, "tbbReject");
            Assert.Single(Elements);

            AnswerName("常温价签");
            // Edit reopens the name dialog, and the rename updates the single stored row instead
            // of adding another.
            SelectDialogTests.ClickItem(Tools, "tbbEdit");
            Assert.Equal(new[] { "常温价签" }, new LabelDao().SelectList().Data.Select(l => l.LabelName));

            // Closing with changes asks first; cancelled, the window stays.
            Drop(Tool(DesignerElementType.Label), 80, 80);
            // The confirm shown on close is cancelled; the window must stay visible and
            // undisposed, and the extra drop is then discarded.
            m_watcher.OnForm = f => f.DialogResult = DialogResult.Cancel;
            m_frm.Close();
            Assert.True(m_watcher.WaitFor(() => m_frm.Visible));
            Assert.False(m_frm.IsDisposed);
            SelectDialogTests.ClickItem(Tools, "tbbReject");

            // Delete only asks for confirmation; the row goes and the panel holds no current
            // label. Exit afterwards ends with Cancel.
            AnswerName(null);
            SelectDialogTests.ClickItem(Tools, "tbbDelete");
            Assert.Empty(new LabelDao().SelectList().Data);
            Assert.Null(SelectDialogTests.Field<ToolPanel>(m_frm, "toolPanel").CurrentLabel);
            SelectDialogTests.ClickItem(Tools, "tbbExit");
            Assert.Equal(DialogResult.Cancel, m_frm.DialogResult);
        }

        [Theory]
        [InlineData("label", "label.txt")]
        // A name with more dots keeps them; only its last extension gives way to ".txt".
        [InlineData("label.v1.txt", "label.v1.txt")]
        public void J8_ExportToATxtJsonFileAndImportAsANewUnsavedLabel(string typed, string written)
        {
            // Inserted directly through LabelDao and then shown in the manager, so Export has a
            // stored label to write.
            LabelData label = new LabelData { LabelName = "出口", PaperData = new PaperData { mmWidth = 50 } };
            label.PaperData.ElementList.Add(new DesignerElementConfig { ElementType = DesignerElementType.Label, Text = "导出", X = 5, Y = 6 });
            new LabelDao().Insert(label);
            Open("manage", null);
            SelectDialogTests.Field<ToolPanel>(m_frm, "toolPanel").manager.ShowLabel(label);
            string file = Path.Combine(m_dir, typed);
            // The file dialogs get the name typed in and confirmed.
            m_watcher.OnForm = f =>
            {
                // The handler serves both the save dialog and the open dialog: it fills the
                // editable combo box with file and presses the accept button. file is captured, so
                // once it is set to the written name the import dialog opens that file.
                ComboBox name = AllControls(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                name.Text = file;
                f.AcceptButton.PerformClick();
            };
            SelectDialogTests.ClickItem(Tools, "tbbExport");
            file = Path.Combine(m_dir, written);
            // The export is JSON text, read back here with Newtonsoft.Json.
            LabelData exported = Newtonsoft.Json.JsonConvert.DeserializeObject<LabelData>(File.ReadAllText(file));
            Assert.Equal(new object[] { "出口", 50.0, "导出", 5 }, new object[] { exported.LabelName, exported.PaperData.mmWidth, exported.PaperData.ElementList[0].Text, exported.PaperData.ElementList[0].X });

            SelectDialogTests.ClickItem(Tools, "tbbImport");
            LabelData current = SelectDialogTests.Field<ToolPanel>(m_frm, "toolPanel").CurrentLabel;
            // The imported label is new and unsaved; saving it adds a second row next to the
            // inserted one.
            Assert.True(current.IsNew);
            Assert.Equal("导出", Elements[0].Text);
            AssertEnabled(new[] { "tbbExport", "tbbSave", "tbbReject" });
            SelectDialogTests.ClickItem(Tools, "tbbSave");
            Assert.Equal(2, new LabelDao().SelectList().Data.Count);
        }

        class RefusingProxy : StoreLabelProxy
        {
            /// <summary>
            /// Insert returns an error key and message instead of storing the label.
            /// </summary>
            public override SQLResult<LabelData> Insert(LabelData _label) { return new SQLResult<LabelData> { ErrKey = "DbError", ErrMessage = "磁盘已满" }; }
        }

        [Fact]
        public void EditMode_StoreRefusesTheSave_ErrorShownAndTheDesignerStaysOpen()
        {
            Open("edit", new LabelData { IsNew = true, LabelName = "价签", PaperData = new PaperData() }, new RefusingProxy());
            SelectDialogTests.ClickItem(Tools, "tbbSave");
            // The message box joins the fixed error text with the store's message; the designer
            // stays open with no dialog result, the label still new and Save still enabled.
            Assert.Equal(new[] { "系统运行出错!\r\n详细：磁盘已满" }, m_watcher.Messages);
            Assert.Equal(DialogResult.None, m_frm.DialogResult);
            Assert.True(m_frm.Result.IsNew);
            AssertEnabled(new[] { "tbbSave" });
        }

        static IEnumerable<Control> AllControls(Control _root)
        {
            // Depth-first, each parent before its children, over the whole control tree.
            foreach (Control c in _root.Controls)
            {
                yield return c;
                foreach (Control d in AllControls(c))
                    yield return d;
            }
        }

        static void TypeDescriptor(object _obj, string _property, object _value)
        {
            // Writes the property through its descriptor, the way a PropertyGrid sets a value.
            System.ComponentModel.TypeDescriptor.GetProperties(_obj)[_property].SetValue(_obj, _value);
        }
    }
}
