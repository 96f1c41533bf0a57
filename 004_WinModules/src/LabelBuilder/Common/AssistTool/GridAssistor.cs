using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;
using WinModules.LabelBuilder.AppFace.Child.Grid;

namespace WinModules.LabelBuilder.Common.AssistTool
{
    public static class GridAssistor
    {
        /// <summary>
        /// Gives the grid the presentation's columns, check and key fields and the module's grid
        /// look, and builds the columns (CreateStyleColumns, again after later cross columns).
        /// </summary>
        public static void SetGridStyle(this DataGridViewEx _grid, GridPresentData _present)
        {
            if (_present == null)
                return;
            _grid.AutoGenerateColumns = false;
            _grid.AllowUserToAddRows = false;
            _grid.CheckColumnName = _present.CheckColumnName;
            _grid.PrimaryKeyField = _present.PrimaryKeyField;
            _grid.StyleColumns = _present.Columns;
            _grid.EnableHeadersVisualStyles = false;
            _grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            _grid.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(240, 240, 240);
            _grid.GridColor = Color.Gainsboro;
            _grid.CreateStyleColumns();
        }
    }
}
