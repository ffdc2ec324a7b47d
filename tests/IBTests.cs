/*
 * Drives IBDataProvider, as data provider and as broker, against a TradingServer that each test
 * instance starts on a temporary CSV of four MSFT bars. The constructor writes the file and starts
 * the server. Dispose shuts down every provider made through Provider, then stops the server and
 * deletes the file. Provider points a new provider at the server's port, History waits for a
 * NewBars event, Broker waits until connected, and Until polls a condition for five seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using DataProviders.IB;
using IBApiServer;
using melretix;
using melretix.Application.PlugIns;
using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Data.Providers;
using talmeZa.Instruments;
using talmeZa.Instruments.Collections;
using talmeZa.Trading;
using talmeZa.Trading.TradeOrders;
using Xunit;

namespace Tests
{
    // The IB provider and broker against the stand-in trading server, answering from a CSV file
    // whose closes step 10, 11, 12, 13 (and start over every 4 ticks of 50 ms).
    public class IBTests : IDisposable
    {
        static readonly TimeZone Utc = new CustomTimeZone("T", "T", 0);
        /// <summary>
        /// One session runs from Monday 00:00 to Friday 23:59; the file's dates, 2 to 4 January
        /// 2024, fall on Tuesday to Thursday inside it.
        /// </summary>
        static readonly Calendar Cal = new Calendar(new TradingSessionCollection(new[] { new TradingSession(Utc, DayOfWeek.Monday, 0, 0, DayOfWeek.Friday, 23, 59) }), Utc);

        readonly string _csv = Path.GetTempFileName();
        readonly TradingServer _server;
        /// <summary>
        /// Every provider that Provider makes is listed here so that Dispose shuts it down, even
        /// after a failed assertion.
        /// </summary>
        readonly List<IDataProvider> _providers = new List<IDataProvider>();

        public IBTests()
        {
            // A header plus four rows: two minutes of 2 January, then one row each for 3 and 4
            // January, with closes 10, 11, 12, 13.
            File.WriteAllText(_csv, "Symbol,DateTime,Open,High,Low,Close,Volume\n" +
                "MSFT,2024-01-02 14:30:00,9,10.5,8,10,100\nMSFT,2024-01-02 14:31:00,10,11.5,9.5,11,200\n" +
                "MSFT,2024-01-03 14:30:00,11,12.5,10.5,12,300\nMSFT,2024-01-04 14:30:00,12,13.5,11.5,13,400\n");
            _server = new TradingServer(_csv, 0, 50);
            _server.Start();
        }

        public void Dispose()
        {
            foreach (IDataProvider provider in _providers)
                provider.Shutdown();
            _server.Stop();
            File.Delete(_csv);
        }

        static Stock Stock(string symbol)
        {
            return new Stock(symbol, symbol, "test", null, null, new Exchange("X", "X", Utc, Cal), Cal,
                0.01, 0.01, 1, InstrumentPriceScale.CreatePriceScale(InstrumentPriceScaleType.Scale_AsIs));
        }

        IBDataProvider Provider(string symbol, int port = 0)
        {
            // The port is set by reflection on the runtime type of GlobalProperties; 0 means the
            // server's own port, and any other value is used as given.
            var provider = new IBDataProvider();
            // as the properties grid sets it
            provider.GlobalProperties.GetType().GetProperty("Port").SetValue(provider.GlobalProperties, port == 0 ? _server.Port : port, null);
            provider.SetInstrument(Stock(symbol), null);
            _providers.Add(provider);
            return provider;
        }

        /// <summary>
        /// Returns the bars of a NewBars event and fails the test if none arrives within 10
        /// seconds; the handler and the request are both set up before Start.
        /// </summary>
        static BarCollection History(IBDataProvider provider, InstrumentDataRange range, BarType type, int multiplier)
        {
            BarCollection bars = null;
            var loaded = new ManualResetEvent(false);
            provider.NewBars += (s, e) => { bars = e.Bars; loaded.Set(); };
            provider.RequestHistoricalBarData(range, type, multiplier, BarVolumeType.TradeVolume);
            Assert.True(provider.Start());
            Assert.True(loaded.WaitOne(10000));
            return bars;
        }

        IBDataProvider Broker()
        {
            var broker = Provider("MSFT");
            broker.RequestBrokerage(true);
            Assert.True(broker.Start());
            Assert.True(SpinWait.SpinUntil(() => broker.Connected, 5000));
            return broker;
        }

        static void Until(Func<bool> condition)
        {
            Assert.True(SpinWait.SpinUntil(condition, 5000));
        }

        static string Bar(Bar b)
        {
            return string.Format("{0:MM-dd HH:mm} {1} {2} {3} {4} {5}", b.StartTime, b.Open, b.High, b.Low, b.Close, b.Volume);
        }

        [Fact]
        public void HistoricalBarsAndTradesComeFromTheServersFile()
        {
            // Multiplier 2 merges the 14:30 and 14:31 rows of 2 January into open 9, high 11.5,
            // low 8, close 11 and volume 100 + 200 = 300; 3 January stands alone, and 4 January
            // lies past the range's end.
            var bars = History(Provider("MSFT"), new InstrumentDataRange(Cal, Utc, new DateTime(2024, 1, 1), new DateTime(2024, 1, 3), false, BarType.Intraday), BarType.Intraday, 2);
            Assert.Equal(new[] { "01-02 14:30 9 11.5 8 11 300", "01-03 14:30 11 12.5 10.5 12 300" }, bars.Cast<Bar>().Select(Bar));

            // bars back: windows going back from the end until two daily bars are in
            bars = History(Provider("MSFT"), new InstrumentDataRange(Cal, Utc, new DateTime(2024, 1, 4), 2, false, BarType.Daily), BarType.Daily, 1);
            // Only 3 and 4 January come in, stamped at midnight: the count of 2 stops before 2
            // January.
            Assert.Equal(new[] { "01-03 00:00 11 12.5 10.5 12 300", "01-04 00:00 12 13.5 11.5 13 400" }, bars.Cast<Bar>().Select(Bar));

            var rt = Provider("MSFT");
            var prices = new List<double>();
            ((IRealTimeDataProvider)rt).NewTrade += (s, e) => { lock (prices) prices.Add(e.Trade.Price); };
            // Ten intraday bars back; Start comes before the history is handed over through
            // SetHistoricalBars.
            rt.RequestRealTimeBarData(new InstrumentDataRange(Cal, Utc, DateTime.Now, 10, true, BarType.Intraday), BarType.Intraday, 1, BarVolumeType.TradeVolume, true);
            Assert.True(rt.Start());
            rt.SetHistoricalBars(bars, true);
            // Waits for six trades, then checks that each is its predecessor plus one, wrapping
            // from 13 to 10, as in 12, 13, 10, 11, 12, 13.
            Until(() => { lock (prices) return prices.Count >= 6; });
            lock (prices)
                for (int i = 1; i < 6; i++)
                    Assert.Equal(prices[i - 1] == 13 ? 10 : prices[i - 1] + 1, prices[i]);
        }

        [Fact]
        public void MarketOrdersFillAtTheServersPriceAndLimitOrdersWaitForTheirPrice()
        {
            var broker = Broker();
            var statuses = new List<string>();
            broker.OrderStatusChanged += o => { lock (statuses) statuses.Add(o.Quantity + " " + o.StatusString); };
            var stock = broker.CurrentInstrument;

            var buy = broker.CreateBrokerTradeOrder(stock, TradeOrderAction.Buy, 100);
            broker.PlaceOrder(buy);
            Until(() => buy.IsFilled && broker.CurrentPosition == 100);
            // A market order fills at whatever close the server is on, so any of the four is
            // accepted.
            Assert.Contains(buy.AverageFillPrice, new[] { 10.0, 11, 12, 13 });
            lock (statuses)
                Assert.Equal(new[] { "100 PendingSubmit", "100 Submitted", "100 Filled" }, statuses);

            // a limit below every price stays pending, listed among the broker's orders
            var limit = broker.CreateBrokerTradeOrder(stock, TradeOrderAction.Buy, 5, 10, BrokerTradeOrderType.Limit);
            broker.PlaceOrder(limit);
            // 400 ms spans eight 50 ms ticks, two full rounds of closes, so the order has met
            // every price without filling.
            Thread.Sleep(400);
            Assert.Equal(BrokerTradeOrderStatus.Submitted, limit.Status);
            Assert.Contains(limit, broker.ManagedTradeOrders.Cast<BrokerTradeOrder>());
            // placed again under its id, it is modified, and fills once the price comes down to it
            limit.LimitPrice = 10;
            broker.PlaceOrder(limit);
            Until(() => limit.IsFilled && broker.CurrentPosition == 110);
            // It fills at exactly 10, the lowest close of the cycle.
            Assert.Equal(10, limit.AverageFillPrice);

            var cancelled = broker.CreateBrokerTradeOrder(stock, TradeOrderAction.Buy, 5, 10, BrokerTradeOrderType.Limit);
            broker.PlaceOrder(cancelled);
            Until(() => cancelled.Status == BrokerTradeOrderStatus.Submitted);
            broker.CancelOrder(cancelled);
            Until(() => cancelled.Status == BrokerTradeOrderStatus.Cancelled);
            // Once cancelled, the order leaves ManagedTradeOrders and the position stays at 110.
            Assert.DoesNotContain(cancelled, broker.ManagedTradeOrders.Cast<BrokerTradeOrder>());

            // an order the caller registered first is still managed once placed
            var registered = broker.CreateBrokerTradeOrder(stock, TradeOrderAction.Buy, 5, 10, BrokerTradeOrderType.Limit);
            broker.AddTradeOrder(registered);
            broker.PlaceOrder(registered);
            Until(() => registered.Status == BrokerTradeOrderStatus.Submitted);
            Assert.Contains(registered, broker.ManagedTradeOrders.Cast<BrokerTradeOrder>());
            broker.CancelOrder(registered);
            Until(() => registered.Status == BrokerTradeOrderStatus.Cancelled);

            // Selling 110, the 100 market shares plus the 10 from the modified limit, brings the
            // position back to zero.
            broker.PlaceOrder(broker.CreateBrokerTradeOrder(stock, TradeOrderAction.Sell, 110));
            Until(() => broker.CurrentPosition == 0);
        }

        [Fact]
        public void ThePlugInScanFindsTheExecutionManagerAndItRelaysTheBrokersOrderStatus()
        {
            var found = new melretix.Application.PlugIns.Collections.PlugInInfoCollection();
            // Scans the provider's assembly file for types marked with ExecutionManagerAttribute;
            // Single fails unless exactly one found entry has this type name.
            PlugIns.Scan(typeof(IBDataProvider).Assembly.Location, typeof(ExecutionManagerAttribute), found);
            var manager = (IExecutionManager)found.Cast<PlugInInfo>().Single(p => p.TypeName == "DataProviders.IB.IBDefaultExecutionManager").CreateInstance();

            var broker = Broker();
            var messages = new List<string>();
            // The handler is attached before Start(broker); the manager then relays the broker's
            // status changes as messages, Filled among them.
            manager.Message += (s, e) => { lock (messages) messages.Add(e.Message); };
            manager.Start(broker);
            broker.PlaceOrder(broker.CreateBrokerTradeOrder(broker.CurrentInstrument, TradeOrderAction.Buy, 1));
            Until(() => { lock (messages) return messages.Contains("Order status: Filled"); });
        }

        [Fact]
        public void WhatTheServerRefusesReachesTheCaller()
        {
            string error = null;
            var unknown = Provider("NOPE");
            unknown.Error += (s, e) => error = e.ErrorDescription;
            var bars = History(unknown, new InstrumentDataRange(Cal, Utc, new DateTime(2024, 1, 1), new DateTime(2024, 1, 3), false, BarType.Intraday), BarType.Intraday, 1);
            // NewBars still fires for an unknown symbol, with no bars, and the refusal comes
            // through Error.
            Assert.Equal(0, bars.Count);
            Assert.Equal("No security definition has been found for the request", error);

            var broker = Broker();
            var stop = broker.CreateBrokerTradeOrder(broker.CurrentInstrument, TradeOrderAction.Buy, 20, 10, BrokerTradeOrderType.Stop);
            broker.PlaceOrder(stop);
            // The server rejects the stop order: its status turns to Error, and Error holds the
            // server's text.
            Until(() => stop.Status == BrokerTradeOrderStatus.Error);
            Assert.Equal("Unsupported order type STP", stop.Error);

            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int closed_port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            // Binding port 0 gets a free port from the system; stopping the listener leaves
            // nothing listening there, so the connection is refused.
            listener.Stop();
            var refused = Provider("MSFT", closed_port);
            string connection_error = null;
            refused.ConnectionError += (s, e) => connection_error = e.ErrorDescription;
            refused.RequestBrokerage(true);
            refused.Start();
            Until(() => connection_error != null);
            Assert.StartsWith("Couldn't connect to TWS.", connection_error);
            Assert.Equal(ConnectionState.Rejected, refused.ConnectionState);
        }
    }
}
