using System;
using System.Collections.Generic;

namespace talmeZa.Trading.TradeOrders.MarketEntries.Collections
{
	/// <summary>
	/// The positions a strategy has held, newest first: index 0 is the current (or last) position.
	/// Opening orders start a position or add to the open one on the same side; closing orders
	/// reduce it, and the position closes on the bar its value comes back to zero.
	/// </summary>
	public class MarketEntryCollection : ICloneable, IMarketEntryCollectionModifier
	{
		private List<MarketEntry> _entries = new List<MarketEntry>();

		public int Count
		{
			get { return _entries.Count; }
		}

		public MarketEntry this[int positionAgo]
		{
			get { return _entries[positionAgo]; }
		}

		public object Clone()
		{
			MarketEntryCollection clone = new MarketEntryCollection();
			foreach (MarketEntry entry in _entries)
				clone._entries.Add((MarketEntry)entry.Clone());
			return clone;
		}

		#region IMarketEntryCollectionModifier Members

		void IMarketEntryCollectionModifier.AddRange(MarketEntry[] items)
		{
			_entries.AddRange(items);
		}

		void IMarketEntryCollectionModifier.AddRange(MarketEntryCollection items)
		{
			_entries.AddRange(items._entries);
		}

		void IMarketEntryCollectionModifier.Add(MarketEntry value)
		{
			_entries.Add(value);
		}

		void IMarketEntryCollectionModifier.Insert(int index, MarketEntry value)
		{
			_entries.Insert(index, value);
		}

		void IMarketEntryCollectionModifier.Remove(MarketEntry value)
		{
			_entries.Remove(value);
		}

		void IMarketEntryCollectionModifier.Clear()
		{
			_entries.Clear();
		}

		void IMarketEntryCollectionModifier.Replace(int index, MarketEntry value)
		{
			_entries[index] = value;
		}

		void IMarketEntryCollectionModifier.AddOpeningOrder(TradeOrder order)
		{
			// An order on the side of the open position adds to it (pyramiding); any other starts
			// a new position.
			if (_entries.Count > 0 && !_entries[0].IsClosed && _entries[0].IsLong == order.IsLong)
			{
				IMarketEntryModifier entry = _entries[0];
				entry.AddTradeOrder(order);
				entry.MarketPositionValue += order;
			}
			else
			{
				_entries.Insert(0, new MarketEntry(order));
			}
		}

		void IMarketEntryCollectionModifier.AddClosingOrder(TradeOrder order)
		{
			IMarketEntryModifier entry = _entries[0];
			entry.AddTradeOrder(order);
			entry.MarketPositionValue += order;
			if (entry.MarketPositionValue == 0)
				entry.SetExitBar(order.TradeBar.BarNumber);
		}

		#endregion
	}
}
