/*
 * A debug dialog that shows the current StartParam values, with fixed fallbacks for some blank
 * ones, and writes the edited values back on confirm. On load, the product combo is filled from
 * the ProductVerType names and the text boxes from StartParam. Confirm maps the chosen name back
 * to its enum value, copies every field into StartParam and builds IpcServerUri from the process
 * id, process name, branch number and POS id. Cancel builds the same URI from the unchanged
 * StartParam values. Both buttons then close the form.
 */
using System;
using System.Windows.Forms;

namespace ViceDisplay
{
    /// <summary>
    /// 启动参数调试
    /// </summary>
    public partial class FrmDebugStartParam : Form
    {
        /// <summary>
        /// 闲置构造
        /// </summary>
        public FrmDebugStartParam()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDebugStartParam_Load(object sender, EventArgs e)
        {
            foreach (string item in Enum.GetNames(typeof(ProductVerType)))
            {
                this.cmbProductVer.Items.Add(item);
            }

            // When StartParam.ProductVer is not a defined name, GetName returns null and the combo
            // is left with no selection.
            this.cmbProductVer.SelectedItem = Enum.GetName(typeof(ProductVerType), StartParam.ProductVer);
            if (!string.IsNullOrEmpty(StartParam.ServerConnStr))
            {
                this.txtServerConnStr.Text = StartParam.ServerConnStr;
            }
            // Local connection, branch, stock, POS and operator fields always get a fallback when
            // blank. The server, XML and INI boxes keep their designer text instead.
            if (string.IsNullOrEmpty(StartParam.LocalConnStr))
            {
                this.txtLocalConnStr.Text = @"\item.db";
            }
            else
            {
                this.txtLocalConnStr.Text = StartParam.LocalConnStr;
            }
            if (string.IsNullOrEmpty(StartParam.BranchNo))
            {
                this.txtBranchNo.Text = "000002";
            }
            else
            {
                this.txtBranchNo.Text = StartParam.BranchNo;
            }
            if (string.IsNullOrEmpty(StartParam.StockNo))
            {
                this.txtStockNo.Text = "000002";
            }
            else
            {
                this.txtStockNo.Text = StartParam.StockNo;
            }
            if (string.IsNullOrEmpty(StartParam.PosId))
            {
                this.txtPosId.Text = "1234";
            }
            else
            {
                this.txtPosId.Text = StartParam.PosId;
            }
            if (string.IsNullOrEmpty(StartParam.OperId))
            {
                this.txtOperId.Text = "1001";
            }
            else
            {
                this.txtOperId.Text = StartParam.OperId;
            }
            if (!string.IsNullOrEmpty(StartParam.XmlFilePath))
            {
                this.txtXmlFilePath.Text = StartParam.XmlFilePath;
            }
            if(!string.IsNullOrEmpty(StartParam.IniFilePath))
            {
                this.txtIniFilePath.Text = StartParam.IniFilePath;
            }
            this.lblProcessId.Text = StartParam.ProcessId.ToString();
            this.lblProcessName.Text = StartParam.ProcessName;
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel uses the stored StartParam values without trimming, so the URI reflects
            // whatever was set before the dialog opened.
            StartParam.IpcServerUri = StartParam.ProcessId.ToString() + StartParam.ProcessName + StartParam.BranchNo + StartParam.PosId;
            this.Close();
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            string prod = (string)this.cmbProductVer.SelectedItem;
            string[] paramArr = Enum.GetNames(typeof(ProductVerType));
            int index = 0;
            // GetNames and GetValues list the members in the same order, so position i in one
            // matches position i in the other. With no selection, prod is null, nothing matches,
            // and index stays 0, which selects the first enum value.
            for (int i = 0; i < paramArr.Length; i++ )
            {
                if (paramArr[i] == prod)
                {
                    index = i;
                    break;
                }
            }
            StartParam.ProductVer = (ProductVerType)Enum.GetValues(typeof(ProductVerType)).GetValue(index);
            StartParam.ServerConnStr = this.txtServerConnStr.Text;
            StartParam.LocalConnStr = this.txtLocalConnStr.Text;
            StartParam.BranchNo = this.txtBranchNo.Text;
            StartParam.StockNo = this.txtStockNo.Text;
            StartParam.PosId = this.txtPosId.Text;
            StartParam.OperId = this.txtOperId.Text;
            StartParam.XmlFilePath = this.txtXmlFilePath.Text;
            StartParam.IniFilePath = this.txtIniFilePath.Text;
            // Branch and POS are trimmed only inside the URI; the stored BranchNo and PosId keep
            // the raw text. For example, process id "4321", name "pos", branch " 000002" and POS
            // "1234 " give "4321pos0000021234".
            StartParam.IpcServerUri = this.lblProcessId.Text + this.lblProcessName.Text + this.txtBranchNo.Text.Trim() + this.txtPosId.Text.Trim();
            this.Close();
        }
    }
}
