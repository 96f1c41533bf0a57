using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Designers.CacheDao.Label;
using WinModules.Common.AssistTool;
using WinModules.Common.SelectDialogs.Order;
using WinModules.LabelBuilder.AppFace.Child.CollectItem;
using WinModules.LabelBuilder.AppFace.Child.CollectSet;
using WinModules.LabelBuilder.AppFace.Child.ImportSource;

namespace WinModules.LabelBuilder.Index
{
    /// <summary>
    /// What the host hands the module's page: the proxies of the print sets, their items, the
    /// import source (with the request that names its orders) and the labels.
    /// </summary>
    public class LabelBuilderConfig
    {
        public PrintSetProxyBase PrintSetProxy { get; set; }
        public PrintItemProxyBase PrintItemProxy { get; set; }
        public ImportSourceProxyBase ImportSourceProxy { get; set; }
        public object ImportRequestData { get; set; }
        public LabelProxyBase LabelProxy { get; set; }
    }

    /// <summary>
    /// The page's tool bar: import from an order, print labels, exit.
    /// </summary>
    public class IndexToolPanel : UserControl
    {
        private readonly FrmIndex frmIndex;
        public ToolStrip toolbar;

        public IndexToolPanel(FrmIndex _frmIndex)
        {
            this.frmIndex = _frmIndex;
            this.toolbar = new ToolStrip();
            this.toolbar.GripStyle = ToolStripGripStyle.Hidden;
            this.toolbar.Dock = DockStyle.Fill;
            this.toolbar.Font = new Font("微软雅黑", 10F);
            this.toolbar.BackColor = Color.White;
            this.toolbar.Items.Add(CreateButton("tbbImportOrder", "从单据导入", Microsoft.WinModules.Properties.Resources.import));
            this.toolbar.Items.Add(CreateButton("tbbPrint", "打印标签", Microsoft.WinModules.Properties.Resources.print));
            this.toolbar.Items.Add(CreateButton("tbbExit", "退出", Microsoft.WinModules.Properties.Resources.exit));
            this.toolbar.ItemClicked += new ToolStripItemClickedEventHandler(this.toolbar_itemClicked);
            this.Controls.Add(this.toolbar);
            this.Height = 40;
        }

        /// <summary>
        /// The options the rows are imported with, handed to the item proxy's Insert.
        /// </summary>
        public object ImportOptions { get; set; }

        private static ToolStripButton CreateButton(string _name, string _text, Image _image)
        {
            ToolStripButton button = new ToolStripButton(_text, _image);
            button.Name = _name;
            button.TextImageRelation = TextImageRelation.ImageBeforeText;
            return button;
        }

        private void toolbar_itemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "tbbImportOrder":
                    this.frmIndex.ImportOrder();
                    break;
                case "tbbPrint":
                    this.frmIndex.Print();
                    break;
                case "tbbExit":
                    this.frmIndex.Close();
                    break;
            }
            this.SetEnabled();
        }

        /// <summary>
        /// Import and print need a print set.
        /// </summary>
        public void SetEnabled()
        {
            bool isSet = this.frmIndex.navigator.tree.SelectedNode != null;
            this.toolbar.Items["tbbImportOrder"].Enabled = isSet && this.frmIndex.Config.ImportSourceProxy != null;
            this.toolbar.Items["tbbPrint"].Enabled = isSet;
        }
    }

    /// <summary>
    /// The tree of print sets; each node's Tag is its set.
    /// </summary>
    public class IndexNavigator : UserControl
    {
        public TreeView tree;

        public IndexNavigator()
        {
            Label title = new Label();
            title.Text = "打印集";
            title.Dock = DockStyle.Top;
            title.Height = 32;
            title.TextAlign = ContentAlignment.MiddleLeft;
            title.Font = new Font("微软雅黑", 9F, FontStyle.Bold);
            title.BackgroundImage = Microsoft.WinModules.Properties.Resources.titleBlock;
            this.tree = new TreeView();
            this.tree.Dock = DockStyle.Fill;
            this.tree.Font = new Font("微软雅黑", 10F);
            this.tree.HideSelection = false;
            this.tree.BorderStyle = BorderStyle.None;
            this.Controls.Add(this.tree);
            this.Controls.Add(title);
        }

        public void ShowData(List<PrintSetData> _sets)
        {
            this.tree.Nodes.Clear();
            foreach (PrintSetData set in _sets)
            {
                TreeNode node = this.tree.Nodes.Add(set.SetName);
                node.Tag = set;
            }
        }
    }

    /// <summary>
    /// The label module's page: the print sets on the left, the chosen set's print list beside
    /// them, and the tool bar that imports rows and opens the print window.
    /// </summary>
    public class FrmIndex : FlatDefaultBase
    {
        public IndexToolPanel toolPanel;
        public IndexNavigator navigator;
        public PrintList printList;

        public FrmIndex()
        {
            this.Text = "标签打印";
            this.ClientSize = new Size(1100, 720);
            this.BackColor = Color.White;
            this.baseBodyPanel.Visible = false;
            this.Config = new LabelBuilderConfig();
        }

        public LabelBuilderConfig Config { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitFace();
            this.InitData();
        }

        private void InitFace()
        {
            this.navigator = new IndexNavigator();
            this.navigator.Dock = DockStyle.Left;
            this.navigator.Width = 200;
            this.navigator.tree.AfterSelect += delegate (object sender, TreeViewEventArgs e)
            {
                this.printList.lblTitle.Text = "打印商品列表 - " + e.Node.Text;
                this.printList.LoadData(e.Node);
                this.printList.SetEnabled();
                this.toolPanel.SetEnabled();
            };
            this.toolPanel = new IndexToolPanel(this);
            this.toolPanel.Dock = DockStyle.Top;
            this.printList = new PrintList(this, this.toolPanel.toolbar);
            this.printList.Dock = DockStyle.Fill;
            // Docked from the last control to the first: title bar, tool bar, tree, list.
            this.Controls.Add(this.toolPanel);
            this.Controls.Add(this.navigator);
            this.Controls.Add(this.printList);
            this.Controls.SetChildIndex(this.toolPanel, 0);
            this.Controls.SetChildIndex(this.navigator, 0);
            this.Controls.SetChildIndex(this.printList, 0);
        }

        private void InitData()
        {
            SQLResult<List<PrintSetData>> result = this.Config.PrintSetProxy.Select();
            if (string.IsNullOrEmpty(result.ErrMessage) == false)
            {
                UIAssistorEx.ShowError(result);
                return;
            }
            this.navigator.ShowData(result.Data);
            if (this.navigator.tree.Nodes.Count > 0)
            {
                this.navigator.tree.SelectedNode = this.navigator.tree.Nodes[0];
            }
            this.toolPanel.SetEnabled();
        }

        /// <summary>
        /// The id of the print set being worked on, 0 when none is chosen.
        /// </summary>
        public long GetCurrentSetId()
        {
            TreeNode node = this.navigator.tree.SelectedNode;
            return node == null ? 0 : (node.Tag as PrintSetData).SetId;
        }

        /// <summary>
        /// Adds the lines of an order chosen in the order dialog to the print list.
        /// </summary>
        public void ImportOrder()
        {
            FrmSelectOrder frm = new FrmSelectOrder();
            frm.Proxy = this.Config.ImportSourceProxy;
            frm.RequestData = this.Config.ImportRequestData;
            if (UIAssistorEx.ShowMaskFlatDialog(frm, true) != DialogResult.OK)
            {
                return;
            }
            this.printList.AddItems(frm.Result);
        }

        /// <summary>
        /// Opens the print window on the rows to print: the checked ones, or all.
        /// </summary>
        public void Print()
        {
            PrintBrowser.FrmMain frm = new PrintBrowser.FrmMain();
            frm.LabelProxy = this.Config.LabelProxy;
            frm.PrintList = this.printList.GetData();
            UIAssistorEx.ShowDialog(frm, this);
        }
    }
}
