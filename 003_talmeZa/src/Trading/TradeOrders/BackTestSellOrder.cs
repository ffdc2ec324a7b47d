/*
 * A back-test sell that runs only on its own order bar while a long position is open, and records
 * the given price as its fill price.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
	/// <summary>
	/// Sells a long position on the order bar itself at a given price.
	/// </summary>
	public class BackTestSellOrder : SellOrder
	{
		/// <summary>
		/// The price the order keeps after it fills, in place of the trade price.
		/// </summary>
		double _price;

		public BackTestSellOrder(Strategy strategy, Bar orderBar, double price, int quantity, bool quantityIsTotal)
			: base(strategy, orderBar, quantity, quantityIsTotal)
		{
			_price = price;
		}

		public BackTestSellOrder(Strategy strategy, Bar orderBar, string name, double price, int quantity, bool quantityIsTotal, bool sellFromSpecifiedEntry)
			: base(strategy, orderBar, name, quantity, quantityIsTotal, sellFromSpecifiedEntry)
		{
			_price = price;
		}

		public override TradeOrderType Type
		{
			get { return TradeOrderType.Historical; }
		}

		protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
		{
			// Runs only on the order bar while a long position is open.
			return Strategy.Context.TradeOrders.CurrentMarketPositionValue > 0 && bar.BarNumber == OrderBar.BarNumber;
		}

		/// <summary>
		/// After the order bar has passed, the order can no longer run.
		/// </summary>
		public override bool IsExpired(Bar bar)
		{
			return bar.BarNumber > OrderBar.BarNumber;
		}

		/// <summary>
		/// The given price is set after the base fill, so it is the price the order keeps.
		/// </summary>
		protected override void FillOrder(Bar tradeBar, DateTime universalTradeTime, double tradePrice, int tradeQuantity)
		{
			base.FillOrder(tradeBar, universalTradeTime, tradePrice, tradeQuantity);
			Price = _price;
		}

		public override bool IsRealTimeStrategyOrder
		{
			get { return true; }
		}

		public override bool IsUnrestrictedOrder
		{
			get { return true; }
		}
	}
}
