/*
 * Appends one timestamped line per call to a per-day file. The static lock serialises callers in
 * this process so lines from different threads do not interleave, and the file name is worked out
 * on each call, so writing moves to a new file when the day changes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace dorredex
{
    /// <summary>
    /// 写日志：程序目录下 log\DorreDex_yyyyMMdd.txt，每行带时间；写失败不抛出
    /// </summary>
    public class GLog
    {
        private static object _lock_log = new object();

        public static void WLog(string strLog)
        {
            lock (_lock_log)
            {
                try
                {
                    string dir = Path.Combine(Application.StartupPath, "log");
                    // Does nothing when the folder already exists, so it is safe to run before
                    // every write.
                    Directory.CreateDirectory(dir);
                    File.AppendAllText(Path.Combine(dir, "DorreDex_" + DateTime.Today.ToString("yyyyMMdd") + ".txt"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog + Environment.NewLine);
                }
                catch
                {
                }
            }
        }
    }
}
