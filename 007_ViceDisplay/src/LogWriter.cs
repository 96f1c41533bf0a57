/*
 * Appends a text report of an exception to a per-day log file under the application's startup
 * folder. The whole write is guarded by one process-wide lock, and every error is swallowed, so
 * logging never throws back into the caller. Each call opens, writes and closes the file itself,
 * so the only state kept between calls is the lock object.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ViceDisplay {
    /// <summary>
    /// 日志记录
    /// </summary>
    public static class LogWriter {
        /// <summary>
        /// 线程锁
        /// </summary>
        private static object lockFlag = new object();

        /// <summary>
        /// 写入异常日志
        /// </summary>
        /// <param name="ex">异常</param>
        public static void WriteErrLog(Exception ex) {
            // The outer catch keeps the method silent for failures outside the inner try as well;
            // a null exception writes nothing at all.
            try {
                if (ex != null) {
                    // Only threads of this process are serialized; another process writing the
                    // same file is not held back by this lock.
                    lock (lockFlag) {
                        FileStream stream = null;
                        try {
                            string baseDir = Path.Combine(Application.StartupPath, "ViceErrLog");
                            // There is one file per day, named by the current local date as year,
                            // month and day digits plus .log, so all entries of one day accumulate
                            // in one file.
                            string currFile = Path.Combine(baseDir, DateTime.Now.ToString("yyyyMMdd") + ".log");

                            if (!Directory.Exists(baseDir)) {
                                Directory.CreateDirectory(baseDir);
                            }
                            if (!File.Exists(currFile)) {
                                stream = File.Create(currFile);
                            }
                            else {
                                // Attributes are reset to Normal before appending, which clears a
                                // read-only flag that would otherwise make the open fail.
                                File.SetAttributes(currFile, FileAttributes.Normal);
                                stream = File.Open(currFile, FileMode.Append);
                            }
                            if (stream != null) {
                                StringBuilder sb = new StringBuilder();
                                // Every heading is written even when its value is missing, so each
                                // entry keeps the same layout; the timestamp includes
                                // milliseconds.
                                sb.Append("出现时间：\r\n");
                                sb.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff"));
                                sb.Append("\r\n异常类型：\r\n");
                                sb.Append(ex.GetType().ToString());
                                sb.Append("\r\n异常信息：\r\n");
                                if (!string.IsNullOrEmpty(ex.Message)) {
                                    sb.Append(ex.Message);
                                }
                                sb.Append("\r\n异常方法：\r\n");
                                if ((ex.TargetSite != null) && !string.IsNullOrEmpty(ex.TargetSite.Name)) {
                                    sb.Append(ex.TargetSite.Name);
                                }
                                sb.Append("\r\n异常堆栈：\r\n");
                                if (!string.IsNullOrEmpty(ex.StackTrace)) {
                                    sb.Append(ex.StackTrace);
                                }
                                // Only the first level of InnerException is recorded; deeper
                                // nested exceptions are not walked.
                                if (ex.InnerException != null) {
                                    sb.Append("\r\n\r\nInnerException异常信息：\r\n");
                                    if (!string.IsNullOrEmpty(ex.InnerException.Message)) {
                                        sb.Append(ex.InnerException.Message);
                                    }
                                    sb.Append("\r\nInnerException异常方法：\r\n");
                                    if ((ex.InnerException.TargetSite != null) && !string.IsNullOrEmpty(ex.InnerException.TargetSite.Name)) {
                                        sb.Append(ex.InnerException.TargetSite.Name);
                                    }
                                    sb.Append("\r\nInnerException异常堆栈：\r\n");
                                    if (!string.IsNullOrEmpty(ex.InnerException.StackTrace)) {
                                        sb.Append(ex.InnerException.StackTrace);
                                    }
                                }

                                sb.Append("\r\n--------------------------------------------------------------------\r\n\r\n");

                                // Encoding.UTF8.GetBytes returns no byte-order mark, so none is
                                // written here.
                                byte[] bt = Encoding.UTF8.GetBytes(sb.ToString());
                                stream.Write(bt, 0, bt.Length);
                                stream.Flush();
                            }
                        }
                        catch (Exception) {
                        }
                        finally {
                            // Closing has its own try so that a failure there is also swallowed,
                            // and the lock is still released on leaving the lock block.
                            try {
                                if (stream != null) {
                                    stream.Close();
                                    stream.Dispose();
                                }
                            }
                            catch (Exception) {
                            }
                        }
                    }
                }
            }
            catch (Exception) {
            }

        }
    }
}
