namespace AliV2CR
{
    /// <summary>The gateway's reply to v2tradepay, v2tradeQuery, v2traderefund and traderefundQuery.</summary>
    public class ZalreNoRetInfo
    {
        public string code { get; set; }
        public string msg { get; set; }
        public string trade_status { get; set; }
        public string out_trade_no { get; set; }
        public string trade_no { get; set; }
        public string pay_way { get; set; }
        public string trade_time { get; set; }
        public string total_amount { get; set; }
        public string buyer_user_id { get; set; }
        public string buyer_logon_id { get; set; }
        public string openid { get; set; }
        public string sub_openid { get; set; }
        public string evmetor_pay_channel { get; set; }
        public string evmetor_create_order_fail { get; set; }
        public string rsp_aes_data { get; set; }
        public string out_request_no { get; set; }
        /// <summary>The channel's own reply (SwiftPass XML) of a refund-status query.</summary>
        public string org_xml { get; set; }
    }

    /// <summary>trade_status of a query; the names are the gateway's strings. 0 is success.</summary>
    public enum ZalreNoTradeStatus
    {
        TRADE_SUCCESS = 0,
        WAIT_BUYER_PAY,
        NOTPAY,
        PAYERROR,
        TRADE_CLOSED,
        REVOKED
    }

    public enum ZalreNoReturnCode
    {
        SUCCESS,
        FAIL,
        WAIT_BUYER_PAY
    }

    public enum ZalreNoChannel
    {
        SWIFTPASS
    }

    /// <summary>refund_status_N of the SwiftPass refund query.</summary>
    public enum EvmetorRefundStatus
    {
        NOTSURE,
        SUCCESS,
        PROCESSING
    }

    /// <summary>The pay way; the names are sent as pay_way.</summary>
    public enum EvmetorMobilePayWay
    {
        ALI,
        WX,
        UNIONPAY
    }

    public enum MyTradeType
    {
        pay,
        refund,
        payquery,
        precreate,
        forSilentPay
    }
}

namespace GalriNex
{
    /// <summary>What the plug-in did: a payment (Common) or the verification of an order (QueryOrder).</summary>
    public enum PayClientOperType
    {
        Common = 0,
        QueryOrder = 1
    }
}

namespace ZalreNo
{
    using System;

    /// <summary>A row of ZalreNoHistoryOrder/ZalreNoHistoryOrder_yyyy-MM-dd.txt (the verification list).</summary>
    public class history_order
    {
        public DateTime order_time { get; set; }
        public string out_trade_no { get; set; }
        public string flow_no { get; set; }
        public string total_amount { get; set; }
        public string pay_way { get; set; }
        public string trade_no { get; set; }
        public int interface_type { get; set; }
    }
}
