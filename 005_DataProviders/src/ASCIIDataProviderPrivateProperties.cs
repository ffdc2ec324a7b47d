using talmeZa.Data.Providers;

namespace DataProviders
{
	// Empty for now
	internal class ASCIIDataProviderPrivateProperties : DataProviderPrivateProperties
	{
	}
}
