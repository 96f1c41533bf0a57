/*
 * Base form for the selection dialogs. The caller fills in Proxy, RequestData and OptionData
 * before showing it, and a subclass supplies its toolbar and overrides Result to return what the
 * user picked.
 */
using System.Windows.Forms;
using Microsoft.WinControls.Base;
using Microsoft.WinControls.Composite.BaseBlock;
using Microsoft.WinControls.Composite.RichSelect;
using Microsoft.WinControls.Composite.Simple;
using WinModules.Common.SelectDialogs.Base;
using WinModules.LabelBuilder.AppFace.Child.ImportSource;
using WinModules.LabelBuilder.Common.AssistTool;
using Microsoft.WinControls.Composite.Navigate;
using Microsoft.WinControls.ComModel;
using Microsoft.Common;
using WinModules.LabelBuilder.AppFace.Child.Grid;
using WinModules.Common.AssistTool;

namespace WinModules.Common.SelectDialogs.Base
{
    public partial class FrmSelectBase : FlatDefaultBase
    {
        /// <summary>
        /// Starts as a new BlockConfig, so StructBlockStyle is not null unless it is assigned null.
        /// </summary>
        private BlockConfig m_layoutBlockStyle = new BlockConfig();

        public FrmSelectBase()
        {
            InitializeComponent();
        }

        public System.Windows.Forms.ToolStrip Toolbar { get; set; }

        public BlockConfig StructBlockStyle
        {
            get { return m_layoutBlockStyle; }
            set { m_layoutBlockStyle = value; }
        }

        public object RequestData { get; set; }

        public object OptionData { get; set; }


        public ImportSourceProxyBase Proxy { get; set; }

        /// <summary>
        /// Virtual so that subclasses can compute the result from their own controls.
        /// </summary>
        public virtual object Result { get; set; }
    }

}
