/*
 * Describes one row of the sale list shown on the secondary screen. ViceManager.SendSellListData
 * reads the six getters of each row and joins them into one delimited string.
 */
using System;

namespace ViceController
{
    /// <summary>
    /// 商品销售中的表格行数据封装类
    /// </summary>
    public class SellListData
    {
        /// <summary>
        /// 商品编号 
        /// </summary>
        public string ItemNo 
        {
            get { return _itemNo; }
            set
            {
                // Null or blank input is ignored, so a field keeps its last accepted value. Name,
                // number and name affix are stored trimmed.
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _itemNo = value.Trim();
            }
        }

        /// <summary>
        /// 商品名称 
        /// </summary>
        public string ItemName
        {
            get { return _itemName; }
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _itemName = value.Trim();
            }
        }

        /// <summary>
        /// 商品名称附加属性
        /// </summary>
        public string ItemNameAffix
        {
            get { return _itemNameAffix; }
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _itemNameAffix = value.Trim();
            }
        }

        /// <summary>
        /// 商品数量
        /// </summary>
        public string ItemQty 
        {
            get { return _itemQty; }
            set
            {
                // Quantity, price and amount are checked after trimming but stored untrimmed.
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _itemQty = value;
            }
        }

        /// <summary>
        /// 商品价格
        /// </summary>
        public string ItemPrice 
        {
            get { return _itemPrice; }
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _itemPrice = value;
            }
        }

        /// <summary>
        /// 商品金额 
        /// </summary>
        public string ItemAmt 
        {
            get { return _itemAmt; }
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                    _itemAmt = value;
            }
        }

        /// <summary>
        /// All fields start empty, so a row with nothing set still yields six empty fields in the
        /// joined string.
        /// </summary>
        private string _itemNo = string.Empty;
        private string _itemName = string.Empty;
        private string _itemNameAffix = string.Empty;
        private string _itemQty = string.Empty;
        private string _itemPrice = string.Empty;
        private string _itemAmt = string.Empty;
    }

}
