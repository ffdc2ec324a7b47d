using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;
using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Data.Providers;
using talmeZa.Instruments;
using talmeZa.Instruments.Collections;
using melretix;
using DataProviders.IQFeed;
using Xunit;

namespace Tests
{
    public class IQFeedTests
    {
        static readonly TimeZone Eastern = new CustomTimeZone("EST", "EST", -300);
        static readonly TimeZone Utc = new CustomTimeZone("UTC", "UTC", 0);

        // The FindWindow stand-in gives the id of the window's process as its handle.
        [DllImport("libUser32StandIn.so")]
        static extern IntPtr FindWindow(IntPtr className, string windowName);

        static string FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port.ToString();
        }

        static string Bars(BarCollection bars)
        {
            return string.Join(" ", Enumerable.Range(0, bars.Count).Select(i => string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "{0:dd HH:mm}/{1}/{2}/{3}/{4}/{5}", bars[i].StartTime, bars[i].Open, bars[i].High, bars[i].Low, bars[i].Close, bars[i].Volume)));
        }

        static BarCollection Load(Stock stock, BarType type, int multiplier, DateTime? day = null)
        {
            var provider = new IQFeedDataProvider();
            BarCollection bars = null;
            string error = null;
            var done = new ManualResetEvent(false);
            provider.NewBars += (s, e) => { bars = e.Bars; done.Set(); };
            provider.Error += (s, e) => { error = e.ErrorDescription; done.Set(); };
            provider.ConnectionError += (s, e) => { error = e.ErrorDescription; done.Set(); };
            provider.SetInstrument(stock, stock.SymbolName);
            provider.RequestHistoricalBarData(new InstrumentDataRange(stock.Calendar, Eastern, day?.AddDays(-1) ?? new DateTime(2024, 3, 1), day ?? new DateTime(2024, 3, 5), false, type),
                type, multiplier, BarVolumeType.TradeVolume);
            Assert.True(provider.Start() && done.WaitOne(60000));
            provider.Shutdown();
            Assert.Null(error);
            return bars;
        }

        [Fact]
        public void BarsAndTradesComeFromTheClientProgramTheProviderStartsItsStopIsAConnectionErrorAndARequestConnectsOnceItIsBack()
        {
            string data = Path.GetTempFileName();
            string directory = Environment.CurrentDirectory;
            Func<int, string> soon = seconds => Eastern.ToLocalTime(DateTime.UtcNow.AddSeconds(seconds)).ToString("yyyy-MM-dd HH:mm:ss");
            File.WriteAllText(data, string.Join("\n",
                "MSFT,2024-03-04 09:30:05,10,100", "MSFT,2024-03-04 09:30:30,10.5,200", "MSFT,2024-03-04 09:31:05,10.25,50", "MSFT,2024-03-04 09:32:10,9.75,300",
                "MSFT,2024-03-05 09:30:05,11,100", "MSFT,2024-03-05 09:30:30,11.5,200", "MSFT,2024-03-05 09:31:05,11.25,50", "MSFT,2024-03-05 09:32:10,10.75,300",
                "MSFT," + soon(15) + ",12.5,10", "MSFT," + soon(16) + ",12.75,20"));
            try
            {
                // The run's registry settings, written through at once for the client program to read.
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\DTN\IQFeed\Startup"))
                {
                    foreach (string port in new[] { "AdminPort", "Level1Port", "LookupPort" })
                        key.SetValue(port, FreePort());
                    key.Flush();
                }
                Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\DTN\IQFeed", "EXEDIR", AppDomain.CurrentDomain.BaseDirectory);
                Environment.SetEnvironmentVariable("IQCONNECT_DATA", data);
                // The provider starts the client program by name, found in the current folder.
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                var sessions = new TradingSessionCollection(new[] { new TradingSession(Eastern, DayOfWeek.Monday, 9, 30, DayOfWeek.Friday, 16, 0) });
                var calendar = new Calendar(sessions, Eastern);
                Func<string, TimeZone, Calendar, Stock> makeStock = (symbol, zone, days) => new Stock(symbol, symbol, "test", null, null, new Exchange("X", "X", zone, days),
                    days, 0.01, 0.01, 1, InstrumentPriceScale.CreatePriceScale(InstrumentPriceScaleType.Scale_AsIs));
                var stock = makeStock("MSFT", Eastern, calendar);
                // Traded all week in a zone other than the feed's, so that today's history comes at any hour and in the instrument's zone.
                var live = makeStock("MSFT", Utc, new Calendar(new TradingSessionCollection(new[] { new TradingSession(Eastern, DayOfWeek.Sunday, 0, 0, DayOfWeek.Saturday, 23, 59) }), Eastern));

                // Real-time trades first, so that the watch is on before the trades' time comes.
                var realTime = new IQFeedDataProvider();
                var trades = new List<string>();
                var realTimeBars = BarFactory.CreateUnrestrictedBarCollection(live, BarType.Intraday, 1, true);
                var traded = new ManualResetEvent(false);
                var connected = new ManualResetEvent(false);
                var disconnected = new ManualResetEvent(false);
                realTime.ConnectionStateChanged += (s, e) => { if (realTime.ConnectionState == ConnectionState.Connected) connected.Set(); };
                realTime.NewTrade += (s, e) => { trades.Add(e.Trade.Price + "x" + e.Trade.Size); ((IBarCollectionModifier)realTimeBars).OnNewTrade(e.Trade); if (trades.Count == 2) traded.Set(); };
                realTime.ConnectionError += (s, e) => disconnected.Set();
                realTime.SetInstrument(live, "MSFT");
                realTime.RequestRealTimeBarData(new InstrumentDataRange(live.Calendar, Eastern, DateTime.Now, 10, true, BarType.Tick),
                    BarType.Tick, 1, BarVolumeType.TradeVolume, true);
                Assert.True(realTime.Start());
                realTime.SetHistoricalBars(BarFactory.CreateBarCollection(live, BarType.Tick, 1, true), true);
                // Connected before the next provider connects.
                Assert.True(connected.WaitOne(30000));

                Assert.Equal("04 09:30/10/10.5/10/10.5/300 04 09:31/10.25/10.25/10.25/10.25/50 04 09:32/9.75/9.75/9.75/9.75/300 " +
                    "05 09:30/11/11.5/11/11.5/300 05 09:31/11.25/11.25/11.25/11.25/50 05 09:32/10.75/10.75/10.75/10.75/300",
                    Bars(Load(stock, BarType.Intraday, 1)));
                Assert.Equal("04 09:30/10/10.5/9.75/9.75/650 05 09:30/11/11.5/10.75/10.75/650", Bars(Load(stock, BarType.Daily, 1)));
                // Range bars of 0.5 built from the trades: every trade's volume, none wider than the range.
                var range = Load(stock, BarType.Range, 50);
                Assert.Equal(1300, Enumerable.Range(0, range.Count).Sum(i => range[i].Volume));
                Assert.True(Enumerable.Range(0, range.Count).All(i => range[i].High - range[i].Low <= 0.5 + 1e-9));
                Assert.Equal(new[] { 10, 10.75 }, new[] { range[0].Open, range[range.Count - 1].Close });
                // A symbol the client program does not know ends in no bars, not in an endless paging back.
                Assert.Equal(0, Load(makeStock("ZZZ", Eastern, calendar), BarType.Intraday, 1).Count);

                Assert.True(traded.WaitOne(40000));
                Assert.Equal(new[] { "12.5x10", "12.75x20" }, trades);
                // The same trades as history of their day: bars at the same times as the real-time ones.
                Assert.Equal(Bars(realTimeBars), Bars(Load(live, BarType.Intraday, 1, realTimeBars[0].StartTime.Date)));
                // Daily bars of Eastern days carry the date of their trades.
                Assert.Equal("04 00:00/10/10.5/9.75/9.75/650 05 00:00/11/11.5/10.75/10.75/650", Bars(Load(live, BarType.Daily, 1)));
                Process.GetProcessById((int)FindWindow(IntPtr.Zero, "IQ Connection Manager")).Kill();
                Assert.True(disconnected.WaitOne(10000));
                realTime.Shutdown();
                // The provider's thread starts the client program again and sees the server connected
                // before any request asks; a request made after that connects.
                Assert.True(SpinWait.SpinUntil(() => FindWindow(IntPtr.Zero, "IQ Connection Manager") != IntPtr.Zero, 20000));
                Thread.Sleep(3000);
                Assert.Equal("04 09:30/10/10.5/9.75/9.75/650 05 09:30/11/11.5/10.75/10.75/650", Bars(Load(stock, BarType.Daily, 1)));
            }
            finally
            {
                Environment.CurrentDirectory = directory;
                File.Delete(data);
            }
        }

        // Runs in a domain of its own: a provider asks for bars while the client program cannot be
        // started, then the process's processor time is taken over the next three seconds.
        static void StartWithoutTheClientProgram()
        {
            var sessions = new TradingSessionCollection(new[] { new TradingSession(Eastern, DayOfWeek.Monday, 9, 30, DayOfWeek.Friday, 16, 0) });
            var calendar = new Calendar(sessions, Eastern);
            var stock = new Stock("MSFT", "MSFT", "test", null, null, new Exchange("X", "X", Eastern, calendar),
                calendar, 0.01, 0.01, 1, InstrumentPriceScale.CreatePriceScale(InstrumentPriceScaleType.Scale_AsIs));
            var provider = new IQFeedDataProvider();
            string error = null;
            var done = new ManualResetEvent(false);
            provider.ConnectionError += (s, e) => { error = e.ErrorDescription; done.Set(); };
            provider.SetInstrument(stock, "MSFT");
            provider.RequestHistoricalBarData(new InstrumentDataRange(calendar, Eastern, new DateTime(2024, 3, 1), new DateTime(2024, 3, 5), false, BarType.Daily),
                BarType.Daily, 1, BarVolumeType.TradeVolume);
            AppDomain.CurrentDomain.SetData("failed", provider.Start() && done.WaitOne(30000) && error != null);
            provider.Shutdown();
            TimeSpan before = Process.GetCurrentProcess().TotalProcessorTime;
            Thread.Sleep(3000);
            AppDomain.CurrentDomain.SetData("busy", (Process.GetCurrentProcess().TotalProcessorTime - before).TotalSeconds);
        }

        [Fact]
        public void AClientProgramThatCannotBeStartedIsTriedAgainWithoutSpinning()
        {
            string directory = Environment.CurrentDirectory;
            string empty = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(empty);
            // The client link is static: its thread stays in the domain, and goes with it.
            AppDomain domain = AppDomain.CreateDomain("iqfeed", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\DTN\IQFeed", "EXEDIR", empty);
                // The client program is not in the current folder, so starting it fails.
                Environment.CurrentDirectory = empty;
                domain.DoCallBack(StartWithoutTheClientProgram);
                Assert.True((bool)domain.GetData("failed"));
                // The thread keeps trying to start it, but not in a busy loop.
                Assert.True((double)domain.GetData("busy") < 1);
            }
            finally
            {
                AppDomain.Unload(domain);
                Environment.CurrentDirectory = directory;
            }
        }
    }
}
