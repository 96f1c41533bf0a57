/*
 * Carries the payment amounts to show on the secondary screen. Write-only string properties
 * collect the amounts, and GetData turns them into the key/value set that ViceManager.SendPayData
 * sends as a type-1 command. The result always holds the five amount keys, any SetOtherData
 * entries and an empty enter_pay marker.
 */
using System;
using System.Collections.Generic;

namespace ViceController
{
    /// <summary>
    /// 在面型设置副屏的显示的数据类,用于设置副屏的显示的支付属性
    /// </summary>
    public class PayData : BaseData
    {
        /// <summary>
        /// 设置应收金额
        /// </summary>
        public string TotalAmt
        {
            set
            {
                // Null or blank input is ignored, so an amount cannot be cleared back to empty
                // once it is set. Every setter in this class follows the same rule and trims the
                // accepted value.
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _totalAmt = value.Trim();
            }
        }

        /// <summary>
        ///  设置实收金额
        /// </summary>
        public string RecAmt
        {
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _recAmt = value.Trim();
            }
        }
        /// <summary>
        /// 设置预收金额
        /// </summary>
        public string PreAmt
        {
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _preAmt = value.Trim();
            }
        }
        /// <summary>
        /// 设置折扣后的金额
        /// </summary>
        public string RealAmt
        {
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _realAmt = value.Trim();
            }
        }
        /// <summary>
        /// 设置找零的金额
        /// </summary>
        public string OddAmt
        {
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _oddAmt = value.Trim();
            }
        }
 
        /// <summary>
        /// Each amount starts empty and is sent as an empty string if it is never set.
        /// </summary>
        private string _totalAmt = string.Empty;
        private string _recAmt = string.Empty;
        private string _preAmt = string.Empty;
        private string _realAmt = string.Empty;
        private string _oddAmt = string.Empty;


        #region 重载方法

        /// <summary>
        /// 获得所有数据的Key/Value列表,不给外部调用
        /// </summary>
        /// <returns>数据的Key/Value列表</returns>
        internal override Dictionary<string, string> GetData()
        {
            Dictionary<string, string> _data = new Dictionary<string, string>();

            _data.Add("pay_total_amt" , _totalAmt);

            _data.Add("pay_rec_amt" ,  _recAmt);
  
            _data.Add("pay_pre_amt",  _preAmt);

            _data.Add("pay_real_amt" , _realAmt);

            _data.Add("pay_odd_amt" , _oddAmt);

            // Extra entries override fixed keys of the same name; e.g. SetOtherData("pay_rec_amt",
            // "9") replaces whatever RecAmt set.
            foreach (KeyValuePair<string, string> kvp in _otherData)
            {
                if (_data.ContainsKey(kvp.Key)) _data.Remove(kvp.Key);
                _data.Add(kvp.Key, kvp.Value);
            }

            // Added last, so enter_pay is always present with an empty value, even if SetOtherData
            // put a value under that key.
            if ( _data.ContainsKey("enter_pay") )_data.Remove("enter_pay");
            _data.Add("enter_pay", "");

            return _data;
        }
        #endregion 重载方法

    }
}
