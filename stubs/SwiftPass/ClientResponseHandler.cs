// Stand-in for the SwiftPass merchant SDK's response handler (swiftpass.utils), outside code that
// 005's refund-status query uses: the members it calls, reading the channel's XML reply.
using System.Collections;
using System.Xml;

namespace swiftpass.utils
{
    public class ClientResponseHandler
    {
        private Hashtable parameters = new Hashtable();

        /// <summary>Reads &lt;xml&gt;&lt;name&gt;value&lt;/name&gt;...&lt;/xml&gt; into name → value.</summary>
        public void setContent(string content)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(content);
            parameters.Clear();
            foreach (XmlNode n in doc.DocumentElement.ChildNodes)
            {
                if (n.NodeType == XmlNodeType.Element) parameters[n.Name] = n.InnerText;
            }
        }

        public Hashtable getAllParameters()
        {
            return parameters;
        }
    }
}
