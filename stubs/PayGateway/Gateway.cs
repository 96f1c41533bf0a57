// Stand-in for the payment servers the WeChat plug-in (003_DalreVo) calls: the legacy JSON service
// (http://<wxpay_serverip>:18916/wxpay/..., request_data RSA-encrypted by LibBarcodePay), the V2 API
// (/api/V2..., req_rsa_data + req_aes_data, answered with rsp_aes_data) and the H5 agent endpoint
// (/WxAgent/H5Pay, signed XML). Plain HTTP on 127.0.0.1 and ::1 only; one OrderBook behind all.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml;
using Formatting = Newtonsoft.Json.Formatting;
using Newtonsoft.Json.Linq;

namespace PayGateway
{
    public partial class Gateway : IDisposable
    {
        public const int DefaultLegacyPort = 18916;
        public const int DefaultV2Port = 18917;

        public OrderBook Book { get; private set; }
        public int LegacyPort { get; private set; }
        public int V2Port { get; private set; }
        /// <summary>H5 agents: jalvino_agent_id → jalvino_agent_key.</summary>
        public Dictionary<string, string> Agents { get; private set; }
        /// <summary>One line per request handled.</summary>
        public event Action<string> Log;

        readonly RSAParameters _key;
        readonly List<TcpListener> _listeners = new List<TcpListener>();
        volatile bool _running;

        public Gateway() : this(DefaultLegacyPort, DefaultV2Port) { }

        public Gateway(int legacyPort, int v2Port) : this(legacyPort, v2Port, null) { }

        /// <param name="privateKeyPem">null: the gateway's own key (keys/gateway_private.pem).</param>
        public Gateway(int legacyPort, int v2Port, string privateKeyPem)
        {
            LegacyPort = legacyPort;
            V2Port = v2Port;
            Book = new OrderBook();
            Agents = new Dictionary<string, string> { { "1001", "stubagentkey1001" } };
            _key = GatewayCrypto.ReadPrivateKeyPem(privateKeyPem ?? GatewayCrypto.Resource("gateway_private.pem"));
        }

        /// <summary>Opens both ports on the loopback addresses; returns once they listen.</summary>
        public void Start()
        {
            _running = true;
            try
            {
                Listen(IPAddress.Loopback, LegacyPort, true, true);
                Listen(IPAddress.Loopback, V2Port, false, true);
                Listen(IPAddress.IPv6Loopback, LegacyPort, true, false);
                Listen(IPAddress.IPv6Loopback, V2Port, false, false);
            }
            catch
            {
                Stop();
                throw;
            }
        }

        void Listen(IPAddress address, int port, bool legacy, bool required)
        {
            TcpListener l = new TcpListener(address, port);
            try
            {
                l.Start();
            }
            catch (SocketException)
            {
                if (required) throw;
                return;
            }
            _listeners.Add(l);
            Thread t = new Thread(() => AcceptLoop(l, legacy)) { IsBackground = true, Name = "PayGateway:" + port };
            t.Start();
        }

        void AcceptLoop(TcpListener l, bool legacy)
        {
            while (_running)
            {
                TcpClient c;
                try { c = l.AcceptTcpClient(); }
                catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(c, legacy));
            }
        }

        public void Stop()
        {
            _running = false;
            foreach (TcpListener l in _listeners)
            {
                try { l.Stop(); } catch { }
            }
            _listeners.Clear();
        }

        public void Dispose() { Stop(); }

        void Say(string line)
        {
            Action<string> log = Log;
            if (log != null) log(line);
        }

        #region HTTP
        void Serve(TcpClient c, bool legacy)
        {
            try
            {
                using (c)
                {
                    NetworkStream ns = c.GetStream();
                    ns.ReadTimeout = 30000;
                    BufferedStream s = new BufferedStream(ns);
                    string[] start = ReadLine(s).Split(' ');
                    if (start.Length < 2) return;
                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (string line = ReadLine(s); line != ""; line = ReadLine(s))
                    {
                        int colon = line.IndexOf(':');
                        if (colon > 0) headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                    }
                    string v;
                    if (headers.TryGetValue("Expect", out v) && v.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
                    {
                        byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                        ns.Write(cont, 0, cont.Length);
                    }
                    byte[] body = ReadBody(s, headers);
                    string target = start[1];
                    int q = target.IndexOf('?');
                    string path = q < 0 ? target : target.Substring(0, q);
                    string query = q < 0 ? "" : target.Substring(q + 1);

                    int status = 200;
                    string type = "application/json;charset=utf-8", answer;
                    try
                    {
                        answer = Route(start[0], path, query, Encoding.UTF8.GetString(body), legacy, ref status, ref type);
                    }
                    catch (Exception ex)
                    {
                        status = 500;
                        type = "text/plain;charset=utf-8";
                        answer = ex.GetType().Name + ": " + ex.Message;
                    }
                    Say(start[0] + " " + path + " -> " + status + " " + Brief(answer));
                    byte[] payload = (type == "application/zip" ? Encoding.GetEncoding(28591) : Encoding.UTF8).GetBytes(answer);
                    string head = "HTTP/1.1 " + status + " " + (status == 200 ? "OK" : status == 404 ? "Not Found" : status == 405 ? "Method Not Allowed" : "Error") + "\r\n"
                        + "Content-Type: " + type + "\r\nContent-Length: " + payload.Length + "\r\nConnection: close\r\n\r\n";
                    byte[] h = Encoding.ASCII.GetBytes(head);
                    ns.Write(h, 0, h.Length);
                    ns.Write(payload, 0, payload.Length);
                    ns.Flush();
                }
            }
            catch (Exception ex)
            {
                Say("connection error: " + ex.Message);
            }
        }

        static string ReadLine(Stream s)
        {
            StringBuilder sb = new StringBuilder();
            int b;
            while ((b = s.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r') sb.Append((char)b);
            }
            return sb.ToString();
        }

        static byte[] ReadBody(Stream s, Dictionary<string, string> headers)
        {
            string v;
            MemoryStream ms = new MemoryStream();
            if (headers.TryGetValue("Transfer-Encoding", out v) && v.IndexOf("chunked", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                int size;
                while ((size = Convert.ToInt32(ReadLine(s).Split(';')[0].Trim(), 16)) > 0)
                {
                    Copy(s, ms, size);
                    ReadLine(s);
                }
                while (ReadLine(s) != "") { }
            }
            else if (headers.TryGetValue("Content-Length", out v))
            {
                Copy(s, ms, int.Parse(v));
            }
            return ms.ToArray();
        }

        static void Copy(Stream s, Stream to, int count)
        {
            byte[] buf = new byte[4096];
            while (count > 0)
            {
                int n = s.Read(buf, 0, Math.Min(buf.Length, count));
                if (n <= 0) throw new EndOfStreamException();
                to.Write(buf, 0, n);
                count -= n;
            }
        }

        static string Brief(string answer)
        {
            string one = answer.Replace("\r", "").Replace("\n", " ");
            return one.Length > 300 ? one.Substring(0, 300) + "..." : one;
        }
        #endregion

        string Route(string method, string path, string query, string body, bool legacy, ref int status, ref string type)
        {
            // /customer/pay stands in for the buyer's phone. Posting a NATIVE code_url token or an
            // H5 mweb_url token here pays the order at once, which the real services leave to the
            // buyer's WeChat app. The query and the body are joined with an ampersand, so the
            // token may arrive in either one.
            if (!legacy && path == "/customer/pay")
            {
                // The customer's phone: scanning a NATIVE code_url or opening an H5 mweb_url pays the order.
                type = "text/plain;charset=utf-8";
                return Book.CustomerPay(query + "&" + body);
            }
            if (path.StartsWith("/PayServer/") || path.StartsWith("/api/v2trade", StringComparison.OrdinalIgnoreCase)) return Alipay(method, path, body, ref type);
            if (method != "POST")
            {
                status = 405;
                return "POST only";
            }
            if (path.StartsWith("/zalreno/")) return Json(Zalreno(path.Substring(9), body));
            if (legacy && path.StartsWith("/wxpay/")) return Json(Legacy(path.Substring(7), body));
            if (!legacy && path.StartsWith("/api/")) return Json(V2(path.Substring(5), body));
            if (!legacy && path == "/WxAgent/H5Pay")
            {
                type = "text/xml;charset=utf-8";
                return H5(body);
            }
            status = 404;
            type = "text/plain;charset=utf-8";
            return "no such service: " + path;
        }

        static string Json(JObject o) { return o.ToString(Formatting.None); }

        #region legacy service (port 18916)
        JObject Legacy(string name, string body)
        {
            if (name == "nettest")
            {
                JObject ok = OrderBook.Ok();
                ok["req_time"] = TryParse(body)?["req_time"];
                return ok;
            }
            JObject req = TryParse(body);
            if (req == null) return OrderBook.Refused("请求格式错误");
            Fields f = Fields.From(req);
            if (f["request_data"] != "")
            {
                // MU.MakeModel: appid\nmch_id\nsub_mch_id\nkey\nout_trade_no\ntotal_fee\nauth_code
                string[] parts;
                try { parts = GatewayCrypto.RsaDecrypt(_key, f["request_data"]).Split('\n'); }
                catch (Exception) { return OrderBook.Refused("request_data解密失败"); }
                if (parts.Length != 7) return OrderBook.Refused("request_data格式错误");
                string[] names = { "appid", "mch_id", "sub_mch_id", "key", "out_trade_no", "total_fee", "auth_code" };
                for (int i = 0; i < names.Length; i++) f[names[i]] = parts[i];
            }
            switch (name)
            {
                case "micropay": return Book.Pay(f, "MICROPAY", false);
                case "unifiedorder":
                    {
                        JObject a;
                        Order o = Book.Prepay(f, "NATIVE", out a);
                        if (o != null) a["code_url"] = "weixin://wxpay/bizpayurl?pr=" + o.Token;
                        return a;
                    }
                case "reverse": return Book.Reverse(f);
                case "closeorder": return Book.Close(f);
                case "refund":
                case "refund3": return Book.RefundOrder(f);
                case "refundquery": return Book.RefundQuery(f);
                case "downloadbill": return Book.Bill(f);
                default: return OrderBook.Refused("no such service: " + name);
            }
        }

        static JObject TryParse(string body)
        {
            try { return JObject.Parse(body); }
            catch (Exception) { return null; }
        }
        #endregion

        #region V2 API (port 18917)
        JObject V2(string name, string body)
        {
            JObject req = TryParse(body);
            if (req == null) return OrderBook.Refused("请求格式错误");
            Fields f = Fields.From(req);
            if (f["req_rsa_index"] != GatewayCrypto.KeyIndex) return OrderBook.Refused("req_rsa_index错误");
            string k, v, r, b;
            try
            {
                JObject rsa = JObject.Parse(GatewayCrypto.RsaDecrypt(_key, f["req_rsa_data"]));
                k = (string)rsa["k"]; v = (string)rsa["v"]; r = (string)rsa["r"];
            }
            catch (Exception) { return OrderBook.Refused("req_rsa_data解密失败"); }
            try
            {
                b = (string)JObject.Parse(GatewayCrypto.AesDecrypt(f["req_aes_data"], k, v))["random_str_b"];
            }
            catch (Exception) { return OrderBook.Refused("req_aes_data解密失败"); }

            JObject a;
            switch (name)
            {
                case "V2MicroPay": a = Book.Pay(f, "MICROPAY", false); break;
                case "V2OrderQuery":
                case "V2FacePayQuery": a = Book.Query(f); break;
                case "V2Refund": a = Book.RefundOrder(f); break;
                case "V2GetMchId": a = OrderBook.MerchantIds(f); break;
                case "V2FaceAuth": a = OrderBook.FaceAuth(f); break;
                case "V2FacePay": a = Book.Pay(f, "FACEPAY", true); break;
                default: a = OrderBook.Refused("no such service: " + name); break;
            }
            JObject inner = new JObject { ["return_code"] = a["return_code"] };
            if (a["result_code"] != null) inner["result_code"] = a["result_code"];
            inner["random_str_a"] = r;
            inner["random_str_b"] = b;
            a["rsp_aes_data"] = GatewayCrypto.AesEncrypt(inner.ToString(Formatting.None), k, v);
            return a;
        }
        #endregion

        #region H5 agent endpoint (port 18917)
        string H5(string body)
        {
            Fields f = new Fields();
            List<string> names = new List<string>();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(body);
                foreach (XmlNode n in doc.DocumentElement.ChildNodes)
                {
                    if (n.NodeType != XmlNodeType.Element) continue;
                    f[n.Name] = n.InnerText;
                    names.Add(n.Name);
                }
            }
            catch (Exception)
            {
                return Xml(OrderBook.Refused("XML格式错误"), null);
            }
            string key;
            if (!Agents.TryGetValue(f["jalvino_agent_id"], out key)) return Xml(OrderBook.Refused("jalvino_agent_id不存在"), null);
            if (!string.Equals(Sign(f, names, key), f["sign"], StringComparison.OrdinalIgnoreCase))
                return Xml(OrderBook.Refused("签名错误"), key);
            JObject a;
            Order o = Book.Prepay(f, "MWEB", out a);
            // WeChat's H5 answer gives an mweb_url on WeChat's own servers. This one points at the
            // local /customer/pay page, which pays the order when it is opened. The URL is added
            // only when Prepay returned an order, so a refused prepay answers without it.
            if (o != null) a["mweb_url"] = "http://127.0.0.1:" + V2Port + "/customer/pay?pr=" + o.Token;
            return Xml(a, key);
        }

        /// <summary>WeChat v2 MD5 sign: sorted non-empty params except sign, k=v&amp;..., &amp;key=agent key.</summary>
        static string Sign(Fields f, IEnumerable<string> names, string key)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string n in names.Where(n => n != "sign" && f[n] != "").Distinct().OrderBy(n => n, StringComparer.Ordinal))
            {
                sb.Append(n).Append('=').Append(f[n]).Append('&');
            }
            sb.Append("key=").Append(key);
            return GatewayCrypto.Md5Upper(sb.ToString());
        }

        static string Xml(JObject a, string key)
        {
            a["nonce_str"] = Guid.NewGuid().ToString("N");
            Fields f = new Fields();
            List<string> names = new List<string>();
            foreach (var p in a.Properties())
            {
                f[p.Name] = p.Value.ToString();
                names.Add(p.Name);
            }
            if (key != null)
            {
                f["sign"] = Sign(f, names, key);
                names.Add("sign");
            }
            StringBuilder sb = new StringBuilder("<xml>");
            foreach (string n in names) sb.Append('<').Append(n).Append("><![CDATA[").Append(f[n]).Append("]]></").Append(n).Append('>');
            return sb.Append("</xml>").ToString();
        }
        #endregion
    }
}
