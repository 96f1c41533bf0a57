/*
 * Packs a scale reading for the secondary screen into one weight_info entry, which
 * ViceManager.SendWeightInfoData sends as a type-1 command.
 */
using System.Collections.Generic;

namespace ViceController
{
    /// <summary>
    /// 称重信息
    /// </summary>
    public class WeightInfoData : BaseData
    {
        /// <summary>
        /// 称重过程中是否稳定
        /// </summary>
        public bool IsWeighingStable { get; set; }

        /// <summary>
        /// 当前是否是零位
        /// </summary>
        public bool IsZeroPosition { get; set; }

        /// <summary>
        /// 是否有皮重
        /// </summary>
        public bool  HasTareWeight { get; set; }

        /// <summary>
        /// 净重
        /// </summary>
        public decimal NetWeight { get; set; }

        /// <summary>
        /// 皮重
        /// </summary>
        public decimal TareWeight { get; set; }
        
        /// <summary>
        /// 金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 获得所有数据的Key/Value列表,不给外部调用
        /// </summary>
        /// <returns>数据的Key/Value列表</returns>
        internal override Dictionary<string, string> GetData()
        { 
            // Every field is followed by char 3, the last included. E.g. stable, not zero, no
            // tare, net 1.25, tare 0 and amount 3.5 give Y, N, N, 1.25, 0 and 3.5, each followed
            // by char 3.
            string _char3 = ((char)3).ToString();
            Dictionary<string, string> _data = new Dictionary<string, string>();

            // string.Format without a format provider uses the current culture, so the decimal
            // separator in the weights and amount depends on the machine's settings.
            _data.Add("weight_info", string.Format("{1}{0}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}"
                , _char3 , IsWeighingStable?"Y":"N" , IsZeroPosition?"Y":"N" , HasTareWeight?"Y":"N" , NetWeight , TareWeight , Amount  ) );

            // An extra entry named weight_info would replace the packed value.
            foreach (KeyValuePair<string, string> kvp in _otherData)
            {
                if (_data.ContainsKey(kvp.Key)) _data.Remove(kvp.Key);
                _data.Add(kvp.Key, kvp.Value);
            }

            return _data;
        }
    }
}
