namespace Jalvino.V2Https
{
    /// <summary>
    /// The timestamp is a string, so its format is set by whoever fills it.
    /// </summary>
    public class req_aes_model
    {
        public string random_str_b { get; set; }

        public string timestamp { get; set; }
        // 005 moves these into the encrypted part for a silent pay (ZalreNoUtil.V2MakeModel).
        public string auth_code { get; set; }
        public string total_amount { get; set; }
        public string evmetor_pay_id { get; set; }
        public string out_trade_no { get; set; }

    }
}
