/*
 * Appends timestamped lines to one text log per day, either beside the running assembly or under
 * the user's documents folder. Each method holds its own lock for the whole
 * create-open-write-close sequence, so concurrent callers in this process do not interleave lines.
 * The two methods use separate locks and do not block each other. Every failure, such as a folder
 * that cannot be created or a file held open elsewhere, is swallowed, so logging never throws to
 * its caller.
 */
using System;
using System.Linq;
using System.IO;
using System.Threading;
namespace ObneNex
{
    public class GLog
    {
        private static object _lock_log = new object();//写log的锁
        private static object _lock_log2 = new object();//写log的锁
        /// <summary>
        /// The file name takes DateTime.Today formatted as yyyyMMdd, so each calendar day starts a
        /// new file. Each line begins with local time to the millisecond.
        /// </summary>
        public static void WLog(string strLog)
        {
            Monitor.Enter(_lock_log);
            try
            {
                string FileDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string PathToFile = FileDirectory + "\\alipaylog\\alipayv2_" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                // Cutting at the last backslash leaves the log folder, which is created on first
                // use.
                string prefix = PathToFile.Substring(0, PathToFile.LastIndexOf("\\"));
                if (!Directory.Exists(prefix))
                {
                    Directory.CreateDirectory(prefix);
                }
                FileStream fs = new FileStream(PathToFile, FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);
                sw.Close();
                fs.Close();
            }
            catch
            {
            }
            finally
            {
                Monitor.Exit(_lock_log);
            }
        }
        /// <summary>
        /// 在我的文件区写log
        /// </summary>
        /// <param name="strLog"></param>
        public static void MyDocLog(string strLog)
        {
            Monitor.Enter(_lock_log2);
            try
            {
                string myDocuments = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string PathToFile = myDocuments + "\\EvmetorLog\\alipaylog\\alipayv2__" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                string prefix = PathToFile.Substring(0, PathToFile.LastIndexOf("\\"));
                if (!Directory.Exists(prefix))
                {
                    Directory.CreateDirectory(prefix);
                }
                FileStream fs = new FileStream(PathToFile, FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs);
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);
                sw.Close();
                fs.Close();
            }
            catch
            {
            }
            finally
            {
                Monitor.Exit(_lock_log2);
            }
        }

    }
}
