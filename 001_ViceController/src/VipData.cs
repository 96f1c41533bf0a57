/*
 * Carries member card details for the secondary screen. GetData returns vip_id, vip_name and
 * vip_acc plus any SetOtherData entries, which ViceManager.SendVipData sends as a type-1 command.
 */
using System;
using System.Collections.Generic;

namespace ViceController
{
    /// <summary>
    /// 在面型设置副屏的显示的数据类,用于设置副屏的显示的会员属性
    /// </summary>
    public class VipData : BaseData
    {
        /// <summary>
        /// 设置会员卡号
        /// </summary>
        public string VipId 
        {
            set
            {
                // Null or blank input is ignored and accepted values are trimmed, so a value
                // cannot be cleared once set. The name and balance setters follow the same rule.
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _vipId = value.Trim();
            }
        }

        /// <summary>
        /// 设置会员名称
        /// </summary>
        public string VipName
        {
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _vipName = value.Trim();
            }
        }

        /// <summary>
        /// 设置会员余额
        /// </summary>
        public string VipAcc
        {
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _vipAcc = value.Trim();
            }
        }

        /// <summary>
        /// Unset fields are sent as empty strings.
        /// </summary>
        private string _vipId = string.Empty; 
        private string _vipName = string.Empty;
        private string _vipAcc = string.Empty;


        #region 重载方法
        /// <summary>
        /// 获得所有数据的Key/Value列表,不给外部调用
        /// </summary>
        /// <returns>数据的Key/Value列表</returns>
        internal override Dictionary<string, string> GetData()
        {
            Dictionary<string, string> _data = new Dictionary<string, string>();

            _data.Add("vip_id", _vipId);

            _data.Add("vip_name", _vipName);

            _data.Add("vip_acc", _vipAcc);

            // Extra entries replace fixed keys of the same name. No enter marker is appended,
            // unlike PayData and SellData.
            foreach (KeyValuePair<string, string> kvp in _otherData)
            {
                if (_data.ContainsKey(kvp.Key)) _data.Remove(kvp.Key);
                _data.Add(kvp.Key, kvp.Value);
            }

            return _data;
        }
        #endregion 重载方法

    }
}
