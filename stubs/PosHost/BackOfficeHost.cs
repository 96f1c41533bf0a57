// Stand-in for the back office that hosts 004 (WinModules): its main window is the mask form of the
// module's prompts and dialogs, and it hands the select dialogs a concrete ImportSourceProxyBase over
// a small data file of orders and goods (backoffice-data.json beside PosHost.exe). Prints Result.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.Common.ShareModel;
using Microsoft.WinControls.Composite.BaseBlock;
using Microsoft.WinControls.Composite.Common;
using Microsoft.WinControls.Default.DataGrid;
using Newtonsoft.Json;
using WinModules.Common.AssistTool;
using WinModules.Common.SelectDialogs.Base;
using WinModules.Common.SelectDialogs.Default;
using WinModules.Common.SelectDialogs.Order;
using WinModules.LabelBuilder.AppFace.Child.Grid;
using WinModules.LabelBuilder.AppFace.Child.ImportSource;

namespace PosHost
{
    static class BackOfficeHost
    {
        const string Usage = "usage: PosHost backoffice order|records [data.json]\n" +
                             "       PosHost backoffice prompt|confirm|yesno <prompt> [note]\n" +
                             "       PosHost backoffice error <errKey> <errMessage>\n" +
                             "       PosHost backoffice label [manage|edit] [labelId] [cache.db]\n" +
                             "       PosHost backoffice print [data.json] [cache.db]";

        public static int Run(string[] a)
        {
            if (a.Length < 1)
            {
                Console.Error.WriteLine(Usage);
                return 64;
            }
            Form main = new Form();
            main.Text = "后台管理";
            main.StartPosition = FormStartPosition.Manual;
            main.Bounds = new System.Drawing.Rectangle(0, 0, 1100, 820);
            main.Controls.Add(new Label { Text = "后台管理（宿主）：" + string.Join(" ", a), Dock = DockStyle.Top, Height = 30 });
            UIAssistorEx.MaskForm = main;
            int rc = 64;
            main.Shown += delegate
            {
                main.BeginInvoke(new Action(delegate
                {
                    try
                    {
                        rc = RunJob(a);
                    }
                    finally
                    {
                        main.Close();
                    }
                }));
            };
            Application.Run(main);
            return rc;
        }

        static int RunJob(string[] a)
        {
            string arg1 = a.Length > 1 ? a[1] : "";
            string arg2 = a.Length > 2 ? a[2] : "";
            DialogResult result;
            switch (a[0])
            {
                case "order":
                case "records":
                    FrmSelectBase frm = a[0] == "order" ? (FrmSelectBase)new FrmSelectOrder() : new FrmSelectNavigator();
                    frm.Proxy = new BackOfficeSource(BackOfficeData.Load(arg1 != "" ? arg1 : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "backoffice-data.json")));
                    frm.RequestData = a[0] == "order" ? BackOfficeSource.Orders : BackOfficeSource.Goods;
                    result = UIAssistorEx.ShowMaskFlatDialog(frm, true);
                    Console.WriteLine("Result={0}", result);
                    if (result == DialogResult.OK)
                        foreach (object row in (IEnumerable<object>)frm.Result)
                            Console.WriteLine(JsonConvert.SerializeObject(row));
                    break;
                case "prompt":
                    result = UIAssistorEx.ShowPrompt(arg1, arg2);
                    Console.WriteLine("Result={0}", result);
                    break;
                case "confirm":
                    result = UIAssistorEx.ShowConfirm(arg1, arg2);
                    Console.WriteLine("Result={0}", result);
                    break;
                case "yesno":
                    result = UIAssistorEx.ShowYesNoWidthOffset(arg1, arg2);
                    Console.WriteLine("Result={0}", result);
                    break;
                case "label":
                    return BackOfficeLabel.Run(arg1, arg2, a.Length > 3 ? a[3] : "");
                case "print":
                    return BackOfficePrint.Run(arg1, arg2);
                case "error":
                    UIAssistorEx.ShowError(new SQLResult<object> { ErrKey = arg1, ErrMessage = arg2 });
                    Console.WriteLine("Result=Shown");
                    return 0;
                default:
                    Console.Error.WriteLine(Usage);
                    return 64;
            }
            return result == DialogResult.OK ? 0 : 1;
        }
    }

    public class GoodsRow
    {
        public string ItemNo { get; set; }
        public string ItemName { get; set; }
        public string Category { get; set; }
        public string Brand { get; set; }
        public string Unit { get; set; }
        public decimal Price { get; set; }
    }

    public class OrderLine
    {
        public string ItemNo { get; set; }
        public int Qty { get; set; }
    }

    public class OrderRow
    {
        public string OrderNo { get; set; }
        public string OrderDate { get; set; }
        public string Supplier { get; set; }
        public List<OrderLine> Items { get; set; }
        [JsonIgnore]
        public int ItemCount { get; set; }
        [JsonIgnore]
        public decimal Amount { get; set; }
    }

    /// <summary>
    /// A row of the chosen order, with its goods' details, ready to import.
    /// </summary>
    public class ImportRow
    {
        public string OrderNo { get; set; }
        public string ItemNo { get; set; }
        public string ItemName { get; set; }
        public string Unit { get; set; }
        public decimal Price { get; set; }
        public int Qty { get; set; }
    }

    public class BackOfficeData
    {
        public List<OrderRow> Orders { get; set; }
        public List<GoodsRow> Goods { get; set; }

        public static BackOfficeData Load(string _file)
        {
            BackOfficeData data = JsonConvert.DeserializeObject<BackOfficeData>(File.ReadAllText(_file));
            foreach (OrderRow order in data.Orders)
            {
                order.ItemCount = order.Items.Count;
                order.Amount = order.Items.Sum(x => x.Qty * data.Goods.First(g => g.ItemNo == x.ItemNo).Price);
            }
            return data;
        }
    }

    /// <summary>
    /// The back office's import source: orders (searched by order number) and goods (filtered by
    /// the navigator's category and brand), paged 1-based.
    /// </summary>
    public class BackOfficeSource : ImportSourceProxyBase
    {
        public const string Orders = "orders";
        public const string Goods = "goods";
        private readonly BackOfficeData m_data;

        public BackOfficeSource(BackOfficeData _data)
        {
            m_data = _data;
        }

        static GridColumnStyle Column(string _field, string _header, int _width, string _format = null)
        {
            return new GridColumnStyle { FieldName = _field, HeaderText = _header, Width = _width, ReadOnly = true, Format = _format };
        }

        public override SQLResult<object> GetPresent(LabelBuilderGridStyleType _type, object _requestData)
        {
            GridPresentData present = new GridPresentData();
            if (_type == LabelBuilderGridStyleType.Import_Order)
            {
                present.DataObjectType = typeof(OrderRow);
                present.PrimaryKeyField = "OrderNo";
                present.Columns.AddRange(new[] { Column("OrderNo", "单号", 180), Column("OrderDate", "日期", 120),
                    Column("Supplier", "供应商", 0), Column("ItemCount", "品种数", 90), Column("Amount", "金额", 110, "0.00") });
            }
            else
            {
                present.DataObjectType = typeof(GoodsRow);
                present.PrimaryKeyField = "ItemNo";
                present.Columns.AddRange(new[] { Column("ItemNo", "货号", 110), Column("ItemName", "品名", 0),
                    Column("Category", "类别", 80), Column("Brand", "品牌", 90), Column("Unit", "单位", 50), Column("Price", "售价", 70, "0.00") });
            }
            return new SQLResult<object> { Data = present };
        }

        public override SQLResult<List<NavigatorBlockData>> SelectNavigateSources(object _requestData)
        {
            List<NavigatorBlockData> blocks = new List<NavigatorBlockData>();
            blocks.Add(Block("类别", "Category", m_data.Goods.Select(x => x.Category)));
            blocks.Add(Block("品牌", "Brand", m_data.Goods.Select(x => x.Brand)));
            return new SQLResult<List<NavigatorBlockData>> { Data = blocks };
        }

        static NavigatorBlockData Block(string _title, string _field, IEnumerable<string> _values)
        {
            NavigatorBlockData block = new NavigatorBlockData();
            block.Config = new BlockConfig { Title = _title, FieldName = _field, DisplayMember = "Text", ValueMember = "Value" };
            block.Data = _values.Distinct().Select(x => new ComItemData { Text = x, Value = x }).ToList();
            return block;
        }

        public override PaginationResult<List<object>> SelectPage(ImportSourceQuery _query, int _pageIndex, int _pageSize, bool _isCount)
        {
            IEnumerable<object> rows = Equals(_query.SoruceData, Orders) ? m_data.Orders.Cast<object>() : m_data.Goods.Cast<object>();
            foreach (FilterFieldData filter in _query.FilterList)
            {
                string value = Convert.ToString(filter.FieldValue);
                if (string.IsNullOrEmpty(value))
                    continue;
                string field = filter.FieldName;
                // The order number is searched as a part; navigator choices must match whole.
                if (field == "OrderNo")
                    rows = rows.Where(x => (Entity.GetValue<string>(x, field) ?? "").IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0);
                else
                    rows = rows.Where(x => Entity.GetValue<string>(x, field) == value);
            }
            List<object> all = rows.ToList();
            int pageSize = _pageSize > 0 ? _pageSize : Math.Max(1, all.Count);
            int pageCount = (all.Count + pageSize - 1) / pageSize;
            int pageIndex = Math.Max(1, Math.Min(_pageIndex, Math.Max(1, pageCount)));
            PaginationResult<List<object>> result = new PaginationResult<List<object>>();
            result.Data = all.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            result.PageIndex = pageIndex;
            result.PageSize = pageSize;
            result.TotalCount = _isCount ? all.Count : 0;
            return result;
        }

        public override SQLResult<List<object>> SelectReturnResult(ImportSourceQuery _query)
        {
            OrderRow order = _query.Tag as OrderRow;
            if (order == null)
                return new SQLResult<List<object>> { ErrKey = "validate", ErrMessage = "没有选择单据" };
            List<object> rows = order.Items.Select(x =>
            {
                GoodsRow goods = m_data.Goods.First(g => g.ItemNo == x.ItemNo);
                return (object)new ImportRow { OrderNo = order.OrderNo, ItemNo = goods.ItemNo, ItemName = goods.ItemName, Unit = goods.Unit, Price = goods.Price, Qty = x.Qty };
            }).ToList();
            return new SQLResult<List<object>> { Data = rows };
        }
    }
}
