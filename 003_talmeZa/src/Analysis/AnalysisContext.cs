/*
 * Holds the state that an analysis technique reads and changes while it runs over one analysis
 * cluster. That state is a reverse-indexed bar view with its price series, instrument constants,
 * the transaction-cost, pyramiding and trade-size settings copied from the cluster, and the order
 * and market-entry collections. initialize_from_analysis_cluster copies the cluster settings, and
 * internal_construct builds the position columns over market_entries, so internal_construct must
 * run again whenever market_entries is replaced. Orders arrive through the
 * IAnalysisContextModifier methods, which update market entries, the order lists and the
 * profit-loss tracker in a fixed order. Clone gives a copy with its own orders and entries, while
 * the cloning constructor shares them with the source.
 */
using System;
using System.Collections; // ArrayList
using System.Collections.Generic;

using melretix;
using melretix.Collections.Generic;
using melretix.Serialization;
using talmeZa.Data.Collections;
using talmeZa.Data;
using talmeZa.Trading.TradeOrders.Collections;
using talmeZa.Trading.TradeOrders;
using talmeZa.Analysis.ValueSeries;
using talmeZa.Trading.TradeOrders.MarketEntries;
using talmeZa.Trading.TradeOrders.MarketEntries.Collections;
using talmeZa.Trading.TradeOrders.Statistics;
using talmeZa.Trading.TradeOrders.Statistics.Collections;
using talmeZa.Analysis.Strategies;
using talmeZa.Analysis.Collections;
using talmeZa.Instruments;
using melretix.Drawing.Charts.Components;
using talmeZa.Analysis.DrawingTools;

namespace talmeZa.Analysis
{	
	/// <summary>
	/// 
	/// AnalysisContext is a collection of class members passed as parameter to the 
	/// analysis techniques we write for our trading system. Analysis techniques use 
	/// it to extract useful information, do calculations and place trades.
	/// 
	/// NOTES:
	/// Unprocessed and opened orders can be in a seperate BarTradeOrderCollection
	/// member (or property), since index by bar is not needed for these orders.
	/// But TradeOrders should support index by bar, so a BarTradeOrderCollection type
	/// will be Ok for them.
	/// Other bar date members will be bar series.
	/// 
	/// </summary>
	public class AnalysisContext : ICloneable, IAnalysisContext, IAnalysisContextModifier, IDisposable
    {
        #region Construction

        /// <summary>
        /// Runs neither initialization step, so only the field initializers apply: the unfilled and
        /// opened order lists and market_entries exist, while trade_orders, profit_loss, the bar
        /// view and all position columns stay null.
        /// </summary>
        protected AnalysisContext()
        {
        }

        /// <summary>
        /// With a null cluster nothing is set beyond the field initializers. Otherwise the
        /// collection returned by analysisCluster.TradeOrders is stored as is rather than copied,
        /// so orders added through this context land in that collection.
        /// </summary>
        public AnalysisContext(AnalysisCluster analysisCluster)
        {
            if (analysisCluster != null)
            {
                this.analysis_cluster = analysisCluster;
                trade_orders = analysisCluster.TradeOrders;

                profit_loss = new ProfitLoss();

                // Must follow the assignments above, because it reads analysis_cluster and builds
                // the position columns over market_entries.
                internal_construct();
            }
        }

        /// <summary>
        /// Constructor for cloning
        /// </summary>
        /// <param name="context">The AnalysisContext to be cloned.</param>
		protected AnalysisContext(AnalysisContext context)
		{
			// Copies references, not contents, so this context and the source share order lists,
			// market entries and the profit-loss tracker, and an order added through one is seen
			// by the other; Clone is the path that gives separate collections.
			this.analysis_cluster = context.analysis_cluster;
			this.bar_collection = context.bar_collection;

			this.trade_orders = context.trade_orders;

			this.unfilled_trade_orders = context.unfilled_trade_orders;
			this.opened_trade_orders = context.opened_trade_orders;

			this.market_entries = context.market_entries;

			this.max_position_held					= context.max_position_held;

			this.profit_loss						= context.profit_loss;
			
			// Rebuilds the bar view and cluster settings, and creates new column objects that read
			// the shared market_entries.
			internal_construct();
		}

		/// <summary>
		/// When this context was built from a cluster, trade_orders is the cluster's own
		/// collection, so clearing it here also empties the cluster's TradeOrders; MaxPositionHeld
		/// goes back to 0.
		/// </summary>
		public virtual void Reset()
		{
			trade_orders.Clear();
			unfilled_trade_orders.Clear();
			opened_trade_orders.Clear();
			((IMarketEntryCollectionModifier) market_entries).Clear();
			max_position_held = 0;
		}

		public UnrestrictedTradeOrderCollection UnfilledTradeOrders
		{
			get 
            { 
                return unfilled_trade_orders; 
            }
		}

		public UnrestrictedTradeOrderCollection OpenedTradeOrders
		{
			get 
            { 
                return opened_trade_orders; 
            }
		}

		/// <summary>
		/// Plain setters with no validation; in this class the values are only read back through
		/// CurrentBar and RealBar.
		/// </summary>
		public void SetCurrentBar(int currentBar)
		{
            this._current_bar = currentBar;
		}

        public void SetRealBar(int realBar)
        {
            this._real_bar = realBar;
        }

        /// <summary>
        /// Writes the same field as the BarsToCalculate setter but skips its Bars.Count check, so a
        /// value larger than the bar count is accepted here.
        /// </summary>
        public void SetBarsToCalculateValue(int barsToCalculate)
        {
            this._bars_to_calculate = barsToCalculate;
        }

		public int BarsToCalculate
		{
			get 
			{
                return this._bars_to_calculate;
			}
			// The value is stored before the check, so after the exception BarsToCalculate still
			// returns the rejected value. Example: with 50 bars, setting 60 stores 60 and then
			// throws NotEnoughDataException, while setting 50 passes because the test is strictly
			// greater.
			set 
			{
                this._bars_to_calculate = value;
                if (this._bars_to_calculate > this.Bars.Count)
                    throw new NotEnoughDataException(this._bars_to_calculate, "Not enough bars to perform calculation");
			}
		}
		#endregion


        /// <summary>
        /// Calculates the profit of the current position.
        /// </summary>
        /// <remarks>The function assumes that the parameter price is the price at
        /// bar 0 or the closing bar.</remarks>
        /// <param name="price">The market price.</param>
        /// <returns>The profit that would result if the current market position is closed
        /// at that price.</returns>
        public double CalculateProfit(double price)
        {
            return this.profit_loss.CalculateCurrentProfitLoss(price, this);
        }

        #region IAnalysisContext Members

        /// <summary>
        /// Members with this attribute are the ones marked as predefined variables for analysis
        /// techniques; CurrentBar, Pyramiding_Type and the other unmarked properties are public but
        /// carry no such mark.
        /// </summary>
        [AnalysisTechniquePredefinedVariable]
        public ReverseReadOnlyBarCollection Bars
        {
            // The field is replaced by initialize_from_analysis_cluster and by the BarCollection
            // setter, and Dispose sets it to null.
            get
            {
                return this.bar_collection;
            }
        }

        /// <summary>
        /// This and the other price series are taken from the bar view during initialization; the
        /// BarCollection setter does not refresh them, so after that setter they still come from
        /// the earlier view.
        /// </summary>
        [AnalysisTechniquePredefinedVariable]
        public DoubleSeries Open
        {
            get
            {
                return this.open_series;
            }
        }
        [AnalysisTechniquePredefinedVariable]
        public DoubleSeries Close
        {
            get
            {
                return this.close_series;
            }
        }
        [AnalysisTechniquePredefinedVariable]
        public DoubleSeries High
        {
            get
            {
                return this.high_series;
            }
        }
        [AnalysisTechniquePredefinedVariable]
        public DoubleSeries Low
        {
            get
            {
                return this.low_series;
            }
        }
        [AnalysisTechniquePredefinedVariable]
        public DoubleSeries OpenInt
        {
            get
            {
                return this.open_int_series;
            }
        }
        [AnalysisTechniquePredefinedVariable]
        public DoubleSeries Volume
        {
            get
            {
                return this.volume_series;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public AnalysisContextsFromAnalysisClustersController Data
        {
            get
            {
                // Taken from the cluster's Data during initialization.
                return this.data;
            }
        }

        public AnalysisCluster AnalysisCluster
        {
            get
            {
                return this.analysis_cluster;
            }
        }

        public List<RealtimeTrade> RealtimeTrades
        {
            get
            {
                // Returns the list read from analysis_cluster.RealtimeTrades during
                // initialization, without copying it.
                return this.realtime_trades;
            }
        }

        public int CurrentBar
        {
            get
            {
                return this._current_bar;
            }
        }

        public int RealBar
        {
            get
            {
                return this._real_bar;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public TradeOrderCollection TradeOrders
        {
            get
            {
                return this.trade_orders;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public MarketPosition MarketPosition
        {
            get
            {
                return this.market_position;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public int CurrentMarketPositionValue
        {
            get
            {
                // Read from the order collection on each access, not from the market-entry
                // columns.
                return this.trade_orders.CurrentMarketPositionValue;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public EntryPrice EntryPrice
        {
            get
            {
                return this.entry_price;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public EntryTime EntryTime
        {
            get
            {
                return this.entry_time;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public BarsSinceEntry BarsSinceEntry
        {
            get
            {
                return this.bars_since_entry;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public BarsSinceExit BarsSinceExit
        {
            get
            {
                return this.bars_since_exit;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public RoundTripCollection RoundTrips
        {
            get
            {
                // Also supplied by the order collection rather than by market entries.
                return this.trade_orders.RoundTrips;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public double CurrentProfit
        {
            get
            {
                // Recomputed on every read from the close of bar_collection[0], the same bar that
                // Time reads.
                return this.profit_loss.CalculateCurrentProfitLoss(this.bar_collection[0].Close, this);
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public double AverageEntryPrice
        {
            get
            {
                // Reflects whatever the profit-loss tracker has built up from the orders given to
                // AddOrder.
                return this.profit_loss.AveragePrice;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public PositionProfit PositionProfit
        {
            get
            {
                return this.position_profit;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public MaxPositionProfit MaxPositionProfit
        {
            get
            {
                return this.max_position_profit;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public MaxPositionLoss MaxPositionLoss
        {
            get
            {
                return this.max_position_loss;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public MaxPosition MaxPosition
        {
            get
            {
                return this.max_position;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public int MaxPositionHeld
        {
            get
            {
                // The highest max_position[0] seen when opening orders were added; Reset sets it
                // back to 0.
                return this.max_position_held;
            }
        }

        #region Transaction costs

        [AnalysisTechniquePredefinedVariable]
        public double Commission
        {
            get
            {
                // Starts as the cluster's Commission and changes only through SetCommission or
                // when the cluster is set again.
                return this.commission_value;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public bool CommissionPerTrade
        {
            get
            {
                // True only when the cluster's CommissionType is PerTrade; any other value gives
                // false, and the same rule applies to SlippagePerTrade.
                return this.commission_per_trade;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public double Slippage
        {
            get
            {
                return this.slippage_value;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public bool SlippagePerTrade
        {
            get
            {
                return this.slippage_per_trade;
            }
        }

        #endregion

        #region Pyramiding

        /// <summary>
        /// Copied from the cluster during initialization; this class has no setter for them, so
        /// they change only when the cluster is set again.
        /// </summary>
        public PyramidingType Pyramiding_Type
        {
            get
            {
                return this.pyramiding__type;
            }
        }

        public int Pyramiding_MaxEntryOrders
        {
            get
            {
                return this.pyramiding__max_entry_orders;
            }
        }

        #endregion

        #region Default Trade Size

        /// <summary>
        /// The trade-size settings follow the same rule as pyramiding: copied from the cluster and
        /// read-only here.
        /// </summary>
        public bool DefaultTradeSize_InSharesOrContracts
        {
            get
            {
                return this.default_trade_size__in_shares_or_contracts;
            }
        }

        public int DefaultTradeSize_SharesOrContracts
        {
            get
            {
                return this.default_trade_size__shares_or_contracts;
            }
        }

        public double DefaultTradeSize_PricePerTrade
        {
            get
            {
                return this.default_trade_size__price_per_trade;
            }
        }

        public int DefaultTradeSize_RoundToSharesOrContracts
        {
            get
            {
                return this.default_trade_size__round_to_shares_or_contracts;
            }
        }

        public int DefaultTradeSize_MinimumSharesOrContracts
        {
            get
            {
                return this.default_trade_size__mimimum_shares_or_contracts;
            }
        }

        #endregion

        [AnalysisTechniquePredefinedVariable]
        public DateTime Time
        {
            get
            {
                // Read fresh on every access from bar_collection[0], like CurrentProfit.
                return this.bar_collection[0].Time;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public Instrument Instrument
        {
            get
            {
                // Taken from the bar view, not from the cluster; MinMove, PriceScale, PointValue,
                // BigPointValue and OnePoint are copied from it once during initialization.
                return this.instrument;
            }
        }

        [AnalysisTechniquePredefinedVariable]
        public double MinMove
        {
            get
            {
                return this.min_move;
            }
        }
        [AnalysisTechniquePredefinedVariable]
        public double PriceScale
        {
            get
            {
                return this.price_scale;
            }
        }
        [AnalysisTechniquePredefinedVariable]
        public double PointValue
        {
            get
            {
                return this.point_value;
            }
        }
        [AnalysisTechniquePredefinedVariable]
        public double BigPointValue
        {
            get
            {
                return this.big_point_value;
            }
        }

        public double OnePoint
        {
            get
            {
                return this.one_point;
            }
        }

        public BarType BarType
        {
            get
            {
                return this.bar_type;
            }
        }

        /// <summary>
        /// Returns the profit-loss tracker itself, so changes made through it affect CurrentProfit
        /// and AverageEntryPrice.
        /// </summary>
        public ProfitLoss FixedProfit
        {
            get
            {
                return this.profit_loss;
            }
        }

        #endregion

        #region Cloning related code

        /// <summary>
        /// The bar view, cluster, settings and realtime trades start out shared with the source;
        /// internal_construct then gives the clone a new bar view built from the same cluster.
        /// </summary>
        public virtual object Clone()
		{
			// MemberwiseClone copies every field first. The order collections, market entries and
			// profit_loss are then replaced, so orders added to the clone leave this context as it is.
			AnalysisContext clone = (AnalysisContext) this.MemberwiseClone();

			clone.profit_loss				= (ProfitLoss) this.profit_loss.Clone();

			clone.trade_orders				= (TradeOrderCollection) this.trade_orders.Clone();

			clone.unfilled_trade_orders		= (UnrestrictedTradeOrderCollection) this.unfilled_trade_orders.Clone();
			// Built fresh instead of cloned: each opened order is located in this context's
			// TradeOrders, and the order at the same position in the clone's TradeOrders is added,
			// so the clone's opened list points at the clone's own order objects. Example: opened
			// orders at positions 2 and 5 become clone.TradeOrders[2] and clone.TradeOrders[5].
			// This relies on the cloned collection keeping the same positions.
			clone.opened_trade_orders 		= new UnrestrictedTradeOrderCollection(true, false);
			for (int i = 0; i < this.opened_trade_orders.Count; ++i)
			{
				int index = this.TradeOrders.FindOrderIndex(this.opened_trade_orders[i]);
				clone.opened_trade_orders.Add(clone.TradeOrders[index]);
			}

			// Pairs source and cloned orders by index, so each pair of lists must line up element
			// for element. This runs before internal_construct, while clone.bar_collection and
			// clone.analysis_cluster still hold the values MemberwiseClone copied.
			this.update_trade_orders_references(clone, this.trade_orders, clone.trade_orders);
			this.update_trade_orders_references(clone, this.opened_trade_orders, clone.opened_trade_orders);

			// MemberwiseClone left the clone's column objects pointing at this context's
			// market_entries; cloning the entries and then calling internal_construct gives the
			// clone columns over its own entries.
			clone.market_entries			= (MarketEntryCollection) this.market_entries.Clone();
			clone.internal_construct();


			return clone;
		}

		/// <summary>
		/// Example: a source order whose OrderBar has BarNumber 120 gets element 120 of the clone's
		/// underlying bar collection. The strategy index comes from IndexOf on this context's
		/// cluster and is applied to the clone's cluster.
		/// </summary>
		private void update_trade_orders_references(AnalysisContext clone, TradeOrderCollection tradeOrders, TradeOrderCollection clonedTradeOrders)
		{
			for (int i = 0; i < clonedTradeOrders.Count; i++)
			{
				clonedTradeOrders[i].OrderBar = clone.bar_collection.UnderlyingBarCollection[tradeOrders[i].OrderBar.BarNumber];
				clonedTradeOrders[i].TradeBar = clone.bar_collection.UnderlyingBarCollection[tradeOrders[i].TradeBar.BarNumber];
				clonedTradeOrders[i].Strategy = clone.analysis_cluster.Strategies[analysis_cluster.Strategies.IndexOf(tradeOrders[i].Strategy)];
			}
		}

		#endregion

		#region IAnalysisContextModifier Members

		/// <summary>
		/// Market entries are updated first, so max_position[0], which is built over
		/// market_entries, already includes the new order when compared. Example: with 2 held and
		/// max_position[0] at 3 after the entry, held becomes 3, and a later 1 leaves it at 3. The
		/// order then goes into TradeOrders and OpenedTradeOrders, and last into the profit-loss
		/// tracker.
		/// </summary>
		void IAnalysisContextModifier.AddOpeningOrder(TradeOrder entryOrder)
		{
			((IMarketEntryCollectionModifier) this.market_entries).AddOpeningOrder(entryOrder);

			if (this.max_position[0] > this.max_position_held)
			{
				this.max_position_held = this.max_position[0];
			}

			this.TradeOrders.Add(entryOrder);
			this.OpenedTradeOrders.Add(entryOrder);

			this.profit_loss.AddOrder(entryOrder);
		}

		/// <summary>
		/// Unlike an opening order, a closing order is not added to OpenedTradeOrders and does not
		/// change max_position_held; nothing in this class removes orders from OpenedTradeOrders.
		/// </summary>
		void IAnalysisContextModifier.AddClosingOrder(TradeOrder closingOrder)
		{
			((IMarketEntryCollectionModifier) this.market_entries).AddClosingOrder(closingOrder);	// must be added before ClosePositionProcessor.LookForClosePosition

			this.TradeOrders.Add(closingOrder);

			this.profit_loss.AddOrder(closingOrder);
		}

        /// <summary>
        /// Only the first market entry receives the price; with no entries the call does nothing.
        /// </summary>
        void IAnalysisContextModifier.ProcessMarketPrice(double price, StrategyContext strategyContext)
        {
            if (this.market_entries.Count > 0)
                ((IMarketEntryModifier)this.market_entries[0]).ProcessMarketPrice(price, strategyContext);
        }

		/// <summary>
		/// These values hold only until initialize_from_analysis_cluster runs again, for example
		/// when the AnalysisCluster property is set.
		/// </summary>
		void IAnalysisContextModifier.SetCommission(double value, bool perTrade)
		{
			this.commission_value	 = value;
			this.commission_per_trade = perTrade;
		}

		void IAnalysisContextModifier.SetSlippage(double value, bool perTrade)
		{
			this.slippage_value = value;
			this.slippage_per_trade = perTrade;
		}

		AnalysisCluster IAnalysisContextModifier.AnalysisCluster
		{
			get
			{
				return this.analysis_cluster;
			}
			// Setting the cluster reruns initialize_from_analysis_cluster, which builds a new bar
			// view and new price series and recopies every cached setting, overwriting commission
			// and slippage set through SetCommission or SetSlippage. trade_orders and the position
			// columns are kept.
			set 
			{ 
				this.analysis_cluster = value; 
				this.initialize_from_analysis_cluster();
			}
		}

		ReverseReadOnlyBarCollection IAnalysisContextModifier.BarCollection
		{
			get
			{
				return this.bar_collection;
			}
			// Replaces only the bar view; the instrument, price series and bar type fields keep
			// the values taken from the previous view.
			set 
			{ 
				this.bar_collection = value; 
			}
		}
		#endregion

		#region IDisposable
		/// <summary>
		/// Dispose(true) has already done the cleanup, so the finalizer is suppressed.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The bar view is disposed only on the Dispose() path; from the finalizer only the flag is
		/// set. A second call finds disposed set and skips the cleanup.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					// Release the managed resources you added in this derived class here.
					if (bar_collection != null)
						bar_collection.Dispose();
					bar_collection = null;
				}
			}
			disposed = true;
		}

		//Destructor
		~AnalysisContext() 
		{
			Dispose(false);
		}
		#endregion

		#region Field Members

        protected List<RealtimeTrade> realtime_trades;

        private bool disposed = false;
        protected AnalysisCluster analysis_cluster;
        /// <summary>
        /// The reverse-indexed view that Bars, Time and CurrentProfit read; Dispose disposes it.
        /// </summary>
        protected ReverseReadOnlyBarCollection bar_collection;
        protected talmeZa.Analysis.Collections.AnalysisContextsFromAnalysisClustersController data;
        /// <summary>
        /// Must run after analysis_cluster and market_entries are in place: the first step reads
        /// the cluster, and each column object is built over the market_entries held at that
        /// moment.
        /// </summary>
        private void internal_construct()
        {
            this.initialize_from_analysis_cluster();
            this.market_position = new MarketPosition(this.market_entries);
            this.entry_price = new EntryPrice(this.market_entries);
            this.entry_time = new EntryTime(this.market_entries);
            this.bars_since_entry = new BarsSinceEntry(this, this.market_entries);
            this.bars_since_exit = new BarsSinceExit(this, this.market_entries);

            this.max_position_profit = new MaxPositionProfit(this.market_entries);
            this.max_position_loss = new MaxPositionLoss(this.market_entries);
            this.max_position = new MaxPosition(this.market_entries);

            this.position_profit = new PositionProfit(this.market_entries);
        }

        /// <summary>
        /// Reads everything from analysis_cluster, so it needs a non-null cluster; the cluster
        /// constructor calls it only in that case.
        /// </summary>
        private void initialize_from_analysis_cluster()
        {
            // Wraps the cluster's Bars in a new view on every call, so Bars returns a different
            // object after each re-initialization.
            this.bar_collection = new ReverseReadOnlyBarCollectionForAnalysis(this.analysis_cluster.Bars);

            this.data = this.analysis_cluster.Data;

            //
            //instrument specific variables
            this.instrument = this.bar_collection.Instrument;
            this.open_series = this.bar_collection.OpenSeries;
            this.close_series = this.bar_collection.CloseSeries;
            this.high_series = this.bar_collection.HighSeries;
            this.low_series = this.bar_collection.LowSeries;
            this.open_int_series = this.bar_collection.OpenInterestSeries;
            this.volume_series = bar_collection.VolumeSeries;

            // Cached once; later changes to the instrument's properties are not seen until
            // initialization runs again.
            this.min_move = this.instrument.MinMove;
            this.price_scale = this.instrument.PriceScale;
            this.point_value = this.instrument.PointValue;
            this.big_point_value = this.instrument.BigPointValue;
            this.one_point = this.instrument.OnePoint;

            //
            //bar type
            this.bar_type = this.bar_collection.BarType;

            //
            //commission and slippage
            this.commission_value = analysis_cluster.Commission;
            // True only when the cluster's type is PerTrade.
            this.commission_per_trade = analysis_cluster.CommissionType == PerTradeOrPerShare.PerTrade;

            this.slippage_value = analysis_cluster.Slippage;
            this.slippage_per_trade = analysis_cluster.SlippageType == PerTradeOrPerShare.PerTrade;

            //
            //pyramiding
            this.pyramiding__type = analysis_cluster.Pyramiding_Type;
            this.pyramiding__max_entry_orders = analysis_cluster.Pyramiding_MaxEntryOrders;

            //
            //default trade size
            this.default_trade_size__in_shares_or_contracts = analysis_cluster.DefaultTradeSize_InSharesOrContracts;
            this.default_trade_size__shares_or_contracts = analysis_cluster.DefaultTradeSize_SharesOrContracts;
            this.default_trade_size__price_per_trade = analysis_cluster.DefaultTradeSize_PricePerTrade;
            this.default_trade_size__round_to_shares_or_contracts = analysis_cluster.DefaultTradeSize_RoundToSharesOrContracts;
            this.default_trade_size__mimimum_shares_or_contracts = analysis_cluster.DefaultTradeSize_MinimumSharesOrContracts;

            //
            //realtime trades
            this.realtime_trades = analysis_cluster.RealtimeTrades;
        }

        /// <summary>
        /// Set from outside through SetCurrentBar, SetRealBar and SetBarsToCalculateValue;
        /// BarsToCalculate starts at 1.
        /// </summary>
        private int _current_bar = 0;
        private int _real_bar = 0;
        private int _bars_to_calculate = 1;

        /// <summary>
        /// Field initializers run before any constructor body, so these lists exist even with a
        /// null cluster; the cloning constructor replaces them with the source's lists.
        /// </summary>
        protected UnrestrictedTradeOrderCollection unfilled_trade_orders = new UnrestrictedTradeOrderCollection(false, false);
        protected UnrestrictedTradeOrderCollection opened_trade_orders = new UnrestrictedTradeOrderCollection(true, false);

        protected TradeOrderCollection trade_orders;

        /// <summary>
        /// Replaced by the source's collection in the cloning constructor and by a clone in Clone;
        /// each replacement is followed by internal_construct.
        /// </summary>
        protected MarketEntryCollection market_entries = new MarketEntryCollection();

        #region Market entry columns

        /// <summary>
        /// Built by internal_construct over market_entries and null until it runs.
        /// </summary>
        protected MarketPosition market_position;
        protected EntryPrice entry_price;
        protected EntryTime entry_time;
        protected BarsSinceEntry bars_since_entry;
        protected BarsSinceExit bars_since_exit;

        #endregion

        /// <summary>
        /// Created by the cluster constructor, shared by the cloning constructor and cloned by
        /// Clone.
        /// </summary>
        private ProfitLoss profit_loss;
        protected PositionProfit position_profit;
        protected MaxPositionProfit max_position_profit;
        protected MaxPositionLoss max_position_loss;
        protected MaxPosition max_position;
        /// <summary>
        /// Raised only in AddOpeningOrder and never lowered except by Reset.
        /// </summary>
        protected int max_position_held = 0;

        #region Transactions costs

        protected double commission_value; // will hold the default value until a strategy changes it
        protected bool commission_per_trade;

        protected double slippage_value; // will hold the default value until a strategy changes it
        protected bool slippage_per_trade;

        #endregion

        #region Pyramiding

        protected PyramidingType pyramiding__type;
        protected int pyramiding__max_entry_orders;

        #endregion

        #region Default Trade Size

        protected bool default_trade_size__in_shares_or_contracts;
        protected int default_trade_size__shares_or_contracts;
        protected double default_trade_size__price_per_trade;
        protected int default_trade_size__round_to_shares_or_contracts;
        protected int default_trade_size__mimimum_shares_or_contracts;

        #endregion

        #region Analysis technique variables and constants (available to analysis techniques)

        #region Instrument Specific

        protected DoubleSeries open_series;
        protected DoubleSeries close_series;
        protected DoubleSeries high_series;
        protected DoubleSeries low_series;
        protected DoubleSeries open_int_series;

        protected DoubleSeries volume_series;

        /// <summary>
        /// Taken from bar_collection.Instrument; the doubles below are copies of its values.
        /// </summary>
        protected Instrument instrument;
        protected double min_move;
        protected double price_scale;
        protected double point_value;
        protected double big_point_value;
        protected double one_point;

        #endregion

        #region BarType

        protected BarType bar_type;

        #endregion

        #endregion
		#endregion
    }
}
