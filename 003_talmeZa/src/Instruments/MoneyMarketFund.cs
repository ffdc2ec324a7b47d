/*
 * An instrument for money market funds. Both constructors pass every argument straight to
 * Instrument. Serialize writes the base data inside a "MoneyMarketFund" element, and the type
 * string and enum value both identify it as this type. It does not override CanBeTraded, so it
 * takes that value from Instrument.
 */
#region

using melretix.Serialization;
using talmeZa.Data.Providers;

#endregion

namespace talmeZa.Instruments
{
	[CustomSerializable("{5879A56A-5C1B-4fbf-A6D9-1A6F2229F6F5}")]
	public class MoneyMarketFund : Instrument, ICustomSerializable
	{
		public MoneyMarketFund(string symbolName, string symbolRoot, string description,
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

		public MoneyMarketFund(Serializer serializer)
			: base(serializer)
		{
		}

		/// <summary>
		/// The element name must match the type string so that each instrument type keeps its own
		/// element.
		/// </summary>
		public override void Serialize(Serializer serializer)
		{
			serializer.StartElement("MoneyMarketFund");
			base.Serialize(serializer);
			serializer.EndElement();
		}

		public override string InstrumentTypeString
		{
			get { return "MoneyMarketFund"; }
		}

		public override InstrumentType InstrumentType
		{
			get { return InstrumentType.MoneyMarketFund; }
		}
	}
}
