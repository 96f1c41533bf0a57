namespace ObneNex
{
    /// <summary>
    /// What the till reads back after ShowDialog: tradeflag 1 = done, 0 = cancelled or failed, and the
    /// job's answer. total_amount_s is total_amount as the announcement says it.
    /// </summary>
    public class Ali2ReturnToProduct
    {
        public int tradeflag { get; set; }
        public PayClientOperType PayClientOperType { get; set; }
        public string code { get; set; }
        public string msg { get; set; }
        public string sub_code { get; set; }
        public string sub_msg { get; set; }
        public string out_trade_no { get; set; }
        public string trade_no { get; set; }
        public string out_request_no { get; set; }
        public string refund_id { get; set; }
        public string auth_code { get; set; }
        public string trade_status { get; set; }
        public string send_pay_date { get; set; }
        public string cancel_err_msg { get; set; }
        public string qr_code { get; set; }
        public string qr_code_img_full_name { get; set; }
        public string bill_zip_fullname { get; set; }
        public decimal receipt_amount { get; set; }
        public decimal buyer_pay_amount { get; set; }
        public decimal total_amount { get; set; }

        public string total_amount_s
        {
            get { return total_amount.ToString("F2"); }
        }
    }
}
