/*
 * Keeps trade orders sorted by time ticks. Each added order updates per-name order statistics, the
 * net market position, an open-order count and round trips that pair opening orders with their
 * closing ones. Order statistics run before round-trip matching, so a closing order needs its
 * opening order to have been added already. Removal by index rebuilds only order statistics and
 * throws when round trips are tracked. Clone copies the orders, relinks closing orders to the
 * cloned openers and copies the round-trip lists without matching them again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using melretix;
using melretix.Collections.Generic;
using talmeZa.Data;
using talmeZa.Instruments;
using talmeZa.Trading.TradeOrders.Statistics;
using talmeZa.Trading.TradeOrders.Statistics.Collections;

namespace talmeZa.Trading.TradeOrders.Collections
{
	public class TradeOrderCollection : ICloneable
	{
		#region private data members
		/// <summary>
		/// Order storage keyed by tick count; positional indexing reads Values, so index order is
		/// time order.
		/// </summary>
		private SortedList<long, TradeOrder> _sorted_list = new SortedList<long, TradeOrder>();
		private int _open_count;
		private int _current_market_position;
		private TradeOrderNameToTradeOrderStatisticsAssociation _trade_statistics = new TradeOrderNameToTradeOrderStatisticsAssociation();
		#endregion

		/// <summary>
		/// _round_trips holds every round trip started, _opened_round_trips only those still
		/// waiting for a closing order, and _closed_round_trips those already matched.
		/// </summary>
		private RoundTripCollection _round_trips = new RoundTripCollection();

		private RoundTripCollection _closed_round_trips = new RoundTripCollection();
		private RoundTripCollection _opened_round_trips = new RoundTripCollection();

		/// <summary>
		/// Flags that switch off per-name statistics or round-trip tracking; GetTradeOrders sets
		/// both to false, so copying orders into its result does no bookkeeping.
		/// </summary>
		protected bool ProcessOrderStatistics = true;
		protected bool ProcessRoundTripStatistics = true;

		#region public methods
		public TradeOrderCollection()
		{
		}
		public TradeOrderCollection(bool processOrderStatistics, bool processRoundTripStatistics)
		{
			this.ProcessOrderStatistics = processOrderStatistics;
			this.ProcessRoundTripStatistics = processRoundTripStatistics;
		}
		public TradeOrderCollection(TradeOrder[] items)
		{
			this.AddRange(items);
		}
		public TradeOrderCollection(TradeOrderCollection items)
		{
			this.AddRange(items);
		}

		public virtual void AddRange(TradeOrder[] items)
		{
			foreach(TradeOrder T in items)
			{
				this.Add(T);
			}
		}
		public virtual void AddRange(TradeOrderCollection items)
		{
			for(int i = 0; i < items.Count; i++)
			{
				this.Add(items[i]);
			}
		}

		public TradeOrderStatistics GetTradeOrderStatistics(string tradeOrderName)
		{
			// A null name maps to a fixed placeholder key, so unnamed orders share one statistics
			// entry; a name never seen returns null.
			string TN = tradeOrderName ?? "________DefaultTradeName________";
			TradeOrderStatistics TS = null;
			this._trade_statistics.TryGetValue(TN, out TS);
			return TS;
		}

		public virtual void Add(TradeOrder value)
		{
			// Equal timestamps take the next free tick: three orders at tick 1000 get keys 1000,
			// 1001 and 1002, which keeps them in insertion order.
			long T = value.UniversalTime.Ticks;
			while(this._sorted_list.ContainsKey(T))
			{
				T++;
			}
			this._sorted_list.Add(T, value);
			this.process_order_statistics(value);
			this.process_round_trip_statistics(value);
		}

		/// <summary>
		/// Uses the caller's key as given; SortedList.Add throws ArgumentException if that key is
		/// already taken.
		/// </summary>
		public virtual void Add(TradeOrder value, long key)
		{
			this._sorted_list.Add(key, value);
			this.process_order_statistics(value);
			this.process_round_trip_statistics(value);
		}

		public virtual bool Contains(TradeOrder value)
		{
			return this._sorted_list.ContainsValue(value);
		}
		public virtual int IndexOf(TradeOrder value)
		{
			return this._sorted_list.IndexOfValue(value);
		}
		protected virtual void RemoveOrder(TradeOrder value)
		{
			int i = this._sorted_list.IndexOfValue(value);
			if(i != -1)
			{
				this._sorted_list.RemoveAt(i);
			}
		}
		/// <summary>
		/// Removes the entry, then rebuilds order statistics from the remaining orders;
		/// recalc_statistics throws when round trips are tracked, and by then the entry is already
		/// gone.
		/// </summary>
		protected virtual void RemoveOrderAt(int index)
		{
			TradeOrder O = this[index];
			this._sorted_list.RemoveAt(index);
			this.recalc_statistics();
		}

		private void process_order_statistics(TradeOrder order)
		{
			if(this.ProcessOrderStatistics)
			{
                string TN = order.Name ?? "________DefaultTradeName________";
				TradeOrderStatistics TS = this.GetTradeOrderStatistics(TN);
				if(TS == null)
				{
					TS = new TradeOrderStatistics();
					this._trade_statistics[TN] = TS;
				}

				//	Statistics for Total Count
				TS.TotalCount++;

				//	Statistics for MarketPosition
				this._current_market_position += order;

				//	Statistics for Open Count
				if(order.IsClosingOrder)
				{
					// A closing order decrements its own name's entry; an opening order also
					// overwrites the quantity and bar fields, so those describe the latest opening
					// order for that name.
					TS.OpenCount--;
					TS.MarketPositionValue -= order.Quantity;
					this._open_count--;
				}
				else
				{
					TS.OpenCount++;
					TS.MarketPositionValue += order.Quantity;

					//	Other properties initialized only if this is an opening order
					TS.TradeOrderQuantity = order.Quantity;
					TS.OrderBarNumber = order.OrderBar.BarNumber;
					if(order.TradeBar != null)
					{
						TS.TradeBarNumber = order.TradeBar.BarNumber;
					}
					else
					{
						TS.TradeBarNumber = -1;
					}

					//	Statistics for Integrated Open Count
					this._open_count++;
				}
			}
		}

		private void process_round_trip_statistics(TradeOrder order)
		{
			if(this.ProcessRoundTripStatistics)
			{
				if(order.IsOpeningOrder)
				{
					RoundTrip RT = new RoundTrip((OpeningOrder)order);
					this._round_trips.Add(RT);
					this._opened_round_trips.Add(RT);
				}
				else
				{
					// The closing order finds its round trip through OrderToClose among the opened
					// ones; that round trip is updated with the closing order and moved to the
					// closed list.
					ClosingOrder CO = (ClosingOrder)order;
					int i = this._opened_round_trips.FindRoundTripIndex(CO.OrderToClose);
					RoundTrip RT = this._opened_round_trips[i];
					this._opened_round_trips.RemoveAt(i);
					RT.Update(CO);
					this._closed_round_trips.Add(RT);
				}
			}
		}

		public void UpdateStatistics(Bar bar, double currentPrice)
		{
			if(this.ProcessRoundTripStatistics)
			{
				this._opened_round_trips.Update(bar, currentPrice);
			}
		}

		/// <summary>
		/// Market position and open count are always reset, but per-name statistics and round-trip
		/// lists only when their flag is on.
		/// </summary>
		internal void ClearStatistics()
		{
			this._current_market_position = 0;
			this._open_count = 0;
			if(this.ProcessOrderStatistics)
			{
				this._trade_statistics.Clear();
			}
			if(this.ProcessRoundTripStatistics)
			{
				this._opened_round_trips.Clear();
				this._closed_round_trips.Clear();
				this._round_trips.Clear();
			}
		}

		private void recalc_statistics()
		{
			//	If round-trips needed to be recalculated,
			//	calling this method means programmer error
			if(this.ProcessRoundTripStatistics)
			{
				throw new NotSupportedException("Can't recalculate round-trip statistics");
			}

			if(this.ProcessOrderStatistics)
			{
				//	First, clear ordinary statistics
				this.ClearStatistics();

				//	Then recalc statistics for each order
				for(int i = 0; i < this.Count; i++)
				{
					this.process_order_statistics(this[i]);
				}
			}
		}

		public virtual void Clear()
		{
			this._sorted_list.Clear();
			this._current_market_position = 0;
			this.ClearStatistics();
		}
		public virtual int Count
		{
			get { return this._sorted_list.Count; }
		}
		public virtual TradeOrder this[int index]
		{
			get { return this._sorted_list.Values[index]; }
		}
		/// <summary>
		/// Binary search on TradeBar.X that relies on time-sorted orders also having non-decreasing
		/// TradeBar.X. It returns null when the collection is empty or no order matches, otherwise
		/// a statistics-free collection of all orders on that bar.
		/// </summary>
		public TradeOrderCollection GetTradeOrders(Bar bar)
		{
			TradeOrderCollection TOS = null;

			if(this.Count > 0)
			{
				int i = -1;

				int j = 0;
				int k = this.Count - 1;
				double J = this[j].TradeBar.X;
				double K = this[k].TradeBar.X;

				double X = bar.X;

				// Bisection runs only for X strictly between the first and last values; a match
				// with either end is tested directly below, and anything outside gives -1.
				if(X > this[j].TradeBar.X && X < this[k].TradeBar.X)
				{
					while(k - j > 1)
					{
						int m = j + (k - j) / 2;
						double M = this[m].TradeBar.X;

						if(M < X)
						{
							j = m;
							J = this[m].TradeBar.X;
						}
						else if(M > X)
						{
							k = m;
							K = this[m].TradeBar.X;
						}
						else
						{
							j = k = m;
						}
					}
					i = (this[j].TradeBar.X == X) ? j : -1;
				}
				else if(X == this[j].TradeBar.X)
				{
					i = j;
				}
				else if(X == this[k].TradeBar.X)
				{
					i = k;
				}

				while(i > 0 && this[i - 1].TradeBar.X == X) i--;

				// Example: for Xs 1,2,2,2,5 and X 2, bisection hits index 2, stepping back gives
				// 1, and the orders at 1 to 3 are copied.
				if(i != -1)
				{
					TOS = new TradeOrderCollection(false, false);
					for(int m = i; m < this.Count; m++)
					{
						if(this[m].TradeBar.X != X) break;
						TOS.Add(this[m]);
					}
				}
			}
			return TOS;
		}
		public virtual int CurrentMarketPositionValue
		{
			get { return this._current_market_position; }
		}
		public int OpenCount
		{
			get { return this._open_count; }
		}
		#endregion

        public object Clone()
        {
            TradeOrderCollection TOS = (TradeOrderCollection)this.MemberwiseClone();

            if (this._sorted_list != null)
            {
                TOS._sorted_list = new SortedList<long, TradeOrder>();
                TOS._trade_statistics = new TradeOrderNameToTradeOrderStatisticsAssociation();
                TOS._current_market_position = 0;
                TOS._open_count = 0;

                // Round-trip tracking is paused while orders are re-added because the round-trip
                // lists are cloned whole afterwards; order statistics are rebuilt by the adds when
                // their flag is on.
                bool PRTS = TOS.ProcessRoundTripStatistics;
                TOS.ProcessRoundTripStatistics = false;

                for (int i = 0; i < this.Count; i++)
                {
                    TradeOrder clonedOrder = (TradeOrder)this._sorted_list.Values[i].Clone();
                    long clonedOrderUniversalTime = this._sorted_list.Keys[i];
                    TOS.Add(clonedOrder, clonedOrderUniversalTime);

                    if (clonedOrder is ClosingOrder)
                    {
                        ClosingOrder closingOrder = (ClosingOrder)clonedOrder;
                        if (closingOrder.OrderToClose != null)
                        {
                            // The opener's position in this collection equals its position in the
                            // clone, because the original keys are kept, so the closing order is
                            // pointed at the cloned opener.
                            int orderToCloseIndex = this.FindOrderIndex(closingOrder.OrderToClose);
                            closingOrder.OrderToClose = TOS._sorted_list.Values[orderToCloseIndex] as OpeningOrder;
                        }
                    }
                }
                TOS._closed_round_trips = this._closed_round_trips.Clone() as RoundTripCollection;
                TOS._opened_round_trips = this._opened_round_trips.Clone() as RoundTripCollection;
                TOS._round_trips = this._round_trips.Clone() as RoundTripCollection;

                TOS.ProcessRoundTripStatistics = PRTS;
            }
            return TOS;
        }

		public int FindOrderIndex(TradeOrder order)
		{
			// Starts at the first key equal to the order's ticks and walks forward comparing
			// references, which reaches orders whose keys were moved up on a collision.
			int i = this._sorted_list.IndexOfKey(order.UniversalTime.Ticks);
			while(!object.ReferenceEquals(this._sorted_list.Values[i], order)) i++;
			return i;
		}

		public RoundTripCollection RoundTrips
		{
			get { return this._round_trips; }
		}
	}
}
