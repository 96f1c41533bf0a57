/*
 * Shows the labels returned by Proxy.Select in a read-only, single-row grid and returns the chosen
 * row's LabelData. Proxy must be set before the form loads; Present and CurrentLabel may be left
 * null. On load the grid takes its columns from Present.ListPresent, or generates them when
 * Present is null. It is then bound to the list, and the row whose LabelId matches CurrentLabel
 * becomes current. Double-clicking a data row acts like confirm.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Designers.CacheDao.Label;
using WinModules.Common.AssistTool;
using WinModules.LabelBuilder.Common.AssistTool;

namespace WinModules.Common.OtherDialogs
{
    /// <summary>
    /// Picks a label from the labels the proxy lists, in the grid Present describes; the current
    /// label is preselected.
    /// </summary>
    public class FrmList_SelectDialog : FrmDialogBase
    {
        private readonly DataGridViewEx dg = new DataGridViewEx();

        public FrmList_SelectDialog()
        {
            this.Text = "选择标签";
            this.ClientSize = new Size(520, 600);
            this.dg.Name = "dg";
            this.dg.Dock = DockStyle.Fill;
            this.dg.ReadOnly = true;
            this.dg.MultiSelect = false;
            this.dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dg.BackgroundColor = Color.White;
            this.dg.CellDoubleClick += delegate (object sender, DataGridViewCellEventArgs e)
            {
                // A header double-click arrives with RowIndex -1 and is ignored.
                if (e.RowIndex >= 0)
                    this.btnConfirm.PerformClick();
            };
            this.body.Controls.Add(this.dg);
        }

        public LabelData CurrentLabel { get; set; }

        public LabelProxyBase Proxy { get; set; }

        public LabelPresentData Present { get; set; }

        public LabelData Result { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.Present != null)
                this.dg.SetGridStyle(this.Present.ListPresent);
            else
                this.dg.AutoGenerateColumns = true;
            // A new LabelQuery with nothing set is passed, so which labels come back is left to
            // the proxy.
            SQLResult<List<LabelData>> result = this.Proxy.Select(new LabelQuery());
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                UIAssistorEx.ShowError(result);
                // After a failed query the grid is never bound, and the dialog stays open.
                return;
            }
            this.dg.SetBindSource(result.Data);
            foreach (DataGridViewRow row in this.dg.Rows)
            {
                // Every row is checked, and the cast assumes each bound item is a LabelData.
                // Making the first cell current moves the selection to the matching row; a row
                // with no cells is skipped.
                if (this.CurrentLabel != null && ((LabelData)row.DataBoundItem).LabelId == this.CurrentLabel.LabelId && row.Cells.Count > 0)
                    this.dg.CurrentCell = row.Cells[0];
            }
        }

        protected override bool Confirm()
        {
            // With no current row the user gets a prompt and the dialog stays open.
            if (this.dg.CurrentRow == null)
            {
                UIAssistorEx.ShowError(new SQLResult<object> { ErrKey = "ValidateLabel", ErrMessage = "请选择标签！" });
                return false;
            }
            this.Result = this.dg.CurrentRow.DataBoundItem as LabelData;
            return true;
        }
    }
}
