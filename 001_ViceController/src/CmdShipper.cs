using System;
using System.Collections.Generic;

namespace ViceController
{
    /// <summary>
    /// 命令传递者
    /// </summary>
    public class CmdShipper : MarshalByRefObject
    {
        
        /// <summary>
        /// 发送命令到客户端中供客户端读取
        /// </summary>
        /// <param name="cmd">命令</param>
        /// <returns>true : 命令发送成功 ; false : 命令发送失败 </returns>
        public  bool  Send(ViceCmd cmd)
        {
            // Stays false for a null command or if enqueueing throws; the caller only learns
            // success or failure.
            bool _isSend = false;  

            if (cmd != null)
            {
                lock (cmdQueueLock)
                {
                    try
                    {
                        cmdQueue.Enqueue(cmd);

                        _isSend = true;
                    }
                    catch (Exception)
                    {
                    } 
                }
            }

            return _isSend;       
        }

        /// <summary>
        /// 从命令队列中读取一条命令
        /// </summary>
        /// <returns>从命令队列中读取到的命令,若未读到则返回NULL</returns>
        public static ViceCmd GetViceCmd()
        {
            // Returns null when the queue is empty, so a reader can poll without blocking.
            ViceCmd cmd = null;

            lock (cmdQueueLock)
            {
                try
                {
                    if (cmdQueue.Count > 0)
                        cmd = cmdQueue.Dequeue();
                }
                catch (Exception)
                {
                }
            }

            return cmd;
        }

        /// <summary>
        /// 命令队列的访问锁
        /// </summary>
        static private object cmdQueueLock = new object();

        /// <summary>
        /// 命令队列
        /// </summary>
        static private Queue<ViceCmd> cmdQueue = new Queue<ViceCmd>(10);



        /// <summary>
        /// 副屏通道状态值得访问锁
        /// </summary>
        static private object _channelStatusLock = new object();

        /// <summary>
        /// 副屏通道状态
        /// </summary>
        static private int _channelStatus = 1;

        
        /// <summary>
        /// 获得副屏通道状态
        /// </summary>
        /// <returns>默认状态:1 其它可能状态: 0 : 初始化成功，正常启动  2 : 未知错误 </returns>
        public int GetChannelStatus()
        {
            // The default 1 is overwritten under the lock. ViceManager.InitVice waits for this
            // value to become 0 before it treats the channel as up.
            int status = 1;

            lock (_viceFromStatusLock)
            {
                status = _channelStatus;
            }

            return status;
        }

        /// <summary>
        /// 设置副屏通道状态
        /// </summary>
        /// <param name="status">副屏通道状态</param>
        public static void SetChannelStatus(int status)
        {
            // Static, so it cannot be reached through a remoting proxy; only the hosting process
            // sets the channel state.
            lock (_viceFromStatusLock)
            {
                _channelStatus = status;
            }
        }


        /// <summary>
        /// 副屏程序状态值得访问锁
        /// </summary>
        static private object _viceFromStatusLock = new object();

        /// <summary>
        /// 副屏程序状态
        /// </summary>
        static private int _viceFromStatus = 1;



        /// <summary>
        /// 获得副屏程序状态
        /// </summary>
        /// <returns>默认状态:1 其它可能状态: 0 : 初始化成功，正常启动  2 : 未知错误</returns>
        public int GetViceFromStatus()
        {
            // Read remotely by ViceManager.ViceFromStatus, which also falls back to 1 when the
            // call fails.
            int status = 1;

            lock (_viceFromStatusLock)
            {
                status = _viceFromStatus;
            }

            return status;
        }

        /// <summary>
        /// 设置副屏程序状态
        /// </summary>
        /// <param name="status">副屏启动状态</param>
        public static void SetViceFromStatus(int status)
        {
            lock (_viceFromStatusLock)
            {
                _viceFromStatus = status;
            }
        }




        /// <summary>
        /// 是否显示item_list的状态值得访问锁
        /// </summary>
        static private object _isShowItemListLock = new object();

        /// <summary>
        /// 是否显示 item_list，1为显示，0为不显示
        /// </summary>
        static private int _isShowItemList = 0;

        /// <summary>
        /// 获得显示 item_list状态
        /// </summary>
        /// <returns>默认状态:0,不显示</returns>
        public int GetShowItemListFlag()
        {
            // 0 means not shown. ViceManager.ShowItemListStatus returns this value, or 0 when the
            // remote call fails.
            int status = 0;

            lock (_isShowItemListLock)
            {
                status = _isShowItemList;
            }

            return status;
        }


        /// <summary>
        /// 设置显示 item_list状态
        /// </summary>
        /// <param name="status">1:显示，0:不显示</param>
        public static void SetShowItemListFlag(int status)
        {
            // Any integer is stored as given; only 1 and 0 have a documented meaning.
            lock (_isShowItemListLock)
            {
                _isShowItemList = status;
            }
        }
    }
}
