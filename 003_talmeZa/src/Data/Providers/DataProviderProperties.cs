/*
 * Base type for a provider's settings; PropertiesAreComplete reports true unless a subclass
 * overrides it.
 */
namespace talmeZa.Data.Providers
{
    using System.ComponentModel;
    using melretix.Windows.Forms;

    public abstract class DataProviderProperties
    {
        public DataProviderProperties()
        {
        }

        /// <summary>
        /// Browsable(false) keeps this flag out of property-grid displays while code can still read
        /// it.
        /// </summary>
        [Browsable (false)]
        public virtual bool PropertiesAreComplete
        {
            get { return true; }
        }
    }
}
