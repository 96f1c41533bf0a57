/*
 * Builds the V2 request model and helper values. V2MakeModel sets a fresh nonce, serializes two
 * small models to JSON, and places one encrypted by V2RsaHelper and the other by SPayApply_AES
 * onto a copy of the payment info; the AES call takes rrm.k and rrm.v from the same model that
 * went into the RSA part. MakeOutTradeNo composes an order number from payment info fields plus
 * random digits. GetProxyFromINI loads proxy settings from an INI file into the GParam fields that
 * MU.GetProxyFromParam reads.
 */
using Newtonsoft.Json;
using Jalvino.V2Https;
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace DalreVo
{
    public class WxUtil
    {
        public static WxPayInfo V2MakeModel(WxPayInfo payinfo, f_req_rsp_model frrm)
        {
            string nstr = RandomDigits(32);
            payinfo.nonce_str = nstr;
            // Properties left at their defaults, such as null strings or zero numbers, are left
            // out of both JSON strings rather than written as null or 0.
            var settings = new JsonSerializerSettings()
            {
                DefaultValueHandling = DefaultValueHandling.Ignore //忽略默认值
            };
            WxPayInfo info = payinfo.ShallowCopy();

            req_rsa_model rrm = new req_rsa_model();
            // k, v and r are copied unchanged from frrm; k and v also feed the AES call below, so
            // both encrypted parts rely on the same values.
            rrm.k = frrm.k;
            rrm.v = frrm.v;
            rrm.r = frrm.r;
            string rsaj = JsonConvert.SerializeObject(rrm, settings);

            req_aes_model ram = new req_aes_model();
            ram.random_str_b = frrm.random_str_b;
            // Time is shifted to UTC+8 by MU.GUTCA8 whatever the machine's time zone, then written
            // to the second.
            ram.timestamp = MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss");

            string jsonreq = JsonConvert.SerializeObject(ram, settings);
            // The returned copy carries the index, the RSA part, the AES part and the nonce
            // together.
            info.req_rsa_index = V2RsaHelper.GetRsaIndex();
            info.req_rsa_data = V2RsaHelper.RSAEncrypt(rsaj);
            info.req_aes_data = SPayApply_AES.Encrypt(jsonreq, rrm.k, rrm.v);

            return info;
        }

        private static string RandomDigits(int len)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(len);
            byte[] b = new byte[1];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                while (sb.Length < len)
                {
                    rng.GetBytes(b);
                    // The same digit generator as in MU: bytes 250 to 255 are drawn again, so each
                    // digit keeps 25 of the 250 accepted byte values.
                    if (b[0] < 250) { sb.Append((char)('0' + b[0] % 10)); }
                }
            }
            return sb.ToString();
        }

        #region 生成tradeno
        /// <summary>
        /// 生成tradeno
        ///  8位软件狗号 分公司号 流水号 随机数 
        /// </summary>
        public static string MakeOutTradeNo(WxPayInfo payinfo)
        {
            Random ran = new Random();

            string SoftDogId = payinfo.softdog_id;
            // A null, empty or blank softdog_id becomes eight zeros.
            if (string.IsNullOrEmpty(SoftDogId) || string.IsNullOrEmpty(SoftDogId.Trim()))
            {
                SoftDogId = "00000000";
            }

            // Longer ids are cut to their first 8 characters; shorter ones are kept as they are,
            // with no padding.
            if (SoftDogId.Length > 8)
            {
                SoftDogId = SoftDogId.Substring(0, 8);
            }

            string FlowNo = payinfo.flow_no;

            string RandomNo = "";
            // Appends GParam.RandomNoLen digits from Random.Next(9), each 0 to 8; a length of 0 or
            // less adds none.
            for (int i = 1; i <= GParam.RandomNoLen; i++)
            {
                RandomNo += ran.Next(9);
            }
            // Example: softdog_id "123456789", branch_no "01", flow_no "0005" and RandomNoLen 3
            // give "12345678" + "01" + "0005" + three digits, 17 characters; a null branch_no or
            // flow_no adds nothing.
            string outno = SoftDogId + payinfo.branch_no + FlowNo + RandomNo;
            return outno;
        }
        #endregion

        #region 当前目录读proxy ini 文件
        public static void GetProxyFromINI()
        {
            try
            {
                string dllPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string inpath = System.IO.Path.Combine(dllPath, "PayProxy.ini");
                // With no file nothing changes, and the GParam proxy fields keep what they held.
                if (!File.Exists(inpath)) { return; }
                
                string sname = "cfg";

                // All three values come from section "cfg"; use_proxy falls back to "0", so a
                // missing key disables the proxy.
                String use_proxy = SIIniFile.GetLocalSysParam(sname, "use_proxy", "0", inpath);
                string proxy_ip  = SIIniFile.GetLocalSysParam(sname, "proxy_ip", "", inpath);
                String proxy_port = SIIniFile.GetLocalSysParam(sname, "proxy_port", "", inpath);

                if (use_proxy == "1" && !string.IsNullOrEmpty(proxy_ip) && !string.IsNullOrEmpty(proxy_port))
                {
                    int port = 0;
                    if (int.TryParse(proxy_port, out port))
                    {
                        // The fields are written only when every check passes, the same checks
                        // MU.GetProxyFromParam repeats later; a partial or invalid setting leaves
                        // earlier GParam values in place.
                        if (port > 0)
                        {
                            GParam.z_use_proxy = use_proxy;
                            GParam.z_proxy_ip = proxy_ip;
                            GParam.z_proxy_port = proxy_port;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Read errors are logged and swallowed.
                GLog.WLog("exGetPoxy:" + ex.Message);
            }
           
        }
        #endregion
    }
}
