using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
	/// <summary>
	/// Closes the whole open position at the price of the opening order that reverses it: a sell
	/// when the position is long, a buy to cover when it is short.
	/// </summary>
	public class BeforePositionReverseOrder : ClosingOrder
	{
		private bool _close_long;

		public BeforePositionReverseOrder(Strategy strategy, Bar orderBar, string name, double price, bool closeLong)
			: base(strategy, orderBar, name, 0, price)
		{
			_close_long = closeLong;
		}

		public override TradeOrderType Type
		{
			get { return TradeOrderType.CloseBeforePositionReverse; }
		}

		public override TradeOrderAction Action
		{
			get { return _close_long ? TradeOrderAction.Sell : TradeOrderAction.BuyToCover; }
		}

		public override bool IsBuy
		{
			get { return !_close_long; }
		}

		public override bool IsLong
		{
			get { return _close_long; }
		}

		internal override int CalculateQuantity(double currentPrice)
		{
			return Math.Abs(Strategy.Context.TradeOrders.CurrentMarketPositionValue);
		}

		protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
		{
			return bar.BarNumber == OrderBar.BarNumber;
		}

		public override bool IsExpired(Bar bar)
		{
			return bar.BarNumber > OrderBar.BarNumber;
		}
	}
}
