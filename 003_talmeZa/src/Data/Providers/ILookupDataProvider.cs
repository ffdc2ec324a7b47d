/*
 * Adds a lookup request call and two flags about how lookups are run.
 */
namespace talmeZa.Data.Providers
{
	public interface ILookupDataProvider : IBaseLookupDataProvider, IDataProvider
	{
		void RequestLookupData( InstrumentLookupRequest lookupRequest );
		bool ExchangeIsRequiredForLookup { get; }
		bool MakePlatformTopMostDuringLookup { get; }
	}
}
