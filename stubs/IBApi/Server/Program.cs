// Stand-in for the trading server (TWS / gateway) of the IB API: starts TradingServer from the
// command line: IBTradingServer.exe <bars.csv> [port, default 7496] [tick milliseconds, default 1000].
using System;
using System.Threading;

namespace IBApiServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: IBTradingServer.exe <bars.csv> [port] [tick milliseconds]");
                Environment.Exit(2);
            }
            TradingServer server = new TradingServer(args[0], args.Length > 1 ? int.Parse(args[1]) : 7496,
                args.Length > 2 ? int.Parse(args[2]) : 1000);
            server.Start();
            Console.WriteLine("listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
