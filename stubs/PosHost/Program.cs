// Stand-in for the host programs that load this project's parts: the POS till (second screen,
// payment plug-ins) and the back office (label module). It does the host's part and no more:
// fills the inputs from its command line or a file, calls the part's entry and prints what
// comes back. One sub-command per part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace PosHost
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string cmd = args.Length > 0 ? args[0] : "";
            string[] rest = new string[Math.Max(0, args.Length - 1)];
            Array.Copy(args, 1, rest, 0, rest.Length);
            switch (cmd)
            {
                case "vice":
                    return ViceHost.Run(rest);
                case "backoffice":
                    return BackOfficeHost.Run(rest);
                case "wxpay":
                    return WxpayHost.Run(rest);
                case "alipay":
                    return AlipayHost.Run(rest);
                case "zalreno":
                    return ZalrenoHost.Run(rest);
                default:
                    Console.Error.WriteLine("usage: PosHost <vice|wxpay|alipay|backoffice> ...  (see README.md)");
                    return 64;
            }
        }

        /// <summary>The key=value pairs of the arguments and of the lines of the @files among them; blank,
        /// # and other lines without '=' are skipped.</summary>
        internal static IEnumerable<KeyValuePair<string, string>> Pairs(string[] a)
        {
            foreach (string arg in a)
            {
                foreach (string line in arg.StartsWith("@") ? File.ReadAllLines(arg.Substring(1)) : new[] { arg })
                {
                    string l = line.Trim();
                    int eq = l.IndexOf('=');
                    if (l.Length == 0 || l.StartsWith("#") || eq < 0)
                    {
                        continue;
                    }
                    yield return new KeyValuePair<string, string>(l.Substring(0, eq).Trim(), l.Substring(eq + 1));
                }
            }
        }

        /// <summary>Sets the int or string member key of info; false (and says so) when it has none.</summary>
        internal static bool Set(object info, string key, string value)
        {
            PropertyInfo p = info.GetType().GetProperty(key);
            if (p == null || (p.PropertyType != typeof(int) && p.PropertyType != typeof(string)))
            {
                Console.Error.WriteLine("unknown " + info.GetType().Name + " member: " + key);
                return false;
            }
            p.SetValue(info, p.PropertyType == typeof(int) ? (object)int.Parse(value) : value, null);
            return true;
        }
    }
}
