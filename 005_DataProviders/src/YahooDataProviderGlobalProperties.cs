using System.ComponentModel;
using talmeZa.Data.Providers;

namespace DataProviders
{
    internal class YahooDataProviderGlobalProperties : DataProviderGlobalProperties
    {
        private string _historical_server = "http://ichart.finance.yahoo.com";
        private string _quotes_server = "http://finance.yahoo.com";

        /// <summary>
        /// The server of the historical bars (its table.csv).
        /// </summary>
        [CategoryAttribute("Connection")]
        [System.ComponentModel.DescriptionAttribute("Address of the historical data server, as http://host[:port]")]
        public string HistoricalServer
        {
            get { return _historical_server; }
            set { _historical_server = value; }
        }

        /// <summary>
        /// The server of the real-time quotes (its d/quotes.csv) and of the symbol lookup.
        /// </summary>
        [CategoryAttribute("Connection")]
        [System.ComponentModel.DescriptionAttribute("Address of the quotes and symbol lookup server, as http://host[:port]")]
        public string QuotesServer
        {
            get { return _quotes_server; }
            set { _quotes_server = value; }
        }
    }
}
