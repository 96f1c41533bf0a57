/*
 * MyTradeType numbers five trade operations, and PayClientOperType numbers two client modes.
 */
namespace ObneNex
{
    //操作类型，分别是支付退款查询
    public enum MyTradeType
    {
        pay=0,
        refund = 1,
        payquery = 2,
        precreate = 3,
        testbeforepay = 4
    }

    public enum PayClientOperType
    {
        Common = 0,
        QueryOrder = 1
    }
}
