// The till's side of the Alipay plug-in (006_ObneNex): fills an AlipayV2PayInfo from key=value arguments
// and/or a file of key=value lines (@file), calls new FrmMain(info, RT).ShowDialog() as the till does and
// prints every member of RT, one key=value per line.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using ObneNex;

namespace PosHost
{
    static class AlipayHost
    {
        public static int Run(string[] a)
        {
            if (a.Length == 0)
            {
                Console.Error.WriteLine("usage: PosHost alipay [@file] [key=value ...]");
                return 64;
            }
            AlipayV2PayInfo info = new AlipayV2PayInfo();
            foreach (string line in a.SelectMany(x => x.StartsWith("@") ? File.ReadAllLines(x.Substring(1)) : new[] { x }))
            {
                string l = line.Trim();
                int eq = l.IndexOf('=');
                if (l.Length == 0 || l.StartsWith("#") || eq < 0)
                {
                    continue;
                }
                PropertyInfo p = typeof(AlipayV2PayInfo).GetProperty(l.Substring(0, eq).Trim());
                if (p == null || (p.PropertyType != typeof(int) && p.PropertyType != typeof(string)))
                {
                    Console.Error.WriteLine("unknown AlipayV2PayInfo member: " + l.Substring(0, eq));
                    return 64;
                }
                string value = l.Substring(eq + 1);
                p.SetValue(info, p.PropertyType == typeof(int) ? (object)int.Parse(value) : value, null);
            }
            Console.WriteLine("app_ver={0}", FrmMain.GetAppVer());
            Ali2ReturnToProduct rt = new Ali2ReturnToProduct();
            new FrmMain(info, rt).ShowDialog();
            foreach (PropertyInfo p in typeof(Ali2ReturnToProduct).GetProperties())
            {
                Console.WriteLine("{0}={1}", p.Name, p.GetValue(rt, null));
            }
            return rt.tradeflag == 1 ? 0 : 1;
        }
    }
}
