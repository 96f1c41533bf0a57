// Back-office stand-in, print job: opens the module's page FrmIndex as the back office does, with
// concrete print-set and print-item proxies over a small store (the goods and print sets of
// backoffice-data.json, kept in memory while it runs), the order import source and the label
// proxy of the local cache database; the print window opens from the page. Prints the sets at the end.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.AppFace.Environment;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Designers.CacheDao;
using Newtonsoft.Json;
using WinModules.Common.AssistTool;
using WinModules.LabelBuilder.AppFace.Child.CollectItem;
using WinModules.LabelBuilder.AppFace.Child.CollectSet;
using WinModules.LabelBuilder.AppFace.Child.Grid;
using WinModules.LabelBuilder.Index;

namespace PosHost
{
    public static class BackOfficePrint
    {
        /// <summary>
        /// print [data.json] [cache.db]
        /// </summary>
        public static int Run(string _dataFile, string _dbFile)
        {
            if (_dbFile != "")
                CacheDb.DbFile = _dbFile;
            FrmIndex frm = CreateIndex(_dataFile != "" ? _dataFile : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "backoffice-data.json"));
            DialogResult result = UIAssistorEx.ShowMaskFlatDialog(frm, true);
            Console.WriteLine("Result={0}", result);
            foreach (PrintSetRow set in ((BackOfficePrintSetProxy)frm.Config.PrintSetProxy).Store.Sets)
                Console.WriteLine("{0}: {1}", set.SetName, string.Join(" ", set.Items.Select(x => x.ItemNo + "×" + x.PrintCount)));
            return 0;
        }

        /// <summary>
        /// The page as the back office opens it: logged in to tenant 1, branch 1, with its proxies.
        /// </summary>
        public static FrmIndex CreateIndex(string _dataFile)
        {
            AppCache.LoginData = new LoginData { TenantId = 1, BranchId = 1 };
            BackOfficeData data = BackOfficeData.Load(_dataFile);
            PrintStore store = new PrintStore(data, JsonConvert.DeserializeObject<PrintStore>(File.ReadAllText(_dataFile)).Sets);
            FrmIndex frm = new FrmIndex();
            frm.Config.PrintSetProxy = new BackOfficePrintSetProxy { Store = store };
            frm.Config.PrintItemProxy = new BackOfficePrintItemProxy { Store = store };
            frm.Config.ImportSourceProxy = new BackOfficeSource(data);
            frm.Config.ImportRequestData = BackOfficeSource.Orders;
            frm.Config.LabelProxy = new BackOfficeLabelProxy();
            return frm;
        }
    }

    /// <summary>
    /// A row of a print set: one goods item and how many labels it gets.
    /// </summary>
    public class PrintItemRow
    {
        public bool IsChecked { get; set; }
        public long SetId { get; set; }
        public string ItemNo { get; set; }
        public string ItemName { get; set; }
        public string Unit { get; set; }
        public string Category { get; set; }
        public string Brand { get; set; }
        public decimal Price { get; set; }
        public int PrintCount { get; set; } = 1;
    }

    public class PrintSetRow : PrintSetData
    {
        public List<PrintItemRow> Items { get; set; }
    }

    /// <summary>
    /// The back office's print sets (from "PrintSets" of the data file, rows naming their goods by
    /// ItemNo) and its goods.
    /// </summary>
    public class PrintStore
    {
        [JsonProperty("PrintSets")]
        public List<PrintSetRow> Sets { get; set; }

        [JsonIgnore]
        public List<GoodsRow> Goods { get; private set; }

        public PrintStore()
        {
        }

        public PrintStore(BackOfficeData _data, List<PrintSetRow> _sets)
        {
            this.Goods = _data.Goods;
            this.Sets = _sets ?? new List<PrintSetRow>();
            foreach (PrintSetRow set in this.Sets)
            {
                set.Items = (set.Items ?? new List<PrintItemRow>()).Select(x => Fill(x, set.SetId)).ToList();
            }
        }

        private PrintItemRow Fill(PrintItemRow _row, long _setId)
        {
            GoodsRow goods = this.Goods.First(g => g.ItemNo == _row.ItemNo);
            return new PrintItemRow { SetId = _setId, ItemNo = goods.ItemNo, ItemName = goods.ItemName, Unit = goods.Unit,
                Category = goods.Category, Brand = goods.Brand, Price = goods.Price, PrintCount = _row.PrintCount };
        }

        public PrintSetRow Find(object _set)
        {
            long id = Entity.GetValue<long>(_set, "SetId");
            return this.Sets.FirstOrDefault(x => x.SetId == id);
        }

        /// <summary>
        /// Stores the copies of the given rows.
        /// </summary>
        public SQLResult<object> Update(IEnumerable<object> _rows)
        {
            foreach (PrintItemRow row in _rows.Cast<PrintItemRow>())
            {
                PrintItemRow stored = this.Find(row).Items.FirstOrDefault(x => x.ItemNo == row.ItemNo);
                if (stored == null)
                    return new SQLResult<object> { ErrKey = "validate", ErrMessage = "商品不在打印集中：" + row.ItemNo };
                stored.PrintCount = row.PrintCount;
            }
            return new SQLResult<object>();
        }
    }

    public class BackOfficePrintSetProxy : PrintSetProxyBase
    {
        public PrintStore Store { get; set; }

        public override SQLResult<List<PrintSetData>> Select()
        {
            return new SQLResult<List<PrintSetData>> { Data = this.Store.Sets.Cast<PrintSetData>().ToList() };
        }

        public override SQLResult<object> Update(object _set, object _items)
        {
            return this.Store.Update(((System.Collections.IEnumerable)_items).Cast<object>());
        }
    }

    public class BackOfficePrintItemProxy : PrintItemProxyBase
    {
        public PrintStore Store { get; set; }

        static GridColumnStyle Column(string _field, string _header, int _width, bool _readOnly = true, string _format = null)
        {
            return new GridColumnStyle { FieldName = _field, HeaderText = _header, Width = _width, ReadOnly = _readOnly, Format = _format };
        }

        public override SQLResult<PrintItemPresentData> GetPresent()
        {
            GridPresentData list = new GridPresentData { DataObjectType = typeof(PrintItemRow), ParentName = "SetId", CheckColumnName = "IsChecked", PrimaryKeyField = "ItemNo" };
            list.Columns.AddRange(new[] { new GridColumnStyle { FieldName = "IsChecked", HeaderText = "", Width = 40, ReadOnly = true, IsCheck = true },
                Column("ItemNo", "货号", 120), Column("ItemName", "品名", 0), Column("Unit", "单位", 60), Column("Price", "售价", 90, true, "0.00"),
                Column("PrintCount", "打印份数", 100, false) });
            GridPresentData search = new GridPresentData { DataObjectType = typeof(GoodsRow), PrimaryKeyField = "ItemNo" };
            search.Columns.AddRange(new[] { Column("ItemNo", "货号", 110), Column("ItemName", "品名", 0), Column("Unit", "单位", 50), Column("Price", "售价", 70, true, "0.00") });
            return new SQLResult<PrintItemPresentData> { Data = new PrintItemPresentData { PrintListPresent = list, SearchingPresent = search, SearchingMapping = "" } };
        }

        public override SQLResult<List<object>> Select(PrintItemQuery _query)
        {
            PrintSetRow set = this.Store.Find(_query.OwnerData);
            // Copies, as a database hands out: changes are kept by Update.
            return new SQLResult<List<object>> { Data = set.Items.Select(x => JsonConvert.DeserializeObject<PrintItemRow>(JsonConvert.SerializeObject(x))).Cast<object>().ToList() };
        }

        /// <summary>
        /// Goods whose number or name holds the text.
        /// </summary>
        public override SQLResult<List<object>> SelectBySearchText(PrintItemQuery _query)
        {
            string text = _query.SearchText ?? "";
            List<object> rows = this.Store.Goods.Where(x => x.ItemNo.Contains(text) || x.ItemName.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                .Take(_query.SearchNum > 0 ? _query.SearchNum : int.MaxValue).Cast<object>().ToList();
            return new SQLResult<List<object>> { Data = rows };
        }

        public override SQLResult<object> Insert(List<object> _list, object _importOptions)
        {
            foreach (PrintItemRow row in _list.Cast<PrintItemRow>())
            {
                PrintSetRow set = this.Store.Find(row);
                if (set == null)
                    return new SQLResult<object> { ErrKey = "validate", ErrMessage = "请先选择打印集！" };
                if (!set.Items.Any(x => x.ItemNo == row.ItemNo))
                    set.Items.Add(row);
            }
            return new SQLResult<object>();
        }

        public override SQLResult<object> Update(List<object> _list)
        {
            return this.Store.Update(_list);
        }

        public override SQLResult<object> Delete(PrintItemQuery _query, string _ids)
        {
            string[] ids = (_ids ?? "").Split(',');
            this.Store.Find(_query.OwnerData).Items.RemoveAll(x => ids.Contains(x.ItemNo));
            return new SQLResult<object>();
        }
    }
}
