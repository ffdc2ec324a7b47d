/*
 * Adds to IDataProvider one lookup-result event whose handlers return an Instrument.
 */
using talmeZa.Instruments;

namespace talmeZa.Data.Providers
{
	public interface IBaseLookupDataProvider : IDataProvider
	{
		event InstrumentLookupResultEventHandler InstrumentLookupResult;
	}
}
