/*
 * Holds the random provider's SimulateReconnections flag. When it is true, Run raises a connection
 * error and stops after a fixed number of real-time loop passes.
 */
using System.ComponentModel;
using talmeZa.Data.Providers;

namespace DataProviders
{
    internal class RandomDataProviderPrivateProperties : DataProviderPrivateProperties
    {
        private bool _SimulateReconnections;

        [Category("RealTime Bars")]
        public bool SimulateReconnections
        {
            get
            {
                return _SimulateReconnections;
            }
            set
            {
                _SimulateReconnections = value;
            }
        }
    }
}
