namespace ObneNex
{
    /// <summary>
    /// Pay reply. rsp_aes_data (V2 only) is the server's code and the request's two random strings,
    /// AES-encrypted with the request's key; CheckSignSuccess starts true as in AlipayV2QueryResult.
    /// </summary>
    public class AlipayV2PayResult
    {
        public alipay_trade_pay_response alipay_trade_pay_response { get; set; }
        public string sign { get; set; }
        public string rsp_aes_data { get; set; }
        private bool _checkSignSuccess = true;
        public bool CheckSignSuccess
        {
            get { return _checkSignSuccess; }
            set { _checkSignSuccess = value; }
        }
    }

    public class AlipayV2CancelResult
    {
        public alipay_trade_cancel_response alipay_trade_cancel_response { get; set; }
        public string sign { get; set; }
    }

    public class AlipayV2RefundResult
    {
        public alipay_trade_refund_response alipay_trade_refund_response { get; set; }
        public string sign { get; set; }
    }

    public class AlipayV2PrecreateResult
    {
        public alipay_trade_precreate_response alipay_trade_precreate_response { get; set; }
        public string sign { get; set; }
    }

    public class AlipayV2BillUrlResult
    {
        public alipay_data_dataservice_bill_downloadurl_query_response alipay_data_dataservice_bill_downloadurl_query_response { get; set; }
        public string sign { get; set; }
    }
}
