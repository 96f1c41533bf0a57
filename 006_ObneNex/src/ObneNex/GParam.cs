using System;
using System.IO;
using System.Reflection;
using DalreVo;

namespace ObneNex
{
    /// <summary>
    /// The plug-in's settings and run state. Init (called where the till's call enters, the FrmMain
    /// constructor) puts the ini files beside the DLL and takes the options of the call and of the
    /// ZalreNoOther ini. The V2 server address and its RSA key are read from ObneNex.ini beside the DLL
    /// ([cfg] protocol, domain_name, rsa_index, rsa_public_key) when it exists; otherwise the values
    /// below are used.
    /// </summary>
    public static class GParam
    {
        public static string IniSectionName = "cfg";
        public static string ResultIniName = "Ali2Result.ini";
        public static string ResultIniFullName;
        public static string LastQueryOrderIni = "AliLastQueryOrder.ini";
        public static string LastQueryOrderIniFname;
        /// <summary>Voice and cancel settings, shared with the other pay plug-ins.</summary>
        public static string ZalreNoOtherIni = "ZalreNoOther.ini";
        public static string ZalreNoOtherIniFname;
        public static string ServerIni = "ObneNex.ini";

        /// <summary>V2 API (pay, query, refund): scheme, host[:port], RSA key index and Base64 public key.</summary>
        public static string v2_protocol = "https";
        public static string domain_name = "api.pay-gateway.example";
        public static string v2_rsa_index = RsaPublicKeyInfo.GetRsaIndex();
        public static string v2_rsa_public_key = RsaPublicKeyInfo.GetRsaPublicKey();

        /// <summary>Port of the PayServer on server_ip (close, refund and nettest have it as a literal).</summary>
        public static string serverPort = "18911";
        public static int httpTimeOut = 29;
        public static int EnableCancelBtnTimeOut = 30;
        public static int RandomNoLen = 4;
        public static string EnableQueryOrderBtn = "0";
        public static string WindowMax = "0";
        public static string _MainEscCfm = "0";
        public static string _payWayName = "支付宝";
        public static string gen_qrcode_img = "1";
        public static bool EnableVoice = false;
        public static bool proxy_usesystemdefault = true;
        public static string z_use_proxy;
        public static string z_proxy_ip;
        public static string z_proxy_port;
        public static int interface_type;
        public static PayClientOperType _curPayCliOperType = PayClientOperType.Common;
        public static string trade_status;
        public static string cancel_err_msg;

        static GParam()
        {
            string f = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), ServerIni);
            if (File.Exists(f))
            {
                v2_protocol = SIIniFile.GetLocalSysParam(IniSectionName, "protocol", v2_protocol, f);
                domain_name = SIIniFile.GetLocalSysParam(IniSectionName, "domain_name", domain_name, f);
                v2_rsa_index = SIIniFile.GetLocalSysParam(IniSectionName, "rsa_index", v2_rsa_index, f);
                v2_rsa_public_key = SIIniFile.GetLocalSysParam(IniSectionName, "rsa_public_key", v2_rsa_public_key, f);
            }
        }

        public static void Init(AlipayV2PayInfo payinfo)
        {
            string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
            ResultIniFullName = Path.Combine(appPath, ResultIniName);
            LastQueryOrderIniFname = Path.Combine(appPath, LastQueryOrderIni);
            ZalreNoOtherIniFname = Path.Combine(appPath, ZalreNoOtherIni);
            // The voice dialog is 003's, on the same ini.
            DalreVo.GParam.ZalreNoOtherIniFname = ZalreNoOtherIniFname;
            if (payinfo.RandomNoLen > 2)
            {
                RandomNoLen = payinfo.RandomNoLen;
            }
            EnableQueryOrderBtn = payinfo.EnableQueryOrderBtn.ToString();
            WindowMax = payinfo.WindowMax.ToString();
            //超时时间最小为10
            EnableCancelBtnTimeOut = Math.Max(10, SIString.TryInt(SIIniFile.GetLocalSysParam(IniSectionName, "EnableCancelBtnTimeOut", "30", ZalreNoOtherIniFname), 30));
            httpTimeOut = EnableCancelBtnTimeOut - 1;
            z_use_proxy = payinfo.z_use_proxy;
            z_proxy_ip = payinfo.z_proxy_ip;
            z_proxy_port = payinfo.z_proxy_port;
        }
    }
}
