/*
 * Checks the prompt, confirm and yes/no helpers of UIAssistorEx over a shown form that serves as
 * the mask form, then checks how ShowError turns an SQLResult error into message box text. A
 * ModalWatcher hands each dialog that opens to a callback. The callback records the dialog's type,
 * prompt, note and whether it lies over the mask, then closes it with the current value of answer.
 * Because the callback reads answer only when a dialog opens, answer must be set before each
 * helper call.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Front.Tests.Common;
using Microsoft.Common;
using WinModules.Common.AssistTool;
using WinModules.Common.MessageDialogs;
using Xunit;

namespace Front.Tests.WinModules
{
    public class PromptTests
    {
        [Fact]
        public void J16_PromptConfirmYesNo_ShowOverTheMaskForm()
        {
            // Manual start position keeps the 900x700 bounds at the origin, so the containment
            // check compares fixed rectangles.
            using (Form main = new Form { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(0, 0, 900, 700) })
            using (ModalWatcher watcher = new ModalWatcher())
            {
                main.Show();
                UIAssistorEx.MaskForm = main;
                List<string> seen = new List<string>();
                DialogResult answer = DialogResult.OK;
                watcher.OnForm = f =>
                {
                    FrmPromptDialog dialog = f as FrmPromptDialog;
                    if (dialog == null)
                        return;
                    // The dialog is owned by the mask, which lies over the whole mask form.
                    bool isOverMask = f.Owner != null && f.Owner.Owner == main && f.Owner.Bounds == main.Bounds && main.Bounds.Contains(f.Bounds);
                    seen.Add(f.GetType().Name + ":" + dialog.Prompt + "|" + dialog.Note + "|" + isOverMask);
                    // Setting DialogResult closes the modal dialog, and the helper call returns
                    // that value.
                    f.DialogResult = answer;
                };
                Assert.Equal(DialogResult.OK, UIAssistorEx.ShowPrompt("保存成功"));
                answer = DialogResult.Cancel;
                Assert.Equal(DialogResult.Cancel, UIAssistorEx.ShowConfirm("确定删除吗？", "删除后不能恢复"));
                answer = DialogResult.OK;
                Assert.Equal(DialogResult.OK, UIAssistorEx.ShowYesNo("放弃修改吗？"));
                // ShowConfirm and ShowYesNo both open FrmConfirmDialog. A missing note leaves two
                // adjacent separators.
                Assert.Equal(new[] { "FrmPromptDialog:保存成功||True", "FrmConfirmDialog:确定删除吗？|删除后不能恢复|True", "FrmConfirmDialog:放弃修改吗？||True" }, seen);
            }
        }

        [Theory]
        [InlineData("ValidateName", "名称不能为空", "名称不能为空")]
        [InlineData("DbError", "连接失败", "系统运行出错!\r\n详细：连接失败")]
        [InlineData(null, "连接失败", "系统运行出错!\r\n详细：连接失败")]
        public void ShowError_ValidationKeyIsAUserMessage_AnythingElseASystemError(string _key, string _message, string _shown)
        {
            using (ModalWatcher watcher = new ModalWatcher())
            {
                // Only the key ValidateName shows the message unchanged. Another key, or a null
                // key, wraps it in the system error text.
                UIAssistorEx.ShowError(new SQLResult<object> { ErrKey = _key, ErrMessage = _message });
                Assert.Equal(new[] { _shown }, watcher.Messages);
            }
        }
    }
}
