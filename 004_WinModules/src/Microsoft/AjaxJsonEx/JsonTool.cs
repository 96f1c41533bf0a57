using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.AjaxJsonEx
{
    /// <summary>
    /// JSON text of data objects, handing on to Newtonsoft.Json.
    /// </summary>
    public static class JsonTool
    {
        public static string Serialize(object _obj)
        {
            return JsonConvert.SerializeObject(_obj);
        }

        /// <summary>
        /// The object of _type read from the text; with _isThrow false a bad text gives default(T).
        /// </summary>
        public static T Deserialize<T>(string _json, Type _type, bool _isThrow)
        {
            try
            {
                return (T)JsonConvert.DeserializeObject(_json, _type ?? typeof(T));
            }
            catch (JsonException)
            {
                if (_isThrow)
                    throw;
                return default(T);
            }
        }
    }

    /// <summary>
    /// A parsed JSON text that can be read as an object of a given type.
    /// </summary>
    public class ScriptData
    {
        private readonly JToken m_token;

        public ScriptData(string _json)
        {
            m_token = string.IsNullOrEmpty(_json) ? null : JToken.Parse(_json);
        }

        public object GetObject(Type _type, bool _isThrow)
        {
            if (m_token == null)
                return null;
            try
            {
                return m_token.ToObject(_type);
            }
            catch (JsonException)
            {
                if (_isThrow)
                    throw;
                return null;
            }
        }
    }
}
