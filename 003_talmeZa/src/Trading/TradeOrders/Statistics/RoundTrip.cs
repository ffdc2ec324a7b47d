#region Imports

using System;
using talmeZa.Data;

#endregion

namespace talmeZa.Trading.TradeOrders.Statistics
{
	/// <summary>
	/// Contains information about transaction funds.
	/// </summary>
	public class RoundTrip : ICloneable
	{
		#region Private data

		private double _quantity;

		private string _entry_strategy_name;
		private string _entry_name;
		private double _entry_total_cost;
		private DateTime _entry_universal_time;
		private double _entry_price;
		private double _entry_value;
		private double _entry_total_commission;
		private double _entry_total_slippage;

		private string _exit_strategy_name;
		private string _exit_name;
		private double _exit_total_cost;
		private DateTime _exit_universal_time;
		private double _exit_price;
		private double _exit_value;
		private double _exit_total_commission;
		private double _exit_total_slippage;

		private double _high_price;
		private double _low_price;
		private bool _is_long;
		private bool _is_closed;

		private double _big_point_value;

		#endregion

		#region Constructors

	    /// <summary>
	    /// Creates round trip
	    /// </summary>
		private RoundTrip(bool longRoundTrip, bool closedRoundTrip, int quantity, string entryStrategyName, string entryName, DateTime entryUniversalTime, double entryPrice,
			double entryTotalCommission, double entryTotalSlippage, string exitStrategyName, string exitName, DateTime exitUniversalTime, double exitPrice, double exitTotalCommission,
			double exitTotalSlippage, double bigPointValue)
		{
			_is_long = longRoundTrip;
			_is_closed = closedRoundTrip;

			_quantity = quantity;

			_entry_strategy_name = entryStrategyName;
			_entry_name = entryName;
			// Prices are stored already multiplied by the big point value, so EntryValue,
			// ExitValue and all profit figures are in money rather than price points.
			_entry_price = entryPrice * bigPointValue;
			_entry_universal_time = entryUniversalTime;
			_entry_total_cost = entryTotalCommission + entryTotalSlippage;
			_entry_total_commission = entryTotalCommission;
			_entry_total_slippage = entryTotalSlippage;

			_exit_strategy_name = exitStrategyName;
			_exit_name = exitName;
			_exit_price = exitPrice * bigPointValue;
			_exit_universal_time = exitUniversalTime;
			_exit_total_cost = exitTotalCommission + exitTotalSlippage;
			_exit_total_commission = exitTotalCommission;
			_exit_total_slippage = exitTotalSlippage;

			// EntryPrice and ExitPrice are read here, so these two lines must stay after the
			// prices are assigned.
			_entry_value = EntryPrice * Quantity;
			_exit_value = ExitPrice * Quantity;

			// The high and low start as the range between entry and exit and only widen in Update.
			_low_price = Math.Min(EntryPrice, ExitPrice);
			_high_price = Math.Max(EntryPrice, ExitPrice);

			_big_point_value = bigPointValue;
		}

		/// <summary>
		/// Initializes a new instance of the RoundTrip class using a specified OpeningOrder and ClosingOrder.
		/// </summary>
		/// <param name="openingOrder">The OpeningOrder with information about the opening transaction.</param>
		/// <param name="closingOrder">The ClosingOrder with information about the closing transaction.</param>
		/// <exception cref="ArgumentNullException">
		/// openingOrder or closingOrder is null.
		/// </exception>
		public RoundTrip(OpeningOrder openingOrder, ClosingOrder closingOrder)
			: this(openingOrder.IsLong, true, closingOrder.CalculateQuantity(openingOrder.Price), openingOrder.Strategy.Name, openingOrder.Name, openingOrder.UniversalTime, openingOrder.Price,
			               ProfitLoss.CalculateTotalCommission(openingOrder), ProfitLoss.CalculateTotalSlippage(openingOrder), closingOrder.Strategy.Name, closingOrder.Name, closingOrder.UniversalTime, closingOrder.Price,
			               ProfitLoss.CalculateTotalCommission(closingOrder), ProfitLoss.CalculateTotalSlippage(closingOrder), openingOrder.Strategy.Context.BigPointValue)
		{
		}

		/// <summary>
		/// Initializes a new instance of the RoundTrip class using a specified OpeningOrder.
		/// </summary>
		/// <param name="openingOrder">The OpeningOrder with information about the opening transaction.</param>
		/// <exception cref="ArgumentNullException">
		/// openingOrder is null.
		/// </exception>
		public RoundTrip(OpeningOrder openingOrder)
			: this(openingOrder.IsLong, false, openingOrder.CalculateQuantity(openingOrder.Price), openingOrder.Strategy.Name, openingOrder.Name, openingOrder.UniversalTime, openingOrder.Price,
			ProfitLoss.CalculateTotalCommission(openingOrder), ProfitLoss.CalculateTotalSlippage(openingOrder), "", "", openingOrder.UniversalTime, openingOrder.Price, 
			ProfitLoss.CalculateTotalCommission(openingOrder), ProfitLoss.CalculateTotalSlippage(openingOrder), openingOrder.Strategy.Context.BigPointValue)
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Updates the high and low price with information from a specified bar.
		/// </summary>
		/// <param name="bar">A Bar with information.</param>
		/// <param name="currentPrice">A Current price for determine a highest and lowest price.</param>
		/// <exception cref="ArgumentNullException">
		/// bar is null.
		/// </exception>
		public void Update(Bar bar, double currentPrice)
		{
			// The current price is scaled to match the stored prices before it is compared or
			// stored.
			double actualCurrentPrice = currentPrice * _big_point_value;

			// Once closed, the exit is fixed, but later bars still widen the high and low, which
			// changes efficiency, run-up and drawdown.
			if (!this.IsClosed)
			{
				_exit_universal_time = bar.UniversalTime;
				_exit_price = actualCurrentPrice;
			}

			_high_price = Math.Max(_high_price, actualCurrentPrice);
			_low_price = Math.Min(_low_price, actualCurrentPrice);
		}

		/// <summary>
		/// Updates ClosingOrder with information from a specified bar.
		/// </summary>
		/// <param name="closingOrder">A ClosingOrder with information.</param>
		/// <exception cref="ArgumentNullException">
		///closingOrder is null.
		/// </exception>
		public void Update(ClosingOrder closingOrder)
		{
			// This closes the trip; any later Update(Bar, double) call leaves the exit untouched.
			_is_closed = true;

			double close_price = closingOrder.Price * _big_point_value;

			_exit_strategy_name = closingOrder.Strategy.Name;
			_exit_name = closingOrder.Name;
			_exit_universal_time = closingOrder.UniversalTime;
			_exit_price = close_price;
			_exit_value = _exit_price * _quantity;
			_exit_total_commission = ProfitLoss.CalculateTotalCommission(closingOrder);
			_exit_total_slippage = ProfitLoss.CalculateTotalSlippage(closingOrder);
			_exit_total_cost = _exit_total_commission + _exit_total_slippage;

			_high_price = Math.Max(_high_price, close_price);
			_low_price = Math.Min(_low_price, close_price);
		}

		private double CalculateTotalCost(TradeOrder order)
		{
			return ProfitLoss.CalculateTotalCommission(order) + ProfitLoss.CalculateTotalSlippage(order);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets quantity of negotiable contracts.
		/// </summary>
		public double Quantity
		{
			get { return _quantity; }
		}

		/// <summary>
		/// Gets size of total tax for a deal.
		/// </summary>
		public double EntryTotalCost
		{
			get { return _entry_total_cost; }
		}

		/// <summary>
		/// Gets or sets date and time of implementation of order trade.
		/// </summary>
		public DateTime EntryUniversalTime
		{
			get { return _entry_universal_time; }
			set { _entry_universal_time = value; }
		}

		/// <summary>
		/// Gets a entry efficiency.
		/// </summary>
		public double EntryEfficiency
		{
			get
			{
				// A flat range would divide by zero, so the efficiencies return NaN instead.
				if (Math.Abs(_high_price - _low_price) < Double.Epsilon)
				{
					return Double.NaN;
				}

				// For a long trade with low 100, high 110 and entry 102, this gives (110-102)/10 =
				// 0.8.
				return IsLong ? (_high_price - _entry_price) / (_high_price - _low_price) : (_entry_price - _low_price) / (_high_price - _low_price);
			}
		}

		/// <summary>
		/// Gets a order fill price for the order.
		/// </summary>
		public double EntryPrice
		{
			get { return _entry_price; }
		}

		/// <summary>
		/// Gets value vested means for deal.
		/// </summary>
		public double EntryValue
		{
			get { return _entry_value; }
		}
		
		//exit

		/// <summary>
		/// Gets size of total tax for a deal.
		/// </summary>
		public double ExitTotalCost
		{
			get { return _exit_total_cost; }
		}

		/// <summary>
		/// Gets or sets date and time of implementation of order trade.
		/// </summary>
		public DateTime ExitUniversalTime
		{
			get { return _exit_universal_time; }
			set { _exit_universal_time = value; }
		}

		/// <summary>
		/// Gets a exit efficiency.
		/// </summary>
		public double ExitEfficiency
		{
			get
			{
				if (Math.Abs(_high_price - _low_price) < Double.Epsilon)
				{
					return Double.NaN;
				}

				return IsLong ? (_exit_price - _low_price) / (_high_price - _low_price) : (_high_price - _exit_price) / (_high_price - _low_price);
			}
		}

		/// <summary>
		/// Gets a order fill price for the order.
		/// </summary>
		public double ExitPrice
		{
			get { return _exit_price; }
		}

		/// <summary>
		/// Gets value vested means for deal.
		/// </summary>
		public double ExitValue
		{
			get { return _exit_value; }
		}

		/// <summary>
		/// Gets high on bar price for highest price when round trip is created and when round trip is updated with bar.
		/// </summary>
		public double HighPrice
		{
			get { return _high_price; }
		}

		/// <summary>
		/// Gets low on bar price for lowest price when round trip is created and round trip is updated with bar.
		/// </summary>
		public double LowPrice
		{
			get { return _low_price; }
		}

		/// <summary>
		/// Gets size of net profit.
		/// </summary>
		public double Profit
		{
			// Commission and slippage are taken once at entry and once at exit.
			get { return ProfitWithoutCost - (_entry_total_cost + _exit_total_cost); }
		}

		/// <summary>
		/// Gets size of net profit withoun cost operation. 
		/// </summary>
		public double ProfitWithoutCost
		{
			get
			{
				if (IsLong)
				{
					return (_exit_price - _entry_price) * _quantity;
				}
				else
				{
					return (_entry_price - _exit_price) * _quantity;
				}
			}
		}

		/// <summary>
		/// Gets a total efficiency.
		/// </summary>
		public double TotalEfficiency
		{
			get
			{
				if (Math.Abs(_high_price - _low_price) < Double.Epsilon)
				{
					return Double.NaN;
				}

				// Exit and entry are measured against the whole high-low range; for long trades
				// with low 100, high 110, entry 102 and exit 108, this gives 6/10 = 0.6.
				return IsLong ? (_exit_price - _entry_price) / (_high_price - _low_price) : (_entry_price - _exit_price) / (_high_price - _low_price);
			}
		}

		/// <summary>
		/// Gets value indicating whether open position is a long orientation.
		/// </summary>
		public bool IsLong
		{
			get { return _is_long; }
		}

		/// <summary>
		/// Gets value indicating whether position is closed.
		/// </summary>
		public bool IsClosed
		{
			get { return _is_closed; }
		}

		#endregion

		#region Explicit Members

		#region ICloneable Members

		/// <summary>
		/// Returns a copy of this instance.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			// A shallow copy is enough because every field is a value type or a string.
			RoundTrip roundTrip = MemberwiseClone() as RoundTrip;
			return roundTrip;
		}

		#endregion

		#endregion

		#region Internal

		internal bool IsGeneratedBy(TradeOrder order)
		{
			if (order.IsOpeningOrder)
			{
				// Matching uses exact double equality on the scaled price and on the cost, so both
				// values must be computed the same way as in the constructor to match.
				return ((order.Price * _big_point_value == EntryPrice) &&
					(order.IsLong == IsLong) &&
					(order.Quantity == _quantity) &&
					(order.UniversalTime == EntryUniversalTime) &&
					(EntryTotalCost == CalculateTotalCost(order)));
			}
			else
			{
				// A closing order can only match a trip that has already been closed.
				return (IsClosed && ((order.Price * _big_point_value == ExitPrice) &&
					(order.IsLong == IsLong) &&
					(order.Quantity == _quantity) &&
					(order.UniversalTime == ExitUniversalTime) &&
					(ExitTotalCost == CalculateTotalCost(order))));
			}

		}

		public string EntryStrategyName
		{
			get { return _entry_strategy_name; }
		}

		public string EntryName
		{
			get { return _entry_name; }
		}

		public double EntryTotalCommission
		{
			get { return _entry_total_commission; }
		}

		public double EntryTotalSlippage
		{
			get { return _entry_total_slippage; }
		}

		public string ExitStrategyName
		{
			get { return _exit_strategy_name; }
		}

		public string ExitName
		{
			get { return _exit_name; }
		}

		public double ExitTotalCommission
		{
			get { return _exit_total_commission; }
		}

		public double ExitTotalSlippage
		{
			get { return _exit_total_slippage; }
		}

		#endregion

		#region Bar Stuff

		/// <summary>
		/// Size of the maximum possible profit if the deal was closed on the maximum favorable price
		/// </summary>
		public double RunUp
		{
			get { return RunUpWithoutCost - (_entry_total_cost + _exit_total_cost); }
		}

		public double RunUpWithoutCost
		{
			get
			{
				if (IsLong)
				{
					// For long trades the high is the best price; for short trades it is the low.
					return (_high_price - _entry_price) * _quantity;
				}
				else
				{
					return (_entry_price - _low_price) * _quantity;
				}
			}
		}

		public double DrawDown
		{
			get { return DrawDownWithoutCost - (_entry_total_cost + _exit_total_cost); }
		}

		public double DrawDownWithoutCost
		{
			get
			{
				if (IsLong)
				{
					// This is negative or zero when the price moved against the position, since
					// entry lies within the high-low range.
					return (_low_price - _entry_price) * _quantity;
				}
				else
				{
					return (_entry_price - _high_price) * _quantity;
				}
			}
		}

		public double PercentProfit
		{
			// With entry 50 per unit after scaling, quantity 10 and profit 25, this gives 25 / 500
			// * 100 = 5 percent; a zero entry price or quantity divides by zero.
			get { return Profit / (_entry_price * _quantity) * 100.0; }
		}

		#endregion
	}
}
