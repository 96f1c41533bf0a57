/*
 * Binds three PrintRow objects to a DataGridViewEx through a GridPresentData whose check column is
 * IsChecked and whose key is Id. Each case applies a sequence of check operations, then checks
 * which rows the grid reports as checked and what SetCheckedRowsValue wrote back into the bound
 * objects.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;
using WinModules.LabelBuilder.AppFace.Child.Grid;
using WinModules.LabelBuilder.Common.AssistTool;
using Xunit;

namespace Front.Tests.WinModules
{
    /// <summary>
    /// The bound row type; IsChecked backs the check column and Id is the key the grid returns.
    /// </summary>
    public class PrintRow
    {
        public bool IsChecked { get; set; }
        public string Id { get; set; }
        public int PrintCount { get; set; }
    }

    public class GridCheckTests
    {
        /// <summary>
        /// The print list's grid: the check column is the rows' bool field, and the check operations
        /// decide which rows are printed, deleted (ids) and given a print count.
        /// </summary>
        [Theory]
        [InlineData("all", "A,B,C", true, false)]
        [InlineData("all switch1", "A,C", true, true)]
        [InlineData("last", "C", true, true)]
        [InlineData("all clear", "", false, true)]
        [InlineData("switch0 switch0", "", false, true)]
        public void CheckOperations_DecideTheCheckedRows(string _ops, string _ids, bool _isAnyChecked, bool _isAnyUnchecked)
        {
            using (Form form = new Form())
            {
                DataGridViewEx dg = new DataGridViewEx();
                form.Controls.Add(dg);
                GridPresentData present = new GridPresentData { CheckColumnName = "IsChecked", PrimaryKeyField = "Id" };
                present.Columns.Add(new GridColumnStyle { FieldName = "IsChecked" });
                present.Columns.Add(new GridColumnStyle { FieldName = "Id", ReadOnly = true });
                present.Columns.Add(new GridColumnStyle { FieldName = "PrintCount" });
                dg.SetGridStyle(present);
                dg.CreateStyleColumns();
                form.Show();
                List<PrintRow> rows = new[] { "A", "B", "C" }.Select(x => new PrintRow { Id = x, PrintCount = 1 }).ToList();
                dg.SetBindSource(rows);
                // Each space-separated op is applied in order; anything other than all, clear or
                // last is switchN, whose index starts after the six letters of switch, so switch1
                // toggles row B. Two switch0 in a row check A and then uncheck it again.
                foreach (string op in _ops.Split(' '))
                {
                    if (op == "all") dg.CheckedAll();
                    else if (op == "clear") dg.ClearChecked();
                    else if (op == "last") dg.CheckedLastOne();
                    else dg.SwitchCellCheckStatus(int.Parse(op.Substring(6)));
                }
                // Writes 5 into PrintCount of the checked rows only, while the unchecked rows keep
                // 1; "all switch1" gives 5, 1, 5.
                dg.SetCheckedRowsValue("PrintCount", 5);

                Assert.IsType<DataGridViewCheckBoxColumn>(dg.Columns[0]);
                Assert.Equal(_ids, dg.GetCheckedIds());
                Assert.Equal(_ids, string.Join(",", dg.GetCheckedList<PrintRow>(false, true).Select(x => x.Id)));
                Assert.Equal(_isAnyChecked, dg.IsExistCheckRows(false));
                Assert.Equal(_isAnyUnchecked, dg.IsExistUnCheckRows(false));
                // _ids.Contains works here because the ids are single letters; with no checked
                // rows every count stays 1.
                Assert.Equal(rows.Select(x => _ids.Contains(x.Id) ? 5 : 1), rows.Select(x => x.PrintCount));
                Assert.Equal(3, dg.GetDataList<object>().Count);
            }
        }
    }
}
