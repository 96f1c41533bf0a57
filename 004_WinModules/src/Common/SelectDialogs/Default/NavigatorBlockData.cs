/*
 * Pairs a block's BlockConfig with its data object. LoadData_Navigator passes the two values to
 * Navigator.AddBlock for each item that SelectNavigateSources returns.
 */
using Microsoft.WinControls.Composite.BaseBlock;

namespace WinModules.Common.SelectDialogs.Default
{
    public class NavigatorBlockData
    {
        private BlockConfig m_config;
        private object m_data;

        public NavigatorBlockData()
        {
        }

        public BlockConfig Config
        {
            get { return m_config; }
            set { m_config = value; }
        }

        public object Data
        {
            get { return m_data; }
            set { m_data = value; }
        }
    }
}
