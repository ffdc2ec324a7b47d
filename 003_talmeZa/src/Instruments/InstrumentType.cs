using System;

namespace talmeZa.Instruments
{
	/// <summary>
	/// Specifies the type of financial instrument
	/// </summary>
	public enum InstrumentType
	{
		/// <summary>
		/// Numbered in order, so reordering these members changes the stored values.
		/// </summary>
		Futures,
		FuturesOption,
		Stock,
		StockOption,
		Index,
		CurrencyOption,
		MutualFund,
		MoneyMarketFund,
		IndexOption,
		Cash,
		Bond,
		Spread,
		Forex,
		Composite,
	}
}
