using System.Collections.Generic;

namespace GalriNex
{
    /// <summary>
    /// The till's request to the aggregated pay plug-in (PayMain.Main); sent to the gateway as JSON
    /// under these names (nulls and zeros left out).
    /// </summary>
    public class ZalreNoInfo
    {
        /// <summary>0 pay by the customer's code, 1 refund, 2 pay by a pay way the till gives.</summary>
        public int interface_type { get; set; }
        public string total_amount { get; set; }
        public string IsManualAmt { get; set; }
        public string BarcodeAutoEnter { get; set; }
        public string auth_code { get; set; }
        public string flow_no { get; set; }
        public string branch_no { get; set; }
        public string softdog_id { get; set; }
        public string evmetor_pay_id { get; set; }
        public string OrgTradeTime { get; set; }
        public string out_trade_no { get; set; }
        public string trade_no { get; set; }
        public string out_request_no { get; set; }
        public string pay_way { get; set; }
        public string evmetor_is_checkorder { get; set; }
        public string refund_amount { get; set; }
        public string IsTdRWKJ { get; set; }
        public string SwfitpassKey { get; set; }
        public string server_ip { get; set; }
        public int EnableQueryOrderBtn { get; set; }
        public int is_web { get; set; }
        /// <summary>Length of the random tail of out_trade_no, taken when above 2.</summary>
        public int RandomNoLen { get; set; }
        /// <summary>1 = the wait dialog opens maximised.</summary>
        public int WindowMax { get; set; }
        public List<DalreVo.ali_goods_detail> goods_detail { get; set; }
        public string version { get; set; }
        public string request_data { get; set; }
        public string req_rsa_index { get; set; }
        public string req_rsa_data { get; set; }
        public string req_aes_data { get; set; }

        public ZalreNoInfo ShallowCopy()
        {
            return (ZalreNoInfo)MemberwiseClone();
        }
    }

    /// <summary>What the plug-in hands back to the till; tradeflag 1 = done.</summary>
    public class PayReturnToProduct
    {
        public int tradeflag { get; set; }
        public PayClientOperType PayClientOperType { get; set; }
        public decimal total_amount { get; set; }
        /// <summary>The amount as the voice announcement says it.</summary>
        public string total_amount_s { get { return total_amount.ToString("0.00"); } }
        public string out_trade_no { get; set; }
        public string trade_no { get; set; }
        public string mobile_pay_way { get; set; }
        public string OrgTradeTime { get; set; }
        public string buyer_user_id { get; set; }
        public string buyer_logon_id { get; set; }
        public string openid { get; set; }
        public string sub_openid { get; set; }
        public string out_request_no { get; set; }
        public string code { get; set; }
    }

    /// <summary>The request of the till that FrmMain reads.</summary>
    public static class JalvinoPayInput
    {
        public static ZalreNoInfo PayReq;
    }

    /// <summary>The result FrmMain and the wait dialog fill.</summary>
    public static class JalvinoPayOutput
    {
        public static PayReturnToProduct PayRsp;
    }

    /// <summary>OrderNoMap: which number the customer's phone shows, asked with the merchant id.</summary>
    public class OrderNoMapReq
    {
        public string evmetor_pay_id { get; set; }
        public string request_time { get; set; }
        public string nonce_str { get; set; }
    }

    public class OrderNoMapRsp
    {
        public string server_now { get; set; }
        /// <summary>A PhoneOrderNoMap name.</summary>
        public string phone_orderno_map { get; set; }
    }

    public enum PhoneOrderNoMap
    {
        none,
        trade_no,
        out_trade_no
    }
}
