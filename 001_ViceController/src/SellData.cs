/*
 * Carries one item's sale details for the secondary screen. GetData turns the write-only
 * properties and any SetOtherData entries into the key/value set that ViceManager.SendSellData
 * sends as a type-1 command, ending with an empty enter_sell marker.
 */
using System;
using System.Collections.Generic;

namespace ViceController
{
    /// <summary>
    /// 在面型设置副屏的显示的数据类,用于设置副屏的显示的具体商品的属性
    /// </summary>
    public class SellData : BaseData
    {
        /// <summary>
        /// 设置商品名称
        /// </summary>
        public string ItemName
        {
            set
            {
                // Null or blank input is ignored and the previous value is kept.
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _itemName = value.Trim();
            }
        }

        /// <summary>
        /// 设置商品数量
        /// </summary>
        public string ItemQty
        {
            set
            {
                // The check uses the trimmed text but stores the value as given, so surrounding
                // spaces stay in the quantity. The price and amount setters below work the same
                // way.
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _itemQty = value;
            }
        }

        /// <summary>
        /// 设置商品单价
        /// </summary>
        public string ItemPrice
        {
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _itemPrice = value;
            }
        }

        /// <summary>
        /// 设置商品金额
        /// </summary>
        public string ItemAmt
        {
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _itemAmt = value;
            }
        }

        /// <summary>
        /// 设置商品图片路径
        /// </summary>
        public string ItemPicPath
        {
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _itemPicPath = value.Trim();
            }
        }

        /// <summary>
        /// 设置商品总金额
        /// </summary>
        public string TotalAmt
        {
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _totalAmt = value.Trim();
            }
        }

        private string _itemName = string.Empty; 
        private string _itemQty = string.Empty;
        private string _itemPrice = string.Empty;
        private string _itemAmt = string.Empty;
        private string _itemPicPath = string.Empty;
        private string _totalAmt = string.Empty;


        #region 重载方法

        /// <summary>
        /// 获得所有数据的Key/Value列表,不给外部调用
        /// </summary>
        /// <returns>数据的Key/Value列表</returns>
        internal override Dictionary<string, string> GetData()
        {
            Dictionary<string, string> _data = new Dictionary<string, string>( );

            // Every key is present, with an empty string for any field never set. The picture path
            // goes under item_pic and the total under total_amt.
            _data.Add("item_name" , _itemName  );

            _data.Add("item_qty", _itemQty);
 
            _data.Add("item_price",  _itemPrice );
 
            _data.Add("item_amt" , _itemAmt);

            _data.Add("total_amt" ,  _totalAmt );

            _data.Add("item_pic" ,  _itemPicPath );

            // Entries from SetOtherData replace fixed keys of the same name.
            foreach (KeyValuePair<string, string> kvp in _otherData)
            {
                if ( _data.ContainsKey(kvp.Key) ) _data.Remove(kvp.Key);
                _data.Add(kvp.Key, kvp.Value);
            }


            // enter_sell is forced to empty and added last, so no extra entry can change it.
            if (_data.ContainsKey("enter_sell")) _data.Remove("enter_sell");
            _data.Add("enter_sell", "");

            return _data;
        }
        #endregion 重载方法

    }
}
