/*
 * Connects to the IB trading server and serves three kinds of request on top of BrokerBase.
 * Historical bars are gathered by blocking requests, each waiting until the server marks its
 * answer finished. Streamed trades are built from a last-price tick followed by a last-size tick.
 * Orders are kept in a dictionary by id so that status and error callbacks can find them. Connect
 * blocks until the server's next-valid-id or error callback answers. The SetupEvents methods
 * attach the socket callbacks for each request kind, and the historical and tick callbacks drop
 * rows whose id is not the one stored when the request was sent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

using com.ib.client;

using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Data.Providers;
using talmeZa.Instruments;
using talmeZa.Trading;

using melretix.Serialization;

namespace DataProviders.IB
{
    /// <summary>
    /// Data provider and broker over the IB API: it connects to the trading server (TWS or the
    /// gateway) through IBSocket, loads historical bars, streams trades, and places, modifies and
    /// cancels orders, raising OrderStatusChanged from the server's order status callbacks.
    /// Request and order ids share one counter, started from the server's next valid id, so an
    /// error callback's id names one of them.
    /// </summary>
    [DataProviderAttribute("Interactive Brokers", "{7DC7AC19-8B56-45E4-B73B-07A3A937AC69}")]
    public class IBDataProvider : BrokerBase<IBTradeOrder>, IBroker, IHistoricalBarDataProvider, IRealTimeBarDataProvider
    {
        // IB API tick fields
        private const int LastPriceField = 4;
        private const int LastSizeField = 5;

        /// <summary>
        /// Bounds how long Connect waits for the server's first answer: 10000 ms, so a silent
        /// server fails the connection after ten seconds.
        /// </summary>
        private const int ConnectTimeoutMilliseconds = 10000;

        // current version of class, used for serialization and deserialization
        private const int _current_version = 1;

        /// <summary>
        /// Host, port and client id passed to eConnect; SerializeGlobalProperties saves and loads
        /// them.
        /// </summary>
        private IBDataProviderGlobalProperties _global_properties = new IBDataProviderGlobalProperties();
        private IBDataProviderPrivateProperties _private_properties = new IBDataProviderPrivateProperties();

        private IBSocket _socket = new IBSocket();

        /// <summary>
        /// Set by whichever of socket_NextValidId or socket_Error answers first after Connect
        /// resets it; socket_Error also polls it to tell a connection failure from a later error.
        /// </summary>
        private ManualResetEvent _connect_answered = new ManualResetEvent(false);
        /// <summary>
        /// Null unless an error arrived before the next valid id; Connect treats any non-null value
        /// as a failed connection.
        /// </summary>
        private string _connect_error;
        /// <summary>
        /// Next order or request id; NextId hands it out under Lock, and socket_NextValidId can
        /// only raise it.
        /// </summary>
        private int _next_id;

        /// <summary>
        /// Orders sent through PlaceOrder, keyed by their id, so status and error callbacks can
        /// find the order they concern; read and written under Lock.
        /// </summary>
        private Dictionary<int, IBTradeOrder> _orders = new Dictionary<int, IBTradeOrder>();

        private BarRequest _bar_request;
        /// <summary>
        /// Id of the historical request in flight, -1 before any; rows and errors carrying another
        /// id are not treated as part of it.
        /// </summary>
        private int _historical_request_id = -1;
        /// <summary>
        /// Bars gathered across every window of one historical request; cleared at the start of
        /// ProcessHistoricalRequest and sorted before they are handed on.
        /// </summary>
        private List<Bar> _historical_bars = new List<Bar>();
        /// <summary>
        /// Released by the finished row, by an error carrying the request id or by a disconnection;
        /// any of these ends the wait in RequestHistoricalBars.
        /// </summary>
        private ManualResetEvent _historical_request_ended = new ManualResetEvent(false);

        private int _market_data_id = -1;
        /// <summary>
        /// Price of the last trade tick, held until the matching size tick arrives.
        /// </summary>
        private double _last_price;

        #region Properties

        // Each instance has its own connection.
        public bool SingletonBroker
        {
            get { return false; }
        }

        public bool SingletonRealTimeDataProvider
        {
            get { return false; }
        }

        public override DataProviderGlobalProperties GlobalProperties
        {
            get { return _global_properties; }
        }

        public override DataProviderPrivateProperties PrivateProperties
        {
            get { return _private_properties; }
        }

        #endregion

        #region Connection

        protected override bool Connect()
        {
            _connect_error = null;
            // Reset before connecting so that an answer to an earlier attempt is not taken as this
            // one's.
            _connect_answered.Reset();

            _socket.EClientSocket.eConnect(_global_properties.Host, _global_properties.Port, _global_properties.ClientId);

            // The server answers a connection with the next valid id; a failed connection
            // answers through the error callback.
            if (WaitHandle.WaitAny(new WaitHandle[] { _connect_answered, ShutdownEvent }, ConnectTimeoutMilliseconds, false) == 0 &&
                _connect_error == null)
            {
                return true;
            }

            // On every failure path the socket is closed. The error message is reported if one
            // came; after a timeout (WaitTimeout) or a shutdown (index 1) a generic message is
            // reported instead.
            _socket.EClientSocket.eDisconnect();
            OnConnectionError(_connect_error != null ? _connect_error : "The trading server did not answer");
            return false;
        }

        protected override void Run()
        {
            try
            {
                base.Run();
            }
            finally
            {
                // A held thread returns from Run on shutdown only.
                if (HoldThread)
                    Disconnect();
            }
        }

        public override void Disconnect()
        {
            _socket.EClientSocket.eDisconnect();
        }

        /// <summary>
        /// Post-increment under Lock: with _next_id at 7 the caller gets 7 and the next caller gets
        /// 8, so two threads never receive the same id.
        /// </summary>
        private int NextId()
        {
            lock (Lock)
            {
                return _next_id++;
            }
        }

        private Contract CreateContract(Instrument instrument)
        {
            Contract contract = new Contract();
            contract.m_symbol = SymbolOf(instrument);
            switch (instrument.InstrumentType)
            {
                case InstrumentType.Stock:
                    contract.m_secType = "STK";
                    break;
                case InstrumentType.Futures:
                    contract.m_secType = "FUT";
                    break;
                case InstrumentType.Index:
                    contract.m_secType = "IND";
                    break;
                case InstrumentType.Forex:
                    contract.m_secType = "CASH";
                    break;
                // For any other instrument type OnUnsupportedInstrumentType is called and
                // m_secType is left unset.
                default:
                    OnUnsupportedInstrumentType(instrument.InstrumentType);
                    break;
            }
            contract.m_exchange = instrument.Exchange.Abbreviation;
            contract.m_currency = instrument.Currency;
            return contract;
        }

        /// <summary>
        /// The symbol given for this provider when the instrument is the current one.
        /// </summary>
        private string SymbolOf(Instrument instrument)
        {
            return (instrument == CurrentInstrument && Symbol != null) ? Symbol : instrument.SymbolName;
        }

        private void socket_NextValidId(int orderId)
        {
            lock (Lock)
            {
                // Only raises the counter. If ids 1 to 9 were already handed out, _next_id is 10;
                // a server answer of 4 leaves it at 10, so ids already given are not handed out
                // again.
                if (orderId > _next_id)
                    _next_id = orderId;
            }
            // Set only after the counter is updated, so Connect returns only once NextId gives ids
            // the server accepts.
            _connect_answered.Set();
        }

        private void socket_Error(object sender, IBSocket.ErrorEventArgs e)
        {
            // Polls without blocking. While no answer has come, any error is taken as the reason
            // the connection failed, and it wakes Connect.
            if (!_connect_answered.WaitOne(0, false))
            {
                _connect_error = e.ErrorMessage;
                _connect_answered.Set();
                return;
            }

            IBTradeOrder order = null;
            if (e.Id.HasValue)
            {
                lock (Lock)
                {
                    _orders.TryGetValue(e.Id.Value, out order);
                }
            }

            // An id that names a placed order makes this an order error. Any other error goes to
            // OnError; if its id is the running historical request, the wait for that request's
            // bars is ended.
            if (order != null)
            {
                OnOrderError(order, e.ErrorMessage);
            }
            else
            {
                OnError(e.ErrorMessage);
                if (e.Id.HasValue && e.Id.Value == _historical_request_id)
                    _historical_request_ended.Set();
            }
        }

        private void socket_Disconnection(object sender, EventArgs e)
        {
            OnConnectionError("The trading server closed the connection");
            // Wakes a waiting historical request, because no finished row can arrive on a closed
            // connection.
            _historical_request_ended.Set();
        }

        #endregion

        #region Historical bars

        protected override void ProcessHistoricalRequest()
        {
            _bar_request = HistoricalBarRequest;
            string bar_size = null;
            // Each bar type maps to a one-unit IB bar size; Intraday always asks for one-minute
            // bars.
            switch (_bar_request.TypeOfBarsToGet)
            {
                case BarType.Second:
                    bar_size = "1 secs";
                    break;
                case BarType.Intraday:
                    bar_size = "1 min";
                    break;
                case BarType.Daily:
                    bar_size = "1 day";
                    break;
                case BarType.Weekly:
                    bar_size = "1 week";
                    break;
                case BarType.Monthly:
                    bar_size = "1 month";
                    break;
                default:
                    // For any other bar type OnUnsupportedBarType is called and bar_size stays
                    // null.
                    OnUnsupportedBarType();
                    break;
            }
            Contract contract = CreateContract(_bar_request.Instrument);
            InstrumentDataRange range = _bar_request.DataRange;
            _historical_bars.Clear();

            // A start-and-end range takes a single request; only BarsBack ranges step back in
            // windows.
            if (range.DataRangeType != InstrumentDataRangeType.BarsBack)
            {
                RequestHistoricalBars(contract, bar_size, range.StartTime, range.EndTime);
            }
            else
            {
                // Windows going back from the end, until the bars are enough or the server has
                // none for too long.
                DateTime end = range.EndTime;
                // Counts windows in a row that added no bars. A window that adds any bars resets
                // it, so a run of 0, 1, 2 goes back to 0 after a non-empty window.
                int consecutive_empty_results = 0;
                while (_historical_bars.Count < range.BarsBack && !IsShutdown &&
                       !IsTooManyConsecutiveEmptyResults(consecutive_empty_results))
                {
                    DateTime start = GetNextHistoricalRequestStartTime(end, consecutive_empty_results);
                    int loaded = _historical_bars.Count;
                    RequestHistoricalBars(contract, bar_size, start, end);
                    consecutive_empty_results = (_historical_bars.Count == loaded) ? consecutive_empty_results + 1 : 0;
                    // The next window ends where this one started, so the windows adjoin going
                    // back in time.
                    end = start;
                }
            }

            // After a shutdown the gathered bars are dropped and OnNewBars is not raised.
            if (!IsShutdown)
            {
                // Windows arrive newest first, so the bars are sorted into ascending start time
                // before the collection is built. The last window may bring the count past
                // BarsBack; every loaded bar is passed on.
                _historical_bars.Sort((a, b) => a.StartTime.CompareTo(b.StartTime));
                BarCollection bars = BarFactory.CreateBarCollection(_bar_request);
                foreach (Bar bar in _historical_bars)
                    bars.Add(bar);
                OnNewBars(bars);
            }
        }

        /// <summary>
        /// Asks for the bars from start to end (the instrument's local time) and waits for the
        /// server to end its answer.
        /// </summary>
        private void RequestHistoricalBars(Contract contract, string barSize, DateTime start, DateTime end)
        {
            DateTime universal_end = CurrentInstrument.TimeZone.ToUniversalTime(end);
            // Durations up to one day are sent as seconds and longer ones as whole days rounded
            // up. For example, 2 hours is 7200 seconds and gives "7200 S"; 3.5 days is 302400
            // seconds and gives "4 D", which reaches back further than start.
            double seconds = Math.Ceiling((end - start).TotalSeconds);
            string duration = (seconds <= 86400) ? string.Format(CultureInfo.InvariantCulture, "{0} S", seconds)
                : string.Format(CultureInfo.InvariantCulture, "{0} D", Math.Ceiling(seconds / 86400));

            // Reset before sending so that a leftover signal from the previous window cannot end
            // this wait early; the new id makes rows of any older request be ignored.
            _historical_request_ended.Reset();
            _historical_request_id = NextId();
            // The end time is sent as UTC with a GMT suffix. "TRADES" asks for trade bars, 0
            // includes data outside regular trading hours, and 2 asks for intraday times as
            // seconds since 1970.
            _socket.EClientSocket.reqHistoricalData(_historical_request_id, contract,
                universal_end.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture) + " GMT",
                duration, barSize, "TRADES", 0, 2);

            // Blocks with no timeout until the request ends or a shutdown happens.
            WaitHandle.WaitAny(new WaitHandle[] { _historical_request_ended, ShutdownEvent });
        }

        private void socket_HistoricalData(int reqId, string date, double open, double high, double low,
            double close, int volume, int count, double WAP, bool hasGaps)
        {
            if (reqId != _historical_request_id)
                return;

            // The server closes each answer with a row whose date begins with "finished"; that row
            // carries no bar.
            if (date.StartsWith("finished"))
            {
                _historical_request_ended.Set();
                return;
            }

            // Daily and longer bars come dated in the exchange's time, intraday ones in seconds
            // since 1970 (UTC).
            DateTime universal_time = (date.Length == 8)
                ? CurrentInstrument.TimeZone.ToUniversalTime(DateTime.ParseExact(date, "yyyyMMdd", CultureInfo.InvariantCulture))
                : new DateTime(1970, 1, 1).AddSeconds(long.Parse(date, CultureInfo.InvariantCulture));

            // The volume is the trade count when the request asks for tick-count volume, and the
            // traded volume otherwise.
            _historical_bars.Add(BarFactory.CreateBar(_bar_request, universal_time, open, high, low, close,
                (_bar_request.BarVolumeType == BarVolumeType.TickCount) ? count : volume));
        }

        #endregion

        #region Real-time trades

        protected override void ProcessRealTimeBarRequest()
        {
            RequestMarketData();
        }

        protected override void ProcessRealTimeQuotesRequest()
        {
            RequestMarketData();
        }

        private void RequestMarketData()
        {
            // Each market data request gets a fresh id, and only the latest id is kept, so ticks
            // for an older subscription are ignored.
            _market_data_id = NextId();
            _socket.EClientSocket.reqMktData(_market_data_id, CreateContract(CurrentInstrument), "", false);
        }

        private void socket_TickPrice(int tickerId, int field, double price, int canAutoExecute)
        {
            // Only the last-price field of the current subscription is kept; every other tick
            // field is dropped.
            if (tickerId == _market_data_id && field == LastPriceField)
                SafeWrite(ref _last_price, price);
        }

        /// <summary>
        /// The server sends a trade's price, then its size, so the size completes the trade.
        /// </summary>
        private void socket_TickSize(int tickerId, int field, int size)
        {
            if (tickerId == _market_data_id && field == LastSizeField)
                OnNewTrade(UtcNow, SafeRead(ref _last_price), size);
        }

        #endregion

        #region Brokerage

        protected override void ProcessBrokerageRequest()
        {
            // Subscribes to updates for the account, which bring the socket_UpdatePortfolio
            // callbacks; the empty string is the account code.
            _socket.EClientSocket.reqAccountUpdates(true, "");
        }

        public void PlaceOrder(BrokerTradeOrder order)
        {
            // The order must be an IBTradeOrder; the cast throws for any other type.
            IBTradeOrder ib_order = (IBTradeOrder)order;
            if (!Connected)
            {
                OnOrderError(order, "Not connected to the trading server");
                return;
            }

            lock (Lock)
            {
                // A negative OrderId marks an order never sent. It gets a new id and is registered
                // before placeOrder, so that status callbacks find it. An order placed again keeps
                // its id, and the server takes that as a change to the existing order.
                if (ib_order.OrderId < 0)
                {
                    ib_order.OrderId = NextId();
                    _orders.Add(ib_order.OrderId, ib_order);
                }
            }

            // PendingSubmit is raised before the order is sent.
            OnOrderStatusChanged(order, BrokerTradeOrderStatus.PendingSubmit);
            _socket.EClientSocket.placeOrder(ib_order.OrderId, CreateContract(order.Instrument), ib_order.CreateOrder());
        }

        public void CancelOrder(BrokerTradeOrder order)
        {
            // Unlike PlaceOrder, there is no connection check here: PendingCancel is raised and
            // the cancel is sent in any state.
            OnOrderStatusChanged(order, BrokerTradeOrderStatus.PendingCancel);
            _socket.EClientSocket.cancelOrder(((IBTradeOrder)order).OrderId);
        }

        /// <summary>
        /// The trading server computes no what-if figures for an order.
        /// </summary>
        public bool SimulateOrder(BrokerTradeOrder order)
        {
            return false;
        }

        private void socket_OrderStatus(int orderId, String status, int filled, int remaining, double avgFillPrice,
            int permId, int parentId, double lastFillPrice, int clientId, String whyHeld)
        {
            // Fill receives only the new part. With 100 already filled and the server reporting
            // 300, Fill gets 200; a repeated or lower total fills nothing.
            IBTradeOrder order;
            lock (Lock)
            {
                if (!_orders.TryGetValue(orderId, out order))
                    return;
            }

            // The server reports the total filled so far.
            if (filled > order.Filled)
                order.Fill(filled - order.Filled, avgFillPrice, lastFillPrice);

            // A status string that exactly matches a BrokerTradeOrderStatus name is passed on as
            // that value; any other string is passed on as text.
            if (Enum.IsDefined(typeof(BrokerTradeOrderStatus), status))
                OnOrderStatusChanged(order, (BrokerTradeOrderStatus)Enum.Parse(typeof(BrokerTradeOrderStatus), status));
            else
                OnOrderStatusChanged(order, status);
        }

        private void socket_UpdatePortfolio(Contract contract, int position, double marketPrice, double marketValue,
            double averageCost, double unrealizedPNL, double realizedPNL, String accountName)
        {
            // Portfolio rows are matched to the current instrument by symbol only, using the same
            // symbol that CreateContract sends.
            if (CurrentInstrument != null && contract.m_symbol == SymbolOf(CurrentInstrument))
                OnCurrentPositionChanged(position);
        }

        #endregion

        #region SetupEvents... Methods

        /// <summary>
        /// Connection callbacks serve every request kind; the others are bound only for their own
        /// kind. Each bind must be matched by one call with false, since a handler added twice runs
        /// twice.
        /// </summary>
        protected override void SetupEvents_Common(bool bind)
        {
            if (bind)
            {
                _socket.NextValidId += socket_NextValidId;
                _socket.Error += socket_Error;
                _socket.Disconnection += socket_Disconnection;
            }
            else
            {
                _socket.NextValidId -= socket_NextValidId;
                _socket.Error -= socket_Error;
                _socket.Disconnection -= socket_Disconnection;
            }
        }

        protected override void SetupEvents_Historical(bool bind)
        {
            if (bind)
                _socket.HistoricalData += socket_HistoricalData;
            else
                _socket.HistoricalData -= socket_HistoricalData;
        }

        protected override void SetupEvents_RealTimeBar(bool bind)
        {
            if (bind)
            {
                _socket.TickPrice += socket_TickPrice;
                _socket.TickSize += socket_TickSize;
            }
            else
            {
                _socket.TickPrice -= socket_TickPrice;
                _socket.TickSize -= socket_TickSize;
            }
        }

        protected override void SetupEvents_RealTimeQuotes(bool bind)
        {
            // Quotes use the same tick handlers as real-time bars, so both end up as OnNewTrade
            // calls.
            SetupEvents_RealTimeBar(bind);
        }

        protected override void SetupEvents_Lookup(bool bind)
        {
        }

        protected override void SetupEvents_Brokerage(bool bind)
        {
            if (bind)
            {
                _socket.OrderStatus += socket_OrderStatus;
                _socket.UpdatePortfolio += socket_UpdatePortfolio;
            }
            else
            {
                _socket.OrderStatus -= socket_OrderStatus;
                _socket.UpdatePortfolio -= socket_UpdatePortfolio;
            }
        }

        #endregion

        #region ISerializable

        protected override void SerializeGlobalProperties(Serializer serializer)
        {
            // Data written by a newer format version is refused on load; saving is not checked.
            if (serializer.Loading && (serializer.ActualFormatVersion > _current_version))
            {
                throw new Exception("Can't load Global Properties created by newer version");
            }

            serializer.StartElement("Global Properties");
            {
                // Each DataElement call writes the current value when saving and returns the
                // stored value when loading, so these same lines serve both directions.
                _global_properties.Host = serializer.DataElement("Host", _global_properties.Host);
                _global_properties.Port = serializer.DataElement("Port", _global_properties.Port);
                _global_properties.ClientId = serializer.DataElement("ClientId", _global_properties.ClientId);
            }
            serializer.EndElement();
        }

        #endregion
    }
}
