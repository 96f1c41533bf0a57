/*
 * Static helpers shared across the program. HttpReq posts JSON with timeout and proxy settings
 * read from GParam, and takes its proxy from GetProxyFromParam, which logs through GLog. Message
 * boxes, exception formatting and a file download serve the UI and logs. Character helpers map
 * full-width forms to ASCII, and CopyModel moves simple property values between similarly shaped
 * models. CheckAndSetupCA reports only through GLog and never throws.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
namespace ObneNex
{
    public class MU
    {
        /// <summary>
        /// Uses GParam.httpTimeOut, read as seconds, as the timeout for the full overload.
        /// </summary>
        public static string HttpReq(string url, string postStr)
        {
            return HttpReq(url, postStr, GParam.httpTimeOut); 
        }
        
        /// <summary>
        /// Sends postStr as a UTF-8 JSON POST body and returns the whole response body decoded as
        /// UTF-8. Any error from connecting, writing or reading reaches the caller, including a
        /// non-success HTTP status, which GetResponse raises as a WebException. The response is
        /// closed and the request aborted either way.
        /// </summary>
        public static string HttpReq(string url, string postStr, int timeOut)
        {
            HttpWebRequest req = null;
            HttpWebResponse rsp = null;
            string result = "";

            try
            {
                byte[] postBytes = Encoding.UTF8.GetBytes(postStr);

                req = (HttpWebRequest)HttpWebRequest.Create(url);

                // Converts seconds to milliseconds, so a timeOut of 30 gives 30000 ms for the
                // response wait and for each stream read or write.
                req.Timeout = timeOut * 1000; //ms 
                req.ReadWriteTimeout = timeOut * 1000; //ms              
                req.Method = "POST";               
                // With keep-alive off and no Expect: 100-continue, each call uses its own
                // connection and sends the body at once, without waiting for an interim 100 reply.
                req.KeepAlive = false;
                req.ContentType = "application/json;charset=utf-8";
                req.ServicePoint.Expect100Continue = false;

                // Proxy choice: when proxy_usesystemdefault is false the request goes direct. A
                // proxy built by GetProxyFromParam then overrides either choice.
                if (!GParam.proxy_usesystemdefault)
                {
                    req.Proxy = null;
                }
                System.Net.WebProxy wp=MU.GetProxyFromParam();
                if (wp != null)
                {
                    req.Proxy = wp;
                }

                using (Stream reqStream = req.GetRequestStream())
                {
                    reqStream.Write(postBytes, 0, postBytes.Length);
                }

                rsp = req.GetResponse() as HttpWebResponse;
                {
                    // This initial array is replaced by the collected bytes below, and only that
                    // final array is decoded.
                    byte[] buffer = new byte[800];
                    using (Stream rspStream = rsp.GetResponseStream())
                    {
                        int bufferLen = 1024;
                        int len = 0;
                        using (MemoryStream memStm = new MemoryStream())
                        {
                            byte[] memBuffer = new byte[bufferLen];
                            do
                            {
                                // Reads up to 1024 bytes at a time until Read returns 0. The final
                                // zero-length Write adds nothing.
                                len = rspStream.Read(memBuffer, 0, bufferLen);
                                memStm.Write(memBuffer, 0, len);
                            } while (len > 0);
                            buffer = memStm.ToArray();
                        }
                    }
                    result = Encoding.UTF8.GetString(buffer);                   
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
            finally
            {
                // Runs on success and on failure, so the response and its connection are released
                // in both cases.
                if (rsp != null) { rsp.Close(); }
                if (req != null) { req.Abort(); }
            }
            return result;
        }
         
        //YesNo 对话框
        public static System.Windows.Forms.DialogResult ShowYNtop(string msg)
        {
            System.Windows.Forms.DialogResult dr;
            // ServiceNotification shows the box on the active desktop even without an owner
            // window. All four box helpers share the title, the question icon and the first-button
            // default, and differ only in their buttons.
            dr = System.Windows.Forms.MessageBox.Show(msg, "确定", System.Windows.Forms.MessageBoxButtons.YesNo, 
                                                      System.Windows.Forms.MessageBoxIcon.Question,
                                                      System.Windows.Forms.MessageBoxDefaultButton.Button1, 
                                                      System.Windows.Forms.MessageBoxOptions.ServiceNotification);
            return dr;
        }
        //OK Cancel对话框
        public static System.Windows.Forms.DialogResult ShowOKCancel_top(string msg)
        {
            System.Windows.Forms.DialogResult dr;
            dr = System.Windows.Forms.MessageBox.Show(msg, "确定", System.Windows.Forms.MessageBoxButtons.OKCancel,
                                                      System.Windows.Forms.MessageBoxIcon.Question,
                                                      System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                                      System.Windows.Forms.MessageBoxOptions.ServiceNotification);
            return dr;
        }

        /// <summary>
        /// Returns Yes, No or Cancel as chosen. Closing the box with its close button also gives
        /// Cancel.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowYesNoCancel_top(string msg)
        {
            System.Windows.Forms.DialogResult dr;
            dr = System.Windows.Forms.MessageBox.Show(msg, "确定", System.Windows.Forms.MessageBoxButtons.YesNoCancel,
                                                      System.Windows.Forms.MessageBoxIcon.Question,
                                                      System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                                      System.Windows.Forms.MessageBoxOptions.ServiceNotification);
            return dr;
        }
      
        public static System.Windows.Forms.DialogResult ShowOK_top(string msg)
        {
            System.Windows.Forms.DialogResult dr;
            dr = System.Windows.Forms.MessageBox.Show(msg, "确定", System.Windows.Forms.MessageBoxButtons.OK,
                                                      System.Windows.Forms.MessageBoxIcon.Question,
                                                      System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                                      System.Windows.Forms.MessageBoxOptions.ServiceNotification);
            return dr;
        }
        //获取异常的详细信息，用log记录
        public static string GED(Exception ex)
        {
            string result = string.Empty;
            // A null exception yields an empty string. Otherwise the result holds the type name,
            // message and stack trace, each ending in CRLF, then the same three for one level of
            // InnerException only. Deeper inner exceptions are left out.
            if (ex == null)
            {
                return result;
            }
            try
            {
                result = string.Format("异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                    ex.GetType().Name, ex.Message, ex.StackTrace);
                if (ex.InnerException != null)
                {
                    result += string.Format("InnerException异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n",
                        ex.InnerException.GetType().Name,
                        ex.InnerException.Message, ex.InnerException.StackTrace);
                }
            }
            catch
            {

            }
            return result;
        }
        //下载一个文件
        public static void DownLoadFile(string URL, string FileFullName)
        {
            // Streams a GET response into FileFullName, creating or overwriting it, 1024 bytes per
            // read. DoEvents on each chunk lets a WinForms message loop run between reads, which
            // only matters when this is called on a UI thread. Errors from the request or the file
            // are thrown to the caller.
            System.Net.HttpWebRequest Myrq = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(URL);
            Myrq.Method = "GET";
            System.Net.HttpWebResponse myrp = (System.Net.HttpWebResponse)Myrq.GetResponse();
            System.IO.Stream st = myrp.GetResponseStream();
            System.IO.Stream so = new System.IO.FileStream(FileFullName, System.IO.FileMode.Create, 
                System.IO.FileAccess.Write);
            long totalDownloadedByte = 0;
            byte[] by = new byte[1024];
            int osize = st.Read(by, 0, (int)by.Length);
            while (osize > 0)
            {
                totalDownloadedByte = osize + totalDownloadedByte;
                System.Windows.Forms.Application.DoEvents();
                so.Write(by, 0, osize);
                so.Flush();
                osize = st.Read(by, 0, (int)by.Length);

            }
            so.Close();
            st.Close();
            System.Threading.Thread.Sleep(6); ;
        }
        /// <summary>
        /// 判断一个字符是否是半角可显示字符
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool IsBjChar(char c)
        {
            // Printable ASCII from 32 (space) through 126 (tilde).
            int code = (int)c;
            return (code >= 32 && code <= 126);
        }
        /// <summary>
        /// 是否是全角可显示字符
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static bool IsQjChar(char c)
        {
            if (c == 12288) //全角空格
            {
                return true;
            }
            //其他全角字符
            int code = (int)c - 65248;
            // 65248 is the offset between the full-width forms and ASCII. For example, full-width
            // 'Ａ' is 65313, and 65313 minus 65248 gives 65, 'A'. Offsets below 32 are rejected,
            // and IsBjChar caps the top, so only chars 65280 through 65374 (plus 12288) count as
            // full-width.
            if (code < 32)
            {
                return false;
            }
            return IsBjChar((char)code);
        }
        /// <summary>
        /// 全角转半角。
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string ToBj(string s)
        {
            // Null, empty or whitespace-only input is returned unchanged. Trim treats the
            // ideographic space 12288 as whitespace, so a string of only those spaces is also
            // returned unconverted.
            if (s == null || s.Trim() == string.Empty)
            {
                return s;
            }
            StringBuilder builder = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == 12288)
                {
                    builder.Append(' ');
                }
                else if (IsQjChar(s[i]))
                {
                    // Shifts a full-width char down to ASCII. For example, '１' 65297 becomes '1'
                    // 49. Any other character, including CJK text, is appended as is.
                    builder.Append((char)(s[i] - 65248));
                }
                else
                {
                    builder.Append(s[i]);
                }
            }
            string result = builder.ToString();
            return result;
        }
        /// <summary>
        /// 判断字符是否包含全角
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool HadQj(string s)
        {
            // Returns true at the first full-width character found. Null, empty and
            // whitespace-only strings return false, and that includes strings made only of
            // ideographic spaces, because Trim removes them.
            if (s == null || s.Trim() == string.Empty)
            {
                return false;
            }
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == 12288)
                {
                    return true;
                }
                if (IsQjChar(s[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 支付宝的时间都是utc的+8小时
        /// </summary>
        /// <param name="dtin"></param>
        /// <returns></returns>
        public static DateTime GUTCA8(DateTime dtin)
        {
            // Converts to UTC first, then adds 8 hours. ToUniversalTime treats a Local or
            // Unspecified Kind as local time and keeps a Utc value as it is. On a machine at
            // UTC+8, for example, a local 10:00 comes back as 10:00 with Kind Utc.
            DateTime dt = dtin.ToUniversalTime();
            DateTime dtbj8 = dt.AddHours(8);
            return dtbj8;
        }

        public static System.Net.WebProxy GetProxyFromParam()
        {
            // Builds a proxy only when z_use_proxy is exactly "1", the IP and port strings are
            // non-empty, and the port parses to a positive int such as "8080". Otherwise it
            // returns null, which leaves HttpReq's earlier proxy choice in place. Each successful
            // build writes a log line, so every proxied HttpReq call logs once. Exceptions are
            // logged and give null.
            System.Net.WebProxy retWp=null;
            try
            {
                string use_proxy=GParam.z_use_proxy;
                string pip=GParam.z_proxy_ip;
                string pport=GParam.z_proxy_port;
                if (use_proxy == "1" && ! string.IsNullOrEmpty(pip) && !string.IsNullOrEmpty(pport))
                {
                    int proxyport = 0;
                    if (int.TryParse(pport, out proxyport) && proxyport > 0)
                    {
                        retWp = new System.Net.WebProxy(pip, proxyport);
                        GLog.WLog(" prox ip:" + pip + " prox port:" + pport);
                    }
                }                
            }
            catch (Exception exPxo)
            {
                GLog.WLog("exGetPoxy:" + exPxo.Message);
            }
            return retWp;
        }
        //copy 两个类型类似的model（一个叫UI,一个叫逻辑）
        /// <summary>
        /// copy 两个类型类似的model（一个叫UI,一个叫逻辑）
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        public static void CopyModel<T1, T2>(T1 a, T2 b)
        {
            // Copies each public instance property of a whose type is a value type, or whose type
            // name starts with "String", onto every public property of b with the same name and
            // the same type name. Type names are compared without namespace. Properties of other
            // reference types, such as lists or nested models, are never copied.
            System.Reflection.PropertyInfo[] sourceProperties = a.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
            
            foreach (System.Reflection.PropertyInfo sourceProperty in sourceProperties)
            {
                string sourceName = sourceProperty.Name;

                object sourceValue = sourceProperty.GetValue(a, null);//null表示空的索引（index）数组

                if (sourceProperty.PropertyType.IsValueType
                    || sourceProperty.PropertyType.Name.StartsWith("String")
                   )
                {
                    // Null values and values whose ToString is empty are skipped, so they never
                    // overwrite b. A null or "" string leaves b unchanged, while an int 0 is still
                    // copied because "0" is non-empty.
                    if (sourceValue != null
                        && !string.IsNullOrEmpty(sourceValue.ToString()))
                    {
                        System.Reflection.PropertyInfo[] targetProperties = b.GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
                        foreach (System.Reflection.PropertyInfo targetProperty in targetProperties)
                        {
                            if (sourceProperty.Name == targetProperty.Name
                                && sourceProperty.PropertyType.Name == targetProperty.PropertyType.Name)
                            {
                                targetProperty.SetValue(b, sourceValue, null);
                            }
                        }
                    }
                }
            }
        }
  
        /// <summary>
        /// 如果根证书没有安装，就安装它
        /// </summary>
        /// <param name="obj"></param>
        public static void CheckAndSetupCA(object obj)
        {
            // Checks the local machine Root store for one fixed thumbprint. When no match is
            // found, it adds the certificate file named below from the assembly folder, but only
            // if that file's thumbprint matches, compared case-insensitively. Any failure, such as
            // a store that cannot be written, is logged rather than thrown, and the store is
            // always closed in finally.
            System.Security.Cryptography.X509Certificates.X509Store store = null;
            try
            {
                store = new System.Security.Cryptography.X509Certificates.X509Store(System.Security.Cryptography.X509Certificates.StoreName.Root,
                                    System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine);
                store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.MaxAllowed);
                System.Security.Cryptography.X509Certificates.X509Certificate2Collection collection = store.Certificates;

                string root_ca_thumbprint="A8985D3A65E5E5C4B2D7D66D40C6DD2FB19C5436";
                // Because validOnly is true, only certificates that pass chain validation are
                // returned. An installed copy that fails validation therefore counts as missing,
                // and installing from the file is attempted.
                System.Security.Cryptography.X509Certificates.X509Certificate2Collection collection_find = collection.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindByThumbprint,
                                                         root_ca_thumbprint, true);
                GLog.WLog("ROOT CA 查找数量:"+collection_find.Count.ToString());
                if (collection_find!=null && collection_find.Count== 0)//没有找到
                {
                    string CAFilePath;//证书文件的路径
                    string FileDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                    CAFilePath = System.IO.Path.Combine(FileDirectory, "DigiCertGlobalRootCA.crt");

                    if (System.IO.File.Exists(CAFilePath))
                    {
                        System.Security.Cryptography.X509Certificates.X509Certificate2 subscriberCert = new System.Security.Cryptography.X509Certificates.X509Certificate2(CAFilePath);
                        if (string.Equals(subscriberCert.Thumbprint, root_ca_thumbprint, StringComparison.OrdinalIgnoreCase))
                        {
                            store.Add(subscriberCert);
                            GLog.WLog("证书安装完成。");
                        }
                        else
                        {
                            GLog.WLog("证书文件不匹配。");
                        }
                    }
                    else
                    {
                        GLog.WLog("没有证书文件。");
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.WLog("setup CA ex:"+ex.Message);
            }
            finally
            {
                if (store != null)
                {
                    store.Close();
                }
            }
        }
    }
}
