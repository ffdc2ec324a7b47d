/*
 * Defines a short-sale order that fills only on the bar it was placed on, and only at or above its
 * limit price. It expires once a later bar arrives, and back tests fill at the limit price itself.
 */
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
	public class SellShortAtLimitOrder : SellShortOrder
	{
		#region Local Variables
		double _limit_price = 0;
		#endregion Local Variables

		#region Constructors

		public SellShortAtLimitOrder(Strategy strategy, Bar orderBar, double limitPrice, int quantity)
			: base(strategy, orderBar, quantity)
		{
			_limit_price = limitPrice;
		}

		public SellShortAtLimitOrder(Strategy strategy, Bar orderBar, string name, double limitPrice, int quantity)
			: base(strategy, orderBar, name, quantity)
		{
			_limit_price = limitPrice;
		}
		#endregion Constructors

		#region TradeOrder Members
		public override TradeOrderType Type
		{
			get
			{
				return TradeOrderType.AtLimit;
			}
		}

		protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, System.DateTime currentUniversalTime)
		{
			// Example: a limit of 50.00 fills on its own bar at 50.20 or 50.00, not at 49.90, and
			// never on another bar.
			if(((IBarModifier)bar).BarNumber == ((IBarModifier)OrderBar).BarNumber && currentPrice >= _limit_price)
			{
				return true;
			}
			return false;
		}

		public override bool IsExpired(Bar bar)
		{
			return (((IBarModifier)bar).BarNumber > ((IBarModifier)base.OrderBar).BarNumber);
		}

		public override bool IsRealTimeStrategyOrder
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Ignores the current price and bar, so a back-test fill is booked exactly at the limit.
		/// </summary>
		protected override double GetBackTestPrice(double currentPrice, Bar currentBar)
		{
			return (_limit_price);
		}
		#endregion
	}
}
