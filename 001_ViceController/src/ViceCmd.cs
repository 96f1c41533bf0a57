/*
 * A serializable command passed to CmdShipper.Send over remoting. It holds a command type, a
 * target screen and a dictionary of key/value commands. Each property setter silently rejects
 * out-of-range or empty input and keeps the old value.
 */
using System;
using System.Collections.Generic;

namespace ViceController
{
    /// <summary>
    /// 副屏控制命令类
    /// </summary>
    [Serializable]
    public class ViceCmd
    {
        /// <summary>
        /// 命令类型
        /// </summary>
        private int _cmdType = 0 ;
   
        /// <summary>
        /// 收银过程提示类命令 : 0
        /// 副屏简易POS命令 : 1 
        /// 默认为０
        /// </summary>
        public int CmdType
        {
            get
            {
                return _cmdType;
            }
            set
            {
                // Only 0 and 1 are accepted; e.g. setting 2 leaves the type at its previous value,
                // 0 by default.
                if (-1 < value  && value < 2 )
                {
                     _cmdType = value;
                }
            }
        }


        /// <summary>
        /// 屏幕索引(屏幕ID)
        /// </summary>
        private int _screenId = 0 ;

        /// <summary>
        /// 设置屏幕索引(屏幕ID)
        /// </summary>
        public int ScreenId
        {
            get { return _screenId; }
            set
            {
                // Accepts -1 and above; anything lower keeps the old value.
                if (  -2  < value  )
                {
                    _screenId = value;
                }
            }
        }


        /// <summary>
        /// 命令集合
        /// </summary>
        private Dictionary<string, string> _cmds;

        /// <summary>
        /// 设置命令集合
        /// </summary>
        public Dictionary<string, string> Cmds
        {
            get 
            {
                // Created on first read, so callers such as SendSellListData can Add to it
                // directly.
                if (_cmds == null)
                    _cmds = new Dictionary<string, string>();

                return _cmds;
            }
            set
            {
                // A null or empty dictionary is ignored and the earlier set stays in place. If the
                // earlier set is empty too, ViceManager.Send refuses to send the command.
                if (value != null && value.Count > 0)
                    _cmds = value;
            }
        }
    }
}
