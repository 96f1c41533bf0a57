/*
 * Appends timestamped lines to one text file per calendar day. WLog writes under a folder next to
 * the app, and MyDocLog writes under the user's Documents folder. Each method takes its own lock,
 * so calls to the same method are serialized within a process, but the two methods do not block
 * each other. Both swallow every exception, so a logging failure never reaches the caller. The
 * _isWeb flag is read on every call: it picks WLog's root directory and turns MyDocLog into a
 * no-op.
 */
using System;
using System.IO;
using System.Reflection;


namespace DalreVo
{
    public class GLog
    {
        /// <summary>
        /// Public and mutable, so a host can switch it at any time and the next call picks up the
        /// new value.
        /// </summary>
        public static bool _isWeb = false;

        static object obLock = new object();
        static object obLock2 = new object();
        //静态文件路径方法 
        public static void WLog(string strLog)
        {
            lock(obLock)
            {
                try
                {
                    string rootPath = "";
                    if (_isWeb)
                    {
                        // Under a web host, the application's base directory is used as the log
                        // root.
                        rootPath = AppDomain.CurrentDomain.BaseDirectory;
                    }
                    else
                    {
                        // Otherwise the directory holding the executing assembly's module file is
                        // the root.
                        rootPath = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);

                    }

                    // The date is formatted as yyyyMMdd, eight digits, so every day starts a new
                    // file and older files are never touched again.
                    string strFilePath = rootPath + "\\WxLog\\WxLog" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                    // Cutting at the last backslash leaves rootPath plus WxLog, the folder that
                    // must exist before the file is opened.
                    string a = strFilePath.Substring(0, strFilePath.LastIndexOf("\\"));
                    if (!System.IO.Directory.Exists(a))
                    {
                        System.IO.Directory.CreateDirectory(a);
                    }
                    // FileMode.Append creates the file if it is missing and always positions
                    // writes at the end.
                    FileStream fileStream = new FileStream(strFilePath, FileMode.Append, FileAccess.Write);
                    StreamWriter streamWriter = new StreamWriter(fileStream);
                    streamWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);
                    // Closing the writer flushes its buffered text into the file.
                    streamWriter.Close();
                    fileStream.Close();
                }
                catch { }
            }
        }


        public static void MyDocLog(string strLog)
        {
            lock (obLock2)
            {
                try
                {
                    // Under a web host it returns before any path is built, so nothing is written.
                    if (_isWeb)
                        return;
                    // Personal resolves to the current user's Documents folder.
                    string MyDocument = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    string strFilePath = MyDocument + "\\EvmetorLog\\WxLog\\WxLog__" + DateTime.Today.ToString("yyyyMMdd") + ".txt";
                    string a = strFilePath.Substring(0, strFilePath.LastIndexOf("\\"));
                    if (!System.IO.Directory.Exists(a))
                    {
                        System.IO.Directory.CreateDirectory(a);
                    }
                    FileStream fileStream = new FileStream(strFilePath, FileMode.Append, FileAccess.Write);
                    StreamWriter streamWriter = new StreamWriter(fileStream);
                    streamWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + strLog);
                    streamWriter.Close();
                    fileStream.Close();
                }
                catch { }
            }
        }
    }
}
