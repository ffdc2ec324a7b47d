using talmeZa.Data.Controls;
using talmeZa.Data.Providers;
using talmeZa.Application.Structures;

namespace DataProviders.IQFeed
{
    /// <summary>
    /// Adds no members to DataProviderPrivateProperties.
    /// </summary>
    internal class IQFeedDataProviderPrivateProperties :
        DataProviderPrivateProperties
    {
        public IQFeedDataProviderPrivateProperties()
        {
        }
    }
}
