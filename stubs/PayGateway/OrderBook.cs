// Stand-in for the payment back end behind the plug-ins' servers: one order book that both the
// legacy service and the V2/H5 API use. Outcomes follow from the input (payment code, amounts,
// order state), never canned; the rules are in the README (PayGateway) and on Pay below.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace PayGateway
{
    /// <summary>
    /// Keeps an in-memory order book for barcode, face, NATIVE and MWEB payments, with refunds,
    /// reversal, closing, queries and a daily CSV bill; most operations take a Fields map read from
    /// the request and answer a JObject built from Ok, Err or Refused. Each order is indexed by
    /// out_trade_no and transaction_id, prepaid orders also by token, and refunded orders by each
    /// out_refund_no. The methods that read or change orders run under a lock on the book. Outcomes
    /// here follow from the request alone, not from any customer's account or balance.
    /// </summary>
    public class Refund
    {
        public string OutRefundNo;
        public string RefundId;
        public int Fee;
        public DateTime Time;
    }

    public class Order
    {
        public string OutTradeNo;
        public string TransactionId;
        public int TotalFee;
        /// <summary>SUCCESS, USERPAYING, NOTPAY, CLOSED, REVOKED, PAYERROR, REFUND.</summary>
        public string State;
        public string TradeType;
        public string AuthCode;
        public string AppId, MchId, SubMchId, DeviceInfo, Body;
        public DateTime Created;
        public string TimeEnd;
        /// <summary>While USERPAYING: queries still to answer USERPAYING; -1 = until reversed or closed.</summary>
        public int PendingQueries;
        /// <summary>NATIVE / MWEB: the token in code_url / mweb_url that the customer pays.</summary>
        public string Token;
        public List<Refund> Refunds = new List<Refund>();
        public int Refunded { get { return Refunds.Sum(r => r.Fee); } }
        /// <summary>Paid, and not all of it refunded.</summary>
        public bool IsPaid { get { return (State == "SUCCESS" || State == "REFUND") && Refunded < TotalFee; } }
    }

    /// <summary>The request fields an operation reads (clear JSON, decrypted request_data or H5 XML).</summary>
    public class Fields
    {
        readonly Dictionary<string, string> _v = new Dictionary<string, string>();
        public string this[string name]
        {
            get { string s; return _v.TryGetValue(name, out s) && s != null ? s.Trim() : ""; }
            set { _v[name] = value; }
        }
        public int Int(string name)
        {
            int i;
            return int.TryParse(this[name], NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : 0;
        }
        public static Fields From(JObject o)
        {
            Fields f = new Fields();
            foreach (var p in o.Properties())
            {
                if (p.Value.Type != JTokenType.Null && p.Value.Type != JTokenType.Array && p.Value.Type != JTokenType.Object)
                    f[p.Name] = p.Value.ToString();
            }
            return f;
        }
    }

    public partial class OrderBook
    {
        readonly Dictionary<string, Order> _orders = new Dictionary<string, Order>();
        readonly Dictionary<string, Order> _byTransaction = new Dictionary<string, Order>();
        readonly Dictionary<string, Order> _byToken = new Dictionary<string, Order>();
        readonly Dictionary<string, Order> _byRefundNo = new Dictionary<string, Order>();
        int _seq;

        public static JObject Ok()
        {
            return new JObject { ["return_code"] = "SUCCESS", ["return_msg"] = "OK", ["result_code"] = "SUCCESS" };
        }

        public static JObject Err(string code, string des)
        {
            return new JObject { ["return_code"] = "SUCCESS", ["return_msg"] = "OK", ["result_code"] = "FAIL", ["err_code"] = code, ["err_code_des"] = des };
        }

        public static JObject Refused(string msg)
        {
            return new JObject { ["return_code"] = "FAIL", ["return_msg"] = msg };
        }

        static string Now14() { return DateTime.Now.ToString("yyyyMMddHHmmss"); }

        string NextId(string prefix)
        {
            return prefix + Now14() + (++_seq).ToString("D6");
        }

        /// <summary>The merchant checks every order call makes; null when the ids are acceptable.</summary>
        public static JObject CheckMerchant(Fields f)
        {
            string sub = f["sub_mch_id"];
            if (sub != "" && !sub.All(char.IsDigit)) return Refused("sub_mch_id参数格式错误");
            if (sub == "" && f["mch_id"] == "") return Refused("商户号mch_id或sub_mch_id不存在");
            return null;
        }

        public Order Find(string outTradeNo)
        {
            lock (this)
            {
                Order o;
                return outTradeNo != null && _orders.TryGetValue(outTradeNo, out o) ? o : null;
            }
        }

        Order Lookup(Fields f)
        {
            Order o;
            // The platform's own number goes first when both are given.
            if (f["transaction_id"] != "") return _byTransaction.TryGetValue(f["transaction_id"], out o) ? o : null;
            if (f["out_trade_no"] != "") return _orders.TryGetValue(f["out_trade_no"], out o) ? o : null;
            return null;
        }

        Order NewOrder(Fields f, string tradeType)
        {
            Order o = new Order
            {
                OutTradeNo = f["out_trade_no"],
                TransactionId = NextId("4200"),
                TotalFee = f.Int("total_fee"),
                TradeType = tradeType,
                AuthCode = f["auth_code"],
                AppId = f["appid"],
                MchId = f["mch_id"],
                SubMchId = f["sub_mch_id"],
                DeviceInfo = f["device_info"],
                Body = f["body"],
                Created = DateTime.Now,
            };
            _orders[o.OutTradeNo] = o;
            _byTransaction[o.TransactionId] = o;
            return o;
        }

        static JObject OrderAnswer(JObject a, Order o)
        {
            a["out_trade_no"] = o.OutTradeNo;
            a["transaction_id"] = o.TransactionId;
            a["total_fee"] = o.TotalFee.ToString();
            a["trade_type"] = o.TradeType;
            if (o.AppId != "") a["appid"] = o.AppId;
            if (o.MchId != "") a["mch_id"] = o.MchId;
            if (o.SubMchId != "") a["sub_mch_id"] = o.SubMchId;
            if (o.TimeEnd != null) a["time_end"] = o.TimeEnd;
            return a;
        }

        /// <summary>What an existing order says to a new pay request with its number, or null to go on.</summary>
        static JObject Existing(Order o)
        {
            switch (o.State)
            {
                case "SUCCESS":
                case "REFUND": return Err("ORDERPAID", "该订单已支付");
                case "REVOKED": return Err("ORDERREVERSED", "当前订单已经被撤销");
                case "CLOSED": return Err("ORDERCLOSED", "当前订单已关闭");
                case "USERPAYING": return OrderAnswer(Err("USERPAYING", "需要用户输入支付密码"), o);
                default: return null;
            }
        }

        /// <summary>
        /// Barcode (and face) payment. The payment code decides: 18 digits starting 10..15; its 3rd
        /// digit 0-4 pays at once, 5 SYSTEMERROR then USERPAYING for N queries (N = 4th digit),
        /// 6 NOTENOUGH, 7 AUTHCODEEXPIRE, 8 USERPAYING until reversed/closed, 9 USERPAYING for N
        /// queries and then SUCCESS. An empty code is allowed only when allowNoCode (face pay).
        /// </summary>
        public JObject Pay(Fields f, string tradeType, bool allowNoCode, string codePattern = "^1[0-5][0-9]{16}$")
        {
            lock (this)
            {
                JObject bad = CheckMerchant(f);
                if (bad != null) return bad;
                if (f["out_trade_no"] == "") return Err("PARAM_ERROR", "out_trade_no不能为空");
                if (f.Int("total_fee") <= 0) return Err("PARAM_ERROR", "total_fee金额不正确");
                string code = f["auth_code"];
                if (!(allowNoCode && code == "") && !Regex.IsMatch(code, codePattern))
                    return Err("AUTH_CODE_INVALID", "付款码无效，请重新扫码");
                Order o = Lookup(f);
                if (o != null)
                {
                    JObject said = Existing(o);
                    if (said != null) return said;
                    if (o.TotalFee != f.Int("total_fee")) return Err("OUT_TRADE_NO_USED", "商户订单号重复");
                }
                // The outcome comes from the payment code's third digit and the pending-query
                // count from its fourth. For example, 135300000000000000 gives rule 5 with n 3, so
                // SYSTEMERROR now, three queries answering USERPAYING, and SUCCESS on the fourth.
                // The real payment service decides from the customer's account and gives no
                // meaning to these digits.
                char rule = code == "" ? '0' : code[2];
                int n = code == "" ? 0 : code[3] - '0';
                if (rule == '7') return Err("AUTHCODEEXPIRE", "二维码已过期，请用户在微信上刷新后再试");
                if (o == null) o = NewOrder(f, tradeType);
                else o.AuthCode = code;
                switch (rule)
                {
                    case '5':
                        o.State = "USERPAYING"; o.PendingQueries = n;
                        return OrderAnswer(Err("SYSTEMERROR", "系统超时"), o);
                    case '6':
                        o.State = "PAYERROR";
                        return OrderAnswer(Err("NOTENOUGH", "用户余额不足"), o);
                    case '8':
                        o.State = "USERPAYING"; o.PendingQueries = -1;
                        return OrderAnswer(Err("USERPAYING", "需要用户输入支付密码"), o);
                    case '9':
                        o.State = "USERPAYING"; o.PendingQueries = n;
                        return OrderAnswer(Err("USERPAYING", "需要用户输入支付密码"), o);
                    default:
                        Paid(o);
                        return OrderAnswer(Ok(), o);
                }
            }
        }

        static void Paid(Order o)
        {
            o.State = "SUCCESS";
            o.TimeEnd = Now14();
        }

        /// <summary>NATIVE (unifiedorder) and MWEB (H5): an unpaid order the customer pays by its token.</summary>
        public Order Prepay(Fields f, string tradeType, out JObject answer)
        {
            lock (this)
            {
                JObject bad = CheckMerchant(f);
                answer = bad ?? (f["out_trade_no"] == "" ? Err("PARAM_ERROR", "out_trade_no不能为空")
                    : f.Int("total_fee") <= 0 ? Err("PARAM_ERROR", "total_fee金额不正确") : null);
                if (answer != null) return null;
                Order o = Lookup(f);
                if (o != null)
                {
                    answer = Existing(o);
                    if (answer == null && (o.Token == null || o.TotalFee != f.Int("total_fee")))
                        answer = Err("OUT_TRADE_NO_USED", "商户订单号重复");
                    if (answer != null) return null;
                    answer = OrderAnswer(Ok(), o);
                    answer["prepay_id"] = "wx" + o.Token;
                    return o;
                }
                o = NewOrder(f, tradeType);
                o.State = "NOTPAY";
                o.Token = Guid.NewGuid().ToString("N");
                _byToken[o.Token] = o;
                answer = OrderAnswer(Ok(), o);
                answer["prepay_id"] = "wx" + o.Token;
                return o;
            }
        }

        /// <summary>The customer pays a NATIVE/MWEB order: by its token, or a code_url / mweb_url holding it.</summary>
        public string CustomerPay(string tokenOrUrl)
        {
            lock (this)
            {
                string token = tokenOrUrl ?? "";
                int at = token.IndexOf("pr=");
                if (at >= 0) token = token.Substring(at + 3).Split('&')[0];
                Order o;
                if (!_byToken.TryGetValue(token, out o)) return "FAIL ORDERNOTEXIST";
                if (o.State != "NOTPAY") return "FAIL " + o.State;
                Paid(o);
                return "SUCCESS " + o.OutTradeNo + " " + o.TransactionId;
            }
        }

        public JObject Query(Fields f)
        {
            lock (this)
            {
                JObject bad = CheckMerchant(f);
                if (bad != null) return bad;
                Order o = Lookup(f);
                if (o == null) return Err("ORDERNOTEXIST", "此交易订单号不存在");
                if (o.State == "USERPAYING" && o.PendingQueries >= 0)
                {
                    if (o.PendingQueries == 0) Paid(o);
                    else o.PendingQueries--;
                }
                JObject a = OrderAnswer(Ok(), o);
                a["trade_state"] = o.State;
                return a;
            }
        }

        public JObject Reverse(Fields f)
        {
            lock (this)
            {
                JObject bad = CheckMerchant(f);
                if (bad != null) return bad;
                Order o = Lookup(f);
                if (o == null) return Err("ORDERNOTEXIST", "此交易订单号不存在");
                JObject a;
                if (o.State == "CLOSED" || o.Refunds.Count > 0)
                    a = Err("TRADE_STATE_ERROR", "订单状态错误，不能撤销");
                else
                {
                    o.State = "REVOKED";
                    a = Ok();
                }
                a["recall"] = "N";
                return OrderAnswer(a, o);
            }
        }

        public JObject Close(Fields f)
        {
            lock (this)
            {
                JObject bad = CheckMerchant(f);
                if (bad != null) return bad;
                Order o = Lookup(f);
                if (o == null) return Err("ORDERNOTEXIST", "此交易订单号不存在");
                if (o.State == "SUCCESS" || o.State == "REFUND") return Err("ORDERPAID", "订单已支付，不能发起关单");
                if (o.State == "REVOKED") return Err("ORDERREVERSED", "订单已撤销");
                o.State = "CLOSED";
                return OrderAnswer(Ok(), o);
            }
        }

        /// <summary>
        /// Refunds are cumulative and never exceed the total; an out_refund_no seen before with the
        /// same fee answers the same refund again, with another fee it is refused.
        /// </summary>
        public JObject RefundOrder(Fields f)
        {
            lock (this)
            {
                JObject bad = CheckMerchant(f);
                if (bad != null) return bad;
                Order o = Lookup(f);
                if (o == null) return Err("ORDERNOTEXIST", "此交易订单号不存在");
                string no = f["out_refund_no"];
                int fee = f.Int("refund_fee");
                if (no == "") return Err("PARAM_ERROR", "out_refund_no不能为空");
                if (fee <= 0) return Err("PARAM_ERROR", "refund_fee金额不正确");
                if (f.Int("total_fee") > 0 && f.Int("total_fee") != o.TotalFee)
                    return Err("PARAM_ERROR", "订单金额与原订单不一致");
                Order owner;
                if (_byRefundNo.TryGetValue(no, out owner))
                {
                    Refund same = owner.Refunds.First(r => r.OutRefundNo == no);
                    if (owner != o || same.Fee != fee)
                        return Err("PARAM_ERROR", "订单金额或退款金额与之前请求不一致，请核实后再试");
                    return RefundAnswer(o, same);
                }
                if (o.State != "SUCCESS" && o.State != "REFUND") return Err("TRADE_STATE_ERROR", "订单状态错误，不能退款");
                if (o.Refunded + fee > o.TotalFee) return Err("INVALID_REQUEST", "累计退款金额大于支付金额");
                Refund rf = new Refund { OutRefundNo = no, RefundId = NextId("5030"), Fee = fee, Time = DateTime.Now };
                o.Refunds.Add(rf);
                o.State = "REFUND";
                _byRefundNo[no] = o;
                return RefundAnswer(o, rf);
            }
        }

        static JObject RefundAnswer(Order o, Refund r)
        {
            JObject a = OrderAnswer(Ok(), o);
            a["out_refund_no"] = r.OutRefundNo;
            a["refund_id"] = r.RefundId;
            a["refund_fee"] = r.Fee.ToString();
            return a;
        }

        public JObject RefundQuery(Fields f)
        {
            lock (this)
            {
                JObject bad = CheckMerchant(f);
                if (bad != null) return bad;
                Order o = Lookup(f);
                if (o == null && f["out_refund_no"] != "") _byRefundNo.TryGetValue(f["out_refund_no"], out o);
                if (o == null) return Err("ORDERNOTEXIST", "此交易订单号不存在");
                if (o.Refunds.Count == 0) return Err("REFUNDNOTEXIST", "退款订单查询失败");
                StringBuilder x = new StringBuilder("<xml>");
                x.Append("<out_trade_no>" + o.OutTradeNo + "</out_trade_no><transaction_id>" + o.TransactionId + "</transaction_id>");
                x.Append("<total_fee>" + o.TotalFee + "</total_fee><refund_count>" + o.Refunds.Count + "</refund_count>");
                for (int i = 0; i < o.Refunds.Count; i++)
                {
                    Refund r = o.Refunds[i];
                    x.AppendFormat("<out_refund_no_{0}>{1}</out_refund_no_{0}><refund_id_{0}>{2}</refund_id_{0}><refund_fee_{0}>{3}</refund_fee_{0}><refund_status_{0}>SUCCESS</refund_status_{0}>",
                        i, r.OutRefundNo, r.RefundId, r.Fee);
                }
                x.Append("</xml>");
                JObject a = OrderAnswer(Ok(), o);
                a["refund_count"] = o.Refunds.Count;
                a["org_xml_wx"] = x.ToString();
                return a;
            }
        }

        /// <summary>The day's bill (bill_date yyyyMMdd, by the orders' creation date) of the caller's merchant.</summary>
        public JObject Bill(Fields f)
        {
            lock (this)
            {
                JObject bad = CheckMerchant(f);
                if (bad != null) return bad;
                DateTime day;
                if (!DateTime.TryParseExact(f["bill_date"], "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out day))
                    return Refused("invalid bill_date");
                string sub = f["sub_mch_id"], mch = f["mch_id"];
                List<Order> list = _orders.Values
                    .Where(o => o.Created.Date == day && (sub != "" ? o.SubMchId == sub : o.MchId == mch))
                    .OrderBy(o => o.Created).ToList();
                if (list.Count == 0) return Refused("No Bill Exist");
                StringBuilder csv = new StringBuilder("交易时间,公众账号ID,商户号,子商户号,设备号,微信订单号,商户订单号,交易类型,交易状态,总金额,退款金额,商品名称\r\n");
                int paid = 0, refunded = 0;
                foreach (Order o in list)
                {
                    bool counts = o.State == "SUCCESS" || o.State == "REFUND";
                    if (counts) paid += o.TotalFee;
                    refunded += o.Refunded;
                    csv.Append(string.Join(",", new[] { o.Created.ToString("yyyy-MM-dd HH:mm:ss"), o.AppId, o.MchId, o.SubMchId,
                        o.DeviceInfo, o.TransactionId, o.OutTradeNo, o.TradeType, o.State, Yuan(o.TotalFee), Yuan(o.Refunded),
                        (o.Body ?? "").Replace(",", " ") }.Select(s => "`" + s))).Append("\r\n");
                }
                csv.Append("总交易单数,应结订单总金额,退款总金额\r\n");
                csv.Append("`" + list.Count + ",`" + Yuan(paid) + ",`" + Yuan(refunded) + "\r\n");
                JObject a = Ok();
                a["downloadbill_rst"] = csv.ToString();
                return a;
            }
        }

        static string Yuan(int fen) { return (fen / 100m).ToString("0.00", CultureInfo.InvariantCulture); }

        /// <summary>Merchant ids a caller's dongle id (and branch) maps to: stable for the same input.</summary>
        public static JObject MerchantIds(Fields f)
        {
            if (f["softdog_id"] == "") return Refused("softdog_id不能为空");
            JObject a = Ok();
            a["appid"] = "wx" + Hash("appid|" + f["softdog_id"]).Substring(0, 16).ToLowerInvariant();
            a["mch_id"] = "19" + Digits("mch|" + f["softdog_id"], 8);
            a["sub_mch_id"] = "16" + Digits("sub|" + f["softdog_id"] + "|" + f["branch_no"], 8);
            return a;
        }

        /// <summary>Face-pay SDK authorisation for the caller's merchant, valid for an hour.</summary>
        public static JObject FaceAuth(Fields f)
        {
            JObject a = MerchantIds(f);
            if (a["return_code"].ToString() != "SUCCESS") return a;
            a["authinfo"] = "FA" + Hash(f["softdog_id"] + "|" + f["branch_no"] + "|" + f["nonce_str"] + "|" + DateTime.Now.Ticks);
            a["expires_in"] = "3600";
            return a;
        }

        static string Hash(string s) { return GatewayCrypto.Md5Upper(s); }

        static string Digits(string seed, int n)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] h = md5.ComputeHash(Encoding.UTF8.GetBytes(seed));
                return new string(h.Take(n).Select(b => (char)('0' + b % 10)).ToArray());
            }
        }
    }
}
