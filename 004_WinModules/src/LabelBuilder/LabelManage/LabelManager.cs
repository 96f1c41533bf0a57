/*
 * Keeps the label combo in step with the labels the proxy stores and carries out the label list's
 * actions on FrmMain. RefreshFace reloads the list and selects CurrentLabel. Picking an entry
 * calls ShowLabel, which sets both label properties and passes CurrentLabel to FrmMain.ShowData.
 * Add creates an unsaved label, listed as an extra entry whose value is "0". Edit, Delete and Save
 * call the proxy only for stored labels, then refresh the combo. Proxy must be set before the
 * control loads, because OnLoad calls RefreshFace.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.Common.ShareModel;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Common;
using Microsoft.WinControls.Designers.CacheDao.Label;
using Microsoft.WinControls.Designers.Common;
using WinModules.Common.AssistTool;

namespace WinModules.LabelBuilder.LabelManage
{
    /// <summary>
    /// The label picker of the tool panel and the label list's work: new, rename, delete and save
    /// through the proxy. CurrentLabel is the label on the canvas (a new one is not stored yet);
    /// SourceLabel is it as last stored, which a discard restores.
    /// </summary>
    public class LabelManager : UserControl
    {
        private FrmMain frmMain;
        private Label lblTitle;
        public ComboBox cmbLabel;
        /// <summary>
        /// The stored labels behind the combo entries, in the same order, so entry i matches
        /// m_labels[i] for every stored label.
        /// </summary>
        private List<LabelData> m_labels = new List<LabelData>();
        /// <summary>
        /// True while RefreshFace rebuilds the items. This stops the SelectedIndexChanged events
        /// raised by Clear and by setting SelectedIndex from calling ShowLabel, which itself calls
        /// RefreshFace.
        /// </summary>
        private bool m_isShowing;

        public LabelManager(FrmMain _frmMain)
        {
            this.frmMain = _frmMain;
            this.lblTitle = new Label { Text = "当前标签：", Font = new Font("微软雅黑", 9F), TextAlign = ContentAlignment.MiddleRight, Bounds = new Rectangle(0, 10, 75, 24) };
            this.cmbLabel = new ComboBox { Name = "cmbLabel", DropDownStyle = ComboBoxStyle.DropDownList, Font = new Font("微软雅黑", 9F), Bounds = new Rectangle(78, 10, 250, 24) };
            this.cmbLabel.SelectedIndexChanged += cmbLabel_selectedIndexChanged;
            this.Controls.Add(this.cmbLabel);
            this.Controls.Add(this.lblTitle);
        }

        public LabelProxyBase Proxy { get; set; }

        public LabelData CurrentLabel { get; set; }

        public LabelData SourceLabel { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.RefreshFace();
        }

        private void cmbLabel_selectedIndexChanged(object sender, EventArgs e)
        {
            ComItemData item = this.cmbLabel.SelectedItem as ComItemData;
            // Value "0" marks the unsaved new label, which has no entry in m_labels.
            if (m_isShowing || item == null || item.Value == "0")
                return;
            // Value holds LabelId as text, so the ids are compared as strings. Find gives null
            // when no id matches.
            this.ShowLabel(m_labels.Find(l => l.LabelId.ToString() == item.Value));
        }

        /// <summary>
        /// Lists the stored labels afresh, a new label last, and picks the current one.
        /// </summary>
        public void RefreshFace()
        {
            SQLResult<List<LabelData>> result = this.Proxy.Select(new LabelQuery());
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                UIAssistorEx.ShowError(result);
                return;
            }
            // A null Data is treated as an empty list, so the loop and FindIndex below still work.
            m_labels = result.Data ?? new List<LabelData>();
            m_isShowing = true;
            this.cmbLabel.Items.Clear();
            foreach (LabelData label in m_labels)
            {
                this.cmbLabel.Items.Add(new ComItemData { Text = label.LabelName, Value = label.LabelId.ToString() });
            }
            if (this.CurrentLabel != null && this.CurrentLabel.IsNew)
            {
                this.cmbLabel.Items.Add(new ComItemData { Text = this.CurrentLabel.LabelName + "（未保存）", Value = "0" });
            }
            // With three stored labels and a new CurrentLabel, the unsaved entry is index 3 (Count
            // 4 minus 1). A stored label whose id is missing from the fresh list gets -1 from
            // FindIndex, which clears the selection.
            this.cmbLabel.SelectedIndex = this.CurrentLabel == null ? -1
                : this.CurrentLabel.IsNew ? this.cmbLabel.Items.Count - 1
                : m_labels.FindIndex(l => l.LabelId == this.CurrentLabel.LabelId);
            m_isShowing = false;
        }

        /// <summary>
        /// Puts a copy of the label on the canvas (null: none).
        /// </summary>
        public void ShowLabel(LabelData _label)
        {
            // SourceLabel takes the listed object and CurrentLabel takes what Serial.Copy returns.
            // RefreshFace then reselects the entry while m_isShowing stops the combo from calling
            // back here.
            this.SourceLabel = _label;
            this.CurrentLabel = Serial.Copy(_label) as LabelData;
            this.RefreshFace();
            this.frmMain.ShowData(this.CurrentLabel);
        }

        public void Add()
        {
            string name = this.AskName("新建标签", "新标签");
            if (name == null)
            {
                return;
            }
            // A new label has nothing stored, so SourceLabel is cleared. IsNew makes RefreshFace
            // add the unsaved entry and makes Save insert rather than update.
            this.SourceLabel = null;
            this.CurrentLabel = new LabelData { IsNew = true, LabelName = name, PaperData = new PaperData() };
            this.RefreshFace();
            this.frmMain.ShowData(this.CurrentLabel);
        }

        /// <summary>
        /// Renames the current label; a stored one is renamed in the store at once.
        /// </summary>
        public void Edit()
        {
            if (this.CurrentLabel == null)
            {
                return;
            }
            string name = this.AskName("修改标签名称", this.CurrentLabel.LabelName);
            if (name == null)
            {
                return;
            }
            if (!this.CurrentLabel.IsNew)
            {
                // The update is built from SourceLabel, not CurrentLabel, with only the name
                // changed. The local labels are renamed only after the store accepts it.
                LabelData renamed = (LabelData)Serial.Copy(this.SourceLabel);
                renamed.LabelName = name;
                SQLResult<LabelData> result = this.Proxy.Update(renamed);
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    UIAssistorEx.ShowError(result);
                    return;
                }
                this.SourceLabel.LabelName = name;
            }
            this.CurrentLabel.LabelName = name;
            this.RefreshFace();
        }

        public void Delete()
        {
            if (this.CurrentLabel == null || UIAssistorEx.ShowConfirm("确定要删除标签【" + this.CurrentLabel.LabelName + "】吗？", "删除后不能恢复") != DialogResult.OK)
            {
                return;
            }
            // An unsaved label exists only here, so deleting it skips the proxy and just clears
            // the labels.
            if (!this.CurrentLabel.IsNew)
            {
                SQLResult<object> result = this.Proxy.Delete(new LabelQuery { LabelId = this.CurrentLabel.LabelId });
                if (!string.IsNullOrEmpty(result.ErrMessage))
                {
                    UIAssistorEx.ShowError(result);
                    return;
                }
            }
            // Sets both labels to null, reloads the combo without the deleted label, and passes
            // null to FrmMain.ShowData.
            this.ShowLabel(null);
        }

        /// <summary>
        /// Stores the label as designed (a new one is inserted); false when the store refused.
        /// </summary>
        public bool Save()
        {
            if (this.CurrentLabel == null)
            {
                return false;
            }
            // What is stored is the design FrmMain.GetData returns, not the CurrentLabel object.
            LabelData label = this.frmMain.GetData();
            SQLResult<LabelData> result = label.IsNew ? this.Proxy.Insert(label) : this.Proxy.Update(label);
            if (!string.IsNullOrEmpty(result.ErrMessage))
            {
                UIAssistorEx.ShowError(result);
                return false;
            }
            // The id comes from the store's returned Data, so an inserted label picks up its new
            // id. Clearing IsNew makes a later Save of this object update it.
            label.LabelId = result.Data.LabelId;
            label.IsNew = false;
            this.SourceLabel = Serial.Copy(label) as LabelData;
            // Clears the designer's modified flag now that the design is stored.
            this.frmMain.labelEditor.designer.IsModify = false;
            this.RefreshFace();
            return true;
        }

        /// <summary>
        /// Asks for a label name (not empty); null when cancelled.
        /// </summary>
        private string AskName(string _title, string _name)
        {
            using (FlatDefaultBase form = new FlatDefaultBase())
            {
                form.Text = _title;
                form.IsOnlyShowCloseButton = true;
                form.Size = new Size(340, 150);
                TextBox txt = new TextBox { Name = "txtName", Text = _name, Font = new Font("微软雅黑", 10F), Bounds = new Rectangle(20, 15, 296, 26) };
                Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Bounds = new Rectangle(150, 60, 80, 30) };
                Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(236, 60, 80, 30) };
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                // The inherited body panel is looked up by its name "baseBodyPanel".
                form.Controls["baseBodyPanel"].Controls.AddRange(new Control[] { txt, ok, cancel });
                // After each OK with a blank name, a prompt is shown and the dialog opens again.
                // Only a non-empty trimmed name or a close other than OK ends the loop, and the
                // latter returns null.
                while (UIAssistor.ShowMaskDialog(this.frmMain, form) == DialogResult.OK)
                {
                    if (txt.Text.Trim() != "")
                    {
                        return txt.Text.Trim();
                    }
                    UIAssistorEx.ShowPrompt("标签名称不能为空！");
                }
                return null;
            }
        }
    }
}
