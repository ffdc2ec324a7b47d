using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DataProviders.IQFeedAPI
{
    /// <summary>
    /// A line connection to one port of the local market-data client (admin, level-1 or lookup).
    /// Write sends the text as given; Read returns the next line without its line end, waiting
    /// for it. Connect waits while the port is still closed, because the client is started just
    /// before its admin port is opened. The client closing the connection raises
    /// SocketClosedException; after Close, Read returns null.
    /// </summary>
    internal class IQFeedSocket
    {
        const int ConnectWaitMilliseconds = 10000;

        string _host;
        int _port;
        TcpClient _client;
        NetworkStream _stream;
        StringBuilder _received = new StringBuilder();
        byte[] _buffer = new byte[8192];
        volatile bool _closed;

        public IQFeedSocket(string host, int port)
        {
            _host = host;
            _port = port;
        }

        public void Connect()
        {
            DateTime give_up_time = DateTime.Now.AddMilliseconds(ConnectWaitMilliseconds);
            while (true)
            {
                TcpClient client = new TcpClient();
                try
                {
                    client.Connect(_host, _port);
                    _client = client;
                    _stream = client.GetStream();
                    _closed = false;
                    return;
                }
                catch (SocketException e)
                {
                    client.Close();
                    if (e.SocketErrorCode != SocketError.ConnectionRefused || DateTime.Now >= give_up_time)
                        throw;
                }
                Thread.Sleep(100);
            }
        }

        public bool Connected
        {
            get { return _client != null && !_closed; }
        }

        /// <summary>
        /// True when a line is waiting, or the client has sent data or closed the connection, so
        /// that Read returns at once.
        /// </summary>
        public bool IsDataAvailable
        {
            get
            {
                if (_received.ToString().IndexOf('\n') >= 0)
                    return true;
                try
                {
                    return Connected && _client.Client.Poll(0, SelectMode.SelectRead);
                }
                catch (ObjectDisposedException)
                {
                    return false;
                }
            }
        }

        public void Write(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            try
            {
                _stream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception e)
            {
                if (e is IOException || e is ObjectDisposedException)
                    throw new SocketClosedException(e.Message);
                throw;
            }
        }

        public string Read()
        {
            while (true)
            {
                string received = _received.ToString();
                int line_end = received.IndexOf('\n');
                if (line_end >= 0)
                {
                    _received.Remove(0, line_end + 1);
                    return received.Substring(0, line_end).TrimEnd('\r');
                }

                int count;
                try
                {
                    count = _stream.Read(_buffer, 0, _buffer.Length);
                }
                catch (Exception e)
                {
                    if (_closed)
                        return null;
                    if (!(e is IOException || e is ObjectDisposedException))
                        throw;
                    count = 0;
                }
                if (count == 0)
                {
                    if (_closed)
                        return null;
                    _closed = true;
                    _client.Close();
                    throw new SocketClosedException("Connection closed by the client program");
                }
                _received.Append(Encoding.ASCII.GetString(_buffer, 0, count));
            }
        }

        public void Close()
        {
            _closed = true;
            if (_client != null)
                _client.Close();
        }
    }
}
