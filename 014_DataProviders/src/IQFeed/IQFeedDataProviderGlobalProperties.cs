/*
 * Subclass of DataProviderGlobalProperties that adds no members; its constructor is empty.
 */
using talmeZa.Data.Providers;

namespace DataProviders.IQFeed
{
    internal class IQFeedDataProviderGlobalProperties :
        DataProviderGlobalProperties
    {
        public IQFeedDataProviderGlobalProperties()
        {
            
        }
    }
}
