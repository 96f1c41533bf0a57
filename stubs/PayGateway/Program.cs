// Stand-in for the payment servers the plug-ins call (see Gateway.cs): the console start.
// mono PayGateway.exe [--legacy-port 18916] [--v2-port 18917] [--payserver-port 18911] [--key private.pem] [--agent id=key]...
using System;
using System.IO;
using System.Threading;

namespace PayGateway
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int legacyPort = Gateway.DefaultLegacyPort, v2Port = Gateway.DefaultV2Port, payServerPort = Gateway.DefaultPayServerPort;
            string keyPem = null;
            var agents = new System.Collections.Generic.List<string>();
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--legacy-port": legacyPort = int.Parse(args[i + 1]); break;
                    case "--v2-port": v2Port = int.Parse(args[i + 1]); break;
                    case "--key": keyPem = File.ReadAllText(args[i + 1]); break;
                    case "--agent": agents.Add(args[i + 1]); break;
                    case "--payserver-port": payServerPort = int.Parse(args[i + 1]); break;
                    default:
                        Console.Error.WriteLine("usage: PayGateway.exe [--legacy-port N] [--v2-port M] [--payserver-port P] [--key private.pem] [--agent id=key]...");
                        return 2;
                }
            }
            Gateway g = new Gateway(legacyPort, v2Port, keyPem);
            foreach (string a in agents)
            {
                int eq = a.IndexOf('=');
                if (eq > 0) g.Agents[a.Substring(0, eq)] = a.Substring(eq + 1);
            }
            g.Log += line => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + line);
            g.Start();
            g.ListenPayServer(payServerPort);
            Console.WriteLine("PayGateway ready legacy=http://127.0.0.1:" + legacyPort + "/ v2=http://127.0.0.1:" + v2Port + "/ payserver=http://127.0.0.1:" + payServerPort + "/");
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
