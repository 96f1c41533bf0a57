/*
 * Splits text into RSA blocks for a 1024-bit key. RsaEncryptStr encrypts with a public key the
 * caller passes in, and RSADecrypt reverses it with the private key held in GetPriKey, so it only
 * decrypts text encrypted against that key's public half. Both sides use PKCS#1 v1.5 padding, 117
 * plaintext bytes and 128 ciphertext bytes per block, and Base64 for the ciphertext. GenerateKeys
 * produces a fresh key pair as XML strings.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace DalreVo
{
    public static class DllChecker
    {
        #region 生成RSA公私钥
        //生成RSA公私钥
        public static RsaKeys GenerateKeys()
        {
            RsaKeys rsaKey = new RsaKeys();
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
            // true writes the private parameters into the XML and false writes only modulus and
            // exponent, so PubKey can be handed out without exposing PriKey.
            rsaKey.PriKey = rsa.ToXmlString(true);
            rsaKey.PubKey = rsa.ToXmlString(false);
            return rsaKey;
        }


        //取RSA私钥
        private static string GetPriKey()
        {
            return "<RSAKeyValue><Modulus>MODULUS_PLACEHOLDER</Modulus><Exponent>EXPONENT_PLACEHOLDER</Exponent><P>P_PLACEHOLDER</P><Q>Q_PLACEHOLDER</Q><DP>DP_PLACEHOLDER</DP><DQ>DQ_PLACEHOLDER</DQ><InverseQ>INVERSEQ_PLACEHOLDER</InverseQ><D>D_PLACEHOLDER</D></RSAKeyValue>";
        }
        #endregion

        #region RSA公钥加密
        //RSA公钥加密
        public static string RsaEncryptStr(string str, string pubkey)
        {
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
            // The key passed in replaces the one generated by the constructor; the 117 and 128
            // constants below hold only when it is also 1024 bits.
            rsa.FromXmlString(pubkey);
            //分段加密
            byte[] encryptByte = Encoding.UTF8.GetBytes(str);
            // Rounds up to whole 117-byte blocks, each becoming 128 bytes of ciphertext: a
            // 200-byte UTF-8 string gives (200+116)/117 = 2 blocks and 256 output bytes, and an
            // empty string gives no blocks.
            int keySize = (encryptByte.Length + 117 - 1) / 117 * 128;
            byte[] data = new byte[keySize];
            Array.Clear(data, 0, data.Length);
            int i, j;
            for (i = 0; i < keySize / 128; i++)
            {
                byte[] buf = new byte[117];
                Array.Clear(buf, 0, buf.Length);
                // The last block holds only the leftover bytes; the rest of buf stays zero, and
                // all 117 bytes, zero tail included, are encrypted.
                if (117 * (1 + i) > encryptByte.Length)
                {
                    j = encryptByte.Length - 117 * i;
                }
                else
                {
                    j = 117;
                }
                Array.Copy(encryptByte, 117 * i, buf, 0, j);
                // false selects PKCS#1 v1.5 padding, whose 11 bytes of overhead make 117 the
                // largest block a 128-byte key can take.
                byte[] subdata = rsa.Encrypt(buf, false);
                Array.Copy(subdata, 0, data, 128 * i, subdata.Length);
            }
            return Convert.ToBase64String(data);
        }
        #endregion

        #region RSA私钥解密
        //RSA私钥解密
        public static string RSADecrypt(string content)
        {
            string priKey = DllChecker.GetPriKey();//获取自己的私钥
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024);
            rsa.FromXmlString(priKey);
            #region 分段解密

            byte[] deByte = Convert.FromBase64String(content);
            // Input must be whole 128-byte blocks, as RsaEncryptStr produces.
            if (deByte.Length % 128 != 0)
            {
                throw new ApplicationException("#7789 数据错误!");
            }
            int keySize = deByte.Length / 128;
            byte[] data = new byte[keySize * 117];
            byte[] buf = new byte[128];
            Array.Clear(data, 0, data.Length);
            byte[] subdata = null;
            int i;
            for (i = 0; i < keySize; i++)
            {
                Array.Clear(buf, 0, buf.Length);
                Array.Copy(deByte, i * 128, buf, 0, 128);
                subdata = rsa.Decrypt(buf, false);
                Array.Copy(subdata, 0, data, i * 117, subdata.Length);
            }

            string val = Encoding.UTF8.GetString(data);
            // Removes the zero bytes that padded the last block during encryption; NUL characters
            // at the end of the text itself are removed as well.
            return val.TrimEnd(new char[] { '\0' });

            #endregion
        }
        #endregion
    }
}
