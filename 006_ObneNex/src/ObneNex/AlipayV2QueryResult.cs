/*
 * Two serializable result models. Each pairs a trade response object with its sign string and a
 * CheckSignSuccess flag. The flag starts true and only changes when some caller sets it.
 */
using System;

namespace ObneNex
{
    [Serializable]
    public class AlipayV2QueryResult
    {
        public alipay_trade_query_response alipay_trade_query_response { get; set; }
        public string sign { get; set; }
        /// <summary>
        /// Starts true, so a result counts as sign-checked unless code sets the flag to false.
        /// </summary>
        private bool _checkSignSuccess = true;
        public bool CheckSignSuccess
        {
            get { return _checkSignSuccess; }
            set { _checkSignSuccess = value; }
        }
    }

    [Serializable]
    public class AlipayV2CloseResult
    {
        public alipay_trade_close_response alipay_trade_close_response { get; set; }
        public string sign { get; set; }
        private bool _checkSignSuccess = true;
        public bool CheckSignSuccess
        {
            get { return _checkSignSuccess; }
            set { _checkSignSuccess = value; }
        }
    }
}
