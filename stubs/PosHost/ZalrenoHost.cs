// The till's side of the aggregated pay plug-in (005_GalriNex): fills a ZalreNoInfo from key=value
// arguments and/or a file of key=value lines (@file), calls new PayMain().Main(info) and prints every
// member of the returned PayReturnToProduct, one key=value per line.
using System;
using System.Collections.Generic;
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
            foreach (KeyValuePair<string, string> kv in Program.Pairs(a))
            {
                if (!Program.Set(info, kv.Key, kv.Value))
                {
                    return 64;
                }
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
