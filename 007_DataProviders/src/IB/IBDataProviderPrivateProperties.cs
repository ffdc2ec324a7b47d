using talmeZa.Data.Providers;

namespace DataProviders.IB
{
    // Empty for now
    internal class IBDataProviderPrivateProperties : DataProviderPrivateProperties
    {
    }
}
