using talmeZa.Data.Providers;

namespace DataProviders
{
	// Empty for now
	internal class ASCIIDataProviderGlobalProperties : DataProviderGlobalProperties
	{
	}
}
