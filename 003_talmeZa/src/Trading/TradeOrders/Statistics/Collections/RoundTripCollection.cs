using melretix.Collections.Generic;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders.Statistics.Collections
{
	/// <summary>
	/// The round trips of a strategy in the order they were opened.
	/// </summary>
	public class RoundTripCollection : GenericListCollectionBase<RoundTrip>
	{
		/// <summary>
		/// The index of the round trip the opening order made, or -1.
		/// </summary>
		public int FindRoundTripIndex(OpeningOrder openingOrder)
		{
			return FindIndex(roundTrip => roundTrip.IsGeneratedBy(openingOrder));
		}

		/// <summary>
		/// Updates the high and low price of every round trip with the bar.
		/// </summary>
		public void Update(Bar bar, double currentPrice)
		{
			for (int i = 0; i < Count; i++)
				this[i].Update(bar, currentPrice);
		}
	}
}
