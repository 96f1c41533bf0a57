using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace AliV2CR
{
    /// <summary>Lenient conversions (text that is not a number gives the default) and a list as a table.</summary>
    public static class SIString
    {
        public static decimal TryDec(this string s)
        {
            return DalreVo.SIString.TryDec(s);
        }

        public static int TryInt(this string s)
        {
            return DalreVo.SIString.TryInt(s);
        }

        public static DateTime TryDateTime(this object o, DateTime def)
        {
            DateTime v;
            return o is DateTime ? (DateTime)o : DateTime.TryParse(Convert.ToString(o), out v) ? v : def;
        }

        /// <summary>One typed column a property, so an empty list still sorts and filters.</summary>
        public static DataTable ToDataTable<T>(this IList<T> list)
        {
            DataTable t = new DataTable(typeof(T).Name);
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(T));
            foreach (PropertyDescriptor p in props)
            {
                t.Columns.Add(p.Name, p.PropertyType);
            }
            foreach (T item in list)
            {
                DataRow r = t.NewRow();
                foreach (PropertyDescriptor p in props)
                {
                    r[p.Name] = p.GetValue(item) ?? DBNull.Value;
                }
                t.Rows.Add(r);
            }
            return t;
        }
    }

    /// <summary>ini files through the Windows profile API, as 003 has it (on Linux the stubs/win32 stand-in).</summary>
    public static class SIIniFile
    {
        public static string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            return DalreVo.SIIniFile.GetLocalSysParam(section, key, def, filePath);
        }

        public static long SetLocalSysParam(string section, string key, string value, string filePath)
        {
            return DalreVo.SIIniFile.SetLocalSysParam(section, key, value, filePath);
        }
    }

    /// <summary>003's helpers, which this plug-in calls under its own namespace.</summary>
    public class MU : DalreVo.MU { }

    public class GLog : DalreVo.GLog { }

    public class SINativeMethods : DalreVo.SINativeMethods { }

    /// <summary>The vendor's LibBarcodePay.dll (the old request_data protocol).</summary>
    public static class RsaHelper
    {
        public static void GetVer(System.Text.StringBuilder buf, int size)
        {
            DalreVo.RsaHelper.GetVer(buf, size);
        }

        public static void GetEnc(string plain, System.Text.StringBuilder buf, int size)
        {
            DalreVo.RsaHelper.GetEnc(plain, buf, size);
        }
    }
}
