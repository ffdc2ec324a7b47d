// A user's plug-in in small: a moving-average indicator and a strategy that buys when the close
// crosses above it and sells when it crosses below, run over bars from the Random data provider.
// It prints the trades and their statistics and draws the chart into a PNG.
using System;
using System.Drawing;
using System.Threading;
using melretix.Drawing.Charts;
using melretix.Drawing.Charts.Axes;
using melretix.Drawing.Charts.Components;
using talmeZa.Analysis;
using talmeZa.Analysis.Functions;
using talmeZa.Analysis.Indicators;
using talmeZa.Analysis.Strategies;
using talmeZa.Analysis.TimeSeries;
using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Data.GraphComponents;
using talmeZa.Data.Providers;
using talmeZa.Instruments;
using talmeZa.Instruments.Collections;
using melretix;
using talmeZa.Trading.TradeOrders;
using talmeZa.Trading.TradeOrders.Statistics;

[Indicator("Moving Average")]
public class MovingAverage : LineIndicator
{
    /// <summary>
    /// The number of most recent closes averaged; Calculate passes it to Of for every bar.
    /// </summary>
    public int Length = 10;

    public override string Name { get { return "Moving Average"; } }
    public override string Category { get { return "Indicator"; } }
    public override void CreateAnalysisTechniqueContext(AnalysisContext context) { Context = new MyContext(this, context); }
    public override void UpdateCachedParameters() { }

    // The mean of the last Length closes, through talmeZa's Average function.
    public static double Of(AnalysisTechniqueContext context, int length)
    {
        // With fewer bars than Length there is no full window, so the value is NaN rather than an
        // average of fewer closes.
        if (context.Bars.Count < length)
            return double.NaN;
        var closes = new ReverseReadOnlyTimeSeries(context.Bars.UnderlyingBarCollection.CloseTimeSeries, context.Bars.CurrentBarLimiter);
        return Average.SimpleAverage(closes, length);
    }

    protected override void Calculate(AnalysisTechniqueContext context) { Value = Of(context, Length); }

    class MyContext : IndicatorContext
    {
        public MyContext(AnalysisTechnique technique, AnalysisContext context) : base(technique, context) { }
    }
}

[ClosedBarStrategy("Moving Average Cross")]
public class MovingAverageCrossStrategy : ClosedBarStrategy
{
    /// <summary>
    /// Window of the average the close is compared with; the same value goes to MovingAverage.Of
    /// and to the rolling step below.
    /// </summary>
    public int Length = 10;

    public override string Name { get { return "Moving Average Cross"; } }
    public override string Category { get { return "Strategy"; } }
    public override void CreateAnalysisTechniqueContext(AnalysisContext context) { Context = new MyContext(this, context); }

    protected override void Calculate(AnalysisTechniqueContext context)
    {
        // Bars[Length] is read below, so Length + 1 bars are needed; with Length 10 the first
        // signal can come on the eleventh bar.
        if (context.Bars.Count <= Length)
            return;
        double average = MovingAverage.Of(context, Length);
        // the previous bar's average: drop today's close and take in the close Length bars back
        double previous = average + (context.Bars[Length].Close - context.Bars[0].Close) / Length;
        // Bars[0] is the current bar. A buy needs the previous close at or below the previous
        // average and the current close strictly above the current average; a sell mirrors it.
        // Length 3, closes 12, 12, 9, 13 (oldest first): average (12+9+13)/3 = 11.33, previous
        // 11.33 + (12-13)/3 = 11; 9 <= 11 and 13 > 11.33, so it buys.
        if (context.Bars[1].Close <= previous && context.Bars[0].Close > average)
            BuyNextBarAtOpen("Cross up", 100);
        else if (context.Bars[1].Close >= previous && context.Bars[0].Close < average)
            SellNextBarAtOpen("Cross down", 100);
    }

    class MyContext : ClosedBarStrategyContext
    {
        public MyContext(AnalysisTechnique technique, AnalysisContext context) : base(technique, context) { }
    }
}

static class Program
{
    static int Main(string[] args)
    {
        // The first argument, when given, is where the chart PNG is written.
        string png = args.Length > 0 ? args[0] : "MovingAverageCross.png";
        TimeZone zone = new CustomTimeZone("UTC", "UTC", 0);
        var sessions = new TradingSessionCollection(new[] { new TradingSession(zone, DayOfWeek.Monday, 9, 30, DayOfWeek.Friday, 16, 0) });
        var calendar = new Calendar(sessions, zone);
        var stock = new Stock("RND", "RND", "random walk", null, null, new Exchange("X", "X", zone, calendar), calendar,
            0.01, 0.01, 1, InstrumentPriceScale.CreatePriceScale(InstrumentPriceScaleType.Scale_AsIs));

        // 120 daily bars up to the end of 2024 from the Random data provider.
        var provider = new DataProviders.RandomDataProvider();
        provider.SetInstrument(stock, "RND");
        var historical = (IHistoricalBarDataProvider)provider;
        BarCollection bars = null;
        var loaded = new ManualResetEvent(false);
        // The handler is attached before the request and Start so no delivery is missed; it hands
        // the bars over and wakes the wait below.
        historical.NewBars += (sender, e) => { bars = e.Bars; loaded.Set(); };
        historical.RequestHistoricalBarData(new InstrumentDataRange(calendar, zone, new DateTime(2024, 12, 31), 120, false, BarType.Daily),
            BarType.Daily, 1, BarVolumeType.TradeVolume);
        // A failed start, no bars within 30 seconds, or a null collection ends the run with exit
        // code 1.
        if (!provider.Start() || !loaded.WaitOne(30000) || bars == null)
        {
            Console.Error.WriteLine("no bars from the Random data provider");
            return 1;
        }
        // Only this one batch of bars is used, so the provider is shut down before the back-test.
        provider.Shutdown();
        Console.WriteLine("{0} bars, {1:d} to {2:d}", bars.Count, bars[0].StartTime, bars[bars.Count - 1].StartTime);

        // One cluster over the bars, with the indicator and the strategy, run by the controller.
        var controller = new AnalysisClustersController();
        var cluster = new AnalysisCluster { MaxOpenedPosition = 1000 };
        controller.Add(cluster);
        cluster.Bars = new ReadOnlyBarCollectionWithLimiter(bars);
        var compound = new CompoundBarCollection(controller);
        cluster.UnlimitedCompoundBars = compound;
        // The compound collection gets the same bars the cluster reads, and later serves as the
        // time axis's Bars.
        compound.OnNewBars(bars);
        var average = new MovingAverage();
        var strategy = new MovingAverageCrossStrategy();
        cluster.Indicators.Add(average);
        cluster.Strategies.Add(strategy);
        var done = new ManualResetEvent(false);
        // Attached before recalculation resumes, so the end of the back-test's recalculation sets
        // done.
        controller.AfterRecalculation += (sender, e) => done.Set();
        controller.SetAllDataLoaded(true);
        controller.ResumeRecalculation(true);
        // A back-test not finished within 60 seconds ends the run with exit code 1.
        if (!done.WaitOne(60000))
        {
            Console.Error.WriteLine("the back-test did not finish");
            return 1;
        }
        // Recalculation is suspended before the orders and statistics are read.
        controller.SuspendRecalculation();

        var orders = cluster.TradeOrders;
        Console.WriteLine("{0} trades:", orders.Count);
        for (int i = 0; i < orders.Count; i++)
            Console.WriteLine("  {0:yyyy-MM-dd}  {1,-4} {2,4} at {3,7:0.00}  {4}", orders[i].Time, orders[i].Action, orders[i].Quantity, orders[i].Price, orders[i].Name);

        // The statistics, with a position still open closed at the last close.
        AnalysisContext closed = TradeOrdersStatistics.GetContextWithClosedPosition(cluster.AnalysisContext, false);
        int trades, longTrades, shortTrades;
        // The counts come from the closed-position context, so a position still open at the end is
        // counted as a round trip too.
        TradeOrdersStatistics.TotalTrades(closed, out trades, out longTrades, out shortTrades);
        Console.WriteLine("net profit {0:0.00}, gross profit {1:0.00}, gross loss {2:0.00}",
            (double)TradeOrdersStatistics.TotalProfitLoss(closed), (double)TradeOrdersStatistics.GrossProfit(closed), (double)TradeOrdersStatistics.GrossLoss(closed));
        Console.WriteLine("{0} round trips: {1} winning, {2} losing",
            trades, TradeOrdersStatistics.SuccessfulTrades(closed), TradeOrdersStatistics.UnsuccessfulTrades(closed));

        var chart = new Chart();
        var builder = new ChartBuilder(chart);
        var context = new GraphComponentContext { BackColor = Color.White };
        // The time axis shows the window that ends at RightBorder, Scale pixels a millisecond.
        DateTime first = bars[0].StartTime, last = bars[bars.Count - 1].EndTime.AddDays(1);
        // FirstRightVisibleBar is the last bar. The span runs from a day before the first bar's
        // start to a day after the last bar's end; over a 100-day span, 840 / 8,640,000,000 ms
        // gives about 9.7e-8 pixels a millisecond, 8.4 pixels a day.
        var timeAxis = new BarGraphTimeBottomAxis { Bars = compound, FirstRightVisibleBar = compound.Count - 1, RightBorder = last, Scale = 840 / (last - first.AddDays(-1)).TotalMilliseconds };
        builder.Start(context, timeAxis, new StyledLinearRightAxis());
        var barGraph = new BarGraph { Bars = bars, BarType = BarGraph.BarTypes.Candlestick };
        builder.Add(barGraph);
        ((LineGraph)builder.Add(average.GraphComponent)).ScaleType = ScaleTypes.Shared;
        builder.Add(strategy.GraphComponent);
        builder.End();
        // The chart fills the whole 900 by 500 bitmap, which is then saved as PNG; the using
        // blocks dispose the graphics and the bitmap.
        using (var bitmap = new Bitmap(900, 500))
        {
            using (Graphics g = Graphics.FromImage(bitmap))
                chart.Draw(g, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);
        }
        Console.WriteLine("chart written to {0}", png);
        // The controller is stopped once the chart is written, and success returns 0.
        controller.ForceShutdown();
        return 0;
    }
}
