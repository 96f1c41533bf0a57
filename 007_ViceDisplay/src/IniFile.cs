using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ViceDisplay {
    /// <summary>
    /// 配置文件
    /// </summary>
    public class IniFile {
        /// <summary>
        /// 写入配置文件
        /// </summary>
        /// <param name="strSection">section</param>
        /// <param name="strKey">key</param>
        /// <param name="strVal">value</param>
        /// <param name="strFilePath">configfilepath</param>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(String strSection, String strKey, String strVal, String strFilePath);

        /// <summary>
        /// 获得配置文件中的值
        /// </summary>
        /// <param name="strSection">section</param>
        /// <param name="strKey">key</param>
        /// <param name="strDef">default retvalue</param>
        /// <param name="retVal">return stringbuilder</param>
        /// <param name="intSize">stringbuilder size</param>
        /// <param name="strfilePath">filepath</param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(String strSection, String strKey, String strDef, StringBuilder retVal, int intSize, String strfilePath);

        /// <summary>
        /// 写入本地系统参数
        /// </summary>
        /// <param name="section">sections</param>
        /// <param name="key">key</param>
        /// <param name="value">value</param>
        /// <param name="filePath">config file path</param>
        [Obsolete]
        public static long SetLocalSysParam(string section, string key, string value, string filePath) {
            // Passes the arguments straight to the Win32 profile API; the returned value is that
            // API's result, not a count of characters written.
            return WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// 获取本地系统参数
        /// </summary>
        /// <param name="section">sections</param>
        /// <param name="key">key</param>
        /// <param name="def">default retvalue</param>
        /// <param name="filePath">config file path</param>
        /// <returns></returns>
        [Obsolete]
        public static String GetLocalSysParam(string section, string key, string def, string filePath) {
            // The buffer holds at most 254 characters plus the terminator, so a longer value comes
            // back cut short without any error.
            StringBuilder temp = new StringBuilder(255);
            // The return value is ignored; when the key or file is missing, the buffer receives
            // the default passed in as def.
            int i = GetPrivateProfileString(section, key, def, temp, 255, filePath);
            return temp.ToString();
        }
    }
}
