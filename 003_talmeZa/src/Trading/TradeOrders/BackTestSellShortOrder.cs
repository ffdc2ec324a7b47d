using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
	/// <summary>
	/// A SellShortOrder that will only be executed during backtesting, on its own bar at a given
	/// price.
	/// </summary>
	public class BackTestSellShortOrder : SellShortOrder
	{
		double _price;

		public BackTestSellShortOrder(Strategy strategy, Bar orderBar, string name, double price, int quantity)
			: base(strategy, orderBar, name, quantity)
		{
			_price = price;
		}

		public override TradeOrderType Type
		{
			get { return TradeOrderType.Historical; }
		}

		protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
		{
			return bar.BarNumber == OrderBar.BarNumber;
		}

		public override bool IsExpired(Bar bar)
		{
			return bar.BarNumber > OrderBar.BarNumber;
		}

		protected override void FillOrder(Bar tradeBar, DateTime universalTradeTime, double tradePrice, int tradeQuantity)
		{
			base.FillOrder(tradeBar, universalTradeTime, tradePrice, tradeQuantity);
			// After the base fill, which would otherwise overwrite it with the trade price.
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
