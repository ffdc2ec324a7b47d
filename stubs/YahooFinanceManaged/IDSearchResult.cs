// Stands in for YahooFinanceManaged.Data.IDSearchResult and YahooFinanceManaged.Enums.
// FinancialSecurityType of the YahooFinanceManaged library: one match of a symbol lookup.
namespace YahooFinanceManaged.Enums
{
    public enum FinancialSecurityType
    {
        Stock,
        Index,
        StockIndex,
        MutualFund,
        MoneyMarketFund,
        Bond,
        CommodityFutures,
    }
}

namespace YahooFinanceManaged.Data
{
    using YahooFinanceManaged.Enums;

    public class IDSearchResult
    {
        public IDSearchResult(string id, string name, FinancialSecurityType type)
        {
            ID = id;
            Name = name;
            Type = type;
        }

        public string ID { get; private set; }
        public string Name { get; private set; }
        public FinancialSecurityType Type { get; private set; }
    }
}
