using System.IO;
using System.Reflection;
using GalriNex;

namespace AliV2CR
{
    /// <summary>
    /// The plug-in's settings and run state. File names are relative to the DLL's folder (PayMain.Main
    /// and the forms join them into the *FullName/*Fname members). The gateway addresses and the V2 RSA
    /// key are read from GalriNex.ini beside the DLL ([cfg] protocol, domain_name, map_domain_name,
    /// rsa_index, rsa_public_key, zalreno_port) when it exists; otherwise the values below are used.
    /// </summary>
    public static class GParam
    {
        public static string IniSectionName = "cfg";

        public static string InputIniName = "ZalreNoInput.ini";
        public static string InputIniFullName;
        public static string ResultIniName = "ZalreNoResult.ini";
        public static string ResultIniFullName;
        public static string InputTXTName = "ZalreNoInput.txt";
        public static string InputTXTFullName;
        public static string InputXmlName = "ZalreNoInput.xml";
        public static string InputXmlFullName;
        public static string ZalreNoLastQueryOrderIni = "ZalreNoLastQueryOrder.ini";
        public static string ZalreNoLastQueryOrderIniFname;
        /// <summary>Voice and cancel settings, shared with the other pay plug-ins.</summary>
        public static string ZalreNoOtherIni = "ZalreNoOther.ini";
        public static string ZalreNoOtherIniFname;
        public static string CfgIni = "GalriNex.ini";
        public static string CfgIniFullName;
        public static string HistoryOrderDirName = "ZalreNoHistoryOrder";
        public static string HistoryOrderTxtPrefix = "ZalreNoHistoryOrder_";

        /// <summary>Pay, query and refund API (v2trade*), and the OrderNoMap service: scheme and host[:port].</summary>
        public static string v2_protocol = "https";
        public static string domain_name = "apis.payhost.example";
        public static string map_domain_name = "apis.payservice.example";
        public static string v2_rsa_index = DalreVo.RsaPublicKeyInfo.GetRsaIndex();
        public static string v2_rsa_public_key = DalreVo.RsaPublicKeyInfo.GetRsaPublicKey();
        /// <summary>Port of the plain-HTTP service on server_ip (traderefundQuery, AlipayV2precreate).</summary>
        public static int _zalreNoPort = 18916;

        public static int interface_type;
        public static PayClientOperType _curPayCliOperType = PayClientOperType.Common;
        public static bool isLastOrderQuery;
        public static int RandomNoLen = 4;
        public static string _payWayName = "移动支付";
        public static string _MainEscCfm = "0";
        public static bool EnableVoice;
        public static string WindowMax = "0";
        /// <summary>Seconds before the wait dialog's cancel button is enabled (ZalreNoOther.ini EnableCancelBtnTimeOut).</summary>
        public static int CancelButtonEnableTrigger = 30;
        public static int httpTimeOut = 29;
        public static string evmetor_pay_channel;
        public static string z_use_proxy;
        public static string z_proxy_ip;
        public static string z_proxy_port;

        static GParam()
        {
            string f = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName), CfgIni);
            if (File.Exists(f))
            {
                v2_protocol = SIIniFile.GetLocalSysParam("cfg", "protocol", v2_protocol, f);
                domain_name = SIIniFile.GetLocalSysParam("cfg", "domain_name", domain_name, f);
                map_domain_name = SIIniFile.GetLocalSysParam("cfg", "map_domain_name", map_domain_name, f);
                v2_rsa_index = SIIniFile.GetLocalSysParam("cfg", "rsa_index", v2_rsa_index, f);
                v2_rsa_public_key = SIIniFile.GetLocalSysParam("cfg", "rsa_public_key", v2_rsa_public_key, f);
                _zalreNoPort = SIString.TryInt(SIIniFile.GetLocalSysParam("cfg", "zalreno_port", _zalreNoPort.ToString(), f));
            }
        }
    }
}
