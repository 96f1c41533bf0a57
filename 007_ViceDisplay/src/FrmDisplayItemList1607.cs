using System;

namespace ViceDisplay
{
    /// <summary>
    /// 副屏显示界面
    /// </summary>
    public partial class FrmDisplayItemList1607 : FrmDisplayBase
    {
        public FrmDisplayItemList1607()
        {
            this.Load += new EventHandler(this.FrmDisplayItemList1607_Load);
        }

        private void FrmDisplayItemList1607_Load(object sender, EventArgs e)
        {
            lock (_isLoadedLock)
            {
                _isLoaded = true;
            }
        }
    }
}
