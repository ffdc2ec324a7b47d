/*
 * Static trade statistics over an analysis context's order list. Each method walks the orders in
 * sequence and feeds them into a running ProfitLoss. A closing order counts as a win when the
 * running total rises and as a loss when it falls. Per-side results follow the closing order's
 * IsLong flag. GetContextWithClosedPosition can first add a closing order at a bar's close, so a
 * still-open position is included in the statistics.
 */
using System;
using talmeZa.Analysis;
using talmeZa.Analysis.Strategies;
using talmeZa.Data;
using talmeZa.Trading.TradeOrders.Collections;

namespace talmeZa.Trading.TradeOrders.Statistics
{
	public class TradeOrdersStatistics
	{
		public static AnalysisContext GetContextWithClosedPosition(AnalysisContext context)
		{
			// This overload changes the caller's context in place.
			return GetContextWithClosedPosition(context, true);
		}

		public static AnalysisContext GetContextWithClosedPosition(AnalysisContext context, bool modifyPassedContext)
		{
			// When false, the work is done on the object returned by Clone, so the limiter change
			// and the closing order are not applied to the caller's context.
			AnalysisContext _context = modifyPassedContext ? context : (AnalysisContext)context.Clone();
			// Since orders may already has been executed, we can have the last incomplete (open) bar which must be removed.
			_context.Bars.CurrentBarLimiter = 0;

			// The position size and bar count are read from the passed context, not `_context`. A
			// flat position (0) or no bars returns the context without adding an order.
			if (context.TradeOrders.CurrentMarketPositionValue != 0 && context.Bars.Count > 0)
			{
				Bar bar = _context.Bars[0];

				TradeOrder order;

				Strategy closingStrategy = Strategy.GetPositionClosingStrategy(_context);

				// A long position sells its full size. A short position buys to cover the absolute
				// size, so -200 becomes 200.
				if (context.TradeOrders.CurrentMarketPositionValue > 0)
					order = new SellThisBarOnCloseOrder(closingStrategy, bar, context.TradeOrders.CurrentMarketPositionValue, true);
				else
					order = new BuyToCoverThisBarOnCloseOrder(closingStrategy, bar, Math.Abs(context.TradeOrders.CurrentMarketPositionValue), true);

				// The order is executed at this bar's Close price and UniversalEndTime.
				order.Execute(bar, false, bar.Close, bar.UniversalEndTime);
			}

			return _context;
		}

		/// <summary>
		/// Every order is added, opening orders included, so the result is the running total after
		/// the last order.
		/// </summary>
		public static ProfitLoss TotalProfitLoss(AnalysisContext context)
		{
			TradeOrderCollection orders = context.TradeOrders;
			ProfitLoss profitLoss = new ProfitLoss();

			for (int i = 0; i < orders.Count; i++)
				profitLoss.AddOrder(orders[i]);

			return profitLoss;
		}

		public static void TotalProfitLoss(AnalysisContext context, out ProfitLoss profitLoss, out ProfitLoss longTradesProfitLoss, out ProfitLoss shortTradesProfitLoss)
		{
			profitLoss = new ProfitLoss();
			longTradesProfitLoss = new ProfitLoss();
			shortTradesProfitLoss = new ProfitLoss();

			TradeOrderCollection orders = context.TradeOrders;
			for (int i = 0; i < orders.Count; i++)
			{
				TradeOrder order = orders[i];

				profitLoss.AddOrder(order);
				// Any order that is not long is counted as short.
				if (order.IsLong)
					longTradesProfitLoss.AddOrder(order);
				else
					shortTradesProfitLoss.AddOrder(order);
			}
		}

		public static ProfitLoss GrossProfit(AnalysisContext context)
		{
			TradeOrderCollection orders = context.TradeOrders;
			ProfitLoss grossProfit = new ProfitLoss();
			ProfitLoss profitLoss = new ProfitLoss();

			for (int i = 0; i < orders.Count; i++)
			{
				// The total is copied before AddOrder so this order's effect can be measured. If
				// the running total goes from 100 to 150 on a closing order, 50 is added to gross
				// profit. Changes made by opening orders are ignored.
				ProfitLoss oldProfitLoss = new ProfitLoss(profitLoss);
				profitLoss.AddOrder(orders[i]);

				if (orders[i].IsClosingOrder)
					if (profitLoss > oldProfitLoss)
						grossProfit += (profitLoss - oldProfitLoss);
			}

			return grossProfit;
		}

		public static void GrossProfit(AnalysisContext context, out ProfitLoss grossProfit, out ProfitLoss longTradesGrossProfit, out ProfitLoss shortTradesGrossProfit)
		{
			grossProfit = new ProfitLoss();
			longTradesGrossProfit = new ProfitLoss();
			shortTradesGrossProfit = new ProfitLoss();

			TradeOrderCollection orders = context.TradeOrders;
			ProfitLoss profitLoss = new ProfitLoss();
			ProfitLoss oldProfitLoss;

			for (int i = 0; i < orders.Count; i++)
			{
				TradeOrder order = orders[i];

				oldProfitLoss = new ProfitLoss(profitLoss);
				profitLoss.AddOrder(order);

				if (order.IsClosingOrder)
					if (profitLoss > oldProfitLoss)
					{
						// The same rise is credited to the overall total and to the side given by
						// the closing order's IsLong flag.
						grossProfit += (profitLoss - oldProfitLoss);
						if (order.IsLong)
							longTradesGrossProfit += (profitLoss - oldProfitLoss);
						else
							shortTradesGrossProfit += (profitLoss - oldProfitLoss);
					}
			}
		}

		public static ProfitLoss GrossLoss(AnalysisContext context)
		{
			TradeOrderCollection orders = context.TradeOrders;
			ProfitLoss grossLoss = new ProfitLoss();
			ProfitLoss profitLoss = new ProfitLoss();

			for (int i = 0; i < orders.Count; i++)
			{
				ProfitLoss oldProfitLoss = new ProfitLoss(profitLoss);
				profitLoss.AddOrder(orders[i]);

				if (orders[i].IsClosingOrder)
					if (profitLoss < oldProfitLoss)
						grossLoss += (oldProfitLoss - profitLoss);
			}

			return grossLoss;
		}

		public static void GrossLoss(AnalysisContext context, out ProfitLoss grossLoss, out ProfitLoss longTradesGrossLoss, out ProfitLoss shortTradesGrossLoss)
		{
			grossLoss = new ProfitLoss();
			longTradesGrossLoss = new ProfitLoss();
			shortTradesGrossLoss = new ProfitLoss();

			TradeOrderCollection orders = context.TradeOrders;
			ProfitLoss profitLoss = new ProfitLoss();
			ProfitLoss oldProfitLoss;

			for (int i = 0; i < orders.Count; i++)
			{
				TradeOrder order = orders[i];

				oldProfitLoss = new ProfitLoss(profitLoss);
				profitLoss.AddOrder(order);

				if (order.IsClosingOrder)
					if (profitLoss < oldProfitLoss)
					{
						// The same fall is credited to the overall loss and to the side given by
						// the closing order's IsLong flag.
						grossLoss += (oldProfitLoss - profitLoss);
						if (order.IsLong)
							longTradesGrossLoss += (oldProfitLoss - profitLoss);
						else
							shortTradesGrossLoss += (oldProfitLoss - profitLoss);
					}
			}
		}

		public static int SuccessfulTrades(AnalysisContext context)
		{
			TradeOrderCollection orders = context.TradeOrders;
			int successfulTrades = 0;
			ProfitLoss profitLoss = new ProfitLoss();

			for (int i = 0; i < orders.Count; i++)
			{
				// The comparison uses the double value. A closing order that leaves the total
				// unchanged counts as neither a success here nor a failure in UnsuccessfulTrades.
				double oldProfitLoss = (double)profitLoss;
				profitLoss.AddOrder(orders[i]);

				if (orders[i].IsClosingOrder)
					if ((double)profitLoss > oldProfitLoss)
						successfulTrades++;
			}

			return successfulTrades;
		}

		public static void SuccessfulTrades(AnalysisContext context, out int successfulTrades, out int successfulLongTrades, out int successfulShortTrades)
		{
			successfulTrades = successfulLongTrades = successfulShortTrades = 0;
			TradeOrderCollection orders = context.TradeOrders;
			ProfitLoss profitLoss = new ProfitLoss();

			for (int i = 0; i < orders.Count; i++)
			{
				TradeOrder order = orders[i];

				double oldProfitLoss = (double)profitLoss;
				profitLoss.AddOrder(order);

				if (order.IsClosingOrder)
					if ((double)profitLoss > oldProfitLoss)
					{
						successfulTrades++;
						if (order.IsLong)
							successfulLongTrades++;
						else
							successfulShortTrades++;
					}
			}
		}

		public static int UnsuccessfulTrades(AnalysisContext context)
		{
			TradeOrderCollection orders = context.TradeOrders;
			int unsuccessfulTrades = 0;
			ProfitLoss profitLoss = new ProfitLoss();

			for (int i = 0; i < orders.Count; i++)
			{
				double oldProfitLoss = (double)profitLoss;
				profitLoss.AddOrder(orders[i]);

				if (orders[i].IsClosingOrder)
					if ((double)profitLoss < oldProfitLoss)
						unsuccessfulTrades++;
			}

			return unsuccessfulTrades;
		}

		public static void UnsuccessfulTrades(AnalysisContext context, out int unsuccessfulTrades, out int unsuccessfulLongTrades, out int unsuccessfulShortTrades)
		{
			unsuccessfulTrades = unsuccessfulLongTrades = unsuccessfulShortTrades = 0;
			TradeOrderCollection orders = context.TradeOrders;
			ProfitLoss profitLoss = new ProfitLoss();

			for (int i = 0; i < orders.Count; i++)
			{
				TradeOrder order = orders[i];

				double oldProfitLoss = (double)profitLoss;
				profitLoss.AddOrder(order);

				if (order.IsClosingOrder)
					if ((double)profitLoss < oldProfitLoss)
					{
						unsuccessfulTrades++;
						if (order.IsLong)
							unsuccessfulLongTrades++;
						else
							unsuccessfulShortTrades++;
					}
			}
		}

		/// <summary>
		/// Counts every closing order whatever its result. A total can therefore exceed successful
		/// plus unsuccessful trades by the number of break-even trades.
		/// </summary>
		public static void TotalTrades(AnalysisContext context, out int totalTrades, out int totalLongTrades, out int totalShortTrades)
		{
			totalTrades = totalLongTrades = totalShortTrades = 0;
			TradeOrderCollection orders = context.TradeOrders;

			for (int i = 0; i < orders.Count; i++)
			{
				TradeOrder order = orders[i];

				if (order.IsClosingOrder)
				{
					totalTrades++;
					if (order.IsLong)
						totalLongTrades++;
					else
						totalShortTrades++;
				}
			}
		}
	}
}
