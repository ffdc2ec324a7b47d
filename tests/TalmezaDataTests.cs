/*
 * Checks the talmeZa bar, message and calendar types against small data whose expected results can
 * be worked out by hand. MakeStock builds one instrument traded Monday 9:30 to Friday 16:00 in a
 * zone with no offset. MinuteBars fills it with one-minute bars whose prices and volumes grow with
 * their index, so each expected open, high, low, close and volume below is a sum, minimum or
 * maximum over those formulas. The tests share no state: each one builds its own stock,
 * collections and loader.
 */
using System;
using System.IO;
using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Data.Providers;
using talmeZa.Instruments;
using talmeZa.Instruments.Collections;
using talmeZa.Messages;
using talmeZa.Messages.Collections;
using melretix;
using Xunit;

namespace Tests
{
    public class TalmezaDataTests
    {
        /// <summary>
        /// Every session, calendar, exchange and data range here uses this zone, so no offset
        /// shifts the times the tests compare.
        /// </summary>
        static readonly TimeZone Utc = new CustomTimeZone("T", "T", 0);

        // A stock traded Monday to Friday, 9:30 to 16:00, in a zone without offset.
        static Stock MakeStock()
        {
            // A single session that spans Monday to Friday, so a query on any weekday in between,
            // such as Wednesday, finds this same session.
            var sessions = new TradingSessionCollection(new[] { new TradingSession(Utc, DayOfWeek.Monday, 9, 30, DayOfWeek.Friday, 16, 0) });
            var calendar = new Calendar(sessions, Utc);
            return new Stock("ABC", "ABC", "test", null, null, new Exchange("X", "X", Utc, calendar), calendar,
                0.01, 0.01, 1, InstrumentPriceScale.CreatePriceScale(InstrumentPriceScaleType.Scale_AsIs));
        }

        // One-minute bars from 9:30 on 4 March 2024 (a Monday): open 10+i, high +0.5, low -0.5,
        // close +0.25, volume 100*(i+1).
        static BarCollection MinuteBars(Instrument stock, DateTime start, int count)
        {
            var bars = BarFactory.CreateBarCollection(stock, BarType.Intraday, 1, false);
            for (int i = 0; i < count; i++)
                bars.Add(BarFactory.CreateBar(stock, BarType.Intraday, 1, start.AddMinutes(i), start.AddMinutes(i + 1),
                    10 + i, 10.5 + i, 9.5 + i, 10.25 + i, -1, 100 * (i + 1), 0));
            return bars;
        }

        static void AssertBar(Bar bar, double open, double high, double low, double close, long volume)
        {
            // Volume is cast to double so that all five values compare as one array.
            Assert.Equal(new[] { open, high, low, close, volume }, new[] { bar.Open, bar.High, bar.Low, bar.Close, (double)bar.Volume });
        }

        [Fact]
        public void CsvFileLoadsIntoBarsAndAMalformedRowIsReportedWithItsRowAndField()
        {
            var loader = new CSVBarsLoader();
            // The bindings follow the column order of the rows below; the header line yields no
            // bar, since four data rows give four bars.
            loader.FieldBindings = new[] { new FieldBinding(BarDataType.Date, "yyyy-MM-dd"), new FieldBinding(BarDataType.Time, "HH:mm"),
                new FieldBinding(BarDataType.Open), new FieldBinding(BarDataType.High), new FieldBinding(BarDataType.Low),
                new FieldBinding(BarDataType.Close), new FieldBinding(BarDataType.Volume) };
            // The {0} placeholder is the high of the 09:33 row. It is filled with a number for the
            // good file and with x11.5 for the malformed one.
            string rows = "Date,Time,Open,High,Low,Close,Volume\n2024-03-04,09:31,10,11,9,10.5,100\n2024-03-04,09:32,10.5,12,10,11,200\n" +
                "2024-03-04,09:33,11,{0},10.5,11.2,300\n2024-03-04,09:34,11.2,11.3,10.8,11,400\n";
            // GetTempFileName creates the file, and the finally block deletes it whatever the
            // asserts do.
            string file = Path.GetTempFileName();
            var stock = MakeStock();
            try
            {
                File.WriteAllText(file, string.Format(rows, "11.5"));
                // The two arguments after the bar length are the price and volume multipliers.
                // They are left at 1 here; the weekly test shows their effect.
                BarCollection bars;
                using (var reader = new StreamReader(file))
                    bars = loader.GetBars(reader, stock, BarType.Intraday, 1, 1, 1, 2, InstrumentTimeZoneType.Exchange);
                Assert.Equal(4, bars.Count);
                // bars[2] is the 09:33 row, the third data row.
                AssertBar(bars[2], 11, 11.5, 10.5, 11.2, 300);
                // The time column is the end of the bar.
                Assert.Equal(new DateTime(2024, 3, 4, 9, 32, 0), bars[2].StartTime);
                // A one-minute bar stamped 09:33 therefore spans 09:32 to 09:33.
                Assert.Equal(new DateTime(2024, 3, 4, 9, 33, 0), bars[2].EndTime);

                // A comma and a space between fields reads the same.
                File.WriteAllText(file, string.Format(rows, "11.5").Replace(",", ", "));
                using (var reader = new StreamReader(file))
                    bars = loader.GetBars(reader, stock, BarType.Intraday, 1, 1, 1, 2, InstrumentTimeZoneType.Exchange);
                Assert.Equal(4, bars.Count);
                AssertBar(bars[2], 11, 11.5, 10.5, 11.2, 300);
                Assert.Equal(new DateTime(2024, 3, 4, 9, 33, 0), bars[2].EndTime);

                File.WriteAllText(file, string.Format(rows, "x11.5"));
                using (var reader = new StreamReader(file))
                {
                    var e = Assert.ThrowsAny<Exception>(() => loader.GetBars(reader, stock, BarType.Intraday, 1, 1, 1, 2, InstrumentTimeZoneType.Exchange));
                    // Both counts start at zero: the 09:33 row is bar 2, and its high is column 3,
                    // after Date, Time and Open.
                    Assert.Contains("Bar#:2 Col:3 Field: x11.5", e.Message);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void WeeklyBarsWithOnlyTheirStartLoadEndingAWeekLater()
        {
            var loader = new CSVBarsLoader();
            loader.FieldBindings = new[] { new FieldBinding(BarDataType.StartDateTime, "yyyy-MM-dd"),
                new FieldBinding(BarDataType.Open), new FieldBinding(BarDataType.High), new FieldBinding(BarDataType.Low),
                new FieldBinding(BarDataType.Close), new FieldBinding(BarDataType.Volume) };
            // Only a start date is bound, so the end of each bar comes from the weekly bar type.
            var bars = loader.GetBars(new StringReader("Date,Open,High,Low,Close,Volume\n2024-03-04,10,11,9,10.5,100\n2024-03-11,10.5,12,10,11,200\n"),
                MakeStock(), BarType.Weekly, 1, 1, 1, 2, InstrumentTimeZoneType.Exchange);
            Assert.Equal(2, bars.Count);
            AssertBar(bars[1], 10.5, 12, 10, 11, 200);
            Assert.Equal(new DateTime(2024, 3, 11), bars[1].StartTime.Date);
            // 11 March 2024 is a Monday, and the bar ends the following Sunday, 17 March.
            Assert.Equal(new DateTime(2024, 3, 17), bars[1].EndTime.Date);

            // price and volume multipliers scale bars that have their start time as well
            bars = loader.GetBars(new StringReader("Date,Open,High,Low,Close,Volume\n2024-03-04,10,11,9,10.5,100\n"),
                MakeStock(), BarType.Weekly, 1, 2, 3, 2, InstrumentTimeZoneType.Exchange);
            // With a price multiplier of 2 and a volume multiplier of 3, prices 10, 11, 9 and 10.5
            // become 20, 22, 18 and 21, and volume 100 becomes 300.
            AssertBar(bars[0], 20, 22, 18, 21, 300);
        }

        [Fact]
        public void OneMinuteBarsCompressIntoFiveMinuteVolumeRangeAndTickBars()
        {
            var stock = MakeStock();
            var minutes = MinuteBars(stock, new DateTime(2024, 3, 4, 9, 30, 0), 10);

            var five = minutes.Join(5);
            Assert.Equal(2, five.Count);
            // Minutes 0 to 4 give open 10, high 10.5+4, low 9.5, close 10.25+4 and volume
            // 100+200+300+400+500 = 1500. Minutes 5 to 9 sum to 4000.
            AssertBar(five[0], 10, 14.5, 9.5, 14.25, 1500);
            AssertBar(five[1], 15, 19.5, 14.5, 19.25, 4000);
            Assert.Equal(new DateTime(2024, 3, 4, 9, 35, 0), five[1].StartTime);

            // Each minute bar is replayed as one trade at its close.
            var volume = BarFactory.CreateBarCollection(stock, BarType.Volume, 1000, false);
            var range = BarFactory.CreateBarCollection(stock, BarType.Range, 200, false);
            for (int i = 0; i < minutes.Count; i++)
            {
                ((IBarCollectionModifier)volume).OnLastBarChanged(minutes[i]);
                ((IBarCollectionModifier)range).OnLastBarChanged(minutes[i]);
            }
            // Volumes 100 to 1000 sum to 5500. Minutes 0 to 3 fill the first bar exactly, and
            // later minutes spill across bar ends. The last minute's 1000 completes the fifth bar
            // with 500 and leaves 500 in a sixth bar, all at 19.25.
            Assert.Equal(6, volume.Count);
            AssertBar(volume[0], 10.25, 13.25, 10.25, 13.25, 1000);
            AssertBar(volume[5], 19.25, 19.25, 19.25, 19.25, 500);
            // A minute still forming is reported again with its growing total; only what it
            // gained counts.
            var forming = BarFactory.CreateBarCollection(stock, BarType.Volume, 1000, false);
            foreach (long total in new long[] { 100, 250, 400 })
                ((IBarCollectionModifier)forming).OnLastBarChanged(BarFactory.CreateBar(stock, BarType.Intraday, 1,
                    new DateTime(2024, 3, 4, 9, 30, 0), new DateTime(2024, 3, 4, 9, 31, 0), 10, 10, 10, 10, -1, total, 0));
            Assert.Equal(1, forming.Count);
            // Reports of 100, 250 and 400 for the same minute give 400, not their sum of 750.
            Assert.Equal(400, forming[0].Volume);
            // A price beyond the range closes the bar at its limit; the next opens one step above.
            Assert.Equal(5, range.Count);
            // Closes 10.25, 11.25 and 12.25, with volumes 100, 200 and 300, span exactly 2.00, so
            // the first bar closes at 12.25 holding 600.
            AssertBar(range[0], 10.25, 12.25, 10.25, 12.25, 600);
            // The close of 13.25 opens the next bar at 12.26, 0.01 above the first bar's limit.
            // Closes 13.25 and 14.25 add 400+500 = 900, and the bar ends at its limit of 14.26.
            AssertBar(range[1], 12.26, 14.26, 12.26, 14.26, 900);

            // Trades build three-tick bars.
            var ticks = BarFactory.CreateBarCollection(stock, BarType.Tick, 3, false);
            for (int i = 0; i < 7; i++)
                ((IBarCollectionModifier)ticks).OnNewTrade(new Trade(new DateTime(2024, 3, 4, 9, 30, i), 10 + i, 10 * (i + 1)));
            Assert.Equal(3, ticks.Count);
            // Trades 3 to 5 are priced 13, 14 and 15, with volumes 40, 50 and 60 that sum to 150.
            // The seventh trade alone forms the third bar.
            AssertBar(ticks[1], 13, 15, 13, 15, 150);
        }

        [Fact]
        public void JoinStartsANewBarAfterAMissingMinuteAndOnTheNextDay()
        {
            var stock = MakeStock();
            // 9:40-9:43, no 9:44, 9:45-9:47, then 9:30-9:31 of the next day.
            var minutes = MinuteBars(stock, new DateTime(2024, 3, 4, 9, 40, 0), 4);
            minutes.AddRange(MinuteBars(stock, new DateTime(2024, 3, 4, 9, 45, 0), 3));
            minutes.AddRange(MinuteBars(stock, new DateTime(2024, 3, 5, 9, 30, 0), 2));

            var five = minutes.Join(5);
            Assert.Equal(3, five.Count);
            // The four minutes from 9:40 to 9:43 give high 10.5+3, close 10.25+3 and volume
            // 100+200+300+400 = 1000.
            AssertBar(five[0], 10, 13.5, 9.5, 13.25, 1000);
            // Each MinuteBars call restarts its index at zero, so the 9:45 run opens at 10 again,
            // and its three minutes hold 600.
            AssertBar(five[1], 10, 12.5, 9.5, 12.25, 600);
            AssertBar(five[2], 10, 11.5, 9.5, 11.25, 300);
            // The next day's two minutes are not joined to the 9:45 run and form their own bar
            // from 9:30.
            Assert.Equal(new DateTime(2024, 3, 5, 9, 30, 0), five[2].StartTime);
        }

        [Fact]
        public void DataRangeOfBarsBackOrOfDatesPicksTheBarsInsideTheTradingSession()
        {
            var stock = MakeStock();
            Func<BarCollection> threeDays = () =>
            {
                // The bars at 16:00 and 16:01 are outside the session and never added.
                var bars = MinuteBars(stock, new DateTime(2024, 3, 4, 15, 58, 0), 4);
                bars.AddRange(MinuteBars(stock, new DateTime(2024, 3, 5, 15, 58, 0), 4));
                bars.AddRange(MinuteBars(stock, new DateTime(2024, 3, 6, 15, 58, 0), 4));
                return bars;
            };
            // Two bars remain per day, 15:58 and 15:59, which makes six over three days.
            Assert.Equal(6, threeDays().Count);

            // Bars back, the way a data provider applies it: the ASCII provider takes its bars
            // from the cache handler and keeps the last three up to the end date.
            var provider = new DataProviders.ASCIIDataProvider();
            provider.SetInstrument(stock, "ABC");
            var historical = (IHistoricalBarDataProvider)provider;
            // The handlers are attached before the request and Start, and each load builds a fresh
            // set of bars.
            historical.LoadFromCache += (sender, e) => e.LoadedBars = threeDays();
            BarCollection barsBack = null;
            var loaded = new System.Threading.ManualResetEvent(false);
            historical.NewBars += (sender, e) => { barsBack = e.Bars; loaded.Set(); };
            // Counting three bars back from 5 March, the 6 March bars fall after the end date. Of
            // the four bars before it, the oldest, 15:58 on 4 March, is dropped.
            historical.RequestHistoricalBarData(new InstrumentDataRange(stock.Calendar, Utc, new DateTime(2024, 3, 5), 3, false, BarType.Intraday),
                BarType.Intraday, 1, BarVolumeType.TradeVolume);
            // Start must succeed and NewBars must fire within ten seconds; the provider is shut
            // down only after that wait.
            Assert.True(provider.Start() && loaded.WaitOne(10000));
            provider.Shutdown();
            Assert.Equal(new[] { new DateTime(2024, 3, 4, 15, 59, 0), new DateTime(2024, 3, 5, 15, 58, 0), new DateTime(2024, 3, 5, 15, 59, 0) },
                new[] { barsBack[0].StartTime, barsBack[1].StartTime, barsBack[2].StartTime });

            // A date range excludes its first day.
            var dates = threeDays();
            ((IBarCollectionModifier)dates).RemoveOutOfRangeBars(
                new InstrumentDataRange(stock.Calendar, Utc, new DateTime(2024, 3, 4), new DateTime(2024, 3, 5), false, BarType.Intraday));
            // Of the range 4 to 5 March, only the two bars of 5 March remain.
            Assert.Equal(2, dates.Count);
            Assert.Equal(new DateTime(2024, 3, 5), dates[0].StartTime.Date);
        }

        [Fact]
        public void LimitedViewsHideTheNewestBarsAndTheReverseViewCountsBackFromTheNewestShown()
        {
            var bars = MinuteBars(MakeStock(), new DateTime(2024, 3, 4, 10, 0, 0), 10);
            // The limiter of 2 hides the two newest bars from Count, while RealCount still counts
            // all ten.
            var view = new ReadOnlyBarCollectionWithLimiter(bars, 2);
            Assert.Equal(8, view.Count);
            Assert.Equal(10, view.RealCount);

            var reverse = new ReverseReadOnlyBarCollection(view);
            // Index 0 of the reverse view is the newest bar the limiter leaves shown, bars[7];
            // index 7 is the oldest.
            Assert.Same(bars[7], reverse[0]);
            Assert.Same(bars[0], reverse[7]);
            // The close of bars[7] is 10.25+7.
            Assert.Equal(17.25, reverse.CloseSeries[0]);
            // A limiter of 0 on the reverse view shows every bar, so index 0 becomes bars[9].
            reverse.CurrentBarLimiter = 0;
            Assert.Same(bars[9], reverse[0]);
        }

        class TaggedMessage : Message
        {
            int? _tag;
            public TaggedMessage(string text, int? tag) : base(text) { _tag = tag; }
            public override string CategoryName { get { return "Test"; } }
            public override int Priority { get { return 0; } }
            public override int? MessageTag { get { return _tag; } }
            /// <summary>
            /// Removal of messages with a duplicate tag is asked for only when a tag is set.
            /// </summary>
            public override bool RemoveMessagesWithDuplicateMessageTag { get { return _tag != null; } }
        }

        [Fact]
        public void MessageListReplacesMessagesOfTheSameTagAndTrimsToItsMinimumWhenFull()
        {
            var list = new MessageList(3, 5);
            list.Add(new TaggedMessage("a", 1));
            list.Add(new TaggedMessage("b", null));
            list.Add(new TaggedMessage("c", 1));
            // c carries tag 1 like a, so a is removed and c is kept after the untagged b.
            Assert.Equal("b c", string.Join(" ", list.ConvertAll(m => m.Text)));

            foreach (string text in new[] { "d", "e", "f", "g" })
                list.Add(new TaggedMessage(text, null));
            // Once d, e and f bring the list to 5, adding g trims it to the newest 3: e f g.
            Assert.Equal("e f g", string.Join(" ", list.ConvertAll(m => m.Text)));
        }

        [Fact]
        public void CalendarHolidaysAreNoBusinessDaysInAnyYear()
        {
            var calendar = MakeStock().Calendar;
            // A holiday is given by month and day only, so it matches in both 2024 and 2025.
            calendar.AddHoliday(new Holiday(12, 25, "Christmas"));
            calendar.AddHoliday(new Holiday(1, 1, "New Year"));
            Assert.False(calendar.IsBusinessDay(new DateTime(2024, 12, 25)));
            Assert.False(calendar.IsBusinessDay(new DateTime(2025, 1, 1)));
            // 24 December 2024 is a Tuesday, inside the Monday to Friday session.
            Assert.True(calendar.IsBusinessDay(new DateTime(2024, 12, 24)));
        }

        // 25 December 2024 is a Wednesday, a day with sessions.
        [Fact]
        public void CalendarDayOfAStoredHolidayIsThatHoliday()
        {
            var calendar = MakeStock().Calendar;
            calendar.AddHoliday(new Holiday(12, 25, "Christmas"));
            // For a stored holiday the indexer returns the Holiday itself, whose Name the test
            // reads after a cast.
            Day day = calendar[new DateTime(2024, 12, 25)];
            Assert.True(day.IsHoliday);
            Assert.Equal("Christmas", ((Holiday)day).Name);
            Assert.False(calendar[new DateTime(2024, 12, 24)].IsHoliday);
        }

        [Fact]
        public void ACopiedSessionCollectionFindsSessionsByDayAndTime()
        {
            var sessions = new TradingSessionCollection(new[] { new TradingSession(Utc, DayOfWeek.Monday, 9, 30, DayOfWeek.Friday, 16, 0) });
            var copy = new TradingSessionCollection(sessions);
            Assert.Equal(1, copy.GetTradingSessionsByDayOfWeek(DayOfWeek.Wednesday).Count);
            // The copy must return the original's session instance, not an equal new one.
            Assert.Same(sessions[0], copy[new DateTime(2024, 3, 6, 10, 0, 0)]);
            Assert.True(new Calendar(copy, Utc).IsBusinessDay(new DateTime(2024, 3, 6)));
        }
    }
}
