// The till's side of the second screen: starts ViceDisplay.exe through ViceManager.InitVice and
// sends it the commands read from a script file (or standard input), one per line.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ViceController;

namespace PosHost
{
    static class ViceHost
    {
        const string Usage = "usage: PosHost vice <edition> <serverConnStr> <branchNo> <stockNo> <posId> <operId> [script|-] [plugInPay 0|1] [securityOnline]";

        public static int Run(string[] a)
        {
            if (a.Length < 6)
            {
                Console.Error.WriteLine(Usage);
                return 64;
            }
            ViceManager m = ViceManager.GetViceManager();
            string err;
            // Other processes see a Mono program under the runtime's name, not the assembly's.
            Process self = Process.GetCurrentProcess();
            string name = Type.GetType("Mono.Runtime") != null ? "mono-sgen" : self.ProcessName;
            int rc = m.InitVice(AppDomain.CurrentDomain.BaseDirectory, a[0], a[1], a[2], a[3], a[4], a[5], self.Id, name,
                a.Length > 7 && a[7] == "1", out err, a.Length > 8 ? a[8] : "");
            Console.WriteLine("InitVice={0} {1}", rc, err);
            if (rc != 0)
            {
                return rc;
            }
            TextReader script = a.Length > 6 && a[6] != "-" ? new StreamReader(a[6]) : Console.In;
            string line;
            while ((line = script.ReadLine()) != null)
            {
                string[] p = line.Trim().Split('|');
                if (p[0].Length == 0 || p[0].StartsWith("#"))
                {
                    continue;
                }
                Console.WriteLine("{0} -> {1}", line.Trim(), Execute(m, p));
                if (p[0] == "close")
                {
                    break;
                }
            }
            m.Close();
            return 0;
        }

        static string Arg(string[] p, int i)
        {
            return p.Length > i ? p[i] : "";
        }

        /// <summary>One script line: a command and its fields, separated by '|'.</summary>
        static object Execute(ViceManager m, string[] p)
        {
            switch (p[0])
            {
                case "show": return m.ShowViceFrom();
                case "setting": return m.ShowSettingFrom();
                case "sell":
                    SellData sell = new SellData { ItemName = Arg(p, 1), ItemQty = Arg(p, 2), ItemPrice = Arg(p, 3), ItemAmt = Arg(p, 4), TotalAmt = Arg(p, 5), ItemPicPath = Arg(p, 6) };
                    AddOther(sell, p, 7);
                    return m.SendSellData(sell);
                case "selllist":
                    // selllist|totalQty|totalAmt|picPath|currentRow|no,name,affix,qty,price,amt|...
                    List<SellListData> rows = new List<SellListData>();
                    for (int i = 5; i < p.Length; i++)
                    {
                        string[] f = p[i].Split(',');
                        rows.Add(new SellListData { ItemNo = Arg(f, 0), ItemName = Arg(f, 1), ItemNameAffix = Arg(f, 2), ItemQty = Arg(f, 3), ItemPrice = Arg(f, 4), ItemAmt = Arg(f, 5) });
                    }
                    return m.SendSellListData(rows, Arg(p, 1), Arg(p, 2), Arg(p, 3), int.Parse(Arg(p, 4)));
                case "endsell": return m.EndSell();
                case "vip":
                    VipData vip = new VipData { VipId = Arg(p, 1), VipName = Arg(p, 2), VipAcc = Arg(p, 3) };
                    AddOther(vip, p, 4);
                    return m.SendVipData(vip);
                case "pay":
                    PayData pay = new PayData { TotalAmt = Arg(p, 1), RecAmt = Arg(p, 2), PreAmt = Arg(p, 3), RealAmt = Arg(p, 4), OddAmt = Arg(p, 5) };
                    AddOther(pay, p, 6);
                    return m.SendPayData(pay);
                case "endpay": return m.EndPay();
                case "weight":
                    WeightInfoData w = new WeightInfoData { IsWeighingStable = Arg(p, 1) == "Y", IsZeroPosition = Arg(p, 2) == "Y", HasTareWeight = Arg(p, 3) == "Y", NetWeight = decimal.Parse(Arg(p, 4)), TareWeight = decimal.Parse(Arg(p, 5)), Amount = decimal.Parse(Arg(p, 6)) };
                    return m.SendWeightInfoData(w);
                case "base":
                    BaseData data = new BaseData();
                    AddOther(data, p, 3);
                    return m.BaseSend(int.Parse(Arg(p, 1)), int.Parse(Arg(p, 2)), data);
                case "status":
                    return string.Format("IsOn={0} ViceFromStatus={1} ShowItemListStatus={2}", m.IsOn, m.ViceFromStatus, m.ShowItemListStatus);
                case "sleep":
                    Thread.Sleep(int.Parse(Arg(p, 1)));
                    return "";
                case "close":
                    m.Close();
                    return string.Format("IsOn={0}", m.IsOn);
                default:
                    return "unknown command";
            }
        }

        /// <summary>Extra keys as key=value fields.</summary>
        static void AddOther(BaseData data, string[] p, int from)
        {
            for (int i = from; i < p.Length; i++)
            {
                int eq = p[i].IndexOf('=');
                if (eq > 0)
                {
                    data.SetOtherData(p[i].Substring(0, eq), p[i].Substring(eq + 1));
                }
            }
        }
    }
}
