/*
 * Lets the user name a new print setup built from the settings in SetupData and inserts it through
 * PrintSetupDao. The frame's confirm button runs Confirm, and the dialog closes with OK only when
 * the name is given and the insert reports no error. Callers set SetupData before showing the
 * dialog and read Result after an OK.
 */
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.WinControls.Designers.CacheDao.Print;
using WinModules.Common.AssistTool;

namespace WinModules.Common.OtherDialogs
{
    /// <summary>
    /// Adds (Action "add") the given settings as a new named print setup; Result is the stored
    /// setup.
    /// </summary>
    public class FrmCreatePrintSetup : FrmDialogBase
    {
        private readonly TextBox txtSetupName = new TextBox();

        public FrmCreatePrintSetup()
        {
            this.Text = "新增打印配置";
            this.ClientSize = new Size(360, 170);
            this.txtSetupName.Name = "txtSetupName";
            // Typed names are cut off at 50 characters.
            this.txtSetupName.MaxLength = 50;
            this.AddField("配置名称", this.txtSetupName, 20);
            this.AcceptButton = this.btnConfirm;
        }

        public string Action { get; set; }

        public PrintSetupData SetupData { get; set; }

        public PrintSetupData Result { get; set; }

        protected override bool Confirm()
        {
            string name = this.txtSetupName.Text.Trim();
            // The name is trimmed first, so a name of only spaces counts as empty and keeps the
            // dialog open.
            if (name == "")
            {
                UIAssistorEx.ShowError(new SQLResult<object> { ErrKey = "ValidateSetupName", ErrMessage = "请输入配置名称！" });
                return false;
            }
            // The name and a zero SetupId are set on the object Serial.Copy returns, not on
            // SetupData itself, before it goes to Insert.
            PrintSetupData data = (PrintSetupData)Serial.Copy(this.SetupData);
            data.SetupName = name;
            data.SetupId = 0;
            SQLResult<PrintSetupData> result = new PrintSetupDao().Insert(data);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                UIAssistorEx.ShowError(result);
                return false;
            }
            // Result takes the Data the insert returns rather than the local object, so the caller
            // sees the setup as the store handed it back.
            this.Result = result.Data;
            return true;
        }
    }
}
