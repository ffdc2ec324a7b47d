/*
 * Collects data-provider plug-ins at startup and sorts them into lists by capability: all
 * providers, historical bars, real-time bars, real-time data, lookup, and brokers. Populate reads
 * the plug-in cache and builds one DataProviderInfo per attribute name. It tests a temporary
 * instance of each provider for every capability interface, then publishes each list through a
 * DataProviders wrapper held in a static field. Callers read those wrappers by name or by
 * position. The event-argument classes here carry bar collections and cache-load options between
 * providers and the code that calls them.
 */
namespace talmeZa.Data.Providers
{
    using System;
    using System.Threading;
    using System.Windows.Forms;
    using melretix.Application.PlugIns;
    using melretix.Application.PlugIns.Collections;
    using talmeZa.Data;
    using talmeZa.Data.Providers;
    using talmeZa.Data.Providers.Collections;
    using talmeZa.Messages;
    using melretix.Windows.Forms;
    using melretix.Collections.Generic;
    using talmeZa.Data.Collections;
    using dest = talmeZa.Data;

    public class NewBarsEventArgs : EventArgs
    {
        private BarCollection _bars;

        public NewBarsEventArgs(BarCollection bars)
        {
            _bars = bars;
        }

        public BarCollection Bars
        {
            get { return _bars; }
        }
    }

    ///<summary>
    /// These event arguments are used when the data provider is asked to load bars from the cache.
    ///</summary>
    public class LoadFromCacheEventArgs : EventArgs
    {
        /// <summary>
        /// Set by the constructor along with BarsAlreadyLoaded, LoadOnlyIfAllBarsExist and
        /// ShutdownEvent. OfflineMode, JustReturnEndTime, BarsAtLeftEndTime and LoadedBars are left
        /// for other code to set.
        /// </summary>
        public DateTime EndTime;
        public int BarsAlreadyLoaded;
        public bool LoadOnlyIfAllBarsExist;
        public bool OfflineMode;
        public bool JustReturnEndTime; // if set to true, it means that the only that should be returned is the BarsAtLeftEndTime, and that the
        // LoadedBars are ignored
        public DateTime? BarsAtLeftEndTime = null;
        public EventWaitHandle ShutdownEvent;
        public BarCollection LoadedBars;

        public LoadFromCacheEventArgs(
            DateTime endTime,
            int barsAlreadyLoaded,
            bool loadOnlyIfAllBarsExist,
            EventWaitHandle shutdownEvent)
        {
            EndTime = endTime;
            BarsAlreadyLoaded = barsAlreadyLoaded;
            LoadOnlyIfAllBarsExist = loadOnlyIfAllBarsExist;
            ShutdownEvent = shutdownEvent;
        }
    }

    ///<summary>
    /// These event arguments are used when the data provider is requested to save bars to the cache.
    ///</summary>
    public class SaveToCacheEventArgs : EventArgs
    {
        public BarCollection BarsToSave;

        public SaveToCacheEventArgs(BarCollection barsToSave)
        {
            BarsToSave = barsToSave;
        }
    }

    public class DataProviders
    {
        /// <summary>
        /// Master list keyed by provider name. Populate clears and refills this same object, so the
        /// AvailableDataProviders wrapper built from it always sees its current contents.
        /// </summary>
        private static DataProviderInfoSortedList _data_providers = new talmeZa.Data.Providers.Collections.DataProviderInfoSortedList();

        // all data providers

        private static DataProviders _available_data_providers = null;
        /// <summary>
        /// All six of these static wrappers are null until Populate has run, so their accessors
        /// return null before then.
        /// </summary>
        private static DataProviders _available_historical_bar_data_providers = null;
        private static DataProviders _available_real_time_bar_data_providers = null;
        private static DataProviders _available_real_time_data_providers = null;
        private static DataProviders _available_lookup_data_providers = null;
        private static DataProviders _available_brokers = null;

        /// <summary>
        /// Each wrapper reads only the list it was given; the private constructor means wrappers
        /// are built only inside this class.
        /// </summary>
        private DataProviderInfoSortedList _data_providers_holded_by_this_instance;

        private DataProviders(DataProviderInfoSortedList dataProviders)
        {
            _data_providers_holded_by_this_instance = dataProviders;
        }

        // this happens when the program runs, before
        // any providers are ever created
        // (1) Load all available data providers
        // (2) copy those data providers to their own collections
        public static void Populate()
        {
            // Locking the master list's SyncRoot keeps two Populate calls from rebuilding the
            // lists at the same time.
            lock (_data_providers.SyncRoot)
            {
                DataProviderInfoSortedList historicalBarDataProviders = new DataProviderInfoSortedList();
                DataProviderInfoSortedList realTimeBarDataProviders = new DataProviderInfoSortedList();
                DataProviderInfoSortedList realTimeDataProviders = new DataProviderInfoSortedList();
                DataProviderInfoSortedList lookupDataProviders = new DataProviderInfoSortedList();
                DataProviderInfoSortedList brokers = new DataProviderInfoSortedList();

                // The category lists are created fresh on each call, while the master list is
                // cleared and reused.
                _data_providers.Clear();

                // The plug-ins that carry DataProviderAttribute, from the plug-in cache (the scans of
                // the program folder and of the user's compiled plug-ins).
                PlugInInfoCollection availableDataProviders = PlugIns.GetPlugInsFromCache(typeof(DataProviderAttribute), false);
                foreach (PlugInInfo dataProvider in availableDataProviders)
                {
                    System.Attribute attribute = dataProvider.GetCustomAttribute(typeof(DataProviderAttribute), false);
                    if (attribute != null)
                    {
                        DataProviderAttribute providerAttribute = (DataProviderAttribute)attribute;
                        if (providerAttribute != null)
                        {
                            // A name already registered shows a message and skips the plug-in, so
                            // the first one found keeps the name and the later one is added to no
                            // list.
                            if (_data_providers.Contains(providerAttribute.Name))
                            {
                                MessageBox.Show("Error: Duplicate Data Provider " + providerAttribute.Name);
                                continue;
                            }

                            // This instance is created only to test which interfaces it
                            // implements; it is not kept, and DataProviderInfo.Create makes new
                            // instances later.
                            IDataProvider provider = (IDataProvider)dataProvider.CreateInstance();

                            DataProviderInfo dataProviderItem = new DataProviderInfo(providerAttribute, dataProvider);
                            if (!_data_providers.ContainsKey(providerAttribute.Name))
                            {
                                _data_providers.Add(providerAttribute.Name, dataProviderItem);
                            }
                            else
                            {
                                MessageBox.Show("Duplicate Data Provider: " + providerAttribute.Name);
                            }

                            // The interface checks are independent, so a provider that implements
                            // several interfaces goes into several lists, each holding the same
                            // DataProviderInfo.
                            if (provider is IHistoricalBarDataProvider)
                            {
                                if (!historicalBarDataProviders.ContainsKey(providerAttribute.Name))
                                {
                                    historicalBarDataProviders.Add(providerAttribute.Name, dataProviderItem);
                                }
                                else
                                {
                                    MessageBox.Show("Duplicate Historical Bar Data Provider: " + providerAttribute.Name);
                                }
                            }

                            if (provider is IRealTimeBarDataProvider)
                            {
                                if (!realTimeBarDataProviders.ContainsKey(providerAttribute.Name))
                                {
                                    realTimeBarDataProviders.Add(providerAttribute.Name, dataProviderItem);
                                }
                                else
                                {
                                    MessageBox.Show("Duplicate Real Time Bar Data Provider: " + providerAttribute.Name);
                                }
                            }

                            if (provider is IRealTimeDataProvider)
                            {
                                if (!realTimeDataProviders.ContainsKey(providerAttribute.Name))
                                {
                                    realTimeDataProviders.Add(providerAttribute.Name, dataProviderItem);
                                }
                                else
                                {
                                    MessageBox.Show("Duplicate Real Time Data Provider: " + providerAttribute.Name);
                                }
                            }

                            if (provider is ILookupDataProvider)
                            {
                                if (!lookupDataProviders.ContainsKey(providerAttribute.Name))
                                {
                                    lookupDataProviders.Add(providerAttribute.Name, dataProviderItem);
                                }
                                else
                                {
                                    MessageBox.Show("Duplicate Lookup Data Provider: " + providerAttribute.Name);
                                }
                            }

                            if (provider is talmeZa.Trading.IBroker)
                            {
                                if (!brokers.ContainsKey(providerAttribute.Name))
                                {
                                    brokers.Add(providerAttribute.Name, dataProviderItem);
                                }
                                else
                                {
                                    MessageBox.Show("Duplicate Broker: " + providerAttribute.Name);
                                }
                            }
                        }
                    }
                }

                // notice here: constructor is private, and the data provider created here
                // are restricted to these lists only; these can be copied to the indices
                // as needed
                _available_data_providers = new DataProviders(_data_providers);
                // Each call replaces the wrappers, so references taken from an earlier call keep
                // that call's category lists.
                _available_historical_bar_data_providers = new DataProviders(historicalBarDataProviders);
                _available_real_time_bar_data_providers = new DataProviders(realTimeBarDataProviders);
                _available_real_time_data_providers = new DataProviders(realTimeDataProviders);
                _available_lookup_data_providers = new DataProviders(lookupDataProviders);
                _available_brokers = new DataProviders(brokers);
            }
        }

        public static DataProviders AvailableDataProviders
        {
            get { return _available_data_providers; }
        }

        public static DataProviders AvailableHistoricalBarDataProviders
        {
            get { return _available_historical_bar_data_providers; }
        }

        public static DataProviders AvailableRealTimeBarDataProviders
        {
            get { return _available_real_time_bar_data_providers; }
        }

        public static DataProviders AvailableRealTimeDataProviders
        {
            get { return _available_real_time_data_providers; }
        }

        public static DataProviders AvailableLookupDataProviders
        {
            get { return _available_lookup_data_providers; }
        }

        public static DataProviders AvailableBrokers
        {
            get { return _available_brokers; }
        }

        public DataProviderInfo this[int i]
        {
            // The index is a position within this wrapper's list as given by GetByIndex, not a
            // position in any other category's list.
            get { return _data_providers_holded_by_this_instance.GetByIndex(i); }
        }

        public DataProviderInfo this[string dataProviderName]
        {
            get { return _data_providers_holded_by_this_instance[dataProviderName]; }
        }

        public int IndexOf(string dataProviderName)
        {
            // Gives the position of the name as used by the int indexer.
            return _data_providers_holded_by_this_instance.IndexOfKey(dataProviderName);
        }

        public bool Contains(string dataProviderName)
        {
            // Returns false rather than failing when no list was supplied; Count likewise returns
            // 0.
            return _data_providers_holded_by_this_instance != null &&
                   _data_providers_holded_by_this_instance.ContainsKey(dataProviderName);
        }

        public int Count
        {
            get
            {
                if (_data_providers_holded_by_this_instance == null) return 0;
                return _data_providers_holded_by_this_instance.Count;
            }
        }
    }
}
