/*
 * Instrument-specific list type that takes all its behaviour from
 * GenericListCollectionBaseWithEvents.
 */
using melretix.Collections.Generic;

namespace talmeZa.Instruments.Collections
{
	public class InstrumentCollection : GenericListCollectionBaseWithEvents<Instrument>
	{

			
			#region Constructors
		public InstrumentCollection()
		{
		}

			#endregion

		
	}
}
