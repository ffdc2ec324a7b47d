/*
 * Binds one bar series to its indicators, drawing tools, strategies and trade orders, and drives
 * their calculation as live trades and bar updates arrive. Feeds enter through OnNewTrade and
 * OnUpdateLastBar, which queue messages and signal the owning AnalysisClustersController;
 * ProcessTrades later drains that queue into the underlying bar collection and recalculates either
 * the newest bar, or the previous and newest bar when a new bar has opened. Strategies run before
 * indicators, and after each strategy its unfilled orders are executed and stop-loss and
 * profit-target exits are checked against the current price. Many members forward to the
 * controller, so SetAnalysisClustersController must be called before use, and mutation happens
 * between the controller's BeginWrite and EndWrite. Int flags holding ValueBoolean values, read
 * and written with Interlocked, let processing be paused or shut down from other threads.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using melretix.Serialization;
using melretix;
using melretix.Collections;
using talmeZa.Data;
using talmeZa.Analysis.Collections;
using talmeZa.Data.Collections;
using talmeZa.Analysis.Strategies;
using talmeZa.Analysis.Indicators;
using talmeZa.Instruments;
using talmeZa.Trading.TradeOrders;
using System.Collections;
using talmeZa.Analysis.Indicators.Collections;
using talmeZa.Analysis.DrawingTools.Collections;
using talmeZa.Analysis.Strategies.Collections;
using talmeZa.Trading.TradeOrders.Collections;
using melretix.Application.Framework;
using melretix.Net.TimeSynchronization;

namespace talmeZa.Analysis
{
	/// <summary>
	/// Serialize writes and reads only the Guid; the trading settings in the public fields and the
	/// technique collections are not part of that serialized element.
	/// </summary>
	[CustomSerializable("{C334B219-F3E8-47f4-B253-814DBA1F6298}")]
	public class AnalysisCluster : melretix.Serialization.ICustomSerializable, IDisposable
	{
		static AnalysisCluster()
		{
		}

		/// <summary>
		/// A fresh instance gets a new Guid, while the serializer constructor takes the Guid from
		/// the stream; both then wire the collection events through internal_construct.
		/// </summary>
		public AnalysisCluster()
		{
			Guid = Guid.NewGuid();
			internal_construct();
		}

		private void internal_construct()
		{
			// Any indicator or strategy asking for calculation triggers a full recalculation, and
			// each inserted indicator, drawing tool or strategy is handed to the controller; these
			// handlers use the controller, so it has to be set before techniques are inserted.
			_indicators.IndicatorCalculate += new EventHandler(Indicators_IndicatorCalculate);
			_strategies.StrategyCalculate += new EventHandler(Strategies_StrategyCalculate);
			_indicators.Inserted += new melretix.Collections.CollectionModidicationEventHandler(Indicators_Inserted);
			_drawing_tools.Inserted += new melretix.Collections.CollectionModidicationEventHandler(DraingTools_Inserted);
			_strategies.Inserted += new melretix.Collections.CollectionModidicationEventHandler(Strategies_Inserted);
			// The number of live trades kept for drawing is the primary screen's working-area
			// width in pixels; AddRealtimeTrade trims the list to this count.
			_realtime_trades_to_store = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
		}

		private object _lock = new object();

		/// <summary>
		/// Owning controller; null until SetAnalysisClustersController, which is exactly what
		/// IsInitialized reports.
		/// </summary>
		private AnalysisClustersController _analysis_clusters_controller = null;
		private AnalysisContextsFromAnalysisClustersController _data = null;
		/// <summary>
		/// _bars is the limited view handed to analysis and _unlimited_bars is its underlying
		/// collection, taken in the Bars setter; ProcessTrades grows and counts the underlying one.
		/// </summary>
		private ReadOnlyBarCollectionWithLimiter _bars = null;
		private BarCollection _unlimited_bars = null;
		private CompoundBarCollection _unlimited_compound_bars = null;
		/// <summary>
		/// Rebuilt by create_analysis_context whenever the bars change; null while there are no
		/// bars.
		/// </summary>
		private AnalysisContext _analysis_context = null;
		private bool _BarsAreRealTime = false;

		private int _realtime_trades_to_store = 0;

		/// <summary>
		/// These public settings carry no validation; of them, the code in this class reads only
		/// OneOrderPerBar.
		/// </summary>
		public Guid Guid;
		public int MaxOpenedPosition;
		public double Commission;
		public PerTradeOrPerShare CommissionType;
		public double Slippage;
		public PerTradeOrPerShare SlippageType;
		public double StartingCapital;
		public double InterestRatePercent;
		public double MarginRate;
		public double TemporaryDrawdown;
		public bool OneOrderPerBar;
		public PyramidingType Pyramiding_Type;
		public int Pyramiding_MaxEntryOrders;
		public bool DefaultTradeSize_InSharesOrContracts;
		public int DefaultTradeSize_SharesOrContracts;
		public double DefaultTradeSize_PricePerTrade;
		public int DefaultTradeSize_RoundToSharesOrContracts;
		public int DefaultTradeSize_MinimumSharesOrContracts;

		public bool IsInitialized
		{
			get
			{
				return _analysis_clusters_controller != null;
			}
		}

		/// <summary>
		/// Passing null clears the controller but keeps the previous _data view, since the view is
		/// only replaced for a non-null controller.
		/// </summary>
		public void SetAnalysisClustersController(AnalysisClustersController analysisClustersController)
		{
			_analysis_clusters_controller = analysisClustersController;
			if (analysisClustersController != null)
			{
				_data = new AnalysisContextsFromAnalysisClustersController(analysisClustersController);
			}
		}

		private IndicatorCollection _indicators = new IndicatorCollection();
		private DrawingToolCollection _drawing_tools = new DrawingToolCollection();
		private StrategyCollection _strategies = new StrategyCollection();
		/// <summary>
		/// Must stay non-null for create_analysis_context to build a context.
		/// </summary>
		private TradeOrderCollection _trade_orders = new TradeOrderCollection(true, true);
		/// <summary>
		/// Live trades, each paired with the X of the newest bar when it arrived; cleared when Bars
		/// changes and capped by AddRealtimeTrade.
		/// </summary>
		public List<talmeZa.Analysis.DrawingTools.RealtimeTrade> RealtimeTrades = new List<talmeZa.Analysis.DrawingTools.RealtimeTrade>();

		/// <summary>
		/// Holds incoming Trade and Bar objects in arrival order; every access locks its SyncRoot
		/// because producers and ProcessTrades can run on different threads.
		/// </summary>
		private Queue _messages_queue = new Queue();
		/// <summary>
		/// _tick_by_tick_calculation decides in ProcessTrades whether one message is applied per
		/// pass (Yes) or runs of consecutive messages are drained at once (No).
		/// </summary>
		private int _tick_by_tick_calculation = (int) ValueBoolean.Yes;
		private int _process_messages = (int) ValueBoolean.Yes;

		/// <summary>
		/// Re-enables ProcessTrades and the Changed event after StopTradesProcessing.
		/// </summary>
		public void StartTradesProcessing()
		{
			Interlocked.Exchange(ref _process_messages, (int) ValueBoolean.Yes);
		}

		/// <summary>
		/// Only messages already queued are discarded; messages arriving while stopped still queue
		/// up and are processed after StartTradesProcessing, since ProcessTrades merely returns
		/// false while stopped.
		/// </summary>
		public void StopTradesProcessing()
		{
 			Interlocked.Exchange(ref _process_messages, (int) ValueBoolean.No);
			lock (_messages_queue.SyncRoot)
			{
				_messages_queue.Clear();
			}
		}

		#region Dispose

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private int _shutting_down = (int) ValueBoolean.No;

		private bool _disposed = false;

		/// <summary>
		/// Runs inside the controller's write section when a controller is set. The shutting-down
		/// flag is raised first so ProcessTrades and IsShuttingDown see it, then the data view,
		/// compound bars and analysis context are released; a second call only marks the instance
		/// disposed again.
		/// </summary>
		protected void Dispose(bool disposing)
		{
			if (_analysis_clusters_controller != null)
			{
				_analysis_clusters_controller.BeginWrite();
			}
			if (!_disposed)
			{
				Interlocked.Exchange(ref _shutting_down, (int) ValueBoolean.Yes);

				_data = null;
				this.UnlimitedCompoundBars = null;

				if (_analysis_context != null)
				{
					_analysis_context.Dispose();
					_analysis_context = null;
				}
			}
			_disposed = true;
			if (_analysis_clusters_controller != null)
			{
				_analysis_clusters_controller.EndWrite();
			}
		}

		/// <summary>
		/// The finalizer takes the same path as Dispose, including the controller write section.
		/// </summary>
		~AnalysisCluster()
		{
			Dispose(false);
		}

		#endregion

		#region Changed

		private object AnalysisClusterChangedEventHandlerLock = new object();

		public event AnalysisClusterChangedEventHandler Changed;

		/// <summary>
		/// Changed is raised only while trade processing is enabled, so StopTradesProcessing also
		/// silences it.
		/// </summary>
		protected virtual void OnChanged(object sender, AnalysisClusterChangedEventArgs e)
		{
			int v = 0;
			Interlocked.Exchange(ref v, _process_messages);
			if (v == (int) ValueBoolean.Yes)
			{
				if (Changed != null)
				{
					Changed(sender, e);
				}
			}
		}

		#endregion

		#region AnalysisTehcniqueException

		/// <summary>
		/// With no handler attached, technique failures are shown in a message box on the main form
		/// thread instead.
		/// </summary>
		public event AnalysisTechniqueExceptionEventHandler AnalysisTechniqueException;

		#endregion

		#region Serialization
		/// <summary>
		/// The Guid is read through Serialize before events are wired; controller and bars are set
		/// afterwards exactly as for a new instance.
		/// </summary>
		public AnalysisCluster(Serializer serializer)
		{
			Serialize(serializer);
			internal_construct();
		}

		/// <summary>
		/// Serves both loading and saving; the result of DataElement is assigned back to Guid.
		/// </summary>
		public void Serialize(Serializer serializer)
		{
			serializer.StartElement("AnalysisCluster");
			Guid = serializer.DataElement("Guid", Guid);
			serializer.EndElement();
		}
		#endregion

		/// <summary>
		/// Any previous context is disposed before deciding, so an old context never outlives a
		/// rebuild; a new one is made only when both bars and trade orders exist, and the return
		/// value tells whether a context is now present. Its write section nests inside the
		/// callers' own.
		/// </summary>
		private bool create_analysis_context()
		{
			try
			{
				BeginWrite();
				if (_analysis_context != null)
				{
					_analysis_context.Dispose();
				}
				if (_bars != null && _trade_orders != null)
				{
					_analysis_context = new AnalysisContext(this);
				}
				else
				{
					_analysis_context = null;
				}
			}
			finally
			{
				EndWrite();
			}
			return _analysis_context != null;
		}

		/// <summary>
		/// Rebuilds the shared context, then gives strategies, indicators and drawing tools fresh
		/// per-technique contexts in that order; when no context can be built the techniques are
		/// left untouched.
		/// </summary>
		public void UpdateAnalysisContext()
		{
			try
			{
				BeginWrite();
				if (create_analysis_context())
				{
					for (int i = 0; i < Strategies.Count; i++)
					{
						UpdateAnalysisContext(Strategies[i]);
					}
					for (int i = 0; i < Indicators.Count; i++)
					{
						UpdateAnalysisContext(Indicators[i]);
					}
					for (int i = 0; i < DrawingTools.Count; i++)
					{
						UpdateAnalysisContext(DrawingTools[i]);
					}
				}
			}
			finally
			{
				EndWrite();
			}
		}

		/// <summary>
		/// Stamps the technique with this cluster's Guid and a 1-based data number from the
		/// cluster's position in the controller (index 0 gives 1), disposes its previous context,
		/// creates a new one over AnalysisContext and initializes the technique.
		/// </summary>
		public void UpdateAnalysisContext(AnalysisTechniqueWithContext analysisTechnique)
		{
			try
			{
				BeginWrite();
				analysisTechnique.AnalysisClusterGuid = this.Guid;
				((IAnalysisTechniqueWithContextModifier) analysisTechnique).SetDataNumberInternal(_analysis_clusters_controller.IndexOf(this) + 1);
				if (analysisTechnique.Context != null)
				{
					analysisTechnique.Context.InternalDispose();
				}
				analysisTechnique.CreateAnalysisTechniqueContext(this.AnalysisContext);
				analysisTechnique.Initialize();
			}
			finally
			{
				EndWrite();
			}
		}

		/// <summary>
		/// Only strategies and indicators are reset; drawing tools are left as they are.
		/// </summary>
		private void reset_all_analysis_techniques()
		{
			try
			{
				BeginWrite();
				for (int i = 0; i < Strategies.Count; i++)
				{
					Strategies[i].Reset();
				}
				for (int i = 0; i < Indicators.Count; i++)
				{
					Indicators[i].Reset();
				}
			}
			finally
			{
				EndWrite();
			}
		}

		/// <summary>
		/// Delegated to the controller; the calculate handlers and the error paths of
		/// UpdatePreviousValueInternal and UpdateLastValueInternal end up here.
		/// </summary>
		public void RecalculateAll()
		{
			_analysis_clusters_controller.RecalculateAll();
		}

		/// <summary>
		/// Flattens the whole position with one order on behalf of stopStrategy: a positive
		/// position is long and closed with a sell, a negative one is covered for its absolute
		/// size, so -300 becomes a buy to cover of 300. Live bars get at-market orders, back tests
		/// orders at currentPrice; nothing happens when flat or without a strategy.
		/// </summary>
		private void CloseCurrentPosition(double currentPrice, DateTime currentUniversalTime, talmeZa.Data.Bar currentBar, bool realTime, string orderName, talmeZa.Analysis.Strategies.Strategy stopStrategy)
		{
			if (this.AnalysisContext.CurrentMarketPositionValue != 0)
			{
				if (stopStrategy != null)
				{
					TradeOrder order;

					if (this.AnalysisContext.CurrentMarketPositionValue > 0)
					{
						if (realTime)
						{
							order = new SellAtMarketOrder(stopStrategy, currentBar, this.AnalysisContext.TradeOrders.CurrentMarketPositionValue, true);
						}
						else
						{
							order = new BackTestSellOrder(stopStrategy, currentBar, currentPrice, this.AnalysisContext.TradeOrders.CurrentMarketPositionValue, true);
						}
					}
					else
					{
						if (realTime)
						{
							order = new BuyToCoverAtMarketOrder(stopStrategy, currentBar, Math.Abs(this.AnalysisContext.TradeOrders.CurrentMarketPositionValue), true);
						}
						else
						{
							order = new BackTestBuyToCoverOrder(stopStrategy, currentBar, currentPrice, Math.Abs(this.AnalysisContext.TradeOrders.CurrentMarketPositionValue), true);
						}
					}
					order.Name = orderName;
					order.Execute(currentBar, realTime, currentPrice, currentUniversalTime);
				}
			}
		}

		/// <summary>
		/// Closes only orderToClose, for its own quantity and in the opposite direction, and links
		/// the closing order to it through OrderToClose; skipped when the order or stopStrategy is
		/// null.
		/// </summary>
		private void CloseSpecifiedPosition(double currentPrice, DateTime currentUniversalTime, talmeZa.Data.Bar currentBar, bool realTime, string orderName, talmeZa.Analysis.Strategies.Strategy stopStrategy, talmeZa.Trading.TradeOrders.OpeningOrder orderToClose)
		{
			if (orderToClose != null)
			{
				if (stopStrategy != null)
				{
					ClosingOrder order;

					if (orderToClose.IsLong)
					{
						if (realTime)
						{
							order = new SellAtMarketOrder(stopStrategy, currentBar, orderToClose.Quantity, true);
						}
						else
						{
							order = new BackTestSellOrder(stopStrategy, currentBar, currentPrice, orderToClose.Quantity, true);
						}
					}
					else
					{
						if (realTime)
						{
							order = new BuyToCoverAtMarketOrder(stopStrategy, currentBar, orderToClose.Quantity, true);
						}
						else
						{
							order = new BackTestBuyToCoverOrder(stopStrategy, currentBar, currentPrice, orderToClose.Quantity, true);
						}
					}
					order.Name = orderName;
					order.OrderToClose = orderToClose;
					order.Execute(currentBar, realTime, currentPrice, currentUniversalTime);
				}
			}
		}

		/// <summary>
		/// A negative stop or target means disabled, since ProcessStops tests for values &gt;= 0;
		/// CalculateStrategies resets both to -1 before every pass, so a stop lives only for the
		/// pass in which it is set.
		/// </summary>
		private double _stop_loss = -1;
		private double _profit_target = -1;
		private bool _stop_position = true;

		/// <summary>
		/// When true, ProcessStops compares the whole position's money profit; when false, it
		/// compares each opened order's price difference.
		/// </summary>
		public bool StopPerPosition //Per Position or Per Share
		{
			get { return _stop_position; }
			set { _stop_position = value; }
		}

		public double StopLoss
		{
			get { return _stop_loss; }
			set { _stop_loss = value; }
		}
		/// <summary>
		/// Strategy the stop-loss exit order is created for; without one the exit is skipped.
		/// </summary>
		private talmeZa.Analysis.Strategies.Strategy _stop_loss_strategy;
		public talmeZa.Analysis.Strategies.Strategy StopLossStrategy
		{
			get
			{
				return _stop_loss_strategy;
			}
			set
			{
				_stop_loss_strategy = value;
			}
		}
		
		public double ProfitTarget
		{
			get { return _profit_target; }
			set { _profit_target = value; }
		}
		private talmeZa.Analysis.Strategies.Strategy _profit_target_strategy;
		public talmeZa.Analysis.Strategies.Strategy ProfitTargetStrategy
		{
			get
			{
				return _profit_target_strategy;
			}
			set
			{
				_profit_target_strategy = value;
			}
		}
		
		/// <summary>
		/// Leaves the assigned exit strategies in place; Reset clears those as well.
		/// </summary>
		private void ResetStops()
		{
			StopLoss = -1;
			ProfitTarget = -1;
			StopPerPosition = true;
		}

		/// <summary>
		/// The three settings are read once, and exits are checked only while a position is open
		/// and a stop or target is enabled; the stop-loss is tested first and wins when both would
		/// trigger.
		/// </summary>
		internal void ProcessStops(double currentPrice, bool exactStopPriceSpecified, DateTime currentUniversalTime, talmeZa.Data.Bar currentBar, bool realTime)
		{
			double stop_loss = StopLoss;
			bool stop_position = StopPerPosition;
			double profit_target = ProfitTarget;
			if (this.AnalysisContext.CurrentMarketPositionValue != 0)
			{
				if (stop_loss >= 0 || profit_target >= 0)
				{
					if (stop_position)
					{
						// Profit is the money result at currentPrice minus the part already fixed;
						// with StopLoss 100, a profit of -120 triggers the stop because -120 <=
						// -100.
						double profit = this.AnalysisContext.CalculateProfit(currentPrice) - (double)this.AnalysisContext.FixedProfit;
						int quantity = this.AnalysisContext.CurrentMarketPositionValue;
						bool stop_loss_works = false;
						bool profit_target_works = false;
						if (stop_loss >= 0 && profit <= -stop_loss)
						{
							stop_loss_works = true;
						}
						if (!stop_loss_works && profit_target >= 0 && profit >= profit_target)
						{
							profit_target_works = true;
						}
						if (stop_loss_works || profit_target_works)
						{
							// Live exits go out at market; back tests compute an exit price unless
							// the caller says currentPrice already is the exact price.
							if (realTime)
							{
								CloseCurrentPosition(currentPrice, currentUniversalTime, currentBar, realTime, stop_loss_works ? "StopLoss" : "ProfitTarget", stop_loss_works ? StopLossStrategy : this.ProfitTargetStrategy);
							}
							else
							{
								double closePrice;
								if (!exactStopPriceSpecified)
								{
									if (stop_loss_works)
									{
										// Converts the money stop back into a price per unit:
										// entry 50, stop 100, quantity 200 gives 49.5, and for a
										// short the quantity is negative so the same numbers give
										// 50.5; TradeOrder.CorrectPrice is then applied with the
										// current bar.
										closePrice = this.AnalysisContext.AverageEntryPrice - stop_loss / quantity;
									}
									else
									{
										closePrice = this.AnalysisContext.AverageEntryPrice + profit_target / quantity;
									}
									closePrice = TradeOrder.CorrectPrice(closePrice, currentBar, this.AnalysisContext);
								}
								else
								{
									closePrice = currentPrice;
								}
								CloseCurrentPosition(closePrice, currentUniversalTime, currentBar, realTime, stop_loss_works ? "StopLoss" : "ProfitTarget", stop_loss_works ? StopLossStrategy : this.ProfitTargetStrategy);
							}
						}
					}
					else
					{
						// Per-order mode tests each opened order on its own price difference,
						// positive when price moved in its favour; a long bought at 20 with
						// StopLoss 0.5 triggers at 19.5 or lower and, in a back test without an
						// exact price, exits at 19.5.
						for (int i = 0; i < this.AnalysisContext.OpenedTradeOrders.Count; i++)
						{
							OpeningOrder order = this.AnalysisContext.OpenedTradeOrders[i] as OpeningOrder;
							double profit = order.IsLong ? currentPrice - order.Price : order.Price - currentPrice;
							bool stop_loss_works = false;
							bool profit_target_works = false;
							if (stop_loss >= 0 && profit <= -stop_loss)
							{
								stop_loss_works = true;
							}
							if (!stop_loss_works && profit_target >= 0 && profit >= profit_target)
							{
								profit_target_works = true;
							}
							if (stop_loss_works || profit_target_works)
							{
								if (realTime)
								{
									CloseSpecifiedPosition(currentPrice, currentUniversalTime, currentBar, realTime, stop_loss_works ? "StopLoss" : "ProfitTarget", stop_loss_works ? StopLossStrategy : this.ProfitTargetStrategy, order);
								}
								else
								{
									double closePrice;
									if (!exactStopPriceSpecified)
									{
										if (stop_loss_works)
										{
											closePrice = order.IsLong ? order.Price - stop_loss : order.Price + stop_loss;
										}
										else
										{
											closePrice = order.IsLong ? order.Price + profit_target : order.Price - profit_target;
										}
										closePrice = TradeOrder.CorrectPrice(closePrice, currentBar, this.AnalysisContext);
									}
									else
									{
										closePrice = currentPrice;
									}
									CloseSpecifiedPosition(closePrice, currentUniversalTime, currentBar, realTime, stop_loss_works ? "StopLoss" : "ProfitTarget", stop_loss_works ? StopLossStrategy : this.ProfitTargetStrategy, order);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The context first receives the market price, then each unfilled order is tried. Filled
		/// or expired orders are removed in place, so the index only advances past orders that
		/// stay. After a fill, stops are checked at the same price, treated as exact for Open,
		/// Close and Drawdown prices; with oneOrderPerBar the first fill ends the pass and the
		/// remaining orders wait for the next call.
		/// </summary>
		internal void ProcessOrders(talmeZa.Analysis.Strategies.Strategy strategy, talmeZa.Data.Bar currentBar, bool realTimeBar, double currentPrice, DateTime currentUniversalTime, bool oneOrderPerBar, BackTestPriceType backTestPrice)
		{
			((IAnalysisContextModifier) strategy.Context).ProcessMarketPrice(currentPrice, (StrategyContext) strategy.Context);
			int index = 0;
			while (index < strategy.Context.UnfilledTradeOrders.Count)
			{
				TradeOrder order = strategy.Context.UnfilledTradeOrders[index];
				((IStrategyModifier) order.Strategy).SetBackTestPrice(backTestPrice, currentPrice);
				bool is_filled = order.Execute(currentBar, realTimeBar, currentPrice, currentUniversalTime);
				if (is_filled || order.IsExpired(currentBar))
				{
					strategy.Context.UnfilledTradeOrders.RemoveAt(index);
					if (is_filled)
					{
						double check_price = currentPrice;
						bool exact_price;
						switch (backTestPrice)
						{
							case BackTestPriceType.Open:
							case BackTestPriceType.Close:
								exact_price = true;
								break;
							case BackTestPriceType.Drawdown:
								exact_price = true;
								break;
							default:
								exact_price = false;
								break;
						}
						ProcessStops(check_price, exact_price, currentUniversalTime, currentBar, realTimeBar);
					}
					if (is_filled)
					{
						if (oneOrderPerBar)
						{
							return;
						}
					}
				}
				else
				{
					index++;
				}
			}
		}

		/// <summary>
		/// Advances the bar counters only for a new value and runs Calculate while registered with
		/// the controller's HangGuard, except during optimization; returns false only when the
		/// strategy threw an unexpected exception.
		/// </summary>
		private bool CalculateStrategy(talmeZa.Analysis.Strategies.Strategy strategy, BackTestPriceType backTestPrice, double currentPrice, int limiter, bool addNewValue, bool backTesting, bool inOptimization)
		{
			if (addNewValue)
			{
				strategy.RealBar++;
				strategy.CurrentBar++;
			}
			try
			{
				strategy.Context.SetCurrentBar(strategy.CurrentBar);
				strategy.Context.SetRealBar(strategy.RealBar);
				strategy.RealTimeExecution = !backTesting;
				strategy.BackTestingExecution = backTesting;
				((IStrategyModifier) strategy).SetBackTestPrice(backTestPrice, currentPrice);
				try
				{
					if (!inOptimization)
					{
						_analysis_clusters_controller.HangGuard.AddAnalysisTechnique(_analysis_clusters_controller, Thread.CurrentThread, strategy);
					}
					strategy.Calculate(limiter);
				}
				finally
				{
					if (!inOptimization)
					{
						_analysis_clusters_controller.HangGuard.RemoveAnalysisTechnique(strategy);
					}
				}
			}
			catch (NotEnoughDataException exc)
			{
				// Too little history: the bar counter restarts at 0 and the required bar count
				// grows, to the context's demand when that is larger, otherwise by one per new
				// bar, which delays the strategy until enough bars exist.
				strategy.CurrentBar = 0;
				if (strategy.Context.BarsToCalculate > strategy.BarsToCalculate)
				{
					strategy.BarsToCalculate = strategy.Context.BarsToCalculate;
				}
				else
				{
					if (addNewValue)
					{
						strategy.BarsToCalculate += 1;
					}
					strategy.Context.SetBarsToCalculateValue(strategy.BarsToCalculate);
				}
			}
			catch (ThreadAbortException exc)
			{
				// An aborted thread counts as success, so the caller continues and the strategy
				// stays enabled.
				return true;
			}
			catch (Exception exc)
			{
				// Any other failure resets the strategy and marks it invalid so later passes skip
				// it, notifies the controller and reports the error unless shutting down, and
				// returns false so the caller falls back to a full recalculation.
				strategy.Reset();
				strategy.InvalidAnalysisTehcnique = true;
				if (!_analysis_clusters_controller.IsShuttingDown)
				{
					_analysis_clusters_controller.OnChanged(_analysis_clusters_controller, new AnalysisClusterChangedEventArgs(true));
					if (AnalysisTechniqueException == null)
					{
						Workspace.MainFrame.ShowMessageBoxInMainFormThread(String.Format("Analysis technique {0} has thrown exception and has been turned off. \nException description: {1}", strategy.Name, exc.Message), "Analysis Technique Exception");
					}
					else
					{
						AnalysisTechniqueException(this, new AnalysisTechniqueExceptionEventArgs(strategy, exc));
					}
				}
				return false;
			}
			return true;
		}

		/// <summary>
		/// Runs each strategy for one bar and then processes its orders. Stops are cleared first,
		/// so only exits set during this pass apply. Returns false as soon as one strategy fails,
		/// and true otherwise, also when shutdown or the one-order-per-bar rule cuts the pass
		/// short.
		/// </summary>
		internal bool CalculateStrategies(talmeZa.Data.Bar currentBar, int barNumber, int barsCount, int limiter, bool addNewValue, bool barCloseCalculation, bool backTesting, BackTestPriceType backTestPrice, double currentPrice, DateTime currentUniversalTime, bool inOptimization)
		{
			int bar_number = barNumber;
			ResetStops();
			for (int i = 0; i < _strategies.Count; i++)
			{
				// With OneOrderPerBar, once the newest trade order belongs to this very bar
				// object, the remaining strategies are not run for it.
				if (OneOrderPerBar)
				{
					if (TradeOrders.Count > 0)
					{
						if (object.ReferenceEquals(TradeOrders[TradeOrders.Count - 1].TradeBar, currentBar))
						{
							return true;
						}
					}
				}
				talmeZa.Analysis.Strategies.Strategy strategy = _strategies[i];
				((IStrategyModifier) strategy).SetBackTestPrice(backTestPrice, currentPrice);
				if (!strategy.InvalidAnalysisTehcnique)
				{
					// A strategy starts once the bar index reaches BarsToCalculate - 1; with
					// BarsToCalculate 20 its first run is on bar index 19.
					if (bar_number >= strategy.BarsToCalculate - 1)
					{
						// Bar-close passes run only non-realtime strategies, always as a new value
						// and with no back-test price; realtime strategies run only on intra-bar
						// passes, with the caller's addNewValue and price.
						if (barCloseCalculation && !strategy.IsRealTimeStrategy)
						{
							if (!CalculateStrategy(strategy, BackTestPriceType.None, currentPrice, limiter, true, backTesting, inOptimization))
							{
								return false;
							}
						}
						else
						{
							if (strategy.IsRealTimeStrategy)
							{
								if (!barCloseCalculation)
								{
									if (!CalculateStrategy(strategy, backTestPrice, currentPrice, limiter, addNewValue, backTesting, inOptimization))
									{
										return false;
									}
								}
							}
						}
					}
				}
				if (_analysis_clusters_controller.IsShuttingDown)
				{
					return true;
				}
				// Orders are processed even when the strategy itself was not calculated in this
				// pass, as long as it is valid and past its warm-up.
				if (!strategy.InvalidAnalysisTehcnique)
				{
					if (bar_number >= strategy.BarsToCalculate - 1)
					{
						// A price of 0 means none was given: the bar's close and end time are
						// used, and they stay in effect for the remaining strategies of the pass.
						if (currentPrice == 0)
						{
							currentPrice = currentBar.Close;
							currentUniversalTime = currentBar.UniversalEndTime;
						}
						// Orders count as live only on an intra-bar pass over the newest bar,
						// where limiter is 0.
						ProcessOrders(strategy, currentBar, !barCloseCalculation && limiter == 0, currentPrice, currentUniversalTime, this.OneOrderPerBar, backTestPrice);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Indicator counterpart of the strategy path: the limiter is pushed into the indicator's
		/// bar view, a new bar appends a value and an update recomputes it with the limiter. Unlike
		/// strategies, shutdown returns false. AnalysisTechniqueRecalculated runs with the bar
		/// count after each attempt that finished or ran short of data.
		/// </summary>
		internal bool CalculateIndicators(talmeZa.Data.Bar currentBar, int barNumber, int barsCount, int limiter, bool addNewValue)
		{
			int bar_number = barNumber;
			int bars_count = barsCount;
			#region Calculations
			for (int i = 0; i < Indicators.Count; i++)
			{
				if (_analysis_clusters_controller.IsShuttingDown)
				{
					return false;
				}
				Indicator indicator = Indicators[i];
				if (!indicator.InvalidAnalysisTehcnique)
				{
					if (bar_number >= indicator.BarsToCalculate - 1)
					{
						{
							if (addNewValue)
							{
								indicator.RealBar++;
								indicator.CurrentBar++;
							}
							try
							{
								indicator.Context.SetCurrentBar(indicator.CurrentBar);
								indicator.Context.SetRealBar(indicator.RealBar);

								((ReadOnlyBarCollectionWithLimiter) indicator.Context.Bars).CurrentBarLimiter = limiter;

								try
								{
									_analysis_clusters_controller.HangGuard.AddAnalysisTechnique(_analysis_clusters_controller, Thread.CurrentThread, indicator);
									if (addNewValue)
									{
										indicator.PerformAddNewValue(indicator.Context);
									}
									else
									{
										indicator.PerformUpdateValue(indicator.Context, limiter);
									}
								}
								finally
								{
									_analysis_clusters_controller.HangGuard.RemoveAnalysisTechnique(indicator);
								}
							}
							catch (NotEnoughDataException exc)
							{
								indicator.CurrentBar = 0;
								// Partial results are also discarded here, which the strategy path
								// does not do.
								indicator.ClearCalculationResults();
								if (indicator.Context.BarsToCalculate > indicator.BarsToCalculate)
								{
									indicator.BarsToCalculate = indicator.Context.BarsToCalculate;
								}
								else
								{
									if (addNewValue)
									{
										indicator.BarsToCalculate += 1;
									}
									indicator.Context.SetBarsToCalculateValue(indicator.BarsToCalculate);
								}
							}
							catch (ThreadAbortException exc)
							{
								return true;
							}
							catch (Exception exc)
							{
								indicator.Reset();
								indicator.InvalidAnalysisTehcnique = true;
								if (!_analysis_clusters_controller.IsShuttingDown)
								{
									_analysis_clusters_controller.OnChanged(_analysis_clusters_controller, new AnalysisClusterChangedEventArgs(true));
									if (AnalysisTechniqueException == null)
									{
										Workspace.MainFrame.ShowMessageBoxInMainFormThread(String.Format("Analysis technique {0} has thrown exception and has been turned off. \nException description: {1}", indicator.Name, exc.Message), "Analysis Technique Exception");
									}
									else
									{
										AnalysisTechniqueException(this, new AnalysisTechniqueExceptionEventArgs(indicator, exc));
									}
								}
								return false;
							}
						}
						indicator.AnalysisTechniqueRecalculated(bars_count);
					}
				}
			}
			#endregion
			return true;
		}

		/// <summary>
		/// Finishes strategies for the bar before the newest one as a closed bar: limiter 1, bar
		/// index end - 2, bar-close pass, no new value, and a full recalculation if a strategy
		/// fails. At least two bars are needed.
		/// </summary>
		private void UpdatePreviousValueInternal(bool calculateStrategies, bool calculateIndicators)
		{
			if (this.AnalysisContext != null)
			{
				if (this.AnalysisContext.Bars != null)
				{
					if (UnlimitedBars.Count >= 2)
					{
						((ReverseReadOnlyBarCollectionForAnalysis) this.AnalysisContext.Bars).CurrentBarLimiter = 1;
						int end = UnlimitedBars.Count;
						// Limiters are adjusted to this bar's end time, and trade statistics are
						// updated with its close before strategies run.
						_analysis_clusters_controller.AdjustLimiters(this.AnalysisContext.Bars[0].UniversalEndTime);
						TradeOrders.UpdateStatistics(this.AnalysisContext.Bars[0], this.AnalysisContext.Bars[0].Close);
						if (calculateStrategies)
						{
							if (!CalculateStrategies(this.AnalysisContext.Bars[0], end - 2, end, 1, false, true, false, BackTestPriceType.None, 0, DateTime.MinValue, this.InOptimization))
							{
								RecalculateAll();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The new-bar flags record, per technique kind, that a new bar opened and has not yet been
		/// calculated incrementally. The closed flag requests one bar-close pass for a bar whose
		/// session has ended, and the marker keeps the index of the bar so handled (-1 for none) so
		/// it is not processed twice.
		/// </summary>
		private bool _add_new_bar_for_strategies = false;
		private bool _add_new_bar_for_indicators = false;
		private bool _process_last_bar_cause_its_closed = false;
		private int _last_processed_closed_bar_aftermarket = -1;

		/// <summary>
		/// Recalculates the newest bar with limiter 0 and bar index end - 1: strategies first, then
		/// indicators only if strategies succeeded, and any failure triggers a full recalculation.
		/// newBar decides whether techniques append or update a value; barCloseCalculation selects
		/// which strategies run.
		/// </summary>
		private void UpdateLastValueInternal(bool newBar, bool calculateStrategies, bool calculateIndicators, bool barCloseCalculation)
		{
			if (this.AnalysisContext != null)
			{
				if (this.AnalysisContext.Bars != null)
				{
					if (UnlimitedBars.Count > 0)
					{
						((ReverseReadOnlyBarCollectionForAnalysis) this.AnalysisContext.Bars).CurrentBarLimiter = 0;
						int end = UnlimitedBars.Count;
						_analysis_clusters_controller.AdjustLimiters(this.AnalysisContext.Bars[0].UniversalEndTime);
						bool calculate_error = false;
						TradeOrders.UpdateStatistics(this.AnalysisContext.Bars[0], this.AnalysisContext.Bars[0].Close);
						if (calculateStrategies)
						{
							if (!CalculateStrategies(this.AnalysisContext.Bars[0], end - 1, end, 0, newBar, barCloseCalculation, false, BackTestPriceType.None, 0, DateTime.MinValue, this.InOptimization))
							{
								calculate_error = true;
							}
						}
						if (!calculate_error)
						{
							if (calculateIndicators)
							{
								if (!CalculateIndicators(this.AnalysisContext.Bars[0], end - 1, end, 0, newBar))
								{
									calculate_error = true;
								}
							}
						}
						if (calculate_error)
						{
							RecalculateAll();
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears context state, stop settings and their strategies, the after-session marker and
		/// trade statistics, only when a context with bars exists; the techniques themselves are
		/// reset by ResetIndicators and ResetStrategies.
		/// </summary>
		internal void Reset()
		{
			if (this.AnalysisContext != null)
			{
				if (this.AnalysisContext.Bars != null)
				{
					this.AnalysisContext.Reset();

					_stop_position = true;
					_stop_loss = -1;
					_stop_loss_strategy = null;
					_profit_target = -1;
					_profit_target_strategy = null;
					
					_last_processed_closed_bar_aftermarket = -1;

					this.TradeOrders.ClearStatistics();
				}
			}
		}

		/// <summary>
		/// Besides resetting each indicator, zeroes both bar counters so the next pass counts again
		/// from the first bar.
		/// </summary>
		internal void ResetIndicators()
		{
			if (this.AnalysisContext != null)
			{
				if (this.AnalysisContext.Bars != null)
				{
					for (int i = 0; i < Indicators.Count; i++)
					{
						Indicator indicator = Indicators[i];
						indicator.Reset();
						indicator.CurrentBar = 0;
						indicator.RealBar = 0;
					}
				}
			}
		}

		/// <summary>
		/// Same as ResetIndicators, applied to strategies.
		/// </summary>
		internal void ResetStrategies()
		{
			if (this.AnalysisContext != null)
			{
				if (this.AnalysisContext.Bars != null)
				{
					for (int i = 0; i < Strategies.Count; i++)
					{
						Strategy strategy = Strategies[i];
						strategy.Reset();
						strategy.CurrentBar = 0;
						strategy.RealBar = 0;
					}
				}
			}
		}

		private void OnAnalysisTechniqueCalculate(object sender, EventArgs e)
		{
			RecalculateAll();
		}

		private void Indicators_IndicatorCalculate(object sender, EventArgs e)
		{
			RecalculateAll();
		}

		private void Strategies_StrategyCalculate(object sender, EventArgs e)
		{
			RecalculateAll();
		}

		/// <summary>
		/// Null until a non-null controller has been supplied.
		/// </summary>
		public AnalysisContextsFromAnalysisClustersController Data
		{
			get
			{
				return _data;
			}
		}

		public ReadOnlyBarCollectionWithLimiter Bars
		{
			get
			{
				return _bars;
			}
			// Assigning the same instance does nothing. A different one drops queued messages and
			// stored live trades, takes its underlying collection as UnlimitedBars, and either
			// disposes the context for null or rebuilds it together with contexts for every
			// technique, all inside the write section.
			set
			{
				if (!object.ReferenceEquals(value, _bars))
				{
					try
					{
						BeginWrite();
						lock (_messages_queue.SyncRoot)
						{
							_messages_queue.Clear();
						}
						RealtimeTrades.Clear();
						_bars = value;
						if (value != null)
						{
							_unlimited_bars = value.UnderlyingBarCollection;
						}
						else
						{
							_unlimited_bars = null;
						}
						if (value == null)
						{
							if (this.AnalysisContext != null)
							{
								_analysis_context.Dispose();
								_analysis_context = null;
							}
						}
						if (value != null)
						{
							UpdateAnalysisContext();
						}
					}
					finally
					{
						EndWrite();
					}
				}
			}
		}

		public BarCollection UnlimitedBars
		{
			get
			{
				return _unlimited_bars;
			}
		}

		public CompoundBarCollection UnlimitedCompoundBars
		{
			get
			{
				return _unlimited_compound_bars;
			}
			// Only non-null values are pushed to the controller; clearing here leaves the
			// controller's value as it was.
			set
			{
				_unlimited_compound_bars = value;
				if (_analysis_clusters_controller != null)
				{
					if (value != null)
					{
						_analysis_clusters_controller.UnlimitedCompoundBars = value;
					}
				}
			}
		}

		/// <summary>
		/// True when this cluster or its controller is shutting down.
		/// </summary>
		public bool IsShuttingDown
		{
			get
			{
				int isShuttingDown = 0;
				Interlocked.Exchange(ref isShuttingDown, _shutting_down);
				return isShuttingDown == (int) ValueBoolean.Yes || (_analysis_clusters_controller != null && _analysis_clusters_controller.IsShuttingDown);
			}
		}

		public bool BarsAreRealTime
		{
			get
			{
				bool res;
				lock (_lock)
				{
					res = _BarsAreRealTime;
				}
				return res;
			}
			set
			{
				lock (_lock)
				{
					_BarsAreRealTime = value;
				}
			}
		}

		public talmeZa.Analysis.AnalysisContext AnalysisContext
		{
			get
			{
				return _analysis_context;
			}
		}

		public IndicatorCollection Indicators
		{
			get
			{
				return _indicators;
			}
		}

		public DrawingToolCollection DrawingTools
		{
			get
			{
				return _drawing_tools;
			}
		}

		public StrategyCollection Strategies
		{
			get
			{
				return _strategies;
			}
		}

		public TradeOrderCollection TradeOrders
		{
			get
			{
				return _trade_orders;
			}
			set
			{
				_trade_orders = value;
			}
		}

		/// <summary>
		/// These properties, like BeginWrite and EndWrite, forward to the controller and need it
		/// set.
		/// </summary>
		public bool IsCalculationSuspended
		{
			get
			{
				return _analysis_clusters_controller.IsCalculationSuspended;
			}
		}

		public bool IsAllDataLoaded
		{
			get
			{
				return _analysis_clusters_controller.IsAllDataLoaded;
			}
		}

		/// <summary>
		/// Enters the controller's write section, shared with every other caller of that
		/// controller's BeginWrite; each use in this class is paired with EndWrite.
		/// </summary>
		public void BeginWrite()
		{
			_analysis_clusters_controller.BeginWrite();
		}

		public void EndWrite()
		{
			_analysis_clusters_controller.EndWrite();
		}

		/// <summary>
		/// Producer side: the trade is queued and the controller's NewTickEvent is set, nothing is
		/// calculated here; ProcessTrades drains the queue later.
		/// </summary>
		public void OnNewTrade(Trade trade)
		{
 			lock (_messages_queue.SyncRoot)
			{
				_messages_queue.Enqueue(trade);
			}
			_analysis_clusters_controller.NewTickEvent.Set();
		}

		/// <summary>
		/// Same as OnNewTrade for a changed last bar; bars and trades share one queue, so their
		/// arrival order is kept.
		/// </summary>
		public void OnUpdateLastBar(Bar bar)
		{
			lock (_messages_queue.SyncRoot)
			{
				_messages_queue.Enqueue(bar);
			}
			_analysis_clusters_controller.NewTickEvent.Set();
		}

		/// <summary>
		/// Queued messages are dropped while holding the controller's write section, which
		/// ProcessTrades also holds for its whole pass.
		/// </summary>
		public void ResetInstrument()
		{
			try
			{
				BeginWrite();
				lock (_messages_queue.SyncRoot)
				{
					_messages_queue.Clear();
				}
			}
			finally
			{
				EndWrite();
			}
		}

		/// <summary>
		/// Consumer of the queue. Returns false at once when processing is stopped or shutdown has
		/// begun, otherwise true when messages were taken, an after-session close was handled or a
		/// calculation ran. tradeByTrade takes one message and does one pass; otherwise the whole
		/// queue is copied and cleared under the lock, so producers are not blocked during
		/// calculation.
		/// </summary>
		internal bool ProcessTrades(bool processMessages, bool forceUpdateLastValue, bool tradeByTrade, bool calculateStrategies, bool calculateIndicators)
		{
			int do_proces = 0;
			Interlocked.Exchange(ref do_proces, _process_messages);
			if (do_proces == (int) ValueBoolean.No)
			{
				return false;
			}
			int shuttingDown = 0;
			bool ret_val = false;
			Interlocked.Exchange(ref shuttingDown, _shutting_down);
			if (shuttingDown == (int) ValueBoolean.Yes)
			{
				return false;
			}
			int over_two_minintes = 0;
			Interlocked.Exchange(ref over_two_minintes, _tick_by_tick_calculation);
			Queue messages_queue = null;
			lock (_messages_queue.SyncRoot)
			{
				if (processMessages && _messages_queue.Count > 0)
				{
					if (tradeByTrade)
					{
						messages_queue = new Queue();
						messages_queue.Enqueue(_messages_queue.Dequeue());
					}
					else
					{
						messages_queue = (Queue) _messages_queue.Clone();
						_messages_queue.Clear();
					}
					ret_val = true;
				}
			}
			// A queued full recalculation or forceUpdateLastValue starts a pass even when no
			// messages were taken.
			bool recalculate_all_queued = _analysis_clusters_controller.IsRecalculateAllQueued;
			if (messages_queue != null || recalculate_all_queued || forceUpdateLastValue)
			{
				try
				{
					BeginWrite();
					if (Bars != null)
					{
						// end holds the bar count before the pass; a larger count afterwards means
						// a new bar opened.
						int end = UnlimitedBars.Count;
						if (this.AnalysisContext == null || this.AnalysisContext.Bars == null || this.AnalysisContext.Bars.Instrument == null)
						{
							UpdateAnalysisContext();
						}
						if (this.AnalysisContext != null)
						{
							// Repeats until the taken messages are used up and no recalculation or
							// forced update is pending, stopping early while the controller
							// suspends calculation.
							while (((messages_queue != null && messages_queue.Count > 0) || recalculate_all_queued || forceUpdateLastValue) && !IsCalculationSuspended)
							{
								forceUpdateLastValue = false;
								recalculate_all_queued = _analysis_clusters_controller.IsRecalculateAllQueued;
								_analysis_clusters_controller.StartCalculation();
								#region Calculate
								#region calculate analysis context
								if (messages_queue != null)
								{
									// dt is the start time of the newest bar before messages are
									// applied; a different start time afterwards means a new bar.
									DateTime dt = UnlimitedBars.Count > 0 ? UnlimitedBars[UnlimitedBars.Count - 1].StartTime : DateTime.MinValue;
									while (messages_queue.Count > 0)
									{
										// try_skip_ticks true means keep consuming; it turns false
										// once a new bar has formed, so that bar is calculated
										// before later messages are applied.
										bool try_skip_ticks = true;
										BarCollection bc_bars = ((ReadOnlyBarCollectionWithLimiter) this.AnalysisContext.Bars).UnderlyingBarCollection;
										IBarCollectionModifier us_bars = bc_bars;
										if (messages_queue.Peek() is Bar)
										{
											// With _tick_by_tick_calculation off or a
											// recalculation pending, a run of consecutive bar
											// updates is applied at once, ending at the first
											// trade or when the newest bar's start time changes;
											// otherwise one bar update is applied per pass.
											if (over_two_minintes == (int) ValueBoolean.No || (recalculate_all_queued))
											{
												while (messages_queue.Count > 0)
												{
													if (messages_queue.Peek() is Trade)
													{
														try_skip_ticks = true;
														break;
													}
													((IBarCollectionModifier) ((ReadOnlyBarCollectionWithLimiter) this.AnalysisContext.Bars).UnderlyingBarCollection).OnLastBarChanged((Bar) messages_queue.Dequeue());
													if (UnlimitedBars[UnlimitedBars.Count - 1].StartTime != dt)
													{
														try_skip_ticks = false;
														break;
													}
												}
											}
											else
											{
												((IBarCollectionModifier) ((ReadOnlyBarCollectionWithLimiter) this.AnalysisContext.Bars).UnderlyingBarCollection).OnLastBarChanged((Bar) messages_queue.Dequeue());
												try_skip_ticks = false;
											}
										}
										else
										{
											// Trades follow the same scheme: each updates the bars
											// and is recorded with the X of the newest bar, and a
											// run ends at the first bar message or when the bar
											// count grows past end.
											if (over_two_minintes == (int) ValueBoolean.No || (recalculate_all_queued))
											{
												while (messages_queue.Count > 0)
												{
													if (messages_queue.Peek() is Bar)
													{
														try_skip_ticks = true;
														break;
													}
													Trade trd = (Trade) messages_queue.Dequeue();
													us_bars.OnNewTrade(trd);
													double x = bc_bars[bc_bars.Count - 1].X;
													AddRealtimeTrade(trd, x);
													// If the bar collection has been removed meanwhile,
													// the method returns false.
													if (UnlimitedBars == null)
													{
														return false;
													}
													if (end != UnlimitedBars.Count)
													{
														try_skip_ticks = false;
														break;
													}
												}
											}
											else
											{
												Trade trd = (Trade) messages_queue.Dequeue();
												us_bars.OnNewTrade(trd);
												double x = bc_bars[bc_bars.Count - 1].X;
												AddRealtimeTrade(trd, x);
												try_skip_ticks = false;
											}
										}
										if (!try_skip_ticks || messages_queue.Count <= 0)
										{
											break;
										}
									}
									// Listeners are told to shift forward one position when the
									// newest bar's start time changed.
									if (!IsShuttingDown)
									{
										if (UnlimitedBars != null)
										{
											if (UnlimitedBars.Count > 0)
											{
												if (UnlimitedBars[UnlimitedBars.Count - 1].StartTime != dt)
												{
													OnChanged(this, new AnalysisClusterChangedEventArgs(false, AnalysisClusterChangedType.SwitchForwardOnePosition));
													if (UnlimitedBars == null)
													{
														return false;
													}
												}
											}
										}
									}

									((IBarCollectionModifier) UnlimitedBars).LastBarIsRealTime = true;
								}
								else
								{
									((IBarCollectionModifier) UnlimitedBars).LastBarIsRealTime = true;
									// With no messages, the newest bar is checked for having
									// closed after its session: for a time-interval bar with no
									// current session, whose closest last session ends on close
									// and whose span no longer holds the current internet time,
									// the bar is marked not realtime and one bar-close pass is
									// requested. The marker limits this to once per bar index.
									if (UnlimitedBars.Count > 0)
									{
										if (_last_processed_closed_bar_aftermarket < UnlimitedBars.Count - 1)
										{
											Bar last_bar = UnlimitedBars[UnlimitedBars.Count - 1];
											if (last_bar is TimeIntervalBar)
											{
												DateTime now = InternetTime.UtcNow;
												TradingSession session = UnlimitedBars.Instrument.Calendar.GetTradingSession(now);
												if (session == null)
												{
													TradingSession last_session = UnlimitedBars.Instrument.Calendar.GetClosestLastTradingSession(now);
													if (last_session != null)
													{
														if (last_session.EndOnClose)
														{
															if (!last_bar.IsTimeBelongsToThisBar(now))
															{
																_process_last_bar_cause_its_closed = true;
																ret_val = true;
																((IBarCollectionModifier) UnlimitedBars).LastBarIsRealTime = false;
															}
														}
													}
												}
											}
										}
									}

								}
								#endregion
								if (processMessages)
								{
									// Both flags become true when the bar count grew since end,
									// for example 100 before and 101 after.
									_add_new_bar_for_indicators = _add_new_bar_for_strategies = !(end == UnlimitedBars.Count);
								}
								Interlocked.Exchange(ref shuttingDown, _shutting_down);
								if (shuttingDown == (int) ValueBoolean.No && !_analysis_clusters_controller.IsCalculationSuspended)
								{
									if (!recalculate_all_queued)
									{
										if (calculateStrategies || calculateIndicators || _process_last_bar_cause_its_closed)
										{
											// For a new bar in a kind being calculated, the bar
											// before the newest is finished first unless it was
											// already handled as an after-session close (marker 9
											// with count 11 skips it, since 9 < 9 is false), then
											// the newest bar starts as a new value. Otherwise the
											// newest bar is only updated, as a bar-close pass when
											// its session has ended.
											bool calculate_incremental = (calculateStrategies && _add_new_bar_for_strategies)
												|| (calculateIndicators && _add_new_bar_for_indicators);
											if (!calculate_incremental)
											{
												UpdateLastValueInternal(false, calculateStrategies, calculateIndicators, _process_last_bar_cause_its_closed);
											}
											else
											{
												if (_last_processed_closed_bar_aftermarket < UnlimitedBars.Count - 2)
												{
													UpdatePreviousValueInternal(calculateStrategies, calculateIndicators);
												}
												UpdateLastValueInternal(true, calculateStrategies, calculateIndicators, false);
												if (calculateStrategies)
												{
													_add_new_bar_for_strategies = false;
												}
												if (calculateIndicators)
												{
													_add_new_bar_for_indicators = false;
												}
											}
											ret_val = true;
											// Records the handled bar so the after-session check
											// does not fire again for it.
											if (_process_last_bar_cause_its_closed)
											{
												_process_last_bar_cause_its_closed = false;
												_last_processed_closed_bar_aftermarket = UnlimitedBars.Count - 1;
											}
										}
									}
									else
									{
										// A queued full recalculation discards the trade orders
										// and rebuilds everything through the controller instead
										// of incremental work.
										_trade_orders.Clear();
										_analysis_clusters_controller.RecalculateAllInternal(false);
										ret_val = true;
									}
								}
								// The next pass compares against the count reached now.
								end = UnlimitedBars.Count;
								#endregion
								if (tradeByTrade)
								{
									break;
								}
							}
						}
					}
				}
				finally
				{
					// Calculation is ended before the write section is left, also on the early
					// returns inside the loop.
					_analysis_clusters_controller.EndCalculation();
					EndWrite();
				}
			}
			return ret_val;
		}

		/// <summary>
		/// Appends the trade and, once the list exceeds the limit by more than 100, drops the
		/// oldest entries down to the limit; with a limit of 1920 the list grows to 2021 and is cut
		/// back to 1920.
		/// </summary>
		private void AddRealtimeTrade(Trade trade, double x)
		{
			RealtimeTrades.Add(new talmeZa.Analysis.DrawingTools.RealtimeTrade(x, trade));
			if (RealtimeTrades.Count > _realtime_trades_to_store + 100)
			{
				RealtimeTrades.RemoveRange(0, RealtimeTrades.Count - _realtime_trades_to_store);
			}
		}

		public void RecalculateOnlyStrategies()
		{
			_analysis_clusters_controller.RecalculateOnlyStrategies();
		}

		/// <summary>
		/// Lets other classes raise Changed, still subject to the processing flag.
		/// </summary>
		internal void FireChanged(AnalysisClusterChangedEventArgs e)
		{
			this.OnChanged(this, e);
		}

		/// <summary>
		/// Each inserted technique is passed to the controller together with this cluster.
		/// </summary>
		private void Indicators_Inserted(object sender, melretix.Collections.CollectionModidicationEventArgs ea)
		{
			_analysis_clusters_controller.InitializeAnalysisTechniqueAnalysisClusterSelection((AnalysisTechniqueWithContext) ea.Value, this);
		}

		private void DraingTools_Inserted(object sender, melretix.Collections.CollectionModidicationEventArgs ea)
		{
			_analysis_clusters_controller.InitializeAnalysisTechniqueAnalysisClusterSelection((AnalysisTechniqueWithContext) ea.Value, this);
		}

		private void Strategies_Inserted(object sender, melretix.Collections.CollectionModidicationEventArgs ea)
		{
			_analysis_clusters_controller.InitializeAnalysisTechniqueAnalysisClusterSelection((AnalysisTechniqueWithContext) ea.Value, this);
		}

		// GUI fields
		private int _first_right_visible_bar = 0;
		/// <summary>
		/// Both values are read and written through Interlocked; RealTime is kept as a ValueBoolean
		/// int for that purpose.
		/// </summary>
		public int FirstRightVisibleBar
		{
			get
			{
				int ret = 0;
				Interlocked.Exchange(ref ret, _first_right_visible_bar);
				return ret;
			}
			set
			{
				Interlocked.Exchange(ref _first_right_visible_bar, value);
			}
		}

		private int _real_time = (int) ValueBoolean.No;
		public bool RealTime
		{
			get
			{
				int ret = 0;
				Interlocked.Exchange(ref ret, _real_time);
				return ret == (int) ValueBoolean.Yes;
			}
			set
			{
				Interlocked.Exchange(ref _real_time, value ? (int) ValueBoolean.Yes : (int) ValueBoolean.No);
			}
		}

		/// <summary>
		/// Stored on the controller, so setting it affects every cluster of that controller; the
		/// update paths pass it to CalculateStrategy, which then skips HangGuard registration.
		/// </summary>
		public bool InOptimization
		{
			get
			{
				return _analysis_clusters_controller.InOptimization;
			}
			set
			{
				_analysis_clusters_controller.InOptimization = value;
			}
		}
	}
}
