/*
 * Abstract subclass of DataProviderProperties that adds no members of its own.
 */
namespace talmeZa.Data.Providers
{
    public abstract class DataProviderPrivateProperties : DataProviderProperties
    {
        public DataProviderPrivateProperties()
        {
        }
    }
}
