/*
 * Two Modify overloads: a new start time with bars back, or a new end time alone.
 */
using System;

namespace talmeZa.Instruments
{
	public interface IInstrumentDataRangeModifier
	{
		void Modify( DateTime newStartTime, int newBarsBack );
		void Modify( DateTime newEndTime );
	}	
}
