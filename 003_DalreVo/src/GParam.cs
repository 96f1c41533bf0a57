using System.IO;
using System.Reflection;

namespace DalreVo
{
    /// <summary>
    /// The plug-in's settings and run state. File names are relative to the DLL's folder (Main joins
    /// them into the *FullName/*Fname members). The V2/H5 server address and its RSA key are read from
    /// DalreVo.ini beside the DLL ([cfg] protocol, domain_name, rsa_index, rsa_public_key) when it
    /// exists; otherwise the values below are used.
    /// </summary>
    public static class GParam
    {
        public static string IniSectionName = "cfg";
        public static string CfgSectionName = "cfg";

        public static string InputIniName = "WxpayInput.ini";
        public static string InputIniFullName;
        public static string ResultIniName = "WxpayResult.ini";
        public static string ResultIniFullName;
        public static string InputTXTName = "WxpayInput.txt";
        public static string InputTXTFullName;
        public static string LastQueryOrderIni = "WxLastQueryOrder.ini";
        public static string LastQueryOrderIniFname;
        public static string ZalreNoOtherIni = "ZalreNoOther.ini";
        public static string ZalreNoOtherIniFname;
        public static string WxUserCertIni = "WxUserCert.ini";
        public static string WxUserCertIniFname;
        public static string ServerIni = "DalreVo.ini";

        /// <summary>V2 API and H5 endpoint: scheme, host[:port], RSA key index and Base64 public key.</summary>
        public static string v2_protocol = "https";
        public static string domain_name = "apiw.payservice.example";
        public static string v2_rsa_index = RsaPublicKeyInfo.GetRsaIndex();
        public static string v2_rsa_public_key = RsaPublicKeyInfo.GetRsaPublicKey();

        /// <summary>Port of the legacy refund3 service (WxUserCert ini).</summary>
        public static string serverPort = "18916";
        public static int httpTimeOut = 30;
        public static int EnableCancelBtnTimeOut = 30;
        public static int RandomNoLen = 4;
        public static string EnableQueryOrderBtn = "0";
        public static string WindowMax = "0";
        public static bool EnableVoice = false;
        public static string _MainEscCfm = "0";
        public static PayClientOperType _curPayCliOperType = PayClientOperType.Common;
        public static string _payWayName = "微信";
        public static bool proxy_usesystemdefault = true;
        public static string z_use_proxy;
        public static string z_proxy_ip;
        public static string z_proxy_port;

        static GParam()
        {
            string f = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), ServerIni);
            if (File.Exists(f))
            {
                v2_protocol = SIIniFile.GetLocalSysParam(CfgSectionName, "protocol", v2_protocol, f);
                domain_name = SIIniFile.GetLocalSysParam(CfgSectionName, "domain_name", domain_name, f);
                v2_rsa_index = SIIniFile.GetLocalSysParam(CfgSectionName, "rsa_index", v2_rsa_index, f);
                v2_rsa_public_key = SIIniFile.GetLocalSysParam(CfgSectionName, "rsa_public_key", v2_rsa_public_key, f);
            }
        }
    }
}
