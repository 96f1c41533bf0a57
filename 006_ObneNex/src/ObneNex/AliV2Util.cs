using System;
using Jalvino.V2Https;
using Newtonsoft.Json;

namespace ObneNex
{
    public class AliV2Util
    {
        /// <summary>
        /// The V2 envelope on a shallow copy: k, v and r RSA-encrypted with the server's key
        /// (req_rsa_data, req_rsa_index), random_str_b and the UTC+8 time AES-encrypted with k and v
        /// (req_aes_data).
        /// </summary>
        public static AlipayV2PayInfo V2MakeModel(AlipayV2PayInfo payinfo, f_req_rsp_model frrm)
        {
            JsonSerializerSettings settings = new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore };
            AlipayV2PayInfo info = payinfo.ShallowCopy();
            req_rsa_model rrm = new req_rsa_model { k = frrm.k, v = frrm.v, r = frrm.r };
            req_aes_model ram = new req_aes_model { random_str_b = frrm.random_str_b, timestamp = MU.GUTCA8(DateTime.Now).ToString("yyyy-MM-dd HH:mm:ss") };
            info.req_rsa_index = V2RsaHelper.GetRsaIndex();
            info.req_rsa_data = V2RsaHelper.RSAEncrypt(JsonConvert.SerializeObject(rrm, settings));
            info.req_aes_data = SPayApply_AES.Encrypt(JsonConvert.SerializeObject(ram, settings), rrm.k, rrm.v);
            return info;
        }

        /// <summary>The PayServer's request copy: FrmMain.MakeModel.</summary>
        public static AlipayV2PayInfo MakeModel(AlipayV2PayInfo payinfo)
        {
            return FrmMain.MakeModel(payinfo);
        }
    }

    /// <summary>RSA of the V2 envelope with the key index and public key of GParam (ObneNex.ini).</summary>
    public static class V2RsaHelper
    {
        public static string GetRsaIndex()
        {
            return GParam.v2_rsa_index;
        }

        public static string RSAEncrypt(string content)
        {
            return DalreVo.V2RsaHelper.RSAEncrypt(content, GParam.v2_rsa_public_key);
        }
    }
}
