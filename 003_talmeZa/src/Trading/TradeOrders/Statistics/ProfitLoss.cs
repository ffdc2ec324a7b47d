/*
 * Tracks realized profit or loss over a stream of trade orders, together with the net signed
 * quantity and its average entry cost. AddOrder does the core work: it changes the quantity,
 * reweights the average on opening orders, books the price difference on closing orders and
 * subtracts commission and slippage taken from the strategy's context. CalculateCurrentProfitLoss
 * adds the open part at a given price. The operators combine, compare and convert instances, but
 * comparison, equality and the double conversion look only at the realized figure.
 */
using System;
using talmeZa.Analysis;
using talmeZa.Analysis.Strategies;
using talmeZa.Trading.TradeOrders;

//statistik
namespace talmeZa.Trading.TradeOrders.Statistics
{
	public class ProfitLoss : ICloneable
	{
		/// <summary>
		/// Realized amount; AddOrder subtracts costs from it and AddValue adds any amount directly.
		/// </summary>
		private double _profit_loss;
		/// <summary>
		/// Signed net position: buys add, sells subtract.
		/// </summary>
		private int quantity;
		/// <summary>
		/// Average entry cost per unit, already multiplied by BigPointValue, so it is compared with
		/// converted prices.
		/// </summary>
		private double average_price;

		public ProfitLoss()
		{

		}

		public ProfitLoss(ProfitLoss pl)
		{
			_profit_loss = pl._profit_loss;
			quantity = pl.quantity;
			average_price = pl.average_price;
		}

        protected double PositionCost
        {
            get { return average_price * quantity; }
        }

		/// <summary>
		/// Works on a copy, so the left operand is left unchanged.
		/// </summary>
		public static ProfitLoss operator + (ProfitLoss profitLoss, TradeOrder tradeOrder)
		{
			ProfitLoss new_profit_loss = new ProfitLoss(profitLoss);
			new_profit_loss.AddOrder(tradeOrder);
			return new_profit_loss;
		}

		public void AddValue(double value)
		{
			_profit_loss += value;
		}

		/// <summary>
		/// Per-unit slippage times quantity unless the context marks it per trade; e.g. 0.5 on 4
		/// units gives 2. Commission below follows the same rule.
		/// </summary>
		public static double CalculateTotalSlippage(TradeOrder tradeOrder)
		{
			StrategyContext analysisTechniqueContext = (StrategyContext)tradeOrder.Strategy.Context;

			if (!analysisTechniqueContext.SlippagePerTrade)
			{
				return analysisTechniqueContext.Slippage * tradeOrder.Quantity;
			}

			return analysisTechniqueContext.Slippage;
		}

		public static double CalculateTotalCommission(TradeOrder tradeOrder)
		{
			StrategyContext analysisTechniqueContext = (StrategyContext)tradeOrder.Strategy.Context;

			if (!analysisTechniqueContext.CommissionPerTrade)
			{
				return analysisTechniqueContext.Commission * tradeOrder.Quantity;
			}

			return analysisTechniqueContext.Commission;
		}

		/// <summary>
		/// Any closing order passed here must be a ClosingOrder with OrderToClose set, since its
		/// entry price is read through that cast.
		/// </summary>
		public void AddOrder(TradeOrder tradeOrder)
		{
			StrategyContext analysisTechniqueContext = (StrategyContext)tradeOrder.Strategy.Context;

			double totalSlippage = CalculateTotalSlippage(tradeOrder);
			double totalCommission = CalculateTotalCommission(tradeOrder);
			double orderCost = tradeOrder.IsBuy ? tradeOrder.Price * analysisTechniqueContext.BigPointValue : tradeOrder.Price * analysisTechniqueContext.BigPointValue;
			double positionCost = PositionCost;

			if (tradeOrder.IsBuy)
			{
				quantity += tradeOrder.Quantity;
				if (tradeOrder.IsOpeningOrder)
				{
					if (quantity != 0)
                    {
                        // positionCost is taken before quantity changes: holding 2 at 100 and
                        // buying 1 at 130 gives (200 + 130) / 3 = 110.
                        average_price = (positionCost + tradeOrder.Quantity * orderCost) / quantity;
                    }
                    else average_price = 0;
				}
			}
			else
			{
				quantity -= tradeOrder.Quantity;
				if (tradeOrder.IsOpeningOrder)
				{
					if (quantity != 0)
                    {
                        // For shorts both terms are negative: from flat, selling 2 at 50 gives (0
                        // - 100) / -2 = 50.
                        average_price = (positionCost - tradeOrder.Quantity * orderCost) / quantity;
                    }
                    else average_price = 0;
				}
			}

			// Closing orders leave average_price as it is; the difference from the entry price
			// times quantity is booked, added when IsLong and negated otherwise, e.g. entry 100,
			// close 120, 2 units gives +40 for a long.
			if (tradeOrder.IsClosingOrder)
			{
				double closingCost = (orderCost - ((ClosingOrder)tradeOrder).OrderToClose.Price * analysisTechniqueContext.BigPointValue) * tradeOrder.Quantity;
				_profit_loss += tradeOrder.IsLong ? closingCost : -closingCost;
			}

			_profit_loss -= (totalCommission + totalSlippage);
		}

		public double CalculateCurrentProfitLoss(double price, AnalysisContext analysisTechniqueContext)
		{
			double converted_price = price * analysisTechniqueContext.BigPointValue;

			// The open part is the converted price minus the average, times the signed quantity; a
			// flat position adds nothing.
			return _profit_loss + (converted_price - average_price) * quantity;
		}

        public double AveragePrice
        {
            get { return average_price; }
        }

		/// <summary>
		/// The combined average is weighted by quantity; it divides by the summed quantity, and
		/// is zero when that sum is zero.
		/// </summary>
		public static ProfitLoss operator + (ProfitLoss profitLoss1, ProfitLoss profitLoss2)
		{
			// Example: 2 at 100 plus 1 at 130 gives quantity 3 with average (200 + 130) / 3 = 110.
			return new ProfitLoss()
			{
				_profit_loss = profitLoss1._profit_loss + profitLoss2._profit_loss,
				quantity = profitLoss1.quantity + profitLoss2.quantity,
				average_price = (profitLoss1.quantity + profitLoss2.quantity) == 0 ? 0 : (profitLoss1.quantity*profitLoss1.average_price + profitLoss2.quantity*profitLoss2.average_price)/(profitLoss1.quantity + profitLoss2.quantity)
			};
		}

		public static ProfitLoss operator - (ProfitLoss profitLoss1, ProfitLoss profitLoss2)
		{
			// Reverses +: 3 at 110 minus 1 at 130 gives 2 at (330 - 130) / 2 = 100; a resulting
			// quantity of zero gives average 0.
			return new ProfitLoss()
			{
				_profit_loss = profitLoss1._profit_loss - profitLoss2._profit_loss,
				quantity =  profitLoss1.quantity - profitLoss2.quantity,
				average_price = (profitLoss1.quantity - profitLoss2.quantity) == 0 ? 0 : (profitLoss1.quantity*profitLoss1.average_price - profitLoss2.quantity*profitLoss2.average_price)/(profitLoss1.quantity - profitLoss2.quantity)
			};
		}

		/// <summary>
		/// Compares only the realized figures; both operands must be non-null.
		/// </summary>
		public static bool operator > (ProfitLoss profitLoss1, ProfitLoss profitLoss2)
		{
			return profitLoss1._profit_loss > profitLoss2._profit_loss;
		}

		public static bool operator < (ProfitLoss profitLoss1, ProfitLoss profitLoss2)
		{
			return profitLoss1._profit_loss < profitLoss2._profit_loss;
		}

		public static bool operator == (ProfitLoss profitLoss1, ProfitLoss profitLoss2)
		{
			// Two nulls are equal; otherwise both must be non-null with the same realized amount,
			// whatever their quantity and average.
			return ((object)profitLoss1 == null && (object)profitLoss2 == null) || ((object)profitLoss1 != null && (object)profitLoss2 != null && profitLoss1._profit_loss == profitLoss2._profit_loss);
		}

		public static bool operator != (ProfitLoss profitLoss1, ProfitLoss profitLoss2)
		{
			return !(profitLoss1 == profitLoss2);
		}


		public static implicit operator double (ProfitLoss profitLoss)
		{
			return profitLoss._profit_loss;
		}

		#region ICloneable Members

		public object Clone()
		{
			ProfitLoss clone = new ProfitLoss(this);
			return clone;
		}

		#endregion

		/// <summary>
		/// Serves as a hash function for this type.
		/// </summary>
		/// <returns>A hash code for the current <see cref="T:System.Object"></see>.</returns>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Indicates whether this instance and a specified object are equal.
		/// </summary>
		/// <returns>
		/// true if <paramref name="obj"></paramref> and this instance are the same type and represent the same value; otherwise, false.
		/// </returns>
		/// <param name="obj">Another object to compare to. </param><filterpriority>2</filterpriority>
		public override bool Equals(object obj)
		{
			ProfitLoss profitLoss = obj as ProfitLoss;
			return profitLoss != null && (profitLoss == this);
		}

		public override string ToString()
		{
			// Rounds to two places, e.g. 3.456 shows as 3.46.
			return Math.Round(_profit_loss,2).ToString("0.00");
		}
	}
}
