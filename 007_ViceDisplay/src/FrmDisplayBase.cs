/*
 * The base form for the secondary display. It exposes a loaded flag that subclasses set through
 * the protected _isLoaded field and that is read under a lock. It also has an empty virtual
 * Execut, which DisplayManager invokes on the form's UI thread for each command.
 */
using System.Windows.Forms;
using System.Dynamic;
using ViceController;

namespace ViceDisplay
{
    /// <summary>
    /// 辅助显示界面基类
    /// </summary>
    public partial class FrmDisplayBase : Form
    {
        /// <summary>
        /// 界面是否加载过
        /// </summary>
        protected bool _isLoaded;

        /// <summary>
        /// 锁
        /// </summary>
        protected object _isLoadedLock = new object();

        /// <summary>
        /// 是否加载
        /// </summary>
        /// <returns></returns>
        public bool IsLoaded
        {
            get
            {
                bool res = false;

                // The lock pairs with writes made under _isLoadedLock, so callers on other threads
                // read the current flag.
                lock(_isLoadedLock)
                {
                    res = this._isLoaded;
                }
                return res;
            }
        }

        public FrmDisplayBase()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="cmd"></param>
        virtual internal void Execut(ViceCmd cmd)
        { }
    }
}
