using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls.Default.DropDownIcon
{
    /// <summary>
    /// The drop-down list of a search box: the rows found, one of which is picked by a double
    /// click or Enter (AfterPick), Esc closes it.
    /// </summary>
    public class FrmDropDownListOne : Form
    {
        public DataGridViewEx dg;
        private readonly Label lblNoFound;

        public FrmDropDownListOne()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.KeyPreview = true;
            this.Padding = new Padding(1);
            this.BackColor = Color.Silver;
            this.dg = new DataGridViewEx();
            this.dg.Name = "dg";
            this.dg.Dock = DockStyle.Fill;
            this.dg.ReadOnly = true;
            this.dg.MultiSelect = false;
            this.dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dg.BackgroundColor = Color.White;
            this.dg.CellDoubleClick += delegate (object sender, DataGridViewCellEventArgs e)
            {
                if (e.RowIndex >= 0)
                    this.Pick();
            };
            // The unbound row-number column of a virtual-mode list.
            this.dg.CellValueNeeded += delegate (object sender, DataGridViewCellValueEventArgs e)
            {
                if (this.dg.Columns[e.ColumnIndex].Name == "RecNo")
                    e.Value = (e.RowIndex + 1).ToString();
            };
            this.lblNoFound = new Label();
            this.lblNoFound.Name = "lblNoFound";
            this.lblNoFound.Dock = DockStyle.Fill;
            this.lblNoFound.BackColor = Color.White;
            this.lblNoFound.ForeColor = Color.Gray;
            this.lblNoFound.TextAlign = ContentAlignment.MiddleCenter;
            this.lblNoFound.Visible = false;
            this.Controls.Add(this.dg);
            this.Controls.Add(this.lblNoFound);
        }

        /// <summary>
        /// Called with the picked row.
        /// </summary>
        public System.Action<object> AfterPick { get; set; }

        /// <summary>
        /// The text shown when nothing was found.
        /// </summary>
        public string NoFoundPrompt { get; set; }

        /// <summary>
        /// Shows the rows, the first current;
        /// with _isFocus the list takes the keyboard, so Enter picks it; otherwise the owner keeps it.
        /// </summary>
        public void ShowData(List<object> _list, bool _isFocus)
        {
            this.dg.SetBindSource<object>(_list);
            this.lblNoFound.Text = this.NoFoundPrompt;
            this.lblNoFound.Visible = _list == null || _list.Count == 0;
            if (!this.Visible)
                this.Show(this.Owner);
            this.BringToFront();
            if (_isFocus)
            {
                this.Activate();
                this.dg.Focus();
            }
            else if (this.Owner != null)
                this.Owner.Focus(); // Mono gives a form the keyboard when it is shown
        }

        /// <summary>
        /// Picks the current row, if any.
        /// </summary>
        public void Pick()
        {
            object data = this.dg.CurrentRow == null ? null : this.dg.CurrentRow.DataBoundItem;
            if (data == null)
                return;
            this.Hide();
            if (this.AfterPick != null)
                this.AfterPick(data);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                this.Pick();
                return true;
            }
            if (keyData == Keys.Escape)
            {
                this.Hide();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
