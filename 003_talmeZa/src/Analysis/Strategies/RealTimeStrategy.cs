/*
 * An abstract Strategy base gives subclasses protected helpers that queue trade orders for buying,
 * selling, selling short and buying to cover. Each order family has one private worker: it checks
 * its inputs, builds a TradeOrder tied to this strategy and to the current bar Context.Bars[0],
 * sets UseDefaultTradeSize, and appends the order to Context.UnfilledTradeOrders. The public
 * overloads only fill in a null trade name, a -1 size, and the total or from-entry flags before
 * calling that worker. Back-test workers require the context's BackTesting flag and a price inside
 * the current bar, and throw ApplicationException otherwise, while the market, limit and stop
 * workers drop invalid input without a trace. Orders are only queued here and nothing in this
 * class fills them, while the back-testing and real-time flags are read from and written to the
 * context.
 */
using System;
using melretix;
using melretix.Drawing.Charts.Components;
using melretix.Serialization;
using talmeZa.Data;
using talmeZa.Trading.TradeOrders;

namespace talmeZa.Analysis.Strategies
{
	[CustomSerializable("{5C246E75-1987-4244-9504-0BA2B1D4E55E}")]
	public abstract class RealTimeStrategy : Strategy, IGraphComponent, ICustomSerializable
	{
		/// <summary>
		/// This constructor should be used only for serialization.  If you use this constructor inside a class that
		/// inherits Strategy, then the analysis won't execute.
		/// </summary>
		protected RealTimeStrategy()
		{
		}

		/// <summary>
		/// This is the constructor subclasses use to run the analysis. The members below cast
		/// Context to RealTimeStrategyContext and to IRealTimeStrategyContextModifier, so any other
		/// context type makes them throw InvalidCastException.
		/// </summary>
		protected RealTimeStrategy(AnalysisContext context) : base(context)
		{
		}

		/// <summary>
		/// This constructor is used for serialization.  It will load all the variables that were serialized usign the 
		/// Serialize method.
		/// </summary>
		/// <param name="serializer">The <see cref="melretix.Serialization.Serializer"/> class handling the serialization, use this to read the serialization data.</param>
		public RealTimeStrategy(Serializer serializer)
			: base(serializer)
		{
		}

		/// <summary>
		/// Wraps the base class's serialized data in an explicit RealTimeStrategy element.
		/// EndElement must follow base.Serialize so that the element encloses everything the base
		/// writes.
		/// </summary>
		public override void Serialize(Serializer serializer)
		{
			serializer.ExplicitStartElement("RealTimeStrategy");
			base.Serialize(serializer);
			serializer.EndElement();
		}

		/// <summary>
		/// Reads the flag from the context and writes it back through the modifier interface, so
		/// this object stores no copy of it. The back-test workers below check the same context
		/// flag, so setting this to false makes every back-test order call throw.
		/// </summary>
		public override bool BackTestingExecution
		{
			get { return ((RealTimeStrategyContext) Context).BackTesting; }
			set { ((IRealTimeStrategyContextModifier) Context).SetBackTesting(value); }
		}

		/// <summary>
		/// Reads and writes the context's RealTime flag in the same way, and no order method in
		/// this class reads it.
		/// </summary>
		public override bool RealTimeExecution
		{
			get { return ((RealTimeStrategyContext) Context).RealTime; }
			set { ((IRealTimeStrategyContextModifier) Context).SetRealTime(value); }
		}

		/// <summary>
		/// Always true for this class and for any subclass that doesn't override it.
		/// </summary>
		public override bool IsRealTimeStrategy
		{
			get { return true; }
		}

		#region back test buy

		/// <summary>
		/// Needs back-testing on, a price above zero, and either a positive size or the
		/// default-size flag. The price must lie within the current bar, with both ends included:
		/// with Low 10 and High 12, a price of 11 or 12 queues a BackTestBuyOrder, while 12.5
		/// throws the not-in-bar exception. A price of zero or below, or a size of zero or below
		/// without the default flag, falls through to the final throw, so its message names
		/// real-time data even when back-testing is on.
		/// </summary>
		private void back_test_buy(string tradeName, double price, int tradeSize, bool defaultTradeSize)
		{
			if (((RealTimeStrategyContext) Context).BackTesting && price > 0)
			{
				if (tradeSize > 0 || defaultTradeSize)
				{
					Bar currentBar = Context.Bars[0];
					if (price >= currentBar.Low && price <= currentBar.High)
					{
						// The order keeps the bar it was placed on, not just the price.
						TradeOrder tradeOrder = new BackTestBuyOrder(this, currentBar, tradeName, price, tradeSize);
						tradeOrder.UseDefaultTradeSize = defaultTradeSize;
						Context.UnfilledTradeOrders.Add(tradeOrder);
						return;
					}
					throw new ApplicationException("Can't process Back Test order with price that doesn't exist in current bar");
				}
			}
			throw new ApplicationException("Can't process Back Test order on Real Time data");
		}

		/// <summary>
		/// An explicit size is used as given, so UseDefaultTradeSize ends up false.
		/// </summary>
		protected void BackTestBuy(string tradeName, double price, int tradeSize)
		{
			back_test_buy(tradeName, price, tradeSize, false);
		}

		protected void BackTestBuy(double price, int tradeSize)
		{
			BackTestBuy(null, price, tradeSize);
		}

		/// <summary>
		/// The -1 size is only a placeholder, because the defaultTradeSize flag is what lets the
		/// size check pass and UseDefaultTradeSize becomes true.
		/// </summary>
		protected void BackTestBuy(string tradeName, double price)
		{
			back_test_buy(tradeName, price, -1, true);
		}

		/// <summary>
		/// Both name and size are left open: a null name and the default size.
		/// </summary>
		protected void BackTestBuy(double price)
		{
			BackTestBuy(null, price);
		}

		#endregion

		#region buy at market

		/// <summary>
		/// A market order needs no price. A size of zero or below without the default flag queues
		/// nothing and raises no error.
		/// </summary>
		private void buy_at_market(string tradeName, int tradeSize, bool defaultTradeSize)
		{
			if (tradeSize > 0 || defaultTradeSize)
			{
				TradeOrder tradeOrder = new BuyAtMarketOrder(this, Context.Bars[0], tradeName, tradeSize);
				tradeOrder.UseDefaultTradeSize = defaultTradeSize;
				Context.UnfilledTradeOrders.Add(tradeOrder);
			}
		}

		protected void BuyAtMarket(string tradeName, int tradeSize)
		{
			buy_at_market(tradeName, tradeSize, false);
		}

		protected void BuyAtMarket(int tradeSize)
		{
			BuyAtMarket(null, tradeSize);
		}

		protected void BuyAtMarket(string tradeName)
		{
			// Default-size market buy, with -1 as the placeholder size and the flag set.
			buy_at_market(tradeName, -1, true);
		}

		protected void BuyAtMarket()
		{
			BuyAtMarket(null);
		}

		#endregion

		#region buy at limit

		/// <summary>
		/// A limit price of zero or below, or a non-positive explicit size, queues nothing and
		/// raises no error, unlike the back-test path.
		/// </summary>
		private void buy_at_limit(string tradeName, double limitPrice, int tradeSize, bool defaultTradeSize)
		{
			if (limitPrice > 0 && limitPrice > 0)
			{
				if (tradeSize > 0 || defaultTradeSize)
				{
					TradeOrder tradeOrder = new BuyAtLimitOrder(this, Context.Bars[0], tradeName, limitPrice, tradeSize);
					tradeOrder.UseDefaultTradeSize = defaultTradeSize;
					Context.UnfilledTradeOrders.Add(tradeOrder);
				}
			}
		}

		protected void BuyAtLimit(string tradeName, double limitPrice, int tradeSize)
		{
			buy_at_limit(tradeName, limitPrice, tradeSize, false);
		}
		
		protected void BuyAtLimit(double limitPrice, int tradeSize)
		{
			BuyAtLimit(null, limitPrice, tradeSize);
		}

		protected void BuyAtLimit(string tradeName, double limitPrice)
		{
			// Default-size limit buy, with -1 as the size and the flag set.
			buy_at_limit(tradeName, limitPrice, -1, true);
		}

		protected void BuyAtLimit(double limitPrice)
		{
			BuyAtLimit(null, limitPrice);
		}

		#endregion

		#region buy at stop

		/// <summary>
		/// Same checks as the limit buy, applied to the stop price, and invalid input is ignored
		/// without notice.
		/// </summary>
		private void buy_at_stop(string tradeName, double stopPrice, int tradeSize, bool defaultTradeSize)
		{
			if (stopPrice > 0 && stopPrice > 0)
			{
				if (tradeSize > 0 || defaultTradeSize)
				{
					TradeOrder tradeOrder = new BuyAtStopOrder(this, Context.Bars[0], tradeName, stopPrice, tradeSize);
					tradeOrder.UseDefaultTradeSize = defaultTradeSize;
					Context.UnfilledTradeOrders.Add(tradeOrder);
				}
			}
		}

		protected void BuyAtStop(string tradeName, double stopPrice, int tradeSize)
		{
			buy_at_stop(tradeName, stopPrice, tradeSize, false);
		}

		protected void BuyAtStop(double stopPrice, int tradeSize)
		{
			BuyAtStop(null, stopPrice, tradeSize);
		}

		protected void BuyAtStop(string tradeName, double stopPrice)
		{
			// Default-size stop buy.
			buy_at_stop(tradeName, stopPrice, -1, true);
		}

		protected void BuyAtStop(double stopPrice)
		{
			BuyAtStop(null, stopPrice);
		}

		#endregion

		#region back test sell

		/// <summary>
		/// Has the same bar-range check and final real-time exception as the back-test buy, but
		/// there is no separate price-above-zero test, so a zero price passes whenever the bar's
		/// Low is zero. The two extra flags are handed to BackTestSellOrder unchanged.
		/// </summary>
		private void back_test_sell(string tradeName, double price, int tradeSize, bool tradeSizeIsTotal,
			bool sellFromSpecifyedEntry, bool defaultTradeSize)
		{
			if (((RealTimeStrategyContext) Context).BackTesting)
			{
				if (tradeSize > 0 || defaultTradeSize)
				{
					Bar currentBar = Context.Bars[0];
					if (price >= currentBar.Low && price <= currentBar.High)
					{
						TradeOrder tradeOrder = new BackTestSellOrder(this, currentBar, tradeName, price, tradeSize,
						                                              tradeSizeIsTotal, sellFromSpecifyedEntry);
						tradeOrder.UseDefaultTradeSize = defaultTradeSize;
						Context.UnfilledTradeOrders.Add(tradeOrder);
						return;
					}
					throw new ApplicationException("Can't process Back Test order with price that doesn't exist in current bar");
				}
			}
			throw new ApplicationException("Can't process Back Test orders on Real Time data");
		}

		/// <summary>
		/// The four named variants map their flags as follows: plain is (false, false), Total is
		/// (true, false), FromEntry is (false, true) and FromEntryTotal is (true, true).
		/// </summary>
		protected void BackTestSell(string tradeName, double price, int tradeSize)
		{
			back_test_sell(tradeName, price, tradeSize, false, false, false);
		}

		protected void BackTestSellTotal(string tradeName, double price, int tradeSize)
		{
			back_test_sell(tradeName, price, tradeSize, true, false, false);
		}

		protected void BackTestSellFromEntry(string tradeName, double price, int tradeSize)
		{
			back_test_sell(tradeName, price, tradeSize, false, true, false);
		}
		
		protected void BackTestSellFromEntryTotal(string tradeName, double price, int tradeSize)
		{
			back_test_sell(tradeName, price, tradeSize, true, true, false);
		}

		protected void BackTestSell(double price, int tradeSize)
		{
			BackTestSell(null, price, tradeSize);
		}

		protected void BackTestSellTotal(double price, int tradeSize)
		{
			BackTestSellTotal(null, price, tradeSize);
		}

		/// <summary>
		/// Default-size back-test sell, which also sets tradeSizeIsTotal to true while leaving
		/// from-entry false.
		/// </summary>
		protected void BackTestSell(string tradeName, double price)
		{
			back_test_sell(tradeName, price, -1, true, false, true);
		}

		protected void BackTestSell(double price)
		{
			BackTestSell(null, price);
		}

		#endregion

		#region sell at market

		/// <summary>
		/// Queues a SellAtMarketOrder with both sell flags. A size of zero or below without the
		/// default flag queues nothing and raises no error.
		/// </summary>
		private void sell_at_market(string tradeName, int tradeSize, bool tradeSizeIsTotal, bool sellFromSpecifyedEntry, bool defaultTradeSize)
        {
			if (tradeSize > 0 || defaultTradeSize)
			{
				TradeOrder tradeOrder = new SellAtMarketOrder(this, Context.Bars[0], tradeName, tradeSize, tradeSizeIsTotal, sellFromSpecifyedEntry);
				tradeOrder.UseDefaultTradeSize = defaultTradeSize;
				Context.UnfilledTradeOrders.Add(tradeOrder);
			}
        }

		protected void SellAtMarket(string tradeName, int tradeSize)
		{
			sell_at_market(tradeName, tradeSize, false, false, false);
		}
		
		/// <summary>
		/// Uses the Total flag only.
		/// </summary>
		protected void SellAtMarketTotal(string tradeName, int tradeSize)
		{
			sell_at_market(tradeName, tradeSize, true, false, false);
		}
		
		/// <summary>
		/// Uses the FromEntry flag only.
		/// </summary>
		protected void SellAtMarketFromEntry(string tradeName, int tradeSize)
		{
			sell_at_market(tradeName, tradeSize, false, true, false);
		}
		
		protected void SellAtMarketFromEntryTotal(string tradeName, int tradeSize)
		{
			sell_at_market(tradeName, tradeSize, true, true, false);
		}
		
		protected void SellAtMarket(int tradeSize)
		{
			SellAtMarket(null, tradeSize);
		}

		protected void SellAtMarketTotal(int tradeSize)
		{
			SellAtMarketTotal(null, tradeSize);
		}
		
		/// <summary>
		/// Default size, and like the other default-size sell and cover overloads it sets
		/// tradeSizeIsTotal to true.
		/// </summary>
		protected void SellAtMarket(string tradeName)
		{
			sell_at_market(tradeName, -1, true, false, true);
		}

		protected void SellAtMarket()
		{
			SellAtMarket(null);
		}

		#endregion

		#region sell at limit

		/// <summary>
		/// A limit price of zero or below, or a non-positive explicit size, is dropped without an
		/// error.
		/// </summary>
		private void sell_at_limit(string tradeName, double limitPrice, int tradeSize, bool tradeSizeIsTotal, bool sellFromSpecifyedEntry, bool defaultTradeSize)
		{
			if (limitPrice > 0)
			{
				if (tradeSize > 0 || defaultTradeSize)
				{
					TradeOrder tradeOrder = new SellAtLimitOrder(this, Context.Bars[0], tradeName, limitPrice, tradeSize, tradeSizeIsTotal, sellFromSpecifyedEntry);
					tradeOrder.UseDefaultTradeSize = defaultTradeSize;
					Context.UnfilledTradeOrders.Add(tradeOrder);
				}
			}
		}

		protected void SellAtLimit(string tradeName, double limitPrice, int tradeSize)
		{
			sell_at_limit(tradeName, limitPrice, tradeSize, false, false, false);
		}

		protected void SellAtLimitTotal(string tradeName, double limitPrice, int tradeSize)
		{
			sell_at_limit(tradeName, limitPrice, tradeSize, true, false, false);
		}
		
		protected void SellAtLimitFromEntry(string tradeName, double limitPrice, int tradeSize)
		{
			sell_at_limit(tradeName, limitPrice, tradeSize, false, true, false);
		}
		
		protected void SellAtLimitFromEntryTotal(string tradeName, double limitPrice, int tradeSize)
		{
			sell_at_limit(tradeName, limitPrice, tradeSize, true, true, false);
		}

		protected void SellAtLimit(double limitPrice, int tradeSize)
		{
			SellAtLimit(null, limitPrice, tradeSize);
		}
		
		protected void SellAtLimitTotal(double limitPrice, int tradeSize)
		{
			SellAtLimitTotal(null, limitPrice, tradeSize);
		}

		protected void SellAtLimit(string tradeName, double limitPrice)
		{
			// Default size with tradeSizeIsTotal true and from-entry false.
			sell_at_limit(tradeName, limitPrice, -1, true, false, true);
		}

		protected void SellAtLimit(double limitPrice)
		{
			SellAtLimit(null, limitPrice);
		}

		#endregion

		#region sell at stop

		/// <summary>
		/// A stop price of zero or below, or a non-positive explicit size, is dropped without an
		/// error.
		/// </summary>
		private void sell_at_stop(string tradeName, double stopPrice, int tradeSize, bool tradeSizeIsTotal, bool sellFromSpecifyedEntry, bool defaultTradeSize)
		{
			if (stopPrice > 0)
			{
				if (tradeSize > 0 || defaultTradeSize)
				{
					TradeOrder tradeOrder = new SellAtStopOrder(this, Context.Bars[0], tradeName, stopPrice, tradeSize, tradeSizeIsTotal, sellFromSpecifyedEntry);
					tradeOrder.UseDefaultTradeSize = defaultTradeSize;
					Context.UnfilledTradeOrders.Add(tradeOrder);
				}
			}
		}

		protected void SellAtStop(string tradeName, double stopPrice, int tradeSize)
		{
			sell_at_stop(tradeName, stopPrice, tradeSize, false, false, false);
		}
		
		protected void SellAtStopTotal(string tradeName, double stopPrice, int tradeSize)
		{
			sell_at_stop(tradeName, stopPrice, tradeSize, true, false, false);
		}
		
		protected void SellAtStopFromEntry(string tradeName, double stopPrice, int tradeSize)
		{
			sell_at_stop(tradeName, stopPrice, tradeSize, false, true, false);
		}
		
		protected void SellAtStopFromEntryTotal(string tradeName, double stopPrice, int tradeSize)
		{
			sell_at_stop(tradeName, stopPrice, tradeSize, true, true, false);
		}

		protected void SellAtStop(double stopPrice, int tradeSize)
		{
			SellAtStop(null, stopPrice, tradeSize);
		}
		
		protected void SellAtStopTotal(double stopPrice, int tradeSize)
		{
			SellAtStopTotal(null, stopPrice, tradeSize);
		}

		protected void SellAtStop(string tradeName, double stopPrice)
		{
			// Default size with tradeSizeIsTotal true and from-entry false.
			sell_at_stop(tradeName, stopPrice, -1, true, false, true);
		}

		protected void SellAtStop(double stopPrice)
		{
			SellAtStop(null, stopPrice);
		}

		#endregion

		#region back test sell short

		/// <summary>
		/// Takes no total or from-entry flags. A price outside the current bar throws, and the
		/// real-time message is thrown when back-testing is off or an explicit size is not
		/// positive; unlike the back-test buy, there is no price-above-zero check.
		/// </summary>
		private void back_test_short(string tradeName, double price, int tradeSize, bool defaultTradeSize)
		{
			if (((RealTimeStrategyContext) Context).BackTesting)
			{
				if (tradeSize > 0 || defaultTradeSize)
				{
					Bar currentBar = Context.Bars[0];
					if (price >= currentBar.Low && price <= currentBar.High)
					{
						TradeOrder tradeOrder = new BackTestSellShortOrder(this, currentBar, tradeName, price, tradeSize);
						tradeOrder.UseDefaultTradeSize = defaultTradeSize;
						Context.UnfilledTradeOrders.Add(tradeOrder);
						return;
					}
					throw new ApplicationException("Can't process Back Test order with price that doesn't exist in current bar");
				}
			}
			throw new ApplicationException("Can't process Back Test order on Real Time data");
		}

		protected void BackTestSellShort(string tradeName, double price, int tradeSize)
		{
			back_test_short(tradeName, price, tradeSize, false);
		}

		protected void BackTestSellShort(double price, int tradeSize)
		{
			BackTestSellShort(null, price, tradeSize);
		}

		protected void BackTestSellShort(string tradeName, double price)
		{
			// Default-size back-test short: -1 as the size and the flag set.
			back_test_short(tradeName, price, -1, true);
		}

		protected void BackTestSellShort(double price)
		{
			BackTestSellShort(null, price);
		}

		#endregion

		#region sell short at market

		/// <summary>
		/// A market short needs no price. A size of zero or below without the default flag queues
		/// nothing.
		/// </summary>
		private void short_at_market(string tradeName, int tradeSize, bool defaultTradeSize)
		{
			if (tradeSize > 0 || defaultTradeSize)
			{
				TradeOrder tradeOrder = new SellShortAtMarketOrder(this, Context.Bars[0], tradeName, tradeSize);
				tradeOrder.UseDefaultTradeSize = defaultTradeSize;
				Context.UnfilledTradeOrders.Add(tradeOrder);
			}
		}

		protected void SellShortAtMarket(string tradeName, int tradeSize)
		{
			short_at_market(tradeName, tradeSize, false);
		}

		protected void SellShortAtMarket(int tradeSize)
		{
			SellShortAtMarket(null, tradeSize);
		}

		protected void SellShortAtMarket(string tradeName)
		{
			// Default-size market short.
			short_at_market(tradeName, -1, true);
		}

		protected void SellShortAtMarket()
		{
			SellShortAtMarket(null);
		}

		#endregion

		#region sell short at limit

		/// <summary>
		/// A limit price of zero or below, or a non-positive explicit size, queues nothing.
		/// </summary>
		private void short_at_limit(string tradeName, double limitPrice, int tradeSize, bool defaultTradeSize)
		{
			if (limitPrice > 0)
			{
				if (tradeSize > 0 || defaultTradeSize)
				{
					TradeOrder tradeOrder = new SellShortAtLimitOrder(this, Context.Bars[0], tradeName, limitPrice, tradeSize);
					tradeOrder.UseDefaultTradeSize = defaultTradeSize;
					Context.UnfilledTradeOrders.Add(tradeOrder);
				}
			}
		}

		protected void SellShortAtLimit(string tradeName, double limitPrice, int tradeSize)
		{
			short_at_limit(tradeName, limitPrice, tradeSize, false);
		}

		protected void SellShortAtLimit(double limitPrice, int tradeSize)
		{
			SellShortAtLimit(null, limitPrice, tradeSize);
		}

		protected void SellShortAtLimit(string tradeName, double limitPrice)
		{
			// Default-size short at limit.
			short_at_limit(tradeName, limitPrice, -1, true);
		}

		protected void SellShortAtLimit(double limitPrice)
		{
			SellShortAtLimit(null, limitPrice);
		}

		#endregion

		#region sell short at stop

		/// <summary>
		/// A stop price of zero or below, or a non-positive explicit size, queues nothing.
		/// </summary>
		private void short_at_stop(string tradeName, double stopPrice, int tradeSize, bool defaultTradeSize)
		{
			if (stopPrice > 0)
			{
				if (tradeSize > 0 || defaultTradeSize)
				{
					TradeOrder tradeOrder = new SellShortAtStopOrder(this, Context.Bars[0], tradeName, stopPrice, tradeSize);
					tradeOrder.UseDefaultTradeSize = defaultTradeSize;
					Context.UnfilledTradeOrders.Add(tradeOrder);
				}
			}
		}

		protected void SellShortAtStop(string tradeName, double stopPrice, int tradeSize)
		{
			short_at_stop(tradeName, stopPrice, tradeSize, false);
		}

		protected void SellShortAtStop(double stopPrice, int tradeSize)
		{
			SellShortAtStop(null, stopPrice, tradeSize);
		}

		protected void SellShortAtStop(string tradeName, double stopPrice)
		{
			// Default-size short at stop.
			short_at_stop(tradeName, stopPrice, -1, true);
		}

		protected void SellShortAtStop(double stopPrice)
		{
			SellShortAtStop(null, stopPrice);
		}

		#region back test cover

		/// <summary>
		/// Mirrors the back-test sell, with the flags going to BackTestBuyToCoverOrder. With Low 20
		/// and High 25, a price of 20 is accepted because the bounds are inclusive, while 19.99
		/// throws.
		/// </summary>
		private void back_test_cover(string tradeName, double price, int tradeSize, bool tradeSizeIsTotal, bool coverFromSpecifiedEntry, bool defaultTradeSize)
		{
			if (((RealTimeStrategyContext)Context).BackTesting)
			{
				if (tradeSize > 0 || defaultTradeSize)
				{
					Bar currentBar = Context.Bars[0];
					if (price >= currentBar.Low && price <= currentBar.High)
					{
						TradeOrder tradeOrder = new BackTestBuyToCoverOrder(this, currentBar, tradeName, price, tradeSize, tradeSizeIsTotal, coverFromSpecifiedEntry);
						tradeOrder.UseDefaultTradeSize = defaultTradeSize;
						Context.UnfilledTradeOrders.Add(tradeOrder);
						return;
					}
					throw new ApplicationException(
						"Can't process Back Test order with price that doesn't exist in current bar");
				}
			}
			throw new ApplicationException("Can't process Back Test orders on Real Time data");
		}

		/// <summary>
		/// The four named cover variants use the same flag mapping as the sell variants.
		/// </summary>
		protected void BackTestBuyToCover(string tradeName, double price, int tradeSize)
		{
			back_test_cover(tradeName, price, tradeSize, false, false, false);
		}

		protected void BackTestBuyToCoverTotal(string tradeName, double price, int tradeSize)
		{
			back_test_cover(tradeName, price, tradeSize, true, false, false);
		}
		
		protected void BackTestBuyToCoverFromEntry(string tradeName, double price, int tradeSize)
		{
			back_test_cover(tradeName, price, tradeSize, false, true, false);
		}
		
		protected void BackTestBuyToCoverFromEntryTotal(string tradeName, double price, int tradeSize)
		{
			back_test_cover(tradeName, price, tradeSize, true, true, false);
		}

		protected void BackTestBuyToCover(double price, int tradeSize)
		{
			BackTestBuyToCover(null, price, tradeSize);
		}

		protected void BackTestBuyToCoverTotal(double price, int tradeSize)
		{
			BackTestBuyToCoverTotal(null, price, tradeSize);
		}

		protected void BackTestBuyToCover(string tradeName, double price)
		{
			// Default-size cover, which sets tradeSizeIsTotal to true.
			back_test_cover(tradeName, price, -1, true, false, true);
		}

		protected void BackTestBuyToCover(double price)
		{
			BackTestBuyToCover(null, price);
		}

		#endregion

		#region cover at market

		/// <summary>
		/// A market cover queues a BuyToCoverAtMarketOrder when the size is positive or the default
		/// flag is set, and otherwise does nothing.
		/// </summary>
		private void cover_at_market(string tradeName, int tradeSize, bool tradeSizeIsTotal, bool coverFromSpecifiedEntry, bool defaultTradeSize)
		{
			if (tradeSize > 0 || defaultTradeSize)
			{
				TradeOrder tradeOrder = new BuyToCoverAtMarketOrder(this, Context.Bars[0], tradeName, tradeSize, tradeSizeIsTotal, coverFromSpecifiedEntry);
				tradeOrder.UseDefaultTradeSize = defaultTradeSize;
				Context.UnfilledTradeOrders.Add(tradeOrder);
			}
		}

		protected void BuyToCoverAtMarket(string tradeName, int tradeSize)
		{
			cover_at_market(tradeName, tradeSize, false, false, false);
		}

		protected void BuyToCoverAtMarketTotal(string tradeName, int tradeSize)
		{
			cover_at_market(tradeName, tradeSize, true, false, false);
		}
		
		protected void BuyToCoverAtMarketFromEntry(string tradeName, int tradeSize)
		{
			cover_at_market(tradeName, tradeSize, false, true, false);
		}
		
		protected void BuyToCoverAtMarketFromEntryTotal(string tradeName, int tradeSize)
		{
			cover_at_market(tradeName, tradeSize, true, true, false);
		}

		protected void BuyToCoverAtMarket(int tradeSize)
		{
			BuyToCoverAtMarket(null, tradeSize);
		}

		protected void BuyToCoverAtMarketTotal(int tradeSize)
		{
			BuyToCoverAtMarketTotal(null, tradeSize);
		}

		protected void BuyToCoverAtMarket(string tradeName)
		{
			// Default-size market cover with tradeSizeIsTotal true.
			cover_at_market(tradeName, -1, true, false, true);
		}

		protected void BuyToCoverAtMarket()
		{
			BuyToCoverAtMarket(null);
		}

		#endregion

		#region cover at limit

		/// <summary>
		/// A limit price of zero or below, or a non-positive explicit size, queues nothing.
		/// </summary>
		private void cover_at_limit(string tradeName, double limitPrice, int tradeSize, bool tradeSizeIsTotal, bool coverFromSpecifiedEntry, bool defaultTradeSize)
		{
			if (limitPrice > 0)
			{
				if (tradeSize > 0 || defaultTradeSize)
				{
					TradeOrder tradeOrder = new BuyToCoverAtLimitOrder(this, Context.Bars[0], tradeName, limitPrice, tradeSize, tradeSizeIsTotal, coverFromSpecifiedEntry);
					tradeOrder.UseDefaultTradeSize = defaultTradeSize;
					Context.UnfilledTradeOrders.Add(tradeOrder);
				}
			}
		}

		protected void BuyToCoverAtLimit(string tradeName, double limitPrice, int tradeSize)
		{
			cover_at_limit(tradeName, limitPrice, tradeSize, false, false, false);
		}

		protected void BuyToCoverAtLimitTotal(string tradeName, double limitPrice, int tradeSize)
		{
			cover_at_limit(tradeName, limitPrice, tradeSize, true, false, false);
		}
		
		protected void BuyToCoverAtLimitFromEntry(string tradeName, double limitPrice, int tradeSize)
		{
			cover_at_limit(tradeName, limitPrice, tradeSize, false, true, false);
		}
		
		protected void BuyToCoverAtLimitFromEntryTotal(string tradeName, double limitPrice, int tradeSize)
		{
			cover_at_limit(tradeName, limitPrice, tradeSize, true, true, false);
		}

		protected void BuyToCoverAtLimit(double limitPrice, int tradeSize)
		{
			BuyToCoverAtLimit(null, limitPrice, tradeSize);
		}

		protected void BuyToCoverAtLimitTotal(double limitPrice, int tradeSize)
		{
			BuyToCoverAtLimitTotal(null, limitPrice, tradeSize);
		}

		protected void BuyToCoverAtLimit(string tradeName, double limitPrice)
		{
			// Default-size cover at limit with tradeSizeIsTotal true.
			cover_at_limit(tradeName, limitPrice, -1, true, false, true);
		}

		protected void BuyToCoverAtLimit(double limitPrice)
		{
			BuyToCoverAtLimit(null, limitPrice);
		}

		#endregion

		#region cover at stop

		/// <summary>
		/// A stop price of zero or below, or a non-positive explicit size, queues nothing.
		/// </summary>
		private void cover_at_stop(string tradeName, double stopPrice, int tradeSize, bool tradeSizeIsTotal, bool coverFromSpecifiedEntry, bool defaultTradeSize)
		{
			if (stopPrice > 0)
			{
				if (tradeSize > 0 || defaultTradeSize)
				{
					TradeOrder tradeOrder = new BuyToCoverAtStopOrder(this, Context.Bars[0], tradeName, stopPrice, tradeSize, tradeSizeIsTotal, coverFromSpecifiedEntry);
					tradeOrder.UseDefaultTradeSize = defaultTradeSize;
					Context.UnfilledTradeOrders.Add(tradeOrder);
				}
			}
		}

		protected void BuyToCoverAtStop(string tradeName, double stopPrice, int tradeSize)
		{
			cover_at_stop(tradeName, stopPrice, tradeSize, false, false, false);
		}
		
		protected void BuyToCoverAtStopTotal(string tradeName, double stopPrice, int tradeSize)
		{
			cover_at_stop(tradeName, stopPrice, tradeSize, true, false, false);
		}
		
		protected void BuyToCoverAtStopFromEntry(string tradeName, double stopPrice, int tradeSize)
		{
			cover_at_stop(tradeName, stopPrice, tradeSize, false, true, false);
		}

		protected void BuyToCoverAtStopFromEntryTotal(string tradeName, double stopPrice, int tradeSize)
		{
			cover_at_stop(tradeName, stopPrice, tradeSize, true, true, false);
		}

		protected void BuyToCoverAtStop(double stopPrice, int tradeSize)
		{
			BuyToCoverAtStop(null, stopPrice, tradeSize);
		}

		protected void BuyToCoverAtStopTotal(double stopPrice, int tradeSize)
		{
			BuyToCoverAtStopTotal(null, stopPrice, tradeSize);
		}

		protected void BuyToCoverAtStop(string tradeName, double stopPrice)
		{
			// Default-size cover at stop with tradeSizeIsTotal true.
			cover_at_stop(tradeName, stopPrice, -1, true, false, true);
		}

		#endregion

		/// <summary>
		/// Combines a null name with the default size, giving the same result as the overload above
		/// with a null name.
		/// </summary>
		protected void BuyToCoverAtStop(double stopPrice)
		{
			BuyToCoverAtStop(null, stopPrice);
		}

		#endregion
	}
}
