namespace talmeZa.Trading.TradeOrders.Collections
{
	/// <summary>
	/// A trade order collection whose orders may also be taken out again: the working lists of a
	/// context (unfilled orders, opened orders). Removing recalculates the order statistics, so
	/// such a list must not keep round-trip statistics.
	/// </summary>
	public class UnrestrictedTradeOrderCollection : TradeOrderCollection
	{
		public UnrestrictedTradeOrderCollection(bool processOrderStatistics, bool processRoundTripStatistics)
			: base(processOrderStatistics, processRoundTripStatistics)
		{
		}

		public void RemoveAt(int index)
		{
			RemoveOrderAt(index);
		}
	}
}
