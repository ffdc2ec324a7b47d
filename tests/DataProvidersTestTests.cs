/*
 * Drives the main window of the data-provider test program the way a user would, and exercises the
 * local bar store directly. Start builds the application objects, the databases and the form.
 * ChooseSymbol fills the Symbol Properties dialog through its private fields from a timer, then a
 * button click starts a load. WaitFor pumps messages until the results list or a text box reaches
 * the expected state. The providers used are a random-data source, an ASCII file store, a
 * historical server and a broker, the last two answered by local test servers. Every window test
 * ends in Stop, which shuts the providers down and hides the form.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using melretix;
using melretix.Application;
using melretix.Application.PlugIns;
using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Instruments;
using talmeZa.Instruments.Collections;
using drameNo.DataBase;
using DataProvidersTest;
using Xunit;

namespace Tests
{
    public class DataProvidersTestTests
    {
        /// <summary>
        /// The random provider's name as the dialog's list shows it; it is also the prefix of its
        /// status bar text.
        /// </summary>
        const string Random = "Random Data (FOR TESTING ONLY)";

        static DataProvidersTestTests()
        {
            // The program lists the providers of the plug-in cache the scanner writes in its
            // folder; the tests scan their own folder.
            string cache = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StaticPlugIns.bcf");
            PlugInScanner.Scan(true, cache, false);
            if (ApplicationConfiguration.ApplicationBaseDirectory + "StaticPlugIns.bcf" != cache)
                File.Copy(cache, ApplicationConfiguration.ApplicationBaseDirectory + "StaticPlugIns.bcf", true);
        }

        #region The main window, driven through its buttons and the symbol dialog

        // The window as the program starts it; it is never closed, since closing ends the process.
        static DataProvidersTestMainForm Start()
        {
            // The application object is created before the databases and the form, and is not
            // kept.
            new DataProvidersTestApp();
            PlatformDataBase.Initialize();
            DataStorage.Initialize();
            var form = new DataProvidersTestMainForm();
            form.Show();
            return form;
        }

        /// <summary>
        /// Finds a control by name anywhere under form. It throws when no control has that name,
        /// and the cast throws when the type differs.
        /// </summary>
        static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Reads a private instance field by name through reflection; the dialog's controls and
        /// provider objects are reached this way.
        /// </summary>
        static T Field<T>(object dialog, string name)
        {
            return (T)dialog.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
        }

        /// <summary>
        /// Polls up to 600 times, 50 ms apart, for about 30 seconds, pumping messages each round so
        /// UI work and timers run. The final call to done() gives the result, so a condition met on
        /// the last round still counts.
        /// </summary>
        static bool WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 600 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return done();
        }

        // Fills the Symbol Properties dialog the way a user does and presses OK.
        static void ChooseSymbol(Form form, string provider, string symbol, BarType barType, int interval, bool realTime, bool dates, Action<Form> more = null)
        {
            // The dialog opens modally from the click below, which blocks, so a timer started
            // before the click is what fills the dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // by name: a test that ran the main program from another folder may have loaded a
                // second copy of its assembly
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "SymbolPropertiesForm" && f.Visible);
                if (dialog == null)
                    return;
                timer.Stop();
                Field<ComboBox>(dialog, "HistoricalComboBox").SelectedItem = provider;
                Field<TextBox>(dialog, "SymbolTextBox").Text = symbol;
                Field<ComboBox>(dialog, "BarTypeComboBox").SelectedItem = barType;
                Field<NumericUpDown>(dialog, "IntervalUpDown").Value = interval;
                Field<CheckBox>(dialog, "RealTimeCheckBox").Checked = realTime;
                Field<RadioButton>(dialog, "DatesRadioButton").Checked = dates;
                // more runs after the common fields and before OK, for settings only some tests
                // need.
                if (more != null)
                    more(dialog);
                Field<Button>(dialog, "OKButton").PerformClick();
            };
            timer.Start();
            Find<Button>(form, "SymbolPropertiesButton").PerformClick();
        }

        // Stops the real-time provider and the broker the window started.
        static void Stop(Form form)
        {
            // ShutDownCurrentDataProviders is private, so it is called through reflection.
            form.GetType().GetMethod("ShutDownCurrentDataProviders", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            form.Hide();
        }

        /// <summary>
        /// The second column holds the bar's start time as text.
        /// </summary>
        static DateTime StartTime(ListViewItem row)
        {
            return DateTime.Parse(row.SubItems[1].Text);
        }

        [Fact]
        public void RandomBarsFillTheListMergeOnUpdateReloadAfterClearingTheCacheAndTradesArriveInRealTime()
        {
            var form = Start();
            var list = Find<ListView>(form, "ResultsListView");
            try
            {
                ChooseSymbol(form, Random, "DPTEST-RANDOM", BarType.Intraday, 5, false, false);
                Find<Button>(form, "LoadBarsButton").PerformClick();
                // Each random load is expected to fill exactly 200 rows. Row 0 is the newest,
                // column 9 shows the bar length, and each row starts five minutes after the row
                // below it.
                Assert.True(WaitFor(() => list.Items.Count == 200));
                Assert.Equal("0d 0h 5m 0s", list.Items[0].SubItems[9].Text);
                Assert.Equal(TimeSpan.FromMinutes(5), StartTime(list.Items[0]) - StartTime(list.Items[1]));

                // After the stored bars are cleared, the same load must still bring a full list.
                Find<Button>(form, "ClearCachedBarsButton").PerformClick();
                Find<Button>(form, "LoadBarsButton").PerformClick();
                Assert.True(WaitFor(() => list.Items.Count == 200));

                // Second bars, so that an update a few seconds later brings new ones: they get rows
                // of their own at the top, in grey, above the bar that was the newest.
                ChooseSymbol(form, Random, "DPTEST-RANDOM", BarType.Second, 1, false, false);
                Find<Button>(form, "LoadBarsButton").PerformClick();
                Assert.True(WaitFor(() => list.Items.Count == 200));
                // The start time of the newest bar before the update; it separates old rows from
                // the rows the update adds.
                DateTime newest = StartTime(list.Items[0]);
                Thread.Sleep(2500);
                Find<Button>(form, "UpdateBarsButton").PerformClick();
                Assert.True(WaitFor(() => StartTime(list.Items[0]) > newest));
                // Counts the grey rows at the top, which are the bars the update added. After a
                // 2.5-second wait on one-second bars, 1 to 5 are expected. The row just below them
                // must be the bar that was newest before.
                int updated = list.Items.Cast<ListViewItem>().TakeWhile(row => row.BackColor == Color.Gainsboro).Count();
                Assert.InRange(updated, 1, 5);
                Assert.Equal(newest, StartTime(list.Items[updated]));

                ChooseSymbol(form, Random, "DPTEST-RANDOM", BarType.Intraday, 5, true, false);
                Find<Button>(form, "LoadBarsButton").PerformClick();
                var realTime = Find<TextBox>(form, "RealTimeResultsTextBox");
                // Real-time ticks show as text starting with ST=, and the status bar's second
                // panel reports the connection.
                Assert.True(WaitFor(() => realTime.Text.StartsWith("ST=")));
                Assert.True(WaitFor(() => Find<StatusBar>(form, "StatusBar").Panels[1].Text == Random + ": Connected"));
            }
            finally
            {
                Stop(form);
            }
        }

        // The window with the Interactive Brokers broker on a stand-in server whose price stays at 10,
        // its Trading tab open and every confirmation answered Yes, as the user does.
        static void TradeThroughTheBroker(Action<Form, Button> trade)
        {
            // A one-row price history for the trading server, with a close of 10 that the limit
            // order in the cancel test is placed below.
            string csv = Path.GetTempFileName();
            File.WriteAllText(csv, "Symbol,DateTime,Open,High,Low,Close,Volume\nMSFT,2024-01-02 14:30:00,9,10.5,8,10,100\n");
            // The server is given port 0 and reports the port it got through Port, which the
            // broker's properties are then set to.
            var server = new IBApiServer.TradingServer(csv, 0, 50);
            server.Start();
            var form = Start();
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            try
            {
                ChooseSymbol(form, Random, "DPTEST-RANDOM", BarType.Intraday, 1, true, false, dialog =>
                {
                    Field<ComboBox>(dialog, "BrokerComboBox").SelectedItem = "Interactive Brokers";
                    // the broker's port, as the properties grid sets it
                    object broker = Field<object>(dialog, "_broker");
                    object properties = broker.GetType().GetProperty("GlobalProperties").GetValue(broker, null);
                    properties.GetType().GetProperty("Port").SetValue(properties, server.Port, null);
                    Field<TextBox>(dialog, "BrokerSymbolTextBox").Text = "MSFT";
                });
                Find<Button>(form, "LoadBarsButton").PerformClick();
                // Buy is found by its text among every nested control of the trading panel.
                Button buy = All(Find<Panel>(form, "TradingInterfacePanel")).OfType<Button>().Single(b => b.Text == "Buy");
                var connections = Find<StatusBar>(form, "StatusBar").Panels[1];
                // Waits until Buy is enabled and the broker reports Connected; the status text is
                // passed as the failure message.
                Assert.True(WaitFor(() => buy.Enabled && connections.Text.Contains("Interactive Brokers: Connected")), connections.Text);

                Find<TabControl>(form, "tabControl1").SelectedIndex = 1;
                answer.Tick += delegate
                {
                    // Setting DialogResult on the modal box closes it with Yes; the timer keeps
                    // doing this for as long as trade runs.
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                    if (box != null)
                        box.DialogResult = DialogResult.Yes;
                };
                answer.Start();
                trade(form, buy);
            }
            finally
            {
                // Tears down in reverse order of setup: the answer timer, then the providers and
                // form, then the server, then the history file.
                answer.Stop();
                Stop(form);
                server.Stop();
                File.Delete(csv);
            }
        }

        [Fact]
        public void WithABrokerTheTradingPanelPlacesAnOrderAndTheBrokerBoxReportsItsStatus()
        {
            TradeThroughTheBroker((form, buy) =>
            {
                buy.PerformClick();
                var brokerOutput = Find<TextBox>(form, "BrokerOutputTextBox");
                Assert.True(WaitFor(() => brokerOutput.Text.Contains("status: Filled")), brokerOutput.Text);
                // The order line names side, quantity, symbol and the filled amount.
                Assert.Contains("Order Buy 100 DPTEST-RANDOM Filled=100", brokerOutput.Text);
            });
        }

        [Fact]
        public void ARightClickOnAPendingOrderCancelsThatOrderAndLeavesTheFilledOneAlone()
        {
            TradeThroughTheBroker((form, buy) =>
            {
                var brokerOutput = Find<TextBox>(form, "BrokerOutputTextBox");
                buy.PerformClick();
                Assert.True(WaitFor(() => brokerOutput.Text.Contains("status: Filled")), brokerOutput.Text);

                // a limit Buy 30 at 5, below the price, stays pending: the pending list's one row
                Control panel = Find<Panel>(form, "TradingInterfacePanel");
                // The pending order row's fields are reached by index: 1 is the quantity, 4 the
                // order type, and 5 the price. Each field takes focus before its text changes, and
                // Buy takes focus last, as after a user's typing.
                Control row = All(panel).OfType<FlowLayoutPanel>().Single();
                row.Controls[1].Focus();
                row.Controls[1].Text = "30";
                ((ComboBox)row.Controls[4]).SelectedIndex = 1;
                row.Controls[5].Focus();
                row.Controls[5].Text = "5";
                buy.Focus();
                buy.PerformClick();
                // The pending orders list is the ListView docked at the top of the panel.
                ListView pending = All(panel).OfType<ListView>().Single(l => l.Dock == DockStyle.Top);
                Assert.True(WaitFor(() => brokerOutput.Text.Contains("Remaining=30 status: Submitted") && pending.Items.Count == 1), brokerOutput.Text);

                // the user selects the row and right-clicks it
                pending.Items[0].Selected = true;
                // OnMouseClick is protected on Control, so it is invoked through reflection to
                // raise a right click on the list.
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pending, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0) });
                Assert.True(WaitFor(() => brokerOutput.Text.Contains("Order Buy 30 DPTEST-RANDOM Filled=0 Remaining=30 status: Cancelled") && pending.Items.Count == 0), brokerOutput.Text);
                // The earlier order's last status line still ends in Filled, so the cancel left it
                // alone.
                Assert.EndsWith("status: Filled", brokerOutput.Lines.Last(l => l.StartsWith("Order Buy 100 ")));
            });
        }

        /// <summary>
        /// Yields every descendant of root in pre-order, lazily, so a search over it can stop at
        /// the first match.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> All(Control root)
        {
            foreach (Control child in root.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        [Fact]
        public void AsciiProviderShowsTheRowsOfTheStoredFileAndReportsABadRow()
        {
            var form = Start();
            var list = Find<ListView>(form, "ResultsListView");
            var output = Find<TextBox>(form, "OutputTextBox");
            // The id names the store folder under Bars where the ASCII provider finds this
            // symbol's file; any earlier data is removed first.
            int id = PlatformDataBase.GetInstrumentID("DPTEST-CSV");
            DataStorage.DeleteInstrumentData(id);
            string folder = PlatformDataBase.Folder + "Bars\\" + id + "\\";
            Directory.CreateDirectory(folder);
            string day = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
            // Three one-minute bars. The second bar's high is a format placeholder, so the same
            // text can carry a good or a bad number. The third bar has a negative volume.
            string rows = "Date,Time,End Date,End Time,Open,High,Low,Close,Volume,Open Interest\n" +
                day + " 09:30:00," + day + " 09:31:00,100.5,101.25,100.25,101,1200,0\n" +
                day + " 09:31:00," + day + " 09:32:00,101,{0},100.75,101.5,900,0\n" +
                day + " 09:32:00," + day + " 09:33:00,101.5,102,101.25,101.75,-700,0\n";
            try
            {
                File.WriteAllText(folder + "Intraday_1.csv", string.Format(rows, "101.75"));
                ChooseSymbol(form, "ASCII Data", "DPTEST-CSV", BarType.Intraday, 1, false, true);
                Find<Button>(form, "LoadBarsButton").PerformClick();
                Assert.True(WaitFor(() => list.Items.Count == 3));
                // Rows come newest first. Columns 3 to 7 are open, high, low, close and volume.
                Assert.Equal(new[] { "09:32:00 101.5 102 101.25 101.75 -700", "09:31:00 101 101.75 100.75 101.5 900", "09:30:00 100.5 101.25 100.25 101 1200" },
                    list.Items.Cast<ListViewItem>().Select(row => StartTime(row).ToString("HH:mm:ss") + " " + string.Join(" ", Enumerable.Range(3, 5).Select(i => row.SubItems[i].Text))));
                // the bar with a negative volume is invalid
                Assert.Equal(new[] { Color.Red, Color.White, Color.White }, list.Items.Cast<ListViewItem>().Select(row => row.BackColor == Color.Red ? Color.Red : Color.White));

                // With an unparsable high, the load returns no bars, and the output names the bar,
                // the column and the field's text.
                File.WriteAllText(folder + "Intraday_1.csv", string.Format(rows, "x101.75"));
                Find<Button>(form, "LoadBarsButton").PerformClick();
                Assert.True(WaitFor(() => output.Text.Contains("No bars returned")));
                Assert.Contains("(Bar#:1 Col:5 Field: x101.75)", output.Text);
                Assert.Empty(list.Items);
            }
            finally
            {
                DataStorage.DeleteInstrumentData(id);
                Stop(form);
            }
        }

        [Fact]
        public void ALongerRangeThanTheStoredOneBringsTheNewDaysAndTheStoredRangeStillComesFromTheStore()
        {
            // The local server answers from two files: daily bars, written for a run of
            // consecutive days, and a one-line symbol list.
            string bars = Path.GetTempFileName(), symbols = Path.GetTempFileName();
            File.WriteAllText(bars, "Date,Open,High,Low,Close,Volume,Adj Close\n");
            File.WriteAllText(symbols, "DPTEST-YAHOO,Test,Stock\n");
            for (var d = new DateTime(2024, 11, 18); d <= new DateTime(2024, 12, 1); d = d.AddDays(1))
                File.AppendAllText(bars, d.ToString("yyyy-MM-dd") + ",10,11,9,10.5,1000,10.5\n");
            // A free port is found by opening and closing a listener on port 0; the server is then
            // started on that port.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new YahooServer.YahooServer(bars, symbols, port);
            server.Start();
            var form = Start();
            var list = Find<ListView>(form, "ResultsListView");
            int id = PlatformDataBase.GetInstrumentID("DPTEST-YAHOO");
            DataStorage.DeleteInstrumentData(id);
            Action<DateTime> load = to =>
            {
                ChooseSymbol(form, "Yahoo", "DPTEST-YAHOO", BarType.Daily, 1, false, true, dialog =>
                {
                    object provider = Field<object>(dialog, "_historical");
                    object properties = provider.GetType().GetProperty("GlobalProperties").GetValue(provider, null);
                    // Both server addresses of the provider are pointed at the local server.
                    foreach (string server in new[] { "HistoricalServer", "QuotesServer" })
                        properties.GetType().GetProperty(server).SetValue(properties, "http://127.0.0.1:" + port, null);
                    Field<DateTimePicker>(dialog, "FromDateTimePicker").Value = new DateTime(2024, 11, 18);
                    Field<DateTimePicker>(dialog, "ToDateTimePicker").Value = to;
                });
                // The list is cleared before each load, so the wait sees only this load's rows.
                list.Items.Clear();
                Find<Button>(form, "LoadBarsButton").PerformClick();
            };
            try
            {
                load(new DateTime(2024, 12, 1));
                // The newest row must be the last day of the first range.
                Assert.True(WaitFor(() => list.Items.Count > 0 && StartTime(list.Items[0]).Date == new DateTime(2024, 12, 1)));

                // Two later days are added to the server's file. A longer range must bring them
                // in, which makes the later of the two the newest row.
                File.AppendAllText(bars, "2024-12-02,20,21,19,20.5,2000,20.5\n2024-12-03,20,21,19,20.5,2000,20.5\n");
                load(new DateTime(2024, 12, 14));
                Assert.True(WaitFor(() => list.Items.Count > 0 && StartTime(list.Items[0]).Date == new DateTime(2024, 12, 3)));

                // the server gone, the stored range still loads
                server.Dispose();
                load(new DateTime(2024, 12, 14));
                // With the server gone, the newest row must still be the day the previous load
                // stored.
                Assert.True(WaitFor(() => list.Items.Count > 0 && StartTime(list.Items[0]).Date == new DateTime(2024, 12, 3)));
            }
            finally
            {
                DataStorage.DeleteInstrumentData(id);
                Stop(form);
                server.Dispose();
                File.Delete(bars);
                File.Delete(symbols);
            }
        }

        // Symbol properties with no real-time provider of their own: the data provider goes on in
        // real time once the history is in, until Shut Down.
        [Fact]
        public void WithNoRealTimeProviderOfItsOwnTheDataProviderGoesOnInRealTimeAfterTheHistory()
        {
            var form = Start();
            var list = Find<ListView>(form, "ResultsListView");
            var shutDown = Find<Button>(form, "ShutDownButton");
            try
            {
                ChooseSymbol(form, Random, "DPTEST-RANDOM", BarType.Intraday, 1, true, false,
                    dialog => Field<ComboBox>(dialog, "RealTimeComboBox").SelectedIndex = -1);
                Find<Button>(form, "LoadBarsButton").PerformClick();
                Assert.True(WaitFor(() => list.Items.Count == 200));
                Assert.True(WaitFor(() => Find<TextBox>(form, "RealTimeResultsTextBox").Text.StartsWith("ST=")));
                Assert.True(WaitFor(() => Find<StatusBar>(form, "StatusBar").Panels[1].Text == Random + ": Connected"));
                // Shut Down is enabled while the provider runs in real time and disabled once it
                // has been pressed.
                Assert.True(shutDown.Enabled);
                shutDown.PerformClick();
                Assert.False(shutDown.Enabled);
            }
            finally
            {
                Stop(form);
            }
        }

        // A load still running when the user loads another symbol is stopped: only the new bars come.
        [Fact]
        public void LoadingAnotherSymbolDuringALoadShowsOnlyTheNewBars()
        {
            var form = Start();
            var list = Find<ListView>(form, "ResultsListView");
            // A delay of 10 for each bar makes a load of 200 bars take the two seconds.
            Action<Form> slow = dialog =>
            {
                // two seconds a load
                object provider = Field<object>(dialog, "_historical");
                object properties = provider.GetType().GetProperty("GlobalProperties").GetValue(provider, null);
                properties.GetType().GetProperty("OneBarLoadDelay").SetValue(properties, 10, null);
            };
            try
            {
                ChooseSymbol(form, Random, "DPTEST-RANDOM", BarType.Intraday, 1, false, false, slow);
                Find<Button>(form, "LoadBarsButton").PerformClick();
                // The second symbol and one-second bars are chosen while the first load is still
                // running.
                ChooseSymbol(form, Random, "DPTEST-RANDOM2", BarType.Second, 1, false, false, slow);
                Find<Button>(form, "LoadBarsButton").PerformClick();
                Assert.True(WaitFor(() => list.Items.Count == 200));
                // the time the first load's bars would take to come
                Thread.Sleep(3000);
                Application.DoEvents();
                // Once the first load's time has passed, the top row still shows the one-second
                // length of the second load's bars, so the first load's bars never arrived.
                Assert.Equal("0d 0h 0m 1s", list.Items[0].SubItems[9].Text);
            }
            finally
            {
                Stop(form);
            }
        }

        #endregion

        #region The local store

        /// <summary>
        /// A zero-offset time zone used for the exchange, the calendar and the ranges, so bar times
        /// stay as given.
        /// </summary>
        static readonly TimeZone Utc = new CustomTimeZone("T", "T", 0);

        static Stock MakeStock()
        {
            // One weekly session from Monday 9:30 to Friday 16:00.
            var sessions = new TradingSessionCollection(new[] { new TradingSession(Utc, DayOfWeek.Monday, 9, 30, DayOfWeek.Friday, 16, 0) });
            var calendar = new Calendar(sessions, Utc);
            return new Stock("ABC", "ABC", "test", null, null, new Exchange("X", "X", Utc, calendar), calendar,
                0.01, 0.01, 1, InstrumentPriceScale.CreatePriceScale(InstrumentPriceScaleType.Scale_AsIs));
        }

        // One-minute bars from 9:30 on 4 March 2024: close 10+i, volume 100.
        static BarCollection MinuteBars(Instrument stock, int count, double offset)
        {
            var bars = BarFactory.CreateBarCollection(stock, BarType.Intraday, 1, false);
            DateTime start = new DateTime(2024, 3, 4, 9, 30, 0);
            // Close is 10+i plus offset, so a batch made with an offset can be told apart from the
            // first batch.
            for (int i = 0; i < count; i++)
                bars.Add(BarFactory.CreateBar(stock, BarType.Intraday, 1, start.AddMinutes(i), start.AddMinutes(i + 1),
                    10 + i, 11 + i, 9 + i, 10 + i + offset, 0, 100, 0));
            return bars;
        }

        [Fact]
        public void StoredBarsComeBackByRangeAndEndTimeJoinedWhenAskedAndGoWithTheInstrument()
        {
            var stock = MakeStock();
            int id = PlatformDataBase.GetInstrumentID("DPTEST-STORE");
            DataStorage.DeleteInstrumentData(id);
            // barsBack asks for three intraday bars back from the given day; dates asks for a
            // range of two days ending on that day.
            var barsBack = new InstrumentDataRange(stock.Calendar, Utc, new DateTime(2024, 3, 4), 3, false, BarType.Intraday);
            var dates = new InstrumentDataRange(stock.Calendar, Utc, new DateTime(2024, 3, 3), new DateTime(2024, 3, 4), false, BarType.Intraday);
            bool inCache = false;
            // inCache reports whether the answer came from the store alone. The last bool says
            // whether the whole asked amount must be present.
            Func<InstrumentDataRange, int, DateTime, bool, BarCollection> load = (range, interval, end, all) =>
                DataStorage.LoadBarsAtLeft(id, stock, BarType.Intraday, interval, end, range, out inCache, true, 0, all, null);
            try
            {
                // Stores ten one-minute bars with closes 10 to 19.
                DataStorage.StoreBars(id, MinuteBars(stock, 10, 0), barsBack, false, false);

                var bars = load(barsBack, 1, new DateTime(2024, 3, 4), true);
                Assert.True(inCache);
                // The last three stored bars: closes 17, 18 and 19.
                Assert.Equal(new[] { 17.0, 18, 19 }, bars.Cast<Bar>().Select(b => b.Close));
                // up to a time: the bars that start by 9:34
                Assert.Equal(14.0, load(barsBack, 1, new DateTime(2024, 3, 4, 9, 34, 0), true)[2].Close);
                // more bars back than stored: in the cache only when a part is enough
                barsBack.ModifyBarsBack(20);
                // Only ten bars are stored, so asking for 20 returns those ten, which are not in
                // the cache as a whole.
                Assert.Equal(10, load(barsBack, 1, new DateTime(2024, 3, 4), true).Count);
                Assert.False(inCache);
                load(barsBack, 1, new DateTime(2024, 3, 4), false);
                Assert.True(inCache);
                // five-minute bars joined from the stored minutes
                bars = load(barsBack, 5, new DateTime(2024, 3, 4), true);
                // Ten minutes join into two five-minute bars, each with volume 5 × 100 = 500.
                Assert.Equal(new[] { 500L, 500 }, bars.Cast<Bar>().Select(b => b.Volume));

                // dates are whole in the cache once a provider delivered their interval
                Assert.Equal(10, load(dates, 1, dates.EndDate, true).Count);
                // The ten bars lie inside the dates range, but inCache stays false until
                // StoreInterval records the range as delivered.
                Assert.False(inCache);
                DataStorage.StoreInterval(id, MinuteBars(stock, 10, 0), dates, false);
                load(dates, 1, dates.EndDate, true);
                Assert.True(inCache);

                // a stored bar stays unless the store is told to overwrite
                DataStorage.StoreBars(id, MinuteBars(stock, 2, 0.5), dates, false, false);
                // The batch with offset 0.5 is stored twice: without overwrite the first close
                // stays 10, and with overwrite it becomes 10.5.
                Assert.Equal(10.0, load(dates, 1, dates.EndDate, false)[0].Close);
                DataStorage.StoreBars(id, MinuteBars(stock, 2, 0.5), dates, true, false);
                Assert.Equal(10.5, load(dates, 1, dates.EndDate, false)[0].Close);

                DataStorage.DeleteInstrumentData(id);
                // After deletion the load returns null, not an empty collection.
                Assert.Null(load(dates, 1, dates.EndDate, false));
                Assert.False(inCache);
            }
            finally
            {
                DataStorage.DeleteInstrumentData(id);
            }
        }

        #endregion
    }
}
