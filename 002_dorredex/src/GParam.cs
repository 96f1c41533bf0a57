/*
 * Holds static state shared across the process. Program.Main stores the launch arguments in InArgs
 * before GInit.InitSystem runs, and shows ErrMsg in a message box when that call returns anything
 * other than 1.
 */
using System.Windows.Forms;

namespace dorredex
{
    /// <summary>
    /// 交易参数：启动参数和 DorreDex.ini 读入的值
    /// </summary>
    public class GParam
    {
        /// <summary>
        /// 启动参数：0 服务地址，1 商户ID，2 安全校验码，3 狗号
        /// </summary>
        public static string[] InArgs;

        /// <summary>
        /// DorreDex.ini，在程序目录下
        /// </summary>
        public static string IniFile = Application.StartupPath + "\\DorreDex.ini";

        public static string WCFIP;
        public static string UserPID;
        public static string MD5Key;
        public static string LockNo;

        public static string AppName;
        public static bool IsDemo;
        public static string Cus_Name;
        public static string BranchNo;
        public static string PosOpStateStr;
        public static string FlowNo;
        public static string AliFlowNo;
        public static decimal PayAmt;

        /// <summary>
        /// HTTP 超时（秒）
        /// </summary>
        public static int httpTimeOut = 30;

        /// <summary>
        /// Starts empty, so reading it before any failure gives text rather than null.
        /// </summary>
        public static string ErrMsg = string.Empty;
    }
}
