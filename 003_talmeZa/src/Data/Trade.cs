/*
 * Holds one trade's universal time, price and size, plus event args that carry a trade to
 * handlers.
 */
#region

using System;

#endregion

namespace talmeZa.Data
{
	[Serializable]
	public class Trade
	{
		public DateTime UniversalTime;
		public double Price;
		/// <summary>
		/// Bar building adds only positive sizes to volume.
		/// </summary>
		public long Size;

		public Trade(
			DateTime universalTime,
			double price,
			long size)
		{
			UniversalTime = universalTime;
			Price = price;
			Size = size;
		}
	}

	public class TradeEventArgs : EventArgs
	{
		public TradeEventArgs(Trade trade)
		{
			Trade = trade;
		}

		public Trade Trade;
	}
}
