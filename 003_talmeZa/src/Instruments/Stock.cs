/*
 * Defines the stock kind of instrument. Every construction argument goes straight to the
 * Instrument base, and the class registers for custom serialization under a fixed GUID. It
 * identifies itself as a stock through both the InstrumentType enum and a display string, and it
 * wraps the base class's serialized output in a "Stock" element.
 */
using talmeZa.Data.Providers;
using talmeZa.Instruments.Collections;
using talmeZa.Instruments;
using melretix.Serialization;

namespace talmeZa.Instruments
{
    //--- serialization Id and methods
    [CustomSerializable("{1316906E-8D91-4156-B9AF-1939E5316A65}")]
    public class Stock:Instrument, ICustomSerializable
    {
        #region Constructors
        public Stock(string symbolName, string symbolRoot, string description, IDataProvider dataProvider,
            IDataProvider separateRealTimeDataProvider, Exchange exchange, Calendar calendar, double minMove,
            double priceScale, double bigPointValue, InstrumentPriceScale instrumentPriceScale)
            : base(symbolName, symbolRoot, description, dataProvider,
            separateRealTimeDataProvider, exchange, calendar, minMove,
            priceScale, bigPointValue, instrumentPriceScale)
        {
            
        }

        /// <summary>
        /// Rebuilds a stock from serialized data, leaving all reading to the base constructor.
        /// </summary>
        public Stock(Serializer serializer):base(serializer)
        {
           
        }
        #endregion


        #region Public Functions

        public override void Serialize(Serializer serializer)
        {
            // StartElement and EndElement bracket the base output, so the base fields end up
            // nested inside the Stock element.
            serializer.StartElement("Stock");
            base.Serialize(serializer);
            serializer.EndElement();
        }

        #endregion

        #region Public Properties

        public override string InstrumentTypeString
        {
            get
            {
                return "Stock";
            }
        }

        public override InstrumentType InstrumentType
        {
            get { return InstrumentType.Stock; }
        }
        #endregion
    }
}
