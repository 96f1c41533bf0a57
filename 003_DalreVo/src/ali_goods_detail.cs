/*
 * Holds one goods line as four string properties, with quantity and price kept as text.
 */
namespace DalreVo
{
    public class ali_goods_detail
    {
        public string goods_id { get; set; }
        public string goods_name { get; set; }
        public string quantity { get; set; }
        public string price { get; set; }
    }
}
