/*
 * Holds extra key/value entries for the secondary-screen data classes. SetOtherData fills one
 * dictionary, and each subclass's GetData merges it into its own key set, where these entries
 * replace fixed keys of the same name.
 */
using System;
using System.Collections.Generic;

namespace ViceController
{
    /// <summary>
    /// 副屏发送数据的基类
    /// </summary>
    public class BaseData
    {
        /// <summary>
        /// 存放的额外的信息的数据列表
        /// </summary>
        protected Dictionary<string, string> _otherData = new Dictionary<string, string>();

        /// <summary>
        /// 保存额外的信息
        /// </summary>
        /// <param name="cmdName">信息的键名称</param>
        /// <param name="cmdValue">信息的值</param>
        public void SetOtherData(string cmdName, string cmdValue)
        {
            // A null or blank key, or a null value, is ignored. A blank value is accepted and
            // stored as an empty string after trimming.
            if (cmdName == null || string.IsNullOrEmpty(cmdName.Trim()) || cmdValue == null)
                return;

            string k = cmdName.Trim();
            string v = cmdValue.Trim();

            // Removing first lets a repeated key replace the old value instead of throwing; e.g.
            // setting " a " to "1" and then "a" to "2" leaves a single entry a=2.
            if (_otherData.ContainsKey(k)) 
                _otherData.Remove(k);

            _otherData.Add(k, v); 
        }

        /// <summary>
        /// 获得所有数据的Key/Value列表,不给外部调用
        /// </summary>
        /// <returns>数据的Key/Value列表</returns>
        internal virtual Dictionary<string, string> GetData()
        {
            // Returns the field itself, not a copy, so later SetOtherData calls change the
            // dictionary a caller already holds.
            return _otherData;
        }
    }
}
