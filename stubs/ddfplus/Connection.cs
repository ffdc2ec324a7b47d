// Stand-in for the ddfplus client library's Connection and ddfplus.Net status types (outside code
// no registry serves): the process's one link to the ddfplus server, its login settings and status.
// It speaks a line protocol (tab-separated fields) to Server:Port, the stand-in server of
// stubs/ddfplus/Server:  LOGIN user password -> OK | ERR text;  GO symbol,symbol... -> the stream of
// <QUOTE .../> and <TIMESTAMP .../> lines for those symbols;  HISTORY ... (see Historical.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ddfplus.Net
{
    public enum Status { Disconnected, Connecting, Connected, Authenticating }

    public class StatusChangeEventArgs : EventArgs
    {
        public StatusChangeEventArgs(Status previousStatus, Status newStatus)
        {
            PreviousStatus = previousStatus;
            NewStatus = newStatus;
        }

        public Status PreviousStatus { get; private set; }
        public Status NewStatus { get; private set; }
    }
}

namespace ddfplus
{
    public static class Connection
    {
        public static string Username { get; set; } = "";
        public static string Password { get; set; } = "";
        public static string Server { get; set; } = "qs01.ddfplus.com";
        public static int Port { get; set; } = 7500;

        /// <summary>User information; "usercredentials" holds the server's verdict on the login: "ok" or "fail".</summary>
        public static Hashtable Properties { get; } = Hashtable.Synchronized(new Hashtable());

        public static event EventHandler<Net.StatusChangeEventArgs> StatusChange;

        static readonly object _lock = new object();
        static readonly List<Client> _clients = new List<Client>();
        static readonly Dictionary<string, Quote> _last_quotes = new Dictionary<string, Quote>();
        static Net.Status _status = Net.Status.Disconnected;
        static Link _stream;
        static bool _streaming, _resubscribe;

        /// <summary>Logs in once with the current Username and Password and keeps the answer in Properties.</summary>
        public static void RefreshUserInfo()
        {
            try
            {
                using (Link link = new Link())
                    Properties["usercredentials"] = link.Login() == null ? "ok" : "fail";
            }
            catch (Exception)
            {
                Properties.Remove("usercredentials");
            }
        }

        internal static Quote GetQuote(string symbol)
        {
            lock (_lock)
            {
                Quote quote;
                return _last_quotes.TryGetValue(symbol, out quote) ? quote : null;
            }
        }

        /// <summary>Called when a client's symbols change: asks the server for the symbols of all clients.</summary>
        internal static void Subscribe(Client client)
        {
            lock (_lock)
            {
                _clients.Remove(client);
                if (client.SymbolList.Length > 0)
                    _clients.Add(client);

                if (_stream != null)
                {
                    try
                    {
                        _stream.Send("GO", AllSymbols());
                    }
                    catch (Exception)
                    {
                        _resubscribe = true;    // the link is going down: a new one follows
                    }
                }
                else if (_streaming)
                    _resubscribe = true;    // sent by the link being made, or by a new one once this one is gone
                else
                    StartStream();
            }
        }

        static void StartStream()
        {
            _resubscribe = false;
            if (_clients.Count == 0)
                return;
            _streaming = true;
            new Thread(Stream) { IsBackground = true, Name = "ddfplus stream" }.Start();
        }

        static string AllSymbols()
        {
            HashSet<string> symbols = new HashSet<string>();
            foreach (Client client in _clients)
                symbols.UnionWith(client.SymbolList);
            return string.Join(",", symbols);
        }

        static void SetStatus(Net.Status status)
        {
            Net.Status previous = _status;
            _status = status;
            if (previous != status && StatusChange != null)
                StatusChange(null, new Net.StatusChangeEventArgs(previous, status));
        }

        static Client[] Clients()
        {
            lock (_lock)
                return _clients.ToArray();
        }

        static void Stream()
        {
            Link link = null;
            try
            {
                SetStatus(Net.Status.Connecting);
                link = new Link();
                SetStatus(Net.Status.Connected);

                string refusal = link.Login();
                Properties["usercredentials"] = refusal == null ? "ok" : "fail";
                if (refusal != null)
                    return;

                lock (_lock)
                {
                    _stream = link;
                    _resubscribe = false;
                    link.Send("GO", AllSymbols());
                }

                string line;
                while ((line = link.Reader.ReadLine()) != null)
                {
                    if (line.StartsWith("<QUOTE"))
                    {
                        Quote quote = new Quote(line);
                        lock (_lock)
                            _last_quotes[quote.Symbol] = quote;
                        foreach (Client client in Clients())
                            if (Array.IndexOf(client.SymbolList, quote.Symbol) >= 0)
                                client.OnNewQuote(quote);
                    }
                    else if (line.StartsWith("<TIMESTAMP"))
                    {
                        DateTime timestamp = Quote.ParseTime(System.Xml.Linq.XElement.Parse(line), "time");
                        foreach (Client client in Clients())
                            client.OnNewTimestamp(timestamp);
                    }
                }
                throw new IOException("Connection closed by the server");
            }
            catch (Exception e)
            {
                lock (_lock)
                    _stream = null;
                foreach (Client client in Clients())
                    client.OnError(Error.Connection, e.Message);
            }
            finally
            {
                lock (_lock)
                    _stream = null;
                if (link != null)
                    link.Dispose();
                SetStatus(Net.Status.Disconnected);
                lock (_lock)
                {
                    _streaming = false;
                    if (_resubscribe)
                        StartStream();
                }
            }
        }
    }

    /// <summary>One TCP link to Connection.Server:Port.</summary>
    internal class Link : IDisposable
    {
        readonly TcpClient _tcp;
        public readonly StreamReader Reader;
        readonly StreamWriter _writer;

        public Link()
        {
            _tcp = new TcpClient(Connection.Server, Connection.Port);
            NetworkStream stream = _tcp.GetStream();
            Reader = new StreamReader(stream, Encoding.UTF8);
            _writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
        }

        public int ReceiveTimeout { set { _tcp.ReceiveTimeout = value; } }

        public void Send(params object[] fields)
        {
            lock (_writer)
                _writer.WriteLine(string.Join("\t", fields));
        }

        /// <summary>Returns null when the server takes the login, else its reason.</summary>
        public string Login()
        {
            Send("LOGIN", Connection.Username, Connection.Password);
            string answer = Reader.ReadLine();
            if (answer == null)
                throw new IOException("Connection closed by the server");
            return answer == "OK" ? null : answer.Substring(answer.IndexOf('\t') + 1);
        }

        public void Dispose()
        {
            _tcp.Close();
        }
    }
}
