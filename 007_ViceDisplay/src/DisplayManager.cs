/*
 * Keeps the secondary-screen display form in a lock-guarded dictionary keyed by screen id and
 * routes calls to it. Init picks the first non-primary screen and chooses an item-list form or a
 * plain form from the SettingManager settings. It places that form at the screen's top-left corner
 * and stores it under key 0. Show then displays the form, and ExecutCmd marshals commands onto the
 * form's UI thread with Invoke. CloseVice closes loaded forms and empties the dictionary, after
 * which Init can build a new form. GetDisplayManager creates the shared instance on first request.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ViceDisplay
{
    /// <summary>
    /// 辅显管理器
    /// </summary>
    public class DisplayManager
    {
        /// <summary>
        /// 管理类实例
        /// </summary>
        private static DisplayManager _manager;

        /// <summary>
        /// 窗体字典的锁
        /// </summary>
        private object _dicFrmDisplayLock = new object();

        /// <summary>
        /// 辅显窗体
        /// </summary>
        private Dictionary<int, FrmDisplayBase> _dicFrmDisplay = new Dictionary<int, FrmDisplayBase>();

        /// <summary>
        /// 防止实例化
        /// </summary>
        private DisplayManager()
        {

        }

        /// <summary>
        /// 是否已初始化
        /// </summary>
        public bool IsInit
        {
            get
            {
                bool res = false;
                lock(_dicFrmDisplayLock)
                {
                    // This is true once Init has stored a form and false again after CloseVice
                    // clears the dictionary.
                    res = _dicFrmDisplay.Count > 0;
                }
                return res;
            }
        }

        public static DisplayManager GetDisplayManager()
        {
            if (_manager == null)
            {
                _manager = new DisplayManager();
            }
            return _manager;
        }

        /// <summary>
        /// 是否多屏
        /// </summary>
        /// <returns></returns>
        public bool IsMoreScreen
        {
            get
            {
                bool res = false;
                try
                {
                    // Reports true when any screen is not the primary one. An error while
                    // enumerating screens is swallowed and read as a single screen.
                    foreach (Screen item in Screen.AllScreens)
                    {
                        if (item.Primary == false)
                        {
                            res = true;
                        }
                    }
                }
                catch (System.Exception)
                {
                }
                return res;
            }
        }

        /// <summary>
        /// 初始化显示
        /// </summary>
        public void Init()
        {
            try
            {
                // This guard makes repeated Init calls no-ops while a form is registered.
                if (!IsInit)
                {
                    FrmDisplayBase frm;

                    SettingManager manager = SettingManager.GetSettingManager();
                    SettingParam setting = null;
                    foreach (Screen item in Screen.AllScreens)
                    {
                        // Only a non-primary screen gets a form, so on a single-monitor machine
                        // nothing is registered and IsInit stays false.
                        if (item.Primary == false)
                        {
                            if (manager != null)
                            {
                                setting = manager.Setting;
                            }
                            else
                            {
                                LogWriter.WriteErrLog(new Exception("sManager为null了"));
                            }

                            string pathBgPic = string.Empty;
                            if (setting != null)
                            {
                                pathBgPic = SettingManager.GetSettingManager().Setting.BkgPicPath;
                            }
                            else
                            {
                                LogWriter.WriteErrLog(new Exception("setting为null了"));
                            }

                            //添加是否项目显示的判断
                            if (setting != null && setting.IsShowItemList == true)
                            {
                                frm = new FrmDisplayItemList1607();
                            }
                            else
                            {
                                frm = new FrmDisplay1607();
                            }
                            // Manual start position makes WinForms honour the Location set next,
                            // instead of choosing its own spot on the primary screen.
                            frm.StartPosition = FormStartPosition.Manual;
                            frm.Location = new System.Drawing.Point(item.Bounds.Left, item.Bounds.Top);

                            lock (_dicFrmDisplayLock)
                            {
                                //匹配负责显示的屏幕编号
                                if (_dicFrmDisplay.Count < 1)
                                {
                                    _dicFrmDisplay.Add(0, frm);
                                }

                                break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogWriter.WriteErrLog(ex);
            }
        }

        /// <summary>
        /// 显示
        /// </summary>
        public int Show(int id)
        {
            // Returns 0 when a form exists for id and reports itself loaded after Show. It returns
            // 1 for an unknown id, a form not yet loaded, or an exception.
            int res = 1;

            lock (_dicFrmDisplayLock)
            {
                try
                {
                    FrmDisplayBase frm;
                    if (_dicFrmDisplay.Count > 0 && _dicFrmDisplay.TryGetValue(id, out frm))
                    {
                        frm.Show();
                        // IsLoaded reads the base class's _isLoaded flag, which the base never
                        // sets itself, so a 0 result depends on the concrete form setting it.
                        if (frm.IsLoaded)
                        {
                            res = 0;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
            }
            return res;
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="cmd"></param>
        public void ExecutCmd(ViceController.ViceCmd cmd)
        {
            FrmDisplayBase frm = null;

            lock (_dicFrmDisplayLock)
            {
                try
                {
                    // The form is looked up under the lock, but Invoke runs after the lock is
                    // released, so waiting on the UI thread does not keep other callers out of the
                    // dictionary.
                    _dicFrmDisplay.TryGetValue(cmd.ScreenId, out frm);
                }
                catch (System.Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
            }

            // Commands for an unknown, disposed or not-yet-loaded form are dropped without a log
            // entry.
            if (frm != null && !frm.IsDisposed && frm.IsLoaded)
            {
                try
                {
                    // Invoke blocks this thread until Execut finishes on the form's own thread.
                    frm.Invoke(new ExecutCmd(frm.Execut), new object[] { cmd });
                }
                catch (System.Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
            }
        }

        /// <summary>
        /// 关闭辅显
        /// </summary>
        public void CloseVice()
        {
            lock (_dicFrmDisplayLock)
            {
                try
                {
                    foreach (var item in _dicFrmDisplay)
                    {
                        try
                        {
                            // Only loaded forms are closed, but every entry is removed by the
                            // Clear below either way.
                            if (item.Value.IsLoaded)
                            {
                                item.Value.Close();
                            }
                        }
                        catch (System.Exception ex)
                        {
                            LogWriter.WriteErrLog(ex);
                        }
                    }
                    // Clearing makes IsInit false, so a later Init call creates a new form.
                    _dicFrmDisplay.Clear();
                }
                catch (System.Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
            }
        }
    }
}
