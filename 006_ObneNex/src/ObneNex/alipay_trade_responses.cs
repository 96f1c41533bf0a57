namespace ObneNex
{
    /// <summary>Reply bodies of the query, close, cancel, refund, precreate and bill-address calls.</summary>
    public class alipay_trade_query_response
    {
        public string code { get; set; }
        public string msg { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
        public string trade_no { get; set; }
        public string out_trade_no { get; set; }
        public string trade_status { get; set; }
        public string send_pay_date { get; set; }
        public decimal receipt_amount { get; set; }
        public decimal buyer_pay_amount { get; set; }
        public decimal total_amount { get; set; }
    }

    public class alipay_trade_close_response
    {
        public string code { get; set; }
        public string msg { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
    }

    /// <summary>retry_flag "Y": the cancel has to be sent again.</summary>
    public class alipay_trade_cancel_response
    {
        public string code { get; set; }
        public string msg { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
        public string retry_flag { get; set; }
    }

    public class alipay_trade_refund_response
    {
        public string code { get; set; }
        public string msg { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
        public string out_trade_no { get; set; }
        public string trade_no { get; set; }
    }

    public class alipay_trade_precreate_response
    {
        public string code { get; set; }
        public string msg { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
        public string trade_no { get; set; }
        public string qr_code { get; set; }
    }

    public class alipay_data_dataservice_bill_downloadurl_query_response
    {
        public string code { get; set; }
        public string bill_download_url { get; set; }
    }

    /// <summary>One funding source of a payment.</summary>
    public class fund_bill_list
    {
        public string fund_channel { get; set; }
        public decimal amount { get; set; }
        public decimal real_amount { get; set; }
    }
}
