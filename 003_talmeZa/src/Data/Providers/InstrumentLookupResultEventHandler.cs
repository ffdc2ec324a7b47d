/*
 * Unlike the other handlers here, this delegate returns an Instrument to the raiser.
 */
using talmeZa.Instruments;

namespace talmeZa.Data.Providers
{
	public delegate Instrument InstrumentLookupResultEventHandler( object sender, InstrumentLookupResultEventArgs e );
}
