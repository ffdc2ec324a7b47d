/*
 * Tracks one market position opened by an entry order: its direction, size, entry and exit bars,
 * and profit figures. The constructor seeds a ProfitLoss with the entry order. Through
 * IMarketEntryModifier, later orders are added, live prices update the current profit, and
 * SetExitBar marks the entry closed. Running maximum profit and minimum loss start at zero and
 * update on every order and price.
 */
using System;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders.MarketEntries
{
	public class MarketEntry : ICloneable, IMarketEntryModifier
	{
		string _name;
		DateTime _universal_time;
		DateTime _time;
		double _price;
		/// <summary>
		/// Holds 1 for a buy entry, -1 for a short entry, and 0 when the order is neither.
		/// </summary>
		int _market_position;
		int _market_position_value;
		int _entry_bar;
		int _exit_bar;
		bool _closed;
		double _max_position_profit;
		double _max_position_loss;

		/// <summary>
		/// Records the largest absolute position size seen, starting at the entry quantity.
		/// </summary>
		int _max_position;

		double _current_profit;
		/// <summary>
		/// Holds the signed running position; positive means long.
		/// </summary>
		int _position;
		Statistics.ProfitLoss _profit_loss;

		public MarketEntry(TradeOrder order)
		{
			_name = order.Name;
			_universal_time = order.UniversalTime;
			_time = order.Time;
			_price = order.Price;
			if(order.IsBuy)
			{
				_market_position = 1;
			}
			else if(order.IsShort)
			{
				_market_position = -1;
			}
			_market_position_value = order.IsLong ? order.Quantity : -order.Quantity;
			_entry_bar = ((IBarModifier)order.TradeBar).BarNumber;
			_exit_bar = 0;
			_max_position_profit = 0;
			_max_position_loss = 0;

			_max_position = order.Quantity;

			_position = order.IsLong ? order.Quantity : -order.Quantity;
			_profit_loss = new talmeZa.Trading.TradeOrders.Statistics.ProfitLoss();
			_profit_loss.AddOrder(order);
			// Reads the ProfitLoss through its conversion to double.
			_current_profit = (double)_profit_loss;
		}

		public string Name
		{
			get
			{
				return _name;
			}
		}

		public DateTime UniversalTime
		{
			get
			{
				return _universal_time;
			}
		}

		public DateTime Time
		{
			get
			{
				return _time;
			}
		}

		public double Price
		{
			get
			{
				return _price;
			}
		}

		public int MarketPosition
		{
			get
			{
				return _market_position;
			}
		}

		public int EntryBar
		{
			get
			{
				return _entry_bar;
			}
		}

		public int ExitBar
		{
			get
			{
				return _exit_bar;
			}
		}

		public double PositionProfit
		{
			get
			{
				return _current_profit;
			}
		}

		public double MaxPositionProfit
		{
			get
			{
				return _max_position_profit;
			}
		}

		public double MaxPositionLoss
		{
			get
			{
				return _max_position_loss;
			}
		}

		public int MaxPosition
		{
			get
			{
				return _max_position;
			}
		}

		public bool IsLong
		{
			get
			{
				return _market_position == 1;
			}
		}

		public bool IsShort
		{
			get
			{
				return _market_position == -1;
			}
		}

		public bool IsClosed
		{
			get
			{
				return _closed;
			}
		}

		#region ICloneable Members

		/// <summary>
		/// MemberwiseClone copies fields shallowly, so the clone and the original share one
		/// ProfitLoss object.
		/// </summary>
		public object Clone()
		{
			MarketEntry me = (MarketEntry)this.MemberwiseClone();
			return (me);
		}

		#endregion

		#region IMarketEntryModifier Members



		void IMarketEntryModifier.SetExitBar(int exitBarNumber)
		{
			_exit_bar = exitBarNumber;
			_closed = true;
		}

		int IMarketEntryModifier.MarketPositionValue
		{
			get
			{
				return _market_position_value;
			}
			set
			{
				_market_position_value = value;
			}
		}

		/// <summary>
		/// Adds the order to the profit calculation, then moves the signed position: buys add and
		/// other orders subtract. Example: a long entry of 100 followed by a sell of 60 leaves 40,
		/// and MaxPosition stays 100.
		/// </summary>
		void IMarketEntryModifier.AddTradeOrder(TradeOrder order)
		{
			_profit_loss.AddOrder(order);
			_current_profit = (double)_profit_loss;
			if((double)_profit_loss > _max_position_profit)
			{
				_max_position_profit = (double)_profit_loss;
			}
			if((double)_profit_loss < _max_position_loss)
			{
				_max_position_loss = (double)_profit_loss;
			}

			_position += order.IsBuy ? order.Quantity : -order.Quantity;
			if(Math.Abs(_position) > _max_position)
			{
				_max_position = Math.Abs(_position);
			}
		}

		/// <summary>
		/// Marks the position to market without adding an order. The extremes still update, so a
		/// dip to -250 remains as MaxPositionLoss after the price recovers.
		/// </summary>
		void IMarketEntryModifier.ProcessMarketPrice(double price, StrategyContext strategyContext)
		{
			_current_profit = _profit_loss.CalculateCurrentProfitLoss(price, strategyContext);
			if(_current_profit > _max_position_profit)
			{
				_max_position_profit = _current_profit;
			}
			if(_current_profit < _max_position_loss)
			{
				_max_position_loss = _current_profit;
			}
		}

		#endregion
	}
}
