/*
 * Short-sell order that fills only on the bar right after its order bar, at that bar's open, and
 * expires after that.
 */
using System;
using System.Windows.Forms;
using melretix;
using melretix.Serialization;

using talmeZa.Data;
using talmeZa.Analysis.Functions;
using talmeZa.Analysis.Strategies;

namespace talmeZa.Trading.TradeOrders
{
	public class SellShortNextBarAtOpenOrder : SellShortOrder
	{
		public SellShortNextBarAtOpenOrder(Strategy strategy, Bar orderBar, int quantity) : base(strategy, orderBar, quantity)
		{
		}

		public SellShortNextBarAtOpenOrder(Strategy strategy, Bar orderBar, string name, int quantity)
			: base(strategy, orderBar, name, quantity)
		{
		}

		public override TradeOrderType Type
		{
			get
			{
				return TradeOrderType.NextBarAtOpen;
			}
		}

		protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
		{
			// For example, if the order was placed on bar 10, it executes on bar 11 only when the
			// current price equals bar 11's Open.
			if (((IBarModifier)bar).BarNumber == (((IBarModifier)OrderBar).BarNumber + 1) && currentPrice == bar.Open)
				return true;
			else
				return false;
		}
		
		public override bool IsExpired(Bar bar)
		{
			// Bar 11 is still live and bar 12 is expired.
			return ((IBarModifier)bar).BarNumber > ((IBarModifier)OrderBar).BarNumber + 1;
		}
	}
}
