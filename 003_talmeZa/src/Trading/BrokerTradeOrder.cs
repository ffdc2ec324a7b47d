/*
 * Represents one order sent to a broker: instrument, action, quantity, order type, limit and
 * auxiliary (stop) prices, time in force and fill progress. The Initialize overloads fill the
 * order either from explicit values or from a platform TradeOrder, and each ends with the virtual
 * parameterless Initialize as a hook. Fill updates accumulate under a lock, and the error,
 * message, fill and comment properties store through Interlocked.Exchange. Prices use -1 for
 * unset, which IsMarketOrder and the Last*Price properties depend on.
 */
using System;
using talmeZa.Instruments;
using talmeZa.Trading.TradeOrders;

namespace talmeZa.Trading
{
	public class BrokerTradeOrder : IEquatable<BrokerTradeOrder>
	{
		private IBroker _broker;
		private Instrument _instrument;
		private TradeOrder _trade_order;
		
		private TradeOrderAction _trade_order_action;
		private int _quantity;
		/// <summary>
		/// -1 means unset. Only a positive value is ever copied into the matching last-price field.
		/// </summary>
		private double _limit_price = -1;
		private double _last_limit_price = -1;
		private double _last_auxilary_price = -1;
		private double _auxilary_price = -1;
		private BrokerTradeOrderTimeInForce _time_in_force = BrokerTradeOrderTimeInForce.Day;
		private bool _fill_outside_regular_trading_hours;

		private BrokerTradeOrderType _broker_trade_order_type = BrokerTradeOrderType.Market;

		public BrokerTradeOrderStatus Status;
		public string StatusString = "NotTransmitted";

		private string _error;
		private string _message;
		public bool Transmit = true;

		private int _filled;
		private double _average_fill_price;
		private double _last_fill_price;
		private string _comments;

		/// <summary>
		/// Serializes Fill calls so that concurrent partial fills add up.
		/// </summary>
		private object Lock = new object();

		protected BrokerTradeOrder()
		{
		}

		public virtual void Initialize()
		{
		}

		internal void Initialize(IBroker broker, Instrument instrument, TradeOrderAction orderAction, int quantity, BrokerTradeOrderType brokerTradeOrderType)
		{
			_broker = broker;
			
			_instrument = instrument;

			_trade_order_action = orderAction;
			_quantity = quantity;

			_broker_trade_order_type = brokerTradeOrderType;

			Initialize();
		}

		/// <summary>
		/// Market and Stop put the single price into AuxilaryPrice, and Limit and StopLimit put it
		/// into LimitPrice. Any other type throws NotSupportedException before any field is set.
		/// </summary>
		internal void Initialize(IBroker broker, Instrument instrument, TradeOrderAction orderAction, double limitOrStopPrice, int quantity, BrokerTradeOrderType brokerTradeOrderType)
		{
			switch(brokerTradeOrderType)
			{
			case BrokerTradeOrderType.Market:
			case BrokerTradeOrderType.Stop:
				AuxilaryPrice = limitOrStopPrice;
				break;
			case BrokerTradeOrderType.Limit:
			case BrokerTradeOrderType.StopLimit:
				LimitPrice = limitOrStopPrice;
				break;
			default:
				throw new NotSupportedException();
			}
			Initialize(broker, instrument, orderAction, quantity, brokerTradeOrderType);
		}
		
		/// <summary>
		/// The auxiliary price is set first, then the shared path sets the limit price. For
		/// StopLimit this gives both prices; for Stop the auxiliary price is passed on as the
		/// single price.
		/// </summary>
		internal void Initialize(IBroker broker, Instrument instrument, TradeOrderAction orderAction, 
			double limitPrice, double auxilaryPrice, int quantity, BrokerTradeOrderType brokerTradeOrderType)
		{
			// For Market, the shared path writes the limitPrice argument to AuxilaryPrice,
			// replacing the value set here.
			AuxilaryPrice = auxilaryPrice;
			Initialize(broker, instrument, orderAction, brokerTradeOrderType == BrokerTradeOrderType.Stop ? auxilaryPrice : limitPrice, quantity, brokerTradeOrderType);
		}
		
		internal void Initialize(IBroker broker, Instrument instrument, TradeOrder tradeOrder)
		{
			_broker = broker;
			
			_instrument = instrument;
			_trade_order = tradeOrder;

			// With a null order, action, quantity and type keep their previous values. A
			// non-market limit order becomes a Limit order at the order's Price; any other
			// non-market order keeps the current type.
			if(_trade_order != null)
			{
				if(!_trade_order.IsMarket)
				{
					if(_trade_order.IsLimit)
					{
						_broker_trade_order_type = BrokerTradeOrderType.Limit;
						LimitPrice = tradeOrder.Price;
					}
				}
				_trade_order_action = tradeOrder.Action;
				_quantity = tradeOrder.Quantity;
			}

			Initialize();
		}
		
		public IBroker Broker
		{
			get
			{
				return _broker;
			}
		}

		public Instrument Instrument
		{
			get
			{
				return _instrument;
			}
		}

		public TradeOrderAction TradeOrderAction
		{
			get
			{
				return _trade_order_action;
			}
			set
			{
				_trade_order_action = value;
			}
		}

		public int Quantity
		{
			get
			{
				return _quantity;
			}
			set
			{
				_quantity = value;
			}
		}

		public double LimitPrice
		{
			get
			{
				return _limit_price;
			}
			// Example: setting 25 and then -1 leaves LimitPrice at -1 and LastLimitPrice at 25,
			// since only positive values update the last price.
			set
			{
				_limit_price = value;
				if(_limit_price > 0)
				{
					_last_limit_price = _limit_price;
				}
			}
		}

		public bool IsLimitPriceSupported
		{
			get
			{
				return (BrokerTradeOrderType == BrokerTradeOrderType.Limit || BrokerTradeOrderType == BrokerTradeOrderType.StopLimit);
			}
		}

		public double AuxilaryPrice
		{
			get
			{
				return _auxilary_price;
			}
			set
			{
				_auxilary_price = value;
				if(_auxilary_price > 0)
				{
					_last_auxilary_price = _auxilary_price;
				}
			}
		}

		public double LastAuxilaryPrice
		{
			get
			{
				return _last_auxilary_price;
			}
		}

		public bool IsAuxilaryPriceSupported
		{
			get
			{
				return (BrokerTradeOrderType == BrokerTradeOrderType.Stop || BrokerTradeOrderType == BrokerTradeOrderType.StopLimit);
			}
		}

		public string AuxilaryPriceName
		{
			get
			{
				// Only Stop and StopLimit pass this check, and both are named "Stop"; every other
				// type gets an empty string.
				if(!IsAuxilaryPriceSupported)
				{
					return "";
				}

				switch(BrokerTradeOrderType)
				{
				case BrokerTradeOrderType.Stop:
				case BrokerTradeOrderType.StopLimit:
					return "Stop";
				default:
					return "Auxilary";
				}
			}
		}

		public BrokerTradeOrderTimeInForce TimeInForce
		{
			get
			{
				return _time_in_force;
			}
			set
			{
				_time_in_force = value;
			}
		}

		public bool FillOutsideRegularTradingHours
		{
			get
			{
				return _fill_outside_regular_trading_hours;
			}
			set
			{
				_fill_outside_regular_trading_hours = value;
			}
		}

		public BrokerTradeOrderType BrokerTradeOrderType
		{
			get
			{
				return _broker_trade_order_type;
			}
			set
			{
				_broker_trade_order_type = value;
			}
		}

		public TradeOrder TradeOrder
		{
			get
			{
				return _trade_order;
			}
		}

		public double LastLimitPrice
		{
			get
			{
				return _last_limit_price;
			}
		}

		public bool IsPlatformGenerated
		{
			get
			{
				return (TradeOrder != null);
			}
		}

		public bool IsMarketOrder
		{
			get
			{
				// Only the prices are checked, not BrokerTradeOrderType, so any positive limit or
				// auxiliary price makes this false.
				return ((LimitPrice < 0) && (AuxilaryPrice < 0));
			}
		}

		public override string ToString()
		{
			string s = "";
			string action = TradeOrderAction.ToString();
			s += string.Format("{0} {1} {2}", action, Quantity, Instrument.ToString());
			if(TradeOrder != null)
			{
				s += " " + TradeOrder.ToString();
			}
			s += string.Format(" Filled={0}", Filled);
			s += string.Format(" Remaining={0}", Remaining);
			// Fill prices are shown only when positive, in line with Fill, which ignores
			// non-positive prices.
			if(AverageFillPrice > 0)
			{
				s += string.Format(" AverageFillPrice={0}", AverageFillPrice);
			}
			if(LastFillPrice > 0)
			{
				s += string.Format(" LastFillPrice={0}", LastFillPrice);
			}
			return s;
		}

		public bool IsFilled
		{
			get
			{
				// A zero quantity counts as filled at once.
				return (Remaining == 0);
			}
		}

		public object Tag
		{
			get;
			set;
		}

		public void Fill(int filled, double avgFillPrice, double lastFillPrice)
		{
			lock(Lock)
			{
				// Filled is capped at Quantity. With Quantity 100 and Filled 80, a fill of 30
				// gives 110, which is stored as 100.
				Filled += filled;
				if(Filled > Quantity)
				{
					Filled = Quantity;
				}
				if(avgFillPrice > 0)
				{
					AverageFillPrice = avgFillPrice;
				}
				if(lastFillPrice > 0)
				{
					LastFillPrice = lastFillPrice;
				}
			}
		}

		#region IEquatable<BrokerTradeOrder> Members
		public virtual bool Equals(BrokerTradeOrder other)
		{
			if(this != null && other != null)
			{
				// Equality here means equal hash codes, and this class does not override
				// GetHashCode.
				if(this.GetHashCode() == other.GetHashCode())
				{
					return true;
				}
			}
			return false;
		}
		#endregion
		public string Error
		{
			get
			{
				string r = null;
				// Getters copy the field into a local through Interlocked.Exchange. Setters store
				// through Interlocked.Exchange, which writes atomically with a full memory
				// barrier.
				System.Threading.Interlocked.Exchange<string>(ref r, _error);
				return r;
			}
			set
			{
				System.Threading.Interlocked.Exchange<string>(ref _error, value);
			}
		}
		public string Message
		{
			get
			{
				string r = null;
				System.Threading.Interlocked.Exchange<string>(ref r, _message);
				return r;
			}
			set
			{
				System.Threading.Interlocked.Exchange<string>(ref _message, value);
			}
		}
		public int Filled
		{
			get
			{
				int r = 0;
				System.Threading.Interlocked.Exchange(ref r, _filled);
				return r;
			}
			set
			{
				System.Threading.Interlocked.Exchange(ref _filled, value);
			}
		}
		public int Remaining
		{
			get
			{
				// Computed from Quantity and Filled, so it follows changes to either.
				return Quantity - Filled;
			}
		}
		public double AverageFillPrice
		{
			get
			{
				double r = 0;
				System.Threading.Interlocked.Exchange(ref r, _average_fill_price);
				return r;
			}
			set
			{
				System.Threading.Interlocked.Exchange(ref _average_fill_price, value);
			}
		}

		public double LastFillPrice
		{
			get
			{
				double r = 0;
				System.Threading.Interlocked.Exchange(ref r, _last_fill_price);
				return r;
			}
			set
			{
				System.Threading.Interlocked.Exchange(ref _last_fill_price, value);
			}
		}

		public string Comments
		{
			get
			{
				string r = null;
				System.Threading.Interlocked.Exchange<string>(ref r, _comments);
				return r;
			}
			set
			{
				System.Threading.Interlocked.Exchange<string>(ref _comments, value);
			}
		}

		public bool IsBuy
		{
			get
			{
				return ((TradeOrderAction == TradeOrderAction.Buy)||(TradeOrderAction == TradeOrderAction.BuyToCover));
			}
		}

		public bool IsSell
		{
			get
			{
				// Any action other than Buy and BuyToCover counts as a sell.
				return !IsBuy;
			}
		}

		public bool IsClosingOrder
		{
			get
			{
				// Sell and BuyToCover close a position; every other action counts as opening.
				return ((TradeOrderAction == TradeOrderAction.Sell)||(TradeOrderAction == TradeOrderAction.BuyToCover));
			}
		}

		public bool IsOpeningOrder
		{
			get
			{
				return !IsClosingOrder;
			}
		}
	}
}
