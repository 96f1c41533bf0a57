// Stand-in for the head-office SQL Server that 007_ViceDisplay's DbHelper reaches through
// System.Data.SqlClient and StartParam.ServerConnStr (the ZM9-family editions' t_sys_system):
// the console start. It listens on 127.0.0.1 only.
// mono HqSqlServer.exe <port> [store.db]   (the store defaults to hq.db beside the exe)
using System;
using System.IO;
using System.Threading;

namespace HqSqlServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: HqSqlServer.exe <port> [store.db]");
                return 64;
            }
            string store = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hq.db");
            TdsServer server = new TdsServer(port, store);
            server.Start();
            Console.WriteLine("HqSqlServer ready on 127.0.0.1,{0} store {1}", server.Port, store);
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
