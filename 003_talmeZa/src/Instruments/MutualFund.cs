/*
 * Defines a mutual-fund instrument that adds no state of its own. Both constructors pass
 * everything to Instrument, and serialization wraps the base output in a MutualFund element.
 */
using talmeZa.Data.Providers;
using melretix.Serialization;

namespace talmeZa.Instruments
{
	/// <summary>
	/// Mutual Fund Class
	/// </summary>
	[CustomSerializable("{2F785146-72C7-44dc-9073-54E6B2D093AC}")]
	public class MutualFund : Instrument, ICustomSerializable
	{
		public MutualFund(string symbolName, string symbolRoot, string description, IDataProvider dataProvider, IDataProvider separateRealTimeDataProvider, Exchange exchange, Calendar calendar, double minMove, double priceScale, double bigPointValue, InstrumentPriceScale instrumentPriceScale) :
			base(symbolName, symbolRoot, description, dataProvider, separateRealTimeDataProvider, exchange, calendar, minMove, priceScale, bigPointValue, instrumentPriceScale)
		{
		}

		/// <summary>
		/// Rebuilds the instrument from serialized data; this constructor reads nothing itself.
		/// </summary>
		public MutualFund(Serializer serializer) 
			: base(serializer)
		{ }

		public override void Serialize(Serializer serializer)
		{
			// The element opens before the base writes its content and closes after it, so the
			// base data stays nested inside MutualFund.
			serializer.StartElement("MutualFund");
			base.Serialize(serializer);
			serializer.EndElement();
		}

		public override string InstrumentTypeString
		{
			get { return "MutualFund"; }
		}

		public override InstrumentType InstrumentType
		{
			get	{ return InstrumentType.MutualFund;	}
		}
	}
}
