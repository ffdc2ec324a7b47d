#region Imports

using System;

using talmeZa.Analysis.Strategies;
using talmeZa.Data;

#endregion

namespace talmeZa.Trading.TradeOrders
{
	/// <summary>
	/// Short-sell order that can fill only at the close of the bar it was placed on and expires
	/// once a later bar arrives.
	/// </summary>
	public class SellShortThisBarOnCloseOrder : SellShortOrder
	{
		#region Constructors

		/// <summary>
		/// Initializes a new intance of the SellShortThisBarOnCloseOrder class.
		/// </summary>
		/// <param name="strategy">The strategy that places this order.</param>
		/// <param name="orderBar">The bar on which the order is placed.</param>
		/// <param name="quantity">The order quantity.</param>
		/// <exception cref="ArgumentNullException">
		/// orderBar is null.
		/// </exception>
		public SellShortThisBarOnCloseOrder(Strategy strategy, Bar orderBar, int quantity)
			: base(strategy, orderBar, quantity)
		{
		}

		/// <summary>
		/// Initializes a new intance of the SellShortThisBarOnCloseOrder class.
		/// </summary>
		/// <param name="strategy">The strategy that places this order.</param>
		/// <param name="orderBar">The bar on which the order is placed.</param>
		/// <param name="name">The name of this instance.</param>
		/// <param name="quantity">The order quantity.</param>
		/// <exception cref="ArgumentNullException">
		/// orderBar is null.
		/// </exception>
		public SellShortThisBarOnCloseOrder(Strategy strategy, Bar orderBar, string name, int quantity)
			: base(strategy, orderBar, name, quantity)
		{
		}

		#endregion

		#region TradeOrder methods

		/// <summary>
		/// Returns type of the trade order
		/// </summary>
		public override TradeOrderType Type
		{
			get
			{
				return TradeOrderType.OnClose;
			}
		}


		/// <summary>
		/// Determines if the order can execute given the specified price and time.
		/// </summary>
		/// <returns></returns>
		protected override bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
		{
			// It fills only on historical bars, only on its own bar number, and only when the
			// price equals that bar's close exactly; any real-time bar is refused.
			if ((realTimeBar == false) &&
				(((IBarModifier)bar).BarNumber == ((IBarModifier)OrderBar).BarNumber) && (currentPrice == bar.Close))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Determines if the order is expired.
		/// </summary>
		/// <param name="bar"></param>
		/// <returns></returns>
		public override bool IsExpired(Bar bar)
		{
			// Expiry compares bar numbers, so any bar after the order bar ends it even if it never
			// filled.
			return (((IBarModifier)bar).BarNumber > ((IBarModifier)OrderBar).BarNumber);
		}

		#endregion
	}
}
