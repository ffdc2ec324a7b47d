/*
 * Void delegate passing only an Instrument, without a sender.
 */
using talmeZa.Instruments;

namespace talmeZa.Trading
{
	public delegate void InstrumentEventHandler( Instrument instrument );
}
