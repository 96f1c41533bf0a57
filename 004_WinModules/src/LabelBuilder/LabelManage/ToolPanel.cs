/*
 * Toolbar control for the label builder that hosts a LabelManager and routes each toolbar click to
 * it and to the main form. The manager is created in InitFace when the control loads, so manager
 * and CurrentLabel are only usable after OnLoad. Every click is dispatched by item name and then
 * followed by SetEnabled, which recomputes the buttons from the current label, its IsNew flag and
 * the designer's IsModify flag. Export and Import move the label as JSON text in a .txt file. When
 * frmMain.Caller is "edit", most buttons and the manager are hidden, leaving Save and Exit.
 */
using System;
using System.Windows.Forms;

using Microsoft.Common;
using Microsoft.WinControls.Designers;
using WinModules.Common.AssistTool;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.AjaxJsonEx;


namespace WinModules.LabelBuilder.LabelManage
{
    public partial class ToolPanel : UserControl
    {
        private FrmMain frmMain;
        /// <summary>
        /// Null until InitFace runs from OnLoad.
        /// </summary>
        public LabelManager manager;

        public ToolPanel(FrmMain _frmMain)
        {
            this.frmMain = _frmMain;
            this.InitializeComponent();
        }

        public LabelData CurrentLabel
        {
            get { return this.manager.CurrentLabel; }
        }

          protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitFace();
        }

        private void toolbar_itemClicked(System.Object sender, ToolStripItemClickedEventArgs e)
        {
            // The cases match the Name values set in the designer; separators and other items fall
            // through with no action.
            switch (e.ClickedItem.Name)
            {
                case "tbbAdd":
                    this.Add();
                    break;
                case "tbbEdit":
                    this.Edit();
                    break;
                case "tbbDelete":
                    this.Delete();
                    break;
                case "tbbReject":
                    this.Reject();
                    break;
                case "tbbImport":
                    this.Import();
                      break;
                  case "tbbExport":
                      this.Export();
                      break;
                  case "tbbSave":
                    this.Save();
                    break;
                case "tbbExit":
                    this.Exit();
                    break;
            }
            // Runs after every click, including when an action returned early or showed an error.
            this.SetEnabled();
        }

        public void SetEnabled()
        {
            LabelData currentLabel = this.manager.CurrentLabel;
            bool existCurrLabel = (currentLabel != null) ? true : false;
            bool isNewLabel = (existCurrLabel && currentLabel.IsNew) ? true : false;
            // A missing labelEditor counts as unmodified.
            bool isModify = (this.frmMain.labelEditor != null && this.frmMain.labelEditor.designer.IsModify) ? true : false;
            // Example: an imported label has IsNew true, so change is true and only Save, Reject
            // and Export are enabled, with the manager disabled.
            bool change = (existCurrLabel && (isModify || isNewLabel));

            this.tbbAdd.Enabled = false;
            this.tbbEdit.Enabled = false;
            this.tbbDelete.Enabled = false;
            this.tbbExport.Enabled = existCurrLabel;
            this.tbbImport.Enabled = false;
            this.tbbSave.Enabled = false;
            this.tbbReject.Enabled = false;
            this.tbbExit.Enabled = false;
            if (change)
            {
                this.tbbSave.Enabled = true;
                this.tbbReject.Enabled = true;
                this.manager.Enabled = false;
            }
            else
            {
                this.tbbAdd.Enabled = true;
                this.tbbEdit.Enabled = existCurrLabel;
                this.tbbDelete.Enabled = existCurrLabel;
                this.tbbExit.Enabled = true;
                this.manager.Enabled = true;
            }
            // Import ends up enabled exactly when Reject is not, that is when there is no pending
            // change.
            this.tbbImport.Enabled = !this.tbbReject.Enabled;
        }

        private void InitFace()
        {
            LabelManager _manager = this.manager = new LabelManager(this.frmMain);
            _manager.Dock = DockStyle.Fill;
            // The manager uses the same Proxy as the main form.
            _manager.Proxy = this.frmMain.Proxy;
            this.ccLabelManager.Controls.Add(_manager);
            if (this.frmMain.Caller == "edit")
            {
                this.InitEditFace();
            }
            this.SetEnabled();
        }

        private void InitEditFace()
        {
            this.tbbAdd.Visible = false;
            this.tbbEdit.Visible = false;
            this.tbbDelete.Visible = false;
            this.tbbsp1.Visible = false;
            this.tbbExport.Visible = false;
            this.tbbImport.Visible = false;
            this.tbbsp2.Visible = false;
            this.tbbSave.Text = "确定";
            this.tbbReject.Visible = false;
            this.tbbExit.Text = "返回";
            this.ccLabelManager.Visible = false;
        }

        private void Add()
        {
            this.manager.Add();
            this.frmMain.SetEnabled();
        }
        private void Edit()
        {
            this.manager.Edit();
            this.frmMain.SetEnabled();
        }
        private void Delete()
        {
            this.manager.Delete();
            this.frmMain.SetEnabled();
            // Unlike Add and Edit, Delete refreshes the toolbar itself as well, before the click
            // handler does it again.
            this.SetEnabled();
        }

        private void Export()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "标签导出";
            dialog.DefaultExt = "txt";
            dialog.Filter = "普通文本|*.txt";
            dialog.OverwritePrompt = true;
            dialog.SupportMultiDottedExtensions = false;

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                // The exported data comes from labelEditor.GetData, not from manager.CurrentLabel;
                // a null labelEditor raises an exception that the catch below reports.
                string data = JsonTool.Serialize(this.frmMain.labelEditor.GetData());
                string file = dialog.FileName;
                string name = System.IO.Path.GetFileName(file);
                // Everything from the last dot of the file name is replaced by ".txt", e.g.
                // "C:\out\a.b.txt" becomes "C:\out\a.b.txt"; a name whose only dot is the leading
                // one keeps it and gets ".txt" appended.
                if (name.LastIndexOf(".") > 0)
                {
                    file = file.Substring(0, file.Length - name.Length + name.LastIndexOf("."));
                }
                file += ".txt";

                if (System.IO.File.Exists(file))
                {
                    System.IO.File.Delete(file);
                }
                IO.WriteStrToFileForUTF8(file, data, false, true);
                this.frmMain.SetEnabled();
            }
            catch (Exception ex)
            {
                MessageBox.Show("错误信息:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Import()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "标签导入";
            dialog.DefaultExt = "txt";
            dialog.Filter = "普通文本|*.txt";
            dialog.SupportMultiDottedExtensions = false;

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            try
            {
                string file = dialog.FileName;
                string name = System.IO.Path.GetFileName(file);
                // Same name rule as Export: "D:\x\label.txt" stays "D:\x\label.txt", while a name
                // of just ".txt" has its dot at index 0 and becomes ".txt.txt".
                if (name.LastIndexOf(".") > 0)
                {
                    file = file.Substring(0, file.Length - name.Length + name.LastIndexOf("."));
                }
                file += ".txt";
                if (!System.IO.File.Exists(file))
                {
                    UIAssistorEx.ShowPrompt("文件不存在！");
                    return;
                }
                string data = Microsoft.Common.IO.ReadStrFromFile(file);
                LabelData label = JsonTool.Deserialize<LabelData>(data, typeof(LabelData), false);
                // Marking the label as new makes SetEnabled treat it as an unsaved change, so Save
                // and Reject become available.
                label.IsNew = true;
                this.manager.CurrentLabel = label;
                this.manager.RefreshFace();
                this.frmMain.labelEditor.ShowData(label);
                this.frmMain.SetEnabled();
            }
            catch (Exception ex)
            {
                MessageBox.Show("错误信息:" + ex.Message, "系统错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Save()
        {
            // The main form is refreshed whether or not the save succeeded.
            bool saved = this.manager.Save();
            this.frmMain.SetEnabled();
            // In edit mode a successful save also sets the form result to OK.
            if (saved && this.frmMain.Caller == "edit")
            {
                this.frmMain.DialogResult = DialogResult.OK;
            }
        }

        private void Reject()
        {
            LabelData currentLabel = null;
            // CurrentLabel is non-null here because Reject is only enabled while a current label
            // exists.
            if (this.CurrentLabel.IsNew)
            {
                // A new label has no saved state, so the current and source labels are both
                // cleared.
                this.manager.CurrentLabel = currentLabel = this.manager.SourceLabel = null;
            }
            else
            {
                // An existing label is restored from SourceLabel via Serial.Copy.
                this.manager.CurrentLabel = currentLabel = Serial.Copy(this.manager.SourceLabel) as LabelData;
            }
            this.manager.RefreshFace();
            // The main form receives the restored label, or null for a discarded new label.
            this.frmMain.Reject(currentLabel);
            this.frmMain.SetEnabled();
        }

        private void Exit()
        {
            bool exist = (this.manager.CurrentLabel != null) ? true : false;
            // A new label with no designer modifications exits without asking.
            bool isModify = (exist && this.frmMain.labelEditor.designer.IsModify);
            if (isModify)
            {
                if (UIAssistorEx.ShowConfirm("数据已变更，真的放弃修改吗？") != DialogResult.OK)
                {
                    return;
                }
            }
            // Reached after confirmation or when nothing is modified.
            this.frmMain.DialogResult = DialogResult.Cancel;
        }
    }
}
