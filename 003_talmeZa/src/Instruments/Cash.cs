/*
 * Cash instrument type. It adds no state to Instrument and only forwards all constructor arguments
 * to the base. It reports its type as Cash through both the enum and the string.
 */
namespace talmeZa.Instruments
{
	[melretix.Serialization.CustomSerializable("{3099E59A-D124-4f7e-A2A3-0AF504F45D1D}")]
	public class Cash : Instrument, melretix.Serialization.ICustomSerializable
	{
		public Cash(string symbolName, string symbolRoot, string description, talmeZa.Data.Providers.IDataProvider dataProvider, talmeZa.Data.Providers.IDataProvider separateRealTimeDataProvider, Exchange exchange, Calendar calendar, double minMove, double priceScale, double bigPointValue, InstrumentPriceScale instrumentPriceScale) : base(symbolName, symbolRoot, description, dataProvider, separateRealTimeDataProvider, exchange, calendar, minMove, priceScale, bigPointValue, instrumentPriceScale)
		{
		}

		public Cash(melretix.Serialization.Serializer serializer) : base(serializer)
		{
		}

        /// <summary>
        /// The base serialized data is nested inside a "Cash" element. The serializer constructor
        /// adds nothing and leaves all reading to the base.
        /// </summary>
        public override void Serialize(melretix.Serialization.Serializer serializer)
        {
            serializer.StartElement("Cash");
            base.Serialize(serializer);
            serializer.EndElement();
        }

        /// <summary>
        /// This string and the InstrumentType value below both name Cash and are kept in step by
        /// hand.
        /// </summary>
        public override string InstrumentTypeString { get { return "Cash"; } }
        public override InstrumentType InstrumentType { get { return InstrumentType.Cash; } }
    }
}
