namespace ObneNex
{
    /// <summary>
    /// 系统中定义的状态  只有成功才是成功00的
    ///TRADE_SUCCESS交易支付成功
    ///WAIT_BUYER_PAY交易创建，等待买家付款
    ///TRADE_CLOSED 未付款交易超时关闭，或支付完成后全额退款
    ///TRADE_FINISHED交易结束，不可退款
    /// </summary>
    public enum alipayv2_trade_state
    {
        /// <summary>
        /// Only TRADE_SUCCESS is 0, so a 0 value means success.
        /// </summary>
        TRADE_SUCCESS = 0,
        WAIT_BUYER_PAY = 1,
        TRADE_CLOSED = 2,
        TRADE_FINISHED = 3
    }
}
