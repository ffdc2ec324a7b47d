/*
 * Adds order and position tracking to a data provider that acts as a broker. Status callbacks from
 * a concrete broker go through OnOrderStatusChanged, which files orders into two sets: a static
 * global set guarded by StaticLock and a per-instance managed set guarded by Lock, each pairing a
 * dictionary for lookups with a collection for iteration.
 * BrokerageRequest.ManageOnlyPlatformTrades picks which set ForEachTradeOrder and FindTradeOrder
 * search. Portfolio statistics update a cached position and raise events, and when a brokerage
 * request is present it takes over request processing and adds brokerage event binding and
 * shutdown steps.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using melretix;
using melretix.Logging;
using melretix.Collections.Generic;

using talmeZa.Instruments;
using talmeZa.Data;
using talmeZa.Data.Providers;
using talmeZa.Trading.Collections;
using talmeZa.Trading.TradeOrders;

namespace talmeZa.Trading
{
	public abstract class BrokerBase<TBrokerTradeOrder> : DataProviderBase where TBrokerTradeOrder : BrokerTradeOrder, new()
	{
		/// <summary>
		/// Static in a generic class, so each constructed type has its own copy:
		/// BrokerBase&lt;A&gt; and BrokerBase&lt;B&gt; keep separate global order and instrument
		/// sets.
		/// </summary>
		private static BrokerTradeOrderCollection _all_trade_orders = new BrokerTradeOrderCollection();
		/// <summary>
		/// Mirrors _all_trade_orders for fast membership tests; both are changed together under
		/// StaticLock.
		/// </summary>
		private static Dictionary<BrokerTradeOrder,BrokerTradeOrder> _all_trade_orders_dictionary = new Dictionary<BrokerTradeOrder,BrokerTradeOrder>();
		private static Dictionary<long,Instrument> _all_instruments_dictionary = new Dictionary<long,Instrument>();
		  
		/// <summary>
		/// Per-instance counterpart of the global pair, changed only under Lock.
		/// </summary>
		private Dictionary<BrokerTradeOrder,BrokerTradeOrder> _managed_trade_orders_dictionary = new Dictionary<BrokerTradeOrder,BrokerTradeOrder>();
		private BrokerTradeOrderCollection _managed_trade_orders = new BrokerTradeOrderCollection();


		/// <summary>
		/// Concrete brokers attach (true) or detach (false) their own handlers here; it is called
		/// from bind and unbind only when a brokerage request is set.
		/// </summary>
		protected abstract void SetupEvents_Brokerage(bool bind);

		// used to share collections of orders between instances
		public static BrokerTradeOrderCollection AllTradeOrders
		{
			get { return _all_trade_orders; }
		}

		public BrokerTradeOrderCollection ManagedTradeOrders
		{
			get { return _managed_trade_orders; }
		}

		/// <summary>
		/// When statusString is null the enum name is stored instead, e.g. Cancelled gives
		/// "Cancelled".
		/// </summary>
		private void set_order_status(BrokerTradeOrder order, BrokerTradeOrderStatus orderStatus, string statusString)
		{
			order.Status = orderStatus;
			order.StatusString = ( statusString != null? statusString : Enum.GetName(typeof(BrokerTradeOrderStatus), orderStatus) );
		}

		// Broker Event Notifing

		
		// OrderStatusChanged event
		public event OrderEventHandler OrderStatusChanged;

		/// <summary>
		/// PendingSubmit adds the order to both sets and Cancelled removes it from both; other
		/// statuses leave the sets alone. The sets change before the status is written and before
		/// handlers run, so handlers see the updated sets.
		/// </summary>
		protected void OnOrderStatusChanged(BrokerTradeOrder order, BrokerTradeOrderStatus orderStatus)
		{
			if ( orderStatus == BrokerTradeOrderStatus.PendingSubmit )
				this.AddManagedTradeOrder(order);
			else if ( orderStatus == BrokerTradeOrderStatus.Cancelled )
				this.RemoveManagedTradeOrder(order);

			this.set_order_status(order, orderStatus, null);

			if ( OrderStatusChanged != null )
				OrderStatusChanged(order);
		}

		/// <summary>
		/// Records a free-text status under the Other code without touching either order set.
		/// </summary>
		protected void OnOrderStatusChanged(BrokerTradeOrder order, string orderStatus)
		{
			this.set_order_status(order, BrokerTradeOrderStatus.Other, orderStatus);

			if ( OrderStatusChanged != null )
				OrderStatusChanged(order);
		}

		/// <summary>
		/// Marks the order as Error and stores the text before notifying; the order stays in
		/// whichever sets it was in.
		/// </summary>
		protected void OnOrderError(BrokerTradeOrder order, string orderError)
		{
			set_order_status(order, BrokerTradeOrderStatus.Error, null);
			order.Error = orderError;

			if ( OrderStatusChanged != null )
				OrderStatusChanged(order);
		}

		/// <summary>
		/// Only stores the message; no event is raised.
		/// </summary>
		protected void OnOrderMessage(BrokerTradeOrder order, string orderMessage)
		{
			order.Message = orderMessage;
		}

		
		// InstrumentInPortfolioChanged event
		public event InstrumentEventHandler InstrumentInPortfolioChanged;

		public void OnInstrumentInPortfolioChanged(Instrument instrument)
		{
			if ( InstrumentInPortfolioChanged != null )
				InstrumentInPortfolioChanged(instrument);
		}

		// PorftolioStatistics event
		public event PortfolioStatisticsEventHandler PortfolioStatistics;

		/// <summary>
		/// Statistics whose value fails CheckValue are dropped entirely. A Position value is
		/// truncated to int and compared with the cached long, so values 5.0 then 5.7 both become 5
		/// and the second raises no CurrentPositionChanged; PortfolioStatistics still fires for
		/// every accepted value.
		/// </summary>
		protected void OnPortfolioStatistics(PortfolioStatistics statistics)
		{
			if ( CheckValue(statistics.Value) )
			{
				if ( statistics.Type == PortfolioStatisticsType.Position )
				{
					int newPosition = (int)statistics.Value;
					if ( this.SafeRead(ref _current_position) != newPosition )
					{
						this.SafeWrite(ref _current_position, newPosition);
						if ( CurrentPositionChanged != null )
							CurrentPositionChanged();
					}
				}

				if ( PortfolioStatistics != null )
					PortfolioStatistics(this, new PortfolioStatisticsEventArgs(statistics));
			}
		}

		protected void OnPortfolioStatistics(PortfolioStatisticsType statisticsType, double value)
		{
			OnPortfolioStatistics(new PortfolioStatistics(statisticsType, value));
		}

		// SimulatedOrderStatistics event
		public event SimulatedOrderStatisticsEventHandler SimulatedOrderStatistics;

		protected void OnSimulatedOrderStatistics(
			SimulatedOrderStatisticsType statisticsType,
			double statisticsValue)
		{
			OnSimulatedOrderStatistics(new SimulatedOrderStatistics(statisticsType, statisticsValue));
		}

		protected void OnSimulatedOrderStatistics(
			SimulatedOrderStatisticsType statisticsType,
			string statisticsValue)
		{
			OnSimulatedOrderStatistics(new SimulatedOrderStatistics(statisticsType, statisticsValue));
		}

		protected void OnSimulatedOrderStatistics(SimulatedOrderStatistics statistics)
		{
			// String statistics skip the CheckValue test; double ones must pass it to be
			// published.
			if ( !statistics.IsDoubleValue || CheckValue(statistics.Value) )
			{
				if ( SimulatedOrderStatistics != null )
					SimulatedOrderStatistics(this, new SimulatedOrderStatisticsEventArgs(statistics));
			}
		}

		// CurrentPositionChanged event
		public event BrokerEventHandler CurrentPositionChanged;

		protected void OnCurrentPositionChanged(int newPosition)
		{
			// Routes through OnPortfolioStatistics, so the cache update and both events follow the
			// same rules as broker-reported positions.
			OnPortfolioStatistics(new PortfolioStatistics(PortfolioStatisticsType.Position, newPosition));
		}
		
		
		/// <summary>
		/// Only accessed through SafeRead and SafeWrite in this class.
		/// </summary>
		private long _current_position = 0;

		public long CurrentPosition
		{
			get
			{
				return SafeRead(ref _current_position);
			}
		}


		/// <summary>
		/// Each public factory overload requires the instance to implement IBroker and throws
		/// NotSupportedException otherwise, then gets a blank order from the protected factory and
		/// initializes it. This one takes the instrument from the trade order's strategy context.
		/// </summary>
		public virtual BrokerTradeOrder CreateBrokerTradeOrder(TradeOrder tradeOrder)
		{
			IBroker broker = this as IBroker;

			if ( broker == null )
				throw new NotSupportedException("To call CreateBrokerTradeOrder() data provider must " + 
					"implement IBroker interface");
			
			TBrokerTradeOrder brokerTradeOrder = this.CreateBrokerTradeOrder();
			brokerTradeOrder.Initialize(broker, tradeOrder.Strategy.Context.Instrument, tradeOrder);
			return brokerTradeOrder;
		}

		public virtual BrokerTradeOrder CreateBrokerTradeOrder(Instrument instrument,
			TradeOrderAction orderType, int quantity)
		{
			IBroker broker = this as IBroker;
			
			if ( broker == null )
				throw new NotSupportedException("To call CreateBrokerTradeOrder() data provider must " + 
					"implement IBroker interface");
			
			TBrokerTradeOrder brokerTradeOrder = this.CreateBrokerTradeOrder();
			// The quantity-only form always produces a Market order.
			brokerTradeOrder.Initialize(broker, instrument, orderType, quantity, BrokerTradeOrderType.Market);
			return brokerTradeOrder;
		}

		public virtual BrokerTradeOrder CreateBrokerTradeOrder(Instrument instrument,
			TradeOrderAction orderType, double limitOrStopPrice, int quantity,
			BrokerTradeOrderType brokerTradeOrderType)
		{
			IBroker broker = this as IBroker;
			
			if ( broker == null )
				throw new NotSupportedException("To call CreateBrokerTradeOrder() data provider must " + 
					"implement IBroker interface");
			
			TBrokerTradeOrder brokerTradeOrder = this.CreateBrokerTradeOrder();
			brokerTradeOrder.Initialize(broker, instrument, orderType, limitOrStopPrice, quantity, brokerTradeOrderType);
			return brokerTradeOrder;
		}

		public virtual BrokerTradeOrder CreateBrokerTradeOrder(Instrument instrument,
			TradeOrderAction orderType, double limitPrice, double auxilaryPrice,
			int quantity, BrokerTradeOrderType brokerTradeOrderType)
		{
			IBroker broker = this as IBroker;
			
			if ( broker == null )
				throw new NotSupportedException("To call CreateBrokerTradeOrder() data provider must " + 
					"implement IBroker interface");
			
			TBrokerTradeOrder brokerTradeOrder = this.CreateBrokerTradeOrder();
			brokerTradeOrder.Initialize(broker, instrument, orderType, limitPrice, auxilaryPrice, quantity, brokerTradeOrderType);
			return brokerTradeOrder;
		}

		/// <summary>
		/// The default uses the new() constraint; overriding it changes the orders built by all
		/// four public overloads.
		/// </summary>
		protected virtual TBrokerTradeOrder CreateBrokerTradeOrder()
		{
			return new TBrokerTradeOrder();
		}

		/// <summary>
		/// Calls CancelOrder for each managed order while holding Lock, so the managed set cannot
		/// change underneath; orders known only globally are not cancelled.
		/// </summary>
		public virtual void CancelAll()
		{
			IBroker broker = this as IBroker;
			
			if ( broker == null )
				throw new NotSupportedException("To call CreateBrokerTradeOrder() data provider must " + 
					"implement IBroker interface");

			lock ( this.Lock )
			{
				this.ManagedTradeOrders.ForEach(cancel_order);
			}
		}

		// action delegate
		private void cancel_order(BrokerTradeOrder order)
		{
		    IBroker broker = this as IBroker;
			broker.CancelOrder(order);		    
		}

		/// <summary>
		/// ManageOnlyPlatformTrades chooses the managed set under Lock or the global set under
		/// StaticLock; the action runs while that lock is held, so other threads touching the same
		/// set wait until it returns.
		/// </summary>
		public void ForEachTradeOrder(Action<BrokerTradeOrder> action)
		{
			if ( this.BrokerageRequest.ManageOnlyPlatformTrades )
			{
				lock ( this.Lock )
				{
					this.ManagedTradeOrders.ForEach(action);
				}
			}
			else
			{
				lock ( StaticLock )
				{
					AllTradeOrders.ForEach(action);
				}
			}
		}

		/// <summary>
		/// Uses the same set choice and locking as ForEachTradeOrder and returns whatever Find
		/// yields when nothing matches.
		/// </summary>
		public BrokerTradeOrder FindTradeOrder(Predicate<BrokerTradeOrder> match)
		{
			BrokerTradeOrder trade_order;

			if ( this.BrokerageRequest.ManageOnlyPlatformTrades )
			{
				lock ( this.Lock )
				{
					trade_order = this.ManagedTradeOrders.Find(match);
				}
			}
			else
			{
				lock ( StaticLock )
				{
					trade_order = AllTradeOrders.Find(match);
				}
			}

			return trade_order;
		}

		/// <summary>
		/// A non-managed add of an already known order does nothing. Otherwise the global check is
		/// repeated inside StaticLock because another thread may add the order between the first
		/// check and taking the lock, and Dictionary.Add would throw on the duplicate key.
		/// </summary>
		private void AddTradeOrder(BrokerTradeOrder order, bool managedTradeOrder)
		{
			// Dictionary is thread safe only when enumerating (~=reading) not when adding/removing
			if ( managedTradeOrder || !IsKnownTradeOrder(order) )
			{
				lock ( StaticLock )
				{ // 2nd chance
					if ( !IsKnownTradeOrder(order) )
					{
						_all_trade_orders_dictionary.Add(order, order);
						AllTradeOrders.Add(order);
					}
				}

				// Managed registration happens even when the order was already known globally, so an
				// order added first through the public overload still becomes managed here.
				if ( managedTradeOrder )
				{
					lock ( Lock )
					{
						if ( !_managed_trade_orders_dictionary.ContainsKey(order) )
						{
							_managed_trade_orders_dictionary.Add(order, order);
							this.ManagedTradeOrders.Add(order);
						}
					}
				}
			}
		}

		/// <summary>
		/// Same double-checked pattern as AddTradeOrder; the first instrument stored for a key is
		/// kept and later ones with that key are ignored.
		/// </summary>
		protected void AddKnownInstrument(long instrumentKey, Instrument instrument)
		{
			if ( !IsKnownInstrument(instrumentKey) )
			{
				lock ( StaticLock )
				{ // 2nd chance
					if ( !IsKnownInstrument(instrumentKey) )
					{
						_all_instruments_dictionary.Add(instrumentKey, instrument);
					}
				}
			}
		}

		private void AddManagedTradeOrder(BrokerTradeOrder order)
		{
			AddTradeOrder(order, true);
		}

		public void AddTradeOrder(BrokerTradeOrder order)
		{
			AddTradeOrder(order, false);
		}

		public void RemoveManagedTradeOrder(BrokerTradeOrder order)
		{
			this.RemoveTradeOrder(order, true);
		}

		/// <summary>
		/// Removes from the global set only; any managed entry on an instance stays.
		/// </summary>
		public void RemoveTradeOrder(BrokerTradeOrder order)
		{
			this.RemoveTradeOrder(order, false);
		}

		/// <summary>
		/// Drops the order from this instance's managed set and leaves the global set untouched.
		/// </summary>
		public void RemoveOnlyManagedTradeOrder(BrokerTradeOrder order)
		{
			lock ( Lock )
			{
				if ( _managed_trade_orders_dictionary.ContainsKey(order) )
				{
					_managed_trade_orders_dictionary.Remove(order);
					this.ManagedTradeOrders.Remove(order);
				}
			}
		}

		/// <summary>
		/// Global removal happens inside StaticLock; the managed removal then takes Lock
		/// separately, so the two locks are never held together here.
		/// </summary>
		public void RemoveTradeOrder(BrokerTradeOrder order, bool managedTradeOrder)
		{
			// Dictionary is thread safe only when readding not when adding/removing
			lock ( StaticLock )
			{
				if ( this.IsKnownTradeOrder(order) )
				{
					_all_trade_orders_dictionary.Remove(order);
					AllTradeOrders.Remove(order);
				}
			}

			if ( managedTradeOrder )
			{
				RemoveOnlyManagedTradeOrder(order);
			}
		}

		public bool IsKnownTradeOrder(BrokerTradeOrder order)
		{
			bool exists;

			lock ( StaticLock )
			{
				exists = _all_trade_orders_dictionary.ContainsKey(order);
			}

			return exists;
		}

		public bool IsKnownInstrument(long instrumentKey)
		{
			bool exists;

			lock ( StaticLock )
			{
				exists = _all_instruments_dictionary.ContainsKey(instrumentKey);
			}

			return exists;
		}

		/// <summary>
		/// Returns null when the key is unknown, since TryGetValue leaves the out value at its
		/// default.
		/// </summary>
		protected Instrument GetKnownInstrument(long instrumentKey)
		{
			Instrument instrument;

			lock ( StaticLock )
			{
				instrument = null;

				_all_instruments_dictionary.TryGetValue(instrumentKey, out instrument);
			}

			return instrument;
		}


		// DataProviderBase implementation

		protected override bool IsAnyRequestAvailable
		{
			// True when a brokerage request is set or the base class reports a request.
			get
			{
				if ( this.BrokerageRequest == null && !base.IsAnyRequestAvailable )
				{
					return false;
				}

				return true;
			}
		}

		/// <summary>
		/// A brokerage request takes priority: when set, only ProcessBrokerageRequest runs and base
		/// request processing is skipped.
		/// </summary>
		protected override void ProcessRequests()
		{
			if ( this.BrokerageRequest != null )
			{
				this.ProcessBrokerageRequest();
				return;
			}

			base.ProcessRequests();
		}

		/// <summary>
		/// Empty by default; concrete brokers override it.
		/// </summary>
		protected virtual void ProcessBrokerageRequest()
		{
			 
		}

		/// <summary>
		/// Set by every bind, even without a brokerage request, so unbind detaches brokerage events
		/// at most once per bind.
		/// </summary>
		private bool _events_bound;

		protected override void BindToDataProviderEvents()
		{
			if ( this.BrokerageRequest != null )
			{
				this.SetupEvents_Brokerage(true);
			}

			_events_bound = true;

			base.BindToDataProviderEvents();
		}

		protected override void UnbindFromDataProviderEvents()
		{
			if ( _events_bound )
			{
				if ( this.BrokerageRequest != null )
				{
					this.SetupEvents_Brokerage(false);
				}

				_events_bound = false;
			}

			base.UnbindFromDataProviderEvents();
		}

		/// <summary>
		/// Broker shutdown runs before the base shutdown, and only when a brokerage request is set.
		/// </summary>
		public override bool Shutdown(bool resetConnectionState)
		{
			if ( this.BrokerageRequest != null )
			{
				this.ShutdownBroker();
			}
			
			return base.Shutdown(resetConnectionState);
		}

		protected virtual void ShutdownBroker()
		{

		}
	}

}
