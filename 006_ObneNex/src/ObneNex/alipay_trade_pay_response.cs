/*
 * Data model for a pay response. It holds the code, msg, sub_code and sub_msg status strings,
 * amounts as Decimal, buyer and trade identifiers, the payment time as a string, and a list of
 * fund_bill_list entries. Decimal fields stay 0 and reference fields stay null when not set.
 */
using System;
using System.Collections.Generic;

namespace ObneNex
{
    public class alipay_trade_pay_response
    {
        public string code { get; set; }
        public string msg { get; set; }
        /// <summary>
        ///40004:ACQ.TRADE_HAS_SUCCESS;40004：交易已被支付
        /// </summary>
        public string sub_code { get; set; }
        public string sub_msg { get; set; }

        public string buyer_logon_id { get; set; }
        public Decimal buyer_pay_amount { get; set; }
        public Decimal invoice_amount { get; set; }
        public string open_id { get; set; }
        public string out_trade_no { get; set; }
        public Decimal point_amount { get; set; }
        public Decimal receipt_amount { get; set; }
        public Decimal total_amount { get; set; }
        public string trade_no { get; set; }
        public List<fund_bill_list> fund_bill_list { get; set; }
        public string gmt_payment{ get; set; }
    }
}
