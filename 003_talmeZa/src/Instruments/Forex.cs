/*
 * Currency-pair instrument. Both constructors pass everything unchanged to Instrument. Serialize
 * wraps the base output in a "Forex" element, and the type string and enum are fixed to Forex.
 */
#region using

using melretix;
using melretix.Collections.Generic;
using melretix.Serialization;
using melretix.Threading;
using talmeZa.Data;
using talmeZa.Data.Providers;

#endregion using

namespace talmeZa.Instruments
{
	/// <summary>
	/// Valutas, Forex
	/// </summary>
	[CustomSerializable( "{0E1F9CEF-DD7F-4fe2-9EB0-F4084D749BCB}" ) ]
	public class Forex : Instrument
	{
		#region Construciton

		public Forex
		(
				string symbolName,
				string symbolRoot,
				string description,
				IDataProvider dataProvider,
				IDataProvider separateRealTimeDataProvider,
				Exchange exchange,
				Calendar calendar,
				double minMove,
				double priceScale,
		    double bigPointValue,
				InstrumentPriceScale instrumentPriceScale
				)
			:
			base( symbolName, symbolRoot, description, dataProvider, separateRealTimeDataProvider, exchange, calendar, minMove, priceScale, bigPointValue, instrumentPriceScale )
		{
		}

		/// <summary>
		/// Loading constructor; base reads the state, and this type adds no fields of its own.
		/// </summary>
		public Forex( Serializer serializer ) :
			base( serializer )
		{
		}

		#endregion Construciton

		public override void Serialize( Serializer serializer )
		{
			// Loading must find the same "Forex" wrapper that saving writes around the base
			// content.
			serializer.StartElement( "Forex" );
			base.Serialize( serializer );
			serializer.EndElement();
		}

		#region PropertyTable Properties

		public override string InstrumentTypeString
		{
			get
			{
				return "Forex";
			}
		}

		public override InstrumentType InstrumentType
		{
			get
			{
				return InstrumentType.Forex;
			}
		}

		#endregion PropertyTable Properties

	}
}
