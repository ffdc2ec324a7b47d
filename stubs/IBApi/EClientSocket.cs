// Stand-in for com.ib.client.EClientSocket of the IB API client library (outside code no registry
// serves). It connects over TCP to a trading server (here the stand-in in Server/), sends each
// request as one line of tab-separated fields, and a reader thread hands every line the server
// sends on to the EWrapper callback of the same name.
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace com.ib.client
{
    /// <summary>
    /// Carries each request as one line of tab-separated text over TCP, and a background reader
    /// thread turns each line the server sends into the matching EWrapper callback. The real client
    /// instead speaks TWS's own wire protocol and handles many more messages; message types this
    /// stub does not know are dropped without a callback.
    /// </summary>
    public class EClientSocket
    {
        private readonly EWrapper _wrapper;
        private readonly object _lock = new object();
        private TcpClient _client;
        private StreamWriter _writer;
        private int _client_id;

        public EClientSocket(EWrapper wrapper)
        {
            _wrapper = wrapper;
        }

        public void eConnect(String host, int port, int clientId)
        {
            lock (_lock)
            {
                if (_client != null)
                {
                    _wrapper.error(-1, 501, "Already connected.");
                    return;
                }
                try
                {
                    TcpClient client = new TcpClient();
                    client.Connect(host, port);
                    _client = client;
                    _client_id = clientId;
                    _writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false));
                    _writer.NewLine = "\n";
                    _writer.AutoFlush = true;
                }
                catch (Exception e)
                {
                    _client = null;
                    _wrapper.error(-1, 502, "Couldn't connect to TWS. " + e.Message);
                    return;
                }
                TcpClient connected = _client;
                StreamReader reader = new StreamReader(connected.GetStream(), Encoding.UTF8);
                new Thread(() => read(connected, reader)) { IsBackground = true, Name = "EReader" }.Start();
                send("HELLO", clientId);
            }
        }

        public void eDisconnect()
        {
            lock (_lock)
            {
                if (_client != null)
                {
                    _client.Close();
                    _client = null;
                }
            }
        }

        public void reqHistoricalData(int tickerId, Contract contract, String endDateTime, String durationStr,
            String barSizeSetting, String whatToShow, int useRTH, int formatDate)
        {
            send("HIST", tickerId, contract.m_symbol, contract.m_secType, contract.m_exchange, contract.m_currency,
                endDateTime, durationStr, barSizeSetting, whatToShow, useRTH, formatDate);
        }

        public void reqMktData(int tickerId, Contract contract, String genericTickList, bool snapshot)
        {
            // The stand-in server streams the default ticks (last price and size) whatever genericTickList
            // and snapshot ask.
            send("MKT", tickerId, contract.m_symbol, contract.m_secType, contract.m_exchange, contract.m_currency);
        }

        public void placeOrder(int id, Contract contract, Order order)
        {
            send("ORDER", id, contract.m_symbol, contract.m_secType, contract.m_exchange, contract.m_currency,
                order.m_action, order.m_totalQuantity, order.m_orderType, order.m_lmtPrice, order.m_auxPrice);
        }

        public void cancelOrder(int id)
        {
            send("CANCELORDER", id);
        }

        public void reqAccountUpdates(bool subscribe, String acctCode)
        {
            send("ACCOUNT", subscribe ? 1 : 0, acctCode);
        }

        private void send(params object[] fields)
        {
            string[] text = new string[fields.Length];
            for (int i = 0; i < fields.Length; i++)
                text[i] = Convert.ToString(fields[i], CultureInfo.InvariantCulture);

            lock (_lock)
            {
                if (_client == null)
                {
                    // The real client answers a request made while disconnected the same way.
                    _wrapper.error(-1, 504, "Not connected");
                    return;
                }
                try
                {
                    _writer.WriteLine(string.Join("\t", text));
                }
                catch (Exception e)
                {
                    _wrapper.error(e);
                }
            }
        }

        private void read(TcpClient client, StreamReader reader)
        {
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                    dispatch(line.Split('\t'));
            }
            catch (Exception e)
            {
                // A read that fails because eDisconnect closed the socket is no error.
                if (isConnectedTo(client))
                    _wrapper.error(e);
            }

            if (isConnectedTo(client))
            {
                eDisconnect();
                _wrapper.connectionClosed();
            }
        }

        private bool isConnectedTo(TcpClient client)
        {
            lock (_lock)
            {
                return _client == client;
            }
        }

        private void dispatch(string[] f)
        {
            CultureInfo c = CultureInfo.InvariantCulture;
            switch (f[0])
            {
                case "NEXTID":
                    _wrapper.nextValidId(int.Parse(f[1], c));
                    break;
                case "ERR":
                    _wrapper.error(int.Parse(f[1], c), int.Parse(f[2], c), f[3]);
                    break;
                case "HISTBAR":
                    _wrapper.historicalData(int.Parse(f[1], c), f[2], double.Parse(f[3], c), double.Parse(f[4], c),
                        double.Parse(f[5], c), double.Parse(f[6], c), int.Parse(f[7], c), int.Parse(f[8], c),
                        double.Parse(f[9], c), f[10] == "1");
                    break;
                case "TICKPRICE":
                    _wrapper.tickPrice(int.Parse(f[1], c), int.Parse(f[2], c), double.Parse(f[3], c), int.Parse(f[4], c));
                    break;
                case "TICKSIZE":
                    _wrapper.tickSize(int.Parse(f[1], c), int.Parse(f[2], c), int.Parse(f[3], c));
                    break;
                case "ORDERSTATUS":
                    // Unlike the real client, which passes on the parentId and whyHeld the server
                    // sends, this stub always gives 0 and an empty string.
                    _wrapper.orderStatus(int.Parse(f[1], c), f[2], int.Parse(f[3], c), int.Parse(f[4], c),
                        double.Parse(f[5], c), int.Parse(f[6], c), 0, double.Parse(f[7], c), _client_id, "");
                    break;
                case "PORTFOLIO":
                    Contract contract = new Contract();
                    contract.m_symbol = f[1];
                    contract.m_secType = f[2];
                    contract.m_exchange = f[3];
                    contract.m_currency = f[4];
                    _wrapper.updatePortfolio(contract, int.Parse(f[5], c), double.Parse(f[6], c), double.Parse(f[7], c),
                        double.Parse(f[8], c), double.Parse(f[9], c), double.Parse(f[10], c), f[11]);
                    break;
            }
        }
    }
}
