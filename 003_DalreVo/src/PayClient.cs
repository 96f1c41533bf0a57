/*
 * Declares enumerations for payment handling: trade states, refund statuses, a refund record
 * status, client operation modes and trade kinds.
 */
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Windows.Forms;


namespace DalreVo
{
    public enum wxpay_trade_state
    {
        SUCCESS,// 为支付成功
        REFUND,//-转入退款
        NOTPAY,//-未支付
        CLOSED,//-已关闭
        REVOKED,//-已撤销（刷卡支付）
        USERPAYING,//--用户支付中
        NOPAY,//--支付未知
        PAYERROR//--支付失败 
    }

    public enum wxpay_refund_status
    {
        SUCCES,//为成功
        FAIL,//--失败
        PROCESSING,//--处理中
        NOTSURE,//--未确定，需要变更商户号
        CHANGE//--转入代发，退款金额小于等于5000时可能
    }

    public enum ReturnToProductStatus
    {
        /// <summary>
        /// Explicit values pin each member's integer, so stored numbers keep their meaning if
        /// members are reordered.
        /// </summary>
        创建 = 0,
        成功 = 1,
        查询 = 2,
        失败 = 3,
        取消 = 4
    }//退款状态

    public enum PayClientOperType
    {
        Common=0,QueryOrder=1
    }


    public enum MyTradeType
    { 
        pay=0,refund=1,payquery=2,testbeforepay=3
    }

}
