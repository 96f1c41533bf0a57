/*
 * Drives FrmSelectOrder and FrmSelectNavigator against MemorySource, an in-memory
 * ImportSourceProxyBase with 30 orders and 55 goods. The dialogs ask the source for the grid
 * layout, the navigator blocks, pages of rows filtered by FilterList, and, for a chosen order, the
 * lines to return. The tests use reflection to reach private fields and protected event methods,
 * so they can click buttons, toolbar items and navigator items as a user would. They then check
 * paging, filtering, the chosen rows, the footer text and DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Front.Tests.Common;
using Microsoft.Common;
using Microsoft.Common.ShareModel;
using Microsoft.WinControls;
using Microsoft.WinControls.Composite.BaseBlock;
using Microsoft.WinControls.Composite.Common;
using Microsoft.WinControls.Composite.RichSelect;
using Microsoft.WinControls.Default.DataGrid;
using WinModules.Common.SelectDialogs.Default;
using WinModules.Common.SelectDialogs.Order;
using WinModules.LabelBuilder.AppFace.Child.Grid;
using WinModules.LabelBuilder.AppFace.Child.ImportSource;
using Xunit;

namespace Front.Tests.WinModules
{
    public class Goods
    {
        public string ItemNo { get; set; }
        public string Category { get; set; }
    }

    public class Order
    {
        public string OrderNo { get; set; }
        public int Lines { get; set; }
    }

    /// <summary>Orders and goods in memory, as a back office hands them to the dialogs.</summary>
    class MemorySource : ImportSourceProxyBase
    {
        /// <summary>
        /// Order numbers run from PO1001 to PO1030, and Lines = i % 4 + 1 cycles 2, 3, 4, 1. PO1022
        /// (i = 22) therefore has 3 lines, which J10 expects back.
        /// </summary>
        public readonly List<Order> Orders = Enumerable.Range(1, 30).Select(i => new Order { OrderNo = "PO" + (1000 + i), Lines = i % 4 + 1 }).ToList();
        /// <summary>
        /// Item numbers run from G001 to G055. Every fifth item (G005, G010, … G055) is 粮油, so 11
        /// of the 55 are in that category and 44 are 饮料.
        /// </summary>
        public readonly List<Goods> Goods = Enumerable.Range(1, 55).Select(i => new Goods { ItemNo = "G" + i.ToString("000"), Category = i % 5 == 0 ? "粮油" : "饮料" }).ToList();

        public override SQLResult<object> GetPresent(LabelBuilderGridStyleType _type, object _requestData)
        {
            GridPresentData p = new GridPresentData();
            // Order requests are keyed by OrderNo and all other requests by ItemNo; the only
            // column shows that key.
            p.PrimaryKeyField = _type == LabelBuilderGridStyleType.Import_Order ? "OrderNo" : "ItemNo";
            p.Columns.Add(new GridColumnStyle { FieldName = p.PrimaryKeyField, HeaderText = "号", Width = 100 });
            return new SQLResult<object> { Data = p };
        }

        public override SQLResult<List<NavigatorBlockData>> SelectNavigateSources(object _requestData)
        {
            NavigatorBlockData block = new NavigatorBlockData();
            // This single block's FieldName Category becomes the filter field. Its items come in
            // the order 饮料, 粮油, so 粮油 is the second item, which J11 clicks.
            block.Config = new BlockConfig { Title = "类别", FieldName = "Category", DisplayMember = "Text", ValueMember = "Value" };
            block.Data = new[] { "饮料", "粮油" }.Select(x => new ComItemData { Text = x, Value = x }).ToList();
            return new SQLResult<List<NavigatorBlockData>> { Data = new List<NavigatorBlockData> { block } };
        }

        public override PaginationResult<List<object>> SelectPage(ImportSourceQuery _query, int _pageIndex, int _pageSize, bool _isCount)
        {
            // The dialog's RequestData arrives as SoruceData: "orders" selects the orders, and any
            // other value selects the goods.
            IEnumerable<object> rows = "orders".Equals(_query.SoruceData) ? Orders.Cast<object>() : Goods.Cast<object>();
            // Filters with a null, empty or non-string value are skipped. Each remaining filter
            // narrows the rows by a substring match on its field, so several filters combine as an
            // AND.
            foreach (FilterFieldData f in _query.FilterList.Where(x => !string.IsNullOrEmpty(x.FieldValue as string)))
                rows = rows.Where(x => Entity.GetValue<string>(x, f.FieldName).Contains((string)f.FieldValue)).ToList();
            List<object> all = rows.ToList();
            // Pages are 1-based. For example, 55 goods with a page size of 50 give 50 rows on page
            // 1 and 5 on page 2. TotalCount is the filtered count, so after the 粮油 filter it is
            // 11.
            return new PaginationResult<List<object>> { Data = all.Skip((_pageIndex - 1) * _pageSize).Take(_pageSize).ToList(), PageIndex = _pageIndex, PageSize = _pageSize, TotalCount = all.Count };
        }

        public override SQLResult<List<object>> SelectReturnResult(ImportSourceQuery _query)
        {
            // The dialog passes the chosen order in Tag. The result holds one string per line,
            // from OrderNo/1 to OrderNo/Lines, e.g. PO1022/1 to PO1022/3.
            Order order = (Order)_query.Tag;
            return new SQLResult<List<object>> { Data = Enumerable.Range(1, order.Lines).Select(i => (object)(order.OrderNo + "/" + i)).ToList() };
        }
    }

    public class SelectDialogTests
    {
        /// <summary>
        /// Looks up a public or non-public instance field on the object's runtime type. A name that
        /// does not exist makes GetField return null, and the call then fails with
        /// NullReferenceException.
        /// </summary>
        internal static T Field<T>(object _obj, string _name)
        {
            return (T)_obj.GetType().GetField(_name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(_obj);
        }

        /// <summary>A click on a toolbar item, as the toolbar reports it to the dialog.</summary>
        internal static void ClickItem(ToolStrip _toolbar, string _name)
        {
            // OnItemClicked is protected, so it is invoked by reflection to raise ItemClicked as a
            // real click would. J10 relies on this to send a click to a disabled Confirm item and
            // still get the dialog's warning.
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(_toolbar, new object[] { new ToolStripItemClickedEventArgs(_toolbar.Items[_name]) });
        }

        static void Click(Control _ctl)
        {
            // Raises Click through the protected OnClick, for controls such as navigator items
            // that have no public PerformClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_ctl, new object[] { EventArgs.Empty });
        }

        static Control Find(Control _root, string _name)
        {
            // Searches all descendants; First throws if no control has that name.
            return _root.Controls.Find(_name, true).First();
        }

        [Fact]
        public void J10_SelectOrder_SearchPageConfirmBackAndNoHit()
        {
            MemorySource source = new MemorySource();
            using (ModalWatcher watcher = new ModalWatcher())
            using (FrmSelectOrder frm = new FrmSelectOrder { Proxy = source, RequestData = "orders" })
            {
                frm.Show();
                DataGridViewEx dg = frm.dg;
                PageBar pageBar = Field<PageBar>(frm, "pageBar");
                ToolStrip toolbar = Field<ToolStrip>(frm, "toolbar");
                // Rows load after Show, so the test waits for the first page before measuring the
                // grid.
                Assert.True(watcher.WaitFor(() => dg.Rows.Count > 0));
                // The test expects the page size to equal the number of rows that fit below the
                // header. For example, a 300-pixel grid with a 23-pixel header and 22-pixel rows
                // gives 277 / 22 = 12 rows.
                int pageSize = (dg.Height - dg.ColumnHeadersHeight) / dg.RowTemplate.Height;
                Assert.Equal(Math.Min(pageSize, 30), dg.Rows.Count);
                Assert.True(pageBar.Enabled);

                Field<Button>(pageBar, "btnNext").PerformClick();
                Assert.Equal(2, pageBar.PageIndex);
                // Page 2 starts at order 1001 + pageSize; with 12 rows per page that is PO1013.
                Assert.Equal("PO" + (1001 + pageSize), ((Order)dg.Rows[0].DataBoundItem).OrderNo);

                // A search starts again at the first page.
                Field<Control>(frm, "txtSearch").Text = "102";
                Field<Button>(frm, "btnSearch").PerformClick();
                Assert.Equal(1, pageBar.PageIndex);
                // "102" matches PO1020 to PO1029 as a substring. Expecting all ten on page 1
                // assumes at least ten rows fit.
                Assert.Equal(new[] { "PO1020", "PO1021", "PO1022", "PO1023", "PO1024", "PO1025", "PO1026", "PO1027", "PO1028", "PO1029" },
                    dg.Rows.Cast<DataGridViewRow>().Select(r => ((Order)r.DataBoundItem).OrderNo));

                // Row 2 is PO1022, whose 3 lines come back as the result.
                dg.CurrentCell = dg.Rows[2].Cells[0];
                ClickItem(toolbar, "tbbConfirm");
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal(new object[] { "PO1022/1", "PO1022/2", "PO1022/3" }, (List<object>)frm.Result);

                Field<Control>(frm, "txtSearch").Text = "XYZ";
                Field<Button>(frm, "btnSearch").PerformClick();
                Assert.Equal(0, dg.Rows.Count);
                Assert.False(toolbar.Items["tbbConfirm"].Enabled);
                // The earlier confirm left DialogResult at OK on the still-open form. Resetting it
                // lets the next check show that confirming with no rows leaves it None.
                frm.DialogResult = DialogResult.None;
                ClickItem(toolbar, "tbbConfirm");
                // No message was raised earlier in this test, so the empty-selection warning is
                // the only entry.
                Assert.Equal(new[] { "没选择任何数据！" }, watcher.Messages);
                Assert.Equal(DialogResult.None, frm.DialogResult);

                ClickItem(toolbar, "tbbExit");
                Assert.Equal(DialogResult.Cancel, frm.DialogResult);
            }
        }

        [Fact]
        public void J11_SelectRecords_FilterPageMoveClearConfirm()
        {
            MemorySource source = new MemorySource();
            using (ModalWatcher watcher = new ModalWatcher())
            using (FrmSelectNavigator frm = new FrmSelectNavigator { Proxy = source, RequestData = "goods" })
            {
                frm.Show();
                RichSelect rich = Field<RichSelect>(frm, "rich");
                ToolStrip toolbar = Field<ToolStrip>(frm, "toolbar");
                Label footer = Field<Label>(frm, "lblFooter");
                DataGridViewEx list = rich.List.Grid;
                Assert.True(watcher.WaitFor(() => list.Rows.Count > 0));
                // 50 of the 55 goods fit on page 1, which leaves 5 for page 2.
                Assert.Equal(50, list.Rows.Count);
                Assert.False(toolbar.Items["tbbConfirm"].Enabled);

                // Confirm needs at least one chosen row.
                ClickItem(toolbar, "tbbConfirm");
                Assert.Equal(new[] { "没选择任何数据！" }, watcher.Messages);
                Assert.Equal(DialogResult.None, frm.DialogResult);

                Field<Button>(rich.List.PageBar, "btnNext").PerformClick();
                Assert.Equal(5, list.Rows.Count);

                // The "粮油" block item filters the list and starts at page 1; the footer shows the filter in red.
                Click(Find(rich.Navigator, "item0_1"));
                Assert.Equal(1, rich.List.PageBar.PageIndex);
                // All 11 粮油 goods fit on one page.
                Assert.Equal(11, list.Rows.Count);
                Assert.All(list.Rows.Cast<DataGridViewRow>(), r => Assert.Equal("粮油", ((Goods)r.DataBoundItem).Category));
                Assert.Equal("筛选条件：类别：粮油", footer.Text);
                Assert.Equal(Color.Red, footer.ForeColor);
                Assert.True(toolbar.Items["tbbClearFilter"].Enabled);

                // Double-click moves the selected rows (several with ctrl/shift); a row already chosen is not added twice.
                list.ClearSelection();
                list.Rows[0].Selected = true;
                // OnCellDoubleClick is protected and is invoked by reflection. With only row 0
                // selected, this double-click moves G005.
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new DataGridViewCellEventArgs(0, 0) });
                // Row 0 stays selected, so the second double-click offers G005 again along with
                // G010 and G015. The checked list still holds G005 only once.
                list.Rows[1].Selected = list.Rows[2].Selected = true;
                typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new DataGridViewCellEventArgs(0, 2) });
                Assert.Equal(new[] { "G005", "G010", "G015" }, ((List<object>)rich.CheckedList.GetData()).Select(x => ((Goods)x).ItemNo));
                Assert.True(toolbar.Items["tbbConfirm"].Enabled);

                ClickItem(toolbar, "tbbClearFilter");
                // Clearing the filter reloads page 1 of all 55 goods. The checked list keeps its
                // three rows, which Confirm then returns.
                Assert.Equal(50, list.Rows.Count);
                Assert.Equal(55, rich.List.PageBar.TotalCount);
                Assert.StartsWith("操作说明", footer.Text);
                Assert.False(toolbar.Items["tbbClearFilter"].Enabled);

                ClickItem(toolbar, "tbbConfirm");
                Assert.Equal(DialogResult.OK, frm.DialogResult);
                Assert.Equal(3, ((List<object>)frm.Result).Count);
            }
        }
    }
}
