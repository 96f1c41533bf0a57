/*
 * Shows the goods queued for label printing under the tree node the host form has selected, and
 * keeps that list in step with a print-item proxy that selects, inserts, updates and deletes rows.
 * The constructor takes the item and set proxies from the host's config. OnLoad then calls
 * InitFace, which fetches the presentation data once through SelectPresent and uses it to style
 * the grid and wire the search box. LoadData binds a node's rows and remembers the node, so later
 * calls with null reload the same node. Rows come in through the search popup or AddItems, which
 * drops rows already listed before inserting and reloading. The check column decides which rows
 * GetData hands to printing and which rows are painted red. Most actions end with SetEnabled,
 * which recomputes the buttons.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Microsoft.Common;
using Microsoft.Common.Enums;

using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.DropDownIcon;
using Microsoft.WinControls.Default.FlashPanel;
using Microsoft.WinControls.Default.SelectControl;

using WinModules.Common;
using WinModules.Common.AssistTool;
using WinModules.Common.OtherDialogs;
using WinModules.LabelBuilder.Common.AssistTool;
using WinModules.LabelBuilder.AppFace;
using WinModules.LabelBuilder.AppFace.Child;
using WinModules.LabelBuilder.AppFace.Child.CollectItem;
using WinModules.LabelBuilder.AppFace.Child.CollectSet;

namespace WinModules.LabelBuilder.Index
{
    /// <summary>
    /// 打印商品列表
    /// </summary>
    public class PrintList : UserControl
    {
        /// <summary>
        /// Host form; it supplies the config proxies, the current set id, the tool panel's import
        /// options and the navigator tree used here.
        /// </summary>
        private FrmIndex frmIndex = null;
        private ToolStrip toolbar;
        /// <summary>
        /// Used only by SetPrintCount, which saves the whole bound list through it.
        /// </summary>
        private PrintSetProxyBase setProxy = null;
        private PrintItemProxyBase itemProxy = null;
        /// <summary>
        /// Presentation data from SelectPresent, holding the list and search grid styles, the row
        /// data type and the search mapping; AddItems and InitFace return early while it is null.
        /// </summary>
        private PrintItemPresentData m_present = null;
        /// <summary>
        /// Last node passed to LoadData; refresh and the reloads after add or delete pass null so
        /// this node is queried again.
        /// </summary>
        private TreeNode m_curNode = null;
        /// <summary>
        /// 设置初始化参数
        /// </summary>
        /// <param name="_frmIndex"></param>
        public PrintList(FrmIndex _frmIndex, ToolStrip _toolbar)
        {
            // Only references are stored here; no query runs until OnLoad.
            this.frmIndex = _frmIndex;
            this.toolbar = _toolbar;
            this.setProxy = _frmIndex.Config.PrintSetProxy;
            this.itemProxy = _frmIndex.Config.PrintItemProxy;
            this.InitializeComponent();
        }
        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load before InitFace restyles the grid, so Load handlers still
            // see the designer settings.
            base.OnLoad(e);

            this.InitFace();
        }
        /// <summary>
        /// 按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttons_click(object sender, EventArgs e)
        {
            // Dispatches on the Name values set in InitializeComponent; any other name skips the
            // switch and only refreshes button states.
            switch ((sender as Button).Name)
            {
                case "btnClearData":
                    this.ClearData();
                    break;
                case "btnDelete":
                    this.Delete();
                    break;
                case "btnSetPrintCount":
                    this.SetPrintCount();
                    break;
                case "btnClearChecked":
                    this.ClearChecked();
                    break;
                case "btnSelectAll":
                    this.SelectAll();
                    break;
                case "btnRefresh":
                    // Null makes LoadData reload m_curNode and then check every row.
                    this.LoadData(null);
                    break;
            }
            // Checks and row counts may have changed, so button states are recomputed after every
            // button.
            this.SetEnabled();
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="_dataCtrl"></param>
        /// <param name="_dialog"></param>
        /// <param name="_searchText"></param>
        private void wsSearch_searching(Control _dataCtrl, Form _dialog, string _searchText)
        {
            // The popup is filled by SelectItemList rather than by the search control itself.
            this.SelectItemList(_searchText);
        }
        /// <summary>
        /// 查询下拉框关闭后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="_data"></param>
        private void wsSearch_afterSelect(object sender, object _data)
        {
            // AddItems takes a collection, so the picked row is wrapped in a one-element list;
            // SearchingMapping converts the search-result fields to the list's row type, and true
            // makes the reload check only the last row.
            List<object> list = new List<object>() { _data };
            this.AddItems(list, this.m_present.SearchingMapping, true);

            (this.wsSearch.PopupForm as FrmDropDownListOne).dg.DataSource = null;
            this.wsSearch.TextBox.Text = "";
            this.wsSearch.TextBox.Enabled = false;
            this.wsSearch.TextBox.Enabled = true;//为了输入焦点
            this.wsSearch.TextBox.Focus();//为了输入焦点

            // The host's tool panel refreshes its own state once a row has been added.
            this.frmIndex.toolPanel.SetEnabled();
        }
        /// <summary>
        /// 单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_cellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The header row has index -1, so only a data cell in the check column toggles the
            // check; every click still recolors rows and refreshes buttons.
            if (e.RowIndex >= 0 && this.dg.Columns[this.dg.CheckColumnName].Index == e.ColumnIndex)
            {
                this.dg.SwitchCellCheckStatus(e.RowIndex);
            }
            this.SetCellsForColor();
            this.SetEnabled();
        }
        /// <summary>
        /// 双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_cellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a read-only cell toggles the row check, so a row can be checked by
            // double-clicking its text; editable cells are left for editing.
            if (e.RowIndex >= 0 && this.dg.Columns[e.ColumnIndex].ReadOnly)
            {
                this.dg.SwitchCellCheckStatus(e.RowIndex);
                this.SetCellsForColor();
            }
        }
        /// <summary>
        /// 设置单元格式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells arrive with index -1 and have no bound row.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            DataGridViewColumn column = this.dg.Columns[e.ColumnIndex];
            DataGridViewCheckBoxColumn columnCheck = this.dg.Columns[this.dg.CheckColumnName] as DataGridViewCheckBoxColumn;
            DataGridViewCell cell = this.dg.Rows[e.RowIndex].Cells[e.ColumnIndex];
            object data = this.dg.Rows[e.RowIndex].DataBoundItem;
            // Editable cells get red text when the row's check field, read as a string, equals the
            // check column's TrueValue as a string, and Highlight text otherwise; read-only cells
            // get a light gray background.
            if (column.ReadOnly == false)
            {
                bool isChecked = Entity.GetValue<string>(data, this.dg.CheckColumnName) == columnCheck.TrueValue.ToString();
                cell.Style.ForeColor = isChecked ? Color.Red : SystemColors.Highlight;
            }
            else
            {
                cell.Style.BackColor = Color.FromArgb(245, 245, 245);
            }
        }
        /// <summary>
        /// 值已更改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_cellValueChanged(object sender, DataGridViewCellEventArgs e)//值已更改
        {
            // Toggling the check column is not saved. Any other edit saves the whole bound row at
            // once through itemProxy.Update. On error the message is shown and the edited value
            // stays in the grid.
            DataGridViewColumn column = this.dg.Columns[e.ColumnIndex];
            if (column.Name == this.dg.CheckColumnName)
            {
                return;
            }
            List<object> list = new List<object>();
            list.Add(this.dg.Rows[e.RowIndex].DataBoundItem);
            SQLResult<object> result = this.itemProxy.Update(list);
            if (string.IsNullOrEmpty(result.ErrMessage) == false)
            {
                UIAssistorEx.ShowError(result);
                return;
            }
        }
        /// <summary>
        /// 数据错误
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dg_dataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cancelling stops the grid from committing a value it cannot convert, and handling
            // the event keeps the grid's default error dialog from appearing.
            e.Cancel = true;
        }
        /// <summary>
        /// 加载列表数据
        /// </summary>
        public void LoadData(TreeNode _node, bool isCheckLastOnt = false)
        {
            // A null node falls back to m_curNode. If both are null the grid is left as it is. The
            // node is remembered before the query, so a failed query still changes which node a
            // later refresh reloads.
            if (_node == null)
            {
                _node = this.m_curNode;
            }
            this.m_curNode = _node;
            if (_node == null)
            {
                return;
            }
            //查询商品
            PrintItemQuery query = new PrintItemQuery();
            // The node's Tag tells the proxy whose rows to return.
            query.OwnerData = _node.Tag;
            SQLResult<List<object>> result = this.itemProxy.Select(query);
            if (string.IsNullOrEmpty(result.ErrMessage) == false)
            {
                UIAssistorEx.ShowError(result);
                return;
            }
            // After binding, true checks only the last row and scrolls to it, as after a search
            // add; false checks every row.
            this.dg.SetBindSource<object>(result.Data);
            if (isCheckLastOnt)
            {
                this.SelectLastOne();
                return;
            }
            this.SelectAll();
        }
        /// <summary>
        /// 添加商品
        /// </summary>
        public void AddItems(object _list, string _mapping = "", bool isSearchAdd = false)
        {
            PrintItemPresentData present = this.m_present;
            // Nothing can be added without the presentation data (see InitFace).
            if (present == null)
            {
                return;
            }
            // Converts the input to the presentation's row type, applying the mapping when one is
            // given.
            List<object> oldList = Entity.CreateList(_list, present.PrintListPresent.DataObjectType, _mapping);
            List<object> newList = new List<object>();
            // ids starts with the keys already in the grid and grows inside the loop, so repeats
            // within the input are skipped too. Example: the grid holds A and the input is A, B,
            // B; only B is inserted, and the message reports 1 new and 2 existing.
            List<string> ids = this.dg.GetDataList<object>().ConvertAll(x => Entity.GetValue<string>(x, this.dg.PrimaryKeyField));
            foreach (object data in oldList)
            {
                // Rows already in the list are skipped.
                string id = Entity.GetValue<string>(data, this.dg.PrimaryKeyField);
                if (ids.Contains(id))
                {
                    continue;
                }
                ids.Add(id);
                newList.Add(data);
                // Each new row is tied to the host's current set before it is inserted.
                Entity.SetProperty(data, present.PrintListPresent.ParentName, this.frmIndex.GetCurrentSetId());
            }
            // A message shows only when something was skipped: 3000 ms when nothing was new, 5000
            // ms when some rows were added.
            if (newList.Count != oldList.Count)
            {
                string msg = "";
                int show_time = 3000;
                if (newList.Count == 0)
                {
                    msg = "数据已在列表中！";
                }
                else
                {
                    msg = string.Format("新加【{0}】条数据，【{1}】条数据已存在！", newList.Count, oldList.Count - newList.Count);
                    show_time = 5000;
                }
                this.flashMessage.ShowMessage(msg, FlashMessageIconType.Information, show_time);
            }
            if (newList.Count == 0)
            {
                return;
            }
            // Rows are inserted with the tool panel's import options, then the current node is
            // reloaded; isSearchAdd decides whether the reload checks all rows or only the last
            // one.
            SQLResult<object> result = this.itemProxy.Insert(newList, this.frmIndex.toolPanel.ImportOptions);
            if (string.IsNullOrEmpty(result.ErrMessage) == false)
            {
                UIAssistorEx.ShowError(result);
                return;
            }
            this.LoadData(null, isSearchAdd);
            this.SetEnabled();
        }
        /// <summary>
        /// 删除商品
        /// </summary>
        public void DeleteItems()
        {
            // The checked ids go with the navigator tree's selected node, not m_curNode, to the
            // proxy's Delete; on success the current node is reloaded.
            string ids = this.dg.GetCheckedIds();
            PrintItemQuery query = new PrintItemQuery();
            query.OwnerData = this.frmIndex.navigator.tree.SelectedNode.Tag;
            SQLResult<object> result = this.itemProxy.Delete(query, ids);
            if (string.IsNullOrEmpty(result.ErrMessage) == false)
            {
                UIAssistorEx.ShowError(result);
                return;
            }
            this.LoadData(null);
            this.SetEnabled();
        }
        /// <summary>
        /// 获取需要打印的商品列表
        /// </summary>
        /// <returns></returns>
        public object GetData()
        {
            // Checked rows win; when none are checked, every row in the grid is returned, so
            // printing with nothing checked prints the whole list.
            List<object> checkList = this.dg.GetCheckedList<object>(false, true);
            if (checkList != null && checkList.Count > 0)
            {
                return checkList;
            }
            return this.dg.GetDataList<object>();
        }
        /// <summary>
        /// 清空列表
        /// </summary>
        public void ClearEmpty()
        {
            // Only the binding is dropped. m_curNode is kept, so a refresh loads the same node
            // again.
            this.dg.DataSource = null;
            this.SetEnabled();
        }
        /// <summary>
        /// 是否能打印
        /// </summary>
        /// <returns></returns>
        public bool IsCanPrint()
        {
            // Counts grid rows rather than checked rows, matching GetData's fallback to the whole
            // list.
            return this.dg.Rows.Count > 0;
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitFace()
        {
            // SelectPresent returns at once when the data is already cached, so a repeated
            // InitFace does not query again.
            this.SelectPresent();//查询展示
            // When its query failed (the error is shown) the list is left unstyled and the search box does nothing.
            if (this.m_present == null)
            {
                return;
            }

            //初始化搜索控件
            this.wsSearch.Prompt = "商品货号、助记码、品名";
            this.wsSearch.NoFoundPrompt = "未找到商品！";
            // The popup grid is styled on demand by InitSearchPopupForm; typed text goes to
            // wsSearch_searching and a picked row goes to wsSearch_afterSelect.
            this.wsSearch.InitPopupFormHandler = new InitFaceHandler(this.InitSearchPopupForm);//初始化查询下拉框
            this.wsSearch.SearchHandler = new SearchHandler(this.wsSearch_searching);
            this.wsSearch.AfterSelect = new WinSelectAfterSelected(this.wsSearch_afterSelect);

            this.wsSearch.TextBox.IsShowZero = true;
            this.wsSearch.TextBox.IsOnlyInputChinese = false;
            this.wsSearch.IsSelectTextWhenEnter = false;

            //初始化列表
            DataGridViewEx dg = this.dg;
            // SetGridStyle applies the list presentation first; the lines after it override
            // designer values, e.g. FullRowSelect becomes CellSelect and custom multi-select is
            // turned on.
            dg.SetGridStyle(this.m_present.PrintListPresent);
            dg.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dg.BorderStyle = BorderStyle.FixedSingle;

            dg.MultiSelect = true;
            dg.IsApplyCustomMutilSelect = true;
            dg.IsSetFocusWhenClick = false;
            dg.IsChangeCursorWhenMouseMove = false;

            this.SetEnabled();
        }
        /// <summary>
        /// 查询展示
        /// </summary>
        private void SelectPresent()
        {
            // Cached after the first call; nothing clears it.
            if (this.m_present != null)
            {
                return;
            }

            // On error the message is shown, but result.Data is still stored, so m_present may
            // stay null and the callers' null checks apply.
            SQLResult<PrintItemPresentData> result = this.itemProxy.GetPresent();
            if (string.IsNullOrEmpty(result.ErrMessage) == false)
            {
                UIAssistorEx.ShowError(result);
            }
            this.m_present = result.Data;
        }
        /// <summary>
        /// 初始化搜索下拉框
        /// </summary>
        /// <param name="_dialog"></param>
        /// <param name="_grid"></param>
        private void InitSearchPopupForm(Form _dialog, DataGridView _grid)
        {
            // Rebuilds the popup grid: columns are cleared, a 50-pixel row-number column is added,
            // SearchingPresent is applied, and the header and border settings after it override
            // that style before the style columns are created.
            _dialog.Width = 700;
            _dialog.Height = 480;
            DataGridViewEx dg = _grid as DataGridViewEx;
            dg.Columns.Clear();
            dg.CrossColumns.Clear();
            dg.VirtualMode = true;
            dg.AllowUserToAddRows = false;
            dg.AutoGenerateColumns = false;

            dg.ColumnHeadersDefaultCellStyle.Font = new Font("微软雅黑", 9F);
            dg.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(85, 85, 85);
            dg.ColumnHeadersDefaultCellStyle.BackColor = Color.White;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.ColumnHeadersHeight = 22;
            dg.RowTemplate.Height = 20;
            dg.ColumnHeaderRowCount = 1;
            dg.CrossColumns.Clear();
            dg.GridColor = Color.FromArgb(255, 255, 255);
            dg.Font = new Font("微软雅黑", 9F);
            DataGridViewTextBoxColumn headerRecNo = new DataGridViewTextBoxColumn();
            headerRecNo.HeaderText = "行号";
            headerRecNo.Name = "RecNo";
            headerRecNo.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerRecNo.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerRecNo.Width = 50;
            headerRecNo.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            headerRecNo.ValueType = typeof(string);
            headerRecNo.ReadOnly = true;
            dg.CrossColumns.Add(headerRecNo);
            dg.SetGridStyle(this.m_present.SearchingPresent);
            //设置头部样式
            dg.HeaderBackgroundImage = null;
            dg.ColumnHeadersHeight = 22;
            dg.RowTemplate.Height = 22;
            dg.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dg.CellBorderColor = Color.White;
            dg.HeaderHorizontalBorderColor = dg.HeaderVerticalBorderColor = Color.White;
            dg.GridColor = dg.CellBorderColor;
            //创建样式列
            dg.CreateStyleColumns();
        }
        /// <summary>
        /// 清除商品
        /// </summary>
        private void ClearData()
        {
            // Only the grid rows are removed, after a Yes answer; no proxy is called here.
            if (MessageBox.Show("真的要【清除】吗？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                this.dg.Rows.Clear();
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        private void Delete()
        {
            // Nothing is deleted unless the user answers Yes; DeleteItems then reloads and
            // refreshes the buttons.
            if (MessageBox.Show("真的要【删除】吗？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)//删除事件
            {
                this.DeleteItems();
            }
        }
        /// <summary>
        /// 设置打印数量
        /// </summary>
        private void SetPrintCount()
        {
            // On OK, the dialog's Amount is written into PrintCount of the checked rows, and the
            // whole bound list, taken from the grid's BindingSource, is saved through the set
            // proxy.
            FrmSetPrintCount frm = new FrmSetPrintCount();
            if (UIAssistor.ShowMaskDialog(this.ParentForm, frm) ==  DialogResult.OK)
            {
                this.dg.SetCheckedRowsValue("PrintCount", frm.Amount);

                object data = (this.dg.DataSource as BindingSource).DataSource;
                SQLResult<object> result = this.setProxy.Update(null, data);
                if (string.IsNullOrEmpty(result.ErrMessage) == false)
                {
                    UIAssistorEx.ShowError(result);
                    return;
                }
            }
        }
        /// <summary>
        /// 全选
        /// </summary>
        private void SelectAll()
        {
            this.dg.CheckedAll();
            this.SetCellsForColor();
        }
        /// <summary>
        /// 选择最后一条
        /// </summary>
        private void SelectLastOne()
        {
            // After checking the last row, that row is scrolled to the top of the view so it stays
            // visible.
            this.dg.CheckedLastOne();
            if (this.dg.Rows.Count > 0)
            {
                this.dg.FirstDisplayedScrollingRowIndex = this.dg.Rows.Count - 1;
            }
            this.SetCellsForColor();
        }
        /// <summary>
        /// 清除勾选
        /// </summary>
        private void ClearChecked()
        {
            this.dg.ClearChecked();
            this.SetCellsForColor();
        }
        /// <summary>
        /// 设置行颜色
        /// </summary>
        private void SetCellsForColor()
        {
            // With no check column the rows are left uncolored.
            DataGridViewCheckBoxColumn checkField = this.dg.Columns[this.dg.CheckColumnName] as DataGridViewCheckBoxColumn;
            if (checkField == null)
            {
                return;
            }
            foreach (DataGridViewRow row in this.dg.Rows)
            {
                // The first cell is compared with TrueValue; checked rows get red text and others
                // black, both normally and when selected.
                row.DefaultCellStyle.ForeColor = row.DefaultCellStyle.SelectionForeColor = object.Equals(row.Cells[0].Value, checkField.TrueValue) ? Color.Red : Color.Black;
            }
        }
        /// <summary>
        /// 设置按钮状态
        /// </summary>
        public void SetEnabled()
        {
            // Select all needs an unchecked row; clear checks needs a checked row; delete needs a
            // checked or current row; print count needs any row; search and refresh need a node
            // selected in the navigator tree.
            bool isExistCheckRow = this.dg.IsExistCheckRows(false);
            bool isExistRow = isExistCheckRow || this.dg.Rows.Count > 0;

            this.btnSelectAll.Enabled = this.dg.IsExistUnCheckRows(false);
            this.btnClearChecked.Enabled = isExistCheckRow;
            this.btnDelete.Enabled = isExistCheckRow || this.dg.CurrentRow != null;
            this.btnSetPrintCount.Enabled = isExistRow;

            this.wsSearch.Enabled = this.btnRefresh.Enabled = this.frmIndex.navigator.tree.SelectedNode != null;
        }
        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="_searchText"></param>
        private void SelectItemList(string _searchText)
        {
            try
            {
                PrintItemQuery query = new PrintItemQuery();
                query.SearchText = _searchText;
                // The typed text and a SearchNum of 20 are passed to SelectBySearchText.
                query.SearchNum = 20;
                SQLResult<List<object>> result = this.itemProxy.SelectBySearchText(query);
                if (string.IsNullOrEmpty(result.ErrMessage) == false)
                {
                    this.wsSearch.HidePopupForm();
                    UIAssistorEx.ShowError(result);
                    return;
                }
                // isFocus can only be true when exactly one row came back; ShowData receives it
                // together with the rows.
                bool isFocus = result.Data.Count == 1 && this.wsSearch.TextBox.ReadScanTag(3);
                (this.wsSearch.PopupForm as FrmDropDownListOne).ShowData(result.Data, isFocus);
            }
            catch (Exception ex)
            {
                // Any exception hides the popup and shows its message instead of leaving the
                // search control.
                this.wsSearch.HidePopupForm();
                MessageBox.Show(ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stays null unless components are added to it; Dispose checks for that.
        /// </summary>
        private IContainer components = null;
        private Panel hd;
        private Panel sd;
        private Panel bd;
        /// <summary>
        /// Public, like dg and wsSearch, so the host form can reach it directly.
        /// </summary>
        public CollapseLabel lblTitle;
        private ButtonEx btnClearChecked;
        private ButtonEx btnSetPrintCount;
        private ButtonEx btnDelete;
        private ButtonEx btnSelectAll;
        public DataGridViewEx dg;
        private FlashMessagePanel flashMessage;
        public WinSelect wsSearch;
        private ButtonEx btnRefresh;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true; base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: hd is added last, so it docks first at the top; sd sits below it at y
        /// 32, and bd fills the rest from y 83 with the grid. flashMessage floats above them. All
        /// five buttons share buttons_click, and the grid events are wired here. Several grid
        /// settings made here are replaced later by InitFace.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            GridListViewItemParameters listViewItemParameters = new GridListViewItemParameters();
            ListTreeViewConfig treeViewConfig = new ListTreeViewConfig();
            MarkSign markSign = new MarkSign();
            BorderParameters borderParameters = new BorderParameters();
            this.sd = new Panel();
            this.wsSearch = new WinSelect();
            this.btnSelectAll = new ButtonEx();
            this.btnDelete = new ButtonEx();
            this.btnClearChecked = new ButtonEx();
            this.btnSetPrintCount = new ButtonEx();
            this.bd = new Panel();
            this.dg = new DataGridViewEx();
            this.hd = new Panel();
            this.lblTitle = new CollapseLabel();
            this.flashMessage = new FlashMessagePanel();
            this.btnRefresh = new ButtonEx();
            this.sd.SuspendLayout();
            this.bd.SuspendLayout();
            ((ISupportInitialize)(this.dg)).BeginInit();
            this.hd.SuspendLayout();
            this.SuspendLayout();
            // 
            // sd
            // 
            this.sd.Controls.Add(this.btnRefresh);
            this.sd.Controls.Add(this.wsSearch);
            this.sd.Controls.Add(this.btnSelectAll);
            this.sd.Controls.Add(this.btnDelete);
            this.sd.Controls.Add(this.btnClearChecked);
            this.sd.Controls.Add(this.btnSetPrintCount);
            this.sd.Dock = DockStyle.Top;
            this.sd.Location = new Point(0, 32);
            this.sd.Name = "sd";
            this.sd.Size = new Size(935, 51);
            this.sd.TabIndex = 8;
            // 
            // wsSearch
            // 
            this.wsSearch.BackColor = Color.White;
            this.wsSearch.Binder.DisplayMember = null;
            this.wsSearch.Binder.ListName = null;
            this.wsSearch.Binder.TailMemeber = null;
            this.wsSearch.Binder.ValueMemeber = null;
            this.wsSearch.BorderColor = Color.Silver;
            this.wsSearch.Config = null;
            this.wsSearch.Data = null;
            this.wsSearch.DelaySearchSpan = 250;
            this.wsSearch.DialogPresentPosition = DialogPresentPosition.Bottom;
            this.wsSearch.DisabledBackColor = Color.FromArgb(250, 250, 250);
            this.wsSearch.DisabledBorderColor = Color.Silver;
            this.wsSearch.DisableForeColor = SystemColors.GrayText;
            this.wsSearch.EnterText = "";
            this.wsSearch.EnterValue = "";
            this.wsSearch.FocusBackColor = Color.FromArgb(108, 139, 211);
            this.wsSearch.FocusBorderColor = Color.Empty;
            this.wsSearch.FocusForeColor = Color.White;
            this.wsSearch.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.wsSearch.IsClearTextWhenEnter = false;
            this.wsSearch.IsClearTextWhenEsc = true;
            this.wsSearch.IsManualPopupFrom = true;
            this.wsSearch.IsSelectTextWhenEnter = false;
            this.wsSearch.IsSendTabWhenEnter = false;
            this.wsSearch.Location = new Point(10, 12);
            this.wsSearch.Margin = new Padding(5, 6, 5, 6);
            this.wsSearch.Name = "wsSearch";
            this.wsSearch.NoFoundPrompt = null;
            this.wsSearch.Padding = new Padding(10, 13, 4, 13);
            this.wsSearch.PreviousText = "";
            this.wsSearch.PreviousValue = "";
            this.wsSearch.Prompt = null;
            this.wsSearch.Radius = 16;
            this.wsSearch.ReadOnly = false;
            this.wsSearch.SearchHandler = null;
            this.wsSearch.SearchMode = SearchDialogPresentMode.Manual;
            this.wsSearch.SelectButtonStyle = SelectButtonStyle.Search;
            this.wsSearch.SelectForm = null;
            this.wsSearch.Size = new Size(261, 29);
            this.wsSearch.TabIndex = 147;
            this.wsSearch.tag = null;
            this.wsSearch.Value = "";
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.ArcAnchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.btnSelectAll.BorderColor = Color.Silver;
            this.btnSelectAll.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnSelectAll.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnSelectAll.CornerTip.ForeColor = Color.White;
            this.btnSelectAll.CornerTip.Height = 20;
            this.btnSelectAll.CornerTip.MinValue = 99;
            this.btnSelectAll.CornerTip.OffsetY = 0;
            this.btnSelectAll.CornerTip.OffseX = 0;
            this.btnSelectAll.CornerTip.Value = 0;
            this.btnSelectAll.CornerTip.Width = 25;
            this.btnSelectAll.Cursor = Cursors.Hand;
            this.btnSelectAll.DisabledBackColor = SystemColors.Control;
            this.btnSelectAll.DisabledBorderColor = Color.Silver;
            this.btnSelectAll.DisableForeColor = Color.DarkGray;
            this.btnSelectAll.FaltStyle = FlatStyle.Flat;
            this.btnSelectAll.FlatStyle = FlatStyle.Flat;
            this.btnSelectAll.FocusBackColor = SystemColors.Control;
            this.btnSelectAll.FocusBorderColor = Color.Silver;
            this.btnSelectAll.FocusForeColor = SystemColors.ControlText;
            this.btnSelectAll.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectAll.IgnoreFocused = true;
            this.btnSelectAll.IgnoreMouseOver = false;
            this.btnSelectAll.IgnoreMouseOverOffset = false;
            this.btnSelectAll.Image = null;
            this.btnSelectAll.ImageGrayLevelWhenDisable = 100;
            this.btnSelectAll.ImageOffsetX = 0;
            this.btnSelectAll.ImageOffsetY = 0;
            this.btnSelectAll.IsAloneLayoutImage = false;
            this.btnSelectAll.IsCallMouseDownWhenEnter = true;
            this.btnSelectAll.IsHideVriticalBorder = false;
            this.btnSelectAll.IsIgnoreBrushBorder = false;
            this.btnSelectAll.IsIgnoreEnter = false;
            this.btnSelectAll.IsProcessImageWhenDisable = true;
            this.btnSelectAll.IsProcessTransparentBackground = true;
            this.btnSelectAll.IsShowTip = false;
            this.btnSelectAll.Location = new Point(286, 12);
            this.btnSelectAll.MouseOverBackColor = Color.FromArgb(108, 139, 211);
            this.btnSelectAll.MouseOverBorderColor = Color.FromArgb(108, 139, 211);
            this.btnSelectAll.MouseOverForeColor = Color.White;
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Radius = 8;
            this.btnSelectAll.Size = new Size(58, 29);
            this.btnSelectAll.TabIndex = 20;
            this.btnSelectAll.Text = "全选";
            this.btnSelectAll.TextOffsetX = 0;
            this.btnSelectAll.TextOffsetY = 0;
            this.btnSelectAll.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnSelectAll.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnSelectAll.Tip.Count = 0;
            this.btnSelectAll.Tip.Font = new Font("微软雅黑", 9F);
            this.btnSelectAll.Tip.ForeColor = Color.White;
            this.btnSelectAll.Tip.OffsetY = 0;
            this.btnSelectAll.Tip.OffseX = 0;
            this.btnSelectAll.Tip.Radius = 8;
            this.btnSelectAll.UseVisualStyleBackColor = false;
            this.btnSelectAll.Click += new EventHandler(this.buttons_click);
            // 
            // btnDelete
            // 
            this.btnDelete.ArcAnchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.btnDelete.BorderColor = Color.Silver;
            this.btnDelete.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnDelete.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnDelete.CornerTip.ForeColor = Color.White;
            this.btnDelete.CornerTip.Height = 20;
            this.btnDelete.CornerTip.MinValue = 99;
            this.btnDelete.CornerTip.OffsetY = 0;
            this.btnDelete.CornerTip.OffseX = 0;
            this.btnDelete.CornerTip.Value = 0;
            this.btnDelete.CornerTip.Width = 25;
            this.btnDelete.Cursor = Cursors.Hand;
            this.btnDelete.DisabledBackColor = SystemColors.Control;
            this.btnDelete.DisabledBorderColor = Color.Silver;
            this.btnDelete.DisableForeColor = Color.DarkGray;
            this.btnDelete.FaltStyle = FlatStyle.Flat;
            this.btnDelete.FlatStyle = FlatStyle.Flat;
            this.btnDelete.FocusBackColor = SystemColors.Control;
            this.btnDelete.FocusBorderColor = Color.Silver;
            this.btnDelete.FocusForeColor = SystemColors.ControlText;
            this.btnDelete.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnDelete.IgnoreFocused = true;
            this.btnDelete.IgnoreMouseOver = false;
            this.btnDelete.IgnoreMouseOverOffset = false;
            this.btnDelete.Image = null;
            this.btnDelete.ImageGrayLevelWhenDisable = 100;
            this.btnDelete.ImageOffsetX = 0;
            this.btnDelete.ImageOffsetY = 0;
            this.btnDelete.IsAloneLayoutImage = false;
            this.btnDelete.IsCallMouseDownWhenEnter = true;
            this.btnDelete.IsHideVriticalBorder = false;
            this.btnDelete.IsIgnoreBrushBorder = false;
            this.btnDelete.IsIgnoreEnter = false;
            this.btnDelete.IsProcessImageWhenDisable = true;
            this.btnDelete.IsProcessTransparentBackground = true;
            this.btnDelete.IsShowTip = false;
            this.btnDelete.Location = new Point(554, 12);
            this.btnDelete.MouseOverBackColor = Color.FromArgb(108, 139, 211);
            this.btnDelete.MouseOverBorderColor = Color.FromArgb(108, 139, 211);
            this.btnDelete.MouseOverForeColor = Color.White;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Radius = 8;
            this.btnDelete.Size = new Size(75, 29);
            this.btnDelete.TabIndex = 17;
            this.btnDelete.Text = "移除项";
            this.btnDelete.TextOffsetX = 0;
            this.btnDelete.TextOffsetY = 0;
            this.btnDelete.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnDelete.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnDelete.Tip.Count = 0;
            this.btnDelete.Tip.Font = new Font("微软雅黑", 9F);
            this.btnDelete.Tip.ForeColor = Color.White;
            this.btnDelete.Tip.OffsetY = 0;
            this.btnDelete.Tip.OffseX = 0;
            this.btnDelete.Tip.Radius = 8;
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new EventHandler(this.buttons_click);
            // 
            // btnClearChecked
            // 
            this.btnClearChecked.ArcAnchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.btnClearChecked.BorderColor = Color.Silver;
            this.btnClearChecked.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnClearChecked.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnClearChecked.CornerTip.ForeColor = Color.White;
            this.btnClearChecked.CornerTip.Height = 20;
            this.btnClearChecked.CornerTip.MinValue = 99;
            this.btnClearChecked.CornerTip.OffsetY = 0;
            this.btnClearChecked.CornerTip.OffseX = 0;
            this.btnClearChecked.CornerTip.Value = 0;
            this.btnClearChecked.CornerTip.Width = 25;
            this.btnClearChecked.Cursor = Cursors.Hand;
            this.btnClearChecked.DisabledBackColor = SystemColors.Control;
            this.btnClearChecked.DisabledBorderColor = Color.Silver;
            this.btnClearChecked.DisableForeColor = Color.DarkGray;
            this.btnClearChecked.FaltStyle = FlatStyle.Flat;
            this.btnClearChecked.FlatStyle = FlatStyle.Flat;
            this.btnClearChecked.FocusBackColor = SystemColors.Control;
            this.btnClearChecked.FocusBorderColor = Color.Silver;
            this.btnClearChecked.FocusForeColor = SystemColors.ControlText;
            this.btnClearChecked.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnClearChecked.IgnoreFocused = true;
            this.btnClearChecked.IgnoreMouseOver = false;
            this.btnClearChecked.IgnoreMouseOverOffset = false;
            this.btnClearChecked.Image = null;
            this.btnClearChecked.ImageGrayLevelWhenDisable = 100;
            this.btnClearChecked.ImageOffsetX = 0;
            this.btnClearChecked.ImageOffsetY = 0;
            this.btnClearChecked.IsAloneLayoutImage = false;
            this.btnClearChecked.IsCallMouseDownWhenEnter = true;
            this.btnClearChecked.IsHideVriticalBorder = false;
            this.btnClearChecked.IsIgnoreBrushBorder = false;
            this.btnClearChecked.IsIgnoreEnter = false;
            this.btnClearChecked.IsProcessImageWhenDisable = true;
            this.btnClearChecked.IsProcessTransparentBackground = true;
            this.btnClearChecked.IsShowTip = false;
            this.btnClearChecked.Location = new Point(351, 12);
            this.btnClearChecked.MouseOverBackColor = Color.FromArgb(108, 139, 211);
            this.btnClearChecked.MouseOverBorderColor = Color.FromArgb(108, 139, 211);
            this.btnClearChecked.MouseOverForeColor = Color.White;
            this.btnClearChecked.Name = "btnClearChecked";
            this.btnClearChecked.Radius = 8;
            this.btnClearChecked.Size = new Size(75, 29);
            this.btnClearChecked.TabIndex = 15;
            this.btnClearChecked.Text = "清除勾选";
            this.btnClearChecked.TextOffsetX = 0;
            this.btnClearChecked.TextOffsetY = 0;
            this.btnClearChecked.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnClearChecked.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnClearChecked.Tip.Count = 0;
            this.btnClearChecked.Tip.Font = new Font("微软雅黑", 9F);
            this.btnClearChecked.Tip.ForeColor = Color.White;
            this.btnClearChecked.Tip.OffsetY = 0;
            this.btnClearChecked.Tip.OffseX = 0;
            this.btnClearChecked.Tip.Radius = 8;
            this.btnClearChecked.UseVisualStyleBackColor = false;
            this.btnClearChecked.Click += new EventHandler(this.buttons_click);
            // 
            // btnSetPrintCount
            // 
            this.btnSetPrintCount.ArcAnchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.btnSetPrintCount.BorderColor = Color.Silver;
            this.btnSetPrintCount.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnSetPrintCount.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnSetPrintCount.CornerTip.ForeColor = Color.White;
            this.btnSetPrintCount.CornerTip.Height = 20;
            this.btnSetPrintCount.CornerTip.MinValue = 99;
            this.btnSetPrintCount.CornerTip.OffsetY = 0;
            this.btnSetPrintCount.CornerTip.OffseX = 0;
            this.btnSetPrintCount.CornerTip.Value = 0;
            this.btnSetPrintCount.CornerTip.Width = 25;
            this.btnSetPrintCount.Cursor = Cursors.Hand;
            this.btnSetPrintCount.DisabledBackColor = SystemColors.Control;
            this.btnSetPrintCount.DisabledBorderColor = Color.Silver;
            this.btnSetPrintCount.DisableForeColor = Color.DarkGray;
            this.btnSetPrintCount.FaltStyle = FlatStyle.Flat;
            this.btnSetPrintCount.FlatStyle = FlatStyle.Flat;
            this.btnSetPrintCount.FocusBackColor = SystemColors.Control;
            this.btnSetPrintCount.FocusBorderColor = Color.Silver;
            this.btnSetPrintCount.FocusForeColor = SystemColors.ControlText;
            this.btnSetPrintCount.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnSetPrintCount.IgnoreFocused = true;
            this.btnSetPrintCount.IgnoreMouseOver = false;
            this.btnSetPrintCount.IgnoreMouseOverOffset = false;
            this.btnSetPrintCount.Image = null;
            this.btnSetPrintCount.ImageGrayLevelWhenDisable = 100;
            this.btnSetPrintCount.ImageOffsetX = 0;
            this.btnSetPrintCount.ImageOffsetY = 0;
            this.btnSetPrintCount.IsAloneLayoutImage = false;
            this.btnSetPrintCount.IsCallMouseDownWhenEnter = true;
            this.btnSetPrintCount.IsHideVriticalBorder = false;
            this.btnSetPrintCount.IsIgnoreBrushBorder = false;
            this.btnSetPrintCount.IsIgnoreEnter = false;
            this.btnSetPrintCount.IsProcessImageWhenDisable = true;
            this.btnSetPrintCount.IsProcessTransparentBackground = true;
            this.btnSetPrintCount.IsShowTip = false;
            this.btnSetPrintCount.Location = new Point(433, 12);
            this.btnSetPrintCount.MouseOverBackColor = Color.FromArgb(108, 139, 211);
            this.btnSetPrintCount.MouseOverBorderColor = Color.FromArgb(108, 139, 211);
            this.btnSetPrintCount.MouseOverForeColor = Color.White;
            this.btnSetPrintCount.Name = "btnSetPrintCount";
            this.btnSetPrintCount.Radius = 8;
            this.btnSetPrintCount.Size = new Size(114, 29);
            this.btnSetPrintCount.TabIndex = 18;
            this.btnSetPrintCount.Text = "批量设置打印份数";
            this.btnSetPrintCount.TextOffsetX = 0;
            this.btnSetPrintCount.TextOffsetY = 0;
            this.btnSetPrintCount.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnSetPrintCount.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnSetPrintCount.Tip.Count = 0;
            this.btnSetPrintCount.Tip.Font = new Font("微软雅黑", 9F);
            this.btnSetPrintCount.Tip.ForeColor = Color.White;
            this.btnSetPrintCount.Tip.OffsetY = 0;
            this.btnSetPrintCount.Tip.OffseX = 0;
            this.btnSetPrintCount.Tip.Radius = 8;
            this.btnSetPrintCount.UseVisualStyleBackColor = false;
            this.btnSetPrintCount.Click += new EventHandler(this.buttons_click);
            // 
            // bd
            // 
            this.bd.Controls.Add(this.dg);
            this.bd.Dock = DockStyle.Fill;
            this.bd.Location = new Point(0, 83);
            this.bd.Name = "bd";
            this.bd.Padding = new Padding(10, 0, 10, 10);
            this.bd.Size = new Size(935, 451);
            this.bd.TabIndex = 9;
            // 
            // dg
            // 
            this.dg.BackgroundColor = Color.White;
            this.dg.BorderStyle = BorderStyle.None;
            this.dg.CellBorderColor = Color.Silver;
            this.dg.CellBorderIndent = 0;
            this.dg.CellBorderPattern = null;
            this.dg.CellBorderWidth = 1;
            this.dg.CellOffsetHeight = 0;
            this.dg.CheckColumnName = null;
            this.dg.ClickSpeedSpan = 0;
            this.dg.ColumnHeaderRowCount = 2;
            headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerCellStyle.BackColor = SystemColors.Control;
            headerCellStyle.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerCellStyle.ForeColor = SystemColors.WindowText;
            headerCellStyle.SelectionBackColor = SystemColors.Highlight;
            headerCellStyle.SelectionForeColor = SystemColors.HighlightText;
            headerCellStyle.WrapMode = DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = headerCellStyle;
            this.dg.ColumnHeadersHeight = 40;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = Color.White;
            defaultCellStyle.Font = new Font("微软雅黑", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            defaultCellStyle.ForeColor = Color.Black;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dg.DefaultCellStyle = defaultCellStyle;
            this.dg.DisableBackColor = Color.WhiteSmoke;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dg.DisableForeColor = Color.Gray;
            this.dg.DisableMode = CellDisableMode.None;
            this.dg.Dock = DockStyle.Fill;
            this.dg.GridColor = Color.Gainsboro;
            this.dg.HeaderBackgroundImage = null;
            this.dg.HeaderHorizontalBorderColor = Color.Silver;
            this.dg.HeaderVerticalBorderColor = Color.Silver;
            this.dg.HideSelection = false;
            this.dg.IgnoreCustomDraw = false;
            this.dg.IsApplyCustomMutilSelect = false;
            this.dg.IsChangeCursorWhenMouseMove = true;
            this.dg.IsDrawCellOutBorder = false;
            this.dg.IsIgnoreCurrentCellBackground = false;
            this.dg.IsIgnoreEc = false;
            this.dg.IsIgnoreHalfRow = false;
            this.dg.IsRefreshVisibleRangeWhenEc = true;
            this.dg.IsRepairBorder = false;
            this.dg.IsSetFocusWhenClick = true;
            this.dg.IsSuspending = false;
            listViewItemParameters.Height = 143;
            listViewItemParameters.Radius = 0;
            listViewItemParameters.Space = 0;
            listViewItemParameters.Width = 125;
            this.dg.ListViewItemParameters = listViewItemParameters;
            this.dg.Location = new Point(10, 0);
            this.dg.MinRowHeight = 0;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.RepairBottomLineColor = Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            this.dg.RowHeadersVisible = false;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.RowTemplate.Height = 40;
            this.dg.SelectedCellBorderColor = Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dg.Size = new Size(915, 441);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 2;
            this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            treeViewConfig.ChildListName = null;
            treeViewConfig.CollapsedValue = null;
            treeViewConfig.EcIconPropertyName = null;
            treeViewConfig.ExpandedValue = null;
            treeViewConfig.Indent = 12;
            markSign.FillColor = Color.FromArgb(10, 10, 10);
            markSign.OffstX = 14;
            markSign.OffstY = 3;
            markSign.Size = new Size(9, 9);
            markSign.Type = MarkSignType.Triangle;
            treeViewConfig.MarkSign = markSign;
            treeViewConfig.ParentPropertyName = null;
            treeViewConfig.RowSpanPropertyName = null;
            treeViewConfig.StatusPropertyName = null;
            this.dg.TreeConfig = treeViewConfig;
            this.dg.ViewMode = GridViewMode.Grid;
            this.dg.VirtualMode = true;
            this.dg.CellClick += new DataGridViewCellEventHandler(this.dg_cellClick);
            this.dg.CellDoubleClick += new DataGridViewCellEventHandler(this.dg_cellDoubleClick);
            this.dg.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dg_cellFormatting);
            this.dg.CellValueChanged += new DataGridViewCellEventHandler(this.dg_cellValueChanged);
            this.dg.DataError += new DataGridViewDataErrorEventHandler(this.dg_dataError);
            // 
            // hd
            // 
            this.hd.BackColor = Color.White;
            this.hd.BackgroundImage = global::Microsoft.WinModules.Properties.Resources.titleBlock;
            this.hd.Controls.Add(this.lblTitle);
            this.hd.Dock = DockStyle.Top;
            this.hd.Location = new Point(0, 0);
            this.hd.Name = "hd";
            this.hd.Size = new Size(935, 32);
            this.hd.TabIndex = 7;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = Color.Transparent;
            borderParameters.BackColor = Color.White;
            borderParameters.Color = Color.Silver;
            borderParameters.Height = 0;
            borderParameters.OffsetX = 0;
            borderParameters.OffsetY = 0;
            borderParameters.Radius = 8;
            borderParameters.Visible = false;
            borderParameters.Width = 0;
            this.lblTitle.BorderParameters = borderParameters;
            this.lblTitle.CollapseIcon = CollapseIconType.None;
            this.lblTitle.CollapseIconOffsetX = -5;
            this.lblTitle.CollapseIconOffsetY = -1;
            this.lblTitle.CollapseIconPosition = CollapseIconPosition.Right;
            this.lblTitle.Cursor = Cursors.Hand;
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font("微软雅黑", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = Color.Black;
            this.lblTitle.Format = null;
            this.lblTitle.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblTitle.Index = 0;
            this.lblTitle.IsCanMoveForm = false;
            this.lblTitle.IsCollapsed = false;
            this.lblTitle.IsShowSplitLine = false;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.OffsetX = 10;
            this.lblTitle.OffsetY = -1;
            this.lblTitle.Padding = new Padding(5, 0, 0, 0);
            this.lblTitle.ParentObject = null;
            this.lblTitle.Size = new Size(935, 32);
            this.lblTitle.SplitLineColor = Color.Silver;
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "打印商品列表";
            this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.lblTitle.TitleIcon = BlockTitleIconType.None;
            // 
            // flashMessage
            // 
            this.flashMessage.BackColor = Color.White;
            this.flashMessage.BackgroundImageLayout = ImageLayout.None;
            this.flashMessage.Font = new Font("微软雅黑", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.flashMessage.IsApplyArcStyle = true;
            this.flashMessage.IsAutoSize = true;
            this.flashMessage.IsDynamicShow = true;
            this.flashMessage.IsShowClose = false;
            this.flashMessage.IsShowIcon = true;
            this.flashMessage.Location = new Point(9, 74);
            this.flashMessage.Margin = new Padding(4, 5, 4, 5);
            this.flashMessage.Name = "flashMessage";
            this.flashMessage.Size = new Size(40, 40);
            this.flashMessage.TabIndex = 21;
            this.flashMessage.Visible = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.ArcAnchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.btnRefresh.BorderColor = Color.Silver;
            this.btnRefresh.CornerTip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnRefresh.CornerTip.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.btnRefresh.CornerTip.ForeColor = Color.White;
            this.btnRefresh.CornerTip.Height = 20;
            this.btnRefresh.CornerTip.MinValue = 99;
            this.btnRefresh.CornerTip.OffsetY = 0;
            this.btnRefresh.CornerTip.OffseX = 0;
            this.btnRefresh.CornerTip.Value = 0;
            this.btnRefresh.CornerTip.Width = 25;
            this.btnRefresh.Cursor = Cursors.Hand;
            this.btnRefresh.DisabledBackColor = SystemColors.Control;
            this.btnRefresh.DisabledBorderColor = Color.Silver;
            this.btnRefresh.DisableForeColor = Color.DarkGray;
            this.btnRefresh.FaltStyle = FlatStyle.Flat;
            this.btnRefresh.FlatStyle = FlatStyle.Flat;
            this.btnRefresh.FocusBackColor = SystemColors.Control;
            this.btnRefresh.FocusBorderColor = Color.Silver;
            this.btnRefresh.FocusForeColor = SystemColors.ControlText;
            this.btnRefresh.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnRefresh.IgnoreFocused = true;
            this.btnRefresh.IgnoreMouseOver = false;
            this.btnRefresh.IgnoreMouseOverOffset = false;
            this.btnRefresh.Image = null;
            this.btnRefresh.ImageGrayLevelWhenDisable = 100;
            this.btnRefresh.ImageOffsetX = 0;
            this.btnRefresh.ImageOffsetY = 0;
            this.btnRefresh.IsAloneLayoutImage = false;
            this.btnRefresh.IsCallMouseDownWhenEnter = true;
            this.btnRefresh.IsHideVriticalBorder = false;
            this.btnRefresh.IsIgnoreBrushBorder = false;
            this.btnRefresh.IsIgnoreEnter = false;
            this.btnRefresh.IsProcessImageWhenDisable = true;
            this.btnRefresh.IsProcessTransparentBackground = true;
            this.btnRefresh.IsShowTip = false;
            this.btnRefresh.Location = new Point(635, 12);
            this.btnRefresh.MouseOverBackColor = Color.FromArgb(108, 139, 211);
            this.btnRefresh.MouseOverBorderColor = Color.FromArgb(108, 139, 211);
            this.btnRefresh.MouseOverForeColor = Color.White;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Radius = 8;
            this.btnRefresh.Size = new Size(75, 29);
            this.btnRefresh.TabIndex = 148;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.TextOffsetX = 0;
            this.btnRefresh.TextOffsetY = 0;
            this.btnRefresh.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnRefresh.Tip.BackColor = Color.FromArgb(203, 72, 72);
            this.btnRefresh.Tip.Count = 0;
            this.btnRefresh.Tip.Font = new Font("微软雅黑", 9F);
            this.btnRefresh.Tip.ForeColor = Color.White;
            this.btnRefresh.Tip.OffsetY = 0;
            this.btnRefresh.Tip.OffseX = 0;
            this.btnRefresh.Tip.Radius = 8;
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new EventHandler(this.buttons_click);
            // 
            // PrintList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.flashMessage);
            this.Controls.Add(this.bd);
            this.Controls.Add(this.sd);
            this.Controls.Add(this.hd);
            this.Name = "PrintList";
            this.Size = new Size(935, 534);
            this.sd.ResumeLayout(false);
            this.bd.ResumeLayout(false);
            ((ISupportInitialize)(this.dg)).EndInit();
            this.hd.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
