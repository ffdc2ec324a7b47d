/*
 * Models a strategy's orders and how closing orders are filled against the strategy's open
 * entries. TradeOrder holds the order's request and fill data, classifies its type and snaps
 * prices to the bar and the price grid. Its FillOrder records a fill, registers it with the
 * strategy context and notifies the strategy. ClosingOrder.Execute, once the subclass's CanExecute
 * allows it, works out how much to close and fills clones of itself against entries in the
 * context's opened-order list, shrinking or removing each entry it uses. The + and - operators
 * with an int apply an order to a signed position.
 */
using System;
using talmeZa.Analysis;
using talmeZa.Analysis.Strategies;
using melretix.Drawing.Charts;
using talmeZa.Trading.TradeOrders.Statistics;
using talmeZa.Data;

namespace talmeZa.Trading.TradeOrders
{
	public abstract class TradeOrder : IDataPoint, ICloneable, ITradeOrderStatistics
	{
		// strategy that place this order
		public Strategy Strategy;
		public DateTime UniversalTime;
		public DateTime Time;
		public int Quantity;
		public string Name;

		/// <summary>
		/// Bar the order was filled on; null until FillOrder runs, and the IDataPoint members read
		/// through it.
		/// </summary>
		public Bar TradeBar;
        public Bar OrderBar;
		
		private bool _order_filled;

        public bool UseDefaultTradeSize;

        /// <summary>
        /// Snapshot of the strategy's market position, taken at the end of FillOrder.
        /// </summary>
        private int _market_position_value;

		int ITradeOrderStatistics.MarketPositionValue
        {
            get { return _market_position_value; }
            set { _market_position_value = value; }
        }

        public abstract TradeOrderAction Action { get; }
        public abstract TradeOrderType Type { get; }

        public object Tag { get; set; }

        public abstract bool IsBuy { get; }
		public abstract bool IsClosingOrder { get; }
		public abstract bool Execute (Bar bar, bool realTimeBar, double currentPrice, DateTime universalCurrentTime);
		public abstract bool IsLong { get; }
        public abstract bool IsExpired(Bar bar);
        internal abstract int CalculateQuantity(double currentPrice);

		/// <summary>
		/// NaN until a price is passed to the constructor or a fill sets it.
		/// </summary>
		public double Price = double.NaN;

        public TradeOrder(Strategy strategy, Bar orderBar, int quantity)
        {
			Strategy = strategy;
			// Only the size is stored; direction comes from IsBuy.
			Quantity = Math.Abs(quantity);
			
			OrderBar = orderBar;
        }

        public TradeOrder(Strategy strategy, Bar orderBar, string name, int quantity)
            : this(strategy, orderBar, quantity)
        {
			Name = name;
		}

		public TradeOrder(Strategy strategy, Bar orderBar, string name, int quantity, double price)
            : this(strategy, orderBar, name, quantity)
        {
			Price = price;
		}

		double IDataPoint.X
		{
			get 
			{
				return TradeBar.X;
			}
			set
			{
				TradeBar.X = value;
			}
		}

		double IDataPoint.Y
		{
			get
			{
				return TradeBar.Y;
			}
			set
			{
				TradeBar.Y = value; 
			}
		}

		public bool IsSell { get { return !IsBuy; } }

		public bool IsOpeningOrder { get { return !IsClosingOrder; } }

		public bool IsShort { get { return !IsLong; } }

		public bool IsMarket
		{
			get { 	return 	
							Type == TradeOrderType.AtMarket ||
							Type == TradeOrderType.AtOpen ||
							Type == TradeOrderType.NextBarAtMarket ||
							Type == TradeOrderType.NextBarAtOpen ||
							Type == TradeOrderType.OnClose ||
							Type == TradeOrderType.CloseBeforePositionReverse; 
				}
		}

		public bool IsRelativePrice
		{
			get { return Type == TradeOrderType.NextBarAtOpenOfNextBarLimit || Type == TradeOrderType.NextBarAtOpenOfNextBarStop; }
		}

		public bool IsHistorical
		{
			get { return Type == TradeOrderType.Historical; }
		}

		/// <summary>
		/// Anything neither market nor historical counts here, so the two relative-price types are
		/// limit orders too.
		/// </summary>
		public bool IsLimit
		{
			get { return (!IsMarket && !IsHistorical); }
		}

        public bool IsFilled
        {
            get { return _order_filled; }
        }

		/// <summary>
		/// Time is the fill time converted to the instrument's time zone. The position snapshot is
		/// read after the context has registered the order and the strategy has been notified.
		/// </summary>
		protected virtual void FillOrder(Bar tradeBar, DateTime universalTradeTime, double tradePrice, int tradeQuantity)
		{
			StrategyContext analysisTechniqueContext = (StrategyContext)this.Strategy.Context;

			TradeBar = tradeBar;
			UniversalTime = universalTradeTime;
			Time = analysisTechniqueContext.Instrument.TimeZone.ToLocalTime(universalTradeTime);
			Price = tradePrice;
			Quantity = tradeQuantity;
			_order_filled = true;

			if (IsOpeningOrder)
			{
				((IAnalysisContextModifier)analysisTechniqueContext).AddOpeningOrder(this);
			}
			else
			{
				((IAnalysisContextModifier)analysisTechniqueContext).AddClosingOrder(this);
			}

			Strategy.OnOrderFilled(this);

			((ITradeOrderStatistics)this).MarketPositionValue = Strategy.Context.TradeOrders.CurrentMarketPositionValue;
		}

		protected virtual double GetBackTestPrice(double currentPrice, Bar currentBar)
		{
			return currentPrice;
		}

		/// <summary>
		/// Clamps to the bar's range, rounds to two decimals, then snaps the fractional part to a
		/// multiple of minMove hundredths.
		/// </summary>
		public static double CorrectPrice(double price, Bar bar, AnalysisContext analysisContext)
		{
			if (price > bar.High)
				return bar.High;
			if (price < bar.Low)
				return bar.Low;

			// minMove is counted in hundredths of a price unit; with exchange settings it is 1, so
			// any two-decimal price is kept.
			double minMove = analysisContext.Instrument.ExchangeSettingsUsed ? 1 : analysisContext.MinMove;
			
			price = Math.Round(price, 2);

			double remainder = Math.Round(price - Math.Floor(price), 2);

			if (Math.Abs(remainder) >= double.Epsilon)
			{
				int main = (int)(price - remainder);
				int sub = (int)Math.Round(remainder * 100 / minMove);
				// Example with minMove 25: 101.37 has remainder 0.37, sub = round(1.48) = 1, so
				// the price becomes 101.25.
				price = main + ((sub * minMove) / 100);
			}
			
			// Snapping can move the price outside the bar, so the clamp is repeated.
			if (price > bar.High)
				return bar.High;
			if (price < bar.Low)
				return bar.Low;
			return price;
		}

        /// <summary>
        /// Example: position 3 plus a sell of 2 gives 1; operator - with the same order gives back
        /// 3.
        /// </summary>
        public static int operator + (int marketPosition, TradeOrder tradeOrder)
        {
            return (tradeOrder.IsBuy ? marketPosition + tradeOrder.Quantity : marketPosition - tradeOrder.Quantity);
		}

        public static int operator -(int marketPosition, TradeOrder tradeOrder)
        {
			return (tradeOrder.IsBuy ? marketPosition - tradeOrder.Quantity : marketPosition + tradeOrder.Quantity);
		}

		public override string ToString()
		{
			
			if (Name == null)
			{
				if (Strategy != null)
				{
					return Strategy.Name;
				}
				return "Unknown strategy";
			}
			return Name;
		}

		public virtual bool IsVisible
		{
			get { return true; }
		}

		public virtual bool IsRealTimeStrategyOrder
		{
			get { return false; }
		}

		public virtual bool IsUnrestrictedOrder
		{
			get { return false; }
		}


		/// <summary>
		/// Shallow copy: the clone shares Strategy, bars and OrderToClose with this order.
		/// </summary>
		public virtual object Clone()
		{
			return MemberwiseClone();
		}

	}

	public abstract class ClosingOrder : TradeOrder
	{
		public OpeningOrder OrderToClose;
		public bool CloseSpecifiedEntry;
        public bool QuantityIsTotal;

		public ClosingOrder(Strategy strategy, Bar orderBar, int quantity)
			: base(strategy, orderBar, quantity)
		{
		}

		public ClosingOrder(Strategy strategy, Bar orderBar, string name, int quantity)
			: base(strategy, orderBar, name, quantity)
		{
		}

		public ClosingOrder(Strategy strategy, Bar orderBar, string name, int quantity, double price)
			: base(strategy, orderBar, name, quantity, price)
		{
		}

		/// <summary>
		/// Returns true whenever CanExecute passes, even if no entry matched and nothing was
		/// filled.
		/// </summary>
		public override bool Execute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime)
		{
			if (CanExecute(bar, realTimeBar, currentPrice, currentUniversalTime))
			{
				AnalysisContext analysisContext = Strategy.Context;

				if (Strategy.BackTestingExecution && Strategy.BackTestPrice != BackTestPriceType.None)
				{
					currentPrice = GetBackTestPrice(currentPrice, bar);
				}

				// With no target entry the close is spread over the opened list from its front,
				// skipping entries with another name when CloseSpecifiedEntry is set.
				if (OrderToClose == null)
				{
                    int totalQuantityToClose = CalculateQuantity(currentPrice);
                    int index = 0;

                    while (index < analysisContext.OpenedTradeOrders.Count)
                    {
                        System.Diagnostics.Trace.Assert(totalQuantityToClose >= 0);
                        if (totalQuantityToClose <= 0) break;

                        OpeningOrder openingOrder = analysisContext.OpenedTradeOrders[index] as OpeningOrder;

                        if (!CloseSpecifiedEntry || openingOrder.Name == Name)
                        {
                            int tradeQuantity = totalQuantityToClose > openingOrder.Quantity ? openingOrder.Quantity : totalQuantityToClose;

                            // Each fill goes to a clone pointing at one entry, so one closing
                            // order can produce several fills; on this path the order itself is
                            // not filled.
                            ClosingOrder clone = (ClosingOrder)Clone();
                            clone.OrderToClose = openingOrder;
                            clone.FillOrder(bar, currentUniversalTime, currentPrice, tradeQuantity);
                            totalQuantityToClose -= tradeQuantity;

                            // A partly closed entry keeps a reduced quantity and the index moves
                            // on; a fully closed one is removed and the next entry slides into the
                            // same index. Example: entries of 3 and 2, closing 4, fill 3 (entry
                            // removed), then 1 (entry left with 1).
                            if (tradeQuantity < openingOrder.Quantity)
                            {
                                openingOrder.Quantity -= tradeQuantity;
                                index++;
                            }
                            else
                            {
                                analysisContext.OpenedTradeOrders.RemoveAt(index);
                            }
                        }
                        else
                        {
                            index++;
                        }
                    }
				}
				else
				{
					OpeningOrder orderToClose = OrderToClose;
					// An entry no longer in the opened list is not closed again.
					int index = analysisContext.OpenedTradeOrders.IndexOf(orderToClose);

                    if (index >= 0)
                    {
                        int totalQuantityToClose = CalculateQuantity(currentPrice);
                        int tradeQuantity = totalQuantityToClose > orderToClose.Quantity ? orderToClose.Quantity : totalQuantityToClose;

                        ClosingOrder clone = (ClosingOrder)Clone();
                        // The clone keeps OrderToClose from the memberwise copy.
                        clone.FillOrder(bar, currentUniversalTime, currentPrice, tradeQuantity);

                        if (tradeQuantity < orderToClose.Quantity)
                        {
							orderToClose.Quantity -= tradeQuantity;
						}
						else
						{
							analysisContext.OpenedTradeOrders.RemoveAt(index);
						}
					}
				}
				return true;
			}
			return false;
		}

        /// <summary>
        /// Caps the close at the absolute position, of the named entry when CloseSpecifiedEntry is
        /// set and of the whole strategy otherwise. UseDefaultTradeSize closes all of it,
        /// QuantityIsTotal takes Quantity as the total, and otherwise Quantity applies per open
        /// entry: 2 per entry with 3 entries and a position of 5 gives min(6, 5) = 5.
        /// </summary>
        internal override int CalculateQuantity(double currentPrice)
        {
            if (this.CloseSpecifiedEntry)
            {
                TradeOrderStatistics tradeStatistics = this.Strategy.Context.TradeOrders.GetTradeOrderStatistics(this.Name);
                
                int positionValue = tradeStatistics.MarketPositionValue;
                int count = tradeStatistics.OpenCount;

                if (this.UseDefaultTradeSize)
                {
                    return Math.Abs(positionValue);
                }
                else if (this.QuantityIsTotal)
                {
                    return Math.Min(this.Quantity, Math.Abs(positionValue));
                }
                else
                {
                    return Math.Min(this.Quantity * count, Math.Abs(positionValue));
                }
            }
            else
            {
                int positionValue = this.Strategy.Context.TradeOrders.CurrentMarketPositionValue;

                if (this.UseDefaultTradeSize)
                {
                    return Math.Abs(positionValue);
                }
                else if (this.QuantityIsTotal)
                {
                    return Math.Min(this.Quantity, Math.Abs(positionValue));
                }
                else
                {
                    return Math.Min(this.Quantity * this.Strategy.Context.TradeOrders.OpenCount, Math.Abs(positionValue));
                }
            }
        }

		/// <summary>
		/// Recomputes the result of this fill against its entry alone, with both orders' commission
		/// and slippage. Break-even counts as profitable, and an unfilled order or one without
		/// OrderToClose does not.
		/// </summary>
		public bool IsProfitable
		{
			get
			{
				if (this.IsFilled && this.OrderToClose != null)
				{
					ProfitLoss profitLoss = new ProfitLoss();
					profitLoss.AddOrder(this.OrderToClose);
					profitLoss.AddOrder(this);
					double profitLossValue = profitLoss;
					return profitLossValue >= 0;
				}	
				return false;
			}	
		}

		public override bool IsClosingOrder
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Checked first by Execute; on false nothing changes and Execute returns false.
		/// </summary>
		protected abstract bool CanExecute(Bar bar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime);
	}
}
