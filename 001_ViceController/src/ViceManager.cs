using System;
using System.Diagnostics;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using System.Runtime.InteropServices;

namespace ViceController
{
    /// <summary>
    /// 副屏进程管理类
    /// </summary>
    public class ViceManager
    {
        /// <summary>
        /// Single shared instance, created on the first call to GetViceManager.
        /// </summary>
        private static ViceManager _viceManager = null;

        /// <summary>
        /// 副屏进程对象
        /// </summary>
        private Process _viceProcess = null;

        /// <summary>
        /// Background watcher started by the constructor; it loops for as long as the host process
        /// runs.
        /// </summary>
        private Thread _watchThread;

        /// <summary>
        /// 副屏进程是否已启动
        /// </summary>
        public bool IsOn
        {
            get
            {
                bool isOn = false;

                lock (_viceProcessLock)
                {
                    // On means a Process object is held. Dispose clears it, either through the
                    // watcher when the program has exited or through Close.
                    isOn = _viceProcess != null;
                }

                return isOn;
            }
        }

        /// <summary>
        /// Guards _viceProcess for IsOn, the watcher, Close and the launch block in InitVice.
        /// </summary>
        private object _viceProcessLock = new object();
 
        /// <summary>
        /// Set by InitVice after a successful start. Dispose does not clear it, so it keeps the
        /// last URI after the display closes.
        /// </summary>
        private string _serverUri = string.Empty;

        /// <summary>
        /// A new GUID for each launch, passed to the display program as an argument and used as the
        /// host part of the URI.
        /// </summary>
        private string _ipcPortName = string.Empty;

        #region  构造方法
        /// <summary>
        /// 获得副屏进程管理对象
        /// </summary>
        /// <returns>成功 : ViceManager对象实例   失败 : NULL</returns>
        public static ViceManager GetViceManager()
        {
            // If the constructor throws, null is returned and the next call tries again.
            if (_viceManager == null)
            {
                try
                {
                    _viceManager = new ViceManager();
                }
                catch (Exception)
                {
                    _viceManager = null;
                }
            }

            return _viceManager;
        }

    
        /// <summary>
        /// 构造方法，私有型
        /// </summary>
        private ViceManager()
        {
             // IsBackground lets the host process exit even though this loop never ends.
             _watchThread = new Thread(new ThreadStart(_watchRun));
             _watchThread.IsBackground = true;
             _watchThread.Start();
        }


        private void _watchRun()
        {
            // Every 500 ms, under the process lock, looks for a running process with the same id
            // and name; if none matches, Dispose releases it.
            while (true)
            {
                bool needDispose = true;

                lock (_viceProcessLock)
                {
                    try
                    {
                        if (_viceProcess != null)
                        {
                            foreach (Process p in Process.GetProcesses())
                            {
                                // A process that has the same id under a different name does not
                                // count as the display.
                                if (p.Id == _viceProcess.Id && p.ProcessName == _viceProcess.ProcessName)
                                {
                                    needDispose = false;
                                    break;
                                }
                            }

                            if (needDispose)
                            {
                                Dispose();
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                // The sleep sits outside the lock, so other callers can take the lock between
                // checks.
                Thread.Sleep(500);
            }
        }
        #endregion



        /// <summary>
        /// 显示副屏
        /// </summary>
        /// <param name="startupPath">要启动的副屏文件(ViceDisplay.exe)所在的路径</param>
        /// <param name="productVer">前台系统产品编号</param>
        /// <param name="serverConnStr">服务器连接字符串</param>
        /// <param name="branchNo">门店号</param>
        /// <param name="stockNo">仓库号</param>
        /// <param name="posId">POS机编号</param>
        /// <param name="operId">操作员号</param>
        /// <param name="processId">启动的前台系统进程ID</param>
        /// <param name="processName">启动的前台系统进程名称</param>
        /// <param name="exceptionMsg">初始化失败时的例外消息(如果初始化成功返回NULL)</param>
        /// <param name="isPlugInPayAllowable">是否启用插件支付(1:启用 ; 0 :禁用)</param>
        /// <param name="securityOnline">是否启用服务器验证(置空表示不需要进行安全验证)[密码]</param>
        /// <returns>初始化检测状态码</returns>
        public int InitVice(string startupPath, string productVer, string serverConnStr, string branchNo, string stockNo, string posId, string operId, int processId, string processName, bool isPlugInPayAllowable,  out string exceptionMsg,string securityOnline)
        {
            // Return codes: 0 started with the channel ready, 1 missing argument, 2
            // ViceDisplay.exe not found, 3 unexpected error, 4 process start failed, 5 channel not
            // ready within 10 seconds, 6 already running.
            int _return = 0;
            exceptionMsg = string.Empty;

            if (this.IsOn)
            {
                _return =   6;
            }
            else if(string.IsNullOrEmpty(startupPath) || string.IsNullOrEmpty(productVer) || string.IsNullOrEmpty(serverConnStr) || string.IsNullOrEmpty(branchNo) 
                || string.IsNullOrEmpty(stockNo) || string.IsNullOrEmpty(posId) || string.IsNullOrEmpty(operId) || processId < 0 || string.IsNullOrEmpty(processName) )
            {
                // Only the first missing argument in this order is named in exceptionMsg; e.g.
                // with productVer and posId both empty, only productVer is named. processId 0
                // passes, and securityOnline is not checked.
                string prmName = "";

                if (string.IsNullOrEmpty(startupPath))
                {
                    prmName = "startupPath";
                }
                else if (string.IsNullOrEmpty(productVer))
                {
                    prmName = "productVer";
                }
                else if (string.IsNullOrEmpty(serverConnStr))
                {
                    prmName = "serverConnStr";
                }
                else if (string.IsNullOrEmpty(branchNo))
                {
                    prmName = "branchNo";
                }
                else if (string.IsNullOrEmpty(stockNo))
                {
                    prmName = "stockNo";
                }
                else if (string.IsNullOrEmpty(posId))
                {
                    prmName = "posId";
                }
                else if (string.IsNullOrEmpty(operId))
                {
                    prmName = "operId";
                }
                else if (processId < 0)
                {
                    prmName = "processId";
                }
                else if (string.IsNullOrEmpty(processName))
                {
                    prmName = "processName";
                }

                exceptionMsg = "参数[" + prmName + "]未传入值";

                _return = 1;
            }
            else
            {
                //启动副屏程序
                try
                {
                    // The program must sit directly in startupPath under the fixed name
                    // ViceDisplay.exe.
                    string viceDisplayPath = System.IO.Path.Combine(startupPath, "ViceDisplay.exe");
                    if (System.IO.File.Exists(viceDisplayPath))
                    {
                        //在启动之前关闭一次
                        Dispose();

                        //生成IPC通道的端口名称
                        _ipcPortName = Guid.NewGuid().ToString();

                        //拼接参数串
                        #region

                        StringBuilder args = new StringBuilder();
                        // Eleven values go in a fixed order. Each is wrapped in double quotes with
                        // embedded quotes doubled, e.g. a branch A"1 becomes "A""1".
                        args.Append("\"");
                        // Only productVer is trimmed; the other strings are passed as given.
                        args.Append(productVer .Trim().Replace("\"", "\"\""));          //4ERP系统的产品ID如：R3PLUSMUL  注意值为4ERPV4的不能传入
                        args.Append("\" \"");
                        args.Append(serverConnStr.Replace("\"", "\"\""));     //服务器连接字符串
                        args.Append("\" \"");
                        args.Append(branchNo.Replace("\"", "\"\""));          //门店号
                        args.Append("\" \""); 
                        args.Append(stockNo.Replace("\"", "\"\""));           //仓库号
                        args.Append("\" \""); 
                        args.Append(posId.Replace("\"", "\"\""));             //POS机编号
                        args.Append("\" \"");
                        args.Append(operId.Replace("\"", "\"\""));            //操作员号
                        args.Append("\" \"");
                        args.Append(processId);         //启动的FORM2.0前台进程Id
                        args.Append("\" \""); 
                        args.Append(processName.Replace("\"", "\"\""));       //启动的FORM2.0前台进程name
                        args.Append("\" \"");
                        args.Append(_ipcPortName);      //IPC通道的端口名称
                        args.Append("\" \""); 
                        // The flag is passed as 1 or 0.
                        args.Append(isPlugInPayAllowable ? "1":"0" );  //是否允许执行插件支付操作
                        args.Append("\" \"");

                        // A null password becomes an empty argument, and all spaces are removed
                        // before quoting.
                        args.Append((securityOnline ?? "").Replace(" ", "").Replace("\"" , "\"\"")); //服务器安全验证密码
                        args.Append("\"");

                        #endregion

                        //启动副屏，进行IPC通道通讯时检测通道是否初始化成功
                        lock (_viceProcessLock)
                        {
                            try
                            {
                                // Creation and start happen under the lock, so the watcher never
                                // checks a half-started process.
                                _viceProcess = new Process();
                                _viceProcess.StartInfo = new ProcessStartInfo(viceDisplayPath, args.ToString());
                                _viceProcess.Start();

                                //启动成功后，拼接出IPC通道域名
                                StringBuilder serverUriBuilder = new StringBuilder();
                                serverUriBuilder.Append("ipc://");
                                serverUriBuilder.Append(_ipcPortName);
                                serverUriBuilder.Append("/");
                                serverUriBuilder.Append(processId);     //+processId
                                serverUriBuilder.Append(processName.Trim());   //+processName
                                serverUriBuilder.Append(branchNo.Trim());      //+branchNo
                                serverUriBuilder.Append(posId.Trim());         //+posId
                                _serverUri = serverUriBuilder.ToString();

                            }
                            catch (Exception exp)
                            {
                                // Dispose clears _viceProcess, which ends the wait loop below on
                                // its first pass; the timeout check then leaves code 4 in place.
                                exceptionMsg = exp.Message;
                                _return = 4; //副屏启动异常
                                Dispose();
                            }
                        }

                        //副屏启动成功,检测副屏通道是否正常连通
                        bool isChannelOk = false;
                        // Polls every 200 ms for up to 10 seconds, about 50 tries. Remote errors
                        // raised while the channel is not yet up are ignored.
                        DateTime initTime = DateTime.Now.AddSeconds(10);
                        // The loop also ends as soon as _viceProcess becomes null, for example
                        // when the watcher finds the process gone.
                        do
                        {
                            System.Threading.Thread.Sleep(200);

                            try
                            {
                                //每间隔200毫秒检测一次,如果连接状态为成功则继续
                                if (((CmdShipper)Activator.GetObject(typeof(CmdShipper), this._serverUri)).GetChannelStatus() == 0)
                                {
                                    isChannelOk = true;
                                    break;
                                }
                            }
                            catch (Exception)
                            {

                            }
                        } while (_viceProcess != null && (DateTime.Now <= initTime));

                        // A start failure already carries code 4. Otherwise, a channel that never
                        // became ready stops the launched process and gives 5.
                        if (!isChannelOk && _return != 4)
                        {
                            /*--------------------------------------------------*/
                            Dispose(); //临时加上，解决客屏初始化时服务器连接失败的问题 add 2013-04-16             
                            /*--------------------------------------------------*/

                            _return = 5;  //超时
                        }
                    }
                    else
                    {
                        _return = 2; //副屏启动文件不存在
                    }
                }
                catch (Exception exp)
                {
                    // Errors outside the launch block, such as from File.Exists or from building
                    // the arguments, give code 3.
                    exceptionMsg = exp.Message;
                    _return = 3; //副屏启动异常
                }
            }

            return _return;
        }

        /// <summary>
        /// 关闭副屏
        /// </summary>
        public void Close()
        {
            // Takes the process lock so closing cannot interleave with the watcher's check.
            lock (this._viceProcessLock)
            {
                Dispose();
            }
        }


        /// <summary>
        /// 释放副屏资源
        /// </summary>
        private void Dispose()
        {
            // First asks the display to exit through the command queue, then waits 200 ms and
            // kills the process whether or not it has left. Each step swallows its own errors.
            Dictionary<string, string> cmds = new Dictionary<string, string>();
            cmds.Add("exit", "");

            ViceCmd cmd = new ViceCmd();
            cmd.CmdType = 0;
            cmd.Cmds = cmds;

            try
            {
                if (_viceProcess != null)
                {
                    try
                    {
                        ((CmdShipper)Activator.GetObject(typeof(CmdShipper), this._serverUri)).Send(cmd);

                        // Gives the display time to read the exit command before Kill.
                        System.Threading.Thread.Sleep(200);
                    }
                    catch (System.Exception)
                    {
                    }

                    try
                    {
                        _viceProcess.Kill();
                    }
                    catch (System.Exception)
                    {
                    }

                    // Clearing the field makes IsOn false and ends InitVice's wait loop.
                    _viceProcess = null;
                }
            }
            catch (System.Exception)
            {

            }

        }

        /// <summary>
        /// Central send path. It rejects a null command, an empty command set or a missing URI, and
        /// turns any remote failure into false instead of an exception.
        /// </summary>
        protected bool Send(ViceCmd cmd)
        {
            bool _return = false;

            try
            {
                if (cmd != null && cmd.Cmds != null && cmd.Cmds.Count > 0 && !string.IsNullOrEmpty(this._serverUri))
                {
                    // A new proxy is obtained for each call. True only means the command was
                    // queued, not that the display acted on it.
                    _return =  ((CmdShipper)Activator.GetObject(typeof(CmdShipper), this._serverUri)).Send(cmd);
                }
            }
            catch (Exception )
            {
                _return = false;
            }

            return _return;
        }


        /// <summary>
        /// 命令副屏显示副屏设置界面
        /// </summary>
        /// <returns>命令发送成功返回TRUE</returns>
        public bool ShowSettingFrom()
        {
            // A type-0 prompt command whose whole message is the key show_setting with an empty
            // value.
            Dictionary<string, string> cmds = new Dictionary<string, string>();
            cmds.Add("show_setting", "");

            ViceCmd cmd = new ViceCmd();
            cmd.CmdType = 0;
            cmd.Cmds = cmds;

            return this.Send(cmd);
        }

        /// <summary>
        /// 命令副屏显示副屏界面
        /// </summary>
        /// <returns>命令发送成功返回TRUE</returns>
        public bool ShowViceFrom()
        {
            Dictionary<string, string> cmds = new Dictionary<string, string>();
            // Same pattern as ShowSettingFrom, with the key show_vice and screen 0.
            cmds.Add("show_vice", "");

            ViceCmd cmd = new ViceCmd();
            cmd.CmdType = 0;
            cmd.Cmds = cmds;
            cmd.ScreenId = 0;
 
            return this.Send(cmd);
        }

        public int ViceFromStatus
        {
            get
            {
                // Falls back to 1, the documented default, when no URI is set yet or the remote
                // call fails.
                int _return = 1;

                try
                {
                  if (!string.IsNullOrEmpty(this._serverUri))
                    _return = ((CmdShipper)Activator.GetObject(typeof(CmdShipper), this._serverUri)).GetViceFromStatus();
                }
                catch
                { }

                return _return;
            }
        }

        public int ShowItemListStatus
        {
            get
            {
                // Returns 0, meaning not shown, whenever the remote call fails.
                int _isShowItemList = 0;

                try
                {
                    _isShowItemList = ((CmdShipper)Activator.GetObject(typeof(CmdShipper), this._serverUri)).GetShowItemListFlag(); 
                }
                catch (Exception)
                {
                }

                return _isShowItemList;
            }
        }
 

        /// <summary>
        /// Wraps the item data as a type-1 command for screen 0; a null argument returns false
        /// without sending.
        /// </summary>
        public bool SendSellData(SellData data)
        {
            bool _return = false;

            if (data != null)
            {
                ViceCmd cmd = new ViceCmd();
                cmd.CmdType = 1;
                cmd.Cmds = data.GetData();
                cmd.ScreenId = 0;

                _return = this.Send(cmd);
            }

            return _return;
        }
  
        /// <summary>
        /// Packs the whole sale list into one string. Fields within a row are joined by char 1 and
        /// rows by char 2. Char 3 then precedes each of the selected row index, total quantity,
        /// total amount and picture path.
        /// </summary>
        public bool SendSellListData(List<SellListData> rowsData, string totalQty, string totalAmt, string currentItemPicPath ,int currentRowIndex )
        {
            bool _return = false ;

            try
            {
                char _1Char = (char)1;
                char _2Char = (char)2;
                char _3Char = (char)3;

                StringBuilder _sb = new StringBuilder();
                // Rows A and B give A's six fields, char 2, then B's six fields; the trailing char
                // 2 is removed. A null or empty list leaves the string starting with char 3.
                if (rowsData != null && rowsData.Count > 0)
                {
                    foreach (SellListData row in rowsData)
                    {
                        _sb.Append(row.ItemNo);//商品编号
                        _sb.Append(_1Char);
                        _sb.Append(row.ItemName);//商品名称
                        _sb.Append(_1Char);
                        _sb.Append(row.ItemNameAffix);//商品名称附加属性
                        _sb.Append(_1Char);
                        _sb.Append(row.ItemQty);//商品数量
                        _sb.Append(_1Char);
                        _sb.Append(row.ItemPrice);//商品价格
                        _sb.Append(_1Char);
                        _sb.Append(row.ItemAmt);//商品金额
                        _sb.Append(_2Char);
                    }
                    if (_sb.Length > 0)
                        _sb.Remove(_sb.Length - 1, 1);
                }
                else
                {
                    _sb.Append("");
                }

                // int.MinValue and int.MaxValue are sent as -1; any other index, even a negative
                // one, goes as given.
                int _currentRowIndex = currentRowIndex == int.MinValue || currentRowIndex == int.MaxValue ? -1 : currentRowIndex; // -1 forbbiden 
                _sb.Append(_3Char);
                _sb.Append(_currentRowIndex);  //当前选中行索引

                // Null totals and path become empty strings, so the four char-3 sections are
                // always present. E.g. an empty list with index 2, quantity 3, amount 9.5 and no
                // picture gives char3 2 char3 3 char3 9.5 char3.
                string _value = totalQty == null ? "" : totalQty.Trim();
                _sb.Append(_3Char);
                _sb.Append( _value);//总数量

                _value = totalAmt == null ? "" : totalAmt.Trim();
                _sb.Append(_3Char);
                _sb.Append(_value);//总金额

                _value = currentItemPicPath == null ? "" : currentItemPicPath.Trim();
                _sb.Append(_3Char);
                _sb.Append(_value);//当前商品广告图片数据

                ViceCmd cmd = new ViceCmd();
                cmd.CmdType = 1;
                // Cmds is created on first access, so Add works directly; enter_sell is sent
                // alongside the list.
                cmd.Cmds.Add("sell_list", _sb.ToString());
                cmd.Cmds.Add("enter_sell", "");
                cmd.ScreenId = 0;
 
                _return = this.Send(cmd);
            }
            catch (Exception exp)
            {
                // Any error while building, such as a null row, ends here and the method returns
                // false.
                string msg = exp.Message;
            }

            return _return;
        }
   
        /// <summary>
        /// Sends leave_sell on its own as a type-1 command for screen 0.
        /// </summary>
        public bool EndSell()
        {
            Dictionary<string, string> cmds = new Dictionary<string, string>();
            cmds.Add("leave_sell", "");

            ViceCmd cmd = new ViceCmd();
            cmd.CmdType = 1;
            cmd.Cmds = cmds;
            cmd.ScreenId = 0;

            return this.Send(cmd);
        }
     
        /// <summary>
        /// The keys come only from VipData.GetData, which adds no enter marker.
        /// </summary>
        public bool SendVipData(VipData data)
        {
            bool _return = false;

            if (data != null)
            {
                ViceCmd cmd = new ViceCmd();
                cmd.CmdType = 1;
                cmd.Cmds = data.GetData();
                cmd.ScreenId = 0;

                _return = this.Send(cmd);
            }

            return _return;
        }
      
        /// <summary>
        /// PayData.GetData supplies the amounts together with the enter_pay marker.
        /// </summary>
        public bool SendPayData(PayData data)
        {
            bool _return = false;

            if (data != null)
            {
                ViceCmd cmd = new ViceCmd();
                cmd.CmdType = 1;
                cmd.Cmds = data.GetData();
                cmd.ScreenId = 0;

                _return = this.Send(cmd);
            }

            return _return;
        }
  
        public bool EndPay()
        {
            // Sends leave_pay on its own as a type-1 command for screen 0.
            Dictionary<string, string> cmds = new Dictionary<string, string>();
            cmds.Add("leave_pay", "");

            ViceCmd cmd = new ViceCmd();
            cmd.CmdType = 1;
            cmd.Cmds = cmds;
            cmd.ScreenId = 0;

            return this.Send(cmd);
        } 

        /// <summary>
        /// The weight data travels as one packed weight_info entry plus any extra entries.
        /// </summary>
        public bool SendWeightInfoData(WeightInfoData data)
        {
            bool _return = false;

            if (data != null)
            {
                ViceCmd cmd = new ViceCmd();
                cmd.CmdType = 1;
                cmd.Cmds = data.GetData();
                cmd.ScreenId = 0;

                _return = this.Send(cmd);
            }

            return _return;
        }


        /// <summary>
        /// Lets a caller choose the type and screen for any BaseData; an out-of-range value leaves
        /// 0 in place. A plain BaseData with no extra entries yields an empty set, so nothing is
        /// sent and false is returned.
        /// </summary>
        public bool BaseSend(int cmdType , int screenId  ,BaseData data)
        {
            bool _return = false;

            if (data != null)
            {
                ViceCmd cmd = new ViceCmd();
                cmd.CmdType = cmdType; 
                cmd.Cmds = data.GetData();
                cmd.ScreenId = screenId;

                _return = this.Send(cmd);
            }

            return _return;
        }
    }
}
