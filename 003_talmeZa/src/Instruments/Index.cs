/*
 * An instrument for indexes. Both constructors pass every argument straight to Instrument.
 * Serialize writes the base data inside an "Index" element, and the type string and enum value
 * both identify it as an index. CanBeTraded is overridden to always return false.
 */
#region

using melretix.Serialization;
using talmeZa.Data.Providers;

#endregion

namespace talmeZa.Instruments
{
	[CustomSerializable("{03FEC269-A49E-4988-AEAE-A2CD4D4F5FBD}")]
	public class Index : Instrument, ICustomSerializable
	{
		public Index(string symbolName, string symbolRoot, string description,
			IDataProvider dataProvider, IDataProvider separateRealTimeDataProvider,
			Exchange exchange, Calendar calendar,
			double minMove, double priceScale, double bigPointValue,
			InstrumentPriceScale instrumentPriceScale)
			: base(symbolName, symbolRoot, description,
			dataProvider, separateRealTimeDataProvider,
			exchange, calendar,
			minMove, priceScale, bigPointValue,
			instrumentPriceScale)
		{
		}

		public Index(Serializer serializer)
			: base(serializer)
		{
		}

		/// <summary>
		/// The base data is written between StartElement and EndElement, so it is nested inside the
		/// Index element.
		/// </summary>
		public override void Serialize(Serializer serializer)
		{
			serializer.StartElement("Index");
			base.Serialize(serializer);
			serializer.EndElement();
		}

		public override string InstrumentTypeString
		{
			get { return "Index"; }
		}

		public override InstrumentType InstrumentType
		{
			get { return InstrumentType.Index; }
		}

		public override bool CanBeTraded
		{
			get { return false; }
		}
	}
}
