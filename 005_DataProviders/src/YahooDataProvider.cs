/*
 * Serves historical daily bars, delayed real-time bars and instrument lookup from the Yahoo quote
 * and history servers. Run drives everything: it resets its wait handles and probes the quotes
 * server until a TCP connect succeeds, then handles the historical request, real-time polling and
 * lookup in that order. HTTP downloads go through the RespCallback then ReadCallBack chain, which
 * gathers the body into _request_data and parses it as CSV in the layout chosen by
 * _realtime_request_processing. The chain leaves its result in _loaded_bars or _new_bar and wakes
 * Run through AutoResetEvents. Run starts a new download only after its wait for the previous one
 * ends. Lookup goes to an IDSearchDownload whose completion handler turns results into
 * InstrumentDescription objects.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Net.NetworkInformation;
using System.Net;
using System.Net.Sockets;
using melretix;
using melretix.Collections.Generic;
using melretix.Serialization;
using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Data.Providers;
using talmeZa.Instruments;
using talmeZa;
using System.Globalization;
using YFM = YahooFinanceManaged;
using YahooFinanceManaged.API;
using YahooFinanceManaged.Base;
using YahooFinanceManaged.Data;
using YahooFinanceManaged.Enums;

namespace DataProviders
{
   /// <summary>
   /// Provider name and GUID by which the data framework identifies this class.
   /// </summary>
   [talmeZa.Data.Providers.DataProviderAttribute("Yahoo", "{49A1E744-6E04-4c94-BA3B-41B7CDC42A07}")]
    public class YahooDataProvider : DataProviderBase, IHistoricalBarDataProvider, IRealTimeBarDataProvider, IBarDataProvider, IRealTimeDataProvider, ILookupDataProvider, IBaseLookupDataProvider, IDataProvider
    {
        /// <summary>
        /// Holds HistoricalServer and QuotesServer; SerializeGlobalProperties persists them, and
        /// Run, StartRealTimeRequest and ProcessLookupRequest read them for every request.
        /// </summary>
        private YahooDataProviderGlobalProperties _global_properties = new YahooDataProviderGlobalProperties();
        /// <summary>
        /// SerializePrivateProperties writes this as an empty element, so nothing in it is
        /// persisted.
        /// </summary>
        private YahooDataProviderPrivateProperties _private_properties = new YahooDataProviderPrivateProperties();
        /// <summary>
        /// Settings format version; global properties saved with a higher ActualFormatVersion are
        /// rejected on load.
        /// </summary>
        private const int _current_version = 1;

        public override string WebLookupLink
        {
            get { return "http://finance.yahoo.com/lookup"; }
        }

        public bool SingletonRealTimeDataProvider
        {
            get { return false; }
        }

        /// <summary>
        /// Chooses which CSV layout ReadCallBack applies. Run sets it false before historical
        /// downloads and true before the first real-time poll, and the callback thread reads it
        /// when a response ends.
        /// </summary>
        private bool _realtime_request_processing = false;
        /// <summary>
        /// Decoded response text gathered across reads; RespCallback makes a new one per response
        /// and ReadCallBack sets it to null after parsing.
        /// </summary>
        private StringBuilder _request_data;
        private byte[] _read_buffer;
        /// <summary>
        /// Bars from the last cache load or historical download; Run reads it after the
        /// historical-ended event.
        /// </summary>
        private BarCollection _loaded_bars;

        /// <summary>
        /// First stage of every download. It ends the response wait and starts the first 512-byte
        /// read, and any failure is handed to Run through _error_event. RequestCanceled is ignored
        /// because Run aborts requests it has stopped waiting for, and that abort should not be
        /// reported as an error.
        /// </summary>
        private void RespCallback(IAsyncResult asynchronousResult)
        {
            try
            {
                // Starting from an empty builder keeps text from an earlier response out of this
                // one.
                _request_data = new StringBuilder();
                WebRequest req = (WebRequest)asynchronousResult.AsyncState;
                WebResponse resp = req.EndGetResponse(asynchronousResult);
                Stream responseStream = resp.GetResponseStream();

                // The buffer belongs to this instance, so other instances' downloads never touch it.
                _read_buffer = new byte[512];
                // The stream travels as AsyncState so ReadCallBack can end this read and issue the
                // next one.
                responseStream.BeginRead(_read_buffer, 0, 512, new AsyncCallback(ReadCallBack), responseStream);
            }
            catch (WebException e)
            {
                if (e.Status != WebExceptionStatus.RequestCanceled)
                {
                    _error_event_message = e.Message;
                    _error_event.Set();
                }
            }
            catch (Exception e)
            {
                _error_event_message = e.Message;
                _error_event.Set();
            }
        }

        /// <summary>
        /// Completion of one chunk read. A positive count appends the chunk and chains another read
        /// into the same buffer. A zero count means the body is complete, so the stream is closed
        /// and the text is parsed into a historical result or a real-time bar, with the matching
        /// event set. Every outcome sets at least one event that Run waits on.
        /// </summary>
        private void ReadCallBack(IAsyncResult ar)
        {
            try
            {
                Stream responseStream = (Stream)ar.AsyncState;
                int bytes_read = responseStream.EndRead(ar);

                if (bytes_read > 0) // there is more data
                {
                    try
                    {
                        // Only the first bytes_read bytes of the buffer are valid on this pass.
                        _request_data.Append(Encoding.UTF8.GetString(_read_buffer, 0, bytes_read));
                        // The next read starts only after the chunk has been copied out, since it
                        // overwrites the same buffer.
                        responseStream.BeginRead(_read_buffer, 0, 512, new AsyncCallback(ReadCallBack), responseStream);
                    }
                    catch (WebException e)
                    {
                        if (e.Status != WebExceptionStatus.RequestCanceled)
                        {
                            _error_event_message = e.Message;
                            _error_event.Set();
                        }
                    }
                    catch (Exception e)
                    {
                        _error_event_message = e.Message;
                        _error_event.Set();
                    }
                }
                else
                {
                    responseStream.Close();

                    // A response of zero or one character parses nothing and is reported as an
                    // error, so Run does not wait for an event that never comes.
                    if (_request_data.Length > 1)
                    {
                        string response = _request_data.ToString();
                        
                        if (_realtime_request_processing == false)
                        {
                            // Here and in the real-time branch the loader works from a
                            // StringReader over the already decoded text, so this encoding object
                            // plays no part in parsing.
                            Encoding enc = System.Text.Encoding.GetEncoding("utf-8");
                            CSVBarsLoader loader = new CSVBarsLoader();

                            // Historical rows are read as date, open, high, low, close, volume and
                            // one trailing column that is ignored.
                            loader.FieldBindings = new FieldBinding[7] {
                                          new FieldBinding( BarDataType.Date),
                                          new FieldBinding(BarDataType.Open),
                                          new FieldBinding(BarDataType.High),
                                          new FieldBinding(BarDataType.Low),
                                          new FieldBinding(BarDataType.Close),
                                          new FieldBinding( BarDataType.Volume),
                                          new FieldBinding(BarDataType.Skipped) };

                            try
                            {
                                // Bars are built for the historical request's instrument, bar type
                                // and interval multiplier, with times in the exchange time zone.
                                _loaded_bars = loader.GetBars(new StringReader(response), HistoricalBarRequest.Instrument, HistoricalBarRequest.TypeOfBarsToGet, HistoricalBarRequest.BarIntervalMultiplier, 1, 1, 2, InstrumentTimeZoneType.Exchange);
                            }
                            catch
                            {
                                _error_event_message = "Wrong bars returned from Yahoo";
                                _error_event.Set();
                            }

                            // Set even when parsing failed. Run's WaitAny reports the lowest
                            // signalled index, and _error_event comes first in its array, so the
                            // error wins when both are set.
                            _historical_request_ended_event.Set();
                        }
                        else
                        {
                            Encoding enc = System.Text.Encoding.GetEncoding("utf-8");
                            CSVBarsLoader loader = new CSVBarsLoader();

                            // Quote rows are read as date in M/d/yyyy, 12-hour time such as
                            // 4:05pm, open, high, low, close and volume, which is the column order
                            // StartRealTimeRequest asks for.
                            loader.FieldBindings = new FieldBinding[7] {
                                          new FieldBinding(BarDataType.Date, "M/d/yyyy"),
                                          new FieldBinding(BarDataType.Time, "h:mmtt"),
                                          new FieldBinding(BarDataType.Open),
                                          new FieldBinding(BarDataType.High),
                                          new FieldBinding(BarDataType.Low),
                                          new FieldBinding(BarDataType.Close),
                                          new FieldBinding(BarDataType.Volume) };

                            try
                            {
                                // A reply with N/A anywhere is not an error: the bar event fires
                                // with _new_bar null, and Run skips the update for that poll.
                                if (response.IndexOf("N/A") != -1)
                                {
                                    _new_bar = null;
                                    _new_realtime_bar_event.Set();
                                }
                                else if (response.StartsWith("Missing") == false)
                                {
                                    BarCollection bc = loader.GetBars(new StringReader(response), CurrentInstrument, BarType.Intraday, 1, 1, 1, 1, InstrumentTimeZoneType.Exchange);
                                    // A quote poll must produce exactly one bar; zero or several
                                    // are reported as an error.
                                    if (bc.Count == 1)
                                    {
                                        _new_bar = bc[0];
                                        _new_realtime_bar_event.Set();
                                    }
                                    else
                                    {
                                        _error_event_message = "No real-time bar returned from Yahoo";
                                        _error_event.Set();
                                    }
                                }
                                else
                                {
                                    _error_event_message = "Symbol not found on Yahoo";
                                    _error_event.Set();
                                }
                            }
                            catch
                            {
                                _error_event_message = "Wrong real-time bar returned from Yahoo";
                                _error_event.Set();
                            }
                        }
                    }
                    else
                    {
                        _error_event_message = "No data returned from Yahoo";
                        _error_event.Set();
                    }

                    // Cleared so the finished text is not kept; RespCallback makes a new builder
                    // for the next response.
                    _request_data = null;
                }
            }
            catch (WebException e)
            {
                if (e.Status != WebExceptionStatus.RequestCanceled)
                {
                    _error_event_message = e.Message;
                    _error_event.Set();
                }
            }
            catch (Exception e)
            {
                _error_event_message = e.Message;
                _error_event.Set();
            }
        }

        /// <summary>
        /// Latest parsed quote bar, passed from ReadCallBack to Run, which takes it and resets it
        /// to null.
        /// </summary>
        private Bar _new_bar;
        static YahooDataProvider()
         //===============
        {
        }

        private bool _disposed = false;
        /// <summary>
        /// Sets the disposed flag once and always forwards to the base class; this class releases
        /// nothing of its own here.
        /// </summary>
        protected override void Dispose(bool disposing)
        //=============================================
        {
            if (!_disposed)
            {
                _disposed = true;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Steps a time back by a fixed span: 5 days for intraday requests and 7 for daily ones, so
        /// a daily time on the 10th becomes the 3rd. Other bar types throw, and with no historical
        /// request the time comes back unchanged.
        /// </summary>
        private DateTime GetPreviousBarEndTime(DateTime currentTime)
        //==========================================================
        {
            if (this.HistoricalBarRequest != null)
            {
                switch(this.HistoricalBarRequest.TypeOfBarsToGet)
                {
                    case BarType.Intraday: currentTime = currentTime.AddDays(-5); break;
                    case BarType.Daily: currentTime = currentTime.AddDays(-7); break;
                    default: throw new Exception("Can't calculate previous bar time for this BarType " + this.HistoricalBarRequest.TypeOfBarsToGet.ToString());
                }
            }

            return currentTime;
        }

        public override void Disconnect()
        //===============================
        {
            OnDisconnection();
        }

        private CultureInfo _culture = CultureInfo.InvariantCulture;
        private AutoResetEvent _connected_event = new AutoResetEvent(false);
        private AutoResetEvent _no_connection_event = new AutoResetEvent(false);
        /// <summary>
        /// Set by ReadCallBack when a historical download has been parsed, whether or not parsing
        /// succeeded.
        /// </summary>
        private AutoResetEvent _historical_request_ended_event = new AutoResetEvent(false);
        /// <summary>
        /// Index 1 in both of Run's waits; when it is signalled Run reports a connection error with
        /// no message and returns.
        /// </summary>
        private AutoResetEvent _connection_closed_event = new AutoResetEvent(false);
        /// <summary>
        /// Set by ReadCallBack when a quote poll has finished, including the N/A case with no bar.
        /// </summary>
        private AutoResetEvent _new_realtime_bar_event = new AutoResetEvent(false);

        /// <summary>
        /// Runs the provider's work on its own thread. With no historical, real-time or lookup
        /// request it returns at once. Otherwise it waits for the quotes server to accept a TCP
        /// connection and then handles the requests in order: historical, real-time, lookup.
        /// Errors, connection loss and shutdown end Run at the point where they are seen.
        /// </summary>
        protected override void Run()
        //===========================
        {
            if (this.RealTimeBarRequest == null && this.HistoricalBarRequest == null && this.InstrumentLookupRequest == null)
                return;

            // Events left signalled by an earlier run would otherwise end the first wait at once
            // with a stale result.
            _historical_request_ended_event.Reset();
            _connection_closed_event.Reset();
            _error_event.Reset();
            _new_realtime_bar_event.Reset();

            bool connected = false;

            // Retries every three seconds with no upper limit until the quotes server's port
            // accepts a TCP connection; only shutdown ends the retry loop early.
            Uri server = new Uri(_global_properties.QuotesServer);
            while (connected == false)
            {
                if (IsShutdown == true) return;

                // The socket is only a reachability probe; downloads open their own HTTP
                // connections.
                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                try
                {
                    IAsyncResult res = socket.BeginConnect(server.Host, server.Port, null, null);
                    // Each attempt waits at most 3000 ms for the connect to finish.
                    bool success = res.AsyncWaitHandle.WaitOne(3000, true);
                    if (success && socket.Connected == true)
                        connected = true;
                }
                finally
                {
                    // Closed after every attempt, whether it succeeded, timed out or threw.
                    socket.Close();
                }
            }

            // connected here
            
            OnConnection();

            if (this.HistoricalBarRequest != null)
            {
                _realtime_request_processing = false;
                // Collects the result in descending time order; the last element is always the
                // oldest bar gathered so far.
                BarCollection loading_results = BarFactory.CreateBarCollection(this.HistoricalBarRequest);

                // Options are reported as unsupported, but Run keeps going with the request.
                if (InstrumentTypeHelper.IsOption(this.HistoricalBarRequest.Instrument.InstrumentType) == true)
                    base.OnUnsupportedInstrumentType(this.HistoricalBarRequest.Instrument.InstrumentType);

                // Only traded-volume daily requests are loaded; every other combination is
                // reported as unsupported and Run stops before realtime or lookup.
                if (this.HistoricalBarRequest.BarVolumeType == BarVolumeType.TradeVolume &&
                    this.HistoricalBarRequest.TypeOfBarsToGet == BarType.Daily)
                {
                    TimeZone timezone = this.CurrentInstrument.TimeZone;
                    // Upper bound of the current window; after each window it moves back to the
                    // start of the oldest bar collected.
                    DateTime EndDate = this.HistoricalBarRequest.DataRange.EndDate;

                    // Fills the range one window at a time, going back in time from the requested
                    // end. Each pass tries the cache first and downloads only if the cache gives
                    // nothing, and the loop stops once a pass adds no bars.
                    do
                    {
                        int count_before = loading_results.Count;
                        _loaded_bars = this.TryLoadFromCache(EndDate, loading_results.Count, ShutdownEvent);
                        if (_loaded_bars != null)
                        {
                            for (int n = _loaded_bars.Count - 1; n >= 0; n--)
                            {
                                // Walking the cached bars from last to first, a bar is kept only
                                // if it ends no later than the oldest collected bar starts, which
                                // keeps the order descending and skips overlap.
                                if (loading_results.Count == 0 || loading_results[loading_results.Count - 1].StartTime >= _loaded_bars[n].EndTime)
                                {
                                    loading_results.Add(_loaded_bars[n]);
                                }
                            }
                        }

                        if (_loaded_bars == null || _loaded_bars.Count == 0)
                        {
                            // Each download asks for a 40-day window ending at EndDate.
                            DateTime start = EndDate.AddDays(-40);
                            StringBuilder builder = new StringBuilder();
                            builder.Append(_global_properties.HistoricalServer + "/table.csv?");
                            builder.Append("s=");
                            builder.Append(this.HistoricalBarRequest.Instrument.SymbolRoot);

                            builder.Append("&a=");
                            // The month parameter is zero-based and padded to two digits: March
                            // (3) becomes 02 and December becomes 11.
                            builder.Append((start.Month - 1).ToString("0#"));
                            builder.Append("&b=");
                            // Day and year are sent without padding.
                            builder.Append(start.Day);
                            builder.Append("&c=");
                            builder.Append(start.Year);

                            builder.Append("&d=");
                            builder.Append((EndDate.Month - 1).ToString("0#"));
                            builder.Append("&e=");
                            builder.Append(EndDate.Day);
                            builder.Append("&f=");
                            builder.Append(EndDate.Year);

                            // g=d asks for daily rows.
                            builder.Append("&g=d");
                            builder.Append("&ignore=.csv");

                            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(builder.ToString());
                            // Same Accept, UserAgent and KeepAlive settings as
                            // StartRealTimeRequest.
                            request.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/vnd.ms-excel, application/msword, */*";
                            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";
                            request.KeepAlive = true;

                            try
                            {
                                // From here on only the callbacks report progress, through the
                                // events this loop waits on.
                                request.BeginGetResponse(new AsyncCallback(RespCallback), request);

                                bool exit_while = false;
                                while (IsShutdown == false)
                                {
                                    // When several events are signalled, WaitAny returns the
                                    // lowest index, so an error outranks a completed download.
                                    int n = WaitHandle.WaitAny(new WaitHandle[] {
                                                                _error_event,
                                                                _connection_closed_event,
                                                                _historical_request_ended_event,
                                                                this.ShutdownEvent,
                                                                _message_event } );
                                    if (n == 0)
                                    {
                                        // Run returns before OnNewBars, so bars gathered in
                                        // earlier windows are not delivered.
                                        OnConnectionError(_error_event_message);
                                        exit_while = true;
                                        break;
                                    }
                                    if (n == 1)
                                    {
                                        OnConnectionError();
                                        // A null request tells the finally block not to abort it.
                                        request = null;
                                        exit_while = true;
                                        break;
                                    }
                                    else if (n == 2)
                                    {
                                        // Downloaded bars are appended only if strictly earlier
                                        // than the oldest bar already collected, which drops
                                        // overlapping days and keeps the order descending.
                                        lock (Lock)
                                        {
                                            if (_loaded_bars != null)
                                            {
                                                for (int i = 0; i < _loaded_bars.Count; i++)
                                                {
                                                    if (loading_results.Count == 0 || _loaded_bars[i].Time < loading_results[loading_results.Count - 1].Time)
                                                    {
                                                        loading_results.Add(_loaded_bars[i]);
                                                    }
                                                }
                                            }
                                        }

                                        // The download has finished, so there is nothing left to
                                        // abort.
                                        request = null;
                                        exit_while = false;
                                        break;
                                    }
                                    else if (n == 3)
                                    {
                                        // Shutdown ends Run without delivering the partial result.
                                        exit_while = true;
                                        break;
                                    }
                                    else if (n == 4)
                                    {
                                        exit_while = false;
                                        // Messages are forwarded, and the loop keeps waiting for
                                        // the same download.
                                        OnMessage(_message_event_message);
                                    }
                                }

                                // True after an error, a connection loss or a shutdown, all of
                                // which end Run.
                                if (exit_while == true) return;
                            }
                            finally
                            {
                                // Aborts a download still running when the wait is left early;
                                // RespCallback then sees RequestCanceled and stays quiet. Errors
                                // thrown by Abort itself are swallowed.
                                if(request != null) try {request.Abort(); } catch {}
                            }
                        }

                        // A pass that adds nothing means neither the cache nor the server has
                        // older bars, and without this check the loop could repeat the same window
                        // forever.
                        if (loading_results.Count == count_before)
                            break;

                        // The progress count divides by the real multiplier unless that is 1. For
                        // example, 100 collected bars with a real multiplier of 5 report Loaded 20
                        // bar(s).
                        int multi = this.HistoricalBarRequest.RealBarIntervalMultiplier != 1 ? this.HistoricalBarRequest.RealBarIntervalMultiplier : this.HistoricalBarRequest.BarIntervalMultiplier;
                        this.OnMessage(String.Format("Loaded {0} bar(s)", loading_results.Count / multi));

                        // The next window ends where the oldest collected bar starts.
                        EndDate = loading_results[loading_results.Count - 1].StartTime;
                    }
                    while (loading_results.Count <= 0 || HistoricalBarRequest.DataRange.Contains(EndDate, loading_results.Count + 1));

                    // All windows are delivered together in one call after loading ends.
                    this.OnNewBars(loading_results);
                }
                else
                {
                    this.OnUnsupportedBarType();
                    return;
                }
            }

            // Polling runs for a real-time request, or for a historical request whose range is
            // marked real-time.
            if (this.RealTimeBarRequest != null || (this.HistoricalBarRequest != null && this.HistoricalBarRequest.DataRange.RealTime == true))
            {
                // Set before the first poll so ReadCallBack parses the quote layout.
                _realtime_request_processing = true;
                WaitForHistoricalDataToLoad();

                // One quote request per pass, then a pause of up to 5 seconds, until shutdown.
                while (!IsShutdown)
                {
                    HttpWebRequest request = null;

                    try
                    {
                        request = StartRealTimeRequest();

                        int n = WaitHandle.WaitAny(new WaitHandle[] {
                                                                _error_event,
                                                                _connection_closed_event,
                                                                _new_realtime_bar_event,
                                                                this.ShutdownEvent} );

                        if (n == 0)
                        {
                            OnConnectionError(_error_event_message);
                            return;
                        }
                        else if (n == 1)
                        {
                            OnConnectionError();
                            request = null;
                            return;
                        }
                        else if (n == 2)
                        {
                            // Null when the reply held N/A, in which case nothing is updated.
                            if (_new_bar != null)
                            {
                                Bar b;
                                // The bar is taken and the field cleared together, so each bar is
                                // applied at most once.
                                lock (_new_bar)
                                {
                                    b = _new_bar;
                                    _new_bar = null;
                                }
                                this.OnUpdateLastBar(b);
                            }
                            request = null;

                            // Without a separate real-time request, one successful poll after the
                            // historical load ends Run.
                            if (this.RealTimeBarRequest == null) return;
                        }
                        else if (n == 3)
                            break;
                    }
                    finally
                    {
                        // Aborts a poll still in flight when an exception ends this pass;
                        // RespCallback ignores the RequestCanceled that results.
                        if (request != null) try {request.Abort(); } catch {}
                    }

                    // A signalled shutdown ends the pause early, and the loop condition then stops
                    // polling.
                    WaitHandle.WaitAny(new WaitHandle[] { this.ShutdownEvent}, 5000, false);
                }
            }

            // Reached directly when there is no real-time work; after polling ends through
            // shutdown, the IsShutdown check skips it.
            if (this.InstrumentLookupRequest != null && !IsShutdown)
            {
                if (InstrumentTypeHelper.IsOption(this.InstrumentLookupRequest.InstrumentType) == true)
                    base.OnUnsupportedInstrumentType(InstrumentLookupRequest.InstrumentType);

                // The search runs asynchronously; its results arrive through the IDSearchDownload
                // handlers while Run blocks on ShutdownEvent.
                ProcessLookupRequest();
                ShutdownEvent.WaitOne();
            }
        }

        /// <summary>
        /// Callbacks store _error_event_message before calling Set, so Run reads the matching
        /// message once it wakes.
        /// </summary>
        private AutoResetEvent _error_event = new AutoResetEvent(false);
        private AutoResetEvent _message_event = new AutoResetEvent(false);
        private string _error_event_message;
        private string _message_event_message;

        /// <summary>
        /// Sets _connected_event for a successful ping reply and _no_connection_event for a missing
        /// or failed one.
        /// </summary>
        private void Connection_PingCompleted(object sender, PingCompletedEventArgs e)
        //=============================================================================
        {
            if (e.Reply != null && e.Reply.Status == IPStatus.Success)
            {
                _connected_event.Set();
            }
            else
            {
                _no_connection_event.Set();
            }
        }

        /// <summary>
        /// Starts one asynchronous quote download for the current instrument's symbol root and
        /// returns the request so Run can abort it. The reply is parsed by ReadCallBack in the
        /// layout set up for _realtime_request_processing.
        /// </summary>
        private HttpWebRequest StartRealTimeRequest()
        //===========================================
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("{0}/d/quotes.csv?s={1}&f=d1t1ohgl1v", _global_properties.QuotesServer, this.CurrentInstrument.SymbolRoot);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(builder.ToString());
            request.Accept = "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/vnd.ms-excel, application/msword, */*";
            request.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)";
            request.KeepAlive = true;

            request.BeginGetResponse(new AsyncCallback(RespCallback), request);

            return request;
        }
        /// <summary>
        /// Lets Run use TryLoadFromCache before it downloads historical windows.
        /// </summary>
        protected override bool IsCacheSuppported
        //=======================================
        {
            get { return true; }
        }

        /// <summary>
        /// On load, settings from a newer format version are rejected before anything is read. Each
        /// DataElement call gets the current value and its result is stored back, so the same body
        /// handles both directions.
        /// </summary>
        protected override void SerializeGlobalProperties(Serializer serializer)
        //======================================================================
        {
            if (serializer.Loading == true)
            {
                if (serializer.ActualFormatVersion > _current_version)
                    throw new Exception("Can't load Global Properties created by newer version");
            }

            serializer.StartElement("Global Properties");
            _global_properties.HistoricalServer = serializer.DataElement("HistoricalServer", _global_properties.HistoricalServer);
            _global_properties.QuotesServer = serializer.DataElement("QuotesServer", _global_properties.QuotesServer);
            serializer.EndElement();
        }

        protected override void SerializePrivateProperties(Serializer serializer)
        //=======================================================================
        {
            // Nothing is written between start and end, so the element is always empty.
            serializer.StartElement("Private Properties");

            serializer.EndElement();
        }

        public override talmeZa.Data.Providers.DataProviderGlobalProperties GlobalProperties
        {
            get { return _global_properties; }
        }

        public override talmeZa.Data.Providers.DataProviderPrivateProperties PrivateProperties
        {
            get { return _private_properties; }
        }

        /// <summary>
        /// Quotes are marked as delayed, with a minimum delay of 15 minutes given by MinimumDelay.
        /// </summary>
        public override bool Delayed
        {
            get { return true; }
        }

        public override TimeSpan MinimumDelay
        {
            get { return new TimeSpan(0, 15, 0); }
        }

        /// <summary>
        /// Only lookup needs event wiring; the HTTP downloads report through the callbacks and wait
        /// handles instead.
        /// </summary>
        protected override void SetupEvents_Common(bool bind) { }

        protected override void SetupEvents_Historical(bool bind) { }

        protected override void SetupEvents_RealTimeBar(bool bind) { }

        protected override void SetupEvents_RealTimeQuotes(bool bind) { }

        /// <summary>
        /// Adds or removes the lookup handlers. Removing works with newly built delegates because
        /// delegates compare equal by target and method.
        /// </summary>
        protected override void SetupEvents_Lookup(bool bind)
        //===================================================
        {
            if (bind)
            {
                _id_search_download.AsyncDownloadCompleted += new IDSearchDownload.AsyncDownloadCompletedEventHandler(id_search_download_AsyncDownloadCompleted);
                _id_search_download.Failure += new DownloadBase.FailureEventHandler(id_search_download_Failure);
            }
            else
            {
                _id_search_download.AsyncDownloadCompleted -= new IDSearchDownload.AsyncDownloadCompletedEventHandler(id_search_download_AsyncDownloadCompleted);
                _id_search_download.Failure -= new DownloadBase.FailureEventHandler(id_search_download_Failure);
            }
        }

        /// <summary>
        /// One search object for the provider's whole life; ProcessLookupRequest sets its server
        /// before each download.
        /// </summary>
        private IDSearchDownload _id_search_download = new YahooFinanceManaged.API.IDSearchDownload();

        /// <summary>
        /// Any lookup failure is reported with one fixed message; the details in the event
        /// arguments are not passed on.
        /// </summary>
        private void id_search_download_Failure(DownloadBase sender, DownloadFailureEventArgs ea)
        {
            this.OnError("Yahoo symbol lookup error");
        }

        /// <summary>
        /// Keeps only results whose security type matches the requested instrument type, and
        /// creates a description with the result ID as its first two arguments and an undefined
        /// exchange. For example, a Stock request keeps Stock and StockIndex results but drops Bond
        /// results. Completion is reported after every result is handled; if an exception occurs,
        /// an error is reported instead and completion is not.
        /// </summary>
        private void id_search_download_AsyncDownloadCompleted(DownloadBase sender, IDSearchDownloadCompletedEventArgs ea)
        {
            try
            {
                InstrumentType instr_type = InstrumentLookupRequest.InstrumentType;

                foreach (IDSearchResult result in ea.Results)
                {
                    InstrumentDescription desc = null;

                    switch (result.Type)
                    {
                        case FinancialSecurityType.Bond:
                            if (instr_type == InstrumentType.Bond)
                            {
                                string exch = Exchange.UndefinedStringName;
                                desc = InstrumentDescription.CreateBond(result.ID, result.ID, exch);
                            }
                            break;

                        case FinancialSecurityType.MutualFund:
                        // Both fund kinds match either a mutual fund or a money market fund
                        // request, and the description takes the requested kind.
                        case FinancialSecurityType.MoneyMarketFund:
                            if (instr_type == InstrumentType.MutualFund)
                            {
                                string exch = Exchange.UndefinedStringName;
                                desc = InstrumentDescription.CreateMutualFund(result.ID, result.ID, exch);
                            }
                            else if (instr_type == InstrumentType.MoneyMarketFund)
                            {
                                string exch = Exchange.UndefinedStringName;
                                desc = InstrumentDescription.CreateMoneyMarketFund(result.ID, result.ID, exch);
                            }
                            break;

                        case FinancialSecurityType.CommodityFutures:
                            // Any instrument type that InstrumentTypeHelper counts as futures
                            // accepts commodity futures results.
                            if (InstrumentTypeHelper.IsFutures(instr_type) == true)
                            {
                                string exch = Exchange.UndefinedStringName;
                                desc = InstrumentDescription.CreateFutures(result.ID, result.ID, exch);
                            }
                            break;

                        case FinancialSecurityType.Index:
                            if (instr_type == InstrumentType.Index)
                            {
                                string exch = Exchange.UndefinedStringName;
                                desc = InstrumentDescription.CreateIndex(result.ID, result.ID, exch);
                            }
                            break;

                        // Stock-index results are described as stocks and match only a Stock
                        // request, never an Index request.
                        case FinancialSecurityType.StockIndex:
                        case FinancialSecurityType.Stock:
                            if (instr_type == InstrumentType.Stock)
                            {
                                string exch = Exchange.UndefinedStringName;
                                desc = InstrumentDescription.CreateStock(result.ID, result.ID, exch);
                            }
                            break;
                    }

                    if (desc != null)
                    {
                        // The result's name becomes the description text before the description is
                        // passed on.
                        desc.Description = result.Name;
                        this.OnInstrumentLookupResult(desc);
                    }
                }

                OnInstrumentLookupComplete();
            }
            catch
            {
                OnError("Can't process Yahoo lookup results");
            }
        }

        protected override void ShutdownLookupData()
        //==========================================
        {
            base.ShutdownLookupData();
            // Cancels every outstanding search after the base shutdown, so completion handlers
            // stop bringing in results.
            _id_search_download.CancelAsyncAll();
        }

        protected override void ProcessLookupRequest()
        //============================================
        {
            base.ProcessLookupRequest();
            // The server is set from QuotesServer on every request, so a changed setting applies
            // to the next lookup; the search text is the request's SymbolOrRoot.
            _id_search_download.Server = _global_properties.QuotesServer;
            _id_search_download.DownloadAsync(InstrumentLookupRequest.SymbolOrRoot, null);
        }
    }
}
