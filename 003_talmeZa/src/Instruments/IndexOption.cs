/*
 * Option instrument of the index kind. The two main constructors pass every argument unchanged to
 * Option, one with expiry year and month and one without, and the serializer constructor restores
 * state through Option. Serialize wraps the base data in an IndexOption element, and both the type
 * string and InstrumentType report the index option kind. The CustomSerializable attribute gives
 * the class a fixed identifier for the serializer.
 */
using System;

using melretix.Serialization;
using talmeZa.Data.Providers;

namespace talmeZa.Instruments
{
    [CustomSerializable("{1F614CFA-4266-4f88-8AF7-B86A7EB6CCF6}")]
    public class IndexOption: Option, ICustomSerializable
    {
        public IndexOption(string symbolName, String symbolRoot, string description, IDataProvider dataProvider,
                 IDataProvider separateRealTimeDataProvider,
                 Exchange exchange, Calendar calendar, double minMove, double priceScale, double bigPointValue,
                 InstrumentPriceScale instrumentPriceScale, bool isPut, double strikePrice, int expiryYear, int expiryMonth)
            :base(symbolName, symbolRoot, description, dataProvider, separateRealTimeDataProvider, exchange, calendar, minMove, priceScale, bigPointValue,
                 instrumentPriceScale, isPut, strikePrice, expiryYear, expiryMonth)
        {
        }

        /// <summary>
        /// Leaves out expiry year and month; Option's matching constructor decides what they
        /// become.
        /// </summary>
        public IndexOption(string symbolName, String symbolRoot, string description, IDataProvider dataProvider,
                 IDataProvider separateRealTimeDataProvider,
                 Exchange exchange, Calendar calendar, double minMove, double priceScale, double bigPointValue,
                 InstrumentPriceScale instrumentPriceScale, bool isPut, double strikePrice)
            : base(symbolName, symbolRoot, description, dataProvider, separateRealTimeDataProvider, exchange, calendar, minMove, priceScale, bigPointValue,
                 instrumentPriceScale, isPut, strikePrice)
        { 
        }

        /// <summary>
        /// Nothing index-specific is stored, so the state is read entirely by Option's serializer
        /// constructor.
        /// </summary>
        public IndexOption(Serializer serializer)
            : base(serializer)
        {
        }

        public override void Serialize(Serializer serializer)
        {
            // StartElement is matched by EndElement after the base data, so Option's fields end up
            // nested inside the IndexOption element.
            serializer.StartElement("IndexOption");
            base.Serialize(serializer);
            serializer.EndElement();
        }

        public override string InstrumentTypeString
        {
            get
            {
                return "IndexOption";
            }
        }
        public override InstrumentType InstrumentType
        {
            get
            {
                return InstrumentType.IndexOption;
            }
        }
    }
}
