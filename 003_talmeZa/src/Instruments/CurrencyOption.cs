/*
 * Currency option instrument. It adds no state to Option, whose constructors receive every
 * argument unchanged, including put/call, strike and optional expiry. Its own behaviour is limited
 * to serializing inside a "CurrencyOption" element and reporting CurrencyOption as its type.
 */
namespace talmeZa.Instruments
{
	[melretix.Serialization.CustomSerializable("{BC08EAF5-2601-49f1-9AA0-8CF2C830BC54}")]
	public class CurrencyOption : Option, melretix.Serialization.ICustomSerializable
	{
		/// <summary>
		/// This overload passes the expiry year and month to Option.
		/// </summary>
		public CurrencyOption(string symbolName, string symbolRoot, string description, talmeZa.Data.Providers.IDataProvider dataProvider, talmeZa.Data.Providers.IDataProvider separateRealTimeDataProvider, Exchange exchange, Calendar calendar, double minMove, double priceScale, double bigPointValue, InstrumentPriceScale instrumentPriceScale, bool isPut, double strikePrice, int expiryYear, int expiryMonth) : base(symbolName, symbolRoot, description, dataProvider, separateRealTimeDataProvider, exchange, calendar, minMove, priceScale, bigPointValue, instrumentPriceScale, isPut, strikePrice, expiryYear, expiryMonth)
		{
		}

		/// <summary>
		/// This overload omits expiry and calls the Option constructor that takes only put/call and
		/// strike.
		/// </summary>
		public CurrencyOption(string symbolName, string symbolRoot, string description, talmeZa.Data.Providers.IDataProvider dataProvider, talmeZa.Data.Providers.IDataProvider separateRealTimeDataProvider, Exchange exchange, Calendar calendar, double minMove, double priceScale, double bigPointValue, InstrumentPriceScale instrumentPriceScale, bool isPut, double strikePrice) : base(symbolName, symbolRoot, description, dataProvider, separateRealTimeDataProvider, exchange, calendar, minMove, priceScale, bigPointValue, instrumentPriceScale, isPut, strikePrice)
		{
		}

		public CurrencyOption(melretix.Serialization.Serializer serializer) : base(serializer)
		{
		}

        /// <summary>
        /// The base output is wrapped in a "CurrencyOption" element. The serializer constructor
        /// above only passes the serializer to the base.
        /// </summary>
        public override void Serialize(melretix.Serialization.Serializer serializer)
        {
            serializer.StartElement("CurrencyOption");
            base.Serialize(serializer);
            serializer.EndElement();
        }

        /// <summary>
        /// This string and the enum value on the next line are set separately and must be changed
        /// together.
        /// </summary>
        public override string InstrumentTypeString { get { return "CurrencyOption"; } }
		public override InstrumentType InstrumentType { get { return InstrumentType.CurrencyOption; } }
    }
}
