// The aggregated pay plug-in's (005_GalriNex) service: /zalreno/v2tradepay, v2tradeQuery and
// v2traderefund (JSON with the V2 envelope req_rsa_data + req_aes_data; the pay answer carries
// rsp_aes_data), traderefundQuery and AlipayV2precreate (plain JSON on server_ip) and OrderNoMap.
// Amounts are yuan strings; the order book and the payment-code rules are the WeChat ones, the code's
// shape checked by its pay way (WX 10-15, ALI 25-30, UNIONPAY 62).
using System;
using System.Collections.Generic;
using Formatting = Newtonsoft.Json.Formatting;
using Newtonsoft.Json.Linq;

namespace PayGateway
{
    public partial class Gateway
    {
        /// <summary>What OrderNoMap tells the till the customer's phone shows: none, trade_no or out_trade_no.</summary>
        public string PhoneOrderNoMap = "trade_no";

        static readonly Dictionary<string, string> ZalrenoCodes = new Dictionary<string, string>
        {
            { "WX", "^1[0-5][0-9]{16}$" }, { "ALI", "^(2[5-9]|30)[0-9]{14,22}$" }, { "UNIONPAY", "^62[0-9]{17}$" }
        };

        JObject Zalreno(string name, string body)
        {
            JObject req = TryParse(body);
            if (req == null) return new JObject { ["code"] = "FAIL", ["msg"] = "请求格式错误" };
            Fields f = Fields.From(req);
            if (name == "OrderNoMap")
            {
                return new JObject { ["server_now"] = DateTime.UtcNow.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss"), ["phone_orderno_map"] = PhoneOrderNoMap };
            }
            // The fields the order book reads: amounts in fen, the merchant, the refund number.
            f["mch_id"] = f["evmetor_pay_id"];
            f["total_fee"] = Fen(f["total_amount"]).ToString();
            f["refund_fee"] = Fen(f["refund_amount"] != "" ? f["refund_amount"] : f["total_amount"]).ToString();
            f["out_refund_no"] = f["out_request_no"];
            f["transaction_id"] = f["trade_no"];
            string way = ZalrenoCodes.ContainsKey(f["pay_way"]) ? f["pay_way"] : "WX";
            switch (name)
            {
                case "traderefundQuery":
                    {
                        JObject a = Book.RefundQuery(f);
                        JObject z = ZalrenoAnswer(a, f);
                        if (a["org_xml_wx"] != null) z["org_xml"] = a["org_xml_wx"];
                        z["evmetor_pay_channel"] = "SWIFTPASS";
                        return z;
                    }
                case "AlipayV2precreate":
                    {
                        JObject a;
                        Order o = Book.Prepay(f, way, out a);
                        JObject z = ZalrenoAnswer(a, f);
                        if (o != null) z["qr_code"] = "http://127.0.0.1:" + V2Port + "/customer/pay?pr=" + o.Token;
                        return z;
                    }
            }
            string k, v, r, b;
            try
            {
                JObject rsa = JObject.Parse(GatewayCrypto.RsaDecrypt(_key, f["req_rsa_data"]));
                k = (string)rsa["k"]; v = (string)rsa["v"]; r = (string)rsa["r"];
                b = (string)JObject.Parse(GatewayCrypto.AesDecrypt(f["req_aes_data"], k, v))["random_str_b"];
            }
            catch (Exception)
            {
                return new JObject { ["code"] = "FAIL", ["msg"] = "请求解密失败" };
            }
            if (f["req_rsa_index"] != GatewayCrypto.KeyIndex) return new JObject { ["code"] = "FAIL", ["msg"] = "req_rsa_index错误" };
            switch (name)
            {
                case "v2tradepay":
                    {
                        JObject z = ZalrenoAnswer(Book.Pay(f, way, false, ZalrenoCodes[way]), f);
                        JObject inner = new JObject { ["code"] = z["code"], ["random_str_a"] = r, ["random_str_b"] = b };
                        z["rsp_aes_data"] = GatewayCrypto.AesEncrypt(inner.ToString(Formatting.None), k, v);
                        return z;
                    }
                case "v2tradeQuery":
                    {
                        JObject a = Book.Query(f);
                        JObject z = ZalrenoAnswer(a, f);
                        string state = (string)a["trade_state"];
                        Order o = Book.Find((string)a["out_trade_no"]);
                        // A fully refunded order is closed, as on the Alipay side.
                        if (state != null) z["trade_status"] = o.IsPaid ? "TRADE_SUCCESS"
                            : state == "SUCCESS" || state == "REFUND" || state == "CLOSED" ? "TRADE_CLOSED" : state == "USERPAYING" ? "WAIT_BUYER_PAY" : state;
                        return z;
                    }
                case "v2traderefund":
                    {
                        f["total_fee"] = ""; // total_amount of a refund is the amount refunded
                        JObject z = ZalrenoAnswer(Book.RefundOrder(f), f);
                        // A merchant on the SwiftPass channel (its key given): the channel takes the refund
                        // but answers SYSTEMERROR; traderefundQuery tells the outcome.
                        if (f["SwfitpassKey"] != "" && (string)z["code"] == "SUCCESS")
                        {
                            z["code"] = "FAIL";
                            z["msg"] = "SYSTEMERROR";
                        }
                        if (f["SwfitpassKey"] != "") z["evmetor_pay_channel"] = "SWIFTPASS";
                        return z;
                    }
                default: return new JObject { ["code"] = "FAIL", ["msg"] = "no such service: " + name };
            }
        }

        static int Fen(string yuan)
        {
            decimal d;
            return decimal.TryParse(yuan, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out d) ? (int)Math.Round(Math.Abs(d) * 100) : 0;
        }

        /// <summary>The order book's answer as 005 reads it: code (SUCCESS, WAIT_BUYER_PAY, FAIL, ...), msg, the order.</summary>
        JObject ZalrenoAnswer(JObject a, Fields f)
        {
            JObject z = new JObject();
            string err = (string)a["err_code"];
            if ((string)a["return_code"] != "SUCCESS")
            {
                z["code"] = "FAIL";
                z["msg"] = a["return_msg"];
                return z;
            }
            z["code"] = err == null ? "SUCCESS" : err == "USERPAYING" ? "WAIT_BUYER_PAY" : err == "SYSTEMERROR" ? "SYSTEMERROR" : "FAIL";
            z["msg"] = err == null ? "OK" : err == "INVALID_REQUEST" ? "REFUND_FEE_INVALID " + a["err_code_des"] : (string)a["err_code_des"];
            if (err == "AUTH_CODE_INVALID") z["evmetor_create_order_fail"] = "1";
            Order o = Book.Find((string)a["out_trade_no"] ?? f["out_trade_no"]);
            if (o == null) return z;
            z["out_trade_no"] = o.OutTradeNo;
            z["trade_no"] = o.TransactionId;
            z["pay_way"] = o.TradeType;
            z["total_amount"] = (o.TotalFee / 100m).ToString("0.00");
            if (o.TimeEnd != null) z["trade_time"] = DateTime.ParseExact(o.TimeEnd, "yyyyMMddHHmmss", null).ToString("yyyy-MM-dd HH:mm:ss");
            if (o.TradeType == "WX") z["openid"] = "o" + GatewayCrypto.Md5Upper(o.AuthCode ?? "").Substring(0, 16);
            if (o.TradeType == "ALI") z["buyer_user_id"] = "2088" + GatewayCrypto.Md5Upper(o.AuthCode ?? "").Substring(0, 12);
            if (a["out_refund_no"] != null) z["out_request_no"] = a["out_refund_no"];
            return z;
        }
    }
}
