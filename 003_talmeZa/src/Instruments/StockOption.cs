/*
 * Stock option instrument. It adds no state to Option and forwards every constructor argument
 * unchanged, with or without an expiry year and month. It serializes inside a "StockOption"
 * element and reports StockOption as its type through both the enum and the string.
 */
namespace talmeZa.Instruments
{
	[melretix.Serialization.CustomSerializable("{99345EBB-37A1-4d09-A467-F22D0010C522}")]
	public class StockOption : Option, melretix.Serialization.ICustomSerializable
	{
		/// <summary>
		/// This overload passes the expiry year and month to Option.
		/// </summary>
		public StockOption(string symbolName, string symbolRoot, string description, talmeZa.Data.Providers.IDataProvider dataProvider, talmeZa.Data.Providers.IDataProvider separateRealTimeDataProvider, Exchange exchange, Calendar calendar, double minMove, double priceScale, double bigPointValue, InstrumentPriceScale instrumentPriceScale, bool isPut, double strikePrice, int expiryYear, int expiryMonth) : base (symbolName, symbolRoot, description, dataProvider, separateRealTimeDataProvider, exchange, calendar, minMove, priceScale, bigPointValue, instrumentPriceScale, isPut, strikePrice, expiryYear, expiryMonth)
		{
		}

		/// <summary>
		/// This overload has no expiry arguments and uses the Option constructor that takes only
		/// put/call and strike.
		/// </summary>
		public StockOption(string symbolName, string symbolRoot, string description, talmeZa.Data.Providers.IDataProvider dataProvider, talmeZa.Data.Providers.IDataProvider separateRealTimeDataProvider, Exchange exchange, Calendar calendar, double minMove, double priceScale, double bigPointValue, InstrumentPriceScale instrumentPriceScale, bool isPut, double strikePrice) : base(symbolName, symbolRoot, description, dataProvider, separateRealTimeDataProvider, exchange, calendar, minMove, priceScale, bigPointValue, instrumentPriceScale, isPut, strikePrice)
		{
		}

		public StockOption(melretix.Serialization.Serializer serializer) : base(serializer)
		{
		}

		/// <summary>
		/// The base serialized data is nested inside a "StockOption" element. The serializer
		/// constructor adds nothing of its own.
		/// </summary>
		public override void Serialize(melretix.Serialization.Serializer serializer)
        {
            serializer.StartElement("StockOption");
            base.Serialize(serializer);
            serializer.EndElement();
        }

        /// <summary>
        /// This string and the enum value on the next line are set separately and must match.
        /// </summary>
        public override string InstrumentTypeString { get { return "StockOption"; } }
		public override InstrumentType InstrumentType { get { return InstrumentType.StockOption; } }
    }
}
