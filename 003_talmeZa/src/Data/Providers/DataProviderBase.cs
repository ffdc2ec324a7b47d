/*
 * Implements an abstract data provider that runs one worker thread per instance. The thread
 * connects, serves a single pending request (instrument lookup, historical bars, real-time bars or
 * real-time quotes) and, when it holds the thread, blocks on the shutdown event. Callers store a
 * request through one of the Request methods and set the instrument, then call Start, which
 * launches RunProviderThread and polls until the thread reports it has started; Shutdown or
 * BeginShutdown set the shutdown event, unbind handlers and join the thread. Subclasses supply
 * Connect, the Process and Shutdown hooks and the abstract SetupEvents methods, and push data
 * through the protected On methods, which drop invalid or repeated values and raise the public
 * events only while no shutdown is signalled. Property persistence goes through XmlTextSerializer
 * streams, and bar caching goes through the LoadFromCache and SaveToCache events.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.IO;

using talmeZa.Instruments;
using talmeZa.Data.Collections;
using talmeZa.Trading;

using melretix;
using melretix.Serialization;
using melretix.Security.DPAPI;
using melretix.Collections.Generic;

namespace talmeZa.Data.Providers
{
    #region DataProviderBase

    /// <summary>
    /// The shutdown event is the central gate of this class: IsShutdown reads it, and nearly every
    /// On method returns silently once it is set, so no data or state events are raised from a
    /// shutdown call until the next Start resets it. IDataProviderModifier is implemented
    /// explicitly, only to let outside code set LastError.
    /// </summary>
    public abstract class DataProviderBase : IDataProvider, IDataProviderModifier
    {
        #region Static Fields

	    /// <summary>
	    /// Handed out through StaticLock and shared by every instance of every subclass; nothing in
	    /// this class locks on it itself.
	    /// </summary>
	    static object _all_data_providers_lock = new object();
	    /// <summary>
	    /// Maps each concrete provider type to one event, so all instances of the same subclass
	    /// share a connected signal; entries are created lazily by ConnectedStaticEvent under a
	    /// lock on this dictionary and are never removed here.
	    /// </summary>
	    static Dictionary<Type, ManualResetEvent> _ConnectedStaticEvents = new Dictionary<Type, ManualResetEvent>();
        /// <summary>
        /// Per-type counterpart for the connection-closed signal, filled lazily by
        /// ConnectionClosedStaticEvent under a lock on this dictionary.
        /// </summary>
        static Dictionary<Type, ManualResetEvent> _ConnectionClosedStaticEvents = new Dictionary<Type, ManualResetEvent>();

        #endregion

        #region Fields

        /// <summary>
        /// Created by StartDataProviderInNewThread and swapped to null atomically by
        /// KillDataProviderThread; null means the instance currently owns no worker thread.
        /// </summary>
        Thread _data_provider_thread = null;
        /// <summary>
        /// Read and written only through LastError with Interlocked; RunProviderThread clears it at
        /// the start of every run and OnConnection clears it on each successful connect.
        /// </summary>
        string _last_error_message;

        /// <summary>
        /// Changed only by SetRealTime and read through RealTime, both under lock(this).
        /// </summary>
        bool _real_time;
        Instrument _current_instrument;

        /// <summary>
        /// Set together with the instrument by SetInstrument and exposed to subclasses through
        /// Symbol.
        /// </summary>
        string _symbol;

        Form _app_main_form = null;


        /// <summary>
        /// Bounds used by the CheckValue overloads; all comparisons against them are strict, so the
        /// bound values themselves are rejected.
        /// </summary>
        double double_max_value = double.MaxValue;
        double double_min_value = double.MinValue;

        /// <summary>
        /// The long and int bounds sit 1000 inside the type limits, so CheckValue(long) accepts at
        /// most long.MaxValue - 1001 and rejects long.MaxValue - 1000; the int bounds work the same
        /// way.
        /// </summary>
        long long_max_value = long.MaxValue - 1000;
        long long_min_value = long.MinValue + 1000;

        int int_max_value = int.MaxValue - 1000;
        int int_min_value = int.MinValue + 1000;

        /// <summary>
        /// Holds 1 while RunProviderThread is inside its main body and 0 otherwise; written with
        /// Interlocked.Exchange and polled by StartDataProviderInNewThread as a second way to
        /// detect that the thread started.
        /// </summary>
        int _provider_running;
        /// <summary>
        /// Copied by Start from the broker's or real-time provider's singleton flag; together with
        /// IsSingleton it decides HoldThread. Historical and lookup starts leave it as it was.
        /// </summary>
        bool IsSingletonDataProvider;

        /// <summary>
        /// Updated by SetHistoricalBars and cleared on every Shutdown; RunProviderThread reports
        /// "No bars returned" when this is still null after a historical request.
        /// </summary>
        Bar _last_historical_bar;
        bool _historical_data_loaded;

        /// <summary>
        /// Pending requests, each written with SafeWrite and read with SafeRead; which of them are
        /// non-null decides the handlers bound, the Process hook run and the Shutdown hook called.
        /// </summary>
        BarRequest _historical_bar_request;
        BarRequest _real_time_bar_request;
        RealTimeQuotesRequest _real_time_quotes_request;
        InstrumentLookupRequest _instrument_lookup_request;
        BrokerageRequest _brokerage_request;

        /// <summary>
        /// Per-instance caches of the shared per-type events; Dispose sets them to null, after
        /// which the getters look them up in the static dictionaries again.
        /// </summary>
        ManualResetEvent _ConnectedStaticEvent;
        ManualResetEvent _ConnectionClosedStaticEvent;

        /// <summary>
        /// _events_bound makes UnbindFromDataProviderEvents a no-op unless a bind happened;
        /// _historical_events_bound remembers whether historical handlers were attached at bind
        /// time.
        /// </summary>
        bool _events_bound;
        bool _historical_events_bound;

        /// <summary>
        /// _data_provider_base_lock guards the historical-load state and MinimumDelay;
        /// _data_provider_lock is exposed as Lock and guards the shutdown-start check and the
        /// connection state.
        /// </summary>
        object _data_provider_base_lock = new object();
        object _data_provider_lock = new object();

        /// <summary>
        /// The started and stopped events are set by the worker thread on entry and in its
        /// outermost finally; StartDataProviderInNewThread resets both, together with the shutdown
        /// event, before each start.
        /// </summary>
        ManualResetEvent _provider_started_event = new ManualResetEvent(false);
        ManualResetEvent _provider_stopped_event = new ManualResetEvent(false);
        ManualResetEvent _ShutdownEvent = new ManualResetEvent(false);

        /// <summary>
        /// Defaults to true; RequestRealTimeBarData, RequestRealTimeQuotes and
        /// CreateBrokerageRequest overwrite it, and Start reads it to compute IsSingleton.
        /// </summary>
        bool _hold_thread = true;

        /// <summary>
        /// Instance signals for subclasses: Run resets all three before connecting, OnConnection
        /// sets ConnectedEvent, and OnConnectionError resets it and sets the other two.
        /// </summary>
        protected ManualResetEvent ErrorEvent = new ManualResetEvent(false);
        protected ManualResetEvent ConnectedEvent = new ManualResetEvent(false);
        protected ManualResetEvent ConnectionClosedEvent = new ManualResetEvent(false);

        /// <summary>
        /// Convenience copy of CultureInfo.InvariantCulture for subclasses that parse or format
        /// provider data.
        /// </summary>
        protected CultureInfo InvariantCulture = CultureInfo.InvariantCulture;

        #endregion

        #region Events

        /// <summary>
        /// Contains incoming trades that are received through Data Provider's channel.
        /// </summary>
        public event NewTradeEventHandler NewTrade;

        /// <summary>
        /// Contains incoming quotes that are received through Data Provider's channel.
        /// </summary>
        public event NewQuoteEventHandler NewQuote;

        /// <summary>
        /// Contains incoming update - last bar updates which are received through Data Provider's channel.
        /// </summary>
        public event UpdateBarHandler UpdateLastBar;

        /// <summary>
        /// Contains incoming stamps - time of data provider server. Stamps are received through Data Provider's channel.
        /// </summary>
        public event NewServerTimeStampHandler NewServerTimeStamp;

        /// <summary>
        /// Contains messages which are received through Data Provider's channel.
        /// </summary>
        public event MessageEventHandler Message;

        /// <summary>
        /// Contains events of connection state, that are received through Data Provider's channel.
        /// </summary>
        public event ConnectionErrorEventHandler ConnectionError;

        /// <summary>
        /// Contains errors of instument's data data provider, that are thrown through Data Provider's channel.
        /// </summary>
        public event ErrorEventHandler Error;

        /// <summary>
        /// ConnectionStateChanged is raised by SetConnectionState only on a real change;
        /// PropertyChanged is raised by OnPropertyChanged, including on every SetConnectionState
        /// call made before shutdown.
        /// </summary>
        public event ConnectionStateEventHandler ConnectionStateChanged;
        public event EventHandler UpdateHistoricalBars;
        public event EventHandler PropertyChanged;



        #endregion

        #region Constructor

        public DataProviderBase()
        {
        }

        #endregion

        #region Destructor

        /// <summary>
        /// Dispose does not look at its flag, so finalization runs the same shutdown path as an
        /// explicit Dispose when the instance has not been shut down.
        /// </summary>
        ~DataProviderBase()
		{
			Dispose(false);
		}

        #endregion


        #region Scopes

        /// <summary>
        /// Locked by both BeginShutdown overloads and by SetConnectionState; subclasses and callers
        /// can use it to serialize work with those.
        /// </summary>
        public object Lock
        {
            get { return this._data_provider_lock; }
        }

        /// <summary>
        /// Returns the lock object shared by all provider instances of every type.
        /// </summary>
        public object StaticLock
        {
            get { return _all_data_providers_lock; }
        }

        #endregion

        #region Scope of Generals

        /// <summary>
        /// Free-form value for callers; nothing in this class reads it.
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// Read by OnNewServerTimeStamp for time-zone conversion and by CreateBarRequest;
        /// RunProviderThread refuses to run without it unless a lookup or qualifying brokerage
        /// request exists.
        /// </summary>
        public Instrument CurrentInstrument
        {
            get { return this._current_instrument; }
        }

        /// <summary>
        /// Symbol of current instrument which is specific for current Data Provider.
        /// </summary>
        protected string Symbol
        {
            get { return this._symbol; }
        }

        #endregion

        #region Scope of Threading

        /// <summary>
        /// Used only by ActivateApplicationMainForm; may stay null, in which case activation is
        /// skipped.
        /// </summary>
        public Form AppMainForm
        {
            get { return _app_main_form; }
            set { _app_main_form = value; }
        }

        /// <summary>
        /// Accepts finite values strictly between the double bounds, so 1.5 passes while NaN,
        /// either infinity, and exactly double.MaxValue or double.MinValue fail.
        /// </summary>
        protected internal bool CheckValue(double value)
        {
            // Warning: sourse code hangs when NaN comes
            return !double.IsNaN(value) && !double.IsNegativeInfinity(value) && !double.IsPositiveInfinity(value) && value > double_min_value && value < double_max_value;
        }

        /// <summary>
        /// Strict check against the narrowed long bounds set in the fields above.
        /// </summary>
        protected internal bool CheckValue(long value)
        {
            return value > long_min_value && value < long_max_value;
        }

        /// <summary>
        /// Example: int.MaxValue - 500 fails and 0 passes, because the bound is int.MaxValue - 1000
        /// and the comparison is strict.
        /// </summary>
        protected internal bool CheckValue(int value)
        {
            return value > int_min_value && value < int_max_value;
        }

        /// <summary>
        /// Prices get only the generic finite-range test; zero and negative prices pass.
        /// </summary>
        protected internal bool CheckPrice(double price)
        {
            return this.CheckValue(price);
        }

        /// <summary>
        /// Sizes must also be non-negative: 0 passes, -1 fails. OnNewQuote clamps negative sizes to
        /// 0 before calling this, while OnNewTrade does not.
        /// </summary>
        protected internal bool CheckSize(long size)
        {
            return size >= 0 && this.CheckValue(size);
        }
        #endregion

        #region Scope of Starting and Stopping


        /// <summary>
        /// Sets instrument for Data Provider with a Data Provider specific symbol name.
        /// </summary>
        /// <param name="instrument">Instrument (from DataProvider's SubscribedInstruments collection)</param>
        /// <param name="dataProviderSpecificSymbolName">Instrument's symbol(as displayed at Data Provider's network), if null then should use instrument's RealSymbol</param>
        public virtual void SetInstrument(Instrument instrument, string dataProviderSpecificSymbolName)
        {
            // The base only stores both values; the symbol is kept as given, even when null. Call
            // this before any Request method, because CreateBarRequest copies the current
            // instrument into the new request.
            this._current_instrument = instrument;
            this._symbol = dataProviderSpecificSymbolName;
        }

        

        /// <summary>
        /// Blocking shutdown; passes true for resetConnectionState.
        /// </summary>
        public virtual Boolean Shutdown()
        {
            return Shutdown(true);
        }

        /// <summary>
        /// Starts data provider shutting down without blocking current thread.
        /// </summary>
        public void BeginShutdown()
        {
            // Shuts down without disconnecting; see BeginShutdownAndDisconnect.
            this.BeginShutdownAndDisconnect(false);
        }

        /// <summary>
        /// Starts data provider shutting down and disconnect async.
        /// </summary>
        /// <param name="disconnect">disconnect or not</param>
        public void BeginShutdownAndDisconnect(bool disconnect)
        {
            // Setting the shutdown event under Lock before spawning the thread makes IsShutdown
            // true immediately, so On events stop at once. It also means only the first caller
            // spawns a shutdown thread; later calls see the event already set and return.
            lock (Lock)
            {
                if (false == this.IsShutdown)
                    ShutdownEvent.Set();
                else
                    return;
            }


            // Runs Shutdown, which joins the worker thread, and then Disconnect only when
            // requested, so Disconnect always follows the thread's exit.
            ThreadStart thread_routine = delegate()
            {
                this.Shutdown();
                if (disconnect)
                    this.Disconnect();
            };
            
            // A background thread, so a pending shutdown does not keep the process alive; it runs
            // with an en-us culture.
            new Thread(thread_routine)
            {
                CurrentCulture = CultureInfo.CreateSpecificCulture("en-us"),
                CurrentUICulture = CultureInfo.CreateSpecificCulture("en-us"),
                IsBackground = true,
                Name = "ShutdownDataProvider: Hash=" + this.GetHashCode()
            }.Start();
        }

        /// <summary>
        /// Same first-caller-only check as BeginShutdownAndDisconnect, but it forwards
        /// resetConnectionState, never disconnects, and leaves the thread's culture unset.
        /// </summary>
        public void BeginShutdown(Boolean resetConnectionState)
        {
            lock (Lock)
            {
                if (false == this.IsShutdown)
                    ShutdownEvent.Set();
                else
                    return;
            }

            ThreadStart thread_routine = delegate()
            {
                Shutdown(resetConnectionState);
            };

            new Thread(thread_routine)
            {
                IsBackground = true,
                Name = "ShutdownDataProvider: Hash=" + this.GetHashCode()
            }.Start();
        }

        /// <summary>
        /// Shutting down the data provider.
        /// </summary>
        /// <returns>False if error occured</returns>
        public virtual Boolean Shutdown(Boolean resetConnectionState)
        {
            // Only the first pending request, in the order real-time bars, real-time quotes,
            // historical, lookup, gets its Shutdown hook called; for example, with both a
            // real-time bar and a quotes request stored, only ShutdownRealTimeBarData runs.
            if (this.RealTimeBarRequest != null)
                this.ShutdownRealTimeBarData();

            else if (this.RealTimeQuotesRequest != null)
                this.ShutdownRealTimeQuotesData();

            else if (this.HistoricalBarRequest != null)
                this.ShutdownHistoricalData();

            else if (this.InstrumentLookupRequest != null)
                this.ShutdownLookupData();

            
                                    
            // Reads the thread field atomically. When no worker thread is owned,
            // KillDataProviderThread below will do nothing, so the shutdown event is set here
            // directly and the stopped event reset.
            if (Interlocked.CompareExchange(ref _data_provider_thread, null, null) == null)
            {
                lock (this)
                {
                    try
                    {
                        // in history loading on shutdown this code is neccessary
                        _provider_stopped_event.Reset();

                        // signal data provider thread to exit
                        this.ShutdownEvent.Set();
                    }
                    catch
                    {
                    }
                }
            }

            // The finally block runs on every path out of this method, so its cleanup always
            // follows the Shutdown hooks above.
            try
            {
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                // Clearing the load state means a later real-time bar run waits again in
                // WaitForHistoricalDataToLoad until SetHistoricalBars reports a complete load.
                lock (this._data_provider_base_lock)
                {
                    this._historical_data_loaded = false;
                    this._last_historical_bar = null;
                }

                // Runs before the thread is joined, so subclass handlers are detached while the
                // worker may still be finishing Run.
                this.UnbindFromDataProviderEvents();

                OnTrace("Shutted down");

                // Blocks until the worker thread has exited; the shutdown event is set inside it
                // first, which wakes a holding Run.
                KillDataProviderThread();
                
            }
        }

        /// <summary>
        /// Polls the event with a zero timeout. It returns true from the first shutdown call until
        /// StartDataProviderInNewThread resets the event.
        /// </summary>
        public bool IsShutdown
        {
            get { return ShutdownEvent.WaitOne(0, false); }
        }

        /// <summary>
        /// Passed as both version arguments of every XmlTextSerializer created below; subclasses
        /// override it to change the version written and accepted.
        /// </summary>
        protected virtual int PropertiesFormatVersion
        {
            get { return 1; }
        }

        /// <summary>
        /// Save Data Provider's Private Properties into a [stream].
        /// </summary>
        /// <param name="stream"></param>
        public bool SavePrivateProperties(Stream stream)
        {
            // Create a new serializer.
            // Note: name param is the root node. Ideally you would want this
            //		 to be your application's (or group of application's)
            //		 name.
            //
            XmlTextSerializer serializer = new XmlTextSerializer(stream,
                                                                 "NeedForTrade",
                                                                 "NeedForTrade Platform",
                                                                 "Data Provider Private Properties",
                                                                 PropertiesFormatVersion,
                                                                 PropertiesFormatVersion,
                                                                 true);

            // Save passes true and Load passes false as the last serializer argument while both
            // call the same SerializePrivateProperties, so an override must handle both directions
            // through the serializer it receives. Any exception it throws turns into a false
            // result, and the serializer is closed either way.
            try
            {
                SerializePrivateProperties(serializer);
            }
            catch
            {
                return false;
            }
            finally
            {
                // Cleanup after yourself.
                //
                serializer.Close();
            }

            return true;
        }

        /// <summary>
        /// Load Data Provider's Private Properties from a [stream].
        /// </summary>
        /// <param name="stream"></param>
        public bool LoadPrivateProperties(Stream stream)
        {
            // Create a new serializer.
            // Note: name param is the root node. Ideally you would want this
            //		 to be your application's (or group of application's)
            //		 name.
            //
            XmlTextSerializer serializer = new XmlTextSerializer(stream,
                                                                 "NeedForTrade",
                                                                 "NeedForTrade Platform",
                                                                 "Data Provider Private Properties",
                                                                 PropertiesFormatVersion,
                                                                 PropertiesFormatVersion,
                                                                 false);

            // Same flow as SavePrivateProperties, with the serializer opened for reading.
            try
            {
                SerializePrivateProperties(serializer);
            }
            catch
            {
                return false;
            }
            finally
            {
                // Cleanup after yourself.
                //
                serializer.Close();
            }

            return true;
        }

        /// <summary>
        /// Empty in the base, so saving and loading succeed with no content until a subclass
        /// overrides it.
        /// </summary>
        protected virtual void SerializePrivateProperties(Serializer serializer)
        {
        }

        /// <summary>
        /// Save Data Provider's Global Properties into a [stream].
        /// </summary>
        /// <param name="stream"></param>
        public bool SaveGlobalProperties(Stream stream)
        {
            // Create a new serializer.
            // Note: name param is the root node. Ideally you would want this
            //		 to be your application's (or group of application's)
            //		 name
            //
            XmlTextSerializer serializer = new XmlTextSerializer(stream,
                                                                 "NeedForTrade",
                                                                 "NeedForTrade Platform",
                                                                 "Data Provider Global Properties",
                                                                 PropertiesFormatVersion,
                                                                 PropertiesFormatVersion,
                                                                 true);

            // Same pattern as the private properties, with its own section name and
            // SerializeGlobalProperties.
            try
            {
                SerializeGlobalProperties(serializer);
            }
            catch
            {
                return false;
            }
            finally
            {
                // Cleanup after yourself.
                //
                serializer.Close();
            }

            return true;
        }

        /// <summary>
        /// Load Data Provider's Global Properties from a [stream].
        /// </summary>
        /// <param name="stream"></param>
        public bool LoadGlobalProperties(Stream stream)
        {
            // Create a new serializer.
            // Note: name param is the root node. Ideally you would want this
            //		 to be your application's (or group of application's)
            //		 name
            //
            XmlTextSerializer serializer = new XmlTextSerializer(stream,
                                                                 "NeedForTrade",
                                                                 "NeedForTrade Platform",
                                                                 "Data Provider Global Properties",
                                                                 PropertiesFormatVersion,
                                                                 PropertiesFormatVersion,
                                                                 false);

            // Reads through the same override that SaveGlobalProperties uses for writing.
            try
            {
                SerializeGlobalProperties(serializer);
            }
            catch
            {
                return false;
            }
            finally
            {
                // Cleanup after yourself.
                //
                serializer.Close();
            }

            return true;
        }

        /// <summary>
        /// Empty in the base; subclasses read or write their global settings here.
        /// </summary>
        protected virtual void SerializeGlobalProperties(Serializer serializer)
        {
        }

        /// <summary>
        /// Always produces the Rijndael form, while DecryptData also accepts the DPAPI form.
        /// </summary>
        protected string EncryptData(string data)
        {
            return RijndaelEncryption.Encrypt(data);
        }

        protected string DecryptData(string encryptedData)
        {
            // A null encryptedData throws NullReferenceException at StartsWith.
            String entropy = "YOUR_DPAPI_ENTROPY";

            // DPAPI-protected data starts with AQAAA
            if (encryptedData.StartsWith("AQAAA"))
            {
                // The DPAPI description output is discarded; only the plaintext is returned.
                string description;
                return DPAPI.Decrypt(encryptedData, entropy, out description);
            }
            else
            {
                return RijndaelEncryption.Decrypt(encryptedData);
            }
        }
        #endregion

        #region Public Data Provider Instance Members

        /// <summary>
        /// Reads the DataProviderAttribute from the concrete type on every call, with inherit set
        /// to false, so the attribute must sit on the subclass itself; without it this throws.
        /// OnTrace reads Name, so tracing also throws for such a class.
        /// </summary>
        public string Name
	    {
		    get
		    {
			    object[] attrs = this.GetType().GetCustomAttributes(typeof(DataProviderAttribute), false);
			    if (attrs == null || attrs.Length == 0)
				    throw new ApplicationException("Can't create Data Provider, that has no DataProviderAttribute: " + this.GetType().ToString());

			    DataProviderAttribute dpa = (DataProviderAttribute)(attrs[0]);
			    return dpa.Name;
		    }
	    }
		
	    /// <summary>
	    /// Same lookup as Name, returning the attribute's Guid.
	    /// </summary>
	    public Guid Guid
	    {
		    get
		    {
			    object[] attrs = this.GetType().GetCustomAttributes(typeof(DataProviderAttribute), false);
			    if (attrs == null || attrs.Length == 0)
				    throw new ApplicationException("Can't create Data Provider, that has no DataProviderAttribute: " + this.GetType().ToString());

			    DataProviderAttribute dpa = (DataProviderAttribute)(attrs[0]);
			    return dpa.Guid;
		    }
	    }

        #endregion

        #region Outgoing Events

        #region Data Provider Events (without parameters)

        /// <summary>
        /// Clears the last error and moves the state to Connected before setting the connected
        /// events, so a thread woken by those events already sees the new state.
        /// </summary>
        protected virtual void OnConnection()
        {
            this.LastError = null;

            SetConnectionState(ConnectionState.Connected);
            OnMessage("Waiting for data");
            OnTrace("Connected");
            ConnectedStaticEvent.Set();
            ConnectedEvent.Set();
        }

        /// <summary>
        /// Public entry so outside code can mark the connection as rejected.
        /// </summary>
        public void SetConnectionRejected()
        {
            OnConnectionRejected();
        }

        /// <summary>
        /// Unlike OnConnectionError, this changes only the state: no events are signalled,
        /// LastError is kept and ConnectionError is not raised.
        /// </summary>
        protected void OnConnectionRejected()
        {
            SetConnectionState(ConnectionState.Rejected);
            OnTrace("Connection rejected");
        }

        /// <summary>
        /// Chains to the fuller overloads with the description "Connection rejected" and
        /// canReconnect true; each overload is skipped after shutdown.
        /// </summary>
        protected virtual void OnConnectionError()
        {
            if (false == this.IsShutdown)
                OnConnectionError("Connection rejected");
        }

        /// <summary>
        /// Defaults canReconnect to true.
        /// </summary>
        protected virtual void OnConnectionError(string connectionErrorDescription)
        {
            if (false == this.IsShutdown)
                OnConnectionError(connectionErrorDescription, true);
        }

        /// <summary>
        /// Order matters: the error and reconnect flag are stored first, then connected signals are
        /// reset and closed signals set, then ErrorEvent, the Rejected state and finally
        /// ConnectionError, so handlers see a consistent state.
        /// </summary>
        protected virtual void OnConnectionError(string connectionErrorDescription, bool canReconnect)
        {
            if (false == this.IsShutdown)
            {
                OnTrace("Connection error - " + connectionErrorDescription);
                this.LastError = connectionErrorDescription;
                this.CanReconnectAfterLastConnectionError = canReconnect;

                ConnectedStaticEvent.Reset();
                ConnectedEvent.Reset();

                ConnectionClosedStaticEvent.Set();
                ConnectionClosedEvent.Set();

                ErrorEvent.Set();

                SetConnectionState(ConnectionState.Rejected);

                // Raised last, after every signal and the state have been updated.
                if (this.ConnectionError != null)
                    this.ConnectionError(this, new ConnectionErrorEventArgs(connectionErrorDescription, canReconnect));
            }
        }

        /// <summary>
        /// Non-forcing form, used by Run's finally and by KillDataProviderThread.
        /// </summary>
        protected virtual void OnDisconnection()
        {
            OnDisconnection(false);
        }

        /// <summary>
        /// Moves to Disconnected only from Connected unless forced. For example, after
        /// OnConnectionError sets Rejected, Run's finally calls OnDisconnection() and the state
        /// stays Rejected.
        /// </summary>
        protected virtual void OnDisconnection(bool forceDiconnectionState)
        {
            if (forceDiconnectionState || this.ConnectionState == ConnectionState.Connected)
                SetConnectionState(ConnectionState.Disconnected);
            OnTrace("Disconnected");
        }

        /// <summary>
        /// Records LastError and signals ErrorEvent before raising Error, whose args carry whether
        /// data can still be updated; nothing happens once shutdown has started.
        /// </summary>
        private void OnError(string errorDescription, bool dataCanBeUpdated)
        {
            if (false == this.IsShutdown)
            {
                OnTrace("Error - " + errorDescription);
                this.LastError = errorDescription;

                if (!ErrorEvent.WaitOne(0, false))
                    ErrorEvent.Set();

                ErrorEventArgs error_args = new ErrorEventArgs(errorDescription);
                error_args.CanUpdateData = dataCanBeUpdated;

                if (this.Error != null)
                    this.Error(this, error_args);
            }
        }

        /// <summary>
        /// Errors raised through this overload always report that data cannot be updated.
        /// </summary>
        protected virtual void OnError(string errorDescription)
        {
            OnError(errorDescription, false);
        }

        /// <summary>
        /// Silently dropped after shutdown or when nobody listens.
        /// </summary>
        protected virtual void OnMessage(string message)
        {
            if (false == this.IsShutdown && this.Message != null)
                this.Message(this, new MessageEventArgs(message));
        }

        #endregion

        #region Data Provider Events (with parameters)

        /// <summary>
        /// Reads under lock(this), the same lock SetRealTime uses.
        /// </summary>
        public bool RealTime
        {
            get
            {
                lock (this)
                {
                    return _real_time;
                }
            }
        }

        /// <summary>
        /// Changes the flag only for IRealTimeBarDataProvider implementers; for other providers the
        /// call has no effect.
        /// </summary>
        public void SetRealTime(bool realTime)
        {
            lock (this)
            {
                if (this is IRealTimeBarDataProvider && realTime != _real_time)
                {
                    _real_time = realTime;
                }

            }
        }

        /// <summary>
        /// Invalid price, negative size or out-of-window time drops the trade silently. No
        /// duplicate filtering is done here, and one Trade feeds both NewTrade and a Quote built
        /// from it for NewQuote.
        /// </summary>
        protected void OnNewTrade(System.DateTime universalTime, double price, long size)
        {
            if (false == this.IsShutdown && this.CheckPrice(price) && this.CheckSize(size) && CheckTime(universalTime))
            {   
                Trade trade = new Trade(universalTime, price, size);

                if (this.NewTrade != null)
                    this.NewTrade(this, new TradeEventArgs(trade));

                if (this.NewQuote != null)
                    this.NewQuote(this, new QuoteEventArgs(new Quote(trade)));
            }
        }

        /// <summary>
        /// CheckTime accepts a timestamp only strictly between these two bounds; a value equal to
        /// either bound is dropped.
        /// </summary>
        DateTime _date_time_min = new DateTime(1900, 1, 1);
        DateTime _date_time_max = new DateTime(2200, 1, 1);

        bool CheckTime(DateTime universalTime)
        {
            return (universalTime > _date_time_min && universalTime < _date_time_max);
        }

        /// <summary>
        /// Negative sizes are clamped to 0 before validation, so they pass CheckSize. Only Bid and
        /// Ask are de-duplicated: bid 100.5 x 10 twice drops the second, while a later bid of 100.5
        /// x 11 passes and becomes the new reference. Trade-type quotes also raise NewTrade.
        /// </summary>
        protected void OnNewQuote(QuoteType quoteType, System.DateTime universalTime, double price, long size)
        {
            if (false == this.IsShutdown)
            {
                if (size < 0) size = 0;
                if (this.CheckPrice(price) && this.CheckSize(size) && CheckTime(universalTime))
                {
                    bool is_duplicate = false;

                    is_duplicate = is_duplicate_quote(quoteType, price, size);

                    if (!is_duplicate)
                    {
                        Quote quote  = new Quote(quoteType, universalTime, price, size);
                        if (quote.Type == QuoteType.Trade && this.NewTrade != null)
                            this.NewTrade(this, new TradeEventArgs(new Trade(quote.UniversalTime, quote.Price, quote.Size)));

                        if (this.NewQuote != null)
                            this.NewQuote(this, new QuoteEventArgs(quote));
                    }
                }
            }
        }


        /// <summary>
        /// For single-value quotes, Open, Close, High and Low are de-duplicated against their own
        /// last value; other types always pass. This overload never raises NewTrade.
        /// </summary>
        protected void OnNewQuote(QuoteType quoteType, System.DateTime universalTime, double value)
        {
            if (false == this.IsShutdown)
            {
                if (this.CheckValue(value ) && this.CheckTime(universalTime))
                {
                bool is_duplicate = false;

                // The check also records the value, so it must run only once per incoming quote.
                is_duplicate = is_duplicate_quote(quoteType, value);

                if (!is_duplicate)
                {
                    Quote quote = new Quote(quoteType, universalTime, value);
                    if (this.NewQuote != null)
                        this.NewQuote(this, new QuoteEventArgs(quote));
                }
            }
        }
        }

        /// <summary>
        /// Long-valued quotes: only TotalVolume is de-duplicated, and Trade-type quotes also raise
        /// NewTrade using the price and size the Quote exposes.
        /// </summary>
        protected void OnNewQuote(QuoteType quoteType, System.DateTime universalTime, long value)
        {
            if (false == this.IsShutdown)
            {
                if (this.CheckValue(value) && this.CheckTime(universalTime))
                {
                    bool is_duplicate = false;

                    is_duplicate = is_duplicate_quote(quoteType, value);

                    if (!is_duplicate)
                    {
                        Quote quote = new Quote(quoteType, universalTime, value);

                        if (quote.Type == QuoteType.Trade && (this.NewTrade != null))
                            this.NewTrade(this, new TradeEventArgs(new Trade(quote.UniversalTime, quote.Price, quote.Size)));

                        if (this.NewQuote != null)
                            this.NewQuote(this, new QuoteEventArgs(quote));
                    }
                }
            }
        }

        /// <summary>
        /// The bid and ask references start at 0 rather than null, so HasValue is already true: a
        /// first Bid of price 0 and size 0 counts as a duplicate. The other references start null,
        /// so their first value always passes. Nothing in this class resets any of them, so they
        /// carry over across Shutdown and Start.
        /// </summary>
        double? _previous_ask = 0;

        long? _previous_ask_size = 0;

        double? _previous_bid = 0;

        long? _previous_bid_size = 0;

        double? _previous_Open = null;

        double? _previous_Close = null;

        double? _previous_DailyHigh = null;

        double? _previous_DailyLow = null;

        double? _previous_DailyOpen = null;

        /// <summary>
        /// Compares with == against the last recorded pair and records the new pair only when it
        /// differs; any type other than Bid or Ask returns false and records nothing.
        /// </summary>
        bool is_duplicate_quote(QuoteType quoteType, double price, long size)
        {
            bool is_duplicate = false;

            switch (quoteType)
            {
                case (QuoteType.Bid):

                    // Both price and size must match; a changed size alone makes the quote new.
                    is_duplicate = (this._previous_bid.HasValue && this._previous_bid_size.HasValue && price == this._previous_bid && size == this._previous_bid_size);
                    if (!is_duplicate)
                    {
                        this._previous_bid = price;
                        this._previous_bid_size = size;
                    }
                    break;

                case (QuoteType.Ask):

                    is_duplicate = (this._previous_ask.HasValue && this._previous_ask_size.HasValue && price == this._previous_ask && size == this._previous_ask_size);

                    if (!is_duplicate)
                    {
                        this._previous_ask = price;
                        this._previous_ask_size = size;
                    }
                    break;
            }

            return is_duplicate;
        }

        /// <summary>
        /// Each of the four types keeps its own reference, so an Open of 5 followed by a Close of 5
        /// are both passed.
        /// </summary>
        bool is_duplicate_quote(QuoteType quoteType, double value)
        {
            bool is_duplicate = false;

            switch (quoteType)
            {
                case (QuoteType.Open):

                    is_duplicate = (this._previous_Open.HasValue && value == this._previous_Open);
                    if (!is_duplicate)
                        this._previous_Open = value;
                    break;

                case (QuoteType.Close):

                    is_duplicate = (this._previous_Close.HasValue && value == this._previous_Close);
                    if (!is_duplicate)
                        this._previous_Close = value;
                    break;

                // The High and Low cases store into the _previous_DailyHigh and _previous_DailyLow
                // fields.
                case (QuoteType.High):

                    is_duplicate = (this._previous_DailyHigh.HasValue && value == this._previous_DailyHigh);
                    if (!is_duplicate)
                    {
                        this._previous_DailyHigh = value;
                    }
                    break;

                case (QuoteType.Low):
                    is_duplicate = (this._previous_DailyLow.HasValue && value == this._previous_DailyLow);
                    if (!is_duplicate)
                    {
                        this._previous_DailyLow = value;
                    }
                    break;
            }

            return is_duplicate;
        }

        /// <summary>
        /// Only TotalVolume is tracked, and its value is kept in _previous_DailyOpen, widened from
        /// long to double for storage and comparison.
        /// </summary>
        bool is_duplicate_quote(QuoteType quoteType, long value)
        {
            bool is_duplicate = false;

            switch (quoteType)
            {
                case (QuoteType.TotalVolume):
                    is_duplicate = (this._previous_DailyOpen.HasValue && value == this._previous_DailyOpen);

                    if (!is_duplicate)
                        this._previous_DailyOpen = value;
                    break;
            }

            return is_duplicate;
        }

        /// <summary>
        /// Forwards a bar update unless shut down; the bar is not validated.
        /// </summary>
        protected void OnUpdateLastBar(Bar bar)
        {
            if (false == this.IsShutdown && this.UpdateLastBar != null)
                this.UpdateLastBar(this, new UpdateBarEventArgs(bar));
        }

        /// <summary>
        /// Treats the stamp as UTC; ignoreSeconds is passed through to listeners.
        /// </summary>
        protected void OnNewServerTimeStamp(System.DateTime universalTimeStamp, bool ignoreSeconds)
        {
            OnNewServerTimeStamp(universalTimeStamp, System.DateTimeKind.Utc, ignoreSeconds);
        }
        
        protected void OnNewServerTimeStamp(System.DateTime universalTimeStamp)
        {
            OnNewServerTimeStamp(universalTimeStamp, System.DateTimeKind.Utc, false);
        }

        protected void OnNewServerTimeStamp(System.DateTime timeStamp, System.DateTimeKind dateTimeKind)
        {
            OnNewServerTimeStamp(timeStamp, dateTimeKind, false);
        }

        /// <summary>
        /// UTC stamps pass unchanged; any other kind is converted with the current instrument's
        /// time zone, so SetInstrument must have been called before non-UTC stamps arrive.
        /// </summary>
        protected void OnNewServerTimeStamp(System.DateTime timeStamp, System.DateTimeKind dateTimeKind, bool ignoreSeconds)
        {
            if (false == this.IsShutdown)
            {
                System.DateTime utc_time_stamp;

                if (dateTimeKind == System.DateTimeKind.Utc)
                    utc_time_stamp = timeStamp;
                else
                    utc_time_stamp = this.CurrentInstrument.TimeZone.ToUniversalTime(timeStamp);

                if (this.NewServerTimeStamp != null)
                    this.NewServerTimeStamp(this, new NewServerTimeStampEventArgs(utc_time_stamp, ignoreSeconds));
            }
        }

        /// <summary>
        /// Copies _provider_running into a local through Interlocked.Exchange and reports whether
        /// it equals 1.
        /// </summary>
        private bool IsRunning
        {
            get
            {
                int running = 0;
                System.Threading.Interlocked.Exchange(ref running, _provider_running);
                return (running == 1);
            }
        }

        /// <summary>
        /// Shared signal for stopping: set by shutdown paths and KillDataProviderThread, awaited by
        /// Run and polled by Start and WaitForHistoricalDataToLoad.
        /// </summary>
        public ManualResetEvent ShutdownEvent
        {
            get { return this._ShutdownEvent; }
        }

        /// <summary>
        /// Body of the worker thread. The nested handlers keep an abort or interrupt from escaping,
        /// and the outer finally guarantees the stopped signal.
        /// </summary>
        protected virtual void RunProviderThread()
        {
            try
            {
                // Provider data is parsed and formatted on this thread with the invariant culture.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

                try
                {
                    try
                    {
                        OnTrace("Provider started");
                        // Started is signalled and running set to 1 before any check, so Start
                        // returns true even if the run then fails, for example with "No instrument
                        // specified".
                        this._provider_started_event.Set();
                        Interlocked.Exchange(ref this._provider_running, 1);

                        this.LastError = null;
                        this._instrument_comments = null;

                        if (false == this.IsShutdown)
                        {
                            // A run needs an instrument, a lookup request, or a brokerage request
                            // that manages more than platform trades; otherwise the exception
                            // below is caught and reported through OnError.
                            if (this._current_instrument != null ||
                                this._instrument_lookup_request != null ||
                                (this._brokerage_request != null && !this._brokerage_request.ManageOnlyPlatformTrades))
                            {
                                try
                                {
                                    this.BindToDataProviderEvents();
                                    this.Run();
                                }
                                finally
                                {
                                    // Handlers are unbound here only when the thread is held; a
                                    // non-holding singleton run returns with handlers still
                                    // attached, and Shutdown unbinds them later.
                                    if (this.HoldThread)
                                        this.UnbindFromDataProviderEvents();
                                }
                            }
                            else
                                throw new Exception("No instrument specified");
                        }

                        // Reached only when the body finishes without an exception; the handlers
                        // below do not change the flag.
                        Interlocked.Exchange(ref this._provider_running, 0);
                    }
                    catch (ThreadAbortException)
                    {
                        OnTrace("Thread abort requested");
                        // ResetAbort cancels the pending abort, so the thread runs its finally
                        // blocks and returns normally instead of re-raising at the end of the
                        // catch.
                        Thread.ResetAbort();
                    }
                    catch (ThreadInterruptedException)
                    {
                        OnTrace("Thread interrupt requested");
                        // An interrupt that arrives while an abort is also requested clears the
                        // abort too.
                        if ((Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) == ThreadState.AbortRequested)
                            Thread.ResetAbort();
                    }
                    catch (Exception exc)
                    {
                        OnTrace("Next line is unhandled error:");
                        OnError(exc.Message);
                    }
                    finally
                    {
                        // Reports a missing result only when a historical request is still stored,
                        // no bar was ever recorded, the instance is not disposed and no error was
                        // recorded. OnNewBars clears the request, so a delivered batch prevents
                        // this, and after shutdown OnError does nothing.
                        if (this.HistoricalBarRequest != null && this.LastHistoricalBar == null && !this._disposed && this.LastError == null)
                            OnError("No bars returned");

                        OnTrace("Provider stopped");
                    }
                }
                catch (ThreadAbortException)
                {
                }
                catch (ThreadInterruptedException)
                {
                }
            }
            finally
            {
                // Set on every exit path, so Start's polling loop and other waiters learn that the
                // thread has ended.
                this._provider_stopped_event.Set();
            }
        }

        #endregion

        #endregion

        #region Scope of Historical Request

        /// <summary>
        /// Only brokerage and real-time requests change the singleton flags; for those, IsSingleton
        /// is true only when the provider reports itself singleton and the caller asked to hold the
        /// thread. A brokerage request makes the cast to IBroker mandatory, so the subclass must
        /// implement it.
        /// </summary>
        public bool Start()
        {
            if (this.BrokerageRequest != null)
            {
                IsSingletonDataProvider = ((IBroker)this).SingletonBroker;
                IsSingleton = IsSingletonDataProvider && _hold_thread;
            }
            else if (this.RealTimeQuotesRequest != null || this.RealTimeBarRequest != null)
            {

                // Example: a singleton real-time provider requested with holdThread false gives
                // IsSingletonDataProvider true, IsSingleton false, and therefore HoldThread false.
                IsSingletonDataProvider = ((IRealTimeDataProvider)this).SingletonRealTimeDataProvider;
                IsSingleton = IsSingletonDataProvider && _hold_thread;
            }

            // Returns false when the thread fails to report it has started within the startup
            // window, or when shutdown or disposal intervenes.
            return this.StartDataProviderInNewThread();
        }

        /// <summary>
        /// High and low only widen: a bar with high 10 and low 8 updated with high 9.5 and low 7.9
        /// keeps high 10 and takes low 7.9. Close, volume and open interest are overwritten, and
        /// the last tick time is passed with the instrument.
        /// </summary>
        protected void ModifyBar(Instrument instrument, Bar barToModify, DateTime universal_trade_time, double high, double low, double close, long volume, int openInterest)
        {
            IBarModifier ibc = (IBarModifier)barToModify;

            ibc.SetLastTickTime(universal_trade_time, instrument);

            // A NaN high or low compares false and leaves the bar's range unchanged.
            if (high > ibc.High)
                ibc.High = high;
            if (low < ibc.Low)
                ibc.Low = low;

            ibc.Close = close;
            ibc.Volume = volume;
            ibc.OpenInterest = openInterest;
        }

        /// <summary>
        /// Passes -1 as the open interest.
        /// </summary>
        protected void ModifyBar(Instrument instrument, Bar barToModify, DateTime universal_trade_time, double high, double low, double close, long volume)
        {
            ModifyBar(instrument, barToModify, universal_trade_time, high, low, close, volume, -1);
        }


        /// <summary>
        /// Written only inside Start through the private setter.
        /// </summary>
        bool _is_singleton;
        protected bool IsSingleton 
        {
            get
            {
                return this._is_singleton;
            }

            private set
            {
                this._is_singleton = value;
            }
        }

        /// <summary>
        /// True for non-singleton providers and for singletons asked to hold the thread. When
        /// false, Run returns right after ProcessRequests without waiting for shutdown and skips
        /// OnDisconnection, and RunProviderThread leaves handlers bound.
        /// </summary>
        public bool HoldThread
        {
            get { return !IsSingletonDataProvider || IsSingleton; }
        }

        /// <summary>
        /// Starts the DataProvider using current _hold_thread value.
        /// </summary>
        private bool StartDataProviderInNewThread()
        {
            // The thread object is created only when none is owned; KillDataProviderThread clears
            // the field, so each start after a Shutdown gets a fresh Thread, since a started
            // Thread cannot be started again.
            if (_data_provider_thread == null)
            {
                _data_provider_thread = new Thread(new ThreadStart(RunProviderThread));
                _data_provider_thread.Name = "DataProvider Thread";
                _data_provider_thread.IsBackground = true;
            }

            // Signals are reset before the thread starts so the wait below cannot see a shutdown
            // or stop left over from a previous run.
            lock (this._data_provider_base_lock)
            {
                this._historical_data_loaded = false;
                this.ShutdownEvent.Reset();


                this._provider_stopped_event.Reset();
                this._provider_started_event.Reset();
            }

            // From here on RunProviderThread runs concurrently with the polling loop below.
            _data_provider_thread.Start();

            // Polls in 10 ms slices for up to 5 seconds. WaitAny returns the lowest signalled
            // index, so when a quick run has already set both started and stopped, index 0 wins
            // and the start still counts as successful.
            melretix.Timeout t = new melretix.Timeout(new TimeSpan(0, 0, 5));
            /// dirty hack - wait until StartProvider will be finished
            bool result;
            do
            {
                result = false;

                if (t.IsExpired)
                    return false;

                int wait_result = WaitHandle.WaitAny(new WaitHandle[] { 
                                                    this._provider_started_event, 
                                                    this.ShutdownEvent, 
                                                    this._provider_stopped_event
                                                }, 
                                                10, 
                                                false);

                // A timeout returns WaitHandle.WaitTimeout, which matches no case, so the loop
                // falls through to the running-flag check.
                switch (wait_result)
                {
                    // provider thread is found started
                    case 0:
                        result = true;
                        break;
                    // shutdown event is specified
                    case 1:
                        return false;
                    // provider thread is already stopped
                    case 2:
                        return false;
                }

                // A Shutdown or Dispose called during startup ends the wait with false even while
                // the thread is still running.
                if (this.IsShutdown || this._disposed)
                    return false;

                int running = 0;
                System.Threading.Interlocked.Exchange(ref running, _provider_running);
                
                if (running == 1)
                    result = true;
            }
            while (!result);

            return true;
        }

        

        #region Client Notification Subset

        /// <summary>
        /// Can be called repeatedly while bars arrive; a null or empty batch leaves the last bar
        /// unchanged, and only allDataLoaded true releases WaitForHistoricalDataToLoad.
        /// </summary>
        public void SetHistoricalBars(BarCollection loadedBars, bool allDataLoaded)
        {
            lock (this._data_provider_base_lock)
            {
                if (loadedBars != null && loadedBars.Count > 0)
                {
                    // Takes whichever end of the batch has the later Time, so ascending and
                    // descending batches both work: first 10:00 and last 09:00 picks the first
                    // bar.
                    this._last_historical_bar = (loadedBars[loadedBars.Count - 1].Time >= loadedBars[0].Time) ? loadedBars[loadedBars.Count - 1] : loadedBars[0];
                }

                // Once set, the flag stays true until the next Start or Shutdown clears it.
                if (allDataLoaded)
                {
                    this._historical_data_loaded = true;
                }
            }
        }

        /// <summary>
        /// Read under the same lock that SetHistoricalBars and Shutdown use to write it.
        /// </summary>
        protected bool IsHistoricalDataLoaded
        {
            get 
            {
                bool result;

                lock (this._data_provider_base_lock)
                {
                    result = this._historical_data_loaded;
                }

                return result;
            }
        }

        /// <summary>
        /// Copied out under the base lock; the returned bar is not copied.
        /// </summary>
        public Bar LastHistoricalBar
        {
            get
            {
                Bar result;

                lock (this._data_provider_base_lock)
                {
                    result = this._last_historical_bar;
                }

                return result;
            }
        }

        /// <summary>
        /// Polls every 10 ms with no timeout and ends only on a complete load or on shutdown.
        /// </summary>
        protected void WaitForHistoricalDataToLoad()
        {
            while (!this.IsHistoricalDataLoaded && !this.IsShutdown)
            {
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Returns start time for historical bar request based on current end time and number of consecutive empty results (i.e.
        /// server has returned empty bar list when asked for [currentEndTime] - [currentStartTime]. 
        /// </summary>
        /// <param name="currentEndTime"></param>
        /// <param name="consecutiveEmptyResults"></param>
        /// <returns></returns>
        protected DateTime GetNextHistoricalRequestStartTime(DateTime currentEndTime, int consecutiveEmptyResults)
        {
            // Computes where to start the next backward page of a historical download ending at
            // currentEndTime, first from the cache or the requested range, then from a rounding
            // rule by bar type. DateTime.MinValue marks that no start was found yet.
            DateTime start_time = DateTime.MinValue;

            // For date-bounded ranges the cache is asked where cached data to the left ends;
            // BarsBack ranges skip straight to the rounding rules.
            if (this.HistoricalBarRequest.DataRange.DataRangeType != InstrumentDataRangeType.BarsBack)
            {
                DateTime? left_end_time = GetEndTimeOfBarsAtLeftFromCache(currentEndTime, ShutdownEvent);
                if (left_end_time.HasValue)
                    start_time = left_end_time.Value;
                else
                    start_time = this.HistoricalBarRequest.DataRange.StartTime;

                // Clamped to the requested start, and discarded when it is not earlier than
                // currentEndTime, so a request never gets an empty or inverted interval.
                if (start_time != DateTime.MinValue)
                {
                    if (this.HistoricalBarRequest.DataRange.DataRangeType != InstrumentDataRangeType.BarsBack && 
                        (start_time < this.HistoricalBarRequest.DataRange.StartTime))
                        start_time = this.HistoricalBarRequest.DataRange.StartTime;

                    // rollback
                    if (start_time >= currentEndTime)
                        start_time = DateTime.MinValue;
                }
            }

            // Fallback rounding; it relies on the numeric order of BarType, with higher values
            // meaning coarser bars.
            if (start_time == DateTime.MinValue)
            {
                // Monthly and coarser bars start on the first day of currentEndTime's year,
                // clamped to the range's StartDate; if that is not earlier, one day is subtracted,
                // so an end at the very start of a year starts on the last day of the previous
                // year.
                if (this.HistoricalBarRequest.TypeOfBarsToGet >= BarType.Monthly)
                {
                    start_time = new DateTime(currentEndTime.Year, 1, 1);

                    if (this.HistoricalBarRequest != null && 
                        (this.HistoricalBarRequest.DataRange.DataRangeType != InstrumentDataRangeType.BarsBack &&
                        (start_time < this.HistoricalBarRequest.DataRange.StartDate)))
                        start_time = this.HistoricalBarRequest.DataRange.StartDate;

                    // rollback
                    if (start_time >= currentEndTime)
                        start_time = start_time.AddDays(-1);
                }

                else if (this.HistoricalBarRequest.TypeOfBarsToGet >= BarType.Daily)
                {
                    // Daily bars start at midnight of the end date; an end exactly at midnight
                    // steps back one hour.
                    start_time = currentEndTime.Date;

                    // rollback
                    if (start_time >= currentEndTime)
                        start_time = start_time.AddHours(-1);
                }

                else
                {
                    // Intraday bars start at the top of the end hour on the first try; with an end
                    // at 14:00:00 that equals the end, so the rollback below gives 13:00. The
                    // rollback applies only after empty results, so on the first try an end
                    // exactly on the hour yields an empty interval.
                    if (consecutiveEmptyResults == 0)
                        start_time = new DateTime(currentEndTime.Year, currentEndTime.Month, currentEndTime.Day,
                                                currentEndTime.Hour, 0, 0);
                    else
                    {
                        // After empty results the window widens: weekends start at midnight, and
                        // on weekdays an end at 17:30 starts at 16:00, an end at 08:15 at
                        // midnight, and an end at 11:40 at 11:00.
                        if (currentEndTime.DayOfWeek == DayOfWeek.Saturday || currentEndTime.DayOfWeek == DayOfWeek.Sunday) // weekend - set to 00-00-00
                            start_time = new DateTime(currentEndTime.Year, currentEndTime.Month, currentEndTime.Day,
                                                        0, 0, 0);
                        else
                        {
                            // weekday, period greater than 1 hour
                            if (currentEndTime.Hour > 16)
                                start_time = new DateTime(currentEndTime.Year, currentEndTime.Month, currentEndTime.Day,
                                                        16, 0, 0);
                            else if (currentEndTime.Hour < 9)
                                start_time = new DateTime(currentEndTime.Year, currentEndTime.Month, currentEndTime.Day,
                                                        0, 0, 0);
                            else
                                start_time = new DateTime(currentEndTime.Year, currentEndTime.Month, currentEndTime.Day,
                                                        currentEndTime.Hour, 0, 0);
                        }

                        // rollback
                        if (start_time >= currentEndTime)
                            start_time = start_time.AddHours(-1);
                    }
                }
            }

            return start_time;
        }

        /// <summary>
        /// Limits for giving up the backward paging: 2 empty pages for monthly and coarser, 20 for
        /// daily, 480 for intraday; for example, 479 intraday empties return false and 480 return
        /// true. Without a historical request this always returns true.
        /// </summary>
        protected bool IsTooManyConsecutiveEmptyResults(int consecutiveEmptyResults)
        {
            if (this.HistoricalBarRequest != null)
            {
                if (this.HistoricalBarRequest.TypeOfBarsToGet >= BarType.Monthly)
                    return (consecutiveEmptyResults >= 2);
                else if (this.HistoricalBarRequest.TypeOfBarsToGet >= BarType.Daily)
                    return (consecutiveEmptyResults >= 20);
                else
                    return (consecutiveEmptyResults >= 480);
            }
            else
                return true;
        }

        #endregion

        /// <summary>
        /// Raised by OnNewBars, with null when a historical request ends unsupported.
        /// </summary>
        public event NewBarsEventHandler NewBars;

        /// <summary>
        /// Non-null from RequestHistoricalBarData until OnNewBars delivers a batch.
        /// </summary>
        public BarRequest HistoricalBarRequest
        {
            get { return this.SafeRead<BarRequest>(ref this._historical_bar_request); }
        }

        /// <summary>
        /// The request captures the current instrument at call time, so SetInstrument must come
        /// first.
        /// </summary>
        public void RequestHistoricalBarData(InstrumentDataRange dataRange, BarType typeOfBarsToGet, int barTimeIntervalMultiplier, BarVolumeType barVolumeType)
        {
            this.SafeWrite<BarRequest>(ref this._historical_bar_request, this.CreateBarRequest(dataRange, typeOfBarsToGet, barTimeIntervalMultiplier, barVolumeType));
        }

        /// <summary>
        /// Clones the range so later changes by the caller do not affect the request. When an
        /// IBarDataProvider cannot serve the multiplier, the requested one is kept as
        /// RealBarIntervalMultiplier and base bars are fetched instead, with 0 for tick bars and 1
        /// for others.
        /// </summary>
        private BarRequest CreateBarRequest(InstrumentDataRange dataRange, BarType typeOfBarsToGet, int barTimeIntervalMultiplier, BarVolumeType barVolumeType)
        {
            BarRequest new_request = new BarRequest(this._current_instrument, (InstrumentDataRange)dataRange.Clone(), typeOfBarsToGet, barTimeIntervalMultiplier, barVolumeType);

            if (this is IBarDataProvider)
            {
                // Multiplier 1 never triggers the substitution.
                if (new_request.BarIntervalMultiplier != 1 && !((IBarDataProvider)this).SupportedBarTimeIntervalMultiplier(typeOfBarsToGet, barTimeIntervalMultiplier))
                {
                    new_request.RealBarIntervalMultiplier = new_request.BarIntervalMultiplier;
                    new_request.BarIntervalMultiplier = ((new_request.TypeOfBarsToGet == BarType.Tick)) ? 0 : 1;

                    // For BarsBack ranges the count grows to cover the joined bars: 100 bars of 5
                    // minutes become 500 one-minute bars, which OnNewBars later joins by 5. Volume
                    // and tick requests keep their count.
                    if (new_request.DataRange.DataRangeType == InstrumentDataRangeType.BarsBack)
                    {
                        if (new_request.TypeOfBarsToGet == BarType.Volume || ((new_request.TypeOfBarsToGet == BarType.Tick)))
                            return new_request;

                        ((IInstrumentDataRangeModifier)new_request.DataRange).Modify(new_request.DataRange.StartDate, new_request.DataRange.RealBarsBack * new_request.RealBarIntervalMultiplier);
                    }
                }
            }

            return new_request;
        }

        /// <summary>
        /// Carries no parameters; its presence alone marks a quotes run.
        /// </summary>
        private RealTimeQuotesRequest CreateRealTimeQuotesRequest()
        {
            RealTimeQuotesRequest new_request = new RealTimeQuotesRequest();

            return new_request;
        }

        /// <summary>
        /// Sets _hold_thread as a side effect, so RequestBrokerage also decides thread holding for
        /// Start.
        /// </summary>
        private BrokerageRequest CreateBrokerageRequest(Boolean holdThread, Boolean manageOnlyPlatformTrades)
        {
            this._hold_thread = holdThread;

            BrokerageRequest new_request = new BrokerageRequest(manageOnlyPlatformTrades);

            return new_request;
        }


        /// <summary>
        /// Normalizes a historical batch before delivery: descending input is reversed, saved to
        /// the cache when supported, trimmed to the requested range, joined to the real multiplier,
        /// and copied into a fresh collection when it does not use the market trading session.
        /// NewBars is raised even for null or empty batches.
        /// </summary>
        protected void OnNewBars(BarCollection bars)
        {
            if (false == this.IsShutdown)
            {
                if (bars != null && bars.Count > 0)
                {
                    // Order is judged only by comparing the first and last StartTime.
                    bool requested_bars_returned_in_reverse_order = bars.Count > 1 && (bars[0].StartTime > bars[bars.Count - 1].StartTime);

                    if (requested_bars_returned_in_reverse_order)
                    {
                        BarCollection bars_to_reverse = bars;
                        bars = ReverseBarsOrder(bars, true);
                        bars_to_reverse.Dispose();

                    }
                    // The cache receives the batch before range filtering and joining.
                    if (this.IsCacheSuppported)
                    {
                        SaveBarsToCache(bars);
                        SaveBarsIntervalToCache(bars);
                    }


                    // apply filtering
                    if (this._historical_bar_request != null)
                    {
                        ((IBarCollectionModifier)bars).RemoveOutOfRangeBars(this._historical_bar_request.DataRange);

                        // Joining happens when base bars were fetched for an unsupported
                        // multiplier, or when the collection demands it.
                        if (this._historical_bar_request.RealBarIntervalMultiplier != 1 || ((IBarCollectionModifier)bars).ShouldRunJoinAlways)
                        {
                            bars = bars.Join(this._historical_bar_request.RealBarIntervalMultiplier);
                        }
                    }

                    // Clearing the request marks the load as answered, so RunProviderThread does
                    // not report "No bars returned" and Shutdown no longer calls
                    // ShutdownHistoricalData for it.
                    this._historical_bar_request = null;

                    // Rebuilds the batch through BarFactory, adding the same bars to a new
                    // collection.
                    if (!bars.UseMarketTradingSession)
                    {
                        BarCollection bars2 = bars;
                        bars = BarFactory.CreateBarCollection(bars2);
                        bars.AddRange(bars2);
                    }
                }

                // Listeners receive the batch even when the null and empty checks above skipped
                // all processing.
                if (this.NewBars != null)
                    this.NewBars(this, new NewBarsEventArgs(bars));
            }
        }

        /// <summary>
        /// Reports the error, answers a pending historical request with null bars, then throws to
        /// abort the run; inside Run that exception is turned into OnConnectionError.
        /// </summary>
        protected void OnUnsupportedBarType()
        {
            OnError("This provider doesn't support specified bar type", false);

            if (this.HistoricalBarRequest != null)
                this.OnNewBars(null);

            throw new Exception("This provider doesn't support specified bar type");
        }

        /// <summary>
        /// Same sequence as OnUnsupportedBarType, naming the instrument type in the messages.
        /// </summary>
        protected void OnUnsupportedInstrumentType(InstrumentType unsupportedInstrumentType)
        {
            OnError(string.Format("This provider doesn't support specified instrument type: {0}", unsupportedInstrumentType.ToString()), false);

            if (this.HistoricalBarRequest != null)
                this.OnNewBars(null);

            throw new Exception(string.Format("This provider doesn't support specified instrument type: {0}", unsupportedInstrumentType.ToString()));
        }

        /// <summary>
        /// The base declares no multiplier supported.
        /// </summary>
        public virtual bool SupportedBarTimeIntervalMultiplier(BarType typeOfBarsToGet, int barTimeIntervalMultiplier)
        {
            return (false);
        }
        #endregion

        #region Scope of Realtime Request

        /// <summary>
        /// Sets thread holding as well as storing the request; Start reads both to decide singleton
        /// mode.
        /// </summary>
        public void RequestRealTimeBarData(InstrumentDataRange dataRange, BarType typeOfBarsToGet, int barTimeIntervalMultiplier, BarVolumeType barVolumeType, bool holdThread)
        {
            this._hold_thread = holdThread;
            this.SafeWrite<BarRequest>(ref this._real_time_bar_request, this.CreateBarRequest(dataRange, typeOfBarsToGet, barTimeIntervalMultiplier, barVolumeType));
        }

        /// <summary>
        /// Presence of this request makes Run wait for the historical load before processing
        /// real-time bars.
        /// </summary>
        protected BarRequest RealTimeBarRequest
        {
            get { return this.SafeRead<BarRequest>(ref this._real_time_bar_request); }
        }
        
        /// <summary>
        /// Only posts a "Connecting..." message.
        /// </summary>
        private void UpdateBars()
        {
            this.OnMessage("Connecting...");
        }

        /// <summary>
        /// Like RequestRealTimeBarData, this also sets thread holding.
        /// </summary>
        public void RequestRealTimeQuotes(bool holdThread)
        {
            this._hold_thread = holdThread;
            this.SafeWrite<RealTimeQuotesRequest>(ref this._real_time_quotes_request, CreateRealTimeQuotesRequest());
        }

        protected RealTimeQuotesRequest RealTimeQuotesRequest
        {
            get { return this.SafeRead<RealTimeQuotesRequest>(ref this._real_time_quotes_request); }
        }

        #endregion

        #region Scope of Lookup

        /// <summary>
        /// Raised per result, for completion with empty args, and used by CreateInstrument to
        /// obtain an Instrument back.
        /// </summary>
        public event InstrumentLookupResultEventHandler InstrumentLookupResult;

        protected InstrumentLookupRequest InstrumentLookupRequest
        {
            get { return this.SafeRead(ref this._instrument_lookup_request); }
        }

        /// <summary>
        /// Stores the caller's request object itself, without cloning.
        /// </summary>
        public void RequestLookupData(InstrumentLookupRequest lookupRequest)
        {
            this.SafeWrite<InstrumentLookupRequest>(ref this._instrument_lookup_request, lookupRequest);
        }

        protected void OnInstrumentLookupResult(InstrumentDescription[] instrumentDescriptions)
        {
            if (this.InstrumentLookupResult != null)
                this.InstrumentLookupResult(this, new InstrumentLookupResultEventArgs(instrumentDescriptions));
        }

        /// <summary>
        /// Uses the handler's return value; with several subscribers only the last one's result is
        /// returned, and with none the result is null.
        /// </summary>
        protected Instrument CreateInstrument(InstrumentDescription instrumentDescription)
        {
            if (this.InstrumentLookupResult != null)
                return this.InstrumentLookupResult(this, new InstrumentLookupResultEventArgs(instrumentDescription));

            return null;
        }
        /// <summary>
        /// Discards the instrument that CreateInstrument returns.
        /// </summary>
        protected void OnInstrumentLookupResult(InstrumentDescription instrumentDescription)
        {
            CreateInstrument(instrumentDescription);
        }

        /// <summary>
        /// Empty args signal the end of a lookup; ProcessRequests sends this from a finally, so it
        /// also follows a failed lookup.
        /// </summary>
        protected void OnInstrumentLookupComplete()
        {
            if (false == this.IsShutdown && this.InstrumentLookupResult != null)
                this.InstrumentLookupResult(this, new InstrumentLookupResultEventArgs());
        }

        #endregion

        #region Brokerage Trading Session

        /// <summary>
        /// A brokerage request counts for RunProviderThread's check only when it manages more than
        /// platform trades.
        /// </summary>
        public void RequestBrokerage(Boolean holdThread, Boolean manageOnlyPlatformTrades)
        {
            this.SafeWrite<BrokerageRequest>(ref this._brokerage_request, this.CreateBrokerageRequest(holdThread, manageOnlyPlatformTrades));
        }

        /// <summary>
        /// Defaults manageOnlyPlatformTrades to true, a case that alone does not satisfy
        /// RunProviderThread's check.
        /// </summary>
        public void RequestBrokerage(Boolean holdThread)
        {
            this.RequestBrokerage(holdThread, true);
        }
      

        /// <summary>
        /// Read by Start and RunProviderThread; Shutdown calls no hook for it.
        /// </summary>
        protected BrokerageRequest BrokerageRequest
        {
            get { return this.SafeRead<BrokerageRequest>(ref this._brokerage_request); }
        }

                

        #endregion

        public string LastError
        {
            get
            {
                string result = null;
                // Exchanging the field's value into a local gives a fenced read of the current
                // reference.
                Interlocked.Exchange<string>(ref result, this._last_error_message);
                return result;

            }
            private set { Interlocked.Exchange<string>(ref this._last_error_message, value); }
        }


        #region IBrokerHistoricalData Members
        
        /// <summary>
        /// 1 means reconnect allowed; starts allowed until a connection error says otherwise.
        /// </summary>
        int _can_retry = (int)1;
        
        /// <summary>
        /// When fatal error occurs this property specifies that reconnect process is possible and must be performed.
        /// </summary>
        public bool CanReconnectAfterLastConnectionError
        {
            // Uses the same exchange-into-local read as LastError.
            get 
            {
                int local_can_retry = (int)1;
                Interlocked.Exchange(ref local_can_retry, this._can_retry);
                return local_can_retry == (int)1;
            }

            protected set 
            {
                Interlocked.Exchange(ref this._can_retry, (value ? (int)1 : (int)0));  
            }
        }

        /// <summary>
        /// 1 when the provider's data is delayed; changed only through Delayed.
        /// </summary>
        int _delayed = 0;
        
        /// <summary>
        /// Exchange returns the old value, so PropertyChanged fires only on a real change: setting
        /// true twice raises it once.
        /// </summary>
        public virtual bool Delayed
        {
            get 
            {
                int local_delayed = 0;
                Interlocked.Exchange(ref local_delayed, this._delayed);
                return local_delayed == (int)1;
            }

            set 
            { 
                bool status_changed;
                int new_value = (value ? (int)1 : (int)0);

                status_changed = (Interlocked.Exchange(ref this._delayed, new_value) != new_value);

                if (status_changed)
                    this.OnPropertyChanged();
            }
        }
        /// <summary>
        /// Guarded by the base lock in both accessors.
        /// </summary>
        System.TimeSpan _minimum_delay = TimeSpan.Zero;
        
        /// <summary>
        /// PropertyChanged is raised while the base lock is held, so handlers run under that lock.
        /// </summary>
        public virtual System.TimeSpan MinimumDelay
        {
            get
            {
                lock (this._data_provider_base_lock)
                {
                    return this._minimum_delay;
                }
            }
            set
            {
                lock (this._data_provider_base_lock)
                {
                    if (this._minimum_delay != value)
                    {
                        this._minimum_delay = value;
                        this.OnPropertyChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Both property objects are null in the base.
        /// </summary>
        public virtual DataProviderGlobalProperties GlobalProperties
        {
            get { return null; }
        }

        public virtual DataProviderPrivateProperties PrivateProperties
        {
            get { return null; }
        }


        #endregion



        #region IConnectableDataProvider Members

        /// <summary>
        /// The state is compared and changed under Lock, but the event is raised outside it;
        /// PropertyChanged fires even when the state did not change. After shutdown nothing
        /// happens, so the OnDisconnection inside KillDataProviderThread never changes the state.
        /// </summary>
        protected void SetConnectionState(ConnectionState connectionState)
        {
            if (false == this.IsShutdown)
            {
                bool connection_state_changed = false;

                // Only the compare-and-set is locked, so handlers cannot deadlock against Lock
                // holders.
                lock (this.Lock)
                {
                    if (this._connection_state != connectionState)
                    {
                        this._connection_state = connectionState;
                        connection_state_changed = true;
                    }
                }

                // Listeners receive the state passed in, which can already be outdated if another
                // thread changes it in between.
                if (this.ConnectionStateChanged != null && connection_state_changed)
                    this.ConnectionStateChanged(this, new ConnectionStateEventArgs(connectionState));

                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts Disconnected; written only by SetConnectionState.
        /// </summary>
        ConnectionState _connection_state = ConnectionState.Disconnected;
        /// <summary>
        /// Gets the connection's current state.
        /// </summary>
        public ConnectionState ConnectionState
        {
            get { return this._connection_state; }
        }

        /// <summary>
        /// True only in the Connected state; Rejected and Disconnected both read as false.
        /// </summary>
        public bool Connected
        {
            get 
            {
                return this.ConnectionState == ConnectionState.Connected;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Checked by the Start polling loop and by RunProviderThread's "No bars returned" check.
        /// </summary>
        bool _disposed = false;

        /// <summary>
        /// Runs the full shutdown when it has not started yet.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Shuts down first, then marks disposal and drops the cached shared events; the getters
        /// would fetch the same per-type events from the static dictionaries if called again.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // If you need thread safety, use a lock around these  
            // operations, as well as in your methods that use the resource. 

            if (!this.IsShutdown)
                this.Shutdown();

            // Indicate that the instance has been disposed.
            _disposed = true;

            // Only the instance references are cleared; the shared events stay in the static
            // dictionaries for other instances of the same type.
            this._ConnectedStaticEvent = null;
            this._ConnectionClosedStaticEvent = null;

            OnTrace("Disposed");
        }

        /// <summary>
        /// The atomic swap means only one caller gets the thread and joins it; others see null and
        /// return.
        /// </summary>
        void KillDataProviderThread()
        {
            // Exchange returns the previous value and leaves null behind.
            Thread thread = Interlocked.Exchange<Thread>(ref _data_provider_thread, null);

            if (thread != null)
            {
                // Signalling shutdown before Join wakes a held Run; without it Join would wait on
                // a thread blocked in ShutdownEvent.WaitOne.
                this.ShutdownEvent.Set();
                thread.Join();
                this.OnDisconnection();
            }
        }

        #endregion

        #region Client Notification Subset

        /// <summary>
        /// Asks the LoadFromCache handler for bars ending at endTime, excluding incomplete bars;
        /// the result is null when nobody subscribes or the handler leaves LoadedBars unset.
        /// </summary>
        protected BarCollection TryLoadFromCache(
            DateTime endTime,
            int barsAlreadyLoaded,
            EventWaitHandle shutdownEvent)
        {
            return TryLoadFromCache(endTime, barsAlreadyLoaded, false, shutdownEvent);
        }
        /// <summary>
        /// The handler fills LoadedBars on the args object it receives; the shutdown handle lets it
        /// abandon a long load.
        /// </summary>
        private BarCollection TryLoadFromCache(
            DateTime endTime,
            int barsAlreadyLoaded,
            bool loadIncompleteBars,
            EventWaitHandle shutdownEvent)
        {
            if (this.LoadFromCache != null)
            {
                LoadFromCacheEventArgs loadArgs = new LoadFromCacheEventArgs(
                    endTime,
                    barsAlreadyLoaded,
                    loadIncompleteBars,
                    shutdownEvent    
                    );


                this.LoadFromCache(this, loadArgs);

                return loadArgs.LoadedBars;
            }
            else
                return null;
        }

        /// <summary>
        /// Same request as TryLoadFromCache but flagged OfflineMode and without incomplete bars.
        /// </summary>
        protected BarCollection TryLoadBarsAtLeftFromCache(DateTime universalTime, int barsAlreadyLoaded, EventWaitHandle shutdownEvent)
        {
            if (this.LoadFromCache != null)
            {
                LoadFromCacheEventArgs loadArgs = new LoadFromCacheEventArgs(
                    universalTime,
                    barsAlreadyLoaded,
                    false,
                    shutdownEvent);

                loadArgs.OfflineMode = true;

                this.LoadFromCache(this, loadArgs);

                return loadArgs.LoadedBars;
            }
            else
                return null;
        }

        /// <summary>
        /// Asks the handler only for the end time of cached bars left of universalTime; null means
        /// no subscriber or no such bars. GetNextHistoricalRequestStartTime depends on this.
        /// </summary>
        protected DateTime? GetEndTimeOfBarsAtLeftFromCache(DateTime universalTime, EventWaitHandle shutdownEvent)
        {
            if (this.LoadFromCache != null)
            {
                LoadFromCacheEventArgs loadArgs = new LoadFromCacheEventArgs(
                    universalTime,
                    0,
                    false,
                    shutdownEvent);

                loadArgs.JustReturnEndTime = true;

                this.LoadFromCache(this, loadArgs);

                return loadArgs.BarsAtLeftEndTime;
            }
            else
                return null;
        }




        /// <summary>
        /// The cache always receives ascending bars; a reversed temporary copy is disposed after
        /// saving, while the caller's collection is left untouched. From OnNewBars the batch is
        /// already ascending.
        /// </summary>
        private void SaveBarsToCache(BarCollection bars)
        {
            if (this.SaveToCache != null && bars.Count > 0)
            {
                // Order is judged by first and last StartTime only.
                bool requested_bars_returned_in_reverse_order = bars.Count > 1 && (bars[0].StartTime > bars[bars.Count - 1].StartTime);

                if (requested_bars_returned_in_reverse_order)
                    bars = this.ReverseBarsOrder(bars, false);

                this.SaveToCache(this, new SaveToCacheEventArgs(bars));


                if (requested_bars_returned_in_reverse_order)
                    bars.Dispose();
            }
        }

        /// <summary>
        /// Builds a new collection of the same kind in reverse order: bars at times 3, 2, 1 come
        /// out as 1, 2, 3. With disposeBarsToReverse the source is emptied while copying and then
        /// disposed.
        /// </summary>
        private BarCollection ReverseBarsOrder(BarCollection barsToReverse, bool disposeBarsToReverse)
        {
            BarCollection result = BarFactory.CreateBarCollection(barsToReverse);

            // Walking from the end lets RemoveAt(i) drop the copied bar without shifting the
            // indexes still to be read.
            for (int i = barsToReverse.Count - 1; i >= 0; i--)
            {
                result.Add(barsToReverse[i]);

                if (disposeBarsToReverse)
                    barsToReverse.RemoveAt(i);
            }

            if (disposeBarsToReverse)
                barsToReverse.Dispose();

            return result;
        }

        /// <summary>
        /// Unlike SaveBarsToCache, this fires even for an empty batch.
        /// </summary>
        private void SaveBarsIntervalToCache(BarCollection bars)
        {
            if (this.SaveIntervalToCache != null)
            {
                this.SaveIntervalToCache(this, new SaveToCacheEventArgs(bars));
            }
        }


        #endregion
        #region IDataProviderModifier Members

        /// <summary>
        /// Lets outside code set the error string that the private setter otherwise protects.
        /// </summary>
        void IDataProviderModifier.SetLastError(string lastError)
        {
            this.LastError = lastError;
        }

        #endregion


        /// <summary>
        /// Suppressed after shutdown, like the other outgoing events.
        /// </summary>
        private void OnPropertyChanged()
        {
            if (false == this.IsShutdown && this.PropertyChanged != null)
                this.PropertyChanged(this, new EventArgs());
        }

        /// <summary>
        /// Cleared at the start of every run; subclasses set it through SetInstrumentComments.
        /// </summary>
        string _instrument_comments = null;

        public string InstrumentComments
        {
            get
            {
                if (this._instrument_comments == null)
                    return "";
                else
                    return this._instrument_comments;
            }
        }

        /// <summary>
        /// Null is allowed; InstrumentComments turns it into an empty string.
        /// </summary>
        protected void SetInstrumentComments(string instrumentComments)
        {
            this._instrument_comments = instrumentComments;
        }

        /// <summary>
        /// Reads members of both property objects, so a subclass that leaves either null must
        /// override this as well.
        /// </summary>
        public virtual bool PropertiesAreComplete
        {
            get 
            {
                return this.GlobalProperties.PropertiesAreComplete && this.PrivateProperties.PropertiesAreComplete;
            }
        }

        /// <summary>
        /// Defaults for lookup settings and help links; subclasses override the ones they support.
        /// </summary>
        public virtual bool ExchangeIsRequiredForLookup
        {
            get { return false; }
        }

        public virtual string WebLookupLink
        {
            get { return null; }
        }

        public virtual string WebSymbolGuideLink
        {
            get { return null; }
        }

        public virtual string WebSupportedExchangesLink
        {
            get { return null; }
        }

        public virtual bool MakePlatformTopMostDuringLookup
        {
            get { return false; }
        }

        #region Client Notification Subset

        /// <summary>
        /// All three cache events are optional: loading returns null and saving is skipped without
        /// subscribers.
        /// </summary>
        public event LoadFromCacheEventHandler LoadFromCache;
        public event SaveToCacheEventHandler SaveToCache;
        public event SaveToCacheEventHandler SaveIntervalToCache;

        /// <summary>
        /// When overridden to false, OnNewBars skips both cache saves.
        /// </summary>
        protected virtual bool IsCacheSuppported
        {
            get { return true; }
        }

        #endregion

        #region ConnectableDataProvider Client Notification Subset

        /// <summary>
        /// Lets ActivateApplicationMainForm re-invoke itself on the form's thread.
        /// </summary>
        delegate void ActivateApplicationMainFormDelegate();

        /// <summary>
        /// Called from any thread: off the UI thread it queues itself with BeginInvoke, and the
        /// queued call finds InvokeRequired false and activates. It is skipped when no form is set,
        /// the form is disposed or it has no handle yet.
        /// </summary>
        protected void ActivateApplicationMainForm()
        {
            if (this.AppMainForm != null && !this.AppMainForm.IsDisposed && this.AppMainForm.IsHandleCreated)
            {
                if (!this.AppMainForm.InvokeRequired)
                    this.AppMainForm.Activate();
                else
                    this.AppMainForm.BeginInvoke(new ActivateApplicationMainFormDelegate(this.ActivateApplicationMainForm));
            }
        }

        #endregion


        /// <summary>
        /// Override to true to send OnTrace output to System.Diagnostics.Trace.
        /// </summary>
        protected virtual bool TraceEnabled { get { return false; } }

        /// <summary>
        /// Each line carries the local time, the provider's Name and the instance hash code, so
        /// interleaved traces can be told apart.
        /// </summary>
        protected void OnTrace(string message)
        {
            if (TraceEnabled)
                System.Diagnostics.Trace.WriteLine(string.Format("{0} DP={1} HC={2}: {3}", DateTime.Now, Name, GetHashCode(), message));
        }

        /// <summary>
        /// The instance field is checked without a lock, but the dictionary lookup and insert are
        /// locked, so all instances of one type end up with the same event.
        /// </summary>
        protected ManualResetEvent ConnectedStaticEvent
        {
            get
            {
                if (_ConnectedStaticEvent == null)
                {
                    Type self_type = GetType();
                    lock (_ConnectedStaticEvents)
                    {
                        // TryGetValue writes straight into the instance field, filling the cache
                        // on a hit.
                        if (!_ConnectedStaticEvents.TryGetValue(self_type, out _ConnectedStaticEvent))
                        {
                            _ConnectedStaticEvent = new ManualResetEvent(false);
                            _ConnectedStaticEvents.Add(self_type, _ConnectedStaticEvent);
                        }
                    }
                }
                return _ConnectedStaticEvent;
            }
        }

        /// <summary>
        /// Same lazy per-type lookup as ConnectedStaticEvent, over the closed-event dictionary.
        /// </summary>
        protected ManualResetEvent ConnectionClosedStaticEvent
        {
            get
            {
                if (_ConnectionClosedStaticEvent == null)
                {
                    Type self_type = GetType();
                    lock (_ConnectionClosedStaticEvents)
                    {
                        if (!_ConnectionClosedStaticEvents.TryGetValue(self_type, out _ConnectionClosedStaticEvent))
                        {
                            _ConnectionClosedStaticEvent = new ManualResetEvent(false);
                            _ConnectionClosedStaticEvents.Add(self_type, _ConnectionClosedStaticEvent);
                        }
                    }
                }
                return _ConnectionClosedStaticEvent;
            }
        }

        /// <summary>
        /// Common handlers are always bound; historical handlers bind when a historical request
        /// exists, the real-time bar request wins over quotes, and lookup is independent.
        /// </summary>
        protected virtual void BindToDataProviderEvents()
        {
            SetupEvents_Common(true);

            // Remembered so that unbinding can mirror this decision even after OnNewBars has
            // cleared the request.
            _historical_events_bound = HistoricalBarRequest != null;
            if (_historical_events_bound)
                SetupEvents_Historical(true);

            // When both real-time requests exist, only the bar handlers are bound here.
            if (RealTimeBarRequest != null)
                SetupEvents_RealTimeBar(true);

            else if (RealTimeQuotesRequest != null)
                SetupEvents_RealTimeQuotes(true);

            if (InstrumentLookupRequest != null)
                SetupEvents_Lookup(true);

            _events_bound = true;
        }

        /// <summary>
        /// Unbinding uses the request fields as they are now, except for historical handlers, which
        /// are unbound when they were bound at binding time. It
        /// calls both real-time setups when either request exists, so SetupEvents_* with false must
        /// tolerate handlers that were never bound.
        /// </summary>
        protected virtual void UnbindFromDataProviderEvents()
        {
            // Returns unless a bind happened, so repeated calls from RunProviderThread and
            // Shutdown unbind only once.
            if (!_events_bound)
                return;

            SetupEvents_Common(false);

            if (_historical_events_bound)
                SetupEvents_Historical(false);
            // Reset here so the next bind decides afresh.
            _historical_events_bound = false;

            // Unbinds both real-time sets when either request exists.
            if (RealTimeBarRequest != null || RealTimeQuotesRequest != null)
            {
                SetupEvents_RealTimeBar(false);
                SetupEvents_RealTimeQuotes(false);
            }

            if (InstrumentLookupRequest != null)
                SetupEvents_Lookup(false);

            _events_bound = false;
        }

        /// <summary>
        /// Each is called with true from BindToDataProviderEvents and with false from
        /// UnbindFromDataProviderEvents.
        /// </summary>
        protected abstract void SetupEvents_Common(bool bind);
        
        protected abstract void SetupEvents_Historical(bool bind);

        protected abstract void SetupEvents_RealTimeBar(bool bind);

        protected abstract void SetupEvents_RealTimeQuotes(bool bind);

        protected abstract void SetupEvents_Lookup(bool bind);

        /// <summary>
        /// Now and UtcNow come from melretix's InternetTime rather than DateTime.Now.
        /// </summary>
        protected DateTime Now { get { return melretix.Net.TimeSynchronization.InternetTime.Now; } }
        
        protected DateTime UtcNow { get { return melretix.Net.TimeSynchronization.InternetTime.UtcNow; } }

        /// <summary>
        /// CompareExchange with equal comparand and value returns the current value and only
        /// rewrites it with the same value, giving an atomic read that also holds for 64-bit values
        /// in 32-bit processes.
        /// </summary>
        protected long SafeRead(ref long location)
        {
            return Interlocked.CompareExchange(ref location, 0, 0);
        }

        protected double SafeRead(ref double location)
        {
            return Interlocked.CompareExchange(ref location, 0, 0);
        }

        protected float SafeRead(ref float location)
        {
            return Interlocked.CompareExchange(ref location, 0, 0);
        }

        protected int SafeRead(ref int location)
        {
            return Interlocked.CompareExchange(ref location, 0, 0);
        }

        /// <summary>
        /// The SafeWrite overloads return the previous value, as Interlocked.Exchange does.
        /// </summary>
        protected long SafeWrite(ref long location, long value)
        {
            return Interlocked.Exchange(ref location, value);
        }

        protected double SafeWrite(ref double location, double value)
        {
            return Interlocked.Exchange(ref location, value);
        }

        protected float SafeWrite(ref float location, float value)
        {
            return Interlocked.Exchange(ref location, value);
        }

        protected Int32 SafeWrite(ref int location, Int32 value)
        {
            return Interlocked.Exchange(ref location, value);
        }

        /// <summary>
        /// Returns the incremented value.
        /// </summary>
        protected Int32 SafeIncrement(ref int location)
        {
            return Interlocked.Increment(ref location);
        }

        protected Int64 SafeIncrement(ref long location)
        {
            return Interlocked.Increment(ref location);
        }

        /// <summary>
        /// Exchanges the field's current reference into a local and returns it; the field is not
        /// modified.
        /// </summary>
        protected T SafeRead<T>(ref T value)
            where T : class
        {
            T result = default(T);
            Interlocked.Exchange<T>(ref result, value);

            return result;
        }

        /// <summary>
        /// Atomic reference store; the previous value is discarded.
        /// </summary>
        protected void SafeWrite<T>(ref T location, T value)
            where T : class
        {
            Interlocked.Exchange<T>(ref location, value);

            return;
        }

        /// <summary>
        /// Plain Thread.Sleep, with no shutdown check.
        /// </summary>
        protected void Sleep(int millisecondsTimeout)
        {
            Thread.Sleep(millisecondsTimeout);
        }

        #region Main Data Provider Thread

        /// <summary>
        /// Brokerage requests are not counted here, so in the base implementation a brokerage-only
        /// run returns from Run without connecting.
        /// </summary>
        protected virtual bool IsAnyRequestAvailable
        {
            get
            {
                return (RealTimeBarRequest != null ||
                            HistoricalBarRequest != null ||
                            RealTimeQuotesRequest != null ||
                            InstrumentLookupRequest != null);
            }
        }

        /// <summary>
        /// Serves one request per run in the order lookup, historical, real-time bars, real-time
        /// quotes; with several stored, only the first is processed.
        /// </summary>
        protected virtual void ProcessRequests()
        {
            // The completion event is sent from finally, so lookup listeners always get an end
            // marker.
            if (this.InstrumentLookupRequest != null)
            {
                try
                {
                    this.ProcessLookupRequest();
                }
                finally
                {
                    this.OnInstrumentLookupComplete();
                }
            }
            else if (this.HistoricalBarRequest != null)
            {
                this.ProcessHistoricalRequest();
            }
            else if (this.RealTimeBarRequest != null)
            {
                // Real-time bars are subscribed first, then the run waits for the historical load
                // to finish, then processes them, so bars arriving during the load can be handled
                // in order.
                this.RequestRealTimeBarData();

                this.WaitForHistoricalDataToLoad();
                this.ProcessRealTimeBarRequest();
            }
            else if (this.RealTimeQuotesRequest != null)
            {
                this.RequestRealTimeQuotesData();
                this.ProcessRealTimeQuotesRequest();
            }
        }


        /// <summary>
        /// Resets all signals, connects, serves one request and, when holding, blocks until
        /// shutdown. Connect returning false ends the run without OnConnection, and any exception
        /// becomes a connection error.
        /// </summary>
        protected virtual void Run()
        {
            try
            {
                if (!IsAnyRequestAvailable)
                    return;

                // Resetting both the shared per-type and the instance signals means waiters see
                // this connection attempt, not a previous one.
                this.ConnectedStaticEvent.Reset();
                this.ConnectedEvent.Reset();

                this.ConnectionClosedStaticEvent.Reset();
                this.ConnectionClosedEvent.Reset();

                this.ErrorEvent.Reset();

                // In the base Connect returns false, so a subclass must override it for any
                // request to be processed.
                if (Connect())
                    OnConnection();
                else
                    return;
            
                this.ProcessRequests();

                // Held threads block here until a shutdown sets the event.
                if (this.HoldThread && !this.IsShutdown)
                    this.ShutdownEvent.WaitOne();
            }
            catch (Exception exc)
            {
                // Errors thrown by the Process hooks, including OnUnsupportedBarType, arrive here
                // and are reported as connection errors unless shutdown has started.
                OnConnectionError(exc.Message);
            }
            finally
            {
                // Only held runs mark disconnection; OnDisconnection leaves a Rejected state
                // unchanged.
                if (this.HoldThread)
                    this.OnDisconnection();
            }
        }
        
        /// <summary>
        /// Return true once connected; returning false ends the run quietly.
        /// </summary>
        protected virtual bool Connect()
        {
            return false;
        }

        /// <summary>
        /// Hooks called by ProcessRequests; empty in the base.
        /// </summary>
        protected virtual void RequestRealTimeBarData()
        {
        }

        protected virtual void RequestRealTimeQuotesData()
        {
        }

        protected virtual void ProcessLookupRequest()
        {
        }
        
        protected virtual void ProcessHistoricalRequest()
        { 
        }

        protected virtual void ProcessRealTimeBarRequest()
        {
        }

        protected virtual void ProcessRealTimeQuotesRequest()
        { 
        }

        /// <summary>
        /// Hooks called by Shutdown for the first stored request; empty in the base.
        /// </summary>
        protected virtual void ShutdownRealTimeBarData()
        {
        }

        protected virtual void ShutdownRealTimeQuotesData()
        { 
        }

        protected virtual void ShutdownHistoricalData()
        { 
        }

        protected virtual void ShutdownLookupData()
        {
        }

        #endregion

        /// <summary>
        /// Called by BeginShutdownAndDisconnect after Shutdown has joined the worker thread.
        /// </summary>
        public virtual void Disconnect()
        {
        }
    }

    #endregion
}
