// The till's side of the Alipay plug-in (006_ObneNex): fills an AlipayV2PayInfo from key=value arguments
// and/or a file of key=value lines (@file), calls new FrmMain(info, RT).ShowDialog() as the till does and
// prints every member of RT, one key=value per line.
using System;
using System.Collections.Generic;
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
            foreach (KeyValuePair<string, string> kv in Program.Pairs(a))
            {
                if (!Program.Set(info, kv.Key, kv.Value))
                {
                    return 64;
                }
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
