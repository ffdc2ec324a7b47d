/*
 * Holds the inputs for one instrument lookup: instrument type, a symbol or root string, the
 * exchange in both Exchange and SupportedExchange form, and a real-time flag.
 */
using talmeZa.Instruments;

namespace talmeZa.Data.Providers
{
    public class InstrumentLookupRequest
    {
        public bool RealTimeLookup;
        public InstrumentType InstrumentType;
        public string SymbolOrRoot;
        public Exchange Exchange;
        public SupportedExchange SupportedExchange;
        

        /// <summary>
        /// Copies each argument into the matching public field with no checks, so null values are
        /// stored as given.
        /// </summary>
        public InstrumentLookupRequest(InstrumentType instrumentType, string symbolOrRoot, Exchange exchange, SupportedExchange supportedExchange, bool realTimeLookup)
        {
            InstrumentType = instrumentType;
            SymbolOrRoot = symbolOrRoot;
            Exchange = exchange;
            SupportedExchange = supportedExchange;
            RealTimeLookup = realTimeLookup;
        }


    }
}
