/*
 * Historical buy-to-cover order used in backtests. It can execute only on the bar it was created
 * on, and only while the position is short. It expires once a later bar arrives. After filling,
 * Price is replaced by the price supplied at construction.
 */
#region using

using System;
using melretix;
using melretix.Threading;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

#endregion using

namespace talmeZa.Trading.TradeOrders
{
	public class BackTestBuyToCoverOrder : BuyToCoverOrder
	{
		double _price;

		public BackTestBuyToCoverOrder( Strategy strategy, Bar orderBar, double price, int quantity, bool quantityIsTotal ) :
			base( strategy, orderBar, quantity, quantityIsTotal )
		{
			_price = price;
		}

		public BackTestBuyToCoverOrder( Strategy strategy, Bar orderBar, string name, double price, int quantity, bool quantityIsTotal ) :
			base( strategy, orderBar, name, quantity, quantityIsTotal )
		{
			_price = price;
		}

		public BackTestBuyToCoverOrder( Strategy strategy, Bar orderBar, string name, double price, int quantity, bool quantityIsTotal, bool sellFromSpecifyedEntry ) :
			base( strategy, orderBar, name, quantity, quantityIsTotal, sellFromSpecifyedEntry )
		{
			_price = price;
		}

		#region Overridden

		public override TradeOrderType Type
		{
			get { return TradeOrderType.Historical; }
		}

		/// <summary>
		/// Example: order bar 10. On bar 10 with position -1, it executes; with position 0 or on
		/// any other bar, it does not. currentPrice is not considered.
		/// </summary>
		protected override bool CanExecute( Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime )
		{
			if( Strategy.Context.TradeOrders.CurrentMarketPositionValue < 0 && ( (IBarModifier)bar ).BarNumber == ( (IBarModifier)OrderBar ).BarNumber )
			{
				return true;
			}

			return false;
		}

		#endregion Overridden

		#region Expiration

		public override bool IsExpired( Bar bar )
		{
			// Bar 11 or later expires an order placed on bar 10.
			return ( ( (IBarModifier)bar ).BarNumber > ( (IBarModifier)OrderBar ).BarNumber );
		}

		#endregion Expiration

		protected override void FillOrder( Bar tradeBar, DateTime universalTradeTime, double tradePrice, int tradeQuantity )
		{
			base.FillOrder( tradeBar, universalTradeTime, tradePrice, tradeQuantity );
			// Assigned after base.FillOrder, so the constructor price is the value left in Price
			// whatever the fill computed.
			Price = _price;
		}




		public override bool IsRealTimeStrategyOrder
		{
			get
			{
				// Always true, like IsUnrestrictedOrder below, for every instance.
				return true;
			}
		}

		public override bool IsUnrestrictedOrder
		{
			get
			{
				return true;
			}
		}
	}
}
