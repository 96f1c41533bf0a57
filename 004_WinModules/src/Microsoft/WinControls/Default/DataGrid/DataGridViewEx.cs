using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.DataGrid
{
    public enum CellDisableMode { None, Circle, Text }

    public enum GridViewMode { None, Grid, ListView, Tree }

    public class GridListViewItemParameters
    {
        public int Height { get; set; }
        public int Radius { get; set; }
        public int Space { get; set; }
        public int Width { get; set; }
    }

    /// <summary>
    /// One column of a grid style: the bound field, its header and width (0 fills), whether it
    /// is read-only, visible or the check column.
    /// </summary>
    public class GridColumnStyle
    {
        public string FieldName { get; set; }
        public string HeaderText { get; set; }
        public int Width { get; set; }
        public bool ReadOnly { get; set; }
        public bool Visible { get; set; } = true;
        public bool IsCheck { get; set; }
        public string Format { get; set; }
        public DataGridViewContentAlignment Alignment { get; set; } = DataGridViewContentAlignment.MiddleLeft;
    }

    public static class DataGridViewColumnExtension
    {
        /// <summary>
        /// Moves the column's cell and header text by the offsets.
        /// </summary>
        public static void SetOffset(DataGridViewColumn _column, int _offsetX, int _offsetY)
        {
            Padding padding = new Padding(Math.Max(0, _offsetX), Math.Max(0, _offsetY), 0, 0);
            _column.DefaultCellStyle.Padding = padding;
            _column.HeaderCell.Style.Padding = padding;
        }
    }

    /// <summary>
    /// Data grid built from a column style (StyleColumns, after any CrossColumns), bound through
    /// a BindingSource, with a check column (CheckColumnName, a bool field of the row objects) and
    /// the row operations on it.
    /// </summary>
    public class DataGridViewEx : DataGridView
    {
        private readonly List<DataGridViewColumn> m_crossColumns = new List<DataGridViewColumn>();
        private List<GridColumnStyle> m_styleColumns = new List<GridColumnStyle>();

        public DataGridViewEx()
        {
            // With AutoGenerateColumns off, binding adds no column per property; columns come only
            // from CreateStyleColumns.
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            this.AutoGenerateColumns = false;
            this.RowHeadersVisible = false;
        }

        #region Style properties

        public Color CellBorderColor { get; set; }
        public int CellBorderIndent { get; set; }
        public float[] CellBorderPattern { get; set; }
        public int CellBorderWidth { get; set; }
        public int CellOffsetHeight { get; set; }
        public int ClickSpeedSpan { get; set; }
        public int ColumnHeaderRowCount { get; set; }
        public int CurrentRowOffsetHeight { get; set; }
        public bool CurrentRowOffsetHeightVisible { get; set; }
        public bool CustomCellBorderVisible { get; set; }
        public Color DisableBackColor { get; set; }
        public int DisableBorderWidth { get; set; }
        public int DisableCircleScale { get; set; }
        public Font DisableFont { get; set; }
        public Color DisableForeColor { get; set; }
        public CellDisableMode DisableMode { get; set; }
        public Image HeaderBackgroundImage { get; set; }
        public Color HeaderHorizontalBorderColor { get; set; }
        public Color HeaderVerticalBorderColor { get; set; }
        public bool HideSelection { get; set; }
        public bool IgnoreCustomDraw { get; set; }
        public bool IsApplyCustomMutilSelect { get; set; }
        public bool IsChangeCursorWhenMouseMove { get; set; }
        public bool IsDrawCellOutBorder { get; set; }
        public bool IsIgnoreCurrentCellBackground { get; set; }
        public bool IsIgnoreEc { get; set; }
        public bool IsIgnoreHalfRow { get; set; }
        public bool IsRefreshVisibleRangeWhenEc { get; set; }
        public bool IsRepairBorder { get; set; }
        public bool IsSetFocusWhenClick { get; set; }
        public bool IsSuspending { get; set; }
        public GridListViewItemParameters ListViewItemParameters { get; set; }
        public int MinRowHeight { get; set; }
        public Color RepairBottomLineColor { get; set; }
        public int RepairBottomLineOffsetY { get; set; }
        public string RowStateIconFieldName { get; set; }
        public ImageList RowStateIconList { get; set; }
        public int RowStateIconOffsetX { get; set; }
        public int RowStateIconOffsetY { get; set; }
        public Color SelectedCellBorderColor { get; set; }
        public int SelectedCellBorderWidth { get; set; }
        public bool SuppressKeyPress { get; set; }
        public int SuspendFirstVisibleIndex { get; set; }
        public TextRenderingHint TextQuality { get; set; }
        public ListTreeViewConfig TreeConfig { get; set; }
        public GridViewMode ViewMode { get; set; }

        #endregion

        /// <summary>
        /// Name of the check column: a bool field of the row objects.
        /// </summary>
        public string CheckColumnName { get; set; }

        /// <summary>
        /// Field that identifies a row (GetCheckedIds).
        /// </summary>
        public string PrimaryKeyField { get; set; }

        /// <summary>
        /// Columns put before the style columns by CreateStyleColumns.
        /// </summary>
        public List<DataGridViewColumn> CrossColumns { get { return m_crossColumns; } }

        /// <summary>
        /// The column style CreateStyleColumns builds from.
        /// </summary>
        public List<GridColumnStyle> StyleColumns
        {
            get { return m_styleColumns; }
            // A null assignment becomes an empty list, so CreateStyleColumns can enumerate it
            // without a check.
            set { m_styleColumns = value ?? new List<GridColumnStyle>(); }
        }

        /// <summary>
        /// Rebuilds the columns: the cross columns, then one per style column.
        /// </summary>
        public void CreateStyleColumns()
        {
            // Reset here as well, since the property is public and may have been set true after
            // construction.
            this.AutoGenerateColumns = false;
            this.Columns.Clear();
            // Clear comes first because a column can belong to only one grid, so the same cross
            // columns can be added again on each rebuild. They come first in column index order.
            foreach (DataGridViewColumn column in m_crossColumns)
                this.Columns.Add(column);
            foreach (GridColumnStyle style in m_styleColumns)
            {
                DataGridViewColumn column;
                // Check operations use only a checkbox column named CheckColumnName (see
                // CheckColumn), so an IsCheck column with another field name is drawn as a
                // checkbox but is not read or written by them.
                if (style.IsCheck || style.FieldName == this.CheckColumnName)
                {
                    DataGridViewCheckBoxColumn check = new DataGridViewCheckBoxColumn();
                    // IsChecked compares with object.Equals against TrueValue, so the row field
                    // must hold the bool true to count as checked.
                    check.TrueValue = true;
                    check.FalseValue = false;
                    column = check;
                }
                else
                {
                    column = new DataGridViewTextBoxColumn();
                }
                // Name must equal the field name, because CheckColumn looks the column up by
                // CheckColumnName.
                column.Name = style.FieldName;
                column.DataPropertyName = style.FieldName;
                // Only a null header falls back to the field name; an empty string is kept.
                column.HeaderText = style.HeaderText ?? style.FieldName;
                column.ReadOnly = style.ReadOnly;
                column.Visible = style.Visible;
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.DefaultCellStyle.Alignment = style.Alignment;
                if (!string.IsNullOrEmpty(style.Format))
                    column.DefaultCellStyle.Format = style.Format;
                // A width of 0 or less makes the column fill the remaining space.
                if (style.Width > 0)
                    column.Width = style.Width;
                else
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                this.Columns.Add(column);
            }
        }

        /// <summary>
        /// Binds the list through a BindingSource.
        /// </summary>
        public void SetBindSource<T>(List<T> _list)
        {
            BindingSource source = new BindingSource();
            // A null list binds as an empty one, so the grid shows no rows instead of keeping the
            // old ones. Each call creates a new BindingSource.
            source.DataSource = _list ?? new List<T>();
            this.DataSource = source;
        }

        /// <summary>
        /// The bound row objects, in row order.
        /// </summary>
        public List<T> GetDataList<T>()
        {
            List<T> list = new List<T>();
            foreach (DataGridViewRow row in this.Rows)
            {
                // Rows without a bound object, or whose object is not a T, are skipped.
                if (row.DataBoundItem is T)
                    list.Add((T)row.DataBoundItem);
            }
            return list;
        }

        /// <summary>
        /// The checked row objects in row order; hidden rows only with _isIncludeHidden; with
        /// _isOnlyBound rows that carry no bound object are left out, otherwise the row itself is
        /// given where T allows it.
        /// </summary>
        public List<T> GetCheckedList<T>(bool _isIncludeHidden, bool _isOnlyBound)
        {
            List<T> list = new List<T>();
            foreach (DataGridViewRow row in this.Rows)
            {
                // Skips unchecked rows, and hidden rows unless _isIncludeHidden.
                if (!IsChecked(row) || (!row.Visible && !_isIncludeHidden))
                    continue;
                object item = row.DataBoundItem;
                // For an unbound row the row itself is offered, and it is added only if T accepts
                // a DataGridViewRow, such as object. With _isOnlyBound the item stays null, and
                // the type test drops it.
                if (item == null && !_isOnlyBound)
                    item = row;
                if (item is T)
                    list.Add((T)item);
            }
            return list;
        }

        /// <summary>
        /// The PrimaryKeyField values of the checked rows, joined with commas.
        /// </summary>
        public string GetCheckedIds()
        {
            List<string> ids = new List<string>();
            // Hidden rows are included and unbound rows left out. With nothing checked the result
            // is "".
            foreach (object item in GetCheckedList<object>(true, true))
                ids.Add(Entity.GetValue<string>(item, this.PrimaryKeyField));
            return string.Join(",", ids.ToArray());
        }

        /// <summary>
        /// Visible rows only, unless _isIncludeHidden. With no usable check column this is always
        /// false.
        /// </summary>
        public bool IsExistCheckRows(bool _isIncludeHidden)
        {
            foreach (DataGridViewRow row in this.Rows)
                if ((row.Visible || _isIncludeHidden) && IsChecked(row))
                    return true;
            return false;
        }

        /// <summary>
        /// With no usable check column, every considered row counts as unchecked.
        /// </summary>
        public bool IsExistUnCheckRows(bool _isIncludeHidden)
        {
            foreach (DataGridViewRow row in this.Rows)
                if ((row.Visible || _isIncludeHidden) && !IsChecked(row))
                    return true;
            return false;
        }

        public void CheckedAll()
        {
            // Hidden rows are changed as well. SetChecked does not repaint, so each caller
            // invalidates afterwards.
            foreach (DataGridViewRow row in this.Rows)
                SetChecked(row, true);
            this.Invalidate();
        }

        /// <summary>
        /// Only the last row stays checked.
        /// </summary>
        public void CheckedLastOne()
        {
            // Hidden rows are included, so a hidden last row can be the only checked one. With no
            // rows nothing is changed.
            foreach (DataGridViewRow row in this.Rows)
                SetChecked(row, row.Index == this.Rows.Count - 1);
            this.Invalidate();
        }

        public void ClearChecked()
        {
            foreach (DataGridViewRow row in this.Rows)
                SetChecked(row, false);
            this.Invalidate();
        }

        public void SwitchCellCheckStatus(int _rowIndex)
        {
            // An index outside the rows is ignored without an error.
            if (_rowIndex < 0 || _rowIndex >= this.Rows.Count)
                return;
            DataGridViewRow row = this.Rows[_rowIndex];
            SetChecked(row, !IsChecked(row));
            this.InvalidateRow(_rowIndex);
        }

        /// <summary>
        /// Sets the field of every checked row's object to the value.
        /// </summary>
        public void SetCheckedRowsValue(string _fieldName, object _value)
        {
            // Hidden rows are included and unbound rows left out.
            foreach (object item in GetCheckedList<object>(true, true))
                Entity.SetProperty(item, _fieldName, _value);
            this.Invalidate();
        }

        private DataGridViewCheckBoxColumn CheckColumn
        {
            get
            {
                // Null when the name is empty, no column has that name, or that column is not a
                // checkbox column. Then IsChecked is always false and SetChecked does nothing.
                if (string.IsNullOrEmpty(this.CheckColumnName) || !this.Columns.Contains(this.CheckColumnName))
                    return null;
                return this.Columns[this.CheckColumnName] as DataGridViewCheckBoxColumn;
            }
        }

        private bool IsChecked(DataGridViewRow _row)
        {
            DataGridViewCheckBoxColumn column = CheckColumn;
            if (column == null)
                return false;
            // A bound row is read from its object's field, not from the cell, so the value matches
            // the object even before the grid repaints. An unbound row is read from the cell.
            object value = _row.DataBoundItem != null ? Entity.GetProperty<object>(_row.DataBoundItem, this.CheckColumnName, null) : _row.Cells[column.Index].Value;
            // A null, or a value of another type, counts as unchecked.
            return object.Equals(value, column.TrueValue);
        }

        private void SetChecked(DataGridViewRow _row, bool _isChecked)
        {
            DataGridViewCheckBoxColumn column = CheckColumn;
            if (column == null)
                return;
            object value = _isChecked ? column.TrueValue : column.FalseValue;
            if (_row.DataBoundItem != null)
                Entity.SetProperty(_row.DataBoundItem, this.CheckColumnName, value);
            else
                _row.Cells[column.Index].Value = value;
        }
    }
}
