/*
 * Finds public instance properties by name, ignoring case, and converts values to the needed type
 * through ChangeType. GetProperty and GetValue read, SetProperty writes, and CreateList builds a
 * new object for each item of a sequence and copies matching properties into it. A missing,
 * unreadable or unwritable property is skipped without an error. A failed conversion throws,
 * except in GetProperty, which returns its default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Microsoft.Common
{
    /// <summary>
    /// Reflection helpers: read, write and map properties of objects by name.
    /// </summary>
    public static class Entity
    {
        /// <summary>
        /// A null object or an empty name gives null, which every caller treats as "no such
        /// property"; with IgnoreCase, "name" finds a property called Name.
        /// </summary>
        private static PropertyInfo FindProperty(object _obj, string _name)
        {
            if (_obj == null || string.IsNullOrEmpty(_name))
                return null;
            return _obj.GetType().GetProperty(_name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        /// <summary>
        /// The property's value converted to T, or the default when the object has no such
        /// property, the value is null or cannot be converted.
        /// </summary>
        public static T GetProperty<T>(object _obj, string _name, T _default)
        {
            PropertyInfo pi = FindProperty(_obj, _name);
            if (pi == null || !pi.CanRead)
                return _default;
            object value = pi.GetValue(_obj, null);
            if (value == null)
                return _default;
            // Any conversion failure falls back to the default, e.g. the text "abc" read as int
            // gives _default instead of a FormatException.
            try
            {
                return (T)ChangeType(value, typeof(T));
            }
            catch (Exception)
            {
                return _default;
            }
        }

        public static T GetValue<T>(object _obj, string _name)
        {
            // The fallback is default(T): 0 for int, null for reference types.
            return GetProperty<T>(_obj, _name, default(T));
        }

        public static void SetProperty(object _obj, string _name, object _value)
        {
            PropertyInfo pi = FindProperty(_obj, _name);
            if (pi == null || !pi.CanWrite)
                return;
            // A null value written to a non-nullable value type stores that type's zero, e.g. null
            // into an int property sets 0.
            pi.SetValue(_obj, ChangeType(_value, pi.PropertyType), null);
        }

        /// <summary>
        /// New objects of _type, one per item of _list, filled from the item's properties of the
        /// same name; _mapping ("Target=Source,Target2=Source2") names the fields that differ.
        /// </summary>
        public static List<object> CreateList(object _list, Type _type, string _mapping)
        {
            List<object> list = new List<object>();
            IEnumerable source = _list as IEnumerable;
            if (source == null)
                return list;
            // Target names match case-insensitively; pairs may be separated by ',' or ';' and are
            // trimmed. For example, "Code=Id; Name=Title" fills Code from Id and Name from Title.
            // A pair without exactly one '=' is ignored, and a repeated target keeps the last
            // source.
            Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in (_mapping ?? "").Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = pair.Split('=');
                if (parts.Length == 2)
                    map[parts[0].Trim()] = parts[1].Trim();
            }
            foreach (object item in source)
            {
                // Null items are skipped, so the result can hold fewer objects than the source.
                if (item == null)
                    continue;
                object target = Activator.CreateInstance(_type);
                foreach (PropertyInfo pi in _type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    // Read-only properties and indexers of the new object are not filled.
                    if (!pi.CanWrite || pi.GetIndexParameters().Length > 0)
                        continue;
                    string sourceName;
                    // A target property that is not in the map reads the source property of the
                    // same name.
                    if (!map.TryGetValue(pi.Name, out sourceName))
                        sourceName = pi.Name;
                    PropertyInfo spi = FindProperty(item, sourceName);
                    if (spi == null || !spi.CanRead)
                        continue;
                    pi.SetValue(target, ChangeType(spi.GetValue(item, null), pi.PropertyType), null);
                }
                list.Add(target);
            }
            return list;
        }

        private static object ChangeType(object _value, Type _type)
        {
            // A Nullable<int> target converts as int.
            Type type = Nullable.GetUnderlyingType(_type) ?? _type;
            if (_value == null || _value is DBNull)
                return _type.IsValueType && Nullable.GetUnderlyingType(_type) == null ? Activator.CreateInstance(_type) : null;
            if (type.IsInstanceOfType(_value))
                return _value;
            // The invariant culture makes 1.5 become "1.5" whatever the machine's locale.
            if (type == typeof(string))
                return Convert.ToString(_value, System.Globalization.CultureInfo.InvariantCulture);
            if (type.IsEnum)
                return _value is string ? Enum.Parse(type, (string)_value, true) : Enum.ToObject(type, _value);
            if (_value is IConvertible)
                return Convert.ChangeType(_value, type, System.Globalization.CultureInfo.InvariantCulture);
            // Anything else goes through the type's TypeConverter, which throws when it cannot
            // convert the value.
            return TypeDescriptor.GetConverter(type).ConvertFrom(_value);
        }
    }
}
