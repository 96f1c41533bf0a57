/*
 * Paged selection dialog built on a RichSelect control, which holds a navigator, a candidate list
 * and a checked list. The constructor creates the control hidden. OnLoad styles both grids and
 * then schedules InitData, which loads the navigator blocks, queries the first page and updates
 * the toolbar. Navigator selections, page changes and filter clearing requery through SelectData,
 * which sends RequestData, OptionData, the current filters and the page index to Proxy. Proxy must
 * be set before the form loads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Composite.BaseBlock;
using Microsoft.WinControls.Composite.RichSelect;
using Microsoft.WinControls.Composite.Simple;
using WinModules.Common.SelectDialogs.Base;
using WinModules.LabelBuilder.AppFace.Child.ImportSource;
using WinModules.LabelBuilder.Common.AssistTool;
using Microsoft.WinControls.Composite.Navigate;
using Microsoft.WinControls.ComModel;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using WinModules.LabelBuilder.AppFace.Child.Grid;
using WinModules.Common.AssistTool;

namespace WinModules.Common.SelectDialogs.Default
{
    public partial class FrmSelectNavigator : FrmSelectBase
    {
        private RichSelect rich;

        /// <summary>
        /// Number of rows requested per page from SelectPage.
        /// </summary>
        private int m_pageSize = 50;

        public FrmSelectNavigator()
        {
            InitializeComponent();
            this.Toolbar = this.toolbar;

            this.ShowInTaskbar = false;

            // Builds the control before OnLoad, since StructBlockStyle is copied to it here. Proxy
            // is not needed until OnLoad.
            CreateFace();
        }

        #region Public

        public override object Result
        {
            // Read fresh from the checked list each time. Setting Result does not change what this
            // getter returns.
            get { return rich.CheckedList.GetData(); }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitFace();

            // InitData is named by string here, so this string has to match the method's name.
            UIAssistor.AsyncCall(this, "InitData", null, 250);
        }

        #endregion

        #region Event

        private void rich_dataChanged(object sender, EventArgs e)
        {
            SetEnabled();
        }

        private void navigator_afterSelect(object sender, EventArgs e)
        {
            // Going back to page 1 means a new navigator selection shows its results from the
            // first page.
            this.rich.List.PageBar.PageIndex = 1;

            SelectData();
        }

        private void toolbar_itemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string name = e.ClickedItem.Name;

            // Dispatches on the item Name, so these strings must match the button names set in the
            // designer. Setting DialogResult closes the modal form.
            switch (name)
            {
                case "tbbConfirm":
                    Confirm();
                    break;

                case "tbbExit":
                    DialogResult = DialogResult.Cancel;
                    break;
                case "tbbClearFilter":
                    ClearFilter();
                    break;
                default:
                    break;
            }
        }

        private void pageBar_pageChanged(object sender, EventArgs e)
        {
            SelectData();
        }

        #endregion

        #region Method

        /// <summary>
        /// Confirm is enabled only while the checked grid has at least one row. A non-empty filter
        /// summary enables Clear Filter and is shown in red in the footer; otherwise the footer
        /// shows the usage help.
        /// </summary>
        public void SetEnabled()
        {
            bool  isHasChecked = this.rich.CheckedList.Grid.Rows.Count > 0;
            toolbar.Items["tbbConfirm"].Enabled = isHasChecked;

            string filterSummary = this.rich.GetFilterSummary();
            
            if (!string.IsNullOrEmpty(filterSummary))
            {
                toolbar.Items["tbbClearFilter"].Enabled = true;

                this.lblFooter.Text = filterSummary;
                this.lblFooter.ForeColor = Color.Red;
            }
            else
            {
                toolbar.Items["tbbClearFilter"].Enabled = false;

                this.lblFooter.Text = "操作说明：■按住【ctrl+点击行】可选中相应的行；■按住【shfit+点击行】可连续选择相应的行；■双击【待选列表】可加入已选列表";
                this.lblFooter.ForeColor = Color.FromArgb(70, 70, 70);
            }
        }


        private void CreateFace()
        {
            EventHandler dataChanged = new EventHandler(rich_dataChanged);

            RichSelect rich = this.rich = new RichSelect(dataChanged);
            rich.Visible = false;
            rich.StructBlockStyle = this.StructBlockStyle;
            rich.Dock = DockStyle.Fill;
            rich.BackColor = SystemColors.Control;
            rich.List.PageChanged = pageBar_pageChanged;

            this.bannerWork.Controls.Add(rich);
        }

        private void InitFace()
        {
            SetGridStyle("checked");
            SetGridStyle("unchecked");

            UIAssistor.AsyncShowControl(this.rich, 200);
        }


        /// <summary>
        /// 设置检查表的样式
        /// </summary>
        private void SetGridStyle(string _key)
        {
            // A key of "checked" selects the List grid with the NavigatorChecked style. Any other
            // key selects the CheckedList grid with NavigatorUnchecked.
            DataGridViewEx grid = _key == "checked" ? this.rich.List.Grid : this.rich.CheckedList.Grid;
            LabelBuilderGridStyleType gridType = _key == "checked" ? LabelBuilderGridStyleType.NavigatorChecked : LabelBuilderGridStyleType.NavigatorUnchecked;
            SQLResult<object> result = this.Proxy.GetPresent(gridType, this.RequestData);
            // On error the message is shown and the grid keeps its unstyled columns.
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                UIAssistorEx.ShowError(result);
                return;
            }
            GridPresentData gridData = result.Data as GridPresentData;
            GridAssistor.SetGridStyle(grid, gridData);
            grid.CreateStyleColumns();
        }


        private void InitData()
        {
            LoadData_Navigator();
            SelectData();

            SetEnabled();
        }


        /// <summary>
        /// 载入数据
        /// </summary>
        private void LoadData_Navigator()
        {
            Navigator nav = this.rich.Navigator;

            //取生数据导航条
            var result = this.Proxy.SelectNavigateSources(RequestData);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                UIAssistorEx.ShowError(result);
                return;
            }

            // The same handler is assigned on each pass. If there is no block data, the handler is
            // not attached and no blocks are added.
            foreach (NavigatorBlockData item in result.Data)
            {
                nav.AfterSelectChanged = navigator_afterSelect;
                nav.AddBlock(item.Config, item.Data);
            }

            // Called once, after every block has been added.
            nav.InitEcStatus();
        }


        /// <summary>
        /// 确认选择
        /// </summary>
        private void Confirm()
        {
            // GetCount comes from the Microsoft.Common extension methods. If nothing is checked,
            // the dialog stays open.
            if (this.Result == null || this.Result.GetCount() == 0)
            {
                MessageBox.Show("没选择任何数据！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            this.DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// 清除筛选条件
        /// </summary>
        private void ClearFilter()
        {
            // Resets the page before clearing filters. This method itself does not requery the
            // list.
            this.rich.List.PageBar.PageIndex = 1;
            this.rich.ClearFilter();
            SetEnabled();
        }

        

        #region 载入实时数据

        /// <summary>
        /// 查询数据
        /// </summary>
        private void SelectData()
        {
            ImportSourceQuery query = new ImportSourceQuery();
            query.SoruceData = this.RequestData;
            query.OptionData = this.OptionData;
            query.FilterList =  rich.GetFilter();
            int pageIndex = this.rich.List.PageBar.PageIndex;

            // For example, page 3 requests SelectPage(query, 3, 50, true). On error the list keeps
            // the rows it already showed.
            var result = this.Proxy.SelectPage(query, pageIndex, m_pageSize, true);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                System.Windows.Forms.MessageBox.Show("系统运行出错!\r\n详细：" + result.ErrMessage, "系统提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }
            this.rich.List.ShowData(result);

            this.SetEnabled();
        }

        #endregion

        #endregion
    }
}
