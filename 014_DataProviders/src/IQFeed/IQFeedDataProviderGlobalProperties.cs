using talmeZa.Data.Providers;
using talmeZa.Data.Controls;
using talmeZa.Application.Structures;

namespace DataProviders.IQFeed
{
    /// <summary>
    /// Adds no members to DataProviderGlobalProperties.
    /// </summary>
    internal class IQFeedDataProviderGlobalProperties :
        DataProviderGlobalProperties
    {
        public IQFeedDataProviderGlobalProperties()
        {
            
        }
    }
}
