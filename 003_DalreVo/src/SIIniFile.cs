using System.Runtime.InteropServices;
using System.Text;

namespace DalreVo
{
    /// <summary>
    /// ini files through the Windows profile API (kernel32; on Linux the stand-in in stubs/win32,
    /// mapped in DalreVo.dll.config).
    /// </summary>
    public static class SIIniFile
    {
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            return WritePrivateProfileString(section, key, value, filePath);
        }

        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            // Large enough for a Base64 RSA public key in the server settings.
            StringBuilder temp = new StringBuilder(2048);
            GetPrivateProfileString(section, key, def, temp, temp.Capacity, filePath);
            return temp.ToString();
        }
    }
}
