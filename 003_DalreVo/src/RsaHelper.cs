using System.Runtime.InteropServices;
using System.Text;

namespace DalreVo
{
    /// <summary>
    /// The vendor's native LibBarcodePay.dll: RSA encryption of the legacy request_data to the
    /// legacy server's key, and the library version sent as "version".
    /// </summary>
    public static class RsaHelper
    {
        [DllImport("LibBarcodePay.dll", CharSet = CharSet.Ansi)]
        private static extern bool RsaEncrypt(string lpszData, StringBuilder lpszCipherText, int dwCipherTextSize);

        [DllImport("LibBarcodePay.dll", CharSet = CharSet.Ansi)]
        private static extern void LibVersion(StringBuilder lpszCipherText, int dwCipherTextSize);

        public static void GetVer(StringBuilder buf, int size)
        {
            buf.Length = 0;
            LibVersion(buf, size);
        }

        public static void GetEnc(string plain, StringBuilder buf, int size)
        {
            buf.Length = 0;
            RsaEncrypt(plain, buf, size);
        }
    }
}
