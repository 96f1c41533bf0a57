using System.Collections.Generic;

namespace ObneNex
{
    /// <summary>
    /// What the till hands the plug-in (new FrmMain(payinfo, RT)), and the body of every request:
    /// interface_type picks the job; amounts are yuan strings ("8.80"; for a refund the refund amount).
    /// req_rsa_* / req_aes_data are the V2 envelope (AliV2Util.V2MakeModel), version / request_data the
    /// PayServer's (FrmMain.MakeModel).
    /// </summary>
    public class AlipayV2PayInfo
    {
        public int interface_type { get; set; }
        public string app_id { get; set; }
        public string store_id { get; set; }
        public string server_ip { get; set; }
        public string sell_way { get; set; }
        public string flow_no { get; set; }
        public string branch_no { get; set; }
        public string softdog_id { get; set; }
        public string total_amount { get; set; }
        public string auth_code { get; set; }
        public string out_trade_no { get; set; }
        public string trade_no { get; set; }
        public string out_request_no { get; set; }
        public string timeout_express { get; set; }
        public string qr_code { get; set; }
        public string bill_date { get; set; }
        public string privite_key_str { get; set; }
        public string privite_key_str_p1 { get; set; }
        public string alipay_publick_key_str { get; set; }
        public string alipay_publick_key_str_p1 { get; set; }
        public string version { get; set; }
        public string request_data { get; set; }
        public string evmetor_is_checkorder { get; set; }
        public int TestBeforePay { get; set; }
        public int EnableQueryOrderBtn { get; set; }
        public int TestNetTimeOut { get; set; }
        public int WindowMax { get; set; }
        public int RandomNoLen { get; set; }
        public string z_use_proxy { get; set; }
        public string z_proxy_ip { get; set; }
        public string z_proxy_port { get; set; }
        public List<DalreVo.ali_goods_detail> goods_detail { get; set; }
        public string req_rsa_index { get; set; }
        public string req_rsa_data { get; set; }
        public string req_aes_data { get; set; }

        public AlipayV2PayInfo ShallowCopy()
        {
            return (AlipayV2PayInfo)MemberwiseClone();
        }
    }
}
