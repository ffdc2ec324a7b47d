/*
 * Models a sell-short order set off by a stop price and valid only on the bar it was placed on.
 * CanExecute fires when that bar is current and the price is at or below the stop, so a stop of
 * 50.0 fires at 49.8 but not at 50.2. The order expires on any later bar, and in back tests it
 * fills at the stop price itself rather than the current price.
 */
using System;

using talmeZa.Data;
using talmeZa.Analysis.Strategies;

namespace talmeZa.Trading.TradeOrders
{
	public class SellShortAtStopOrder : SellShortOrder
	{
		private double _stop_price;

		public SellShortAtStopOrder(Strategy strategy, Bar orderBar, 
			double stopPrice, int quantity)
			: base(strategy, orderBar, quantity)
		{
			_stop_price = stopPrice;
		}

		public SellShortAtStopOrder(Strategy strategy, Bar orderBar,
			string name, double stopPrice, int quantity)
			: base(strategy, orderBar, name, quantity)
		{
			_stop_price = stopPrice;
		}

		public override TradeOrderType Type
		{
			get
			{
				return TradeOrderType.AtStop;
			}
		}

		protected override bool CanExecute(Bar bar, bool realTimeBar, 
			double currentPrice, DateTime currentUniversalTime)
		{

			if(bar.BarNumber == this.OrderBar.BarNumber && currentPrice <= _stop_price)
			{
				return true;
			}

			return false;
		}

		public override bool IsExpired(Bar bar)
		{

			return bar.BarNumber > this.OrderBar.BarNumber;
		}

		public override bool IsRealTimeStrategyOrder
		{
			get
			{
				return true;
			}
		}


		protected override double GetBackTestPrice(double currentPrice, Bar currentBar)
		{
			return _stop_price;
		}
	}


}
