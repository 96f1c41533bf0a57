/*
 * Shows the properties of the selected label element in an embedded property editor and sends
 * every edit back to the main form. InitFace hides the editor's toolbar and hooks its change
 * callback to frmMain.SyncToLabelEditor. RefreshData decides whether the selection is a
 * multi-element list and hands the work to RefreshEditor through UIAssistor.AsyncNotRepeatCall. A
 * multi-selection hides the editor and shows lblNote instead.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Microsoft.WinControls.Common;
using Microsoft.WinControls.Designers;
using Microsoft.WinControls.Designers.Common;
using Microsoft.WinControls.Designers.CacheDao.Label;
using WinModules.Common.AssistTool;

namespace WinModules.LabelBuilder.LabelManage
{
    public partial class PropertyEditor : UserControl
    {
        private FrmMain frmMain;
        private System.Windows.Forms.Label lblNote;

        public PropertyEditor(FrmMain _frmMain)
        {
            this.frmMain = _frmMain;
            this.InitializeComponent();
        }

        private void editor_propertyChanged(Object sender, EventArgs e)
        {
            this.frmMain.SyncToLabelEditor();
        }

        public void InitFace()
        {
            this.editor.property.ToolbarVisible = false;
            this.editor.PropertyChanged = this.editor_propertyChanged;
        }

        public void RefreshData(Object _object)
        {
            List<DesignerElementBase> _elements = _object as List<DesignerElementBase>;
            // Only a List<DesignerElementBase> with more than one entry counts as multiple; a
            // single object, a one-item list or null is passed on to the editor.
            bool _isMutil = (_elements != null && _elements.Count > 1) ? true : false;
            // RefreshEditor is named here as a string, so renaming that private method breaks this
            // call.
            UIAssistor.AsyncNotRepeatCall(this, this, "RefreshEditor", new object[] { _object, _isMutil }, 150);
        }

        public void ClearData()
        {
            this.editor.property.SelectedObject = null;
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Keeps the embedded editor's enabled state in step with this control.
            this.editor.Enabled = this.Enabled;
        }

        private void RefreshEditor(Object _object, bool _isMutil)
        {
            this.editor.Visible = !_isMutil;
            this.lblNote.Visible = _isMutil;
            if (!_isMutil)
            {
                this.editor.RefreshData(_object);
            }
        }
    }
}
