using System;

namespace ViceDisplay
{
    /// <summary>
    /// 副屏显示界面
    /// </summary>
    public partial class FrmDisplay1607 : FrmDisplayBase
    {
        public FrmDisplay1607()
        {
            this.Load += new EventHandler(this.FrmDisplay1607_Load);
        }

        private void FrmDisplay1607_Load(object sender, EventArgs e)
        {
            lock (_isLoadedLock)
            {
                _isLoaded = true;
            }
        }
    }
}
