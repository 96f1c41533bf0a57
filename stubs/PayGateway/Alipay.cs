// The Alipay plug-in's (006_ObneNex) servers: the V2 API's /api/V2TradePay, v2tradeQuery and v2traderefund
// (V2 envelope req_rsa_data + req_aes_data; the pay answer carries rsp_aes_data) and the PayServer on
// server_ip, port 18911 (ListenPayServer): /PayServer/AlipayV2pay, AlipayV2precreate, AlipayV2cancel,
// AlipayV2billurl, AlipayV2close, AlipayV2refund and nettest, request_data RSA-encrypted by LibBarcodePay
// (app_id[sp]store_id[sp]total_amount[sp]trade_no[sp]key[sp]key[sp]auth_code). Amounts are yuan; the order
// book and the payment-code rules are the WeChat ones, the code's shape Alipay's (25-30).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using Formatting = Newtonsoft.Json.Formatting;
using Newtonsoft.Json.Linq;

namespace PayGateway
{
    public partial class Gateway
    {
        public const int DefaultPayServerPort = 18911;
        public const string AlipayCodePattern = "^(2[5-9]|30)[0-9]{16}$";

        static readonly Dictionary<string, string> AlipaySubCodes = new Dictionary<string, string>
        {
            { "ORDERNOTEXIST", "ACQ.TRADE_NOT_EXIST" }, { "ORDERPAID", "ACQ.TRADE_HAS_SUCCESS" }, { "ORDERCLOSED", "ACQ.TRADE_HAS_CLOSE" },
            { "ORDERREVERSED", "ACQ.TRADE_HAS_CLOSE" }, { "AUTH_CODE_INVALID", "ACQ.PAYMENT_AUTH_CODE_INVALID" },
            { "AUTHCODEEXPIRE", "ACQ.PAYMENT_AUTH_CODE_INVALID" }, { "NOTENOUGH", "ACQ.BUYER_BALANCE_NOT_ENOUGH" },
            { "INVALID_REQUEST", "ACQ.REFUND_AMT_NOT_EQUAL_TOTAL" }, { "TRADE_STATE_ERROR", "ACQ.TRADE_STATUS_ERROR" },
            { "PARAM_ERROR", "ACQ.INVALID_PARAMETER" }, { "OUT_TRADE_NO_USED", "ACQ.CONTEXT_INCONSISTENT" }
        };

        int _payServerPort;
        readonly Dictionary<string, byte[]> _bills = new Dictionary<string, byte[]>();

        /// <summary>Opens the PayServer's port (18911) on the loopback addresses as well.</summary>
        public void ListenPayServer(int port)
        {
            _payServerPort = port;
            Listen(IPAddress.Loopback, port, true, true);
            Listen(IPAddress.IPv6Loopback, port, true, false);
        }

        string Alipay(string method, string path, string body, ref string type)
        {
            if (method == "GET" && path.StartsWith("/PayServer/bill/"))
            {
                byte[] zip;
                lock (_bills) _bills.TryGetValue(path.Substring(16), out zip);
                type = "application/zip";
                return Encoding.GetEncoding(28591).GetString(zip ?? new byte[0]);
            }
            if (path == "/PayServer/nettest") return Json(new JObject { ["code"] = "10000", ["msg"] = "Success" });
            string name = path.Substring(path.LastIndexOf('/') + 1);
            JObject req = TryParse(body);
            if (req == null) return Json(AliWrap(name, AliRefused("请求格式错误")));
            Fields f = Fields.From(req);
            string k = null, v = null, r = null, b = null;
            try
            {
                if (path.StartsWith("/api/"))
                {
                    if (f["req_rsa_index"] != GatewayCrypto.KeyIndex) return Json(AliWrap(name, AliRefused("req_rsa_index错误")));
                    JObject rsa = JObject.Parse(GatewayCrypto.RsaDecrypt(_key, f["req_rsa_data"]));
                    k = (string)rsa["k"]; v = (string)rsa["v"]; r = (string)rsa["r"];
                    b = (string)JObject.Parse(GatewayCrypto.AesDecrypt(f["req_aes_data"], k, v))["random_str_b"];
                }
                else
                {
                    string[] p = GatewayCrypto.RsaDecrypt(_key, f["request_data"]).Split(new[] { "[sp]" }, StringSplitOptions.None);
                    string[] names = { "app_id", "store_id", "total_amount", "trade_no", "privite_key_str_p1", "alipay_publick_key_str_p1", "auth_code" };
                    for (int i = 0; i < names.Length && i < p.Length; i++) f[names[i]] = p[i];
                }
            }
            catch (Exception)
            {
                return Json(AliWrap(name, AliRefused("请求解密失败")));
            }
            // The fields the order book reads: the merchant, amounts in fen, the Alipay numbers.
            f["mch_id"] = f["app_id"];
            f["transaction_id"] = f["trade_no"];
            f["out_refund_no"] = f["out_request_no"];
            f["refund_fee"] = AliFen(f["total_amount"]).ToString();
            JObject z;
            switch (name.ToLowerInvariant())
            {
                case "v2tradepay":
                case "alipayv2pay":
                    f["total_fee"] = f["refund_fee"];
                    z = AliAnswer(Book.Pay(f, "ALIPAY", false, AlipayCodePattern), f);
                    if (k != null)
                    {
                        JObject inner = new JObject { ["code"] = z["code"], ["random_str_a"] = r, ["random_str_b"] = b };
                        return Json(new JObject { [AliName(name)] = z, ["rsp_aes_data"] = GatewayCrypto.AesEncrypt(inner.ToString(Formatting.None), k, v) });
                    }
                    break;
                case "v2tradequery":
                    {
                        JObject a = Book.Query(f);
                        z = AliAnswer(a, f);
                        Order o = Book.Find((string)z["out_trade_no"]);
                        string state = (string)a["trade_state"];
                        // Alipay's trade_status can also be TRADE_FINISHED, which this stub never
                        // gives. Here only three values come out, chosen from the order book's
                        // WeChat trade_state: USERPAYING or NOTPAY gives WAIT_BUYER_PAY, a paid
                        // order gives TRADE_SUCCESS, and any other state gives TRADE_CLOSED.
                        if (state != null) z["trade_status"] = state == "USERPAYING" || state == "NOTPAY" ? "WAIT_BUYER_PAY"
                            : o.IsPaid ? "TRADE_SUCCESS" : "TRADE_CLOSED";
                        break;
                    }
                case "v2traderefund":
                case "alipayv2refund": z = AliAnswer(Book.RefundOrder(f), f); break;
                case "alipayv2close": z = AliAnswer(Book.Close(f), f); break;
                case "alipayv2cancel":
                    {
                        Order o = Book.Find(f["out_trade_no"]);
                        string was = o == null ? null : o.State;
                        z = AliAnswer(Book.Reverse(f), f);
                        // retry_flag is fixed at N here, unlike Alipay's cancel, which can answer
                        // Y when the cancel should be sent again.
                        z["retry_flag"] = "N";
                        if ((string)z["code"] == "10000") z["action"] = was == "SUCCESS" ? "refund" : "close";
                        break;
                    }
                case "alipayv2precreate":
                    {
                        f["total_fee"] = f["refund_fee"];
                        JObject a;
                        Order o = Book.Prepay(f, "ALIPAY", out a);
                        z = AliAnswer(a, f);
                        // Alipay's precreate returns a qr_code on Alipay's own servers for the
                        // buyer to scan. This one points at the local /customer/pay page instead,
                        // and opening that page pays the order straight away.
                        if (o != null) z["qr_code"] = "http://127.0.0.1:" + V2Port + "/customer/pay?pr=" + o.Token;
                        break;
                    }
                case "alipayv2billurl":
                    {
                        DateTime day;
                        if (DateTime.TryParse(f["bill_date"], CultureInfo.InvariantCulture, DateTimeStyles.None, out day)) f["bill_date"] = day.ToString("yyyyMMdd");
                        JObject a = Book.Bill(f);
                        z = AliAnswer(a, f);
                        if ((string)z["code"] != "10000") break;
                        MemoryStream ms = new MemoryStream();
                        using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                        using (StreamWriter w = new StreamWriter(zip.CreateEntry(f["app_id"] + "_" + f["bill_date"] + ".csv").Open(), new UTF8Encoding(true)))
                        {
                            w.Write((string)a["downloadbill_rst"]);
                        }
                        string token = Guid.NewGuid().ToString("N");
                        lock (_bills) _bills[token] = ms.ToArray();
                        // The link points at this stub's own PayServer rather than at Alipay. The
                        // zip is kept in memory under a random token and never removed, so the
                        // link stays valid for as long as the Gateway object lives.
                        z["bill_download_url"] = "http://127.0.0.1:" + _payServerPort + "/PayServer/bill/" + token;
                        break;
                    }
                default: z = AliRefused("no such service: " + name); break;
            }
            return Json(AliWrap(name, z));
        }

        static int AliFen(string yuan)
        {
            decimal d;
            return decimal.TryParse(yuan, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? (int)Math.Round(Math.Abs(d) * 100) : 0;
        }

        static string AliName(string service)
        {
            string s = service.ToLowerInvariant().Replace("v2trade", "").Replace("alipayv2", "");
            return s == "billurl" ? "alipay_data_dataservice_bill_downloadurl_query_response" : "alipay_trade_" + s + "_response";
        }

        static JObject AliWrap(string service, JObject z) { return new JObject { [AliName(service)] = z }; }

        static JObject AliRefused(string msg)
        {
            return new JObject { ["code"] = "40002", ["msg"] = "Invalid Arguments", ["sub_code"] = "isv.invalid-arguments", ["sub_msg"] = msg };
        }

        /// <summary>The order book's answer as 006 reads it: code 10000 / 10003 (waiting) / 20000 / 40004 and the order.</summary>
        JObject AliAnswer(JObject a, Fields f)
        {
            if ((string)a["return_code"] != "SUCCESS") return AliRefused((string)a["return_msg"]);
            string err = (string)a["err_code"], sub;
            JObject z = err == null ? new JObject { ["code"] = "10000", ["msg"] = "Success" }
                : err == "USERPAYING" ? new JObject { ["code"] = "10003", ["msg"] = "等待用户付款" }
                : err == "SYSTEMERROR" ? new JObject { ["code"] = "20000", ["msg"] = "Service Currently Unavailable", ["sub_code"] = "ACQ.SYSTEM_ERROR" }
                : new JObject { ["code"] = "40004", ["msg"] = "Business Failed", ["sub_code"] = AlipaySubCodes.TryGetValue(err, out sub) ? sub : "ACQ." + err };
            if (err != null) z["sub_msg"] = a["err_code_des"];
            Order o = Book.Find((string)a["out_trade_no"] ?? f["out_trade_no"]);
            if (o == null) return z;
            z["out_trade_no"] = o.OutTradeNo;
            z["trade_no"] = o.TransactionId;
            z["total_amount"] = (o.TotalFee / 100m).ToString("0.00", CultureInfo.InvariantCulture);
            if (o.TimeEnd == null) return z;
            z["receipt_amount"] = z["buyer_pay_amount"] = z["total_amount"];
            z["gmt_payment"] = z["send_pay_date"] = DateTime.ParseExact(o.TimeEnd, "yyyyMMddHHmmss", null).ToString("yyyy-MM-dd HH:mm:ss");
            if (a["refund_fee"] != null) z["refund_fee"] = (int.Parse((string)a["refund_fee"]) / 100m).ToString("0.00", CultureInfo.InvariantCulture);
            return z;
        }
    }
}
