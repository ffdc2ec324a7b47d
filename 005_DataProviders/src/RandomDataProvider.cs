/*
 * Generates synthetic bars and trades for testing. Run first builds a historical series by walking
 * backward from the request's end date one base unit at a time. It skips non-business days, and
 * for intraday bars it also skips future times and times outside a trading session. It then
 * reverses the series to oldest-first, joins it by the requested multiplier and raises it through
 * OnNewBars. If real-time bars are requested, it waits for historical loading and then emits a
 * random-walk trade about every 100 ms during trading sessions, until shutdown or a simulated
 * connection error. OnneBarLoadDelay and SimulateReconnections tune these two phases and are
 * persisted by the serializer overrides.
 */
using System;

using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Data.Providers;
using talmeZa.Instruments;

using melretix.Serialization;

namespace DataProviders
{
    // This provider isn't a singleton
    [DataProviderAttribute("Random Data (FOR TESTING ONLY)", "{355B5C34-5ECF-4102-904E-D306B42450A8}")]
    public class RandomDataProvider : DataProviderBase, IHistoricalBarDataProvider, IRealTimeBarDataProvider
    {
        #region Variables

        /// <summary>
        /// This clock-seeded generator is used by the real-time loop only when there is no
        /// historical request. Otherwise Run replaces it with a seed derived from the request.
        /// </summary>
        private System.Random Random = new System.Random(
            System.DateTime.Now.Millisecond);

        // current version of class, used for serialization and deserialization
        private const int _current_version = 1;

        #endregion


        #region Properties

        // This provider isn't a singleton
        public bool SingletonRealTimeDataProvider
        {
            get
            {
                return false;
            }
        }

        #endregion


        #region Global and Private Properties

        // Global properties storage
        private RandomDataProviderGlobalProperties _global_properties = new RandomDataProviderGlobalProperties();

        // Private properties storage
        private RandomDataProviderPrivateProperties _private_properties = new RandomDataProviderPrivateProperties();

        #endregion


        #region Methods

        #region Disconnect

        /// <summary>
        /// Nothing to release here; Run itself signals disconnection or a connection error.
        /// </summary>
        public override void Disconnect()
        {
        }
        #endregion

        #endregion


        #region GetBarTime

        /// <summary>
        /// Moves a time back by barIntervalMultiplier units of the bar type. For example, Weekly
        /// with 1 subtracts 7 days, and Monthly with 1 uses AddMonths, so month lengths come from
        /// DateTime. Run only calls it with 1, because joining applies the real multiplier later.
        /// </summary>
        private DateTime GetBarTime(DateTime currentTime, BarType barType, int barIntervalMultiplier)
        {
            switch (barType)
            {
                case BarType.Second:
                case BarType.Tick:
                case BarType.Volume:
                    // Second, tick and volume bars step by seconds; intraday (minute) bars step by
                    // minutes.
                    currentTime = currentTime.AddSeconds(-barIntervalMultiplier);
                    break;

                case BarType.Daily:
                    currentTime = currentTime.AddDays(-barIntervalMultiplier);
                    break;

                case BarType.Intraday:
                    currentTime = currentTime.AddMinutes(-barIntervalMultiplier);
                    break;

                case BarType.Monthly:
                    currentTime = currentTime.AddMonths(-barIntervalMultiplier);
                    break;

                case BarType.Weekly:
                    currentTime = currentTime.AddDays(-7 * barIntervalMultiplier);
                    break;

                // Any BarType not listed above has no step defined and stops generation with an
                // exception.
                default:
                    throw new Exception("Can't calculate previous bar time for this BarType " + barType.ToString());
            }

            return currentTime;
        }
        
        #endregion


        #region Implementation of abstract methods of DataProviderBase

        #region Main Data Actions

        protected override void Run()
        {
            OnConnection();

            // Get Historical Data
            if (HistoricalBarRequest != null)
            {
                #region Check our limitations

                // Only trade-volume, non-tick requests are generated. Anything else is reported as
                // unsupported, and no bars are sent for it.
                if ((HistoricalBarRequest.BarVolumeType != BarVolumeType.TradeVolume) ||
                    (HistoricalBarRequest.TypeOfBarsToGet == BarType.Tick))
                {
                    OnUnsupportedBarType();
                }
                else
                {
                    // Bars are generated at a multiplier of 1 and joined afterward. A BarsBack
                    // range is therefore widened first: a request for 100 bars with multiplier 5
                    // becomes 500 base bars, which join back into 100.
                    if ((HistoricalBarRequest.BarIntervalMultiplier != 1) && 
                        (HistoricalBarRequest.DataRange.DataRangeType == InstrumentDataRangeType.BarsBack))
                    {
                        HistoricalBarRequest.DataRange.ModifyBarsBack(HistoricalBarRequest.DataRange.BarsBack * HistoricalBarRequest.BarIntervalMultiplier);
                    }

                    #endregion

                    // Both collections use interval 1. quotes is filled newest-first, and
                    // quotesBeginedToEnd receives the same bars oldest-first.
                    BarCollection quotes = BarFactory.CreateBarCollection(HistoricalBarRequest.Instrument, HistoricalBarRequest.TypeOfBarsToGet, 1, HistoricalBarRequest.DataRange.RealTime);
                    BarCollection quotesBeginedToEnd = BarFactory.CreateBarCollection(HistoricalBarRequest.Instrument, HistoricalBarRequest.TypeOfBarsToGet, 1, HistoricalBarRequest.DataRange.RealTime);
                    
                    // Start from very last day
                    DateTime date = HistoricalBarRequest.DataRange.EndDate.AddDays(1).AddMilliseconds(-1);
                    // The seed comes from the end time's minutes and the symbol rather than the
                    // clock, so the same request inputs drive the same sequence of draws.
                    Random = new System.Random(date.TimeOfDay.TotalMinutes.GetHashCode() + Symbol.GetHashCode());

                    // The walk runs backward in time, so 800 is the price level of the newest bar,
                    // not the oldest.
                    float StartPrice = (float)800;

                    DateTime originalDate = date;

                    #region Generate a bunch of quote data
                    // The only exit from this loop is the range check further down, which breaks
                    // once a generated bar falls outside the requested range.
                    while (true)
                    {
                        // Daily and longer bars skip the business-day, current-time and session
                        // checks; this relies on the enum ordering Daily and longer units at
                        // or above it.
                        if ((HistoricalBarRequest.TypeOfBarsToGet >= BarType.Daily) ||
                            CurrentInstrument.Calendar.IsBusinessDay(date))
                        {
                            // For intraday types, a time later than now produces no bar, but the
                            // date still steps back at the end of the business-day branch.
                            if ((HistoricalBarRequest.TypeOfBarsToGet >= BarType.Daily) ||
                               (CurrentInstrument.TimeZone.ToUniversalTime(date) <= DateTime.Now.ToUniversalTime()))
                            {
                                // The session lookup uses the UTC form of the local date. A null
                                // result means no session, so no bar is made at that time, but the
                                // loop still steps on.
                                TradingSession ts = CurrentInstrument.Calendar.GetTradingSession(CurrentInstrument.TimeZone.ToUniversalTime(date));

                                if ((HistoricalBarRequest.TypeOfBarsToGet >= BarType.Daily) || (ts != null))
                                {
                                    #region Quotes generation

                                    // Worked example: from 800, high is 800 or 801 and low is 799
                                    // or 800. With low 799 and high 801, close is drawn from
                                    // Next(799, 802), so it is 799, 800 or 801.
                                    float high = StartPrice + Random.Next(0, 2);
                                    float low = StartPrice - Random.Next(0, 2);
                                    // Close is drawn between low and high rounded up, both
                                    // included (Random.Next excludes its upper bound), so the walk
                                    // can move either way.
                                    float close = Random.Next((int)Math.Ceiling(low), (int)Math.Ceiling(high) + 1);
                                    // Both draws are random: price is 10 to 199 and number1 is 3
                                    // to 14, because the upper bound of Next is excluded. They go
                                    // into the two long arguments of CreateBar.
                                    double price = Random.Next(10, 200);
                                    int number1 = Random.Next(3, 15);


                                    DateTime barStartTime = date;

                                    // ts can only be null here for Daily and longer types, which
                                    // skipped the session check. Their bar keeps the raw date as
                                    // its start.
                                    if (ts != null)
                                    {
                                        if (!ts.IsInTradingSession(CurrentInstrument.TimeZone.ToUniversalTime(date)))
                                        {
                                            // A time outside the session, such as a pre-open
                                            // minute, is moved to that day's session opening hour
                                            // and minute.
                                            barStartTime = new DateTime(date.Year, date.Month, date.Day, ts.OpeningHour, ts.OpeningMinute, 0, 0);
                                        }
                                    }


                                    // The bar start is converted to UTC, and the interval is 1,
                                    // matching the collections.
                                    Bar result = BarFactory.CreateBar(HistoricalBarRequest.Instrument, HistoricalBarRequest.TypeOfBarsToGet, 1, CurrentInstrument.TimeZone.ToUniversalTime(barStartTime), (double)close, (double)high, (double)low, (double)StartPrice, (long)number1, (long)price, 0);

                                    // quotes.Count + 1 is the count the collection would have with
                                    // this bar, which lets a bars-back range stop once it is full.
                                    if (!HistoricalBarRequest.DataRange.Contains(result, quotes.Count + 1))
                                    {
                                        break;
                                    }

                                    // Bars that would start after now are not kept, which matters
                                    // for Daily and longer types that skipped the earlier time
                                    // check. The walk still carries on from their close.
                                    if (CurrentInstrument.TimeZone.ToUniversalTime(result.StartTime) <= DateTime.Now.ToUniversalTime())
                                    {
                                        quotes.Add(result);
                                    }

                                    StartPrice = close;

                                    #endregion
                                }
                            }

                            // Steps back one base unit only after a business day, or any date for
                            // Daily and longer. Non-business intraday dates jump a whole day at
                            // once below.
                            date = this.GetBarTime(date, HistoricalBarRequest.TypeOfBarsToGet, 1);
                        }
                        else
                        {
                            // Subtracts exactly one day and keeps the time of day, so the walk
                            // resumes at the same clock time on the previous date.
                            date -= new TimeSpan(1, 0, 0, 0, 0);
                        }
                    }
                    #endregion

                    #region Reverse bars order

                    // Copies the bars oldest-first. With OneBarLoadDelay set, each bar adds a
                    // pause: for example, 1000 bars at 5 ms take about 5 s.
                    for (int n = quotes.Count - 1; n >= 0; n--)
                    {
                        Bar result = (Bar)quotes[n];

                        quotesBeginedToEnd.Add(result);

                        if (_global_properties.OneBarLoadDelay > 0)
                        {
                            Sleep(_global_properties.OneBarLoadDelay);
                        }
                    }

                    #endregion

                    #region Join Bars based on Historical Bar Request's BarIntervalMultiplier

                    // Joining runs when a multiplier is requested, or when the collection type
                    // says it must always be joined.
                    if ((HistoricalBarRequest.BarIntervalMultiplier != 1) || (((IBarCollectionModifier)quotesBeginedToEnd).ShouldRunJoinAlways))
                    {
                        quotesBeginedToEnd = quotesBeginedToEnd.Join(HistoricalBarRequest.BarIntervalMultiplier);
                    }

                    #endregion

                    // The newest-first collection is no longer needed once its bars have been
                    // added to quotesBeginedToEnd.
                    quotes.Dispose();


                    #region Restore BarsBack if it have been modified

                    if ((HistoricalBarRequest.BarIntervalMultiplier != 1) &&
                        (HistoricalBarRequest.DataRange.DataRangeType == InstrumentDataRangeType.BarsBack))
                    {
                        // Undoes the earlier widening with integer division, for example 500 / 5
                        // back to 100, so the caller's range ends as it was given.
                        HistoricalBarRequest.DataRange.ModifyBarsBack(HistoricalBarRequest.DataRange.BarsBack / HistoricalBarRequest.BarIntervalMultiplier);
                    }

                    #endregion

                    // Raised only on the supported path; an unsupported request was already
                    // reported above and sends no bars.
                    OnNewBars(quotesBeginedToEnd);
                }
            }


            #region Get Realtime Data

            // SpecialFlag counts passes of the real-time loop for the reconnection simulation.
            int SpecialFlag = 0;

            if (RealTimeBarRequest != null)
            {
                WaitForHistoricalDataToLoad();


                #region Simulate ticks

                double StartPrice;

                // The live walk continues from the last historical close, so the two series join.
                // Without history it starts at 800.
                if (LastHistoricalBar != null)
                {
                    StartPrice = LastHistoricalBar.Close;
                }
                else
                {
                    StartPrice = (float)800;
                }

                // Each pass takes about 100 ms because of the shutdown-polling sleep at its end.
                while (!IsShutdown)
                {
                    // Trades are produced only while the shared counter is above zero.
                    if (simulated_disconnections > 0)
                    {
                        DateTime date = DateTime.Now.ToUniversalTime();
                        // The session is looked up with the current UTC time, and no trade is
                        // emitted outside a session.
                        TradingSession ts = CurrentInstrument.Calendar.GetTradingSession(date);

                        if (ts != null)
                        {
                            // Next(3) yields 0, 1 or 2, which maps to a move of down, none or up
                            // with equal chance.
                            int rand = Random.Next(3);
                            int coef;
                            if (rand < 1)
                            {
                                coef = -1;
                            }
                            else if (rand > 1)
                            {
                                coef = 1;
                            }
                            else
                            {
                                coef = 0;
                            }
                            // Multiplication binds first, so change is either 1 or PointValue + 1.
                            // With a PointValue of 50, for example, a move is 1 or 51.
                            double change = CurrentInstrument.PointValue * Random.Next(2) + 1;

                            // The price is kept to two decimals and held at a floor of 10.
                            StartPrice = Math.Round(StartPrice + (coef * change), 2);

                            if (StartPrice < 10)
                            {
                                StartPrice = 10;
                            }

                            // Trades have size 100 for flat or up moves and 200 for down moves.
                            OnNewTrade(date, StartPrice, (coef >= 0 ? 100 : 200));
                        }


                        #region Simulate connection error

                        if (_private_properties.SimulateReconnections)
                        {
                            // The flag reaches 500 after 500 incremented passes, so the error is
                            // raised on the next pass, about 50 s in at 100 ms per pass.
                            if (SpecialFlag == 500)
                            {
                                SpecialFlag = 0;

                                OnConnectionError("Connection to server is lost");

                                // The counter is static, so every instance in the process draws
                                // from the same budget.
                                simulated_disconnections--;

                                // Returning here skips OnDisconnection, so the connection error is
                                // the last notification from this run.
                                return;
                            }
                            else
                            {
                                SpecialFlag++;
                            }
                        }

                        #endregion
                    }

                    // Check shutdown every 10 milliseconds
                    for (int i = 0; i < 10; i++)
                    {
                        if (IsShutdown == true)
                        {
                            // A shutdown seen here also returns without calling OnDisconnection.
                            return;
                        }

                        Sleep(10);
                    }
                }

                #endregion
            }

            // Reached when there is no real-time request, or when the while condition sees the
            // shutdown before the polling loop does.
            OnDisconnection();

            #endregion
        }
        
        #endregion



        #region ISerializable

        protected override void SerializeGlobalProperties(Serializer serializer)
        {
            // Data from a format version above 1 is refused on loading; saving skips this check.
            if (serializer.Loading && (serializer.ActualFormatVersion > _current_version))
            {
                throw new Exception("Can't load Global Properties created by newer version");
            }

            serializer.StartElement("Global Properties");
            {
                // The same call serves saving and loading: the current value goes in, and the
                // returned value is assigned back through the property. On loading, a negative
                // value therefore throws in the setter. The stored key is "OneBarDelay", so keep
                // that name for existing data to load.
                _global_properties.OneBarLoadDelay = serializer.DataElement("OneBarDelay", _global_properties.OneBarLoadDelay);
            }
            serializer.EndElement();
        }

        protected override void SerializePrivateProperties(Serializer serializer)
        {
            serializer.StartElement("Private Properties");
            {
                // Same read-or-write pattern as the global delay, under the key "Simulate
                // Reconnections", with no version guard.
                _private_properties.SimulateReconnections = serializer.DataElement("Simulate Reconnections", _private_properties.SimulateReconnections);
            }
            serializer.EndElement();
        }

        #endregion


        #region Properties Providers

        public override DataProviderGlobalProperties GlobalProperties
        {
            get
            {
                return _global_properties;
            }
        }

        public override DataProviderPrivateProperties PrivateProperties
        {
            get
            {
                return _private_properties;
            }
        }

        protected override bool IsCacheSuppported
        {
            get
            {
                // No cache is used, so each run generates its history anew.
                return false;
            }
        }
        #endregion

        #region SetupEvents... Methods

        /// <summary>
        /// The SetupEvents overrides are empty because the generator has no external events to bind
        /// or unbind.
        /// </summary>
        protected override void SetupEvents_Common(bool bind)
        {
        }

        protected override void SetupEvents_Historical(bool bind)
        {
        }

        protected override void SetupEvents_RealTimeBar(bool bind)
        {
        }

        protected override void SetupEvents_RealTimeQuotes(bool bind)
        {
        }

        protected override void SetupEvents_Lookup(bool bind)
        {
        }
        #endregion
        #endregion



        #region Implementation of Explicit Interfaces


        #region Implementation of IHistoricalBarDataProvider

        /// <summary>
        /// The explicit interface members forward to the base class, which stores the request that
        /// Run reads.
        /// </summary>
        void IHistoricalBarDataProvider.RequestHistoricalBarData(InstrumentDataRange range, BarType typeOfBarsToGet, int barIntervalMultiplier, BarVolumeType barVolumeType)
        {
            base.RequestHistoricalBarData(range, typeOfBarsToGet, barIntervalMultiplier, barVolumeType);
        }

        /// <summary>
        /// Event accessors share the base class subscriber lists, so the interface and the class
        /// see the same handlers.
        /// </summary>
        event NewBarsEventHandler IHistoricalBarDataProvider.NewBars
        {
            add { NewBars += value; }
            remove { NewBars -= value; }
        }

        event LoadFromCacheEventHandler IHistoricalBarDataProvider.LoadFromCache
        {
            add { LoadFromCache += value; }
            remove { LoadFromCache -= value; }
        }

        event SaveToCacheEventHandler IHistoricalBarDataProvider.SaveToCache
        {
            add { SaveToCache += value; }
            remove { SaveToCache -= value; }
        }

        event SaveToCacheEventHandler IHistoricalBarDataProvider.SaveIntervalToCache
        {
            add { SaveIntervalToCache += value; }
            remove { SaveIntervalToCache -= value; }
        } 

        #endregion
        
        #region Implementation of IRealTimeBarDataProvider

        void IRealTimeBarDataProvider.RequestRealTimeBarData(InstrumentDataRange range, BarType typeOfBarsToGet, int barIntervalMultiplier, BarVolumeType barVolumeType, bool updateAccordingToTimeMovement)
        {
            base.RequestRealTimeBarData(range, typeOfBarsToGet, barIntervalMultiplier, barVolumeType, updateAccordingToTimeMovement);
        }

        event UpdateBarHandler IRealTimeBarDataProvider.UpdateLastBar
        {
            add { UpdateLastBar += value; }
            remove { UpdateLastBar -= value; }
        }

        event EventHandler IRealTimeBarDataProvider.UpdateHistoricalBars
        {
            add { UpdateHistoricalBars += value; }
            remove { UpdateHistoricalBars -= value; }
        }

        #endregion

        #region Implementation of IBarDataProvider

        void IBarDataProvider.SetHistoricalBars(BarCollection bars, bool callNewBarsEvent)
        {
            base.SetHistoricalBars(bars, callNewBarsEvent);
        }

        /// <summary>
        /// Returns the same request whose BarsBack Run temporarily widens while it generates bars.
        /// </summary>
        BarRequest IBarDataProvider.HistoricalBarRequest
        {
            get
            {
                return HistoricalBarRequest;
            }
        }
        
        #endregion

        #region Implementation of IRealTimeDataProvider

        void IRealTimeDataProvider.RequestRealTimeQuotes(bool providerDataRequired)
        {
            base.RequestRealTimeQuotes(providerDataRequired);
        }

        event NewTradeEventHandler IRealTimeDataProvider.NewTrade
        {
            add { NewTrade += value; }
            remove { NewTrade -= value; }
        }

        event NewQuoteEventHandler IRealTimeDataProvider.NewQuote
        {
            add { NewQuote += value; }
            remove { NewQuote -= value; }
        }
        #endregion

        #endregion



        #region Simulation of Disconnect

        // Simulate a connection failure on every 500th iteration, at most 50000 times.
        private static int simulated_disconnections = 50000;
        #endregion
    }
}
