/*
 * Subclass of DataProviderPrivateProperties that adds no members; its constructor is empty.
 */
using talmeZa.Data.Providers;

namespace DataProviders.IQFeed
{
    internal class IQFeedDataProviderPrivateProperties :
        DataProviderPrivateProperties
    {
        public IQFeedDataProviderPrivateProperties()
        {
        }
    }
}
