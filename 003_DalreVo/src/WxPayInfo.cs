/*
 * A property bag with no logic except ShallowCopy. Int members left unset read as 0 and string
 * members as null, so callers must fill every field they need. FrmVerification rewrites
 * evmetor_is_checkorder, out_trade_no and transaction_id on it before a query.
 */
using System.Collections.Generic;

namespace DalreVo
{
    /// <summary>
    /// The till's request to the plug-in (EvmetorWxpayMain.Main); interface_type picks the job. It is
    /// also the body sent to the servers (MU.MakeModel, WxUtil.V2MakeModel), so the names are the wire
    /// names. Amounts are in fen.
    /// </summary>
    public class WxPayInfo
    {
        public int interface_type { get; set; }
        /// <summary>
        /// In fen, so 1234 means 12.34 yuan.
        /// </summary>
        public int total_fee { get; set; }
        public int refund_fee { get; set; }
        public int RandomNoLen { get; set; }
        public int EnableQueryOrderBtn { get; set; }
        public int WindowMax { get; set; }
        public int EnableCancelWhenPay { get; set; }
        public int TestBeforePay { get; set; }
        public int TestNetTimeOut { get; set; }
        /// <summary>
        /// The list that ShallowCopy shares between the original and the copy, so changing it
        /// through one changes the other.
        /// </summary>
        public List<ali_goods_detail> goods_detail { get; set; }

        public string is_web { get; set; }
        public string wxpay_serverip { get; set; }
        public string appid { get; set; }
        public string sub_appid { get; set; }
        public string mch_id { get; set; }
        public string sub_mch_id { get; set; }
        public string key { get; set; }
        public string out_trade_no { get; set; }
        /// <summary>
        /// When FrmVerification sets this from a typed number, it also clears out_trade_no.
        /// </summary>
        public string transaction_id { get; set; }
        public string out_refund_no { get; set; }
        public string auth_code { get; set; }
        public string total_fee_enc { get; set; }
        public string body { get; set; }
        public string notify_url { get; set; }
        public string scene_info { get; set; }
        public string code_url { get; set; }
        public string bill_date { get; set; }
        public string device_info { get; set; }
        public string sell_way { get; set; }
        public string app_name { get; set; }
        public string payc_ver { get; set; }
        public string softdog_id { get; set; }
        public string lock_serial_no { get; set; }
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string flow_no { get; set; }
        public string evmetor_posid { get; set; }
        public string evmetor_oper_id { get; set; }
        public string evmetor_oper_name { get; set; }
        /// <summary>
        /// FrmVerification sets this to "1" before a manual query.
        /// </summary>
        public string evmetor_is_checkorder { get; set; }
        public string jalvino_agent_id { get; set; }
        public string jalvino_agent_key { get; set; }
        public string z_use_proxy { get; set; }
        public string z_proxy_ip { get; set; }
        public string z_proxy_port { get; set; }
        public string nonce_str { get; set; }
        public string version { get; set; }
        public string request_data { get; set; }
        public string req_rsa_index { get; set; }
        public string req_rsa_data { get; set; }
        public string req_aes_data { get; set; }

        /// <summary>
        /// MemberwiseClone copies every field. Reassigning a string or int on the copy leaves the
        /// original unchanged, but goods_detail refers to the same list in both.
        /// </summary>
        public WxPayInfo ShallowCopy()
        {
            return (WxPayInfo)MemberwiseClone();
        }
    }
}
