/*
 * Holds the random provider's OneBarLoadDelay, the pause in milliseconds that Run adds after each
 * bar while reordering history. Negative values are rejected, including values loaded through
 * serialization.
 */
using System;
using System.ComponentModel;
using talmeZa.Data.Providers;

namespace DataProviders
{
    internal class RandomDataProviderGlobalProperties : DataProviderGlobalProperties
    {
        private int _OneBarLoadDelay;

        [Category("Historical Bars"), Description("Allows to simulate lengthly loading process. Time in milliseconds.")]
        public int OneBarLoadDelay
        {
            get
            {
                return _OneBarLoadDelay;
            }
            set
            {
                if (value < 0)
                {
                    throw new Exception("OneBarLoadDelay must be >= 0");
                }

                _OneBarLoadDelay = value;
            }
        }
    }
}
