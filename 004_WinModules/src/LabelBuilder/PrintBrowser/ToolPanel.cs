/*
 * Lays out a tool strip of four named buttons and sends each click, by button name, to the main
 * form's setup object (choose, add, save) or closes the main form. After any click other than
 * exit, the Save button is enabled or disabled from setup.IsEditing, so it reflects the state the
 * setup action left behind.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WinModules.LabelBuilder.PrintBrowser
{
    /// <summary>
    /// The print window's tool bar: choose, add and save a named print setup, exit.
    /// </summary>
    public class ToolPanel : UserControl
    {
        private readonly FrmMain frmMain;
        private readonly ToolStrip toolbar = new ToolStrip();

        /// <summary>
        /// The main form is kept rather than its setup, so each click reads frmMain.setup anew and
        /// works with whatever setup object the form holds at that time.
        /// </summary>
        public ToolPanel(FrmMain _frmMain)
        {
            this.frmMain = _frmMain;
            this.toolbar.Name = "toolbar";
            this.toolbar.GripStyle = ToolStripGripStyle.Hidden;
            this.toolbar.Dock = DockStyle.Fill;
            this.toolbar.BackColor = Color.White;
            this.toolbar.Font = new Font("微软雅黑", 10F);
            this.toolbar.Items.Add(CreateButton("tbbSelect", "选择配置", Microsoft.WinModules.Properties.Resources.select));
            this.toolbar.Items.Add(CreateButton("tbbAdd", "新增配置", Microsoft.WinModules.Properties.Resources.saveNew));
            this.toolbar.Items.Add(CreateButton("tbbSave", "保存配置", Microsoft.WinModules.Properties.Resources.save));
            this.toolbar.Items.Add(CreateButton("tbbExit", "退出", Microsoft.WinModules.Properties.Resources.exit));
            // One handler serves every button: it switches on the item Name given in CreateButton,
            // so a name here and its case label must match exactly.
            this.toolbar.ItemClicked += new ToolStripItemClickedEventHandler(this.toolbar_itemClicked);
            this.Controls.Add(this.toolbar);
        }

        private static ToolStripButton CreateButton(string _name, string _text, Image _image)
        {
            ToolStripButton button = new ToolStripButton(_text, _image);
            button.Name = _name;
            return button;
        }

        private void toolbar_itemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            switch (e.ClickedItem.Name)
            {
                case "tbbSelect":
                    this.frmMain.setup.SelectSetup();
                    break;
                case "tbbAdd":
                    this.frmMain.setup.Add();
                    break;
                case "tbbSave":
                    this.frmMain.setup.Save();
                    break;
                // Exit returns at once, so SetEnabled is not run on a form that is closing.
                case "tbbExit":
                    this.frmMain.Close();
                    return;
            }
            // Reached after choose, add and save, and also for an item whose name matches no case.
            this.SetEnabled();
        }

        /// <summary>
        /// Save is offered while the shown settings differ from the chosen named setup.
        /// </summary>
        public void SetEnabled()
        {
            // Until the main form has its setup object, the Save button keeps whatever state it
            // had.
            if (this.frmMain.setup == null)
                return;
            // Items are looked up by key, which is the button Name "tbbSave".
            this.toolbar.Items["tbbSave"].Enabled = this.frmMain.setup.IsEditing;
        }
    }
}
