/*
 * Short-sell market order that can execute only on the bar numbered one past its order bar and
 * counts as expired on any later bar.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
	public class SellShortNextBarAtMarketOrder : SellShortOrder
	{
		public SellShortNextBarAtMarketOrder(Strategy strategy, Bar orderBar, int quantity)
			: base(strategy, orderBar, quantity)
		{
		}

		public SellShortNextBarAtMarketOrder(Strategy strategy, Bar orderBar, string name, int quantity)
			: base(strategy, orderBar, name, quantity)
		{
		}

		public override TradeOrderType Type
		{
			get { return TradeOrderType.NextBarAtMarket; }
		}

		protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
		{
			if(bar.BarNumber == this.OrderBar.BarNumber + 1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Bar OrderBar+1 itself is not yet expired, so the order stays live for exactly one bar.
		/// </summary>
		public override bool IsExpired(Bar bar)
		{
			return bar.BarNumber > this.OrderBar.BarNumber + 1;
		}
	}
}
