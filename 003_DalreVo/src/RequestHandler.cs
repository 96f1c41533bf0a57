/*
 * Callers set every parameter, then call createSign, then parseXML. createSign signs the
 * parameters present at that moment and stores the result as a sign parameter, so any setParameter
 * made afterwards is not covered by the signature.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace DalreVo
{
    /// <summary>
    /// Builds a signed WeChat-style (v2) XML request: parameters sorted by name, the non-empty ones
    /// other than sign joined as k=v&amp;... with &amp;key=&lt;key&gt; appended, MD5 (UTF-8, upper-case hex)
    /// as sign.
    /// </summary>
    public class RequestHandler
    {
        readonly string key;
        /// <summary>
        /// Ordinal ordering sorts by character code, so upper-case names come before lower-case
        /// ones. Both the signed string and the XML use this order.
        /// </summary>
        readonly SortedDictionary<string, string> parameters = new SortedDictionary<string, string>(StringComparer.Ordinal);

        public RequestHandler(string key)
        {
            this.key = key;
        }

        public void setParameter(string name, string value)
        {
            // Null becomes "". That leaves the parameter out of the signature but still emits it
            // in the XML as an empty element.
            parameters[name] = value ?? "";
        }

        public void createSign()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> kv in parameters)
            {
                // Skipping an existing sign means a second createSign call gives the same hash.
                if (kv.Key != "sign" && kv.Value != "")
                {
                    sb.Append(kv.Key).Append('=').Append(kv.Value).Append('&');
                }
            }
            sb.Append("key=").Append(key);
            using (MD5 md5 = MD5.Create())
            {
                byte[] h = md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()));
                // BitConverter gives "AB-CD-..." form, and removing the dashes leaves 32
                // upper-case hex characters.
                setParameter("sign", BitConverter.ToString(h).Replace("-", ""));
            }
        }

        public string parseXML()
        {
            StringBuilder sb = new StringBuilder("<xml>");
            foreach (KeyValuePair<string, string> kv in parameters)
            {
                // Values go inside CDATA with no escaping, and element names are the raw parameter
                // names.
                sb.Append('<').Append(kv.Key).Append("><![CDATA[").Append(kv.Value).Append("]]></").Append(kv.Key).Append('>');
            }
            return sb.Append("</xml>").ToString();
        }
    }
}
