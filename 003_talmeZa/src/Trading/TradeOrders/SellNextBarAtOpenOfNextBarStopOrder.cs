/*
 * Sell order that can fill only on the bar right after the one it was placed on, only while the
 * strategy holds a position above zero, and only once the price falls to that bar's open plus a
 * relative offset. Back tests fill it at that stop level.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
	public class SellNextBarAtOpenOfNextBarStopOrder : SellOrder
	{
		double _relative_price;
		public SellNextBarAtOpenOfNextBarStopOrder(
			Strategy strategy, Bar orderBar, double relativePrice, int quantity, bool quantityIsTotal)
			: base(strategy, orderBar, quantity, quantityIsTotal)
		{
			this._relative_price = relativePrice;
		}
		public SellNextBarAtOpenOfNextBarStopOrder(
			Strategy strategy, Bar orderBar, string name, double relativePrice, int quantity, bool quantityIsTotal)
			: base(strategy, orderBar, name, quantity, quantityIsTotal)
		{
			this._relative_price = relativePrice;
		}
		public SellNextBarAtOpenOfNextBarStopOrder(Strategy strategy, Bar orderBar, string name, double relativePrice, int quantity, bool quantityIsTotal,
			bool sellFromSpecifyedEntry)
			: base(strategy, orderBar, name, quantity, quantityIsTotal, sellFromSpecifyedEntry)
		{
			this._relative_price = relativePrice;
		}

		public override TradeOrderType Type
		{
			get { return TradeOrderType.NextBarAtOpenOfNextBarStop; }
		}

		protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice,
			DateTime currentUniversalTime)
		{
			// For example, with an open of 100 and a relative price of -2, the order can execute
			// on bar OrderBar+1 when the current price is 98 or lower and the market position
			// value is above zero.
			if(this.Strategy.Context.TradeOrders.CurrentMarketPositionValue > 0 &&
				bar.BarNumber == this.OrderBar.BarNumber + 1 &&
				currentPrice <= bar.Open + _relative_price)
			{
				return true;
			}
			return false;
		}

		public override bool IsExpired(Bar bar)
		{
			return bar.BarNumber > this.OrderBar.BarNumber + 1;
		}

		protected override double GetBackTestPrice(double currentPrice, Bar currentBar)
		{
			return currentBar.Open + _relative_price;
		}
	}
}
