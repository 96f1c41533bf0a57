using System.Collections;

namespace Microsoft.Common.Extensoin
{
    public static class ObjectExtension
    {
        /// <summary>
        /// Number of items of a collection or sequence; 0 for null, 1 for any other object.
        /// </summary>
        public static int GetCount(this object _obj)
        {
            if (_obj == null)
                return 0;
            ICollection collection = _obj as ICollection;
            if (collection != null)
                return collection.Count;
            IEnumerable items = _obj as IEnumerable;
            if (items == null || _obj is string)
                return 1;
            int count = 0;
            foreach (object item in items)
                count++;
            return count;
        }
    }
}
