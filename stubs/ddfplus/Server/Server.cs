// Stand-in for the ddfplus server (an outside service that can't be had here): it listens on
// 127.0.0.1 and answers the ddfplus stand-in library's line protocol (see ../Connection.cs and
// ../Historical.cs) from a CSV file the run gives it. Lines of the file ('#' starts a comment):
//   B,symbol,yyyy-MM-dd HH:mm[:ss],open,high,low,close,volume[,openinterest]   a bar (minute or day)
//   Q,symbol,yyyy-MM-dd HH:mm:ss,bid,bidsize,ask,asksize,last,lastsize         a quote (a trade of last)
//   S,symbol,exchangecode,pointvalue,name                                      symbol data for quotes
// History: minute bars are the B lines joined to the asked interval, daily/weekly/monthly bars the
// B lines joined per day/week/month, ticks the Q lines; each within the asked window. The stream
// replays each subscribed symbol's Q lines, one per symbol every interval, each quote carrying the
// day's session (open, high, low, cumulative volume) and the previous day's last, computed from the
// lines before it, and a timestamp: the server's clock (US Central) at that quote. Times are the
// feed's: history (bars, ticks) US Central; quotes their exchange's, US Eastern for stocks and
// indexes, else Central.
//   usage: ddfplusServer <file.csv> [port (7500)] [interval ms (500)] [user:password (any login)]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ddfplus.StandIn
{
    public class Server
    {
        class Bar
        {
            public DateTime Time;
            public double Open, High, Low, Close;
            public long Volume, OpenInterest;
        }

        class QuoteLine
        {
            public DateTime Time;
            public double Last;
            public long Size;
            public string Xml;
            public DateTime Clock;
        }

        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        readonly Dictionary<string, List<Bar>> _bars = new Dictionary<string, List<Bar>>();
        readonly Dictionary<string, List<QuoteLine>> _quotes = new Dictionary<string, List<QuoteLine>>();
        readonly List<TcpClient> _open = new List<TcpClient>();
        readonly TcpListener _listener;
        readonly int _interval;
        readonly string _login;

        public Server(string csvPath, int port, int intervalMilliseconds, string login)
        {
            _interval = intervalMilliseconds;
            _login = login;
            Load(File.ReadAllLines(csvPath));
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        public void Start()
        {
            _listener.Start();
            new Thread(Accept) { IsBackground = true, Name = "ddfplus server" }.Start();
        }

        /// <summary>Stops listening and drops every open link.</summary>
        public void Stop()
        {
            _listener.Stop();
            lock (_open)
                foreach (TcpClient client in _open)
                    client.Close();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: ddfplusServer <file.csv> [port] [interval ms] [user:password]");
                Environment.Exit(2);
            }
            Server server = new Server(args[0], args.Length > 1 ? int.Parse(args[1]) : 7500,
                                       args.Length > 2 ? int.Parse(args[2]) : 500, args.Length > 3 ? args[3] : null);
            server.Start();
            Console.WriteLine("ddfplus stand-in server on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }

        static DateTime Time(string text)
        {
            return DateTime.ParseExact(text.Trim(), new[] { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyyMMddHHmmss" }, Invariant, DateTimeStyles.None);
        }

        static double Number(string text)
        {
            return double.Parse(text, Invariant);
        }

        static List<T> ListOf<T>(Dictionary<string, List<T>> lists, string symbol)
        {
            List<T> list;
            if (!lists.TryGetValue(symbol, out list))
                lists[symbol] = list = new List<T>();
            return list;
        }

        void Load(string[] lines)
        {
            Dictionary<string, string[]> symbols = new Dictionary<string, string[]>();
            List<string[]> quotes = new List<string[]>();
            foreach (string line in lines)
            {
                if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                    continue;
                string[] f = line.Split(new[] { ',' }, line.StartsWith("S") ? 5 : 10);
                if (f[0] == "B")
                    ListOf(_bars, f[1]).Add(new Bar
                    {
                        Time = Time(f[2]), Open = Number(f[3]), High = Number(f[4]), Low = Number(f[5]), Close = Number(f[6]),
                        Volume = long.Parse(f[7]), OpenInterest = f.Length > 8 ? long.Parse(f[8]) : 0
                    });
                else if (f[0] == "Q")
                    quotes.Add(f);
                else if (f[0] == "S")
                    symbols[f[1]] = f;
            }

            foreach (IGrouping<string, string[]> symbol in quotes.GroupBy(f => f[1]))
            {
                string[] data;
                symbols.TryGetValue(symbol.Key, out data);
                Symbol.TypeConstants type = new Symbol(symbol.Key).Type;
                TimeSpan toCentral = type == Symbol.TypeConstants.Stock || type == Symbol.TypeConstants.Index ? TimeSpan.FromHours(-1) : TimeSpan.Zero;
                DateTime day = DateTime.MinValue;
                double open = 0, high = 0, low = 0, last = 0, previousLast = 0;
                long volume = 0;
                foreach (string[] f in symbol.OrderBy(f => Time(f[2])))
                {
                    QuoteLine quote = new QuoteLine { Time = Time(f[2]), Last = Number(f[7]), Size = long.Parse(f[8]) };
                    quote.Clock = quote.Time + toCentral;
                    if (quote.Time.Date != day)
                    {
                        if (day != DateTime.MinValue)
                            previousLast = last;
                        day = quote.Time.Date;
                        open = high = low = quote.Last;
                        volume = 0;
                    }
                    last = quote.Last;
                    high = Math.Max(high, last);
                    low = Math.Min(low, last);
                    volume += quote.Size;

                    XElement xml = new XElement("QUOTE",
                        new XAttribute("symbol", symbol.Key),
                        new XAttribute("exchange", data != null ? data[2] : ""),
                        new XAttribute("permission", "realtime"),
                        new XAttribute("time", quote.Time.ToString("yyyy-MM-ddTHH:mm:ss", Invariant)),
                        new XAttribute("bid", f[3]), new XAttribute("bidsize", f[4]),
                        new XAttribute("ask", f[5]), new XAttribute("asksize", f[6]),
                        new XElement("SESSION", new XAttribute("id", "combined"), new XAttribute("last", last),
                            new XAttribute("lastsize", quote.Size), new XAttribute("volume", volume),
                            new XAttribute("high", high), new XAttribute("low", low), new XAttribute("open", open)));
                    if (data != null)
                    {
                        xml.Add(new XAttribute("pointvalue", data[3]));
                        if (data.Length > 4)
                            xml.Add(new XAttribute("name", data[4]));
                    }
                    if (previousLast > 0)
                        xml.Add(new XElement("SESSION", new XAttribute("id", "previous"), new XAttribute("last", previousLast)));
                    quote.Xml = xml.ToString(SaveOptions.DisableFormatting);
                    ListOf(_quotes, symbol.Key).Add(quote);
                }
            }
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    lock (_open)
                        _open.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
                // the listener was stopped
            }
        }

        void Serve(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
            bool loggedIn = false;
            string[] subscribed = null;
            Dictionary<string, int> positions = new Dictionary<string, int>();
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] f = line.Split('\t');
                    if (f[0] == "LOGIN")
                    {
                        loggedIn = _login == null || (f.Length == 3 && _login == f[1] + ":" + f[2]);
                        Write(writer, loggedIn ? "OK" : "ERR\tLogin refused");
                    }
                    else if (!loggedIn)
                        Write(writer, "ERR\tNot logged in");
                    else if (f[0] == "GO")
                    {
                        string[] symbols = f.Length > 1 ? f[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries) : new string[0];
                        bool start = subscribed == null;
                        lock (positions)
                        {
                            foreach (string symbol in symbols)
                                if (subscribed == null || Array.IndexOf(subscribed, symbol) < 0)
                                    positions[symbol] = 0;
                            subscribed = symbols;
                        }
                        if (start)
                            new Thread(() => Stream(client, writer, positions, () => subscribed)) { IsBackground = true }.Start();
                    }
                    else if (f[0] == "HISTORY" && f.Length == 7)
                    {
                        foreach (string record in History(f[1], f[2], Time(f[3]), Time(f[4]), int.Parse(f[5]), int.Parse(f[6])))
                            Write(writer, record);
                        Write(writer, ".");
                    }
                    else
                        Write(writer, "ERR\tUnknown request: " + f[0]);
                }
            }
            catch (Exception)
            {
                // the link was dropped
            }
            finally
            {
                lock (_open)
                    _open.Remove(client);
                client.Close();
            }
        }

        static void Write(StreamWriter writer, string line)
        {
            lock (writer)
                writer.WriteLine(line);
        }

        void Stream(TcpClient client, StreamWriter writer, Dictionary<string, int> positions, Func<string[]> subscribed)
        {
            try
            {
                while (client.Connected)
                {
                    lock (positions)
                    {
                        foreach (string symbol in subscribed())
                        {
                            List<QuoteLine> quotes;
                            if (!_quotes.TryGetValue(symbol, out quotes) || positions[symbol] >= quotes.Count)
                                continue;
                            QuoteLine quote = quotes[positions[symbol]++];
                            Write(writer, "<TIMESTAMP time=\"" + quote.Clock.ToString("yyyy-MM-ddTHH:mm:ss", Invariant) + "\"/>");
                            Write(writer, quote.Xml);
                        }
                    }
                    Thread.Sleep(_interval);
                }
            }
            catch (Exception)
            {
                // the link was dropped
            }
        }

        IEnumerable<string> History(string kind, string symbol, DateTime start, DateTime end, int interval, int maxRecords)
        {
            List<string> records = new List<string>();
            if (kind == "ticks")
            {
                List<QuoteLine> quotes;
                if (_quotes.TryGetValue(symbol, out quotes))
                    records.AddRange(quotes.Where(q => q.Clock >= start && q.Clock <= end).Select(q =>
                        string.Format(Invariant, "{0:yyyy-MM-dd HH:mm:ss},{1},{2}", q.Clock, q.Last, q.Size)));
            }
            else
            {
                Func<DateTime, DateTime> period;
                switch (kind)
                {
                    case "minutes": period = t => t.Date.AddMinutes((int)t.TimeOfDay.TotalMinutes / Math.Max(1, interval) * Math.Max(1, interval)); break;
                    case "daily": period = t => t.Date; break;
                    case "weekly": period = t => t.Date.AddDays(-(((int)t.DayOfWeek + 6) % 7)); break;
                    case "monthly": period = t => new DateTime(t.Year, t.Month, 1); break;
                    default: return new[] { "ERR\tUnknown history: " + kind };
                }
                List<Bar> bars;
                if (_bars.TryGetValue(symbol, out bars))
                    records.AddRange(bars.Where(b => b.Time >= start && b.Time <= end).OrderBy(b => b.Time).GroupBy(b => period(b.Time)).Select(g =>
                        string.Format(Invariant, "{0:yyyy-MM-dd HH:mm:ss},{1},{2},{3},{4},{5},{6}", g.Key, g.First().Open, g.Max(b => b.High),
                                      g.Min(b => b.Low), g.Last().Close, g.Sum(b => b.Volume), g.Last().OpenInterest)));
            }
            return maxRecords > 0 ? records.Take(maxRecords) : records;
        }
    }
}
