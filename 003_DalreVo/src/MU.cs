/*
 * Collects static helpers: HTTP POSTs of JSON or XML text, message boxes, exception formatting,
 * full-width to half-width conversion, proxy lookup, property copying by reflection and root
 * certificate installation. MakeModel builds the outgoing WxPayInfo by joining payment fields,
 * passing them to RsaHelper and blanking the plain fields. HttpReq takes its timeout from GParam
 * and its proxy from GetProxyFromParam. GetProxyFromParam reads GParam proxy fields that
 * WxUtil.GetProxyFromINI fills, so that INI read has to run before requests for a configured proxy
 * to take effect.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;

namespace DalreVo
{
    public class MU
    {
        #region 发送http数据
        /// <summary>
        /// 发送http数据
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postStr"></param>
        /// <returns></returns>
        public static string HttpReq(string url, string postStr)
        {
            // Takes GParam.httpTimeOut, in seconds like the overload below.
            return HttpReq(url, postStr, GParam.httpTimeOut);
        }

        /// <summary>
        /// 发送http数据
        /// </summary>
        /// <param name="url"></param>
        /// <param name="postStr"></param>
        /// <returns></returns>
        public static string HttpReq(string url, string postStr, int timeOut)
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;
            String ret = "";
            try
            {
                byte[] bytes = Encoding.UTF8.GetBytes(postStr);

                request = HttpWebRequest.Create(url) as HttpWebRequest;
                // timeOut is in seconds and both properties take milliseconds, so 30 becomes
                // 30000; ReadWriteTimeout also limits each read of the body.
                request.Timeout = timeOut * 1000;
                request.ReadWriteTimeout = timeOut * 1000;
                request.Method = "POST";
                request.KeepAlive = false;
                request.ContentType = "application/json;charset=utf-8";
                // Sends the body at once instead of waiting for a 100-Continue reply from the
                // server.
                request.ServicePoint.Expect100Continue = false;

                // Without the system default the request goes direct; a proxy configured through
                // GParam, checked next, overrides either choice.
                if (GParam.proxy_usesystemdefault == false)
                {
                    request.Proxy = null;
                }

                WebProxy wbPox = MU.GetProxyFromParam();
                if (wbPox != null)
                {
                    request.Proxy = wbPox;
                }

                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }

                // A non-success status makes GetResponse throw a WebException, which reaches the
                // catch below and is rethrown.
                response = request.GetResponse() as HttpWebResponse;

                // This 800-byte array is replaced by the collected body before it is read.
                byte[] buffer = new byte[800];
                using (Stream stream = response.GetResponseStream())
                {
                    int size = 1024;
                    int readCount = 0;
                    using (MemoryStream ms = new MemoryStream())
                    {
                        byte[] buf = new byte[size];
                        // Reads 1024-byte chunks until Read returns 0; the final zero-length write
                        // adds nothing.
                        do
                        {
                            readCount = stream.Read(buf, 0, size);
                            ms.Write(buf, 0, readCount);
                        } while (readCount > 0);
                        buffer = ms.ToArray();
                    }
                }
                // The body is decoded as UTF-8 whatever charset the response declares.
                ret = Encoding.UTF8.GetString(buffer);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and failure alike, so the response is closed and the request
                // aborted even when an exception propagates.
                if (response != null) { response.Close(); }
                if (request != null) { request.Abort(); }
            }

            return ret;
        }
        #endregion

        /// <summary>
        /// ServiceNotification shows the box on the active desktop without an owner window; the
        /// first button is the default, the caption is fixed and the button pressed comes back as
        /// the result.
        /// </summary>
        public static DialogResult ShowYNtop(string msg)
        {
            DialogResult dr;
            dr = MessageBox.Show(msg
                , "确定"
                , MessageBoxButtons.YesNo
                , MessageBoxIcon.Question, MessageBoxDefaultButton.Button1
                , MessageBoxOptions.ServiceNotification
                );

            return dr;
        }

        /// <summary>
        /// Same settings as ShowYNtop with OK and Cancel buttons.
        /// </summary>
        public static DialogResult ShowOKCancel_top(string msg)
        {
            DialogResult dr;
            dr = MessageBox.Show(msg
                , "确定"
                , MessageBoxButtons.OKCancel
                , MessageBoxIcon.Question, MessageBoxDefaultButton.Button1
                , MessageBoxOptions.ServiceNotification
                );

            return dr;
        }

        /// <summary>
        /// Same settings with Yes, No and Cancel buttons.
        /// </summary>
        public static DialogResult ShowYesNoCancel_top(string msg)
        {
            DialogResult dr;
            dr = MessageBox.Show(msg
                , "确定"
                , MessageBoxButtons.YesNoCancel
                , MessageBoxIcon.Question, MessageBoxDefaultButton.Button1
                , MessageBoxOptions.ServiceNotification
                );

            return dr;
        }

        /// <summary>
        /// Single-button variant, still with the question icon.
        /// </summary>
        public static DialogResult ShowOK_top(string msg)
        {
            DialogResult dr;
            dr = MessageBox.Show(msg
                , "确定"
                , MessageBoxButtons.OK
                , MessageBoxIcon.Question, MessageBoxDefaultButton.Button1
                , MessageBoxOptions.ServiceNotification
                );

            return dr;
        }

        #region 取异常消息
        //取异常消息
        public static String GED(Exception ex)
        {
            String ExceptionMessage = String.Empty;
            // A null exception yields an empty string rather than throwing.
            if (ex == null) { return ExceptionMessage; }
            try
            {
                ExceptionMessage =
                    string.Format("异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", ex.GetType().Name, ex.Message, ex.StackTrace);
                // Only the first inner exception is added; deeper ones in the chain are not
                // walked.
                if (ex.InnerException != null)
                {
                    ExceptionMessage +=
                        string.Format("InnerException异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", ex.InnerException.GetType().Name, ex.InnerException.Message, ex.InnerException.StackTrace);
                }
            }
            catch { }
            // If formatting throws, the empty catch swallows it and the text built so far is
            // returned.
            return ExceptionMessage;
        }
        #endregion

        #region 由接收消息制作返回对象
        //由接收消息制作返回对象
        public static WxPayInfo MakeModel(WxPayInfo payinfo)
        {
            // The nonce is written to the caller's object before ShallowCopy, so the copy is made
            // from an object that already holds it.
            string nstr = RandomDigits(32);
            payinfo.nonce_str = nstr;

            WxPayInfo info = payinfo.ShallowCopy();

            System.Text.StringBuilder retbuf = new System.Text.StringBuilder(2048);
            string gsep = "\n";
            // Seven fields joined by newlines in a fixed order, with auth_code last and no
            // trailing separator; reordering or adding fields changes the text handed to GetEnc.
            string v11 = payinfo.appid + gsep
                      + payinfo.mch_id + gsep
                      + payinfo.sub_mch_id + gsep
                      + payinfo.key + gsep
                      + payinfo.out_trade_no + gsep
                      + payinfo.total_fee.ToString() + gsep + payinfo.auth_code;

            // The same StringBuilder, capacity 2048, goes to both RsaHelper calls, and each result
            // is read with ToString right after its call.
            RsaHelper.GetVer(retbuf, 2048);
            info.version = retbuf.ToString();
            RsaHelper.GetEnc(v11, retbuf, 2048);
            info.request_data = retbuf.ToString();

            // After this call the caller's payinfo no longer holds the payment code.
            payinfo.auth_code = "";
            // The returned object keeps nonce_str, version and request_data while identifiers, key
            // and amount are cleared, so those leave only inside request_data; wxpay_serverip is
            // cleared too.
            info.auth_code = "";//授权付款码
            info.appid = "";
            info.mch_id = "";
            info.sub_mch_id = "";
            info.key = "";
            info.out_trade_no = "";
            info.total_fee = 0;
            info.wxpay_serverip = "";

            return info;
        }

        private static string RandomDigits(int len)
        {
            StringBuilder sb = new StringBuilder(len);
            byte[] b = new byte[1];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                while (sb.Length < len)
                {
                    rng.GetBytes(b);
                    // 250 is the largest multiple of 10 not above 256, so redrawing bytes 250 to
                    // 255 gives each digit exactly 25 byte values; byte 137 gives '7', byte 252 is
                    // thrown away and drawn again.
                    if (b[0] < 250) { sb.Append((char)('0' + b[0] % 10)); }
                }
            }
            return sb.ToString();
        }
        #endregion

        #region 判断是否为标准半角
        /// <summary> 
        /// 判断是否为标准半角
        /// ascii:32到126空格和可显示字符 
        /// </summary> 
        /// <param name="c"></param> 
        /// <returns></returns> 
        public static bool IsBjChar(char c)
        {
            // Covers ASCII 32 (space) through 126 ('~') inclusive; control characters and
            // everything above 126 give false.
            int val = (int)c;
            return ((val >= 32) && (val <= 126));
        }
        #endregion

        #region 判断是否为全角
        /// <summary> 
        /// 判断是否为全角 
        /// 全角字符unicode编码从65281~65374 （-65248  = ascii码) 
        /// 全角空格为12288
        /// </summary> 
        /// <param name="c"></param> 
        /// <returns></returns> 
        public static bool IsQjChar(char c)
        {
            if (c == (char)12288)  //全角空格，直接返回 
            {
                return true;
            }
            // Shifting by 65248 lands a full-width form on its ASCII twin: 'Ａ' (65313) gives 65,
            // 'A', and is accepted. Values below 65280 give under 32 or a negative number and
            // return false, and values above 65374 fail IsBjChar, so apart from 12288 the accepted
            // range is 65280 to 65374.
            int val = (int)c - 65248;
            if (val < 32) //转为ascii后非空格的其他不可见字符 
            {
                return false;
            }
            return IsBjChar((char)val);
        }

        /// <summary> 
        /// 全角转半角 
        /// </summary> 
        /// <param name="s">字符串</param> 
        /// <returns></returns> 
        public static string ToBj(string s)
        {
            // Null or blank input is returned as it came.
            if (s == null || s.Trim() == string.Empty) { return s; }
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                // The full-width space 12288 is not 65248 above the ASCII space, so it is mapped
                // on its own.
                if (s[i] == (char)12288)
                {
                    sb.Append((char)32);
                    continue;
                }
                if (MU.IsQjChar(s[i]))
                {
                    // For example 'ＡＢ１' becomes 'AB1'; characters outside the full-width range,
                    // CJK text included, are copied unchanged.
                    sb.Append((char)(s[i] - 65248));
                }
                else
                {
                    sb.Append(s[i]);
                }
            }
            string returnstring = sb.ToString();
            return returnstring;
        }
        #endregion

        #region 判断是否有全角字符
        //判断是否有全角字符
        public static bool HadQj(string s)
        {
            // Null or blank strings report false.
            if (s == null || s.Trim() == string.Empty) { return false; }

            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == (char)12288)
                {
                    return true;
                }

                // Returns at the first full-width character found.
                if (MU.IsQjChar(s[i]))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 转一下时间格式
        //转一下时间格式
        public static DateTime GUTCA8(DateTime dtin)
        {
            // Values of Kind Utc pass through unchanged; Local and Unspecified values are treated
            // as local time and converted.
            DateTime utc_now = dtin.ToUniversalTime();

            // A fixed eight-hour offset from UTC with no daylight-saving rule: 02:00 UTC becomes
            // 10:00, and the result keeps Kind Utc.
            DateTime dt_ret = utc_now.AddHours(8);

            return dt_ret;
        }
        #endregion

        #region 取代理变量
        public static System.Net.WebProxy GetProxyFromParam()
        {
            System.Net.WebProxy ret = null;
            try
            {
                String use_proxy = GParam.z_use_proxy;
                String proxy_ip = GParam.z_proxy_ip;
                String proxy_port = GParam.z_proxy_port;

                // A proxy is built only when use_proxy is exactly "1" and both ip and port are
                // non-empty; otherwise null comes back and HttpReq keeps its own proxy choice.
                if (use_proxy == "1" && !string.IsNullOrEmpty(proxy_ip) && !string.IsNullOrEmpty(proxy_port))
                {
                    int port = 0;
                    if (int.TryParse(proxy_port, out port))
                    {
                        // A port that does not parse, or is zero or negative, also yields null.
                        if (port > 0)
                        {
                            ret = new System.Net.WebProxy(proxy_ip, port);
                            GLog.WLog(" prox ip:" + proxy_ip + " prox port:" + proxy_port);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and null returned, so a bad proxy setting does not stop
                // the request.
                GLog.WLog("exGetPoxy:" + ex.Message);
            }
            return ret;
        }
        #endregion

        #region http req xml
        public static String HttpReqXml(string url, string content)
        {
            HttpWebRequest request = null;
            HttpWebResponse response = null;

            try
            {
                // Fixed 30-second limit; unlike HttpReq this ignores GParam timeouts and proxy
                // fields and sets no content type.
                int timeOut = 30;//超时时间30秒

                byte[] bytes = Encoding.UTF8.GetBytes(content);

                request = HttpWebRequest.Create(url) as HttpWebRequest;
                request.Timeout = timeOut * 1000;
                request.ReadWriteTimeout = timeOut * 1000;
                request.Method = "POST";
                request.KeepAlive = false;
                /*xml调用接口*/
                request.ServicePoint.Expect100Continue = false;

                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(bytes, 0, bytes.Length);
                }
                response = request.GetResponse() as HttpWebResponse;
                {
                    String ret = String.Empty;
                    using (Stream stream = response.GetResponseStream())
                    {
                        // StreamReader decodes as UTF-8 by default and switches only when a byte
                        // order mark says otherwise.
                        System.IO.StreamReader reader = new System.IO.StreamReader(stream);
                        ret = reader.ReadToEnd().ToString();
                    }
                    // Returning here still runs the finally block.
                    return ret;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (null != response)
                {
                    response.Close();
                }
                if (null != request)
                {
                    request.Abort();
                }
            }
        }
        #endregion http req xml

        #region //取随机串
        /// <summary>
        /// 取随机串（guid）
        /// </summary>
        /// <returns></returns>
        public static String GetNstr()
        {
            // Format "N" gives 32 hexadecimal digits with no hyphens or braces.
            string gs = Guid.NewGuid().ToString("N");
            return gs;
        }
        #endregion

        #region //拷贝Model 相同属性
        /// <summary>
        /// 拷贝Model 相同属性
        /// </summary>
        public static void CopyModel<T1, T2>(T1 a, T2 b)
        {
            // Properties come from the runtime type of a, not from T1, so properties of a derived
            // class are included.
            PropertyInfo[] pis = a.GetType().GetProperties(
                BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo p in pis)
            {
                object r = p.GetValue(a, null);
                // Only value types and types whose name starts with "String" are copied; other
                // reference-type properties are skipped.
                if (p.PropertyType.IsValueType || p.PropertyType.Name.StartsWith("String"))
                {
                    // Null and empty values are skipped so they never overwrite the target;
                    // numbers and booleans always pass, so 0 or false is copied.
                    if (r != null && !string.IsNullOrEmpty(r.ToString()))
                    {
                        PropertyInfo[] tpis = b.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
                        foreach (PropertyInfo tp in tpis)
                        {
                            // A target matches on property name plus type Name, not full name;
                            // every match is set, and the target's properties are also taken from
                            // its runtime type.
                            if (p.Name == tp.Name && p.PropertyType.Name == tp.PropertyType.Name)
                            {
                                tp.SetValue(b, r, null);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 检查本机是否安装证书
        /// <summary>
        /// 检查本机是否安装根证书，没有则从dll所在目录安装
        /// </summary>
        /// <returns></returns>
        public static void CheckAndSetupCA(object obj)
        {
            X509Store store = null;
            try
            {
                // LocalMachine Root store; adding to it generally needs administrator rights, and
                // a refusal lands in the catch below.
                store = new X509Store(System.Security.Cryptography.X509Certificates.StoreName.Root, System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine);
                store.Open(OpenFlags.MaxAllowed);
                X509Certificate2Collection certs = store.Certificates;
                /*
                证书指纹:A8985D3A65E5E5C4B2D7D66D40C6DD2FB19C5436	
                */
                string thumbprint = "A8985D3A65E5E5C4B2D7D66D40C6DD2FB19C5436";
                // validOnly true counts only certificates that pass validation, so an installed
                // but invalid copy is treated as missing and the file is added again.
                X509Certificate2Collection otcs = certs.Find(X509FindType.FindByThumbprint, thumbprint, true);
                GLog.WLog("ROOT CA 查找数量:" + otcs.Count.ToString());
                if (otcs != null && otcs.Count == 0)
                {
                    // The certificate file is looked for next to the loaded assembly, not in the
                    // working directory.
                    string dllPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                    string otherpath = System.IO.Path.Combine(dllPath, "DigiCertGlobalRootCA.crt");
                    if (System.IO.File.Exists(otherpath))
                    {
                        X509Certificate2 newcer = new X509Certificate2(otherpath);
                        store.Add(newcer);
                        GLog.WLog("证书安装完成。");
                    }
                    else
                    {
                        GLog.WLog("没有证书文件。");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed install does not stop the
                // caller.
                GLog.WLog("setup CA ex:" + ex.Message);
            }
            finally
            {
                // Closes the store on every path.
                if (store != null) { store.Close(); }
            }
        }
        #endregion

    }
}
