/*
 * Fills the shared GParam settings for one transaction from two sources: the first four startup
 * arguments in GParam.InArgs, which go to WCFIP, UserPID, MD5Key and LockNo, and keys in the
 * DorreDex section of DorreDex.ini next to the executable. InitSystem has to run before any code
 * that reads those settings. It returns 1 on success and -1 on failure, and leaves the reason in
 * GParam.ErrMsg. Most ini failures also show a message box and replace ErrMsg with a fixed list of
 * the expected keys through SetParamErr. Ini reads and writes go through the Win32 private-profile
 * functions, which GetLocalSysParam and SetLocalSysParam wrap.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace dorredex
{
    /// <summary>
    /// Loads the transaction parameters into GParam from the startup arguments and DorreDex.ini.
    /// </summary>
    public class GInit
    {
        #region 声明API函数

        /// <summary>
        /// These are the Win32 ini-file functions. The write creates the file or key when it is
        /// missing, and the read copies either the stored value or the given default into a buffer
        /// the caller sizes.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);

        /// <summary>
        /// These are native exports. CharSet.Ansi marshals each string and StringBuilder argument
        /// as ANSI text in the system code page.
        /// </summary>
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern bool desEnStr(string source, StringBuilder sbBuffer, int size);
        [DllImport("IssPos.dll", CharSet = CharSet.Ansi)]
        public static extern bool desDeStr(string source, StringBuilder sbBuffer, int size);
        [DllImport("LibBarcodePay.dll", CharSet = CharSet.Ansi)]
        public static extern bool RsaEncrypt(string lpszData, StringBuilder lpszCipherText, int dwCipherTextSize);

        [DllImport("LibBarcodePay.dll", CharSet = CharSet.Ansi)]
        public static extern void LibVersion(StringBuilder lpszCipherText, int dwCipherTextSize);
        #endregion

        /// <summary>
        /// 初始化参数
        /// </summary>
        public static long InitSystem()
        {
            try
            {
                // This runs before GParam.IniFile is reassigned below, so it writes PayFlag=0 to
                // whatever path that field held on entry.
                SetLocalSysParam("DorreDex", "PayFlag", "0", GParam.IniFile);
                string curIniFile = System.Windows.Forms.Application.StartupPath + "\\DorreDex.ini";
                GParam.IniFile = curIniFile;

                //初始化ini对象
                if (!File.Exists(GParam.IniFile))
                {
                    // The method returns here before any argument or ini value is read, so none of
                    // the GParam fields below are set.
                    MessageBox.Show("不存在INI文件");
                    return SetParamErr();
                }
                //从ini文件里面取指定的参数值
                string lReturnValue = string.Empty;

                //服务ip
                GParam.WCFIP = GParam.InArgs[0].Trim();
                // InArgs is indexed 0 to 3 with no length check. Fewer than four arguments, or a
                // null element, throws at one of these reads, and the outer catch turns that into
                // -1 with the exception text.
                if (!string.IsNullOrEmpty(GParam.WCFIP))
                {
                    GLog.WLog("server ip传入值:" + GParam.WCFIP);
                }
                // An empty value, or the listed host in any letter case, is replaced by the fixed
                // host and logged. After this step WCFIP always holds some text.
                if (string.IsNullOrEmpty(GParam.WCFIP) || GParam.WCFIP.ToLower() == "www.payhost.example")
                {
                    GParam.WCFIP = "pay.payhost.example";
                    GLog.WLog("server ip修正:" + GParam.WCFIP);
                }
                GLog.WLog("server ip:" + GParam.WCFIP);

                //商户ID
                GParam.UserPID = GParam.InArgs[1].Trim();

                //商户支付宝账号交易安全校验码
                GParam.MD5Key = GParam.InArgs[2].Trim();

                //以下为ini参数
                lReturnValue = GetLocalSysParam("DorreDex", "AppName", "", curIniFile);
                GParam.AppName = lReturnValue;
                // Every key is read from section "DorreDex" with "" as the default. Because of
                // that, these checks reject absent keys as well as blank ones.
                if (GParam.AppName == "")
                {
                    MessageBox.Show("AppName为空");
                    return SetParamErr();
                }

                lReturnValue = GetLocalSysParam("DorreDex", "DemoFlag", "", curIniFile);
                if (lReturnValue == "")
                {
                    MessageBox.Show("DemoFlag为空");
                    return SetParamErr();
                }
                // Only the exact text 1 turns demo mode on, while 0, 2 or true all give false. An
                // empty value was already rejected above.
                GParam.IsDemo = (lReturnValue == "1") ? true : false;

                // LockNo comes from the fourth startup argument, not from the ini file, but a
                // blank value still reports through the ini error list.
                lReturnValue = GParam.InArgs[3].Trim();
                GParam.LockNo = lReturnValue;
                if (GParam.LockNo == "")
                {
                    MessageBox.Show("LockNo为空");
                    return SetParamErr();
                }

                lReturnValue = GetLocalSysParam("DorreDex", "CusName", "", curIniFile);
                GParam.Cus_Name = lReturnValue;
                if (GParam.Cus_Name == "")
                {
                    MessageBox.Show("CusName为空");
                    return SetParamErr();
                }

                lReturnValue = GetLocalSysParam("DorreDex", "BranchNo", "", curIniFile);
                GParam.BranchNo = lReturnValue;
                if (GParam.BranchNo == "")
                {
                    MessageBox.Show("BranchNo为空");
                    return SetParamErr();
                }

                lReturnValue = GetLocalSysParam("DorreDex", "PosOpState", "", curIniFile);
                GParam.PosOpStateStr = lReturnValue;
                // PosOpState must be exactly 0 or 1. Its value also decides below whether
                // AliFlowNo is required.
                if (GParam.PosOpStateStr != "1" && GParam.PosOpStateStr != "0")
                {
                    MessageBox.Show("PosOpState不正常");
                    return SetParamErr();
                }

                lReturnValue = GetLocalSysParam("DorreDex", "FlowNo", "", curIniFile);
                GParam.FlowNo = lReturnValue;
                if (GParam.FlowNo == "")
                {
                    MessageBox.Show("FlowNo空");
                    return SetParamErr();
                }
                GLog.WLog("FlowNo:" + GParam.FlowNo);

                lReturnValue = GetLocalSysParam("DorreDex", "AliFlowNo", "", curIniFile);
                GParam.AliFlowNo = lReturnValue;

                // AliFlowNo is required only when PosOpState is 0. For example, PosOpState=1 with
                // no AliFlowNo passes, while PosOpState=0 with no AliFlowNo fails here.
                if (GParam.AliFlowNo == "" && GParam.PosOpStateStr == "0")
                {
                    MessageBox.Show("PosOpStateStr=0 时，AliFlowNo空");
                    return SetParamErr();
                }

                lReturnValue = GetLocalSysParam("DorreDex", "PayAmt", "", curIniFile);
                if (lReturnValue == "")
                {
                    MessageBox.Show(" PayAmt空");
                    return SetParamErr();
                }

                // Convert.ToDecimal parses with the current culture. Under a dot-decimal culture
                // 12.50 reads as 12.50, but where a comma is the decimal mark the same text can
                // misread or fail. A failure is reported through SetParamErr.
                try
                {
                    GParam.PayAmt = Convert.ToDecimal(lReturnValue);
                }
                catch (Exception)
                {
                    MessageBox.Show(" PayAmt 转换时出错");
                    return SetParamErr();
                }
                // These argument checks set their own ErrMsg and return -1 without a message box
                // or the SetParamErr text.
                if (string.IsNullOrEmpty(GParam.WCFIP))
                {
                    GParam.ErrMsg = "服务地址未设置，支付宝服务交易失败！";
                    return -1;
                }

                if (string.IsNullOrEmpty(GParam.UserPID))
                {
                    GParam.ErrMsg = "商户ID未设置，支付宝服务交易失败！";
                    return -1;
                }

                if (string.IsNullOrEmpty(GParam.MD5Key))
                {
                    GParam.ErrMsg = "商户支付宝账号交易安全校验码未设置，支付宝服务交易失败！";
                    return -1;
                }
            }
            catch (System.Exception e)
            {
                // Any exception thrown inside the try, such as one from a short InArgs, ends up
                // here. ErrMsg then holds the exception message after a fixed prefix.
                GParam.ErrMsg = "初始化支付宝服务失败，详细信息如下:\r\n\r\n" + e.Message;
                return -1;
            }
            // The method reaches this line only after every check above has passed.
            return 1;
        }

        /// <summary>
        /// 交易参数不正常
        /// </summary>
        /// <returns></returns>
        private static long SetParamErr()
        {
            // This overwrites any earlier ErrMsg with one fixed help text listing each ini key and
            // its meaning. ErrMsg alone therefore does not say which key failed; the message box
            // shown just before the call names it.
            GParam.ErrMsg = "非正常交易参数。\r\n\r\nDorreDex.ini\r\nAppName产品名称\r\n是否演示DemoFlag\r\n狗号LockNo\r\n公司名称CusName\r\n门店编码BranchNo\r\n交易小票号FlowNo\r\nPayAmt交易金额\r\nPosOpState交易类型\r\n";
            return -1;
        }

        /// <summary>
        /// 设置ini
        /// </summary>
        /// <returns></returns>
        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            // The raw Win32 result is returned unchanged, and InitSystem ignores it.
            return WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// 读取ini
        /// </summary>
        /// <returns></returns>
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            // The buffer holds 255 characters, so a longer value comes back truncated. A missing
            // key yields def.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(section, key, def, temp, 255, filePath);
            return temp.ToString();
        }
    }
    /// <summary>
    /// 交易类型
    /// </summary>
    public enum MyTradeType : int
    {
        /// <summary>
        /// The explicit values fix the integer each member converts to, so casts between int and
        /// this enum stay the same if members are reordered.
        /// </summary>
        pay = 0,
        refund = 1,
        payquery = 2,
        precreate = 3
    }

    public enum alipayv2_trade_state : int
    {
        /// <summary>
        /// Each state is pinned to a fixed integer in the same way, so int conversions do not
        /// depend on declaration order.
        /// </summary>
        TRADE_SUCCESS = 0,
        WAIT_BUYER_PAY = 1,
        TRADE_CLOSED = 2,
        TRADE_FINISHED = 3
    }


}
