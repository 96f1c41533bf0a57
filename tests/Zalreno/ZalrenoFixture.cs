using System;
using System.Collections.Generic;
using System.IO;
using GalriNex;
using Xunit;

namespace Front.Tests.Zalreno
{
    /// <summary>
    /// The gateway stand-in for the 005 collection on two free ports that GalriNex.ini beside GalriNex.dll
    /// points the plug-in at; written before the plug-in first reads its settings. The files the plug-in
    /// keeps beside the DLL (some shared with 003) are cleared first.
    /// </summary>
    public sealed class ZalrenoFixture : IDisposable
    {
        public readonly PayGateway.Gateway Gateway;
        public readonly string Dir = Path.GetDirectoryName(typeof(PayMain).Assembly.Location);
        public readonly List<string> Requests = new List<string>();
        int _seq;

        public ZalrenoFixture()
        {
            int legacy = Wxpay.GatewayFixture.FreePort(), v2 = Wxpay.GatewayFixture.FreePort();
            File.WriteAllText(Path.Combine(Dir, "GalriNex.ini"), "[cfg]\nprotocol=http\ndomain_name=127.0.0.1:" + v2 + "\nmap_domain_name=127.0.0.1:" + v2
                + "\nzalreno_port=" + legacy + "\nrsa_index=90000001\nrsa_public_key=" + PayGateway.GatewayCrypto.PublicKeyBase64 + "\n");
            foreach (string f in new[] { "ZalreNoOther.ini", "ZalreNoLastQueryOrder.ini", "JalvinoVoicePlay.log", "Logs/Temp/LastestAC_SPay.txt" })
            {
                File.Delete(Path.Combine(Dir, f));
            }
            if (Directory.Exists(Path.Combine(Dir, "ZalreNoHistoryOrder"))) Directory.Delete(Path.Combine(Dir, "ZalreNoHistoryOrder"), true);
            Gateway = new PayGateway.Gateway(legacy, v2);
            Gateway.Log += l => { lock (Requests) Requests.Add(l); };
            Gateway.Start();
        }

        /// <summary>A payment code not used before: head (pay way and gateway rule digits) and a running number.</summary>
        public string Code(string head, int length)
        {
            string tail = DateTime.Now.ToString("HHmmss") + (++_seq).ToString("D4");
            return head + tail.PadLeft(length - head.Length, '0');
        }

        public void Dispose()
        {
            Gateway.Dispose();
        }
    }

    [CollectionDefinition("Zalreno")]
    public class ZalrenoCollection : ICollectionFixture<ZalrenoFixture> { }
}
