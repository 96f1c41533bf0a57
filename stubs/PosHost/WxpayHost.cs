// The till's side of the WeChat pay plug-in (003_DalreVo): fills a WxPayInfo from key=value
// arguments and/or a file of key=value lines (@file), calls new EvmetorWxpayMain().Main(info) and
// prints the returned WxReturnToProduct, one key=value per line. Also the caller helpers:
// goods=id|name|quantity|price (AddGoodsDetail, repeatable), "genkeys" (DllChecker.GenerateKeys) and
// "encrypt <text> <public key xml file>" (DllChecker.RsaEncryptStr).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DalreVo;

namespace PosHost
{
    static class WxpayHost
    {
        const string Usage = "usage: PosHost wxpay [@file] [key=value ...] [goods=id|name|qty|price ...]\n" +
                             "       PosHost wxpay genkeys\n       PosHost wxpay encrypt <text> <public key xml file>";

        public static int Run(string[] a)
        {
            if (a.Length == 0)
            {
                Console.Error.WriteLine(Usage);
                return 64;
            }
            EvmetorWxpayMain main = new EvmetorWxpayMain();
            Console.WriteLine("app_ver={0}", EvmetorWxpayMain.GetAppVer());
            if (a[0] == "genkeys")
            {
                RsaKeys k = DllChecker.GenerateKeys();
                Console.WriteLine("PriKey={0}\nPubKey={1}", k.PriKey, k.PubKey);
                return 0;
            }
            if (a[0] == "encrypt" && a.Length == 3)
            {
                Console.WriteLine("enc={0}", DllChecker.RsaEncryptStr(a[1], File.ReadAllText(a[2]).Trim()));
                return 0;
            }
            WxPayInfo info = new WxPayInfo();
            foreach (KeyValuePair<string, string> kv in Program.Pairs(a))
            {
                if (kv.Key == "goods")
                {
                    string[] g = kv.Value.Split('|');
                    main.AddGoodsDetail(info, g[0], g.Length > 1 ? g[1] : "", g.Length > 2 ? g[2] : "1", g.Length > 3 ? g[3] : "0");
                    continue;
                }
                if (!Program.Set(info, kv.Key, kv.Value))
                {
                    return 64;
                }
            }
            WxReturnToProduct rt = main.Main(info);
            foreach (PropertyInfo p in typeof(WxReturnToProduct).GetProperties())
            {
                object v = p.GetValue(rt, null);
                if (v != null)
                {
                    Console.WriteLine("{0}={1}", p.Name, v);
                }
            }
            return rt.wxpay_tradeflag == 1 ? 0 : 1;
        }
    }
}
