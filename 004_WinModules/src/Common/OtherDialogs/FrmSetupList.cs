/*
 * Loads the print setups stored for the logged-in tenant and branch into a three-column details
 * list and returns the picked setup. The columns are name, paper size and label name. Each row's
 * Tag holds its PrintSetupData, which Confirm hands back as Result. The first row is preselected,
 * so a plain confirm picks it. With an empty list, confirm shows a prompt and the dialog stays
 * open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.AppFace.Environment;
using Microsoft.WinControls.Designers.CacheDao.Print;
using WinModules.Common.AssistTool;

namespace WinModules.Common.OtherDialogs
{
    /// <summary>
    /// Picks one of the stored print setups of the logged-in branch (double click or "确定").
    /// </summary>
    public class FrmSetupList : FrmDialogBase
    {
        private readonly ListView lvSetup = new ListView();

        public FrmSetupList()
        {
            this.Text = "选择打印配置";
            this.ClientSize = new Size(520, 400);
            this.lvSetup.Name = "lvSetup";
            this.lvSetup.Dock = DockStyle.Fill;
            this.lvSetup.View = View.Details;
            this.lvSetup.FullRowSelect = true;
            this.lvSetup.MultiSelect = false;
            // With HideSelection off, the chosen row stays highlighted while focus is on the
            // buttons.
            this.lvSetup.HideSelection = false;
            this.lvSetup.Columns.Add("配置名称", 200);
            this.lvSetup.Columns.Add("纸张(mm)", 120);
            this.lvSetup.Columns.Add("标签", 150);
            this.lvSetup.DoubleClick += delegate { this.btnConfirm.PerformClick(); };
            this.body.Controls.Add(this.lvSetup);
        }

        public PrintSetupData Result { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The query uses the tenant and branch in AppCache.LoginData, so login data must be
            // set before this form loads.
            SQLResult<List<PrintSetupData>> result = new PrintSetupDao().SelectList(AppCache.LoginData.TenantId, AppCache.LoginData.BranchId);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                UIAssistorEx.ShowError(result);
                return;
            }
            foreach (PrintSetupData setup in result.Data)
            {
                // The code reads PaperSetupData and LabelSetupData without checks. Only the label
                // inside LabelSetupData may be null, which leaves the label column empty.
                PrintLabelSetupData label = setup.LabelSetupData;
                ListViewItem item = new ListViewItem(new string[] { setup.SetupName,
                    setup.PaperSetupData.Width + "×" + setup.PaperSetupData.Height,
                    label.LabelData == null ? "" : label.LabelData.LabelName });
                item.Tag = setup;
                this.lvSetup.Items.Add(item);
            }
            if (this.lvSetup.Items.Count > 0)
                this.lvSetup.Items[0].Selected = true;
        }

        protected override bool Confirm()
        {
            if (this.lvSetup.SelectedItems.Count == 0)
            {
                UIAssistorEx.ShowError(new SQLResult<object> { ErrKey = "ValidateSetup", ErrMessage = "请选择打印配置！" });
                return false;
            }
            // The setup stored in the row's Tag during load is the one returned.
            this.Result = this.lvSetup.SelectedItems[0].Tag as PrintSetupData;
            return true;
        }
    }
}
