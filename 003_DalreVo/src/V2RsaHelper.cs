using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace DalreVo
{
    /// <summary>
    /// RSA for the V2 API's req_rsa_data: PKCS#1 v1.5 encryption with the server's public key
    /// (Base64 X.509 SubjectPublicKeyInfo) and its key index, both from GParam.
    /// </summary>
    public static class V2RsaHelper
    {
        public static string GetRsaIndex()
        {
            return GParam.v2_rsa_index;
        }

        public static string RSAEncrypt(string content)
        {
            return RSAEncrypt(content, GParam.v2_rsa_public_key);
        }

        /// <summary>The same with a key given by the caller (005's own setting).</summary>
        public static string RSAEncrypt(string content, string publicKey)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(ReadPublicKey(Convert.FromBase64String(publicKey)));
                byte[] plain = Encoding.UTF8.GetBytes(content);
                int block = rsa.KeySize / 8 - 11;
                MemoryStream ms = new MemoryStream();
                for (int i = 0; i < plain.Length; i += block)
                {
                    byte[] part = new byte[Math.Min(block, plain.Length - i)];
                    Array.Copy(plain, i, part, 0, part.Length);
                    byte[] enc = rsa.Encrypt(part, false);
                    ms.Write(enc, 0, enc.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        // SubjectPublicKeyInfo ::= SEQUENCE { SEQUENCE { oid, params }, BIT STRING { RSAPublicKey } }
        // RSAPublicKey ::= SEQUENCE { INTEGER modulus, INTEGER publicExponent }
        static RSAParameters ReadPublicKey(byte[] der)
        {
            int p = 0;
            Enter(der, ref p, 0x30);
            int algLen = Enter(der, ref p, 0x30);
            p += algLen;
            Enter(der, ref p, 0x03);
            p++; // unused-bits byte of the BIT STRING
            Enter(der, ref p, 0x30);
            RSAParameters rp = new RSAParameters();
            rp.Modulus = Integer(der, ref p);
            rp.Exponent = Integer(der, ref p);
            return rp;
        }

        static int Enter(byte[] d, ref int p, byte tag)
        {
            if (d[p++] != tag) throw new CryptographicException("bad public key");
            int len = d[p++];
            if (len > 0x80)
            {
                int n = len - 0x80;
                len = 0;
                while (n-- > 0) len = (len << 8) | d[p++];
            }
            return len;
        }

        static byte[] Integer(byte[] d, ref int p)
        {
            int len = Enter(d, ref p, 0x02);
            int start = p;
            p += len;
            while (len > 1 && d[start] == 0) { start++; len--; }
            byte[] v = new byte[len];
            Array.Copy(d, start, v, 0, len);
            return v;
        }
    }
}
