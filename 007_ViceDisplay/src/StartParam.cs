/*
 * Holds process-wide startup values as static properties: connection strings, branch, stock, POS
 * and operator identifiers, process identity, interprocess channel names and configuration file
 * paths. Most setters ignore null or empty input and store the value trimmed, so such an
 * assignment leaves the previous value in place. None of the members take a lock, and each is read
 * and written directly through the class.
 */
using System;
using System.Windows.Forms;

namespace ViceDisplay
{
    public static class StartParam
    {
        /// <summary>
        /// Starts as ProductVerType.ZM9 and, unlike the string settings, accepts any assigned
        /// value.
        /// </summary>
        private static ProductVerType _productVer = ProductVerType.ZM9;
        public static ProductVerType ProductVer
        {
            get
            {
                return _productVer;
            }
            set
            {
                _productVer = value;
            }
        }
        private static string _serverConnStr = string.Empty;
        public static string ServerConnStr
        {
            get
            {
                return _serverConnStr;
            }
            set
            {
                // Only null and "" are rejected here, so a whitespace-only string passes and trims
                // to "", which means "   " clears the stored connection string. The other setters
                // using this same check behave the same way.
                if (!string.IsNullOrEmpty(value))
                {
                    _serverConnStr = value.Trim();
                }
            }
        }

        private static string _localConnStr = string.Empty;
        public static string LocalConnStr
        {
            get
            {
                return _localConnStr;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _localConnStr = value.Trim();
                }
            }
        }

        private static string _branchNo = string.Empty;
        public static string BranchNo
        {
            get
            {
                return _branchNo;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _branchNo = value.Trim();
                }
            }
        }

        private static string _stockNo = string.Empty;
        public static string StockNo
        {
            get
            {
                return _stockNo;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _stockNo = value.Trim();
                }
            }
        }

        private static string _posId = string.Empty;
        public static string PosId
        {
            get
            {
                return _posId;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _posId = value.Trim();
                }
            }
        }

        private static string _operId = string.Empty;
        public static string OperId
        {
            get
            {
                return _operId;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _operId = value.Trim();
                }
            }
        }

        /// <summary>
        /// -1 marks the id as not yet set. The setter ignores negative values, so 0 and above are
        /// stored and -1 can never be assigned back.
        /// </summary>
        private static int _processId = -1;
        public static int ProcessId
        {
            get
            {
                return _processId;
            }
            set
            {
                if (value > -1)
                {
                    _processId = value;
                }
            }
        }

        private static string _processName = string.Empty;
        public static string ProcessName
        {
            get
            {
                return _processName;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _processName = value.Trim();
                }
            }
        }


        private static string _ipcServerUri = string.Empty;
        /// <summary>
        /// 进程间通讯uri
        /// </summary>
        public static string IpcServerUri
        {
            get
            {
                return _ipcServerUri;
            }
            set
            {
                // Unlike the setters above, this one checks the trimmed value, so whitespace-only
                // input is ignored and the previous URI is kept.
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                {
                    _ipcServerUri = value.Trim();
                }
            }
        }

        private static string _ipcPortName = string.Empty;
        /// <summary>
        /// 进程间通讯渠道名
        /// </summary>
        public static string IpcPortName
        {
            get
            {
                return _ipcPortName;
            }
            set
            {
                // Same trimmed check as IpcServerUri, so a blank port name leaves the current one
                // in place.
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                {
                    _ipcPortName = value.Trim();
                }
            }
        }

        private static string _xmlFilePath = string.Empty;
        /// <summary>
        /// 界面参数配置文件路径
        /// </summary>
        public static string XmlFilePath
        {
            get
            {
                return _xmlFilePath;
            }
            set
            {
                // Uses the untrimmed check, so a whitespace-only path is stored as "".
                if (!string.IsNullOrEmpty(value))
                {
                    _xmlFilePath = value.Trim();
                }
            }
        }

        private static string _iniFilePath = string.Empty;
        /// <summary>
        /// 参数设置文件完整路径
        /// </summary>
        public static string IniFilePath
        {
            get
            {
                return _iniFilePath;
            }
            set
            {
                // Same untrimmed check as XmlFilePath; null or "" keeps the previous path.
                if (!string.IsNullOrEmpty(value))
                {
                    _iniFilePath = value.Trim();
                }
            }
        }

        //是否允许自定义插件支付方式
        public static bool IsPlugInPayAllowable { get; set; } = false;

        /// <summary>
        /// Unlike the members above, this is a plain public field, so assignments pass through no
        /// filtering.
        /// </summary>
        public static ClientParamSecurityOnline SecurityOnline;
    }
}
