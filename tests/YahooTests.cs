/*
 * Tests a Yahoo data provider against a local HTTP server that reads two temporary CSV files: the
 * daily bars and a symbol list. The constructor writes both files, picks a free loopback port and
 * starts the server there, and Dispose stops it and deletes the files. Each test builds a provider
 * with MakeProvider, pointing its historical and quote addresses at that server. It then hooks the
 * provider's events before requesting data and calling Start, waits on those events with a
 * timeout, and calls Shutdown. Expected prices are rebuilt from a bar's row index, found with
 * `_dates.IndexOf`.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Data.Providers;
using talmeZa.Instruments;
using talmeZa.Instruments.Collections;
using melretix;
using Xunit;

namespace Tests
{
    // The Yahoo provider against the stand-in server, started here on a free port of 127.0.0.1
    // over a file of daily bars (weekdays from 2 January to 29 March 2024) and a symbol list.
    public class YahooTests : IDisposable
    {
        /// <summary>
        /// Zone with offset 0, used for both the exchange and the calendar, so session times such
        /// as 9:30 show up unchanged in bar times.
        /// </summary>
        static readonly TimeZone Utc = new CustomTimeZone("T", "T", 0);
        /// <summary>
        /// Temporary files for the bars and the symbols; `_address` is set in the constructor once
        /// the port is known.
        /// </summary>
        readonly string _bars = Path.GetTempFileName(), _symbols = Path.GetTempFileName(), _address;
        /// <summary>
        /// Weekday dates in file row order, so a date's index here is the row number i that fixes
        /// its prices.
        /// </summary>
        readonly List<DateTime> _dates = new List<DateTime>();
        readonly YahooServer.YahooServer _server;

        public YahooTests()
        {
            // Row i: open 10+i, high 11+i, low 9+i, close 10.5+i, volume 1000*(i+1).
            var rows = new System.Text.StringBuilder("Date,Open,High,Low,Close,Volume,Adj Close\n");
            // Only weekends are skipped, not holidays, so 2 January is row 0 (open 10, volume
            // 1000) and 3 January is row 1.
            for (var d = new DateTime(2024, 1, 2); d <= new DateTime(2024, 3, 29); d = d.AddDays(1))
                if (d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday)
                {
                    int i = _dates.Count;
                    // `{1}.5` reuses the open to write both Close and Adj Close; row 3, for
                    // example, writes 13,14,12,13.5,4000,13.5.
                    rows.AppendFormat("{0:yyyy-MM-dd},{1},{2},{3},{1}.5,{4},{1}.5\n", d, 10 + i, 11 + i, 9 + i, 1000 * (i + 1));
                    _dates.Add(d);
                }
            File.WriteAllText(_bars, rows.ToString());
            // The first name is quoted because it holds a comma. ABCX is a MutualFund, which gives
            // the lookup test a match on text but not on type.
            File.WriteAllText(_symbols, "ABC,\"ABC Industries, Inc\",Stock\nABCX,ABC Income Fund,MutualFund\nXYZ,XYZ Corp,Stock\n");
            // Port 0 makes the OS pick a free port; the probe reads it and stops so the server can
            // bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _address = "http://127.0.0.1:" + port;
            _server = new YahooServer.YahooServer(_bars, _symbols, port);
            _server.Start();
        }

        public void Dispose()
        {
            // The server is disposed before its files are deleted.
            _server.Dispose();
            File.Delete(_bars);
            File.Delete(_symbols);
        }

        // A stock traded Monday to Friday, 9:30 to 16:00, in a zone without offset.
        static readonly Calendar Calendar = new Calendar(new TradingSessionCollection(new[] { new TradingSession(Utc, DayOfWeek.Monday, 9, 30, DayOfWeek.Friday, 16, 0) }), Utc);

        // The settings are set the way a property grid sets them.
        DataProviders.YahooDataProvider MakeProvider(string symbol, string quotesServer = null)
        {
            var provider = new DataProviders.YahooDataProvider();
            // Setting through property descriptors goes through any converters and change logic a
            // property grid would use, rather than plain assignment.
            var properties = TypeDescriptor.GetProperties(provider.GlobalProperties);
            properties["HistoricalServer"].SetValue(provider.GlobalProperties, _address);
            // Only the quote-error test passes its own quote server; all other tests use the bar
            // server for both.
            properties["QuotesServer"].SetValue(provider.GlobalProperties, quotesServer ?? _address);
            // A null symbol leaves the provider without an instrument, as the lookup test needs.
            if (symbol != null)
                provider.SetInstrument(new Stock(symbol, symbol, "test", null, null, new Exchange("X", "X", Utc, Calendar), Calendar,
                    0.01, 0.01, 1, InstrumentPriceScale.CreatePriceScale(InstrumentPriceScaleType.Scale_AsIs)), symbol);
            return provider;
        }

        /// <summary>
        /// Returns the date part of each loaded bar, or an empty list when no bars arrive.
        /// Whichever of NewBars or ConnectionError fires first releases the wait and fills `bars`
        /// or `error`.
        /// </summary>
        List<DateTime> LoadDaily(string symbol, DateTime from, DateTime to, out BarCollection bars, out string error)
        {
            var provider = MakeProvider(symbol);
            BarCollection loaded = null;
            string failure = null;
            var done = new ManualResetEvent(false);
            // Handlers are attached before the request and Start, so an event raised early is not
            // lost.
            provider.NewBars += (sender, e) => { loaded = e.Bars; done.Set(); };
            provider.ConnectionError += (sender, e) => { failure = e.ErrorDescription; done.Set(); };
            provider.RequestHistoricalBarData(new InstrumentDataRange(Calendar, Utc, from, to, false, BarType.Daily), BarType.Daily, 1, BarVolumeType.TradeVolume);
            // Start must succeed and an event must arrive within 20 seconds.
            Assert.True(provider.Start() && done.WaitOne(20000));
            provider.Shutdown();
            bars = loaded;
            error = failure;
            var dates = new List<DateTime>();
            // Checking `bars != null` lets an error run return an empty list instead of throwing.
            for (int i = 0; bars != null && i < bars.Count; i++)
                dates.Add(bars[i].StartTime.Date);
            return dates;
        }

        static void AssertBar(Bar bar, double open, double high, double low, double close, long volume)
        {
            // Volume is cast to double so all five values compare in one array, and a failure
            // shows which one differs.
            Assert.Equal(new[] { open, high, low, close, volume }, new[] { bar.Open, bar.High, bar.Low, bar.Close, (double)bar.Volume });
        }

        [Fact]
        public void DailyBarsOfADateRangeAreTheFileRowsOfThatRange()
        {
            BarCollection bars;
            string error;
            // The range is asked 40 days at a time, back until the oldest bar is before its first
            // day, which the range leaves out.
            var dates = LoadDaily("ABC", new DateTime(2024, 1, 10), new DateTime(2024, 2, 20), out bars, out error);
            // The start day is excluded, so the first bar is 11 January, row 7: open 17, high 18,
            // low 16, close 17.5, volume 8000.
            Assert.Equal(_dates.Where(d => d > new DateTime(2024, 1, 10) && d <= new DateTime(2024, 2, 20)), dates);
            int row = _dates.IndexOf(dates[0]);
            AssertBar(bars[0], 10 + row, 11 + row, 9 + row, 10.5 + row, 1000 * (row + 1));
            // The bar's start time is the calendar's session open on that date.
            Assert.Equal(new DateTime(2024, 1, 11, 9, 30, 0), bars[0].StartTime);

            // A range that starts before the file's first row ends when a request brings nothing new.
            dates = LoadDaily("ABC", new DateTime(2023, 12, 1), new DateTime(2024, 1, 19), out bars, out error);
            // The file starts on 2 January, so every row up to 19 January is expected.
            Assert.Equal(_dates.Where(d => d <= new DateTime(2024, 1, 19)), dates);
        }

        [Fact]
        public void AnUnknownSymbolEndsInTheProvidersConnectionError()
        {
            BarCollection bars;
            string error;
            // An unknown symbol gives no bars, and the error description must carry the 404
            // status.
            Assert.Empty(LoadDaily("NOPE", new DateTime(2024, 1, 10), new DateTime(2024, 2, 20), out bars, out error));
            Assert.Contains("404", error);
        }

        [Fact]
        public void RealTimeQuotesFollowTheLastRowOfTheGrowingFile()
        {
            var provider = MakeProvider("ABC");
            // The event thread adds quotes and the test thread takes them with a timeout, so the
            // two threads do not race.
            var quotes = new BlockingCollection<Bar>();
            provider.UpdateLastBar += (sender, e) => quotes.Add(e.LastBar);
            provider.RequestRealTimeBarData(new InstrumentDataRange(Calendar, Utc, new DateTime(2024, 3, 29), 10, true, BarType.Daily), BarType.Daily, 1, BarVolumeType.TradeVolume, true);
            try
            {
                Assert.True(provider.Start());
                provider.SetHistoricalBars(null, true);
                Bar quote;
                Assert.True(quotes.TryTake(out quote, 20000));
                // There are 64 weekday rows, so the last is row 63: open 73, high 74, low 72,
                // close 73.5, volume 64000.
                int row = _dates.Count - 1;
                AssertBar(quote, 10 + row, 11 + row, 9 + row, 10.5 + row, 1000 * (row + 1));
                // End time is the session close, 16:00, on the row's date.
                Assert.Equal(new DateTime(2024, 3, 29, 16, 0, 0), quote.EndTime);

                // The next poll, five seconds on, reads the row added meanwhile.
                File.AppendAllText(_bars, "2024-04-01,99,101,98,100.5,5000,100.5\n");
                Assert.True(quotes.TryTake(out quote, 20000));
                AssertBar(quote, 99, 101, 98, 100.5, 5000);
                Assert.Equal(new DateTime(2024, 4, 1, 16, 0, 0), quote.EndTime);
            }
            finally
            {
                provider.Shutdown();
            }
        }

        [Fact]
        public void ProvidersLoadingAtTheSameTimeEachGetTheirOwnBars()
        {
            // Each provider asks a range of its own, so a chunk read into another's buffer shows.
            var providers = new List<DataProviders.YahooDataProvider>();
            var loaded = new BarCollection[12];
            // The count starts at 12, one signal per provider on either outcome.
            var done = new CountdownEvent(loaded.Length);
            for (int p = 0; p < loaded.Length; p++)
            {
                // Copies the loop variable so each handler writes its own slot.
                int k = p;
                var provider = MakeProvider("ABC");
                provider.NewBars += (sender, e) => { loaded[k] = e.Bars; done.Signal(); };
                // An error also signals, so the wait cannot hang; that provider's slot stays null
                // and the check below throws on it.
                provider.ConnectionError += (sender, e) => done.Signal();
                // Provider k ends k days before 29 March, for example 28 March for k = 1, so each
                // result has a different length.
                provider.RequestHistoricalBarData(new InstrumentDataRange(Calendar, Utc, new DateTime(2024, 1, 1), new DateTime(2024, 3, 29).AddDays(-k), false, BarType.Daily), BarType.Daily, 1, BarVolumeType.TradeVolume);
                providers.Add(provider);
            }
            providers.ForEach(provider => Assert.True(provider.Start()));
            Assert.True(done.Wait(60000));
            providers.ForEach(provider => provider.Shutdown());
            for (int p = 0; p < loaded.Length; p++)
            {
                // Each provider must hold exactly the rows up to its own end date, in order.
                Assert.Equal(_dates.Where(d => d <= new DateTime(2024, 3, 29).AddDays(-p)), Enumerable.Range(0, loaded[p].Count).Select(i => loaded[p][i].StartTime.Date));
                for (int i = 0; i < loaded[p].Count; i++)
                {
                    // Prices are checked per bar from its own row, so a bar placed in the wrong
                    // provider's result would not match.
                    int row = _dates.IndexOf(loaded[p][i].StartTime.Date);
                    AssertBar(loaded[p][i], 10 + row, 11 + row, 9 + row, 10.5 + row, 1000 * (row + 1));
                }
            }
        }

        // A quote server on a free port of 127.0.0.1 that answers every request with the given text.
        static HttpListener Answering(string text, out string address)
        {
            // Same free-port probe as the constructor.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            address = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(address + "/");
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    // The body is encoded once and every request gets the same bytes. When the
                    // listener is disposed, GetContext throws and the empty catch ends the thread.
                    for (var body = System.Text.Encoding.UTF8.GetBytes(text); ; )
                        using (var response = listener.GetContext().Response)
                            response.OutputStream.Write(body, 0, body.Length);
                }
                catch { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        [Fact]
        public void AQuoteOfAMissingSymbolOrAnEmptyQuoteEndsInTheProvidersConnectionError()
        {
            // Each answer gets its own listener and provider; the listener is disposed when the
            // case ends.
            foreach (var text in new[] { "Missing Symbols List.\n", "" })
            {
                string address;
                using (Answering(text, out address))
                {
                    var provider = MakeProvider("ABC", address);
                    var failed = new ManualResetEvent(false);
                    provider.ConnectionError += (sender, e) => failed.Set();
                    provider.RequestRealTimeBarData(new InstrumentDataRange(Calendar, Utc, new DateTime(2024, 3, 29), 10, true, BarType.Daily), BarType.Daily, 1, BarVolumeType.TradeVolume, true);
                    try
                    {
                        Assert.True(provider.Start());
                        provider.SetHistoricalBars(null, true);
                        Assert.True(failed.WaitOne(20000), "no error for the answer \"" + text + "\"");
                    }
                    finally
                    {
                        provider.Shutdown();
                    }
                }
            }
        }

        [Fact]
        public void SymbolLookupReturnsTheMatchingDescriptionsOfTheRequestedType()
        {
            var provider = MakeProvider(null);
            var found = new List<string>();
            var done = new ManualResetEvent(false);
            provider.InstrumentLookupResult += (sender, e) =>
            {
                // A null list marks the end of the results; any other call adds "symbol:
                // description" lines.
                if (e.InstrumentDescriptions == null) done.Set();
                else found.AddRange(e.InstrumentDescriptions.Select(d => d.SymbolName + ": " + d.Description));
                return null;
            };
            // The fund matches the text but not the type.
            provider.RequestLookupData(new InstrumentLookupRequest(InstrumentType.Stock, "abc", null, null, false));
            Assert.True(provider.Start() && done.WaitOne(20000));
            provider.Shutdown();
            // The description keeps its comma, so the quoted CSV field has to be read whole.
            Assert.Equal(new[] { "ABC: ABC Industries, Inc" }, found);
        }
    }
}
