/*
 * On load, reads the two settings from the ZalreNoOther ini and lists the installed SAPI voices.
 * OK writes both settings back, and Cancel or Esc closes without writing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SpeechLib;

namespace DalreVo
{
    /// <summary>
    /// Voice announcement settings: whether a received payment is announced (EnableVoice) and with which
    /// installed voice (PlayerIndex, the index handed to JalvinoVoicePlay; -2 = none), saved in the
    /// ZalreNoOther ini that the plug-ins share.
    /// </summary>
    public class FrmVoiceSelect : Form
    {
        private CheckBox chkEnable;
        private ComboBox cboVoice;

        public FrmVoiceSelect()
        {
            this.Text = "语音播报设置";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(360, 150);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.TopMost = true;
            this.chkEnable = new CheckBox { Text = "收款成功后语音播报", Location = new Point(20, 16), AutoSize = true };
            this.Controls.Add(new Label { Text = "语音", Location = new Point(20, 56), AutoSize = true });
            this.cboVoice = new ComboBox { Location = new Point(70, 52), Width = 260, DropDownStyle = ComboBoxStyle.DropDownList };
            Button btnOk = new Button { Text = "确定", Location = new Point(160, 100), Size = new Size(80, 30) };
            // Because it is also the CancelButton, Esc closes the form with Cancel and skips
            // saving.
            Button btnCancel = new Button { Text = "取消", Location = new Point(250, 100), Size = new Size(80, 30), DialogResult = DialogResult.Cancel };
            btnOk.Click += this.btnOk_Click;
            // Enter runs btnOk_Click and saves.
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
            this.Controls.AddRange(new Control[] { this.chkEnable, this.cboVoice, btnOk, btnCancel });
            this.Load += this.FrmVoiceSelect_Load;
        }

        private void FrmVoiceSelect_Load(object sender, EventArgs e)
        {
            // Only the exact text "1" enables announcing. A missing key reads as "0".
            this.chkEnable.Checked = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "EnableVoice", "0", GParam.ZalreNoOtherIniFname) == "1";
            try
            {
                // If SAPI fails, the error is logged and the list stays empty, which gives
                // SelectedIndex -1 below.
                ISpeechObjectTokens voices = new SpVoiceClass().GetVoices(string.Empty, string.Empty);
                for (int i = 0; i < voices.Count; i++)
                {
                    // The list keeps SAPI's token order, so the stored index is a position in that
                    // order.
                    this.cboVoice.Items.Add(voices.Item(i).GetDescription());
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("FrmVoiceSelect voices:" + ex.Message);
            }
            // Text that is not a number becomes -2.
            int index = SIString.TryInt(SIIniFile.GetLocalSysParam(GParam.IniSectionName, "PlayerIndex", "-2", GParam.ZalreNoOtherIniFname), -2);
            // An out-of-range index falls back to the first voice, or to none when the list is
            // empty. For example, a stored 5 with 3 voices selects 0, and a stored -2 with no
            // voices selects -1.
            this.cboVoice.SelectedIndex = index >= 0 && index < this.cboVoice.Items.Count ? index : (this.cboVoice.Items.Count > 0 ? 0 : -1);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "EnableVoice", this.chkEnable.Checked ? "1" : "0", GParam.ZalreNoOtherIniFname);
            // With no voice selected, -2 is written. A stored -2 shown with voices present is
            // pre-selected as 0 on load, so pressing OK saves "0".
            SIIniFile.SetLocalSysParam(GParam.IniSectionName, "PlayerIndex", this.cboVoice.SelectedIndex >= 0 ? this.cboVoice.SelectedIndex.ToString() : "-2", GParam.ZalreNoOtherIniFname);
            this.DialogResult = DialogResult.OK;
        }
    }
}
