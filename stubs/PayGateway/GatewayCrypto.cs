// Stand-in for the payment servers' side of the plug-ins' request encryption: the gateway's own
// test RSA-1024 key pair (keys/, embedded in PayGateway.exe), RSA PKCS#1 v1.5 decryption of
// request_data / req_rsa_data in 128-byte blocks, and the V2 AES-128-CBC payloads.
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace PayGateway
{
    public static class GatewayCrypto
    {
        /// <summary>The V2 req_rsa_index that names the gateway's key.</summary>
        public const string KeyIndex = "90000001";

        /// <summary>The public key, base64 X.509 SubjectPublicKeyInfo (keys/gateway_public.b64).</summary>
        public static string PublicKeyBase64 { get { return Resource("gateway_public.b64").Trim(); } }

        public static string Resource(string name)
        {
            using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
            using (StreamReader r = new StreamReader(s))
            {
                return r.ReadToEnd();
            }
        }

        /// <summary>Reads an RSA private key PEM, PKCS#1 ("RSA PRIVATE KEY") or PKCS#8 ("PRIVATE KEY").</summary>
        public static RSAParameters ReadPrivateKeyPem(string pem)
        {
            StringBuilder b64 = new StringBuilder();
            bool pkcs8 = pem.Contains("BEGIN PRIVATE KEY");
            foreach (string line in pem.Split('\n'))
            {
                if (!line.StartsWith("-----")) b64.Append(line.Trim());
            }
            byte[] der = Convert.FromBase64String(b64.ToString());
            int p = 0;
            if (pkcs8)
            {
                // PrivateKeyInfo ::= SEQUENCE { INTEGER 0, AlgorithmIdentifier, OCTET STRING { RSAPrivateKey } }
                Enter(der, ref p, 0x30);
                Integer(der, ref p);
                p += Enter(der, ref p, 0x30);
                Enter(der, ref p, 0x04);
            }
            // RSAPrivateKey ::= SEQUENCE { version, n, e, d, p, q, dp, dq, qinv }
            Enter(der, ref p, 0x30);
            Integer(der, ref p);
            RSAParameters k = new RSAParameters();
            k.Modulus = Integer(der, ref p);
            k.Exponent = Integer(der, ref p);
            int n = k.Modulus.Length, h = (n + 1) / 2;
            k.D = Pad(Integer(der, ref p), n);
            k.P = Pad(Integer(der, ref p), h);
            k.Q = Pad(Integer(der, ref p), h);
            k.DP = Pad(Integer(der, ref p), h);
            k.DQ = Pad(Integer(der, ref p), h);
            k.InverseQ = Pad(Integer(der, ref p), h);
            return k;
        }

        static int Enter(byte[] d, ref int p, byte tag)
        {
            if (d[p++] != tag) throw new CryptographicException("bad key DER");
            int len = d[p++];
            if (len > 0x80)
            {
                int c = len - 0x80;
                len = 0;
                while (c-- > 0) len = (len << 8) | d[p++];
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

        static byte[] Pad(byte[] v, int len)
        {
            if (v.Length >= len) return v;
            byte[] r = new byte[len];
            Array.Copy(v, 0, r, len - v.Length, v.Length);
            return r;
        }

        /// <summary>
        /// Base64 of concatenated PKCS#1 v1.5 blocks → UTF-8 text. Trailing NULs (a sender that
        /// zero-pads its last 117-byte piece) are dropped.
        /// </summary>
        public static string RsaDecrypt(RSAParameters key, string base64)
        {
            byte[] data = Convert.FromBase64String(base64);
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.ImportParameters(key);
                int block = rsa.KeySize / 8;
                if (data.Length == 0 || data.Length % block != 0) throw new CryptographicException("bad cipher length");
                MemoryStream ms = new MemoryStream();
                for (int i = 0; i < data.Length; i += block)
                {
                    byte[] part = new byte[block];
                    Array.Copy(data, i, part, 0, block);
                    byte[] plain = rsa.Decrypt(part, false);
                    ms.Write(plain, 0, plain.Length);
                }
                return Encoding.UTF8.GetString(ms.ToArray()).TrimEnd('\0');
            }
        }

        /// <summary>AES-128-CBC, PKCS7, key and IV the UTF-8 bytes of k and v (as SPayApply_AES).</summary>
        public static string AesEncrypt(string text, string k, string v)
        {
            using (Aes aes = NewAes(k, v))
            using (ICryptoTransform t = aes.CreateEncryptor())
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(t.TransformFinalBlock(plain, 0, plain.Length));
            }
        }

        public static string AesDecrypt(string base64, string k, string v)
        {
            using (Aes aes = NewAes(k, v))
            using (ICryptoTransform t = aes.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(base64);
                return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
            }
        }

        static Aes NewAes(string k, string v)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = Encoding.UTF8.GetBytes(k);
            aes.IV = Encoding.UTF8.GetBytes(v);
            return aes;
        }

        public static string Md5Upper(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] h = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in h) sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }
    }
}
