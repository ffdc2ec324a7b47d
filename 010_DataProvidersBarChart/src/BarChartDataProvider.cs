/*
 * Connects the trading framework to a ddfplus market-data feed for three jobs: instrument lookup,
 * real-time quotes and bars, and historical bars. A lookup subscribes a temporary client to one
 * symbol and turns the first matching quote into an instrument description. Real-time requests
 * subscribe a client to the current instrument's symbol and turn each quote into trade, volume,
 * high, low, open, bid, ask and close quotes. A historical request walks backwards from the range
 * end, first trying the cache and then sending asynchronous feed requests. Feed callbacks fill a
 * lock-free queue, and the request thread drains and merges that queue. Connect shares one static
 * connection, lock and connected event across all instances, so the first caller that connects
 * also connects the rest.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Serialization;

using melretix;
using melretix.Collections.Generic;
using melretix.Serialization;
using melretix.Threading.Collections;

using ddfplus;

using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Data.Providers;
using talmeZa.Instruments;
using talmeZa.Instruments.Collections;

using Bar = talmeZa.Data.Bar;
using Quote = ddfplus.Quote;

using Instrument = talmeZa.Instruments.Instrument;
using Stock = talmeZa.Instruments.Stock;

using Trade = talmeZa.Data.Trade;

namespace DataProviders.BarChart
{
    /// <summary>
    /// Registers the provider under a display name and a fixed identifier. It implements the
    /// real-time bar, historical bar and lookup interfaces, and the explicit members at the end
    /// forward them to the base class.
    /// </summary>
    [DataProvider("BarChart", "{B45BDA9A-773E-4615-8A98-6A3BAB64F98F}")]
    public class BarChartDataProvider : DataProviderBase
        , IRealTimeBarDataProvider
        , IHistoricalBarDataProvider
        , ILookupDataProvider
    {
        /// <summary>
        /// Holds the login, password, server and port that Connect reads through GlobalProperties.
        /// </summary>
        private BarChartDataProviderGlobalProperties _global_properties = new BarChartDataProviderGlobalProperties();

        /// <summary>
        /// Loads and saves the global settings in one pass. Each value is handed to the serializer
        /// and the returned value is assigned back. The username and password go through
        /// EncryptData on the way in and DecryptData on the way out, so only the encrypted form
        /// reaches the serializer.
        /// </summary>
        protected override void SerializeGlobalProperties(Serializer serializer)
        {
            BarChartDataProviderGlobalProperties properties = GlobalProperties as BarChartDataProviderGlobalProperties;

            // Stops loading when the stored data carries a format version above _current_version
            // (1), instead of reading fields it may not understand.
            if (serializer.Loading && serializer.ActualFormatVersion > _current_version)
                throw new Exception("Can't load Global Properties created by newer version");

            serializer.StartElement("Global Properties");
            properties.Login = DecryptData(serializer.DataElement("Username", EncryptData(properties.Login)));
            properties.Password = DecryptData(serializer.DataElement("Password", EncryptData(properties.Password)));
            properties.Server = serializer.DataElement("Server", properties.Server);
            properties.Port = serializer.DataElement("Port", properties.Port);
            serializer.EndElement();
        }

        /// <summary>
        /// Has no settings of its own; SerializePrivateProperties writes an empty element for it.
        /// </summary>
        private BarChartDataProviderPrivateProperties _private_properties = new BarChartDataProviderPrivateProperties();

        /// <summary>
        /// Writes or reads an empty "Private Properties" element, so the stored layout keeps the
        /// same shape as for providers that have private settings.
        /// </summary>
        protected override void SerializePrivateProperties(Serializer serializer)
        {
            serializer.StartElement("Private Properties");
            serializer.EndElement();
        }

        public override DataProviderGlobalProperties GlobalProperties
        {
            get { return _global_properties; }
        }

        public override DataProviderPrivateProperties PrivateProperties
        {
            get { return _private_properties; }
        }

        /// <summary>
        /// Format version that SerializeGlobalProperties compares against the serializer's
        /// ActualFormatVersion when loading.
        /// </summary>
        private const int _current_version = 1;

        #region Lookup request fields

        /// <summary>
        /// Client created for each lookup request. ShutdownLookupData detaches it and clears it.
        /// </summary>
        private Client  _lookup_client = null;
        /// <summary>
        /// Boxed DateTime that the wait loop in ProcessLookupRequest reads with SafeRead. The value
        /// DateTime.MaxValue means no result time has been recorded yet.
        /// </summary>
        private object  _last_lookup_result_time = null;

        #endregion

        #region Lookup request implementation

        /// <summary>
        /// Signalled by process_lookup_quote once a quote has been handled, which ends the wait
        /// loop. Because it is auto-reset, each successful wait on it also clears it.
        /// </summary>
        private AutoResetEvent _lookup_request_ended_event = new AutoResetEvent(false);

        /// <summary>
        /// Maps a one-character ddfplus exchange code to the exchange abbreviation placed in lookup
        /// results. Upper- and lower-case codes are separate keys.
        /// </summary>
        static Dictionary<char, string> ExchangeCodeAbbreviationAssociation;

        /// <summary>
        /// Fills the exchange table once per process, before any instance can call
        /// get_exchange_abbreviation.
        /// </summary>
        static BarChartDataProvider()
        {
            ExchangeCodeAbbreviationAssociation = new Dictionary<char, string>();
            CreateExchangeCodeAbbreviationAssociation();
        }
         
        protected override void SetupEvents_Lookup(bool bind)
        {}

        /// <summary>
        /// Detaches the quote and error handlers first, so no late callback reaches a provider
        /// whose lookup is over. It then clears Symbols to drop the subscription and releases the
        /// client.
        /// </summary>
        protected override void ShutdownLookupData()
        {
            base.ShutdownLookupData();
            if (_lookup_client != null)
            {
                _lookup_client.NewQuote -= _lookup_client_NewQuote;
                _lookup_client.Error -= LookupClient_Error;
                _lookup_client.Symbols = "";
                _lookup_client = null;
            }
        }

        /// <summary>
        /// Any error from the lookup client only signals ErrorEvent, and the wait loop in
        /// ProcessLookupRequest ends on that.
        /// </summary>
        private void LookupClient_Error(object sender, ddfplus.Client.ErrorEventArgs e)
        {
            ErrorEvent.Set();
        }

        protected override void ProcessLookupRequest()
        {
            // instrument lookup is allowed only for members who have
            // an additional lookup module subscription (Level II, Level III, OPLibrary, FuturesLibrary),
            // it do not work for regular users
            try
            {
                // Clears any leftover signal from an earlier lookup, so the loop below cannot end
                // at once.
                _lookup_request_ended_event.Reset();
                _lookup_client = new Client();
                _lookup_client.Error += LookupClient_Error;
                _lookup_client.Filter = Filter.None;
                _lookup_client.Symbols = InstrumentLookupRequest.SymbolOrRoot;

                // Tries a quote the client may already hold for the symbol. If it has none, the
                // code waits for a NewQuote event instead.
                Quote quote = _lookup_client.GetQuote(InstrumentLookupRequest.SymbolOrRoot);
                if (quote != null)
                    process_lookup_quote(quote);
                else
                {
                    // The handler is attached only on this path. A quote returned directly above
                    // is handled synchronously and needs no event.
                    _lookup_client.NewQuote += _lookup_client_NewQuote;
                    _last_lookup_result_time = DateTime.MaxValue;

                    object time = null;

                    // Timing rules for the loop. While the stored time is still MaxValue, the loop
                    // gives up 4 seconds after first_try. Once a real time is stored, it ends 3
                    // seconds after that time. DateTime.Now minus MaxValue is negative, so the
                    // first test cannot fire while nothing is stored.
                    DateTime first_try = DateTime.Now;
                    TimeSpan max_last_quote_delay = new TimeSpan(0, 0, 3);
                    TimeSpan max_delay_after_first_try = new TimeSpan(0, 0, 4);

                    while (!IsShutdown)
                    {
                        time = SafeRead<object>(ref _last_lookup_result_time);
                        if (DateTime.Now - (DateTime)time > max_last_quote_delay || (((DateTime)time == DateTime.MaxValue) && (DateTime.Now - first_try > max_delay_after_first_try)))
                        {
                            OnMessage("Lookup request ended");
                            break;
                        }

                        // Each array position gives a meaning to the index WaitAny returns: 0
                        // error, 1 connection closed, 2 shutdown, 3 lookup finished.
                        WaitHandle[] handles = new WaitHandle[] {
                            ErrorEvent, 
                            ConnectionClosedStaticEvent, 
                            ShutdownEvent, 
                            _lookup_request_ended_event
                        };

                        // Waits at most 100 ms, so the timeout tests above are re-checked about
                        // ten times a second. When nothing fires, WaitTimeout comes back and none
                        // of the branches below match.
                        int handle_id = WaitHandle.WaitAny(handles, 100, false);
                        
                        if (handle_id == 0)
                            break;
                        // A closed connection is reported but does not end the lookup. The loop
                        // keeps polling until a timeout, an error or shutdown.
                        if (handle_id == 1)
                        {
                            OnConnectionError();
                            continue;
                        }
                        if (handle_id == 2)
                            break;
                        if (handle_id == 3) //_lookup_request_ended_event
                        {
                            OnMessage("Lookup request ended");
                            break;
                        }
                    }
                }
            }
            catch
            {
                OnError("Lookup error");
            }
        }

        /// <summary>
        /// Builds at most one InstrumentDescription from a quote. It keeps the result only when the
        /// quote's symbol type agrees with the instrument type the request asked for. It then adds
        /// the long name and point value from the quote's raw XML. Whether or not a result was
        /// produced, it signals the end of the lookup and reports completion.
        /// </summary>
        private void process_lookup_quote(Quote lookupQuote)
        {
            try
            {
                InstrumentDescription instrumentDescription = null;

                string exchangeAbbreviation = get_exchange_abbreviation(lookupQuote.Exchange);
                InstrumentType instrumentType = InstrumentLookupRequest.InstrumentType;

                Symbol symbol = new Symbol(lookupQuote.Symbol);
                // Stock, index, intraday, mutual fund, forex and spot symbols are treated as
                // equities. Any other symbol type is handled as a futures contract or an option
                // below.
                if (symbol.Type == ddfplus.Symbol.TypeConstants.Stock
                    || symbol.Type == ddfplus.Symbol.TypeConstants.Index
                    || symbol.Type == ddfplus.Symbol.TypeConstants.Intraday
                    || symbol.Type == ddfplus.Symbol.TypeConstants.MutualFund
                    || symbol.Type == ddfplus.Symbol.TypeConstants.Forex
                    || symbol.Type == ddfplus.Symbol.TypeConstants.Spot)
                {
                    // An equity quote is dropped when the request was for futures or options, so a
                    // mismatched lookup yields no result rather than a wrong one.
                    if (!InstrumentTypeHelper.IsFutures(instrumentType) && !InstrumentTypeHelper.IsOption(instrumentType))
                        instrumentDescription = InstrumentDescription.CreateEquity(instrumentType, symbol.Name, symbol.Root, exchangeAbbreviation);
                }
                else
                {
                    // An unknown month code makes GetMonthFromCode throw. The catch leaves iMonth
                    // at -1, which marks the symbol as a continuous contract below.
                    int iMonth = -1;
                    try { iMonth = GetMonthFromCode(symbol.Month); }
                    catch {}
                    // The contract counts as continuous when the symbol carries no year (negative)
                    // or no valid month. Otherwise its expiry year is the symbol's year plus 2000,
                    // and its month is zero-based from GetMonthFromCode.
                    bool isContinuousContract = (symbol.Year < 0) || (iMonth < 0);
                    // Call and put symbols become options only for option requests. Other
                    // non-equity symbols become futures only for futures requests.
                    if (symbol.IsCall || symbol.IsPut)
                    {
                        if (InstrumentTypeHelper.IsOption(instrumentType))
                            instrumentDescription = InstrumentDescription.CreateOption(instrumentType, symbol.Name, symbol.Root, exchangeAbbreviation, 
                                                                                    symbol.IsPut, (double)symbol.Strike, symbol.Year + 2000,
                                                                                    iMonth, isContinuousContract);
                    } 
                    else
                    {
                        if (InstrumentTypeHelper.IsFutures(instrumentType))
                            instrumentDescription = InstrumentDescription.CreateFutures(instrumentType, symbol.Name, symbol.Root, exchangeAbbreviation, 
                                                                                    symbol.Year + 2000, iMonth, isContinuousContract);
                    }
                }

                if (instrumentDescription != null)
                {
                    // Decodes the quote's raw source bytes as UTF-8 text and pulls attributes from
                    // it by plain string search, without parsing it as XML.
                    String xmlStr = Encoding.UTF8.GetString(lookupQuote.Source);
                    string instrumentLongName = GetXmlAttributeValue(xmlStr, "name=\"");
                    if (!string.IsNullOrEmpty(instrumentLongName))
                    {
                        // The name attribute may contain HTML entities, so it is decoded before it
                        // becomes the description.
                        instrumentLongName = System.Web.HttpUtility.HtmlDecode(instrumentLongName);
                        instrumentDescription.Description = instrumentLongName;
                    }

                    string pointValueStr = GetXmlAttributeValue(xmlStr, "pointvalue=\"");
                    double pointValueDbl = 0.0;
                    if (!string.IsNullOrEmpty(pointValueStr))
                    {
                        // Uses the invariant culture so a decimal point parses the same way on any
                        // machine locale. A value that is missing, unparsable, zero or negative
                        // leaves MinMove unchanged.
                        if (Double.TryParse(pointValueStr, NumberStyles.Float , InvariantCulture.NumberFormat, out pointValueDbl))
                        {
                            if (pointValueDbl > 0)
                                instrumentDescription.MinMove = pointValueDbl;
                        }
                    }

                    OnInstrumentLookupResult(instrumentDescription);
                }
                
                // Setting the event first makes later NewQuote callbacks return early and lets the
                // wait loop finish with "Lookup request ended".
                _lookup_request_ended_event.Set();
                OnInstrumentLookupComplete();
            }
            catch
            {}
        }

        /// <summary>
        /// Runs on the client's event thread. It holds Lock, so two quotes cannot be processed at
        /// the same time.
        /// </summary>
        private void _lookup_client_NewQuote(Object sender, ddfplus.Client.NewQuoteEventArgs e)
        {
            lock (Lock)
            {
                // Skips quotes that arrive after the lookup has ended. Because the event is
                // auto-reset, a true result here also clears the signal.
                if (_lookup_request_ended_event.WaitOne(0))
                    return;

                process_lookup_quote(e.Quote);
            }
        }

        /// <summary>
        /// Returns the text between attributeName (which includes its opening quote) and the next
        /// double quote, trimmed. It returns null when the name is not found after the first
        /// character. For example, searching for name=" in text containing name=" Foo Inc " gives
        /// "Foo Inc".
        /// </summary>
        private static string GetXmlAttributeValue(string message, string attributeName)
        {
            string attributeValue = null;

            int meaningfulDataStartIndex = message.IndexOf(attributeName);
            if (meaningfulDataStartIndex > 0)
            {
                int endIndex = attributeName.Length;
                // Cuts off everything up to and including attributeName. The closing quote is
                // searched for in the remainder only.
                attributeValue = message.Substring(meaningfulDataStartIndex + endIndex, message.Length - meaningfulDataStartIndex - endIndex);

                // If there is no closing quote, the whole rest of the message is kept as the
                // value.
                meaningfulDataStartIndex = attributeValue.IndexOf('"');
                if (meaningfulDataStartIndex >= 0)
                    attributeValue = attributeValue.Substring(0, meaningfulDataStartIndex);
            }
            if (!string.IsNullOrEmpty(attributeValue))
                attributeValue = attributeValue.Trim();

            return attributeValue;
        }

        /// <summary>
        /// Turns a futures month letter into a zero-based month index, so F gives 0 and Z gives 11
        /// (H gives 2). Any other letter throws, and process_lookup_quote treats that throw as no
        /// month.
        /// </summary>
        public static int GetMonthFromCode(char month)
        {
            switch (month)
            {
                case 'F': return 0;
                case 'G': return 1;
                case 'H': return 2;
                case 'J': return 3;
                case 'K': return 4;
                case 'M': return 5;
                case 'N': return 6;
                case 'Q': return 7;
                case 'U': return 8;
                case 'V': return 9;
                case 'X': return 10;
                case 'Z': return 11;
                default: throw new Exception("Bad Month Code: " + month);
            }
        }

        /// <summary>
        /// Adds each code once; Dictionary.Add would throw on a repeated key, which would fail the
        /// static constructor. Codes mapped to an empty string are known but have no abbreviation,
        /// and get_exchange_abbreviation reports them as "Undefined".
        /// </summary>
        private static void CreateExchangeCodeAbbreviationAssociation()
        {
            // Stock Exchanges
            ExchangeCodeAbbreviationAssociation.Add('Q', "NASDAQ");
            ExchangeCodeAbbreviationAssociation.Add('U', "NASD");
            ExchangeCodeAbbreviationAssociation.Add('D', "NASD");
            ExchangeCodeAbbreviationAssociation.Add('A', "AMEX");
            ExchangeCodeAbbreviationAssociation.Add('N', "NYSE");

            ExchangeCodeAbbreviationAssociation.Add('q', "NASDAQ");
            ExchangeCodeAbbreviationAssociation.Add('a', "AMEX");
            ExchangeCodeAbbreviationAssociation.Add('n', "NYSE");

            // Futures Exchanges
            ExchangeCodeAbbreviationAssociation.Add('B', "CBOT");
            ExchangeCodeAbbreviationAssociation.Add('K', "KCBOT");
            ExchangeCodeAbbreviationAssociation.Add('C', "ICE");
            ExchangeCodeAbbreviationAssociation.Add('M', "CME");
            ExchangeCodeAbbreviationAssociation.Add('G', "MGE");
            ExchangeCodeAbbreviationAssociation.Add('J', "NYMEX");
            ExchangeCodeAbbreviationAssociation.Add('E', "COMEX");
            ExchangeCodeAbbreviationAssociation.Add('I', "");
            ExchangeCodeAbbreviationAssociation.Add('L', "ICE");
            ExchangeCodeAbbreviationAssociation.Add('W', "WCE");
            ExchangeCodeAbbreviationAssociation.Add('$', "FX");

            ExchangeCodeAbbreviationAssociation.Add('m', "CME");
            ExchangeCodeAbbreviationAssociation.Add('c', "CME");
            ExchangeCodeAbbreviationAssociation.Add('j', "NYMEX");
            ExchangeCodeAbbreviationAssociation.Add('o', "");
            
            ExchangeCodeAbbreviationAssociation.Add('R', "");
            ExchangeCodeAbbreviationAssociation.Add('F', "");
            ExchangeCodeAbbreviationAssociation.Add('f', "");
            ExchangeCodeAbbreviationAssociation.Add('O', "");
            ExchangeCodeAbbreviationAssociation.Add('P', "");
            ExchangeCodeAbbreviationAssociation.Add('Z', "");
        }
        
        /// <summary>
        /// Returns "Undefined" both for codes missing from the table and for codes mapped to an
        /// empty string, so callers never get null or "".
        /// </summary>
        private string get_exchange_abbreviation(char exchangeCode)
        {
            string exchangeAbbreviation = null;

            if (ExchangeCodeAbbreviationAssociation.TryGetValue(exchangeCode, out exchangeAbbreviation))
                return exchangeAbbreviation != "" ? exchangeAbbreviation : "Undefined";
            
            return "Undefined";
        }
        #endregion
        /// <summary>
        /// Returns true, so the provider declares itself a singleton for real-time data.
        /// </summary>
        public bool SingletonRealTimeDataProvider { get { return true; } }

        #region Real time quote/bar request fields

        /// <summary>
        /// Client subscribed to the current instrument's symbol. ShutdownRealTimeBarData detaches
        /// its handlers and releases it.
        /// </summary>
        private Client _realtime_client = null;
        /// <summary>
        /// Last cumulative volume seen. For forex and cash it is a running sum this class builds
        /// itself; for other instruments it is the session volume from the feed.
        /// ProcessQuoteFromBarchart derives per-trade volume by comparing against it.
        /// </summary>
        private long _previous_cumulative_volume = 0;

        #endregion

        #region Real time quote/bar management

        /// <summary>
        /// Quote and bar streams share one client and one set of handlers, so binding quotes
        /// delegates to the bar setup.
        /// </summary>
        protected override void SetupEvents_RealTimeQuotes(bool bind)
        {
            SetupEvents_RealTimeBar(bind);
        }

        protected override void SetupEvents_RealTimeBar(bool bind)
        {}

        protected override void RequestRealTimeBarData()
        {
            _realtime_client = new Client();
            _realtime_client.Filter = Filter.None;

            _realtime_client.NewTimestamp += _client_NewTimestamp;
            _realtime_client.NewQuote += RealTimeClient_NewQuote;
            _realtime_client.Error += RealTimeClient_Error;
            // Assigning Symbols starts the subscription, so it comes after the handlers are
            // attached and no early quote goes unheard.
            _realtime_client.Symbols = CurrentInstrument.SymbolName;
        }

        /// <summary>
        /// New-connection and connection errors go through connection-error handling. HTTP and
        /// every other error kind are reported as plain errors.
        /// </summary>
        private void RealTimeClient_Error(Object sender, ddfplus.Client.ErrorEventArgs e)
        {
            switch (e.Error)
            {
                case ddfplus.Error.New      : OnConnectionError(e.Description); break;
                case ddfplus.Error.Connection : OnConnectionError(e.Description); break;
                case ddfplus.Error.HTTP     : OnError(e.Description); break;
                default                     : OnError(e.Description); break;
            }
        }
                
        /// <summary>
        /// Quotes and bars use the same subscription, so a quote request opens the bar client.
        /// </summary>
        protected override void RequestRealTimeQuotesData()
        {
            RequestRealTimeBarData();
        }

        protected override void ShutdownRealTimeQuotesData()
        {
            ShutdownRealTimeBarData();
        }

        /// <summary>
        /// Handlers are removed before the symbol list is cleared, so no quote arrives during
        /// teardown. Symbols is reset only when it is not already empty.
        /// </summary>
        protected override void ShutdownRealTimeBarData()
        {
            if (_realtime_client != null)
            {
                _realtime_client.NewTimestamp -= _client_NewTimestamp;
                _realtime_client.NewQuote -= RealTimeClient_NewQuote;
                _realtime_client.Error -= RealTimeClient_Error;

                if (_realtime_client.Symbols != "")
                    _realtime_client.Symbols = "";

                _realtime_client = null;
            }
        }

        /// <summary>
        /// The client may deliver quotes for other symbols, so only quotes for CurrentInstrument's
        /// symbol are processed.
        /// </summary>
        private void RealTimeClient_NewQuote(object sender, ddfplus.Client.NewQuoteEventArgs e)
        {
            Quote quote = e.Quote;
            if (quote != null)
            {
                if (quote.Symbol == CurrentInstrument.SymbolName)
                {
                    // Marks the provider as delayed whenever the feed reports delayed permission
                    // for this quote.
                    Delayed = (quote.Permission == Permission.Delayed);
                    // Stock and Index timestamps are read as Eastern time; every other instrument
                    // is read as Central time. Both are converted to UTC before use.
                    TimeZone timeZone = (CurrentInstrument is Stock || CurrentInstrument is Index) ? EasternTimeZone : CentralTimeZone;
                    DateTime universalTime = timeZone.ToUniversalTime(e.Quote.Timestamp);
                    ProcessQuoteFromBarchart(universalTime, e);
                }
            }
        }

        /// <summary>
        /// Splits one feed quote into framework quotes. The trade and volume come from the
        /// "combined" session. High, low, open, ask, bid and close are sent only when a quote
        /// request is active. Any exception is swallowed, so one bad quote does not stop the
        /// stream.
        /// </summary>
        private void ProcessQuoteFromBarchart(DateTime universalTime, ddfplus.Client.NewQuoteEventArgs e)
        {
            try
            {
                double bid = e.Quote.Bid;
                // A bid size of zero or less is raised to 1 so every bid carries a positive size.
                long bidSize = Math.Max(1, e.Quote.BidSize);

                Session session = e.Quote.Sessions["combined"];
                if (session != null)
                {
                    double last = session.Last;
                    // Forex and cash have no useful session volume. The trade size falls back to
                    // the bid size when the last size is zero, and cumulative volume is summed
                    // locally. For example, a previous total of 50 and a trade of 10 give 60.
                    if (CurrentInstrument is Forex || CurrentInstrument is Cash)
                    {
                        // session has last = 0 and lastSize = 0 for FOREX after close
                        long lastSize = (session.LastSize > 0) ? session.LastSize : bidSize;
                
                        long cumulativeVolume = lastSize + _previous_cumulative_volume;
                        _previous_cumulative_volume = cumulativeVolume;
                        
                        OnNewQuote(QuoteType.Trade, universalTime, last, lastSize);

                        if (RealTimeQuotesRequest != null)
                            OnNewQuote(QuoteType.TotalVolume, universalTime, cumulativeVolume);
                    }
                    else
                    {
                        // volume is not frozen when market is closed
                        long cumulativeVolume = session.Volume;
                        // A trade is sent when both totals are positive and different, or when
                        // both are zero. For example, previous 1000 and now 1500 sends a trade of
                        // 500. When previous is 0 and now is 500, no trade is sent; that quote
                        // only sets the baseline.
                        if ((cumulativeVolume > 0L && _previous_cumulative_volume > 0L && _previous_cumulative_volume != cumulativeVolume) ||
                            (cumulativeVolume == 0L && _previous_cumulative_volume == 0L))
                        {
                            // A total lower than the previous one is treated as a restart, and the
                            // new total itself becomes the trade volume. For example, previous
                            // 1500 and now 800 gives 800.
                            long volume = cumulativeVolume < _previous_cumulative_volume ? cumulativeVolume : cumulativeVolume - _previous_cumulative_volume;
                            OnNewQuote(QuoteType.Trade, universalTime, last, volume);
                        }

                        if (RealTimeQuotesRequest != null)
                        {
                            // Total volume is sent only when it is positive and has changed, so
                            // repeated quotes with the same total add nothing.
                            if (cumulativeVolume > 0L && _previous_cumulative_volume != cumulativeVolume)
                                OnNewQuote(QuoteType.TotalVolume, universalTime, cumulativeVolume);
                        }
                        // Stored after both comparisons above, because they need the old value.
                        _previous_cumulative_volume = cumulativeVolume;
                    }

                    // Without a quote request, only the trade is wanted, so the method returns
                    // before high, low, open, bid, ask and close. When there is no combined
                    // session, execution skips this block and bid and ask are still sent.
                    if (RealTimeQuotesRequest == null)
                        return;

                    if (session.High > 0)
                        OnNewQuote(QuoteType.High, universalTime, session.High);
                    if (session.Low > 0)
                        OnNewQuote(QuoteType.Low, universalTime, session.Low);
                    if (session.Open1 > 0)
                        OnNewQuote(QuoteType.Open, universalTime, session.Open1);
                }

                double ask = e.Quote.Ask;
                long askSize = Math.Max(1, e.Quote.AskSize);

                // Stock bid and ask sizes are multiplied by 100, so a feed size of 3 becomes 300
                // shares.
                if (CurrentInstrument is Stock)
                {
                    askSize *= 100L;
                    bidSize *= 100L;
                }

                if (ask > 0)
                    OnNewQuote(QuoteType.Ask, universalTime, ask, askSize);

                if (bid > 0)
                    OnNewQuote(QuoteType.Bid, universalTime, bid, bidSize);

                // Ask and bid are sent only when positive. The previous session's last price is
                // sent as the close.
                Session previousSession = e.Quote.Sessions["previous"];
                if (previousSession != null)
                {
                    // The previous session's last price is reported as the settlement (close) price.
                    if (previousSession.Last > 0)
                        OnNewQuote(QuoteType.Close, universalTime, previousSession.Last);
                }

            } catch 
            { }
        }

        /// <summary>
        /// Server timestamps are read as Central time and passed on in UTC.
        /// </summary>
        private void _client_NewTimestamp(Object sender, ddfplus.Client.NewTimestampEventArgs e)
        {
            OnNewServerTimeStamp(CentralTimeZone.ToUniversalTime(e.Timestamp));
        }
        #endregion
        
        #region Time zones

        /// <summary>
        /// Central time, entered as a base offset of -6*60 with a 60-minute daylight shift. The
        /// shift starts on the second Sunday of March at 2:00 and ends on the first Sunday of
        /// November at 2:00. Historical request times and all timestamps from the feed go through
        /// this zone.
        /// </summary>
        TimeZone CentralTimeZone = new CustomTimeZone("CST", "CDT", -6 * 60, new DaylightSavingSettings
        {
            DaylightSavingDelta = 60,
            EndDaylightSavingWeek = DaylightSavingWeek.First,
            EndDayOfWeek = DayOfWeek.Sunday,
            EndHour = 2,
            EndMonth = 11,
            StartDaylightSavingWeek = DaylightSavingWeek.Second,
            StartDayOfWeek = DayOfWeek.Sunday,
            StartHour = 2,
            StartMonth = 3
        });

        /// <summary>
        /// Eastern time, entered as -5*60 with the same daylight rules as the Central zone. It is
        /// used only for real-time stock and index quotes.
        /// </summary>
        TimeZone EasternTimeZone = new CustomTimeZone("EST", "EDT", -5 * 60, new DaylightSavingSettings
        {
            DaylightSavingDelta = 60,
            EndDaylightSavingWeek = DaylightSavingWeek.First,
            EndDayOfWeek = DayOfWeek.Sunday,
            EndHour = 2,
            EndMonth = 11,
            StartDaylightSavingWeek = DaylightSavingWeek.Second,
            StartDayOfWeek = DayOfWeek.Sunday,
            StartHour = 2,
            StartMonth = 3
        });
        #endregion

        #region Connection management

        /// <summary>
        /// Static, so across all provider instances only one Connect call at a time changes the
        /// shared ddfplus connection settings.
        /// </summary>
        static private ExclusiveRequestLock  _connection_request_lock = new ExclusiveRequestLock();
        /// <summary>
        /// Static and manual-reset, so once one instance connects, every other instance's Connect
        /// returns true at once until a status change resets it.
        /// </summary>
        static private ManualResetEvent      _connected_event         = new ManualResetEvent(false);

        /// <summary>
        /// Binds to the static Connection.StatusChange event. Each bound instance receives every
        /// status change and resets the shared connected event.
        /// </summary>
        protected override void SetupEvents_Common(bool bind)
        {
            if (bind)
            {
                ddfplus.Connection.StatusChange += Connection_StatusChange;
            }
            else
            {
                ddfplus.Connection.StatusChange -= Connection_StatusChange;
            }
        }

        /// <summary>
        /// Applies the stored credentials to the shared static connection and marks it connected.
        /// It returns false when the login or password is empty or shutdown begins. On an exception
        /// it releases the lock, sleeps 1 second and tries again.
        /// </summary>
        protected override bool Connect()
        {
            // Fast path that skips the lock when the connection is already marked connected.
            if (_connected_event.WaitOne(0))
                return true;

            while (!IsShutdown)
            {
                try
                {
                    _connection_request_lock.StartNewRequest(this);
                    try
                    {
                        // Checked again after taking the lock, because another instance may have
                        // connected while this one waited.
                        if (_connected_event.WaitOne(0))
                            return true;

                        if (IsShutdown)
                            return false;

                        string  username = ((BarChartDataProviderGlobalProperties)GlobalProperties).Login,
                                password = ((BarChartDataProviderGlobalProperties)GlobalProperties).Password,
                                server   = ((BarChartDataProviderGlobalProperties)GlobalProperties).Server;

                        // Port comes from GetPort as a ushort. A value of 0 leaves the
                        // connection's current port unchanged below.
                        ushort  port     = ((BarChartDataProviderGlobalProperties)GlobalProperties).GetPort();

                        // connect with a new credentials
                        if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password))
                        {
                            if ((ddfplus.Connection.Username != username) && (username != null))
                                ddfplus.Connection.Username = username;

                            if ((ddfplus.Connection.Password != password) && (password != null))
                                ddfplus.Connection.Password = password;

                            // Each setting is written only when it differs, and an empty or blank
                            // server name keeps the connection's current server.
                            if ((ddfplus.Connection.Server != server) && (server != null) && !string.IsNullOrEmpty(server.Trim()))
                                ddfplus.Connection.Server = server;

                            if ((ddfplus.Connection.Port != port) && (port > 0))
                                ddfplus.Connection.Port = port;

                            // Refreshes the user information and then sets the connected event
                            // without waiting for a status change. A later failure is picked up by
                            // Connection_StatusChange, which resets the event.
                            ddfplus.Connection.RefreshUserInfo();
                            _connected_event.Set();
                        }
                        else
                            return false;

                        WaitHandle[] handles = new WaitHandle[] { 
                                ShutdownEvent, 
                                _connected_event
                            };

                        // WaitAny returns the lowest signalled index. If shutdown is already
                        // signalled, the result is 0 and Connect returns false even though the
                        // connected event is set.
                        return WaitHandle.WaitAny(handles) == 1;
                    }
                    catch {}

                    Sleep(1000);
                }
                finally
                {
                    // Runs on every path through the loop body, including the early returns inside
                    // it, so the request lock is always released.
                    _connection_request_lock.EndRequest();
                }
            }

            return false;
        }

        public override void Disconnect()
        {
            OnDisconnection();
        }

        /// <summary>
        /// Acts only when the status leaves Connected. A failed-credentials flag gives a login
        /// message. Any other new status except Authenticating counts as a lost connection. Either
        /// way the shared connected event is reset, so the next Connect tries again.
        /// </summary>
        private void Connection_StatusChange(object sender, ddfplus.Net.StatusChangeEventArgs e)
        {
            if ((e.NewStatus != ddfplus.Net.Status.Connected) && (e.PreviousStatus == ddfplus.Net.Status.Connected))
            {
                if (string.Compare((string)ddfplus.Connection.Properties["usercredentials"], "fail") == 0)
                {
                    _connected_event.Reset();
                    OnConnectionError("Please, check your Barchart Login and Password.", false);
                }
                else
                {
                    if (e.NewStatus != ddfplus.Net.Status.Authenticating) // authenticating - means we connected to Barchart successfully 
                    {
                        _connected_event.Reset();
                        OnConnectionError();
                    }
                }
            }
        }

        #endregion

        #region Historical bars request fields

        /// <summary>
        /// Signalled by OnStatusChange when a feed request completes. The wait loop in
        /// ProcessHistoricalRequest then drains the last bars.
        /// </summary>
        private AutoResetEvent  _historical_request_ended_event = new AutoResetEvent(false);
        /// <summary>
        /// The request in flight. It is written and cancelled under Lock, so shutdown never cancels
        /// a request that is half started.
        /// </summary>
        private ddfplus.Historical.Client.Request _historical_request = null;

        /// <summary>
        /// Filled by the feed's record callbacks on their thread and drained by
        /// ProcessBarsFromBarChart on the request thread. A lock-free queue lets the two threads
        /// share it without Lock.
        /// </summary>
        private LockFreeQueue<Bar>  _loaded_bars = new LockFreeQueue<Bar>();

        #endregion

        #region Historical bars request implementation

        protected override void SetupEvents_Historical(bool bind)
        {}

        /// <summary>
        /// Loads bars backwards from the range end. Each step tries the cache and, if that gives
        /// nothing, sends a feed request for the window before nextRequestEndTime. It stops once
        /// the range or the bar count is satisfied. The merged collection is sent once at the end,
        /// and not at all if shutdown began.
        /// </summary>
        protected override void ProcessHistoricalRequest()
        {
            LoadedBarsCounter barCounter = LoadedBarsCounter.Create(HistoricalBarRequest);

            // Only default volume types and bar types up to Monthly (in enum order) can be served.
            // Anything else is rejected before any request is made.
            if (HistoricalBarRequest.BarVolumeType != default(BarVolumeType) || HistoricalBarRequest.TypeOfBarsToGet > BarType.Monthly)
            {
                OnUnsupportedBarType();
                return;
            }

            _historical_request_ended_event.Reset();

            BarCollection bars = BarFactory.CreateBarCollection(HistoricalBarRequest);

            DateTime nextRequestEndTime = HistoricalBarRequest.DataRange.EndTime;
            int consecutiveEmptyResultsAmount = 0;

            while (!IsShutdown)
            {
                BarCollection loadedBars = null;

                // The cache is skipped only on the first pass of a real-time range, so the newest
                // bars come from the feed.
                if (bars.Count > 0 || !HistoricalBarRequest.DataRange.RealTime)
                    loadedBars = TryLoadFromCache(nextRequestEndTime, bars.Count, ShutdownEvent);

                if (loadedBars != null && loadedBars.Count > 0)
                {
                    barCounter.AddBars(loadedBars);
                    bars = BarCollection.Merge(bars, loadedBars);
                    OnMessage(barCounter.ToString());

                    // When the cache returned bars older than the current end, the next end moves
                    // to just before the first bar's minute. For example, a first bar at 09:31:20
                    // gives 09:30:59. Otherwise get_next_historical_request_end_time steps back a
                    // fixed amount.
                    if (loadedBars.Count > 0 && loadedBars[0].StartTime < nextRequestEndTime)
                    {
                        DateTime firstBarStartTime = loadedBars[0].StartTime;
                        nextRequestEndTime = new DateTime(firstBarStartTime.Year, firstBarStartTime.Month, firstBarStartTime.Day, firstBarStartTime.Hour, firstBarStartTime.Minute, 0).AddSeconds(-1);
                        consecutiveEmptyResultsAmount = 0;
                    }
                    else
                        nextRequestEndTime = get_next_historical_request_end_time(nextRequestEndTime);
                }
                else
                {
                    if (IsShutdown)
                        return;

                    // How far back this window reaches depends on the current end time and on how
                    // many feed requests in a row returned nothing.
                    DateTime nextRequestStartTime = GetNextHistoricalRequestStartTime(nextRequestEndTime, consecutiveEmptyResultsAmount);

                    // Past a limit of empty results, the method reports how many bars were loaded
                    // and, if any were, the first start and last end times. It still sends the
                    // request.
                    if (IsTooManyConsecutiveEmptyResults(consecutiveEmptyResultsAmount))
                        OnError(
                            "Data provider doesn't have required historical data\n\n" +
                            "Totally loaded: " + barCounter.RealBarsCount + " bars" +
                            (bars.Count == 0 ? "" : "\nFirst bar start time: " + bars[0].StartTime + "\n" +
                            "Last bar end time: " + bars[bars.Count - 1].EndTime)
                            );

                    // The request runs asynchronously. Its records reach _loaded_bars through
                    // callbacks while the loop below waits.
                    ExecuteHistoricalRequest(nextRequestStartTime, nextRequestEndTime);

                    // The next window ends one second before the start of this one, truncated to
                    // the minute, so windows neither overlap nor leave gaps.
                    nextRequestEndTime = new DateTime(nextRequestStartTime.Year, nextRequestStartTime.Month, nextRequestStartTime.Day, nextRequestStartTime.Hour, nextRequestStartTime.Minute, 0).AddSeconds(-1);

                    bool shutdown_asking = false;
                    while (!IsShutdown)
                    {
                        // Index 0 is a lost connection, 1 is request complete and 2 is shutdown. A
                        // 1-second timeout drains bars that have already arrived, so the queue
                        // does not build up during long downloads.
                        WaitHandle[] handles = new WaitHandle[] { ConnectionClosedStaticEvent, _historical_request_ended_event, ShutdownEvent };
                        int handle_id = WaitHandle.WaitAny(handles, 1000);

                        // Each timeout drain runs ProcessBarsFromBarChart. A second with nothing
                        // queued therefore also counts as an empty result.
                        if (handle_id == WaitHandle.WaitTimeout)
                        {
                            ProcessBarsFromBarChart(barCounter, ref bars, ref consecutiveEmptyResultsAmount, ref loadedBars);
                        }
                        else if (handle_id == 0) // no connection
                        {
                            OnDisconnection();
                            shutdown_asking = true;
                            break;
                        }
                        else if (handle_id == 1) // bars ready
                        {
                            // Takes the final records once the request completes, then returns to
                            // the outer loop.
                            ProcessBarsFromBarChart(barCounter, ref bars, ref consecutiveEmptyResultsAmount, ref loadedBars);

                            shutdown_asking = false;
                            break;
                        }
                        else if (handle_id == 2) // shutdown
                        {
                            shutdown_asking = true;
                            break;
                        }
                    }

                    if (shutdown_asking)
                        return;
                }

                // Ends the loop only after a pass that loaded bars. The loop stops when the range
                // no longer contains the next end time for one more bar than was just loaded, or
                // when the counter reports every bar loaded.
                if (loadedBars != null && loadedBars.Count > 0 &&
                    (!HistoricalBarRequest.DataRange.Contains(nextRequestEndTime, loadedBars.Count + 1) || barCounter.IsAllBarsLoaded))
                    break;

                // Each pass's temporary collection is disposed after its bars have been merged
                // into bars.
                if (loadedBars != null)
                    loadedBars.Dispose();
            }

            if (!IsShutdown)
                OnNewBars(bars);
        }

        /// <summary>
        /// Moves every queued bar into a fresh unrestricted collection, merges it into bars and
        /// updates the progress counter. loaded_bars is passed by reference because the caller
        /// checks it after the wait to decide whether to stop.
        /// </summary>
        private void ProcessBarsFromBarChart(LoadedBarsCounter loaded_bars_counter, ref BarCollection bars, ref int consecutive_empty_results, ref BarCollection loaded_bars)
        {
            loaded_bars = BarFactory.CreateUnrestrictedBarCollection(HistoricalBarRequest);
            Bar bar;
            while ((bar = _loaded_bars.Dequeue()) != null)
                loaded_bars.Add(bar);

            // An empty drain increments the consecutive-empty counter, and any bars reset it to 0.
            if (loaded_bars.Count == 0)
                consecutive_empty_results++;
            else
                consecutive_empty_results = 0;

            loaded_bars_counter.AddBars(loaded_bars);
            bars = BarCollection.Merge(bars, loaded_bars);
            OnMessage(loaded_bars_counter.ToString());
        }

        /// <summary>
        /// Cancels the request in flight only when one exists. The cancel and the clearing of the
        /// field share Lock with ExecuteHistoricalRequest, so the request cannot start and be
        /// cancelled at the same moment.
        /// </summary>
        protected override void ShutdownHistoricalData()
        {
            if (HistoricalBarRequest != null)
            {
                if (SafeRead<ddfplus.Historical.Client.Request>(ref _historical_request) != null)
                {
                    lock (Lock)
                    {
                        _historical_request.Cancel();
                        _historical_request = null;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a feed request for the current bar type. Minute bars use 1-minute records; tick,
        /// volume and second bars use raw ticks; daily, weekly and monthly bars use end-of-day
        /// data. It returns null, after reporting, for any other type.
        /// </summary>
        private ddfplus.Historical.Client.Request AssembleHistoricalRequest(Boolean asynchronous, DateTime startTime, DateTime endTime)
        {
            ddfplus.Historical.Client.Request request = null;

            switch (HistoricalBarRequest.TypeOfBarsToGet)
            {                   
                case BarType.Intraday:
                    request = new ddfplus.Historical.Client.MinuteRequest();
                    break;

                case BarType.Tick:
                case BarType.Volume:
                case BarType.Second:
                    request = new ddfplus.Historical.Client.TickRequest();
                    break;
                case BarType.Daily:
                    request = new ddfplus.Historical.Client.EODRequest(ddfplus.Historical.Client.EODData.Data);
                    break;
                case BarType.Weekly:
                    request = new ddfplus.Historical.Client.EODRequest(ddfplus.Historical.Client.EODData.Weekly);
                    break;
                case BarType.Monthly:
                    request = new ddfplus.Historical.Client.EODRequest(ddfplus.Historical.Client.EODData.Monthly);
                    break;
                default:
                    OnUnsupportedBarType();
                    return null;
            }

            request.Symbol = HistoricalBarRequest.Instrument.SymbolName;

            if (request is ddfplus.Historical.Client.MinuteRequest)
            {
                ddfplus.Historical.Client.MinuteRequest min_request = request as ddfplus.Historical.Client.MinuteRequest;
                min_request.Interval = 1;
            }

            // Asks for CSV records in ascending order with no record limit and compressed
            // transfer. The normalizetimestamps property is set to true.
            request.Timeout = 30;

            request.Start = startTime;               
            request.End = endTime;

            request.DownloadFormat = ddfplus.Historical.Client.DownloadFormat.CSV;

            // 0 = all available history
            request.MaxRecords = 0;

            request.SortOrder = ddfplus.Historical.Client.SortOrder.Ascending;
            request.ServerBufferSize = 0;

            request.GZip = true;    request.Deflate = true;

            request.Properties["normalizetimestamps"] = true;

            if (asynchronous)
            {
                request.BatchSize = 0;

                if (request.BatchSize > 0)
                    request.BatchUnits = ddfplus.Historical.Client.BatchUnits.TimeSteps;
            }

            return request;
        }

        /// <summary>
        /// Converts the window from the instrument's time zone to Central time and builds an
        /// asynchronous request. It attaches the record handler that matches the request type and
        /// starts the download. Failures are reported with the inner exception's message when there
        /// is one.
        /// </summary>
        private void ExecuteHistoricalRequest(DateTime startTime, DateTime endTime)
        {
            try 
            {
                // date time in barchart timezone
                startTime = CentralTimeZone.ToLocalTime(CurrentInstrument.TimeZone.ToUniversalTime(startTime));
                // The end is moved one second later. This turns an inclusive end such as 09:30:59
                // into 09:31:00 before conversion.
                endTime = CentralTimeZone.ToLocalTime(CurrentInstrument.TimeZone.ToUniversalTime(endTime.AddSeconds(1)));

                // ask barchart for everything for the given date interval in a one message
                ddfplus.Historical.Client.Request request = AssembleHistoricalRequest(true, startTime, endTime);

                if (request != null)
                {
                    request.StatusChange += OnStatusChange;
                    
                    if (request is ddfplus.Historical.Client.EODRequest)
                        request.NewRecord += OnNewEODRecord;
                    else if (request is ddfplus.Historical.Client.MinuteRequest)
                        request.NewRecord += OnNewMinuteBar;
                    else if (request is ddfplus.Historical.Client.TickRequest)
                        request.NewRecord += OnNewTickBar;

                    // The field is stored and the response started under Lock.
                    // ShutdownHistoricalData then sees either no request or one already started.
                    lock (Lock)
                    {
                        _historical_request = request;
                        request.BeginResponse();
                    }
                }
            }
            catch (Exception e)
            {
                OnError("Error executing request: " + e.Message + (e.InnerException != null ? "\n- " + e.InnerException.Message : ""));
            }

        }

        /// <summary>
        /// Each end-of-day record carries open interest, so it uses the overload that keeps it.
        /// </summary>
        private void OnNewEODRecord(Object sender, ddfplus.Historical.Client.NewRecordEventArgs e)
        {
            for (int i = 0; i < e.Records.Count; i++)
            {
                ddfplus.Historical.Client.IEODRecord barRecord = e.Records[i] as ddfplus.Historical.Client.IEODRecord;

                ProcessHistoricalBar(barRecord,                                
                                barRecord.Open,
                                barRecord.High,
                                barRecord.Low,
                                barRecord.Close,
                                barRecord.Volume,
                                barRecord.OpenInterest);
            }
        }

        private void OnNewMinuteBar(Object sender, ddfplus.Historical.Client.NewRecordEventArgs e)
        {
            for (int i = 0; i < e.Records.Count; i++)
            {
                ddfplus.Historical.Client.IMinute barRecord = e.Records[i] as ddfplus.Historical.Client.IMinute;
                ProcessHistoricalBar(barRecord,
                                barRecord.Open,
                                barRecord.High,
                                barRecord.Low,
                                barRecord.Close,
                                barRecord.Volume);
            }
        }

        /// <summary>
        /// A tick has a single price, used as open, high, low and close, with the trade size as
        /// volume.
        /// </summary>
        private void OnNewTickBar(Object sender, ddfplus.Historical.Client.NewRecordEventArgs e)
        {
            for (int i = 0; i < e.Records.Count; i++)
            {
                ddfplus.Historical.Client.ITick barRecord = e.Records[i] as ddfplus.Historical.Client.ITick;

                double p = barRecord.Price;
                ProcessHistoricalBar(barRecord,
                                p, p, p, p,
                                barRecord.Size);
            }
        }

        /// <summary>
        /// Records without open interest pass null, which becomes -1 in the bar.
        /// </summary>
        private void ProcessHistoricalBar(ddfplus.Historical.Client.IRecord barRecord, double open, double high, double low, double close, int volume)
        {
            ProcessHistoricalBar(barRecord, open, high, low, close, volume, null);
        }

        /// <summary>
        /// Turns one feed record into a bar and queues it for the request thread. Records with a
        /// zero day or any zero price are skipped. Errors are reported without stopping the
        /// remaining records.
        /// </summary>
        private void ProcessHistoricalBar(ddfplus.Historical.Client.IRecord barRecord, double open, double high, double low, double close, int volume, int? openInterest)
        {
            try
            {
                if (barRecord.Day != 0)
                {
                    if (open != 0 && high != 0 && low != 0 && close != 0)
                    {
                        // -1 marks missing open interest. A supplied value of 0 or more is kept.
                        long oi = -1;
                        if (openInterest !=null)
                            oi = (long)openInterest;

                        // Feed timestamps are read as Central time and stored as UTC.
                        DateTime time = CentralTimeZone.ToUniversalTime(barRecord.Timestamp);

                        Bar bar = BarFactory.CreateBar(HistoricalBarRequest, time, open, high, low, close, oi >= 0 ? oi : -1, volume);
                        
                        _loaded_bars.Enqueue(bar);
                    }
                }
            }
            catch (Exception e)
            {
                OnError("Cannot process historical bar:\n" + e.Message);
            }
        }

        /// <summary>
        /// An error reports the request's own message when a request is stored, or a generic
        /// message otherwise. Completion only sets the ended event; the waiting thread does the
        /// final drain.
        /// </summary>
        private void OnStatusChange(object sender, ddfplus.Historical.Client.StatusChangeEventArgs e)
        {
            if (e.CurrentState == ddfplus.Historical.Client.RequestStatus.Error)
            {
                OnError(_historical_request != null ? _historical_request.ErrorMessage: "BarChart historical request error");
           }
            
            if (e.CurrentState == ddfplus.Historical.Client.RequestStatus.Complete)
            {
                _historical_request_ended_event.Set();
            }
        }
         
        #endregion

        public override string WebLookupLink
        {
            get { return "http://www2.barchart.com/lookup.asp"; }
        }
        
        /// <summary>
        /// Picks the next end time when a cache load brings no earlier bars. Tick, volume and
        /// second requests step back one hour. Other types move to 1 ms before midnight of the
        /// current day, so 15:00 on a given day becomes 23:59:59.999 of the day before.
        /// </summary>
        protected DateTime get_next_historical_request_end_time(DateTime currentEndTime)
        {
            if ((HistoricalBarRequest.TypeOfBarsToGet == BarType.Tick) ||
                (HistoricalBarRequest.TypeOfBarsToGet == BarType.Volume) ||
                (HistoricalBarRequest.TypeOfBarsToGet == BarType.Second))
                return currentEndTime.AddHours(-1);
            else
                return new DateTime(currentEndTime.Date.Year, currentEndTime.Date.Month, currentEndTime.Date.Day) - new TimeSpan(0,0,0,0,1);
        }

        #region ILookupDataProvider Members

        /// <summary>
        /// The explicit interface members below only forward to base-class methods and events of
        /// the same names.
        /// </summary>
        void ILookupDataProvider.RequestLookupData(InstrumentLookupRequest request)
        {
            RequestLookupData(request);
        }

        event InstrumentLookupResultEventHandler IBaseLookupDataProvider.InstrumentLookupResult
        {
            add { InstrumentLookupResult += value; }
            remove { InstrumentLookupResult -= value; }
        }

        #endregion

        #region IRealTimeBarDataProvider Members

        void IRealTimeBarDataProvider.RequestRealTimeBarData(InstrumentDataRange dataRange, BarType barType, int period, BarVolumeType volumeInterval, bool useBarInterpolation)
        {
            RequestRealTimeBarData(dataRange, barType, period, volumeInterval, useBarInterpolation);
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

        #region IRealTimeDataProvider Members

        void IRealTimeDataProvider.RequestRealTimeQuotes(bool onlyInsideMarketQuotes)
        {
            RequestRealTimeQuotes(onlyInsideMarketQuotes);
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

        #region IHistoricalBarDataProvider Members

        void IHistoricalBarDataProvider.RequestHistoricalBarData(InstrumentDataRange dataRange, BarType barType, int period, BarVolumeType volumeInterval)
        {
            RequestHistoricalBarData(dataRange, barType, period, volumeInterval);
        }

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

        #region IBarDataProvider Members

        void IBarDataProvider.SetHistoricalBars(BarCollection bars, bool needUpdate)
        {
            SetHistoricalBars(bars, needUpdate);
        }

        BarRequest IBarDataProvider.HistoricalBarRequest
        {
            get { return HistoricalBarRequest; }
        }

        #endregion
    }   
}
