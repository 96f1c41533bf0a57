namespace ZalreNo
{
    /// <summary>RSA of the V2 envelope's req_rsa_data with the key index and public key of GParam (GalriNex.ini).</summary>
    public static class V2RsaHelper
    {
        public static string GetRsaIndex()
        {
            return AliV2CR.GParam.v2_rsa_index;
        }

        public static string RSAEncrypt(string content)
        {
            return DalreVo.V2RsaHelper.RSAEncrypt(content, AliV2CR.GParam.v2_rsa_public_key);
        }
    }
}
