/*
 * Encrypts and decrypts text with AES in CBC mode with PKCS7 padding, taking key and IV as UTF-8
 * strings and carrying ciphertext as Base64. Each direction has one overload using the class's
 * fixed IV and one taking the caller's IV. A value only round-trips when both sides use the same
 * key and IV.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Jalvino.V2Https
{
    public class SPayApply_AES
    {
        /// <summary>
        /// 16 UTF-8 bytes, one AES block, matching the IV length RijndaelManaged expects at its
        /// default 128-bit block size.
        /// </summary>
        private static string _iv = "abcdefghABCDEFGH";

        /// <summary>
        /// The key must encode to 16, 24 or 32 UTF-8 bytes, otherwise setting Key throws. PKCS7
        /// pads to whole blocks: 5 bytes of text become 16 bytes of ciphertext (24 Base64
        /// characters), and 16 bytes become 32 (44 characters).
        /// </summary>
        public static string Encrypt(string encryptStr, string key)
        {
            Byte[] keyArray = Encoding.UTF8.GetBytes(_iv);
            Byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyBytes;
            rDel.IV = keyArray;
            rDel.Padding = PaddingMode.PKCS7;
            rDel.Mode = CipherMode.CBC;
            ICryptoTransform cTransform = rDel.CreateEncryptor(rDel.Key, rDel.IV);
            byte[] resultArray = cTransform.TransformFinalBlock(Encoding.UTF8.GetBytes(encryptStr), 0, Encoding.UTF8.GetBytes(encryptStr).Length);
            cTransform.Dispose();
            return Convert.ToBase64String(resultArray);
        }

        /// <summary>
        /// The caller's IV must encode to exactly 16 bytes; the matching Decrypt overload needs the
        /// same key and IV.
        /// </summary>
        public static string Encrypt(string encryptStr, string key, string iv)
        {
            Byte[] keyArray = Encoding.UTF8.GetBytes(iv);
            Byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyBytes;
            rDel.IV = keyArray;
            rDel.Padding = PaddingMode.PKCS7;
            rDel.Mode = CipherMode.CBC;
            ICryptoTransform cTransform = rDel.CreateEncryptor(rDel.Key, rDel.IV);
            byte[] resultArray = cTransform.TransformFinalBlock(Encoding.UTF8.GetBytes(encryptStr), 0, Encoding.UTF8.GetBytes(encryptStr).Length);
            cTransform.Dispose();
            return Convert.ToBase64String(resultArray);
        }

        /// <summary>
        /// Invalid Base64 throws FormatException. A wrong key or IV usually fails the padding check
        /// with a CryptographicException instead of returning text.
        /// </summary>
        public static string Decrypt(string decryptStr, string key)
        {
            Byte[] keyArray = Encoding.UTF8.GetBytes(_iv);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = Encoding.UTF8.GetBytes(key);
            rDel.IV = keyArray;
            rDel.Padding = PaddingMode.PKCS7;
            rDel.Mode = CipherMode.CBC;
            Byte[] encryptArray = Convert.FromBase64String(decryptStr);
            ICryptoTransform cTransform = rDel.CreateDecryptor(rDel.Key, rDel.IV);
            Byte[] resultArray = cTransform.TransformFinalBlock(encryptArray, 0, encryptArray.Length);
            cTransform.Dispose();
            return Encoding.UTF8.GetString(resultArray);
        }

        public static string Decrypt(string decryptStr, string key, string iv)
        {
            Byte[] keyArray = Encoding.UTF8.GetBytes(iv);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = Encoding.UTF8.GetBytes(key);
            rDel.IV = keyArray;
            rDel.Padding = PaddingMode.PKCS7;
            rDel.Mode = CipherMode.CBC;
            Byte[] encryptArray = Convert.FromBase64String(decryptStr);
            ICryptoTransform cTransform = rDel.CreateDecryptor(rDel.Key, rDel.IV);
            Byte[] resultArray = cTransform.TransformFinalBlock(encryptArray, 0, encryptArray.Length);
            cTransform.Dispose();
            return Encoding.UTF8.GetString(resultArray);
        }
    }
}
