/*
 * Model holding a single out_trade_no string and nothing else.
 */
namespace ObneNex
{
    public class biz_content_trade_close
    {
        public string out_trade_no { get; set; }
    }
}
