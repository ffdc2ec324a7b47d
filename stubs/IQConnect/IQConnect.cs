// Stand-in for IQConnect.exe, the client program of the market-data feed that the IQFeed data
// provider (014_DataProviders) starts by name and talks to over three ports on this machine. It
// answers from a CSV file of trades named by the environment variable IQCONNECT_DATA, one trade a
// line: SYMBOL,yyyy-MM-dd HH:mm:ss,price,size, times in the feed's zone (US Eastern). A trade is
// taken as done once the feed's clock has passed its time: history holds the trades done, and a
// watched symbol gets each later trade when its time comes.
//   admin port    S,REGISTER CLIENT APP / S,REMOVE CLIENT APP; an S,STATS line at connection and
//                 every second ("Connected" while the data file is read)
//   level-1 port  S,KEY,n -> S,KEYOK and S,SERVER CONNECTED / DISCONNECTED; wSYM -> a P summary
//                 line of the day, then a Q line per trade; rSYM; a T time line every second
//   lookup port   HTT (trades), HIT (interval bars), HDX / HWX / HMX (daily, weekly, monthly bars);
//                 any other request (symbol lookups: the file holds no symbol data) gets !SYNTAX_ERROR!
// The ports are read from HKCU\Software\DTN\IQFeed\Startup (AdminPort, Level1Port, LookupPort), as
// the provider reads them. The program ends by itself once it has had no connection open for 10
// seconds (from its start or its last connection's close).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace IQConnect
{
    class Trade
    {
        public string Symbol;
        public DateTime Time;
        public double Price;
        public long Size;
        public int Id;
        public long DayVolume;
    }

    static class Program
    {
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        static List<Trade> _trades;
        static TimeZoneInfo _eastern;
        static int _open_connections, _connections;
        static DateTime _last_closed = DateTime.Now;
        static string _version = "";

        static int Main(string[] args)
        {
            int v = Array.IndexOf(args, "-version");
            if (v >= 0 && v + 1 < args.Length)
                _version = args[v + 1];
            _eastern = TimeZoneInfo.GetSystemTimeZones().FirstOrDefault(z => z.Id == "America/New_York" || z.Id == "Eastern Standard Time");
            _trades = ReadTrades(Environment.GetEnvironmentVariable("IQCONNECT_DATA"));

            var listeners = new List<TcpListener>();
            try
            {
                foreach (var port in new[] { Tuple.Create("AdminPort", "9300"), Tuple.Create("Level1Port", "5009"), Tuple.Create("LookupPort", "9100") })
                {
                    var value = (string)Registry.GetValue(@"HKEY_CURRENT_USER\Software\DTN\IQFeed\Startup", port.Item1, port.Item2) ?? port.Item2;
                    var listener = new TcpListener(IPAddress.Loopback, int.Parse(value));
                    listener.Start();
                    listeners.Add(listener);
                }
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine("IQConnect: " + e.Message);
                return 1;
            }
            Accept(listeners[0], Admin);
            Accept(listeners[1], Level1);
            Accept(listeners[2], Lookup);

            while (true)
            {
                Thread.Sleep(200);
                if (_open_connections == 0 && DateTime.Now - _last_closed > TimeSpan.FromSeconds(10))
                        return 0;
            }
        }

        static List<Trade> ReadTrades(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return null;
            var trades = new List<Trade>();
            foreach (var line in File.ReadAllLines(path))
            {
                var f = line.Split(',');
                if (f.Length < 4 || !DateTime.TryParseExact(f[1].Trim(), "yyyy-MM-dd HH:mm:ss", Invariant, DateTimeStyles.None, out var time))
                    continue;
                trades.Add(new Trade { Symbol = f[0].Trim().ToUpperInvariant(), Time = time, Price = double.Parse(f[2], Invariant), Size = long.Parse(f[3], Invariant) });
            }
            trades = trades.OrderBy(t => t.Time).ToList();
            var day_volume = new Dictionary<string, Trade>();
            for (int i = 0; i < trades.Count; i++)
            {
                Trade trade = trades[i], before;
                trade.Id = i + 1;
                trade.DayVolume = trade.Size + (day_volume.TryGetValue(trade.Symbol, out before) && before.Time.Date == trade.Time.Date ? before.DayVolume : 0);
                day_volume[trade.Symbol] = trade;
            }
            return trades;
        }

        static DateTime FeedNow
        {
            get { return _eastern != null ? TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, _eastern) : DateTime.Now; }
        }

        static IEnumerable<Trade> Done(string symbol)
        {
            DateTime now = FeedNow;
            return (_trades ?? new List<Trade>()).Where(t => t.Symbol == symbol && t.Time <= now);
        }

        static void Accept(TcpListener listener, Action<TcpClient, Action<string>> serve)
        {
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    Interlocked.Increment(ref _open_connections);
                    Interlocked.Increment(ref _connections);
                    new Thread(() =>
                    {
                        var stream = client.GetStream();
                        Action<string> send = line =>
                        {
                            byte[] bytes = Encoding.ASCII.GetBytes(line + "\r\n");
                            lock (stream) stream.Write(bytes, 0, bytes.Length);
                        };
                        try { serve(client, send); }
                        catch (Exception) { }
                        client.Close();
                        _last_closed = DateTime.Now;
                        Interlocked.Decrement(ref _open_connections);
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        static IEnumerable<string> Lines(TcpClient client)
        {
            var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
            string line;
            while ((line = reader.ReadLine()) != null)
                yield return line;
        }

        // Sends on a background thread while the connection is open; a failed send ends it.
        static void Every(TimeSpan period, Action action)
        {
            new Thread(() =>
            {
                try { while (true) { action(); Thread.Sleep(period); } }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        static void Admin(TcpClient client, Action<string> send)
        {
            DateTime started = FeedNow;
            Every(TimeSpan.FromSeconds(1), () => send(string.Format(Invariant,
                "S,STATS,127.0.0.1,0,500,0,{0},0,0,0,{1:MMM dd h:mmtt},{2:MMM dd h:mmtt},{3},{4},,0,0,0,0,0",
                _open_connections, started, FeedNow, _trades != null ? "Connected" : "Not Connected", _version)));
            foreach (var line in Lines(client))
            {
                if (line.StartsWith("S,REGISTER CLIENT APP,"))
                    send("S,REGISTER CLIENT APP COMPLETED,");
                else if (line.StartsWith("S,REMOVE CLIENT APP,"))
                    send("S,REMOVE CLIENT APP COMPLETED,");
            }
        }

        static void Level1(TcpClient client, Action<string> send)
        {
            var watched = new Dictionary<string, DateTime>();
            send("S,KEY," + _connections);
            foreach (var line in Lines(client))
            {
                if (line.StartsWith("S,KEY,"))
                {
                    send("S,KEYOK");
                    send(_trades != null ? "S,SERVER CONNECTED" : "S,SERVER DISCONNECTED");
                    DateTime last_time_line = DateTime.MinValue;
                    Every(TimeSpan.FromMilliseconds(100), () =>
                    {
                        DateTime now = FeedNow;
                        lock (watched)
                            foreach (var symbol in watched.Keys.ToList())
                            {
                                foreach (var trade in Done(symbol).Where(t => t.Time > watched[symbol]))
                                    send(Level1Line("Q", symbol, trade));
                                watched[symbol] = now;
                            }
                        if (now - last_time_line >= TimeSpan.FromSeconds(1))
                        {
                            send("T," + now.ToString("yyyyMMdd HH:mm:ss", Invariant));
                            last_time_line = now;
                        }
                    });
                }
                else if (line.StartsWith("w") && line.Length > 1)
                {
                    string symbol = line.Substring(1).Trim().ToUpperInvariant();
                    if (_trades == null || !_trades.Any(t => t.Symbol == symbol))
                    {
                        send("Q," + symbol + ",Not Found");
                        continue;
                    }
                    lock (watched)
                    {
                        watched[symbol] = FeedNow;
                        send(Level1Line("P", symbol, Done(symbol).LastOrDefault()));
                    }
                }
                else if (line.StartsWith("r") && line.Length > 1)
                {
                    lock (watched)
                        watched.Remove(line.Substring(1).Trim().ToUpperInvariant());
                }
            }
        }

        // A summary (P) or update (Q) line for the trade: 3 last, 6 volume of the day, 7 trade
        // size, 8 / 9 high / low of the day, 17 trade time with the trade suffix "t", 19 open of
        // the day, 30 trade date. The file holds trades only, so the quote fields stay empty.
        static string Level1Line(string type, string symbol, Trade trade)
        {
            var f = new string[70];
            f[0] = type;
            f[1] = symbol;
            if (trade != null)
            {
                var day = Done(symbol).Where(t => t.Time.Date == trade.Time.Date && t.Id <= trade.Id).ToList();
                f[3] = Price(trade.Price);
                f[6] = trade.DayVolume.ToString(Invariant);
                f[7] = trade.Size.ToString(Invariant);
                f[8] = Price(day.Max(t => t.Price));
                f[9] = Price(day.Min(t => t.Price));
                f[17] = trade.Time.ToString("HH:mm:ss", Invariant) + "t";
                f[19] = Price(day[0].Price);
                f[30] = trade.Time.ToString("MM/dd/yyyy", Invariant);
            }
            return string.Join(",", f.Select(x => x ?? ""));
        }

        static string Price(double price)
        {
            return price.ToString("0.######", Invariant);
        }

        static void Lookup(TcpClient client, Action<string> send)
        {
            foreach (var line in Lines(client))
            {
                var f = line.Split(',');
                string command = f[0].Trim().ToUpperInvariant();
                // request layouts: HTT,sym,begin,end,max,bf,ef,dir,id   HIT,sym,interval,begin,end,max,bf,ef,dir,id
                //                  HDX|HWX|HMX,sym,max,dir,id
                int at = command == "HTT" ? 2 : command == "HIT" ? 3 : 0;
                int fields = command == "HTT" ? 9 : command == "HIT" ? 10 : 5;
                if (!(at > 0 || command == "HDX" || command == "HWX" || command == "HMX") || f.Length < fields)
                {
                    send("!SYNTAX_ERROR!");
                    continue;
                }
                string id = f[fields - 1].Trim();
                string prefix = id.Length > 0 ? id + "," : "";
                string symbol = f[1].Trim().ToUpperInvariant();
                if (_trades == null || !_trades.Any(t => t.Symbol == symbol))
                {
                    send(prefix + "E,Invalid symbol.,");
                    send(prefix + "!ENDMSG!,");
                    continue;
                }
                IEnumerable<Trade> trades = Done(symbol);
                List<string> rows;
                // The provider leaves the max, filter and direction fields of HTT / HIT empty and the
                // direction of HDX / HWX / HMX too: all rows of the window, newest first.
                if (at > 0)
                {
                    DateTime? begin = RequestTime(f[at]), end = RequestTime(f[at + 1]);
                    trades = trades.Where(t => (begin == null || t.Time >= begin) && (end == null || t.Time <= end));
                    rows = command == "HTT" ? TradeRows(trades.ToList()) : IntervalRows(trades, int.Parse(f[2], Invariant));
                }
                else
                {
                    Func<DateTime, DateTime> period = command == "HDX" ? (Func<DateTime, DateTime>)(d => d)
                        : command == "HWX" ? (d => d.AddDays(-(((int)d.DayOfWeek + 6) % 7))) : (d => new DateTime(d.Year, d.Month, 1));
                    rows = Newest(PeriodRows(trades, period), f[2]);
                }
                if (rows.Count == 0)
                    send(prefix + "E,!NO_DATA!,");
                rows.Reverse();
                foreach (var row in rows)
                    send(prefix + row);
                send(prefix + "!ENDMSG!,");
            }
        }

        static DateTime? RequestTime(string text)
        {
            return DateTime.TryParseExact(text.Trim(), "yyyyMMdd HHmmss", Invariant, DateTimeStyles.None, out var time) ? time : (DateTime?)null;
        }

        // The newest max rows of rows in time order, all of them when max is empty.
        static List<string> Newest(List<string> rows, string max)
        {
            return int.TryParse(max.Trim(), out var count) && count < rows.Count ? rows.Skip(rows.Count - count).ToList() : rows;
        }

        // time,last,size,total volume of the day,bid,ask,trade id
        static List<string> TradeRows(List<Trade> trades)
        {
            var rows = new List<string>();
            foreach (var t in trades)
                rows.Add(string.Format(Invariant, "{0:yyyy-MM-dd HH:mm:ss},{1},{2},{3},,,{4}", t.Time, Price(t.Price), t.Size, t.DayVolume, t.Id));
            return rows;
        }

        // Bars of interval seconds, stamped with their end: time,high,low,open,close,total volume
        // of the day at the end,volume of the bar.
        static List<string> IntervalRows(IEnumerable<Trade> trades, int interval)
        {
            var rows = new List<string>();
            foreach (var bar in trades.GroupBy(t => t.Time.Date.AddSeconds(((int)t.Time.TimeOfDay.TotalSeconds / interval + 1) * interval)))
            {
                var last = bar.Last();
                rows.Add(string.Format(Invariant, "{0:yyyy-MM-dd HH:mm:ss},{1},{2},{3},{4},{5},{6}", bar.Key, Price(bar.Max(t => t.Price)),
                    Price(bar.Min(t => t.Price)), Price(bar.First().Price), Price(last.Price), last.DayVolume, bar.Sum(t => t.Size)));
            }
            return rows;
        }

        // Bars of a day, week or month, stamped with their last trading day:
        // date,high,low,open,close,volume,open interest.
        static List<string> PeriodRows(IEnumerable<Trade> trades, Func<DateTime, DateTime> period)
        {
            return trades.GroupBy(t => period(t.Time.Date)).Select(bar => string.Format(Invariant, "{0:yyyy-MM-dd} 00:00:00,{1},{2},{3},{4},{5},0",
                bar.Last().Time, Price(bar.Max(t => t.Price)), Price(bar.Min(t => t.Price)), Price(bar.First().Price),
                Price(bar.Last().Price), bar.Sum(t => t.Size))).ToList();
        }
    }
}
