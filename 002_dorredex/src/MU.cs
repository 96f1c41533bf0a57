/*
 * Static helpers with no state of their own: a synchronous JSON POST that returns the response
 * body as text, four message boxes that differ only in their buttons, and a formatter that turns
 * an exception into multi-line log text. HttpReq reads only its timeout from GParam.httpTimeOut.
 * The other helpers depend solely on their arguments.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace dorredex
{
    public class MU
    {
        /// <summary>
        /// POST 传输类型
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postStr"></param>
        /// <returns></returns>
        public static string HttpReq(string url, string postStr)
        {
            byte[] postBytes = Encoding.UTF8.GetBytes(postStr);
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            // httpTimeOut is in seconds. For example, 30 gives 30000 ms both for the request as a
            // whole and for each read or write on its streams.
            req.Timeout = GParam.httpTimeOut * 1000;
            req.ReadWriteTimeout = GParam.httpTimeOut * 1000;
            req.Method = "POST";
            req.ContentType = "application/json;charset=utf-8";
            //如需要POST数据，将数据写入RequestStream
            req.ContentLength = postBytes.Length;
            using (Stream stream = req.GetRequestStream())
            {
                stream.Write(postBytes, 0, postBytes.Length);
            }
            // GetResponse throws WebException on error statuses and timeouts. Nothing here catches
            // it, so the exception reaches the caller.
            HttpWebResponse res = req.GetResponse() as HttpWebResponse;
            // The 800-byte array is only a starting value. It is replaced by the full body at
            // ms.ToArray whenever the read completes.
            byte[] rb = new byte[800];
            using (Stream stream = res.GetResponseStream())
            {
                int maxRead = 1024;
                int readed = 0;
                using (MemoryStream ms = new MemoryStream())
                {
                    byte[] readByte = new byte[maxRead];
                    // The body is copied in 1024-byte chunks until Read returns 0, so it can be
                    // any length. The final zero-length Write adds nothing.
                    do
                    {
                        readed = stream.Read(readByte, 0, maxRead);
                        ms.Write(readByte, 0, readed);
                    } while (readed > 0);
                    rb = ms.ToArray();
                }
            }
            // The body is decoded as UTF-8 whatever charset the response headers declare.
            string resStr = Encoding.UTF8.GetString(rb);
            return resStr;
        }

        public static DialogResult ShowYNtop(string msg)
        {
            // ServiceNotification shows the box on the active desktop with no owner window, so it
            // appears above other applications. Button1 makes Yes, or OK, the default choice.
            DialogResult rslt = MessageBox.Show(msg, "确定",
                                     MessageBoxButtons.YesNo,
                                     MessageBoxIcon.Question,
                                     MessageBoxDefaultButton.Button1,
                                     MessageBoxOptions.ServiceNotification);
            return rslt;
        }

        public static DialogResult ShowOKCancel_top(string msg)
        {
            DialogResult rslt = MessageBox.Show(msg, "确定",
                                     MessageBoxButtons.OKCancel,
                                     MessageBoxIcon.Question,
                                     MessageBoxDefaultButton.Button1,
                                     MessageBoxOptions.ServiceNotification);
            return rslt;
        }

        public static DialogResult ShowYesNoCancel_top(string msg)
        {
            DialogResult rslt = MessageBox.Show(msg, "确定",
                                     MessageBoxButtons.YesNoCancel,
                                     MessageBoxIcon.Question,
                                     MessageBoxDefaultButton.Button1,
                                     MessageBoxOptions.ServiceNotification);
            return rslt;
        }

        public static DialogResult ShowOK_top(string msg)
        {
            DialogResult rslt = MessageBox.Show(msg, "确定",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Question,
                                     MessageBoxDefaultButton.Button1,
                                     MessageBoxOptions.ServiceNotification);
            return rslt;
        }

        /// <summary>
        /// Returns the type, message and stack trace of ex and of its direct InnerException only;
        /// deeper inner exceptions are left out. A null ex gives an empty string, and any error
        /// while formatting is swallowed, so the text built up to that point is returned.
        /// </summary>
        public static string GED(Exception ex)
        {
            string errMsg = string.Empty;
            if (ex == null)
            {
                return errMsg;
            }
            try
            {
                errMsg = string.Format("异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                ex.GetType().Name, ex.Message, ex.StackTrace);

                if (ex.InnerException != null)
                {
                    errMsg += string.Format("InnerException异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                   ex.InnerException.GetType().Name, ex.InnerException.Message, ex.InnerException.StackTrace);
                }
            }
            catch
            {
            }
            return errMsg;
        }
    }
}
