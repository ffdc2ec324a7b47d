/*
 * A sell-short stop order that can fill only on the bar right after its order bar. It fills when
 * the price is at or below that bar's open plus _relative_price. It expires once a later bar
 * arrives, and backtests fill at the open plus the offset.
 */
#region Using Directives

using System;

using melretix.Collections.Generic;

using talmeZa.Data;
using talmeZa.Analysis.Strategies;

#endregion

namespace talmeZa.Trading.TradeOrders
{
	/// <exclude />
	#region SellShortNextBarAtOpenOfNextBarStopOrder

	public class SellShortNextBarAtOpenOfNextBarStopOrder : SellShortOrder
	{
		#region Variable(s)
		
		/// <summary>
		/// Offset added to the next bar's open to get the trigger price, so a negative value sets
		/// the trigger below the open.
		/// </summary>
		private double _relative_price;
		
		#endregion

		#region Constructor(s)

		public SellShortNextBarAtOpenOfNextBarStopOrder( Strategy strategy, Bar orderBar, double relativePrice, int quantity )
			: base( strategy, orderBar, quantity )
		{
			_relative_price = relativePrice;
		}

		public SellShortNextBarAtOpenOfNextBarStopOrder( Strategy strategy,
			Bar orderBar, string name, double relativePrice, int quantity  )
			: base( strategy, orderBar, name, quantity )
		{
			_relative_price = relativePrice;
		}

		#endregion
		
		#region Properties

		public override TradeOrderType Type
		{
			get { return TradeOrderType.NextBarAtOpenOfNextBarStop; }
		}

        #endregion

        #region Methods

		protected override bool CanExecute( Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime )
		{
			// Open 100 and offset -0.5 give a trigger of 99.5. A price of 99.4 on the next bar
			// executes, while 99.6 does not.
			if( ((IBarModifier)bar).BarNumber == ((IBarModifier)OrderBar).BarNumber + 1 
				&& currentPrice <= bar.Open + _relative_price )
			{ return true; }
			return false;
		}

		public override bool IsExpired( Bar bar )
		{
			// Live only through the bar after the order bar, so two bars later the order has
			// expired.
			return ((IBarModifier)bar).BarNumber > ((IBarModifier)OrderBar).BarNumber + 1;
		}

		protected override double GetBackTestPrice( double currentPrice, Bar currentBar )
		{
			// Uses the trigger level instead of the price passed in.
			return currentBar.Open + _relative_price;
		}

		#endregion
	}

	#endregion
}
