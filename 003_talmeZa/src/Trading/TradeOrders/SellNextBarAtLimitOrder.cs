/*
 * Limit order that closes a long position on the bar after the one it was created on. It executes
 * when the current price is at or above the limit, and expires after that single bar. In
 * backtests, fills are priced at the limit.
 */
#region using

using System;
using melretix;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

#endregion using

namespace talmeZa.Trading.TradeOrders
{
	/// <summary>
	/// Закрывает длинную позицию на следующем баре по лимитной цене
	/// </summary>
	public class SellNextBarAtLimitOrder : SellOrder
	{
		double
			_limit_price;

		#region Constructors

		public SellNextBarAtLimitOrder( Strategy strategy, Bar orderBar, double limitPrice, int quantity, bool quantityIsTotal )
			: base( strategy, orderBar, quantity, quantityIsTotal )
		{
			_limit_price = limitPrice;
		}

		public SellNextBarAtLimitOrder( Strategy strategy, Bar orderBar, string name, double limitPrice, int quantity, bool quantityIsTotal )
			: base( strategy, orderBar, name, quantity, quantityIsTotal )
		{
			_limit_price = limitPrice;
		}

		public SellNextBarAtLimitOrder( Strategy strategy, Bar orderBar, string name, double limitPrice, int quantity, bool quantityIsTotal, bool sellFromSpecifyedEntry )
			: base( strategy, orderBar, name, quantity, quantityIsTotal, sellFromSpecifyedEntry )
		{
			_limit_price = limitPrice;
		}

		#endregion Constructors

		#region PropertyTable Properties

		public override TradeOrderType Type
		{
			get
			{
				return TradeOrderType.NextBarAtLimit;
			}
		}

		#endregion PropertyTable Properties

		#region Overriden Members

		/// <summary>
		/// Example: order bar 10, limit 50, long position. Price 50.5 on bar 11 executes, while 49
		/// on bar 11 does not. Bar 10 is too early, and bar 12 is covered by IsExpired.
		/// </summary>
		protected override bool CanExecute( Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime )
		{
			if( Strategy.Context.TradeOrders.CurrentMarketPositionValue > 0 &&
				( (IBarModifier)bar ).BarNumber == ( (IBarModifier)OrderBar ).BarNumber + 1 &&
				currentPrice >= _limit_price )
			{
				return true;
			}

			return false;
		}

		#endregion Overriden Members

		#region Expiration

		public override bool IsExpired( Bar bar )
		{
			// The order lives through the next bar only; for order bar 10, bar 12 expires it.
			return ( ( (IBarModifier)bar ).BarNumber > ( (IBarModifier)OrderBar ).BarNumber + 1 );
		}

		#endregion Expiration

		#region Backtest Price

		protected override double GetBackTestPrice( double currentPrice, Bar currentBar )
		{
			// Backtest fills use the limit price, even when currentPrice has gone beyond it.
			return _limit_price;
		}

		#endregion Backtest Price

	}
}
