/*
 * Defines a short-sale market order that can execute at any price on the bar it was placed on, and
 * expires once a later bar arrives.
 */
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
	public class SellShortAtMarketOrder : SellShortOrder
	{
		public SellShortAtMarketOrder(Strategy strategy, Bar orderBar, int quantity)
			: base(strategy, orderBar, quantity)
		{
		}

		public SellShortAtMarketOrder(Strategy strategy, Bar orderBar, string name, int quantity)
			: base(strategy, orderBar, name, quantity)
		{
		}

		#region TradeOrder Members
		public override TradeOrderType Type
		{
			get
			{
				return TradeOrderType.AtMarket;
			}
		}

		protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, System.DateTime currentUniversalTime)
		{
			// Checks only the bar number and ignores price and time, so the order fills on its own
			// bar whatever the price.
			if(((IBarModifier)bar).BarNumber == ((IBarModifier)OrderBar).BarNumber)
			{
				return true;
			}
			return false;
		}

		public override bool IsExpired(Bar bar)
		{
			// Marks the order expired at any later bar number, so an unfilled order does not carry
			// forward.
			return (((IBarModifier)bar).BarNumber > ((IBarModifier)base.OrderBar).BarNumber);
		}

		public override bool IsRealTimeStrategyOrder
		{
			get
			{
				return true;
			}
		}
		#endregion
	}
}
