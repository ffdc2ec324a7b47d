/*
 * Back-tests indicators and strategies over small hand-built daily bar sets and checks their
 * trades, positions, profit and indicator values. It also round-trips drawing tools through XML,
 * checks that nested offset series need history, follows an alert to the message center and its
 * editor dialog, and calculates a target function. DailyBars builds the bars. Run puts the bars
 * and the techniques into one cluster and blocks until a recalculation ends. Trades turns the
 * cluster's orders into one string a test can compare. The static constructor writes the plug-in
 * cache once, before the first test creates an instance, so that saved drawing tools can be
 * matched to their types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using melretix;
using melretix.Application;
using melretix.Application.PlugIns;
using melretix.Serialization;
using talmeZa.Analysis;
using talmeZa.Analysis.DrawingTools;
using talmeZa.Analysis.DrawingTools.Collections;
using talmeZa.Analysis.Functions;
using talmeZa.Analysis.Indicators;
using talmeZa.Analysis.Strategies;
using talmeZa.Analysis.TimeSeries;
using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Instruments;
using talmeZa.Instruments.Collections;
using talmeZa.Messages;
using talmeZa.Messages.Alerts;
using talmeZa.Trading.TradeOrders;
using talmeZa.Trading.TradeOrders.Statistics;
using Xunit;

namespace Tests
{
    public class AnalysisTests
    {
        static readonly TimeZone Utc = new CustomTimeZone("T", "T", 0);

        // Daily bars on the weekdays from Monday 4 March 2024, one (open, high, low, close) each.
        static BarCollection DailyBars(params double[] ohlc)
        {
            // One session from Monday 9:30 to Friday 16:00, and the bars below fall on those
            // weekdays only.
            var sessions = new TradingSessionCollection(new[] { new TradingSession(Utc, DayOfWeek.Monday, 9, 30, DayOfWeek.Friday, 16, 0) });
            var calendar = new Calendar(sessions, Utc);
            var stock = new Stock("ABC", "ABC", "test", null, null, new Exchange("X", "X", Utc, calendar), calendar,
                0.01, 0.01, 1, InstrumentPriceScale.CreatePriceScale(InstrumentPriceScaleType.Scale_AsIs));
            var bars = BarFactory.CreateBarCollection(stock, BarType.Daily, 1, false);
            DateTime day = new DateTime(2024, 3, 4);
            // Friday steps 3 days to Monday and every other day steps 1, so 11 bars run from
            // Monday 4 March to Monday 18 March. The array length must be a multiple of 4, or
            // ohlc[i + 3] reads past its end and throws.
            for (int i = 0; i < ohlc.Length; i += 4, day = day.AddDays(day.DayOfWeek == DayOfWeek.Friday ? 3 : 1))
                bars.Add(BarFactory.CreateBar(stock, BarType.Daily, 1, day, ohlc[i], ohlc[i + 1], ohlc[i + 2], ohlc[i + 3], 0, 1000, 0));
            return bars;
        }

        // The techniques run over the bars the way a chart runs them: one cluster in a controller,
        // recalculated on the controller's thread.
        static AnalysisCluster Run(BarCollection bars, params AnalysisTechniqueWithContext[] techniques)
        {
            var controller = new AnalysisClustersController();
            var cluster = new AnalysisCluster { MaxOpenedPosition = 1000 };
            controller.Add(cluster);
            cluster.Bars = new ReadOnlyBarCollectionWithLimiter(bars);
            var compound = new CompoundBarCollection(controller);
            cluster.UnlimitedCompoundBars = compound;
            compound.OnNewBars(bars);
            foreach (var technique in techniques)
            {
                // Anything that is not a Strategy is cast to Indicator, so a technique of any
                // other kind throws InvalidCastException here.
                if (technique is Strategy)
                    cluster.Strategies.Add((Strategy)technique);
                else
                    cluster.Indicators.Add((Indicator)technique);
            }
            var done = new ManualResetEvent(false);
            // The handler is attached before recalculation resumes, so a quick first pass cannot
            // finish unseen. The event stays set once fired.
            controller.AfterRecalculation += (sender, e) => done.Set();
            controller.SetAllDataLoaded(true);
            controller.ResumeRecalculation(true);
            // Fails if no recalculation completes within 20 seconds. The controller is shut down
            // before the cluster is returned for inspection.
            Assert.True(done.WaitOne(20000));
            controller.ForceShutdown();
            return cluster;
        }

        // The mean of the last Length closes through talmeZa's Average; an alert on one bar.
        internal class Mean : LineIndicator
        {
            public int Length = 3;
            public int AlertOnBar = -1;
            public override string Name { get { return "Mean"; } }
            public override string Category { get { return "Indicator"; } }
            public override void CreateAnalysisTechniqueContext(AnalysisContext context) { Context = new MeanContext(this, context); }
            public override void UpdateCachedParameters() { }

            public static double Of(AnalysisTechniqueContext context, int length)
            {
                // Closes are read newest first, so index 0 is the bar being calculated, and they
                // are limited to the bars up to that one.
                var closes = new ReverseReadOnlyTimeSeries(context.Bars.UnderlyingBarCollection.CloseTimeSeries, context.Bars.CurrentBarLimiter);
                // With fewer bars than length the result is NaN rather than an average over a
                // short window. With length 3 the first value is on bar 2.
                return context.Bars.Count < length ? double.NaN : Average.SimpleAverage(closes, length);
            }

            protected override void Calculate(AnalysisTechniqueContext context)
            {
                Value = Of(context, Length);
                // Count - 1 is the index of the bar being calculated, so AlertOnBar = 3 alerts on
                // the fourth bar. The default -1 matches no bar once one exists.
                if (context.Bars.Count - 1 == AlertOnBar)
                    Alert("Close " + context.Bars[0].Close + " over the mean");
            }

            class MeanContext : IndicatorContext
            {
                public MeanContext(AnalysisTechnique technique, AnalysisContext context) : base(technique, context) { }
            }
        }

        // Buys at the next open when the close crosses above the mean, sells when below.
        class Cross : ClosedBarStrategy
        {
            public override string Name { get { return "Cross"; } }
            public override string Category { get { return "Strategy"; } }
            public override void CreateAnalysisTechniqueContext(AnalysisContext context) { Context = new CrossContext(this, context); }

            protected override void Calculate(AnalysisTechniqueContext context)
            {
                // Four bars are needed: three for the current mean and Bars[3] to rebuild the mean
                // one bar back.
                if (context.Bars.Count <= 3)
                    return;
                // The previous bar's 3-bar mean is this mean with the newest close swapped for
                // Bars[3]: (c1 + c2 + c3) / 3 = mean + (c3 - c0) / 3. On bar 3 of the back test,
                // closes 13, 10, 10, 10 (newest first) give mean 11 and previous 11 + (10 - 13) /
                // 3 = 10.
                double mean = Mean.Of(context, 3), previous = mean + (context.Bars[3].Close - context.Bars[0].Close) / 3;
                // A close equal to the old mean counts as below it, so on bar 3 the test 10 <= 10
                // with 13 > 11 buys at the next open.
                if (context.Bars[1].Close <= previous && context.Bars[0].Close > mean)
                    BuyNextBarAtOpen("Up", 100);
                else if (context.Bars[1].Close >= previous && context.Bars[0].Close < mean)
                    SellNextBarAtOpen("Down", 100);
            }

            class CrossContext : ClosedBarStrategyContext
            {
                public CrossContext(AnalysisTechnique technique, AnalysisContext context) : base(technique, context) { }
            }
        }

        static string Trades(AnalysisCluster cluster)
        {
            var trades = new List<string>();
            // With no orders the result is "", which the theory rows that expect no trade compare
            // against.
            for (int i = 0; i < cluster.TradeOrders.Count; i++)
            {
                TradeOrder order = cluster.TradeOrders[i];
                // BarNumber counts from 0, so an order filled at the open of the fifth bar reads
                // "bar 4".
                trades.Add(order.Action + " " + order.Quantity + "@" + order.Price + " bar " + order.TradeBar.BarNumber);
            }
            return string.Join(", ", trades);
        }

        [Fact]
        public void BackTestOfKnownCrossingsGivesItsTradesAndProfit()
        {
            // closes 10 10 10 13 13 13 7 7 7 13 13, each bar opening half a point above the last close:
            // the close crosses the 3-bar mean upwards on bars 3 and 9 and downwards on bar 6
            double[] closes = { 10, 10, 10, 13, 13, 13, 7, 7, 7, 13, 13 };
            // Each bar's high and low reach a quarter point past its open and close, so the open
            // lies inside the bar's own range.
            var ohlc = new List<double>();
            for (int i = 0; i < closes.Length; i++)
            {
                // The first bar opens at 10. Later bars open half a point above the previous
                // close: bar 4 at 13 + 0.5 = 13.5, bar 7 at 7.5.
                double open = i == 0 ? 10 : closes[i - 1] + 0.5;
                ohlc.AddRange(new[] { open, Math.Max(open, closes[i]) + 0.25, Math.Min(open, closes[i]) - 0.25, closes[i] });
            }
            var mean = new Mean();
            var cluster = Run(DailyBars(ohlc.ToArray()), mean, new Cross());

            // The down crossing on bar 6 (closes 7, 13, 13, 13: mean 11, previous 13) sells at bar
            // 7's open of 7.5. The up crossing on bar 9 (mean 9, previous 7) buys at bar 10's open
            // of 13.5.
            Assert.Equal("Buy 100@13.5 bar 4, Sell 100@7.5 bar 7, Buy 100@13.5 bar 10", Trades(cluster));
            // the positions, newest first: long since the last bar, and the first one closed on bar 7
            AnalysisContext context = cluster.AnalysisContext;
            // BarsSinceEntry is 0 because the last long was entered on bar 10, the last bar.
            // BarsSinceExit of 3 counts from the exit on bar 7 to bar 10.
            Assert.Equal(new double[] { 1, 13.5, 0, 0, 13.5, 3 }, new double[] { context.MarketPosition[0], context.EntryPrice[0],
                context.BarsSinceEntry[0], context.MarketPosition[1], context.EntryPrice[1], context.BarsSinceExit[1] });
            // the last position is closed at the last close, 13
            AnalysisContext closed = TradeOrdersStatistics.GetContextWithClosedPosition(cluster.AnalysisContext, false);
            // The loss is 600 realized (bought at 13.5, sold at 7.5, on 100 shares) plus 50 on the
            // open long closed at 13. Both trades lose, hence 2 unsuccessful. At 15.5 the open
            // long instead gains 200, giving -400.
            Assert.Equal(-650, (double)TradeOrdersStatistics.TotalProfitLoss(closed));
            Assert.Equal(2, TradeOrdersStatistics.UnsuccessfulTrades(closed));
            // closed on a copy: the context's own profit/loss (realized -600, long 100 at 13.5) stays
            Assert.Equal(new double[] { -600, -400 }, new double[] { context.FixedProfit, context.CalculateProfit(15.5) });
            // the indicator's line: the mean from the third bar on
            TimeSeries line = mean.GetTimeSeries();
            // Nine values for eleven bars, oldest first, from bar 2 to bar 10. For example, bar 5
            // gives 13 from (13, 13, 13) and bar 8 gives 7 from (7, 7, 7).
            Assert.Equal(new double[] { 10, 11, 12, 13, 11, 9, 7, 9, 11 }, Values(line));
        }

        // A tool whose plug-in is gone is saved back as it was stored, its "turned off" flag included.
        [Fact]
        public void ADrawingToolOfAnUnknownTypeIsSavedBackAsStored()
        {
            // Serializes a collection to XML text in memory. The writer is closed before the bytes
            // are taken, so the serializer has finished writing.
            Func<DrawingToolCollection, string> save = tools =>
            {
                var stream = new MemoryStream();
                var writer = new XmlTextSerializer(stream, "Company", "Test Application", "Tools", 3, 1, true);
                tools.Serialize(writer);
                writer.Close();
                return Encoding.UTF8.GetString(stream.ToArray());
            };
            var stored = new DrawingToolCollection();
            stored.Add(new Mark());
            // The id from Mark's CustomSerializable attribute is replaced in the text by a
            // different one, so the reader meets an id that Mark does not carry.
            string text = save(stored).Replace("{6A1F0C2E-8B3D-4E5A-9C7B-2D4E6F8A0B01}", "{6A1F0C2E-8B3D-4E5A-9C7B-2D4E6F8A0B99}");

            var reader = new XmlTextSerializer(new MemoryStream(Encoding.UTF8.GetBytes(text)), "Company", "Test Application", "Tools", 3, 1, false);
            var loaded = new DrawingToolCollection(reader);
            reader.Close();

            // Saving the loaded collection must reproduce the edited text exactly.
            Assert.Equal(text, save(loaded));
        }

        // An offset of an offset series reaches back the sum of both: 2 + 3 of 5 values fits, 2 + 4 does not.
        [Fact]
        public void AnOffsetOfAnOffsetSeriesNeedsTheWholeShiftInHistory()
        {
            var times = new talmeZa.Analysis.ValueSeries.ConvertibleTimeSeries();
            times.SetRealBar(5);

            // Offsets add up: 2 + 3 = 5 shifts over 5 values leaves none. 2 + 4 = 6 is more than
            // there are and throws, rather than giving an empty series.
            Assert.Equal(0, times.Offset(2).Offset(3).Count);
            Assert.Throws<NotEnoughDataException>(() => times.Offset(2).Offset(4));
        }

        static double[] Values(TimeSeries series)
        {
            // Copies indexes 0 to Count - 1 in the series' own order. For the Mean line, index 0
            // is the oldest value.
            var values = new double[series.Count];
            for (int i = 0; i < values.Length; i++)
                values[i] = series[i];
            return values;
        }

        // Places one buy order at the close of bar 2 (or, to reverse, buys on bar 1 and sells short).
        class OneOrder : ClosedBarStrategy
        {
            public string Kind;
            public double Price;
            public override string Name { get { return "One order"; } }
            public override string Category { get { return "Strategy"; } }
            public override void CreateAnalysisTechniqueContext(AnalysisContext context) { Context = new OneOrderContext(this, context); }

            protected override void Calculate(AnalysisTechniqueContext context)
            {
                // For "reverse", 100 are first bought at bar 1's close, so the short placed on bar
                // 2 meets an open long.
                if (Kind == "reverse" && context.Bars.Count == 2)
                    BuyThisBarOnClose(100);
                // A Count of 3 means bar 2, the only bar on which every kind places its order.
                if (context.Bars.Count != 3)
                    return;
                switch (Kind)
                {
                    case "reverse": SellShortNextBarAtOpen(100); break;
                    case "open": BuyNextBarAtOpen(100); break;
                    case "close": BuyThisBarOnClose(100); break;
                    case "stop": BuyNextBarAtStop(Price, 100); break;
                    case "limit": BuyNextBarAtLimit(Price, 100); break;
                }
            }

            class OneOrderContext : ClosedBarStrategyContext
            {
                public OneOrderContext(AnalysisTechnique technique, AnalysisContext context) : base(technique, context) { }
            }
        }

        // Bar 3 opens at 11 and trades from 10 to 12, bar 4 from 11 to 13: a next-bar order that
        // bar 3 does not fill has expired by bar 4. A short sale while long closes the long first.
        [Theory]
        [InlineData("open", 0, "Buy 100@11 bar 3")]
        [InlineData("close", 0, "Buy 100@10.5 bar 2")]
        [InlineData("stop", 11.8, "Buy 100@11.8 bar 3")]
        [InlineData("stop", 12.5, "")]
        [InlineData("limit", 10.5, "Buy 100@10.5 bar 3")]
        [InlineData("limit", 9.5, "")]
        [InlineData("reverse", 0, "Buy 100@10 bar 1, Sell 100@11 bar 3, SellShort 100@11 bar 3")]
        public void OrderFillsOnTheBarItIsForOrExpires(string kind, double price, string trades)
        {
            // Bar 2 closes at 10.5. Bar 3 opens at 11 and trades from 10 to 12. Bar 4 trades from
            // 11 to 13.
            var bars = DailyBars(10, 11, 9, 10, 10, 11, 9, 10, 10, 11, 9, 10.5, 11, 12, 10, 11.5, 12, 13, 11, 12);
            // A stop at 12.5 lies above bar 3's high of 12, so it does not fill there, even though
            // bar 4 reaches 13. A limit at 9.5 lies below bar 3's low of 10. For "reverse", bar
            // 3's open of 11 prices both the sale of the long and the short.
            Assert.Equal(trades, Trades(Run(bars, new OneOrder { Kind = kind, Price = price })));
        }

        [Fact]
        public void IndicatorAlertReachesMessageCenterSubscribersAndTheDialogEditsItsProperties()
        {
            var received = new List<talmeZa.Messages.Message>();
            EventHandler<MessageEventArgs> subscriber = (sender, e) => received.Add(e.Message);
            using (var form = new Form())
            {
                // The form is shown so that its Handle belongs to a created window before the
                // message center is given it.
                form.Show();
                MessageCenter.SetMainWindowHandle(form.Handle);
                MessageCenter.Message += subscriber;
                try
                {
                    var mean = new Mean { AlertOnBar = 3 };
                    mean.AlertProperties = new AlertProperties { EnableAlerts = true };
                    // Closes are 10, 10, 10, 13, so the alert on bar 3 reads the close 13, over
                    // that bar's mean of 11.
                    Run(DailyBars(10, 11, 9, 10, 10, 11, 9, 10, 10, 11, 9, 10, 10, 14, 10, 13), mean);
                    // The alert is waited for by pumping window messages for at most 100 × 20 ms =
                    // 2 seconds, stopping as soon as one message is received.
                    for (int i = 0; i < 100 && received.Count == 0; i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(20);
                    }
                }
                finally
                {
                    // The static message center is unsubscribed and its handle cleared even on
                    // failure, so it does not keep the disposed form's handle.
                    MessageCenter.Message -= subscriber;
                    MessageCenter.SetMainWindowHandle(IntPtr.Zero);
                }
            }
            // Exactly one message is expected, and it must be an Alert.
            Alert alert = Assert.IsType<Alert>(Assert.Single(received));
            Assert.Equal("Close 13 over the mean", alert.Text);
            Assert.Equal("Mean", alert.AnalysisTechniqueName);

            // The alert's settings in their dialog: visual alerts on for 5 seconds, saved.
            using (var dialog = new AlertPropertiesEditorDialog { AlertProperties = alert.AlertProperties })
            {
                // ShowDialog blocks until the dialog closes, so the edits and the Save click run
                // from its Shown handler. The click is what ends the dialog with OK.
                dialog.Shown += delegate
                {
                    ((CheckBox)dialog.Controls.Find("VisualAlertCheckBox", true)[0]).Checked = true;
                    var length = (ComboBox)dialog.Controls.Find("VisualAlertNotificationLengthComboBox", true)[0];
                    // Index 3 of the length list is the entry that yields the 5 seconds asserted
                    // below.
                    length.SelectedIndex = 3;
                    dialog.ValidateChildren();
                    ((Button)dialog.Controls.Find("SaveButton", true)[0]).PerformClick();
                };
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            }
            // The dialog was given the alert's own AlertProperties object, so the saved edits are
            // read back from the alert.
            Assert.True(alert.AlertProperties.EnableVisualAlert);
            Assert.Equal(5, alert.AlertProperties.NotificationShowTime);
        }

        static AnalysisTests()
        {
            // A saved drawing tool's parts are found through the plug-in cache the scanner writes
            // in the program's folder; the tests scan their own folder.
            string cache = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StaticPlugIns.bcf");
            // Writes the plug-in cache for the test assembly's folder.
            PlugInScanner.Scan(true, cache, false);
            // If the application's base directory differs from the test folder, the cache is
            // copied there as well, overwriting any older file. The concatenation relies on
            // ApplicationBaseDirectory ending with a separator.
            if (ApplicationConfiguration.ApplicationBaseDirectory + "StaticPlugIns.bcf" != cache)
                File.Copy(cache, ApplicationConfiguration.ApplicationBaseDirectory + "StaticPlugIns.bcf", true);
        }

        // A user's drawing tool: one grip, nothing drawn.
        [CustomSerializable("{6A1F0C2E-8B3D-4E5A-9C7B-2D4E6F8A0B01}")]
        class Mark : DrawingTool
        {
            /// <summary>
            /// The single grip is what the missing-type test expects MissingDrawingTool to report
            /// after loading.
            /// </summary>
            public override int EditGripsCount { get { return 1; } }
            public override string Name { get { return "Mark"; } }
            public override void CreateAnalysisTechniqueContext(AnalysisContext context) { }
            public override void UpdateCachedParameters() { }
            protected override void Calculate(AnalysisTechniqueContext context) { }
        }

        [Fact]
        public void ADrawingToolIsCreatedAndOneOfAnUnknownTypeLoadsAsMissingDrawingTool()
        {
            var tools = new DrawingToolCollection();
            tools.Add(new Mark());
            var stream = new MemoryStream();
            var writer = new XmlTextSerializer(stream, "Company", "Test Application", "Tools", 3, 1, true);
            tools.Serialize(writer);
            writer.Close();

            // read where the tool's plug-in is no longer known
            string text = Encoding.UTF8.GetString(stream.ToArray()).Replace("{6A1F0C2E-8B3D-4E5A-9C7B-2D4E6F8A0B01}", "{6A1F0C2E-8B3D-4E5A-9C7B-2D4E6F8A0B99}");
            var reader = new XmlTextSerializer(new MemoryStream(Encoding.UTF8.GetBytes(text)), "Company", "Test Application", "Tools", 3, 1, false);
            var loaded = new DrawingToolCollection(reader);
            reader.Close();

            // The unknown tool loads as MissingDrawingTool, which keeps the stored name and grip
            // count.
            MissingDrawingTool missing = Assert.IsType<MissingDrawingTool>(loaded[0]);
            Assert.Equal(new object[] { 1, "Mark", 1 }, new object[] { loaded.Count, missing.Name, missing.EditGripsCount });
        }

        // A strategy run on every price of a bar: sells short 100 at the open of bar 3 (11) with a
        // stop loss (or a profit target) of 0.5 a share, set per share or as 50 for the whole
        // position; bar 3 trades from 10 to 12, so the stop covers at 11.5 and the target at 10.5.
        class ShortWithStop : RealTimeStrategy
        {
            /// <summary>
            /// PerPosition chooses amounts for the whole position instead of per share. Target
            /// chooses a profit target instead of a stop loss.
            /// </summary>
            public bool PerPosition, Target;
            public override string Name { get { return "Short with stop"; } }
            public override string Category { get { return "Strategy"; } }
            public override void CreateAnalysisTechniqueContext(AnalysisContext context) { Context = new ShortWithStopContext(this, context); }

            protected override void Calculate(AnalysisTechniqueContext context)
            {
                // Set on every call, before the order, so that they already apply when the short
                // is entered.
                SetStopPerPosition(PerPosition);
                if (Target)
                    SetProfitTarget(PerPosition ? 50 : 0.5);
                else
                    SetStopLoss(PerPosition ? 50 : 0.5);
                // A Count of 4 means bar 3. Checking for the open price limits the short to one
                // order, though the strategy runs on every price of the bar.
                if (context.Bars.Count == 4 && BackTestPrice == BackTestPriceType.Open)
                    SellShortAtMarket(100);
            }

            class ShortWithStopContext : RealTimeStrategyContext
            {
                public ShortWithStopContext(AnalysisTechnique technique, AnalysisContext context) : base(technique, context) { }
            }
        }

        [Theory]
        [InlineData(true, false, 11.5)]
        [InlineData(false, false, 11.5)]
        [InlineData(true, true, 10.5)]
        [InlineData(false, true, 10.5)]
        public void BackTestStopCoversAShortOnItsSideOfTheEntry(bool perPosition, bool target, double cover)
        {
            var bars = DailyBars(10, 11, 9, 10, 10, 11, 9, 10, 10, 11, 9, 10.5, 11, 12, 10, 11.5, 12, 13, 11, 12);
            // The short is entered at 11. The stop at 11 + 0.5 = 11.5 and the target at 11 - 0.5 =
            // 10.5 both lie within bar 3's range of 10 to 12, so the cover falls on the entry bar.
            Assert.Equal("SellShort 100@11 bar 3, BuyToCover 100@" + cover + " bar 3", Trades(Run(bars, new ShortWithStop { PerPosition = perPosition, Target = target })));
        }

        // A target function built with a context, as each optimization worker builds its own: the
        // last close.
        class LastClose : talmeZa.Analysis.TargetFunctions.TargetFunction
        {
            public LastClose(AnalysisContext context) : base(context) { }
            public override string Name { get { return "Last close"; } }
            public override string Category { get { return "Target function"; } }
            public override bool MaximizeTargetFunction { get { return true; } }
            public override void CreateAnalysisTechniqueContext(AnalysisContext context) { Context = new LastCloseContext(this, context); }
            public override void UpdateCachedParameters() { }
            /// <summary>
            /// Bars[0] is the newest bar, so the value is the last close.
            /// </summary>
            protected override void Calculate(AnalysisTechniqueContext context) { Value = context.Bars[0].Close; }

            class LastCloseContext : talmeZa.Analysis.TargetFunctions.TargetFunctionContext
            {
                public LastCloseContext(AnalysisTechnique technique, AnalysisContext context) : base(technique, context) { }
            }
        }

        [Fact]
        public void ATargetFunctionBuiltWithAContextCalculatesItsValue()
        {
            // No techniques are added: the run only fills the cluster's context with the two bars.
            AnalysisCluster cluster = Run(DailyBars(10, 11, 9, 10, 10, 11, 9, 10.5));
            var function = new LastClose(cluster.AnalysisContext);
            // Calculated directly rather than through a controller. The second bar's close of 10.5
            // is the result.
            function.Calculate();
            Assert.Equal(10.5, function.Value);
        }
    }
}
