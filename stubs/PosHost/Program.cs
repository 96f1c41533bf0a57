// Stand-in for the host programs that load this project's parts: the POS till (second screen,
// payment plug-ins) and the back office (label module). It does the host's part and no more:
// fills the inputs from its command line or a file, calls the part's entry and prints what
// comes back. One sub-command per part.
using System;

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
    }
}
