using Newtonsoft.Json;

namespace Microsoft.Common
{
    /// <summary>
    /// Deep copy of a data object (through its JSON form, keeping the runtime type).
    /// </summary>
    public static class Serial
    {
        public static object Copy(object _obj)
        {
            if (_obj == null)
                return null;
            return JsonConvert.DeserializeObject(JsonConvert.SerializeObject(_obj), _obj.GetType());
        }
    }
}
