// Stands in for Yahoo's finance web servers: the program that runs YahooServer.
// Usage: mono YahooServer.exe <bars.csv> <symbols.csv> <port>; it serves until its process is
// ended (Ctrl+C, or kill by its process id).
using System;
using System.Threading;

namespace YahooServer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: YahooServer.exe <bars.csv> <symbols.csv> <port>");
                return 2;
            }
            YahooServer server = new YahooServer(args[0], args[1], int.Parse(args[2]));
            server.Start();
            Console.WriteLine("Serving on http://127.0.0.1:" + args[2] + "/");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
