/*
 * The XmlRoot("xml") attribute lets XmlSerializer read an <xml> reply, matching child elements to
 * properties by name. Properties with no matching element stay null, or 0 for refund_count.
 */
using System.Xml.Serialization;

namespace DalreVo
{
    /// <summary>
    /// A server reply: JSON from the legacy service and the V2 API, &lt;xml&gt; from the H5 endpoint.
    /// </summary>
    [XmlRoot("xml")]
    public class WxPayReturnInfo
    {
        public string return_code { get; set; }
        public string return_msg { get; set; }
        public string result_code { get; set; }
        public string err_code { get; set; }
        public string err_code_des { get; set; }
        public string out_trade_no { get; set; }
        public string transaction_id { get; set; }
        public string total_fee { get; set; }
        public string time_end { get; set; }
        public string trade_state { get; set; }
        public string code_url { get; set; }
        public string mweb_url { get; set; }
        public string appid { get; set; }
        public string mch_id { get; set; }
        public string sub_mch_id { get; set; }
        public string authinfo { get; set; }
        public string expires_in { get; set; }
        public string refund_id { get; set; }
        /// <summary>
        /// The only int here. Under XmlSerializer, an element whose text is not a number makes
        /// deserialization throw instead of giving a null string.
        /// </summary>
        public int refund_count { get; set; }
        public string org_xml_wx { get; set; }
        public string recall { get; set; }
        public string rsp_aes_data { get; set; }
        public string downloadbill_rst { get; set; }
    }
}
