/*
 * Pairs an exchange code used by a data provider with the platform's own code for it; the
 * constructor leaves Description null for callers to fill in.
 */
namespace talmeZa.Data.Providers {
    public class SupportedExchange {
        public string DataProviderExchangeAbbreviation;
        public string PlatformExchangeAbbreviation;
        public string Description;
        public SupportedExchange(string dataProviderExchangeAbbreviation, string platformExchangeAbbreviation) {
            DataProviderExchangeAbbreviation = dataProviderExchangeAbbreviation;
            PlatformExchangeAbbreviation = platformExchangeAbbreviation;
        }
    }
}
