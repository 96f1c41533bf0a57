// The till's side of the aggregated pay plug-in (005_GalriNex): fills a ZalreNoInfo from key=value
// arguments and/or a file of key=value lines (@file), calls new PayMain().Main(info) and prints every
// member of the returned PayReturnToProduct, one key=value per line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GalriNex;

namespace PosHost
{
    static class ZalrenoHost
    {
        public static int Run(string[] a)
        {
            if (a.Length == 0)
            {
                Console.Error.WriteLine("usage: PosHost zalreno [@file] [key=value ...]");
                return 64;
            }
            ZalreNoInfo info = new ZalreNoInfo();
            foreach (string line in a.SelectMany(x => x.StartsWith("@") ? File.ReadAllLines(x.Substring(1)) : new[] { x }))
            {
                string l = line.Trim();
                int eq = l.IndexOf('=');
                if (l.Length == 0 || l.StartsWith("#") || eq < 0)
                {
                    continue;
                }
                PropertyInfo p = typeof(ZalreNoInfo).GetProperty(l.Substring(0, eq).Trim());
                if (p == null || (p.PropertyType != typeof(int) && p.PropertyType != typeof(string)))
                {
                    Console.Error.WriteLine("unknown ZalreNoInfo member: " + l.Substring(0, eq));
                    return 64;
                }
                string value = l.Substring(eq + 1);
                p.SetValue(info, p.PropertyType == typeof(int) ? (object)int.Parse(value) : value, null);
            }
            Console.WriteLine("app_ver={0}", PayMain.GetAppVer());
            PayReturnToProduct rt = new PayMain().Main(info);
            foreach (PropertyInfo p in typeof(PayReturnToProduct).GetProperties())
            {
                Console.WriteLine("{0}={1}", p.Name, p.GetValue(rt, null));
            }
            return rt.tradeflag == 1 ? 0 : 1;
        }
    }
}
