using System;
using System.IO;
using ObneNex;
using Xunit;

namespace Front.Tests.Alipay
{
    /// <summary>
    /// The gateway stand-in for the whole collection: the PayServer on 18911 (fixed in the plug-in), the
    /// V2 API on a free port that ObneNex.ini beside ObneNex.dll points the plug-in at. The ini is written
    /// before the plug-in's settings are first read.
    /// </summary>
    public sealed class AlipayGatewayFixture : IDisposable
    {
        public readonly PayGateway.Gateway Gateway;
        public readonly string Dir = Path.GetDirectoryName(typeof(FrmMain).Assembly.Location);

        public AlipayGatewayFixture()
        {
            int legacy = Wxpay.GatewayFixture.FreePort(), v2 = Wxpay.GatewayFixture.FreePort();
            File.WriteAllText(Path.Combine(Dir, "ObneNex.ini"), "[cfg]\nprotocol=http\ndomain_name=127.0.0.1:" + v2
                + "\nrsa_index=90000001\nrsa_public_key=" + PayGateway.GatewayCrypto.PublicKeyBase64 + "\n");
            foreach (string f in new[] { "ZalreNoOther.ini", "AliLastQueryOrder.ini", "Ali2Result.ini", "JalvinoVoicePlay.log" })
            {
                File.Delete(Path.Combine(Dir, f));
            }
            Gateway = new PayGateway.Gateway(legacy, v2);
            Gateway.Start();
            Gateway.ListenPayServer(PayGateway.Gateway.DefaultPayServerPort);
        }

        public void Dispose()
        {
            Gateway.Dispose();
        }
    }

    [CollectionDefinition("Alipay")]
    public class AlipayCollection : ICollectionFixture<AlipayGatewayFixture> { }
}
