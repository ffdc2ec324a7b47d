/*
 * Serves bar data only from the host's cache. Run connects, passes whatever bars the base class
 * loads from the cache up to the requested end date to OnNewBars, waits for historical loading if
 * real-time bars were requested, then disconnects. It generates no bars itself. It saves and loads
 * empty global and private property sections, with a format-version guard on loading. The explicit
 * interface members only forward requests and event subscriptions to the DataProviderBase members,
 * so interface callers and the base class share the same requests and subscriber lists.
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
    [DataProviderAttribute("ASCII Data", "{452307DC-57B0-4cb6-96D5-D9B2E507CA09}")]
    public class ASCIIDataProvider : DataProviderBase, IHistoricalBarDataProvider, IRealTimeBarDataProvider
    {
        #region Variables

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
        private ASCIIDataProviderGlobalProperties _global_properties = new ASCIIDataProviderGlobalProperties();

        // Private properties storage
        private ASCIIDataProviderPrivateProperties _private_properties = new ASCIIDataProviderPrivateProperties();

        #endregion
        #region Implementation of abstract methods of IDataProvider

        #region ISerializable

        protected override void SerializeGlobalProperties(Serializer serializer)
        {
            // Data written by a format version above _current_version (1) is rejected instead of
            // being read. Saving never reaches the throw, because Loading is false then.
            if (serializer.Loading && (serializer.ActualFormatVersion > _current_version))
            {
                throw new Exception("Can't load Global Properties created by newer version");
            }

            // The element is written and read even though it holds nothing, so the stored layout
            // still has a "Global Properties" section.
            serializer.StartElement("Global Properties");
            
            serializer.EndElement();
        }

        /// <summary>
        /// There is no version guard here; the call only writes or reads an empty "Private
        /// Properties" element.
        /// </summary>
        protected override void SerializePrivateProperties(Serializer serializer)
        {
            serializer.StartElement("Private Properties");
            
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

        /// <summary>
        /// Reports cache support as true. Run's only source of bars is the cache load, so this
        /// provider has nothing to return without it.
        /// </summary>
        protected override bool IsCacheSuppported
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region SetupEvents... Methods

        /// <summary>
        /// Every SetupEvents override is empty: there is no underlying feed whose events need
        /// binding or unbinding, whatever the value of bind.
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

        #region Provider's Actions

        /// <summary>
        /// Nothing to release here; Run ends the session itself with OnDisconnection.
        /// </summary>
        public override void Disconnect()
        {
        }
        #endregion
        #endregion


        #region Implementation of abstract methods of DataProviderBase

        #region Main Data Actions

        protected override void Run()
        {
            // Connection is signalled before any bars are sent, so listeners see the connect
            // first.
            OnConnection();

            // Get Historical Data

            if (HistoricalBarRequest != null)
            {
                        // Bars come only from the cache, anchored at the request's end date. The
                        // result goes straight to OnNewBars with no filtering or joining in this
                        // class.
                        OnNewBars(TryLoadBarsAtLeftFromCache(HistoricalBarRequest.DataRange.EndDate, 0, ShutdownEvent));
            }
            
            if (RealTimeBarRequest != null)
            {
                // There is no live feed. This only blocks until historical bars have finished
                // loading, then falls through to disconnect, so real-time subscribers get no
                // updates from this class.
                WaitForHistoricalDataToLoad();
            }

            OnDisconnection();
        }
        
        #endregion

        #endregion


        #region Implementation of Explicit Interfaces

        #region Implementation of IHistoricalBarDataProvider

        /// <summary>
        /// The explicit interface methods hand their arguments unchanged to the protected base
        /// methods, which store the request that Run later reads.
        /// </summary>
        void IHistoricalBarDataProvider.RequestHistoricalBarData(InstrumentDataRange range, BarType typeOfBarsToGet, int barIntervalMultiplier, BarVolumeType barVolumeType)
        {
            base.RequestHistoricalBarData(range, typeOfBarsToGet, barIntervalMultiplier, barVolumeType);
        }

        /// <summary>
        /// The event accessors route subscriptions to the base class events, so handlers added
        /// through the interface and through the class share one list.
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
            // The updateAccordingToTimeMovement flag is passed through as well; this class never
            // reads it.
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

        BarRequest IBarDataProvider.HistoricalBarRequest
        {
            get
            {
                // Returns the same request object that Run checks for null and reads its end date
                // from.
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
    }
}
