/*
 * RichSelectList shows one page of candidates from a PaginationResult, RichCheckedList keeps its
 * own list of chosen rows and rebinds its grid whenever that list changes, and RichSelect lays
 * both out next to the Navigator with two move buttons. Double clicks and button clicks pass
 * through GetSelectedItems into AddRows or RemoveRows, and the constructor's handler runs only
 * when the returned count is above zero. None of these classes fetch data: the list only forwards
 * pager changes through PageChanged, and each page has to be handed to ShowData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Composite.BaseBlock;
using Microsoft.WinControls.Composite.Common;
using Microsoft.WinControls.Composite.Navigate;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls.Composite.RichSelect
{
    /// <summary>
    /// The candidate list of a RichSelect: a multi-select grid with a pager under it.
    /// </summary>
    public class RichSelectList : UserControl
    {
        private readonly DataGridViewEx m_grid;
        private readonly PageBar m_pageBar;

        public EventHandler PageChanged;

        public RichSelectList()
        {
            // Both grids come from the same factory, so candidates and chosen rows look alike.
            m_grid = CreateGrid("dgList");
            m_grid.MultiSelect = true;
            m_pageBar = new PageBar();
            m_pageBar.Name = "pageBar";
            m_pageBar.Dock = DockStyle.Bottom;
            // The pager's change is passed on as this control's PageChanged, with the original
            // event arguments.
            m_pageBar.PageChanged = pageBar_pageChanged;
            // The fill grid is added first, so the pager and title added after it dock first and
            // the grid takes the space between them.
            this.Controls.Add(m_grid);
            this.Controls.Add(m_pageBar);
            this.Controls.Add(CreateTitle("待选列表"));
        }

        internal static DataGridViewEx CreateGrid(string _name)
        {
            DataGridViewEx grid = new DataGridViewEx();
            grid.Name = _name;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.BackgroundColor = Color.White;
            grid.BorderStyle = BorderStyle.None;
            grid.RowTemplate.Height = 26;
            return grid;
        }

        internal static Label CreateTitle(string _text)
        {
            Label title = new Label();
            title.Text = _text;
            title.Dock = DockStyle.Top;
            title.Height = 24;
            title.TextAlign = ContentAlignment.MiddleLeft;
            title.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            return title;
        }

        public DataGridViewEx Grid { get { return m_grid; } }

        public PageBar PageBar { get { return m_pageBar; } }

        /// <summary>
        /// Shows one page of rows and updates the pager.
        /// </summary>
        public void ShowData<T>(PaginationResult<T> _result)
        {
            // Rows are copied into a plain object list whatever T is; Data that is not enumerable
            // gives an empty grid.
            List<object> rows = new List<object>();
            IEnumerable data = _result.Data as IEnumerable;
            if (data != null)
                foreach (object item in data)
                    rows.Add(item);
            m_grid.SetBindSource<object>(rows);
            // No row is left selected after a page loads, though GetSelectedItems still falls back
            // to the grid's current row.
            m_grid.ClearSelection();
            m_pageBar.ShowData(_result);
        }

        private void pageBar_pageChanged(object sender, EventArgs e)
        {
            if (PageChanged != null)
                PageChanged(this, e);
        }
    }

    /// <summary>
    /// The chosen rows of a RichSelect.
    /// </summary>
    public class RichCheckedList : UserControl
    {
        private readonly DataGridViewEx m_grid;
        /// <summary>
        /// The chosen rows owned by this control; the constructor binds this list directly, and
        /// later rebinds bind a copy of it.
        /// </summary>
        private readonly List<object> m_rows = new List<object>();

        public RichCheckedList()
        {
            m_grid = RichSelectList.CreateGrid("dgChecked");
            m_grid.MultiSelect = true;
            this.Controls.Add(m_grid);
            this.Controls.Add(RichSelectList.CreateTitle("已选列表（双击移除）"));
            m_grid.SetBindSource<object>(m_rows);
        }

        public DataGridViewEx Grid { get { return m_grid; } }

        /// <summary>
        /// The chosen rows.
        /// </summary>
        public object GetData()
        {
            // Returns a copy, so changing the returned list does not change the chosen rows.
            return new List<object>(m_rows);
        }

        /// <summary>
        /// Adds the rows not yet in the list (same PrimaryKeyField value, or the same object);
        /// the number added.
        /// </summary>
        internal int AddRows(IList<object> _rows)
        {
            int count = 0;
            foreach (object row in _rows)
            {
                // m_rows grows during the loop, so a row that appears twice in _rows is added once
                // and counted once.
                if (row == null || m_rows.Exists(x => IsSameRow(x, row)))
                    continue;
                m_rows.Add(row);
                count++;
            }
            // The grid is rebound only when something was added, which keeps its selection
            // otherwise.
            if (count > 0)
                Rebind();
            return count;
        }

        internal int RemoveRows(IList<object> _rows)
        {
            int count = 0;
            // Removal uses List.Remove, so it matches rows by Equals, not by the key test of
            // IsSameRow, and takes out the first match of each.
            foreach (object row in _rows)
                count += m_rows.Remove(row) ? 1 : 0;
            if (count > 0)
                Rebind();
            return count;
        }

        /// <summary>
        /// Two rows count as the same when they are one object, or when both have the same non-null
        /// string value in the grid's PrimaryKeyField: two objects with Id "7" match when the key
        /// is "Id"; with no key set, only the same object matches.
        /// </summary>
        private bool IsSameRow(object _a, object _b)
        {
            if (object.ReferenceEquals(_a, _b))
                return true;
            string key = m_grid.PrimaryKeyField;
            if (string.IsNullOrEmpty(key))
                return false;
            string idA = Entity.GetValue<string>(_a, key);
            return idA != null && idA == Entity.GetValue<string>(_b, key);
        }

        private void Rebind()
        {
            // Binding a fresh copy makes the grid show the new contents of m_rows.
            m_grid.SetBindSource<object>(new List<object>(m_rows));
            m_grid.ClearSelection();
        }
    }

    /// <summary>
    /// Chooses records: a navigator whose blocks filter the candidates, a paged candidate list,
    /// and the list of chosen rows. Double-clicking candidates (with ctrl or shift to keep a
    /// multi-selection) or "加入已选" adds the selected rows to the chosen list; double-clicking
    /// chosen rows or "移除已选" takes them out. Every change of the chosen list calls the handler
    /// given to the constructor.
    /// </summary>
    public class RichSelect : UserControl
    {
        private readonly EventHandler m_dataChanged;
        private readonly RichSelectList m_list;
        private readonly RichCheckedList m_checkedList;
        private readonly Navigator m_navigator;

        public RichSelect(EventHandler _dataChanged)
        {
            m_dataChanged = _dataChanged;
            m_navigator = new Navigator();
            m_navigator.Name = "navigator";
            // The navigator takes a fixed 240-pixel strip on the left; the chosen list takes 240
            // pixels at the bottom of the right side.
            m_navigator.Dock = DockStyle.Left;
            m_navigator.Width = 240;
            m_list = new RichSelectList();
            m_list.Name = "list";
            m_list.Dock = DockStyle.Fill;
            m_checkedList = new RichCheckedList();
            m_checkedList.Name = "checkedList";
            m_checkedList.Dock = DockStyle.Bottom;
            m_checkedList.Height = 240;

            FlowLayoutPanel bannerMove = new FlowLayoutPanel();
            bannerMove.Name = "bannerMove";
            bannerMove.Dock = DockStyle.Bottom;
            bannerMove.Height = 32;
            bannerMove.Padding = new Padding(0, 2, 0, 0);
            bannerMove.Controls.Add(CreateButton("btnAdd", "加入已选 ↓"));
            bannerMove.Controls.Add(CreateButton("btnRemove", "移除已选 ↑"));

            Panel bannerRight = new Panel();
            bannerRight.Dock = DockStyle.Fill;
            bannerRight.Padding = new Padding(8, 0, 0, 0);
            bannerRight.Controls.Add(m_list);
            bannerRight.Controls.Add(bannerMove);
            // Added last, the chosen list docks first at the very bottom, the button bar sits
            // above it and the candidate list fills what remains.
            bannerRight.Controls.Add(m_checkedList);
            this.Controls.Add(bannerRight);
            // The right-hand panel is added before the navigator, so the navigator docks first on
            // the left and the panel fills the rest.
            this.Controls.Add(m_navigator);

            m_list.Grid.CellDoubleClick += list_cellDoubleClick;
            m_checkedList.Grid.CellDoubleClick += checked_cellDoubleClick;
        }

        private Button CreateButton(string _name, string _text)
        {
            Button button = new Button();
            button.Name = _name;
            button.Text = _text;
            button.Size = new Size(100, 26);
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderColor = Color.Silver;
            // Both buttons share this handler, which tells them apart only by Name.
            button.Click += button_click;
            return button;
        }

        public BlockConfig StructBlockStyle { get; set; }

        public RichSelectList List { get { return m_list; } }

        public RichCheckedList CheckedList { get { return m_checkedList; } }

        public Navigator Navigator { get { return m_navigator; } }

        public string GetFilterSummary()
        {
            string summary = m_navigator.GetFilterSummary();
            // The prefix is added only when at least one block has a choice.
            return string.IsNullOrEmpty(summary) ? "" : "筛选条件：" + summary;
        }

        public List<FilterFieldData> GetFilter()
        {
            return m_navigator.GetFilter();
        }

        /// <summary>
        /// Drops the navigator's choices; the navigator's AfterSelectChanged then reloads the list.
        /// </summary>
        public void ClearFilter()
        {
            m_navigator.ClearSelect();
        }

        private void list_cellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click on the header row gives RowIndex -1 and is ignored.
            if (e.RowIndex >= 0)
                AddSelected();
        }

        private void checked_cellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
                RemoveSelected();
        }

        private void button_click(object sender, EventArgs e)
        {
            // Any sender not named "btnAdd" removes rows.
            if ((sender as Control).Name == "btnAdd")
                AddSelected();
            else
                RemoveSelected();
        }

        /// <summary>
        /// Takes the selected rows, or the current row when none is selected, and returns their
        /// bound items in grid order.
        /// </summary>
        private static List<object> GetSelectedItems(DataGridView _grid)
        {
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            foreach (DataGridViewRow row in _grid.SelectedRows)
                rows.Add(row);
            if (rows.Count == 0 && _grid.CurrentRow != null)
                rows.Add(_grid.CurrentRow);
            // Sorting by row index keeps grid order rather than click order: selecting rows 5 then
            // 2 yields the items of rows 2 and 5.
            rows.Sort((a, b) => a.Index.CompareTo(b.Index));
            return rows.ConvertAll(x => x.DataBoundItem);
        }

        private void AddSelected()
        {
            // The handler runs only when something was added; double-clicking a row that is
            // already chosen adds nothing and raises nothing.
            if (m_checkedList.AddRows(GetSelectedItems(m_list.Grid)) > 0)
                RaiseDataChanged();
        }

        private void RemoveSelected()
        {
            if (m_checkedList.RemoveRows(GetSelectedItems(m_checkedList.Grid)) > 0)
                RaiseDataChanged();
        }

        private void RaiseDataChanged()
        {
            // A null handler given to the constructor simply means no notification.
            if (m_dataChanged != null)
                m_dataChanged(this, EventArgs.Empty);
        }
    }
}
