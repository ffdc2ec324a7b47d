/*
 * Empty settings type for this provider; it adds nothing to its base.
 */
using talmeZa.Data.Providers;

namespace DataProviders.BarChart
{
    class BarChartDataProviderPrivateProperties : DataProviderPrivateProperties
    {
        public BarChartDataProviderPrivateProperties() { }
    }
}
