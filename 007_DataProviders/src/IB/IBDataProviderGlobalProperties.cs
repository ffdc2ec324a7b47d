using System.ComponentModel;
using talmeZa.Data.Providers;

namespace DataProviders.IB
{
    /// <summary>
    /// Where the trading server (TWS or the gateway) listens, and the client id this program
    /// connects under.
    /// </summary>
    internal class IBDataProviderGlobalProperties : DataProviderGlobalProperties
    {
        private string _host = "127.0.0.1";
        private int _port = 7496;
        private int _client_id;

        /// <summary>
        /// Category and Description set how a PropertyGrid groups and labels these three
        /// properties.
        /// </summary>
        [Category("Connection"), Description("Host of the trading server.")]
        public string Host
        {
            get { return _host; }
            set { _host = value; }
        }

        [Category("Connection"), Description("Port the trading server accepts API connections on.")]
        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        [Category("Connection"), Description("Client id of the API connection.")]
        public int ClientId
        {
            get { return _client_id; }
            set { _client_id = value; }
        }
    }
}
