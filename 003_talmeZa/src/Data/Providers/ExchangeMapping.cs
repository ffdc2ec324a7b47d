/*
 * Loads a per-provider XML table that maps a data provider's exchange abbreviations to the
 * platform's exchange abbreviations, and answers lookups against it. The constructor finds the
 * file from the provider type's DataProviderAttribute, reads each ExchangeMapping element into a
 * SupportedExchange, and keys it by the provider's abbreviation. Every accessor takes the same
 * lock as the loading loop, so lookups never see the dictionary mid-change. A load failure is
 * logged and swallowed, leaving whatever entries were added before it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

using melretix;
using melretix.Logging;
using melretix.Application;

namespace talmeZa.Data.Providers
{
    public class ExchangeMapping
    {
        private object _lock = new object();

        /// <summary>
        /// Keyed by the data provider's abbreviation with the default string comparer, so lookups
        /// are case-sensitive.
        /// </summary>
        private Dictionary<string, SupportedExchange> _data_provider_to_platform_exchange_mapping =            
            new Dictionary<string, SupportedExchange>();

        public ExchangeMapping(Type dataProviderType)
        {            
            try
            {
                object[] attributes = dataProviderType.GetCustomAttributes(typeof(DataProviderAttribute), false);

                // A type without the attribute gets an empty mapping and no error.
                if (attributes != null && attributes.Length > 0)
                {
                    DataProviderAttribute dataProviderAttribute = attributes[0] as DataProviderAttribute;

                    XmlReaderSettings reader_settings = new XmlReaderSettings();
                    reader_settings.DtdProcessing = DtdProcessing.Parse;
                    // With the resolver set to null, a DTD is parsed but no external resource it
                    // names is fetched.
                    reader_settings.XmlResolver = null;

                    XPathDocument mapping_configuration;

                    // The file name is the attribute name, a space, then the GUID in upper case
                    // inside braces with a .xml extension, under Data\Providers\ExchangeMapping in
                    // the current version's base directory.
                    using (XmlReader reader = XmlReader.Create(ApplicationConfiguration.CurrentVersionBaseDirectory + "Data\\Providers\\ExchangeMapping\\" +
                        dataProviderAttribute.Name + " {" + dataProviderAttribute.Guid.ToString().ToUpper() + "}" + ".xml", reader_settings))
                    {
                        mapping_configuration = new XPathDocument(reader);
                    }

                    XPathNavigator navigator = mapping_configuration.CreateNavigator();
                    XPathNodeIterator iterator = navigator.Select(@"ExchangeMappings/ExchangeMapping");


                    lock (_lock)
                    {
                        while (iterator.MoveNext())
                        {
                            XPathNavigator inner_navigator = iterator.Current.SelectSingleNode(@"./Platform_Exchange");
                            // Platform_Exchange and DataProvider_Exchange are required: if either
                            // node is absent, SelectSingleNode yields null and the resulting
                            // exception ends the load.
                            string platform_exchange_abbreviation = inner_navigator.Value;

                            inner_navigator = iterator.Current.SelectSingleNode(@"./DataProvider_Exchange");
                            string data_provider_exchange_abbreviation = inner_navigator.Value;

                            SupportedExchange supported_exchange = new SupportedExchange(
                                data_provider_exchange_abbreviation, platform_exchange_abbreviation);

                            inner_navigator = iterator.Current.SelectSingleNode(@"./Description");

                            // Description is optional; an absent or empty element leaves it as the
                            // SupportedExchange constructor set it.
                            if (inner_navigator != null && inner_navigator.IsEmptyElement == false)
                            {
                                supported_exchange.Description = inner_navigator.Value;
                            }

                            // Add throws on a repeated provider abbreviation, which stops loading
                            // at that entry; earlier entries remain.
                            _data_provider_to_platform_exchange_mapping.Add(
                                data_provider_exchange_abbreviation, supported_exchange);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the constructor never rethrows, so callers may get an
                // empty or partial mapping.
                ExceptionLogger.Default.OnException(ex, false);
            }
            
        }

        public string GetPlatformExchangeAbbreviation(string dataProviderExchangeAbbreviation)
        {
            SupportedExchange supported_exchange = null;

            lock (_lock)
            {
                if (_data_provider_to_platform_exchange_mapping.TryGetValue(
                    dataProviderExchangeAbbreviation, out supported_exchange))
                {                                        
                    return supported_exchange.PlatformExchangeAbbreviation;
                }
                else
                {                                                            
                    // Unknown abbreviations give null rather than throwing.
                    return null;
                }
            }
        }

        public SupportedExchange GetSupportedExchange(string dataProviderExchangeName)
        {
            SupportedExchange supported_exchange = null;

            lock (_lock)
            {
                if (_data_provider_to_platform_exchange_mapping.TryGetValue(dataProviderExchangeName, out supported_exchange))
                {
                    return supported_exchange;
                }
                else
                {
                    return null;
                }
            }
        }

        public int ExchangesCount
        {
            get
            {
                lock (_lock)
                {
                    return _data_provider_to_platform_exchange_mapping.Count;
                }
            }
        }

        public List<SupportedExchange> GetSupportedExchangesList()
        {
            // Builds a new list on each call, so callers can change it without touching the
            // mapping, though the SupportedExchange objects are shared.
            List<SupportedExchange> ret_val = new List<SupportedExchange>();

            lock (_lock)
            {
                foreach (KeyValuePair<string, SupportedExchange> pair in _data_provider_to_platform_exchange_mapping)
                {
                    ret_val.Add(pair.Value);
                }
            }

            return ret_val;
        }
    }
}
