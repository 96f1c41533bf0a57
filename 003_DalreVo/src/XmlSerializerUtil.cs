/*
 * Converts between objects and XML text with XmlSerializer. Deserialize reads with DTDs prohibited
 * and no resolver, so no external entities are fetched, and turns every failure into default(T).
 * XmlSerializer writes UTF-8 without namespace declarations and returns the trimmed string.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace DalreVo
{
    public class XmlSerializerUtil
    {
        #region DeserializeUtf-8&GB 2312
        public static T Deserialize<T>(string xml)
        {
            // Leading whitespace is removed because XmlReader rejects anything placed before an
            // XML declaration.
            xml = xml.Trim();
            Type mType = typeof(T);
            try
            {
                using (StringReader sr = new StringReader(xml))
                {
                    XmlReaderSettings xrs = new XmlReaderSettings();
                    xrs.DtdProcessing = DtdProcessing.Prohibit;
                    xrs.XmlResolver = null;
                    using (XmlReader xr = XmlReader.Create(sr, xrs))
                    {
                        XmlSerializer xz = new XmlSerializer(mType);
                        return (T)xz.Deserialize(xr);
                    }
                }
            }
            catch (System.Exception)
            {
                // Malformed XML, a root element that does not match T, or a DTD all end here, so
                // callers get null for reference types and must check for it.
                return default(T);//失败得到的默认值
            }
        }
        #endregion DeserializeUtf-8&GB 2312


        #region XmlSerializer
        /// <summary>
        /// 把对象序列化成XML
        /// </summary>
        /// <param name="serialObject">对象</param>
        /// <returns>XML</returns>
        public static string XmlSerializer<T>(T serialObject)
        {
            XmlSerializer mySerializer = new XmlSerializer(typeof(T));
            //把对象序列化成为XML格式
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(memoryStream, new UTF8Encoding(false));
            XmlSerializerNamespaces nameSpace = new XmlSerializerNamespaces();  //Add an empty namespace and empty value
            // An empty prefix mapped to an empty namespace keeps the serializer from adding the
            // default xsi and xsd declarations to the root.
            nameSpace.Add(string.Empty, string.Empty);
            mySerializer.Serialize(writer, serialObject, nameSpace);
            // Closing flushes the writer's buffer into memoryStream; reading the bytes before this
            // could miss the end of the document.
            writer.Close();

            String xmlString = Encoding.UTF8.GetString(memoryStream.ToArray());
            // Trim removes leading and trailing whitespace; the writer's encoding emits no UTF-8
            // byte order mark.
            xmlString = xmlString.Trim();
            return xmlString;
        }
        #endregion
    }
}
