namespace DalreVo
{
    /// <summary>
    /// What the plug-in hands back to the till. wxpay_tradeflag is 1 when the job succeeded.
    /// MU.CopyModel fills it from a WxPayReturnInfo by property name and type.
    /// </summary>
    public class WxReturnToProduct
    {
        public int wxpay_tradeflag { get; set; }
        public int total_fee { get; set; }
        public PayClientOperType PayClientOperType { get; set; }
        public string return_code { get; set; }
        public string return_msg { get; set; }
        public string result_code { get; set; }
        public string err_code { get; set; }
        public string err_code_des { get; set; }
        public string out_trade_no { get; set; }
        public string transaction_id { get; set; }
        public string time_end { get; set; }
        public string trade_state { get; set; }
        public string qr_code_img_full_name { get; set; }
        public string code_url { get; set; }
        public string mweb_url { get; set; }
        public string appid { get; set; }
        public string mch_id { get; set; }
        public string sub_mch_id { get; set; }
        public string authinfo { get; set; }
        public string expires_in { get; set; }
        public string auth_code { get; set; }
        public string out_refund_no { get; set; }
        public string refund_id { get; set; }
        public string downloadbill_rst { get; set; }
    }
}
