namespace DalreVo
{
    /// <summary>Body of the legacy /wxpay/nettest call made before a payment.</summary>
    public class TestBeforePay
    {
        public string req_time { get; set; }
    }
}
