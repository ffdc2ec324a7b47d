/*
 * Runs BarChartDataProvider against a local ddfplus.StandIn.Server that answers from the Csv rows.
 * BarChartServer writes the rows to a temp file, starts the server on a free port and is shared by
 * every test through IClassFixture. Each test builds a stock on a Central-time calendar, sets the
 * provider's login, server and port as a property grid would, queues one request, calls Start and
 * waits on a ManualResetEvent set from a provider event before Shutdown. The tests cover history,
 * real-time trades, symbol lookup and a dropped connection; the last one stops the shared server,
 * and Restart brings it back on the same port for the tests after it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using DataProviders.BarChart;
using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Data.Providers;
using talmeZa.Instruments;
using talmeZa.Instruments.Collections;
using melretix;
using Xunit;

namespace Tests
{
    // The ddfplus stand-in server on 127.0.0.1, answering from a CSV file of bars, quotes and symbols.
    public class BarChartServer : IDisposable
    {
        /// <summary>
        /// B rows are symbol, time, open, high, low, close and volume, as the history test reads
        /// them back; the MSFT row checks that other symbols are filtered out, and the November row
        /// lies after daylight saving ends.
        /// </summary>
        public const string Csv =
            "S,IBM,N,1,International Business Machines & Co\n" +
            "B,IBM,2024-03-04 09:30,160,161,159.5,160.5,1000\n" +
            "B,IBM,2024-03-04 09:31,160.5,162,160,161.5,1200\n" +
            "B,MSFT,2024-03-04 09:31,400,401,399,400.5,700\n" +
            "B,IBM,2024-03-04 09:32,161.5,161.8,160.9,161,900\n" +
            "B,IBM,2024-03-05 09:30,161,163,160,162,1500\n" +
            "B,IBM,2024-11-04 09:30,170,171,169,170.5,800\n" +
            "Q,IBM,2024-03-04 09:30:00,160.4,3,160.6,2,160.5,100\n" +
            "Q,IBM,2024-03-04 09:30:01,160.5,4,160.7,5,160.6,200\n" +
            "Q,IBM,2024-03-04 09:30:02,160.3,1,160.5,1,160.4,300\n";

        /// <summary>
        /// GetTempFileName creates an empty file; the constructor fills it and Dispose deletes it.
        /// </summary>
        public readonly string File = Path.GetTempFileName();
        public ddfplus.StandIn.Server Server;
        public readonly int Port;

        public BarChartServer()
        {
            System.IO.File.WriteAllText(File, Csv);
            // Port 0 lets the server choose a free port, which is read back once it has started.
            Server = new ddfplus.StandIn.Server(File, 0, 50, null);
            Server.Start();
            Port = Server.Port;
        }

        public void Restart()
        {
            // Reusing the saved Port keeps the readonly Port field right, so providers made after
            // a restart still reach the server.
            Server = new ddfplus.StandIn.Server(File, Port, 50, null);
            Server.Start();
        }

        public void Dispose()
        {
            // Server may have been replaced by Restart, so this stops whichever instance is
            // current.
            Server.Stop();
            System.IO.File.Delete(File);
        }
    }

    public class BarChartTests : IClassFixture<BarChartServer>
    {
        // The feed's zone for history and for other than stocks: US Central.
        static readonly TimeZone Central = new CustomTimeZone("CST", "CDT", -6 * 60, new DaylightSavingSettings
        {
            DaylightSavingDelta = 60, EndDaylightSavingWeek = DaylightSavingWeek.First, EndDayOfWeek = DayOfWeek.Sunday, EndHour = 2, EndMonth = 11,
            StartDaylightSavingWeek = DaylightSavingWeek.Second, StartDayOfWeek = DayOfWeek.Sunday, StartHour = 2, StartMonth = 3
        });

        readonly BarChartServer _server;

        public BarChartTests(BarChartServer server)
        {
            _server = server;
        }

        // A stock traded Monday to Friday, 9:30 to 16:00, Central time.
        static Stock MakeStock()
        {
            var calendar = new Calendar(new TradingSessionCollection(new[] { new TradingSession(Central, DayOfWeek.Monday, 9, 30, DayOfWeek.Friday, 16, 0) }), Central);
            return new Stock("IBM", "IBM", "test", null, null, new Exchange("X", "X", Central, calendar), calendar,
                0.01, 0.01, 1, InstrumentPriceScale.CreatePriceScale(InstrumentPriceScaleType.Scale_AsIs));
        }

        // The provider with its global properties set as the property grid sets them: login and this machine's server.
        BarChartDataProvider MakeProvider(Stock stock)
        {
            var provider = new BarChartDataProvider();
            // The settings go through the type's property descriptors, as the property grid does;
            // Port is given as text.
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(provider.GlobalProperties);
            properties["Login"].SetValue(provider.GlobalProperties, "user");
            properties["Password"].SetValue(provider.GlobalProperties, "secret");
            properties["Server"].SetValue(provider.GlobalProperties, "127.0.0.1");
            properties["Port"].SetValue(provider.GlobalProperties, _server.Port.ToString());
            // Binds the stock to "IBM", the symbol the Csv rows use.
            provider.SetInstrument(stock, "IBM");
            return provider;
        }

        static InstrumentDataRange Range(Stock stock, bool realTime)
        {
            // The days after 3 March up to 4 March: only the 4th.
            return new InstrumentDataRange(stock.Calendar, Central, new DateTime(2024, 3, 3), new DateTime(2024, 3, 4), realTime, BarType.Intraday);
        }

        // Up to 4 November, after the first Sunday of November, when daylight saving has ended.
        [Fact]
        public void HistoryLoadsTheFileBarsOfTheSymbolInTheRange()
        {
            var stock = MakeStock();
            var provider = MakeProvider(stock);
            BarCollection bars = null;
            var loaded = new ManualResetEvent(false);
            // The handler keeps the collection it was given and releases the wait.
            provider.NewBars += (s, e) => { bars = e.Bars; loaded.Set(); };
            provider.RequestHistoricalBarData(new InstrumentDataRange(stock.Calendar, Central, new DateTime(2024, 3, 3), new DateTime(2024, 11, 4), false, BarType.Intraday),
                BarType.Intraday, 1, default(BarVolumeType));
            Assert.True(provider.Start());
            // LastError is the failure message, so a timeout shows the provider's own error.
            Assert.True(loaded.WaitOne(20000), provider.LastError);
            provider.Shutdown();

            // 09:30 in the file becomes 15:30 UTC on each date: 4 and 5 March come before the
            // second Sunday of March and 4 November after the first Sunday of November, so Central
            // is six hours behind UTC all three times. The MSFT bar is absent.
            Assert.Equal(new[] { "03-04 15:30 160 161 159.5 160.5 1000", "03-04 15:31 160.5 162 160 161.5 1200", "03-04 15:32 161.5 161.8 160.9 161 900",
                "03-05 15:30 161 163 160 162 1500", "11-04 15:30 170 171 169 170.5 800" },
                Enumerable.Range(0, bars.Count).Select(i => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:MM-dd HH:mm} {1} {2} {3} {4} {5}",
                    bars[i].UniversalStartTime, bars[i].Open, bars[i].High, bars[i].Low, bars[i].Close, bars[i].Volume)));
        }

        // Trades come from the change of the day's volume; the first quote only sets it. Stock quotes are Eastern time.
        [Fact]
        public void RealTimeRangeShowsTheQuotesAsTheyCome()
        {
            var stock = MakeStock();
            var provider = MakeProvider(stock);
            var trades = new List<Trade>();
            var two = new ManualResetEvent(false);
            // The list is locked because the handler may run on another thread than the test; the
            // event is set at exactly two trades, so later ones do not matter.
            provider.NewTrade += (s, e) => { lock (trades) { trades.Add(e.Trade); if (trades.Count == 2) two.Set(); } };
            provider.RequestRealTimeBarData(Range(stock, true), BarType.Intraday, 1, default(BarVolumeType), true);
            provider.SetHistoricalBars(null, true);
            Assert.True(provider.Start());
            Assert.True(two.WaitOne(20000), provider.LastError);
            provider.Shutdown();

            // Three quotes give two trades, the first quote only setting the volume; 09:30:01
            // Eastern in early March is five hours behind UTC, giving 14:30:01, and the sizes 200
            // and 300 are the quotes' last field.
            Assert.Equal(new[] { "14:30:01 160.6 200", "14:30:02 160.4 300" },
                trades.Take(2).Select(t => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:HH:mm:ss} {1} {2}", t.UniversalTime, t.Price, t.Size)));
        }

        [Fact]
        public void LookupReturnsTheMatchingSymbolWithItsNameAndExchange()
        {
            var provider = MakeProvider(MakeStock());
            var found = new List<InstrumentDescription>();
            var complete = new ManualResetEvent(false);
            provider.InstrumentLookupResult += (s, e) =>
            {
                // A null or empty batch marks the end of the lookup; every batch before it is
                // collected.
                if (e.InstrumentDescriptions == null || e.InstrumentDescriptions.Length == 0)
                    complete.Set();
                else
                    found.AddRange(e.InstrumentDescriptions);
                return null;
            };
            provider.RequestLookupData(new InstrumentLookupRequest(InstrumentType.Stock, "IBM", null, null, false));
            Assert.True(provider.Start());
            Assert.True(complete.WaitOne(20000), provider.LastError);
            provider.Shutdown();

            // Assert.Single requires exactly one description across all batches.
            var ibm = Assert.Single(found);
            // The description is the last field of the S row.
            Assert.Equal(new[] { "IBM", "NYSE", "International Business Machines & Co" }, new[] { ibm.SymbolName, ibm.ExchangeAbbreviation, ibm.Description });
        }

        [Fact]
        public void ConnectionLostWhileStreamingEndsInTheProvidersConnectionError()
        {
            var stock = MakeStock();
            var provider = MakeProvider(stock);
            var quote = new ManualResetEvent(false);
            var error = new ManualResetEvent(false);
            provider.NewTrade += (s, e) => quote.Set();
            provider.ConnectionError += (s, e) => error.Set();
            provider.RequestRealTimeBarData(Range(stock, true), BarType.Intraday, 1, default(BarVolumeType), true);
            provider.SetHistoricalBars(null, true);
            Assert.True(provider.Start());
            try
            {
                Assert.True(quote.WaitOne(20000), provider.LastError);
                // Stops the server once a trade has arrived, so the connection drops while
                // streaming.
                _server.Server.Stop();
                Assert.True(error.WaitOne(20000));
                // After the lost connection the provider's state is Rejected rather than just
                // disconnected.
                Assert.Equal(ConnectionState.Rejected, provider.ConnectionState);
            }
            finally
            {
                provider.Shutdown();
                // Restart runs in finally, so a failed assertion still leaves the shared server up
                // for the other tests.
                _server.Restart();
            }
        }
    }
}
