// Stand-in for the trading server (TWS / gateway) that the IB API client connects to, which cannot
// be had here. It listens on 127.0.0.1 and answers the stand-in EClientSocket (stubs/IBApi) from a
// CSV file of bars given to it (Symbol,DateTime,Open,High,Low,Close,Volume; times in UTC):
// historical requests get the file's rows of the symbol inside the requested window, joined into
// the requested bar size; market-data requests get a trade every tick interval, stepping through
// the symbol's rows (price = Close, size = Volume) and starting over at the end; market orders fill
// at the current price, limit orders when the price reaches the limit; positions are kept for one
// account and reported to the clients that subscribed to account updates.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace IBApiServer
{
    /// <summary>
    /// Simulates a trading server from a CSV of bars, which the constructor loads per symbol and
    /// sorts by time. Start opens the listener, an accept thread that gives each client its own
    /// reader thread, and a timer. Request handling and timer ticks run under one shared lock. A
    /// symbol's feed exists only after its first market-data request or order, so each tick
    /// advances only those feeds, sends trades to the tickers that asked for them and retries
    /// working limit orders. Unlike the real server, it keeps a single account for all clients.
    /// </summary>
    public class TradingServer
    {
        public const string AccountName = "STANDIN";

        class Row { public DateTime Time; public double Open, High, Low, Close; public long Volume; }

        class Feed { public List<Row> Rows; public int Index; public Row Current { get { return Rows[Index]; } } }

        class PendingOrder
        {
            public int Id, PermId, Quantity;
            public string Symbol, SecType, Exchange, Currency, Action, Type;
            public double Limit;
        }

        class Position { public string SecType, Exchange, Currency; public int Quantity; public double AverageCost, Realized, Price; }

        class Client
        {
            public TcpClient Tcp;
            public StreamWriter Writer;
            public bool Account;
            public Dictionary<int, string> Tickers = new Dictionary<int, string>();
            public Dictionary<int, PendingOrder> Orders = new Dictionary<int, PendingOrder>();
        }

        static readonly CultureInfo C = CultureInfo.InvariantCulture;

        readonly Dictionary<string, List<Row>> _rows = new Dictionary<string, List<Row>>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Feed> _feeds = new Dictionary<string, Feed>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, Position> _positions = new Dictionary<string, Position>(StringComparer.OrdinalIgnoreCase);
        readonly List<Client> _clients = new List<Client>();
        readonly object _lock = new object();
        readonly int _tick_milliseconds;
        readonly TcpListener _listener;
        Timer _timer;
        int _next_order_id = 1, _next_perm_id = 1;

        public TradingServer(string csvPath, int port, int tickMilliseconds)
        {
            foreach (string line in File.ReadAllLines(csvPath))
            {
                string[] f = line.Split(',');
                if (f.Length < 7 || f[0].Trim() == "Symbol" || line.Trim().Length == 0)
                    continue;
                Row row = new Row
                {
                    Time = DateTime.Parse(f[1], C, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal),
                    Open = double.Parse(f[2], C), High = double.Parse(f[3], C), Low = double.Parse(f[4], C),
                    Close = double.Parse(f[5], C), Volume = long.Parse(f[6], C)
                };
                List<Row> rows;
                if (!_rows.TryGetValue(f[0].Trim(), out rows))
                    _rows.Add(f[0].Trim(), rows = new List<Row>());
                rows.Add(row);
            }
            foreach (List<Row> rows in _rows.Values)
                rows.Sort((a, b) => a.Time.CompareTo(b.Time));

            _tick_milliseconds = tickMilliseconds;
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            _listener.Start();
            new Thread(accept) { IsBackground = true, Name = "TradingServer accept" }.Start();
            _timer = new Timer(tick, null, _tick_milliseconds, _tick_milliseconds);
        }

        public void Stop()
        {
            _timer.Dispose();
            _listener.Stop();
            lock (_lock)
            {
                foreach (Client client in _clients)
                    client.Tcp.Close();
                _clients.Clear();
            }
        }

        void accept()
        {
            try
            {
                while (true)
                {
                    TcpClient tcp = _listener.AcceptTcpClient();
                    Client client = new Client { Tcp = tcp, Writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true } };
                    lock (_lock)
                        _clients.Add(client);
                    new Thread(() => serve(client)) { IsBackground = true, Name = "TradingServer client" }.Start();
                }
            }
            catch (SocketException)
            {
                // Stop closed the listener.
            }
        }

        void serve(Client client)
        {
            try
            {
                StreamReader reader = new StreamReader(client.Tcp.GetStream(), Encoding.UTF8);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    lock (_lock)
                    {
                        try
                        {
                            handle(client, line.Split('\t'));
                        }
                        catch (Exception e)
                        {
                            send(client, "ERR", -1, 320, "Error reading request: " + e.Message);
                        }
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            // A client's subscriptions and working orders end with its connection.
            lock (_lock)
                _clients.Remove(client);
            client.Tcp.Close();
        }

        static void send(Client client, params object[] fields)
        {
            try
            {
                client.Writer.WriteLine(string.Join("\t", fields.Select(x => Convert.ToString(x, C)).ToArray()));
            }
            catch (Exception)
            {
                // The client's reader thread sees the broken connection and drops it.
            }
        }

        void handle(Client client, string[] f)
        {
            int id = f.Length > 1 ? int.Parse(f[1], C) : 0;
            List<Row> rows = null;
            if ((f[0] == "HIST" || f[0] == "MKT" || f[0] == "ORDER") && !_rows.TryGetValue(f[2], out rows))
            {
                send(client, "ERR", id, 200, "No security definition has been found for the request");
                return;
            }
            switch (f[0])
            {
                case "HELLO":
                    send(client, "NEXTID", _next_order_id);
                    break;
                case "HIST":
                    historical(client, id, rows, f[6], f[7], f[8]);
                    break;
                case "MKT":
                    send_trade(client, id, feed(f[2], rows).Current);
                    client.Tickers[id] = f[2];
                    break;
                case "ORDER":
                    place(client, id, f);
                    break;
                case "CANCELORDER":
                    PendingOrder order;
                    if (client.Orders.TryGetValue(id, out order))
                    {
                        client.Orders.Remove(id);
                        send(client, "ORDERSTATUS", id, "Cancelled", 0, order.Quantity, 0, order.PermId, 0);
                    }
                    else
                        send(client, "ERR", id, 135, "Can't find order with id =" + id);
                    break;
                case "ACCOUNT":
                    client.Account = f[1] == "1";
                    if (client.Account)
                        foreach (KeyValuePair<string, Position> p in _positions)
                            send_position(client, p.Key, p.Value);
                    break;
            }
        }

        Feed feed(string symbol, List<Row> rows)
        {
            Feed feed;
            if (!_feeds.TryGetValue(symbol, out feed))
                _feeds.Add(symbol, feed = new Feed { Rows = rows });
            return feed;
        }

        static void send_trade(Client client, int tickerId, Row row)
        {
            send(client, "TICKPRICE", tickerId, 4, row.Close, 0);
            send(client, "TICKSIZE", tickerId, 5, (int)Math.Min(row.Volume, int.MaxValue));
        }

        void historical(Client client, int reqId, List<Row> rows, string endText, string duration, string barSize)
        {
            DateTime end, start;
            Func<DateTime, DateTime> bar_start;
            try
            {
                // "yyyyMMdd HH:mm:ss", followed by a time zone: the stand-in's clock is UTC.
                end = DateTime.ParseExact(endText.Trim().Substring(0, 17), "yyyyMMdd HH:mm:ss", C);
                start = go_back(end, duration);
                bar_start = bar_start_of(barSize);
            }
            catch (Exception e)
            {
                send(client, "ERR", reqId, 321, "Error validating request: " + e.Message);
                return;
            }

            bool daily = barSize.Contains("day") || barSize.Contains("week") || barSize.Contains("month");
            List<Row> bar = new List<Row>();
            foreach (Row row in rows.Where(r => r.Time >= start && r.Time < end))
            {
                if (bar.Count > 0 && bar_start(row.Time) != bar_start(bar[0].Time))
                {
                    send_bar(client, reqId, bar, bar_start(bar[0].Time), daily);
                    bar.Clear();
                }
                bar.Add(row);
            }
            if (bar.Count > 0)
                send_bar(client, reqId, bar, bar_start(bar[0].Time), daily);

            string finished = "finished-" + start.ToString("yyyyMMdd  HH:mm:ss", C) + "-" + end.ToString("yyyyMMdd  HH:mm:ss", C);
            send(client, "HISTBAR", reqId, finished, -1, -1, -1, -1, -1, -1, -1, 0);
        }

        static void send_bar(Client client, int reqId, List<Row> rows, DateTime time, bool daily)
        {
            long volume = rows.Sum(r => r.Volume);
            double wap = volume > 0 ? rows.Sum(r => r.Close * r.Volume) / volume : rows[rows.Count - 1].Close;
            // Intraday bars in seconds since 1970, as the client asks (formatDate 2).
            string date = daily ? time.ToString("yyyyMMdd", C)
                : ((long)(time - new DateTime(1970, 1, 1)).TotalSeconds).ToString(C);
            send(client, "HISTBAR", reqId, date, rows[0].Open, rows.Max(r => r.High), rows.Min(r => r.Low),
                rows[rows.Count - 1].Close, (int)Math.Min(volume, int.MaxValue), rows.Count, wap, 0);
        }

        static DateTime go_back(DateTime end, string duration)
        {
            string[] p = duration.Trim().Split(' ');
            int n = int.Parse(p[0], C);
            // Only second and day durations are accepted here; the real server also takes W, M and
            // Y, which this stub rejects with error 321.
            switch (p[1])
            {
                case "S": return end.AddSeconds(-n);
                case "D": return end.AddDays(-n);
            }
            throw new FormatException("duration " + duration);
        }

        static Func<DateTime, DateTime> bar_start_of(string barSize)
        {
            string[] p = barSize.Trim().Split(' ');
            int n = int.Parse(p[0], C);
            string unit = p[1].TrimEnd('s');
            if (unit == "day" && n == 1)
                return t => t.Date;
            if (unit == "week" && n == 1)
                return t => t.Date.AddDays(-(((int)t.DayOfWeek + 6) % 7));
            if (unit == "month" && n == 1)
                return t => new DateTime(t.Year, t.Month, 1);
            // Only seconds, minutes and single day, week or month bars are supported; an hour bar
            // size such as "1 hour", which the real server accepts, gives 0 seconds here and is
            // rejected with error 321.
            long seconds = n * (unit == "sec" ? 1 : unit == "min" ? 60 : 0);
            if (seconds == 0)
                throw new FormatException("bar size " + barSize);
            return t => new DateTime(t.Ticks - t.Ticks % (seconds * TimeSpan.TicksPerSecond));
        }

        void place(Client client, int id, string[] f)
        {
            string type = f[8];
            // The real server also takes stop and other order types; this stub rejects everything
            // but market and limit orders with error 387.
            if (type != "MKT" && type != "LMT")
            {
                send(client, "ERR", id, 387, "Unsupported order type " + type);
                return;
            }
            _next_order_id = Math.Max(_next_order_id, id + 1);

            // An order id that is still working is modified, as the real server does.
            PendingOrder order;
            if (!client.Orders.TryGetValue(id, out order))
                client.Orders.Add(id, order = new PendingOrder { Id = id, PermId = _next_perm_id++ });
            order.Symbol = f[2];
            order.SecType = f[3];
            order.Exchange = f[4];
            order.Currency = f[5];
            order.Action = f[6];
            order.Quantity = int.Parse(f[7], C);
            order.Type = type;
            order.Limit = double.Parse(f[9], C);

            send(client, "ORDERSTATUS", id, "Submitted", 0, order.Quantity, 0, order.PermId, 0);
            try_fill(client, order, feed(order.Symbol, _rows[order.Symbol]).Current.Close);
        }

        void try_fill(Client client, PendingOrder order, double price)
        {
            bool buy = order.Action == "BUY";
            if (order.Type == "LMT" && (buy ? price > order.Limit : price < order.Limit))
                return;

            client.Orders.Remove(order.Id);
            send(client, "ORDERSTATUS", order.Id, "Filled", order.Quantity, 0, price, order.PermId, price);

            Position position;
            if (!_positions.TryGetValue(order.Symbol, out position))
                _positions.Add(order.Symbol, position = new Position { SecType = order.SecType, Exchange = order.Exchange, Currency = order.Currency });
            int change = buy ? order.Quantity : -order.Quantity;
            int old = position.Quantity;
            if (old == 0 || Math.Sign(old) == Math.Sign(change))
                position.AverageCost = (position.AverageCost * Math.Abs(old) + price * Math.Abs(change)) / Math.Abs(old + change);
            else
            {
                int closed = Math.Min(Math.Abs(old), Math.Abs(change));
                position.Realized += (price - position.AverageCost) * closed * Math.Sign(old);
                if (Math.Abs(change) > Math.Abs(old))
                    position.AverageCost = price;
            }
            position.Quantity = old + change;
            position.Price = price;

            foreach (Client c in _clients.Where(x => x.Account))
                send_position(c, order.Symbol, position);
        }

        static void send_position(Client client, string symbol, Position p)
        {
            send(client, "PORTFOLIO", symbol, p.SecType, p.Exchange, p.Currency, p.Quantity, p.Price, p.Quantity * p.Price,
                p.AverageCost, (p.Price - p.AverageCost) * p.Quantity, p.Realized, AccountName);
        }

        void tick(object state)
        {
            lock (_lock)
            {
                foreach (KeyValuePair<string, Feed> pair in _feeds)
                {
                    Feed feed = pair.Value;
                    feed.Index = (feed.Index + 1) % feed.Rows.Count;
                    foreach (Client client in _clients)
                    {
                        foreach (KeyValuePair<int, string> ticker in client.Tickers)
                            if (string.Equals(ticker.Value, pair.Key, StringComparison.OrdinalIgnoreCase))
                                send_trade(client, ticker.Key, feed.Current);
                        foreach (PendingOrder order in client.Orders.Values.ToList())
                            if (string.Equals(order.Symbol, pair.Key, StringComparison.OrdinalIgnoreCase))
                                try_fill(client, order, feed.Current.Close);
                    }
                }
            }
        }
    }
}
