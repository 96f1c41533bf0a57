/*
 * Helpers that show forms as modal dialogs and display error results. Most methods build a prompt
 * or confirm form, apply the size, font and alignment options, and pass it to
 * UIAssistor.ShowMaskDialog. The container for that call is the shared static MaskForm, except in
 * the ShowYesNo overload that takes a container. The DialogResult comes back to the caller.
 * MaskForm must be assigned before any method that reads it is called.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using System.Drawing;
using WinModules.Common.MessageDialogs;
using Microsoft.WinControls;
using Microsoft.WinControls.Base;

namespace WinModules.Common.AssistTool
{
    public class UIAssistorEx
    {
        #region 遮遍式窗口

        /// <summary>
        /// Shared container for every mask dialog. The reference-top options read its Width and
        /// Height directly, so those paths fail while it is null.
        /// </summary>
        public static Form MaskForm { get; set; }

        /// <summary>
        /// With no reference form, the dialog opens at its own default position and size. Otherwise
        /// StartPosition is set to Manual so the copied Top and Left are used, and the dialog
        /// covers the reference form's bounds exactly.
        /// </summary>
        public static DialogResult ShowDialog(Form _form, Form _referForm = null)
        {
            _form.ShowInTaskbar = false;
            if (_referForm != null)
            {
                _form.StartPosition = FormStartPosition.Manual;
                _form.Top = _referForm.Top;
                _form.Left = _referForm.Left;
                _form.Width = _referForm.Width;
                _form.Height = _referForm.Height;
            }
            return _form.ShowDialog();
        }

        /// <summary>
        /// With _isReferenceTopForm the form is inset one pixel on every side of MaskForm: an
        /// 800x600 MaskForm gives a form at (1,1) sized 798x598.
        /// </summary>
        public static DialogResult ShowMaskFlatDialog(Form _form, bool _isReferenceTopForm = false)
        {
            if (_isReferenceTopForm)
            {
                _form.Top = 1;
                _form.Left = 1;
                _form.Width = MaskForm.Width - 2;
                _form.Height = MaskForm.Height - 2;
            }
            return UIAssistor.ShowMaskDialog(MaskForm, _form, PanelDockStyle.Fit, 0, 0, 0, 0);
        }

        /// <summary>
        /// Wraps a bare control in a new Form so it can go through the same mask-dialog call. The
        /// wrapper takes MaskForm's size or the control's own size, and the control is docked Fill
        /// so it stretches to that size.
        /// </summary>
        public static DialogResult ShowMaskFlatDialog(Control _ctl, bool _isReferenceTopForm = false)
        {
            Form formContainer = new Form();
            if (_isReferenceTopForm)
            {
                formContainer.Width = MaskForm.Width;
                formContainer.Height = MaskForm.Height;
            }
            else
            {
                formContainer.Width = _ctl.Width;
                formContainer.Height = _ctl.Height;
            }
            _ctl.Dock = DockStyle.Fill;
            formContainer.Controls.Add(_ctl);
            return UIAssistor.ShowMaskDialog(MaskForm, formContainer, PanelDockStyle.Fit, 0, 0, 0, 0);
        }

        #endregion 

        #region 常用提示框

        public static DialogResult ShowPrompt(string _prompt, int _width = 0, int _height = 0, int _offsetTop = 0, Font _font = null)
        {
            return ShowPrompt(_prompt, "", _width, _height, _offsetTop, _font);
        }
        public static DialogResult ShowPromptWithOffset(string _prompt, string _note, int _offsetTop = 0, Font _font = null)
        {
            return ShowPrompt(_prompt, _note, 0, 0, _offsetTop, _font);
        }
        /// <summary>
        /// A width of 100 or less and a height of 20 or less are ignored, so the defaults of 0 keep
        /// the form's own size: for example, _width 80 leaves the width unchanged, while 300
        /// applies. The top offset is passed to ShowMaskDialog here, whereas ShowConfirm sets it on
        /// the form instead.
        /// </summary>
        public static DialogResult ShowPrompt(string _prompt, string _note, int _width = 0, int _height = 0, int _offsetTop = 0, Font _font = null)
        {
            FrmPromptDialog form = new FrmPromptDialog();
            form.Prompt = _prompt;
            form.Note = _note;
            //调用外部传进来的字体
            if (_font != null)
            {
                form.lblPrompt.Font = _font;
            }
            if (_width > 100)
            {
                form.Width = _width;
            }
            if (_height > 20)
            {
                form.Height = _height;
            }
            return UIAssistor.ShowMaskDialog(MaskForm, form, PanelDockStyle.Fit, 0, _offsetTop, 0, 0);
        }

        public static DialogResult ShowConfirm(string _prompt, int _width = 0, int _height = 0, int _offsetTop = 0, Font _font = null)
        {
            return ShowConfirm(_prompt, "", _width, _height, _offsetTop, _font);
        }
        public static DialogResult ShowConfirmWithOffset(string _prompt, string _note, int _offsetTop = 0, Font _font = null)
        {
            return ShowConfirm(_prompt, _note, 0, 0, _offsetTop, _font);
        }

        public static DialogResult ShowConfirm(string _prompt, string _note, int _width = 0, int _height = 0, int _offsetTop = 0, Font _font = null)
        {
            FrmConfirmDialog form = new FrmConfirmDialog();
            form.Prompt = _prompt;
            form.Note = _note;
            form.OffsetTop = _offsetTop;
            if (_font != null)
            {
                form.lblPrompt.Font = _font;
            }
            if (_width > 100)
            {
                form.Width = _width;
            }
            if (_height > 20)
            {
                form.Height = _height;
            }
            return UIAssistor.ShowMaskDialog(MaskForm, form, PanelDockStyle.Fit, 0, 0, 0, 0);
        }

        public static DialogResult ShowYesNo(string _prompt, int _width = 0, int _height = 0, int _offsetTop = 0, Font _font = null, 
            ContentAlignment _promptAlign = ContentAlignment.MiddleCenter, 
            ContentAlignment _noteAlign = ContentAlignment.MiddleCenter,
            int _indent = 0)
        {
            return ShowYesNo(MaskForm, _prompt, "", _width, _height, _offsetTop, _font, _promptAlign, _noteAlign, _indent);
        }

        public static DialogResult ShowYesNoWidthOffset(string _prompt, string _note = "",
            int _offsetTop = 0, Font _font = null,
            ContentAlignment _promptAlign = ContentAlignment.MiddleCenter,
            ContentAlignment _noteAlign = ContentAlignment.MiddleCenter,
            int _indent = 0)
        {
            return ShowYesNo(MaskForm, _prompt, _note, 0, 0, _offsetTop, _font, _promptAlign, _noteAlign, _indent);
        }

        /// <summary>
        /// Unlike the other overloads, this one shows the dialog inside the given container rather
        /// than MaskForm. Indent is set only when positive, so 0 keeps the form's default.
        /// </summary>
        public static DialogResult ShowYesNo(Control _container, string _prompt, string _note = "", int _width = 0, int _height = 0, int _offsetTop = 0, Font _font = null,
            ContentAlignment _promptAlign = ContentAlignment.MiddleCenter,
            ContentAlignment _noteAlign = ContentAlignment.MiddleCenter,
            int _indent = 0)
        {
            FrmConfirmDialog form = new FrmConfirmDialog();
            form.OffsetTop = _offsetTop;
            form.Note = _note;
            form.TextAlign = _promptAlign;
            form.TipAlign = _noteAlign;

            if (_indent > 0)
            {
                form.Indent = _indent;
            }

            if (_font != null)
            {
                form.lblPrompt.Font = _font;
            }

            form.Prompt = _prompt;
            if (_width > 100)
            {
                form.Width = _width;
            }
            if (_height > 20)
            {
                form.Height = _height;
            }
            return UIAssistor.ShowMaskDialog(_container, form, PanelDockStyle.Fit, 0, 0, 0, 0);
        }

        #endregion

        #region 显示出错信息

        /// <summary>
        /// Reads ErrKey and ErrMessage from any result object by property name, with null passed as
        /// the fallback. If the key contains "validate" in any letter case (for example
        /// "UserValidateFailed"), only the message is shown in an information box. Any other key,
        /// including null, shows the message in an error box with a general failure prefix. A null
        /// result shows nothing.
        /// </summary>
        public static void ShowError(object _result)
        {
            if (_result == null)
                return;
            Func<string> funcErrKey = () => { return Microsoft.Common.Entity.GetProperty<string>(_result, "ErrKey", null); };
            Func<string> funcErrMsg = () => { return Microsoft.Common.Entity.GetProperty<string>(_result, "ErrMessage", null); };
            string errKey = funcErrKey();
            string errMsg = funcErrMsg();
            if (errKey != null && errKey.ToLower().IndexOf("validate") >= 0)
            {
                System.Windows.Forms.MessageBox.Show(errMsg, "系统提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("系统运行出错!\r\n详细：" + errMsg, "系统提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        #endregion
    }
}
