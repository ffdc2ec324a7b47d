/*
 * Keeps an ordered list of AnalysisCluster objects behind one ReaderWriterLock writer lock, and
 * runs a background thread that waits for a tick or stop signal, asks each cluster to
 * ProcessTrades and sends change notifications to every cluster. A full recalculation replays the
 * shared compound bar timeline from oldest to newest. Each step reveals one more bar to the
 * clusters whose next bar ends at that time, then drives the strategies through open, both
 * extremes and close, adding drawdown prices whenever a position changes. Recalculation is
 * suspended from construction until ResumeRecalculation, and RecalculateAllInternal does nothing
 * until SetAllDataLoaded(true); UnlimitedCompoundBars must be assigned before it runs. Shutdown
 * raises a flag, then repeatedly stops the current cycle and joins the thread.
 */
using System;
using System.Threading;
using System.Globalization;

using melretix.Serialization;
using melretix.Collections;
using melretix.Collections.Generic;
using melretix.Windows.Forms;
using talmeZa;
using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Analysis;
using talmeZa.Analysis.Indicators;
using talmeZa.Analysis.Strategies;
using talmeZa.Analysis.DrawingTools;

namespace talmeZa.Analysis
{
	/// <summary>
	/// The attribute ties the type to a fixed identifier for the custom serializer, and the class
	/// is both the cluster list and its own serialized unit.
	/// </summary>
	[CustomSerializable( "{DFAC2DB6-52D9-4744-A723-B043A6078F05}" )]
	public class AnalysisClustersController : GenericListCollectionBase<AnalysisCluster>, ICustomSerializable
	{
		#region Construction

		/// <summary>
		/// The parameterless constructor starts the trade-processing thread at once, so a new
		/// controller already has a live background thread that has to be ended through Dispose or
		/// ForceShutdown.
		/// </summary>
		public AnalysisClustersController() : 
			base()
		{
			internal_construct();
		}

		#region Dispose Pattern

		public void Dispose()
		{
			// Use C# destructor syntax for finalization code.
			this.Dispose( true );
			// This object will be cleaned up by the Dispose method. 
			// Therefore, you should call GC.SupressFinalize to 
			// take this object off the finalization queue 
			// and prevent finalization code for this object 
			// from executing a second time.
			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// The disposing flag is not consulted: explicit disposal and finalization both go through
		/// ForceShutdown, guarded by _disposed so a second Dispose does not repeat it.
		/// </summary>
		protected void Dispose( bool disposing )
		{
			if ( !_disposed )
			{
				ForceShutdown();
			}

			// OnRemove checks this flag to skip its locked work once the controller is disposed.
			_disposed = true;
		}

		/// <summary>
		/// Fallback when Dispose was never called; it performs the same thread shutdown, including
		/// the blocking joins in ForceShutdown.
		/// </summary>
		~AnalysisClustersController()
		{
			this.Dispose( false );
		}

		#endregion

		/// <summary>
		/// Sets the shutdown flag first, so the processing loop and its per-cluster checks return
		/// instead of starting new work, then alternates StopCalculationThread with a 10 ms Join
		/// until the thread is gone. There is no time limit: the loop keeps going for as long as
		/// the thread stays alive.
		/// </summary>
		public void ForceShutdown()
		{
			// Indicate that the instance is shutting down.
			Interlocked.Exchange( ref _shutting_down, 1 );

			// Sleep(0) gives up the rest of this time slice so the processing thread can run and
			// see the flag before the stop sequence begins.
			Thread.Sleep( 0 );

			while ( CurrentProcessTradesQueueThread != null && CurrentProcessTradesQueueThread.IsAlive )
			{
				StopCalculationThread();

				// Join(10) returning true means the thread has ended; clearing the field ends the
				// loop.
				if ( CurrentProcessTradesQueueThread.Join( 10 ) == true )
				{
					CurrentProcessTradesQueueThread = null;
				}
			}
		}

		/// <summary>
		/// Called only from the parameterless constructor; the same thread object is stored as both
		/// the recalculation thread and the trade-processing thread.
		/// </summary>
		private void internal_construct()
		{
			StartCalculationThread();
			CurrentRecalculationThread = CurrentProcessTradesQueueThread;
		}

		#endregion

		#region Attributes

		/// <summary>
		/// Public field; ResetLocks replaces it atomically, and BeginWrite and EndWrite use
		/// whichever object the field holds at the time of each call.
		/// </summary>
		public ReaderWriterLock AnalysisClustersLock = new ReaderWriterLock();
		/// <summary>
		/// Auto-reset: one Set releases one wait in process_trades_queue_internal and then clears
		/// itself. RecalculateAll sets it so the processing thread wakes without waiting out the
		/// 1000 ms timeout.
		/// </summary>
		public AutoResetEvent NewTickEvent = new AutoResetEvent( false );

		protected Thread CurrentRecalculationThread;
		protected Thread CurrentProcessTradesQueueThread;

		/// <summary>
		/// Manual-reset: it stays set from RecalculateAll until RecalculateAllInternal resets it,
		/// and IsRecalculateAllQueued reports that state.
		/// </summary>
		ManualResetEvent _recalculate_all_event = new ManualResetEvent( false );
		/// <summary>
		/// Cuts the processing thread's wait short when StopCalculationThread asks the current
		/// cycle to end. process_trades_queue_internal resets it before each wait, so a signal
		/// nobody consumed does not end a later cycle.
		/// </summary>
		AutoResetEvent _stop_trades_processing_thread_event = new AutoResetEvent( false );

		/// <summary>
		/// The int flags below hold 0 or 1 and are written with Interlocked.Exchange, so changes
		/// made on one thread are seen by the processing thread and by callers.
		/// </summary>
		int _shutting_down = 0;
		int _stop_trades_processing_thread = 0;
		int _is_all_data_loaded = 0;
		/// <summary>
		/// Starts at 1, so RecalculateAll is ignored until ResumeRecalculation clears it.
		/// </summary>
		int _calculation_suspended = 1;

		bool _disposed;

		/// <summary>
		/// 1 while the processing thread is inside process_trades_queue_internal, its wait
		/// included. StopCalculationThread uses it to decide whether to interrupt or abort the
		/// thread.
		/// </summary>
		int _in_user_code = 0;
		/// <summary>
		/// Set by StartCalculation and cleared by EndCalculation around a recalculation pass, when
		/// the caller asked for the flag; read through IsCalculating.
		/// </summary>
		int _calculating = 0;
		/// <summary>
		/// 1 only inside the locked section of RecalculateAllInternal; read through
		/// IsRecalculating.
		/// </summary>
		int _in_recalculation = 0;

		/// <summary>
		/// Written only on the processing thread. It stays true across cycles that return early, so
		/// the next cycle that reaches its end raises the change notification.
		/// </summary>
		bool _update_chart = false;

		/// <summary>
		/// Merged timeline of every cluster's bars. Recalculation walks it in order and reads each
		/// pair's collection index and bar index.
		/// </summary>
		CompoundBarCollection _unlimited_compound_bars = null;
		/// <summary>
		/// Passed as the last argument to every CalculateStrategies call in a recalculation pass.
		/// </summary>
		bool _in_optimization = false;

		/// <summary>
		/// Static, so one guard is shared by every controller in the process; StopCalculationThread
		/// removes this controller's techniques from it.
		/// </summary>
		private static AnalysisTechniquesHangGuard _hang_guard = new AnalysisTechniquesHangGuard();

		#endregion Attributes

		#region Generic list methods with locks

		/// <summary>
		/// Adds the whole array under a single lock hold. Items go straight to base.Add, so
		/// SetAnalysisClustersController is not called on them here, unlike in Add and Insert.
		/// </summary>
		public virtual void AddRange( AnalysisCluster[] items )
		{
			try
			{
				this.BeginWrite();
				foreach ( AnalysisCluster _item in items )
				{
					base.Add( _item );
				}
			}
			finally
			{
				this.EndWrite();
			}
		}

		/// <summary>
		/// Copies the other controller's items in its enumeration order; only this controller's
		/// lock is taken.
		/// </summary>
		public virtual void AddRange( AnalysisClustersController items )
		{
			try
			{
				this.BeginWrite();
				foreach ( AnalysisCluster _item in items )
				{
					base.Add( _item );
				}
			}
			finally
			{
				this.EndWrite();
			}
		}

		/// <summary>
		/// Points the cluster back to this controller before it enters the list, with both steps
		/// inside the writer lock.
		/// </summary>
		public override void Add( AnalysisCluster value )
		{
			try
			{
				this.BeginWrite();
				value.SetAnalysisClustersController( this );
				base.Add( value );
			}
			finally
			{
				this.EndWrite();
			}
		}

		public override bool Contains( AnalysisCluster value )
		{
			try
			{
				this.BeginWrite();
				return ( base.Contains( value ) );
			}
			finally
			{
				this.EndWrite();
			}
		}

		public override int IndexOf( AnalysisCluster value )
		{
			// Find the 0 based index of the requested entry.
			try
			{
				this.BeginWrite();
				return ( base.IndexOf( value ) );
			}
			finally
			{
				this.EndWrite();
			}
		}

		/// <summary>
		/// Same back-reference step as Add, placed before base.Insert; any exception from
		/// base.Insert still reaches the finally, which releases the lock.
		/// </summary>
		public override void Insert( int index, AnalysisCluster value )
		{
			try
			{
				this.BeginWrite();
				value.SetAnalysisClustersController( this );
				base.Insert( index, value );
			}
			finally
			{
				this.EndWrite();
			}
		}

		/// <summary>
		/// Every other member indexes the list through this property, so each this[i] inside a loop
		/// takes and releases one more nesting level of the writer lock.
		/// </summary>
		public override AnalysisCluster this[ int index ]
		{
			get
			{
				try
				{
					this.BeginWrite();
					return ( base[ index ] );
				}
				finally
				{
					this.EndWrite();
				}
			}
			set
			{
				try
				{
					this.BeginWrite();
					base[ index ] = value;
				}
				finally
				{
					this.EndWrite();
				}
			}
		}

		public override bool Remove( AnalysisCluster value )
		{
			try
			{
				this.BeginWrite();
				return ( base.Remove( value ) );
			}
			finally
			{
				this.EndWrite();
			}
		}

		#endregion Generic list methods with locks

		#region ICustomSerializable Members

		/// <summary>
		/// Builds a controller straight from a serialized stream. Unlike the parameterless
		/// constructor, it does not call internal_construct, so no trade-processing thread is
		/// started on this path.
		/// </summary>
		public AnalysisClustersController( Serializer serializer )
		{
			this.Serialize( serializer );
		}

		/// <summary>
		/// Handles both saving and loading: Count is written or read first, then that many clusters
		/// follow. On save the existing clusters are written in index order; on load each cluster
		/// is read, linked to this controller and appended. The whole pass holds the writer lock,
		/// and the nested Add and indexer calls only add lock levels.
		/// </summary>
		public virtual void Serialize( Serializer serializer )
		{
			try
			{
				this.BeginWrite();

				serializer.StartElement( "AnalysisClusterCollection" );
				int _count = this.Count;
				// On save DataElement writes the current count; on load it returns the stored
				// count, so the loop bound comes from the stream. For example, a stored count of 3
				// reads three AnalysisCluster elements back.
				_count = serializer.DataElement( "Count", _count );
				for ( int _index = 0; _index < _count; _index++ )
				{
					if ( serializer.Saving )
					{
						serializer.DataElement<AnalysisCluster>( "AnalysisCluster", this[ _index ] );
					}
					else
					{
						AnalysisCluster _analysis_cluster = ( AnalysisCluster )serializer.DataElement( "AnalysisCluster", ( ICustomSerializable )null );
						// The loaded cluster is linked here and again inside Add, which also takes
						// a nested lock level.
						_analysis_cluster.SetAnalysisClustersController( this );
						this.Add( _analysis_cluster );
					}
				}

				serializer.EndElement();
			}
			finally
			{
				this.EndWrite();
			}
		}

		#endregion ICustomSerializable Members

		#region Lock Handling Functions

		/// <summary>
		/// Every list access, reads included, takes the writer lock. ReaderWriterLock writer locks
		/// nest on one thread, so calls made inside a locked section just add a level. Each
		/// BeginWrite needs exactly one EndWrite. An interrupt during the wait is passed on to the
		/// caller; any other acquire failure is swallowed, and the caller goes on without the lock.
		/// </summary>
		public virtual void BeginWrite()
		{
			// Acquire the writer lock
			try
			{
				// A timeout of -1 waits without limit.
				AnalysisClustersLock.AcquireWriterLock( -1 );
			}
			catch ( ThreadInterruptedException )
			{
				throw;
			}
			catch
			{
			}
		}

		/// <summary>
		/// IsWriterLockHeld only reports the calling thread's ownership, so a call without a
		/// matching BeginWrite on this thread does nothing. Each call releases one nesting level.
		/// </summary>
		public virtual void EndWrite()
		{
			// Release the writer lock
			if ( AnalysisClustersLock.IsWriterLockHeld )
			{
				try
				{
					AnalysisClustersLock.ReleaseWriterLock();
				}
				catch
				{
				}
			}
		}

        /// <summary>
        /// Swaps in a brand-new lock object. A thread that acquired the old object and then calls
        /// EndWrite sees nothing held on the new one, so that call does not release the old lock.
        /// </summary>
        public void ResetLocks()
        {
            Interlocked.Exchange<ReaderWriterLock>(ref this.AnalysisClustersLock, new ReaderWriterLock());
        }


        #endregion Lock Handling Functions

        #region Calculations

        /// <summary>
        /// Reads the flag by exchanging it into a local; the field itself is left unchanged.
        /// </summary>
        private bool InUserCode
        {
            get
            {
                int _in_user_code2 = 0;
                Interlocked.Exchange( ref _in_user_code2, _in_user_code );
                return ( _in_user_code2 == 1 );
            }
        }

        /// <summary>
        /// True between StartCalculation and EndCalculation; a RecalculateAllInternal call with
        /// state false runs without setting it.
        /// </summary>
        public bool IsCalculating
        {
            get
            {
                int _calculating_value = 0;
                Interlocked.Exchange(ref _calculating_value, this._calculating);
                return _calculating_value == 1;
            }
        }
        /// <summary>
        /// Marks the start of the calculation phase (recalculation of the current framework) 
        /// </summary>
        internal void StartCalculation()
        {
            Interlocked.Exchange(ref this._calculating, 1);
        }
        /// <summary>
        /// Marks the end of the calculation phase (recalculation of the current framework) 
        /// </summary>
        internal void EndCalculation()
        {
            Interlocked.Exchange( ref _calculating, 0 );
        }

        /// <summary>
        /// The state argument controls the calculating flag: null or true sets it for the run,
        /// false leaves it alone, and a non-bool value fails the unboxing cast. Until
        /// SetAllDataLoaded(true) has been called, nothing happens, not even the AfterRecalculation
        /// notification.
        /// </summary>
        internal void RecalculateAllInternal( object state )
		{
			bool _set_calculation_flag = ( state == null || ( bool )state );

			if ( IsAllDataLoaded == false )
			{
				return;
			}

			try
			{
				BeginWrite();

				// IsRecalculating reports true from here until the finally below, which clears it
				// even when recalculation throws.
				Interlocked.Exchange( ref _in_recalculation, 1 );

				// Each cluster refreshes its analysis context before any bar is replayed.
				UpdateAnalysisContext();

				// Clearing the pending request here means a RecalculateAll that arrives during
				// this run sets it again, and IsRecalculateAllQueued then reports it.
				_recalculate_all_event.Reset();
				// A pass returns false when a strategy or indicator calculation reports failure.
				// That pass is discarded and the whole replay starts over from reset; only
				// shutdown ends the retries early.
				while ( recalculate_all_analysis_techniques( false,_set_calculation_flag ) == false && IsShuttingDown == false )
				{
				}
			}
			finally
			{
				Interlocked.Exchange( ref _in_recalculation, 0 );
				EndWrite();
			}
			// Raised after the lock is released, also after a run cut short by shutdown;
			// OnAfterRecalculation itself returns at once while shutting down.
			OnAfterRecalculation( this, new EventArgs() );

		}

		/// <summary>
		/// Runs each cluster's UpdateAnalysisContext in list order; callers hold the writer lock.
		/// </summary>
		private void UpdateAnalysisContext()
		{
			for ( int _index = 0;_index < this.Count;_index++ )
			{
                AnalysisCluster _whydidnotusebracket = this[_index];
                _whydidnotusebracket.UpdateAnalysisContext();
			}
		}

	    /// <summary>
	    /// Replays only the strategies: indicators keep their values because they are neither reset
	    /// nor recalculated. Unlike RecalculateAllInternal, it does not check IsAllDataLoaded, does
	    /// not mark IsRecalculating, has no shutdown exit from its retry loop and raises no
	    /// AfterRecalculation event.
	    /// </summary>
	    public void RecalculateOnlyStrategies()
        {
	        try
	        {
                this.BeginWrite();
                this.UpdateAnalysisContext();
                while (!this.recalculate_all_analysis_techniques(true, true))
                {
                    // Wait for it to complete
                } // while backtest isn't complete
	        }
	        finally
	        {
                this.EndWrite();
	        }
	    } // RecalculateOnlyStrategies

        /// <summary>
        /// Replays the whole bar history once and returns true on success. It returns false as soon
        /// as any CalculateStrategies or CalculateIndicators call returns false, leaving the replay
        /// part-done for the caller to restart. With recalculateOnlyStrategies true, indicator
        /// reset and calculation are skipped. A calculating flag set here is cleared in the finally
        /// on every exit.
        /// </summary>
        private bool recalculate_all_analysis_techniques(bool recalculateOnlyStrategies, bool setCalculationFlag)
        {
            try
            {
                this.BeginWrite();

                if (setCalculationFlag)
                {
                    this.StartCalculation();
                }

                // reset the executed state of the all AnalysisTechniques to "not executed yet"
                this.ResetAnalysisClusters();
                // Clusters, then strategies, then indicators are reset before any limiter is set,
                // so every technique starts from the not-executed state.
                this.ResetStrategies();
                if (!recalculateOnlyStrategies)
                {
                    this.ResetIndicators();
                }

                // calculate the value of all the indicators in the unlimited bars buffers to find out where we will start the recalculation process
                for (int analysisClusterIndex = 0; analysisClusterIndex < this.Count; analysisClusterIndex++)
                {
                    // Start state for a cluster with unlimited bars: its limiter equals its bar
                    // count, meaning no bar has been reached yet, and CurrentBar and RealBar are
                    // 0. Clusters without unlimited bars are left as they are.
                    if (this[analysisClusterIndex].UnlimitedBars != null)
                    {
                        int barCount = this[analysisClusterIndex].UnlimitedBars.Count;
                        this[analysisClusterIndex].AnalysisContext.Bars.CurrentBarLimiter = barCount;
                        this.SetAnalysisTechniquesLimiters(analysisClusterIndex, barCount, 0, 0);
                    }
                }

                // Walks the merged timeline; each pair names one bar of one cluster. The first
                // pair whose cluster has no unlimited bars stops the whole walk, not just that
                // cluster. A null UnlimitedCompoundBars throws here.
                foreach (CompoundBarCollection.BarAndCollectionPair barAndCollectionPair in UnlimitedCompoundBars.LeftToRightEx)
                {
                    // calculate the current bar of each analysis cluster
                    if (this[barAndCollectionPair.BarCollectionIndex].UnlimitedBars == null)
                    {
                        break;
                    }
                    // currentBar is the bar being replayed. It counts as the most recent when its
                    // index is the last of its collection, for example index 99 of 100 bars.
                    Bar currentBar = this[barAndCollectionPair.BarCollectionIndex].UnlimitedBars[barAndCollectionPair.BarIndex];
                    // get a particular bar
                    bool isRecentBar = this[barAndCollectionPair.BarCollectionIndex].UnlimitedBars.Count == barAndCollectionPair.BarIndex + 1;
                    // is this bar the most recent

                    int analysisClusterIndex2;
                    // move the bar counter back by one for all BarCollections whose next bar ends at the current bar endtime
                    for (analysisClusterIndex2 = 0; analysisClusterIndex2 < this.Count; analysisClusterIndex2++)
                    {
                        // For each cluster, the bar at index CurrentBar is the next one not yet
                        // reached. When it ends at the same universal time as the replayed bar,
                        // that cluster advances one step: the limiter drops by one, and CurrentBar
                        // and RealBar rise by one. Example: 3 bars start at limiter 3, CurrentBar
                        // 0; when the first bar's end time comes up, that becomes limiter 2,
                        // CurrentBar 1. A cluster whose limiter is already 0 does not move.
                        BarCollection barCollection = this[analysisClusterIndex2].UnlimitedBars;
                        if (barCollection != null && barCollection.Count > this[analysisClusterIndex2].AnalysisContext.CurrentBar)
                        {
                            Bar nextBarCollectionBar = barCollection[this[analysisClusterIndex2].AnalysisContext.CurrentBar];
                            if (nextBarCollectionBar.UniversalEndTime == currentBar.UniversalEndTime)
                            {
                                // decrement the visibility graph by one bar for each bar collection with a bar at the same universal endtime
                                if (this[analysisClusterIndex2].AnalysisContext.Bars.CurrentBarLimiter > 0)
                                {
                                    // adjust the visibility window backwards
                                    int decrementedBarLimiter = --this[analysisClusterIndex2].AnalysisContext.Bars.CurrentBarLimiter;
                                    this.SetAnalysisTechniquesLimiters(analysisClusterIndex2, decrementedBarLimiter, this[analysisClusterIndex2].AnalysisContext.CurrentBar + 1, this[analysisClusterIndex2].AnalysisContext.RealBar + 1);
                                    // example: 100 bars in bars, current bar =99 (100th bar), limiter = 1 (can only see 100th bar)
                                    // sees bar 99 becomes 100 
                                }
                            }
                        }
                    }

                    // Per-bar simulation for the cluster that owns the replayed bar. barLimiter is
                    // read after the advance above, so it already reflects this bar.
                    AnalysisCluster analysisCluster = this[barAndCollectionPair.BarCollectionIndex];
                    int barCount = analysisCluster.UnlimitedBars.Count;
                    int barLimiter = analysisCluster.AnalysisContext.Bars.CurrentBarLimiter;
                    // The extreme nearer the open is taken to come first. Example: Open 10, High
                    // 11, Low 7 gives 1 <= 3, so the path is open, high, low, close; a tie also
                    // counts as highs first.
                    bool isHighsFirst = currentBar.High - currentBar.Open <= currentBar.Open - currentBar.Low;
                    // Position snapshot taken before the bar; the intermediate loops below compare
                    // against it to detect trades made by the strategies.
                    int marketPositionValue = analysisCluster.TradeOrders.CurrentMarketPositionValue;
                    // Step size for intermediate prices, as a percentage of the bar's range.
                    // Example: a range of 11 - 7 = 4 with TemporaryDrawdown 25 gives 4 * 25 * 0.01
                    // = 1.0. Zero or a negative value turns the intermediate steps off.
                    double deltaPrice = (currentBar.High - currentBar.Low) * analysisCluster.TemporaryDrawdown * 0.01;

                    // process open stops
                    analysisCluster.ProcessStops(currentBar.Open, true, currentBar.UniversalStartTime, currentBar, false);

                    // update the statistics object with the open price
                    analysisCluster.TradeOrders.UpdateStatistics(currentBar, currentBar.Open);

                    // calculate this analysis cluster's strategies
                    if (!analysisCluster.CalculateStrategies(currentBar, barAndCollectionPair.BarIndex, barCount, barLimiter, true, false, true, BackTestPriceType.Open, currentBar.Open, currentBar.UniversalEndTime, this._in_optimization))
                    {
                        // A failure at the open ends the pass at once; the remaining price points
                        // of this bar are not run.
                        return false;
                    }

                    // While the position differs from the snapshot, the price steps one deltaPrice
                    // against the trade (down after an increase, up after a decrease) and the
                    // snapshot is updated. A Drawdown pass runs only when that direction matches
                    // the bar's path: an increase with highs first, or a decrease with lows first.
                    // Otherwise the loop simply ends. Example, highs first: position 0 to 1 at an
                    // open of 10 with delta 1.0 gives a Drawdown pass at 9; a further trade there
                    // repeats the step.
                    if (deltaPrice > 0)
                    {
                        double intermediatePrice = currentBar.Open;
                        while (marketPositionValue != analysisCluster.TradeOrders.CurrentMarketPositionValue)
                        {
                            bool addPrice = marketPositionValue < analysisCluster.TradeOrders.CurrentMarketPositionValue;
                            // intermediatePrice accumulates, so a second trade in the same loop
                            // moves it another deltaPrice from the previous point, not from the
                            // base price.
                            intermediatePrice += addPrice ? -deltaPrice : deltaPrice;
                            marketPositionValue = analysisCluster.TradeOrders.CurrentMarketPositionValue;
                            if ((addPrice && isHighsFirst) || (!addPrice && !isHighsFirst))
                            {
                                // Clamping keeps every simulated price inside the bar's Low..High
                                // range.
                                if (intermediatePrice < currentBar.Low)
                                {
                                    intermediatePrice = currentBar.Low;
                                }
                                else if (intermediatePrice > currentBar.High)
                                {
                                    intermediatePrice = currentBar.High;
                                }
                                // Update the statistics object with the internal price
                                analysisCluster.TradeOrders.UpdateStatistics(currentBar, intermediatePrice);
                                if (!analysisCluster.CalculateStrategies(currentBar, barAndCollectionPair.BarIndex, barCount, barLimiter, false, false, true, BackTestPriceType.Drawdown, intermediatePrice, currentBar.UniversalEndTime, this._in_optimization))
                                {
                                    return false;
                                }
                            } // if addprice
                        } // while
                    } // if deltaPrice

                    // tempPrice1 is the extreme reached first and tempPrice2 the other one. Stops
                    // at both extremes use the bar's end time, while the open used its start time.
                    double tempPrice1 = isHighsFirst ? currentBar.High : currentBar.Low;
                    double tempPrice2 = isHighsFirst ? currentBar.Low : currentBar.High;
                    analysisCluster.ProcessStops(tempPrice1, false, currentBar.UniversalEndTime, currentBar, false);
                    analysisCluster.TradeOrders.UpdateStatistics(currentBar, tempPrice1);
                    if (!analysisCluster.CalculateStrategies(currentBar, barAndCollectionPair.BarIndex, barCount, barLimiter, false, false, true, (isHighsFirst ? BackTestPriceType.High : BackTestPriceType.Low), isHighsFirst ? currentBar.High : currentBar.Low, currentBar.UniversalEndTime, this._in_optimization))
                    {
                        return false;
                    }
                    // Same intermediate loop, starting from the first extreme; the snapshot it
                    // compares against carries over from the previous loop.
                    if (deltaPrice > 0)
                    {
                        double intermediatePrice = isHighsFirst ? currentBar.High : currentBar.Low;
                        while (marketPositionValue != analysisCluster.TradeOrders.CurrentMarketPositionValue)
                        {
                            bool addPrice = marketPositionValue < analysisCluster.TradeOrders.CurrentMarketPositionValue;
                            intermediatePrice += addPrice ? -deltaPrice : deltaPrice;
                            marketPositionValue = analysisCluster.TradeOrders.CurrentMarketPositionValue;
                            if ((addPrice && isHighsFirst) || (!addPrice && !isHighsFirst))
                            {
                                if (intermediatePrice < currentBar.Low)
                                {
                                    intermediatePrice = currentBar.Low;
                                }
                                else if (intermediatePrice > currentBar.High)
                                {
                                    intermediatePrice = currentBar.High;
                                }
                                analysisCluster.TradeOrders.UpdateStatistics(currentBar, intermediatePrice);
                                if (!analysisCluster.CalculateStrategies(currentBar, barAndCollectionPair.BarIndex, barCount, barLimiter, false, false, true, BackTestPriceType.Drawdown, intermediatePrice, currentBar.UniversalEndTime, this._in_optimization))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    analysisCluster.ProcessStops(tempPrice2, false, currentBar.UniversalEndTime, currentBar, false);
                    analysisCluster.TradeOrders.UpdateStatistics(currentBar, tempPrice2);
                    if (!analysisCluster.CalculateStrategies(currentBar, barAndCollectionPair.BarIndex, barCount, barLimiter, false, false, true, (isHighsFirst ? BackTestPriceType.Low : BackTestPriceType.High), isHighsFirst ? currentBar.Low : currentBar.High, currentBar.UniversalEndTime, this._in_optimization))
                    {
                        return false;
                    }
                    // Same loop again, starting from the second extreme.
                    if (deltaPrice > 0)
                    {
                        double intermediatePrice = isHighsFirst ? currentBar.Low : currentBar.High;
                        while (marketPositionValue != analysisCluster.TradeOrders.CurrentMarketPositionValue)
                        {
                            bool addPrice = marketPositionValue < analysisCluster.TradeOrders.CurrentMarketPositionValue;
                            intermediatePrice += addPrice ? -deltaPrice : deltaPrice;
                            marketPositionValue = analysisCluster.TradeOrders.CurrentMarketPositionValue;
                            if ((addPrice && isHighsFirst) || (!addPrice && !isHighsFirst))
                            {
                                if (intermediatePrice < currentBar.Low)
                                {
                                    intermediatePrice = currentBar.Low;
                                }
                                else if (intermediatePrice > currentBar.High)
                                {
                                    intermediatePrice = currentBar.High;
                                }
                                analysisCluster.TradeOrders.UpdateStatistics(currentBar, intermediatePrice);
                                if (!analysisCluster.CalculateStrategies(currentBar, barAndCollectionPair.BarIndex, barCount, barLimiter, false, false, true, BackTestPriceType.Drawdown, intermediatePrice, currentBar.UniversalEndTime, this._in_optimization))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    // The close passes the same true stop flag as the open did, but with the bar's
                    // end time.
                    analysisCluster.ProcessStops(currentBar.Close, true, currentBar.UniversalEndTime, currentBar, false);
                    analysisCluster.TradeOrders.UpdateStatistics(currentBar, currentBar.Close);
                    if (!analysisCluster.CalculateStrategies(currentBar, barAndCollectionPair.BarIndex, barCount, barLimiter, false, false, true, BackTestPriceType.Close, currentBar.Close, currentBar.UniversalEndTime, this._in_optimization))
                    {
                        return false;
                    }
                    // The last intermediate loop, starting from the close.
                    if (deltaPrice > 0)
                    {
                        double intermediatePrice = currentBar.Close;
                        while (marketPositionValue != analysisCluster.TradeOrders.CurrentMarketPositionValue)
                        {
                            bool addPrice = marketPositionValue < analysisCluster.TradeOrders.CurrentMarketPositionValue;
                            intermediatePrice += addPrice ? -deltaPrice : deltaPrice;
                            marketPositionValue = analysisCluster.TradeOrders.CurrentMarketPositionValue;
                            if ((addPrice && isHighsFirst) || (!addPrice && !isHighsFirst))
                            {
                                if (intermediatePrice < currentBar.Low)
                                {
                                    intermediatePrice = currentBar.Low;
                                }
                                else if (intermediatePrice > currentBar.High)
                                {
                                    intermediatePrice = currentBar.High;
                                }
                                analysisCluster.TradeOrders.UpdateStatistics(currentBar, intermediatePrice);
                                if (!analysisCluster.CalculateStrategies(currentBar, barAndCollectionPair.BarIndex, barCount, barLimiter, false, false, true, BackTestPriceType.Drawdown, intermediatePrice, currentBar.UniversalEndTime, this._in_optimization))
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    // The extra pass, with price type None, price 0 and DateTime.MinValue, runs
                    // for every earlier bar. For the newest bar it runs only when the cluster is
                    // not in real time.
                    if (!isRecentBar || !analysisCluster.RealTime)
                    {
                        analysisCluster.TradeOrders.UpdateStatistics(currentBar, currentBar.Close);

                        // the real-time calculation code for the strategies
                        if (!analysisCluster.CalculateStrategies(currentBar, barAndCollectionPair.BarIndex, barCount, barLimiter, true, true, true, BackTestPriceType.None, 0, DateTime.MinValue, this._in_optimization))
                        {
                            return false;
                        }
                    }

                    // calculate this analysis cluster's visabile indicators
                    if (!recalculateOnlyStrategies && !analysisCluster.CalculateIndicators(currentBar, barAndCollectionPair.BarIndex, barCount, barLimiter, true))
                    {
                        // An indicator failure also aborts the pass. Indicators run only after
                        // every strategy pass of the bar, and only when recalculateOnlyStrategies
                        // is false.
                        return false;
                    }
                }
            }
            finally
            {
                // Cleared only if this call set it, so a caller that passed false keeps control of
                // the flag.
                if (setCalculationFlag)
                {
                    EndCalculation();
                }
                EndWrite();
            }

            return true;
        }

		/// <summary>
		/// Moves one cluster's context to the given CurrentBar and RealBar and gives each of its
		/// strategies and indicators the same limiter; drawing tools are not touched.
		/// </summary>
		private void SetAnalysisTechniquesLimiters( int analysisClusterIndex, int limiter, int currentBar, int realBar )
		{
            AnalysisCluster _analysis_cluster = this[analysisClusterIndex];

            _analysis_cluster.AnalysisContext.SetCurrentBar( currentBar );
            _analysis_cluster.AnalysisContext.SetRealBar( realBar );

            for ( int strategyIndex = 0;strategyIndex < _analysis_cluster.Strategies.Count;strategyIndex++ )
            {
                _analysis_cluster.Strategies[strategyIndex].CurrentBarLimiter = limiter;
            }
            for ( int indicatorIndex = 0;indicatorIndex < _analysis_cluster.Indicators.Count;indicatorIndex++ )
            {
                _analysis_cluster.Indicators[indicatorIndex].CurrentBarLimiter = limiter;
            }
		} // setanalysistechniqueslimiters

        private void ResetAnalysisClusters()
        {
            // Thread Safety: Private method only called within BeginWrite

            for (int index = 0; index < Count; index++)
            {
                this[index].Reset();
            }
        }

		private void ResetIndicators()
		{
			for ( int _index = 0; _index < this.Count; _index++ )
			{
				this[ _index ].ResetIndicators();
			}
		}

		private void ResetStrategies()
		{
			for ( int _index = 0; _index < this.Count; _index++ )
			{
				this[ _index ].ResetStrategies();
			}
		}

		/// <summary>
		/// True only while RecalculateAllInternal holds its locked section;
		/// RecalculateOnlyStrategies does not set it.
		/// </summary>
		public bool IsRecalculating
		{
			get
			{
				int _in_recalculation2 = 0;
				Interlocked.Exchange( ref _in_recalculation2, _in_recalculation );
				return ( _in_recalculation2 == 1 );
			}
		}

		/// <summary>
		/// Only queues a request: the manual event marks it as pending and NewTickEvent wakes the
		/// processing thread. No calculation runs on the calling thread, and while recalculation is
		/// suspended the request is dropped rather than kept.
		/// </summary>
		public void RecalculateAll()
		{
			//Do nothing if recalculation has been suspended
			if ( IsCalculationSuspended == true )
			{
				return;
			}

			_recalculate_all_event.Set();
			NewTickEvent.Set();
		}

		internal bool IsCalculationSuspended
		{
			get
			{
				int _calculatino_suspended_value = 0;
				Interlocked.Exchange( ref _calculatino_suspended_value, _calculation_suspended );
				return ( _calculatino_suspended_value == 1 );
			}
		}

		/// <summary>
		/// Sets the flag under the writer lock and sends a change notification to every cluster;
		/// RecalculateAll calls are dropped from then until ResumeRecalculation.
		/// </summary>
		public void SuspendRecalculation()
		{
			try
			{
				this.BeginWrite();

				Interlocked.Exchange( ref _calculation_suspended, 1 );
				OnChanged( this, new AnalysisClusterChangedEventArgs( true, 0 ) );
			}
			finally
			{
				this.EndWrite();
			}
		}

		/// <summary>
		/// The flag is cleared before RecalculateAll, so that call is not dropped; pass false to
		/// resume without queuing a recalculation.
		/// </summary>
		public void ResumeRecalculation( bool recalculate )
		{
			try
			{
				this.BeginWrite();

				Interlocked.Exchange( ref _calculation_suspended, 0 );

				if ( recalculate == true )
				{
					RecalculateAll();
				}
			}
			finally
			{
				this.EndWrite();
			}
		}

		#endregion Calculations

		#region Trade processing functions

		/// <summary>
		/// Body of the background thread; each iteration runs one processing cycle.
		/// NotEnoughDataException, thread aborts and interrupts are absorbed, so the thread
		/// survives a cycle that was stopped. The loop ends once the shutdown flag is seen at the
		/// end of an iteration.
		/// </summary>
		private void process_trades_queue()
		{
			try
			{
                int _shutting_down2 = 0;
                Interlocked.Exchange( ref _shutting_down2, _shutting_down );

				while ( _shutting_down2 == 0 )
				{
					try
					{
						// InUserCode is true for the whole cycle, including its wait of up to one
						// second, and is cleared in the inner finally before the completion event
						// is set.
						Interlocked.Exchange( ref _in_user_code, 1 );

						try
						{
							process_trades_queue_internal();
						}
						finally
						{
							Interlocked.Exchange( ref _in_user_code, 0 );
							// Set here and again in the outer finally; either one satisfies the
							// wait in StopCalculationThread.
							_process_trades_queue_resetted_event.Set();
						}
					}
					catch ( NotEnoughDataException )
					{
					}
					catch ( ThreadAbortException )
					{
						// ThreadAbortException is automatically re-thrown at the end of this catch block.
						// That means if we don't reset the abort, it will kill the thread.
						Thread.ResetAbort();
					}
					catch ( ThreadInterruptedException )
					{
						if ( ( Thread.CurrentThread.ThreadState & ThreadState.AbortRequested ) == ThreadState.AbortRequested )
						{
							// ThreadAbortException is automatically re-thrown at the end of this catch block.
							// That means if we don't reset the abort, it will kill the thread.
							Thread.ResetAbort();
						}
					}
					finally
					{
						// If an interrupt or abort left the writer lock held, ReleaseLock drops
						// every nesting level in one call, unlike EndWrite, which drops one.
						if ( AnalysisClustersLock.IsWriterLockHeld )
						{
							AnalysisClustersLock.ReleaseLock();
						}

						_process_trades_queue_resetted_event.Set();
						// Shutdown is re-read only here, so a flag set during a cycle ends the
						// loop after that cycle unwinds.
						Interlocked.Exchange( ref _shutting_down2, _shutting_down );
					}
				}
			}
			catch ( ThreadAbortException )
			{
			}
			catch ( ThreadInterruptedException )
			{
			}
		}

		/// <summary>
		/// One processing cycle. It waits up to 1000 ms for a tick or a stop signal, so it also
		/// runs once a second without ticks. It then sweeps the clusters until a full sweep finds
		/// no new trades. Shutdown and stop flags are checked before each sweep and after every
		/// ProcessTrades call that follows a hit, so a stop request ends the cycle between calls,
		/// not inside one.
		/// </summary>
		private void process_trades_queue_internal()
		{
			int _shutting_down2 = 0;
            int _stop_trades_processing_thread2 = 0;

			_stop_trades_processing_thread_event.Reset();

			// The return value is not used: after a tick, a stop signal or the timeout alike, the
			// flags below decide whether the cycle continues.
			WaitHandle.WaitAny( new WaitHandle[] { NewTickEvent, _stop_trades_processing_thread_event }, 1000, false );
			Interlocked.Exchange( ref _shutting_down2, _shutting_down );

			if ( _shutting_down2 == 1 )
			{
				return;
			}

			Interlocked.Exchange( ref _stop_trades_processing_thread2, _stop_trades_processing_thread );

			if ( _stop_trades_processing_thread2 == 1 )
			{
				return;
			}

			bool _new_trades_found;

			do
			{
				_new_trades_found = false;

				Interlocked.Exchange( ref _shutting_down2, _shutting_down );
				if ( _shutting_down2 == 1 )
				{
					return;
				}

				Interlocked.Exchange( ref _stop_trades_processing_thread2, _stop_trades_processing_thread );
				if ( _stop_trades_processing_thread2 == 1 )
				{
					return;
				}

				try
				{
					this.BeginWrite();

					for ( int _analysis_cluster_index = 0; _analysis_cluster_index < this.Count; _analysis_cluster_index++ )
					{
						// When a cluster reports new trades, every cluster, not just that one,
						// gets two more ProcessTrades calls with different arguments before the
						// sweep moves on to the next cluster.
						if ( this[ _analysis_cluster_index ].ProcessTrades( true, false, true, false, false ) == true )
						{
							_update_chart = true;
							_new_trades_found = true;

							Interlocked.Exchange( ref _shutting_down2, _shutting_down );
							if ( _shutting_down2 == 1 )
							{
								return;
							}

							Interlocked.Exchange( ref _stop_trades_processing_thread2, _stop_trades_processing_thread );
							if ( _stop_trades_processing_thread2 == 1 )
							{
								return;
							}

							//call BacktestStrategies manually because otherwise the drawings wont be created in real-time strategies
							for ( int _instance_index = 0; _instance_index < this.Count; _instance_index++ )
							{
								this[ _instance_index ].ProcessTrades( false, true, true, true, false );

								Interlocked.Exchange( ref _shutting_down2, _shutting_down );
								if ( _shutting_down2 == 1 )
								{
									return;
								}

								Interlocked.Exchange( ref _stop_trades_processing_thread2, _stop_trades_processing_thread );
								if ( _stop_trades_processing_thread2 == 1 )
								{
									return;
								}
							}

							for ( int _instance_index = 0; _instance_index < this.Count; _instance_index++ )
							{
								this[ _instance_index ].ProcessTrades( false, true, true, false, true );

								Interlocked.Exchange( ref _shutting_down2, _shutting_down );
								if ( _shutting_down2 == 1 )
								{
									return;
								}

								Interlocked.Exchange( ref _stop_trades_processing_thread2, _stop_trades_processing_thread );
								if ( _stop_trades_processing_thread2 == 1 )
								{
									return;
								}
							}
						} // Process trades from server
					} // BarHistories
				}
				finally
				{
					// The lock is released between sweeps. Any hit repeats the sweep, so the cycle
					// ends only after a sweep with no new trades, or by an early return.
					this.EndWrite();
				}
			}
			while ( _new_trades_found == true );

			// The notification runs outside the lock; exceptions from cluster handlers are
			// swallowed, and the flag is cleared either way.
			if ( _update_chart == true )
			{
				try
				{
					OnChanged( this, new AnalysisClusterChangedEventArgs( true, 0 ) );
				}
				catch
				{
				}

				_update_chart = false;
			}
		}

		#endregion Trade processing functions

		#region Threading functions

		/// <summary>
		/// Creates the thread only when none is stored, so repeated calls do not start a second
		/// one. It is a background thread, so it does not keep the process alive. Its culture is
		/// fixed to en-US, so number and date formatting on it does not follow the machine
		/// settings.
		/// </summary>
		protected virtual void StartCalculationThread()
		{
			try
			{
				this.BeginWrite();
                if (CurrentProcessTradesQueueThread == null)
                {
                    CurrentProcessTradesQueueThread = new Thread(new ThreadStart(process_trades_queue));
                    CurrentProcessTradesQueueThread.IsBackground = true;
                    CurrentProcessTradesQueueThread.Name = "AnaysisCluster Thread";
                    CurrentProcessTradesQueueThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-us");
                    CurrentProcessTradesQueueThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("en-us");
                    CurrentProcessTradesQueueThread.Start();
                    _process_trades_queue_resetted_event.Reset();
                }
			}
			finally
			{
				this.EndWrite();
			}
		}

		/// <summary>
		/// Ends the current processing cycle, not the thread: the loop in process_trades_queue
		/// keeps running afterwards unless the shutdown flag is also set, as ForceShutdown does. It
		/// repeats until the thread reports a finished cycle through the reset event or is no
		/// longer alive, then clears the stop flag so the next cycle runs normally.
		/// </summary>
		public virtual void StopCalculationThread()
		{
			bool _reset_event_processed = false;

			do
			{
				if ( CurrentProcessTradesQueueThread != null && CurrentProcessTradesQueueThread.IsAlive == true )
				{
					_process_trades_queue_resetted_event.Reset();
					// The controller's techniques are taken out of the shared hang guard before
					// the thread is stopped.
					if ( HangGuard != null )
					{
						HangGuard.RemoveAllAnalysisTechniques( this );
					}

					// Signal the processing thread to stop.
					Interlocked.Exchange( ref _stop_trades_processing_thread, 1 );
					_stop_trades_processing_thread_event.Set();

					// If the calculation thread is in user code, wait for 500ms before we try to stop it.
					for ( int _iteration = 0; CurrentProcessTradesQueueThread.IsAlive == true && InUserCode == true && _iteration < 50; _iteration++ )
					{
						// Make sure that we give up our timeslice and it goes to the thread we are trying to stop. 
						// If we only wait for a couple milliseconds, equvelent of a Thread.Sleep() than the calculation
						// thread doesn't get there.
						Thread.Sleep( 10 );
					}

					// A thread still in its cycle after the grace period is forced: interrupted if
					// it is waiting, sleeping or joining, resumed if suspended, otherwise aborted
					// unless an abort is already under way. process_trades_queue absorbs the
					// resulting interrupt or abort and keeps its loop running.
					if ( CurrentProcessTradesQueueThread.IsAlive == true && InUserCode == true )
					{
						try
						{
							if ( ( CurrentProcessTradesQueueThread.ThreadState & ThreadState.WaitSleepJoin ) == ThreadState.WaitSleepJoin )
							{
								CurrentProcessTradesQueueThread.Interrupt();
							}
							else if ( ( CurrentProcessTradesQueueThread.ThreadState & ThreadState.Suspended ) == ThreadState.Suspended )
							{
								CurrentProcessTradesQueueThread.Resume();
							}
							else if ( ( CurrentProcessTradesQueueThread.ThreadState & ThreadState.AbortRequested ) != ThreadState.AbortRequested &&
									( CurrentProcessTradesQueueThread.ThreadState & ThreadState.Aborted ) != ThreadState.Aborted )
							{
								CurrentProcessTradesQueueThread.Abort();
							}
						}
						catch
						{
							// Its possible in rare cases for calling Interrupt() or Abort() when
							// the thread is not in a WaitSleepJoin or Suspended state to cause an
							// exception.  If we caught an exception, then we really don't care.
						}
					} // if ( _process_trades_queue_thread.IsAlive == true && InUserCode == true )

					// Waits 100 ms for the cycle to report completion. On timeout the whole
					// sequence runs again, including the stop signal and the forced interruption.
					_reset_event_processed = _process_trades_queue_resetted_event.WaitOne( 100, true );
				} // if ( _process_trades_queue_thread.IsAlive == true )
				else
				{
					// A thread that is dead or was never started counts as stopped, which ends the
					// loop at once.
					_reset_event_processed = true;
				} // if not alive
			} while ( _reset_event_processed == false );

			// A writer lock left held by an interrupted or aborted cycle is released by the
			// finally block in process_trades_queue, so the lock object is kept.

			Interlocked.Exchange( ref _stop_trades_processing_thread, 0 );
		}

		public bool IsShuttingDown
		{
			get
			{
                int _shutting_down2 = 0;
                Interlocked.Exchange(ref _shutting_down2, _shutting_down);
                return _shutting_down2 == 1;
			}
		}


		/// <summary>
		/// Guarded by the writer lock, and the setter skips assignment when the same reference is
		/// passed. recalculate_all_analysis_techniques iterates it without a null check.
		/// </summary>
		internal CompoundBarCollection UnlimitedCompoundBars
		{
			get
			{
				try
				{
					this.BeginWrite();
					return _unlimited_compound_bars;
				}
				finally
				{
					this.EndWrite();
				}
			}
			set
			{
				try
				{
					this.BeginWrite();
					if ( value != _unlimited_compound_bars )
					{
						_unlimited_compound_bars = value;
					}
				}
				finally
				{
					this.EndWrite();
				}
			}
		}

		/// <summary>
		/// Non-blocking test of the pending-request event, using a zero timeout.
		/// </summary>
		public bool IsRecalculateAllQueued
		{
			get
			{
				return ( _recalculate_all_event.WaitOne( 0, false ) );
			}
		}

		/// <summary>
		/// Set by the processing thread at the end of each cycle and reset by
		/// StartCalculationThread and StopCalculationThread; through it a stop request learns that
		/// the cycle is over.
		/// </summary>
		ManualResetEvent _process_trades_queue_resetted_event = new ManualResetEvent( false );

		public bool IsAllDataLoaded
		{
			get
			{
				int _is_all_data_loaded2 = 0;
				Interlocked.Exchange( ref _is_all_data_loaded2, _is_all_data_loaded );
				return ( _is_all_data_loaded2 == 1 );
			}
		}

		/// <summary>
		/// Must be called with true before RecalculateAllInternal will do anything; the write is
		/// made under the writer lock as well as with Interlocked.
		/// </summary>
		public void SetAllDataLoaded( bool allDataLoaded )
		{
			try
			{
				this.BeginWrite();
				Interlocked.Exchange( ref _is_all_data_loaded, allDataLoaded == true ? 1 : 0 );
			}
			finally
			{
				this.EndWrite();
			}
		}

		#endregion Threading functions

		#region Events

		/// <summary>
		/// Sends one change notification to every cluster in list order, and sends nothing during
		/// shutdown. It takes no lock of its own, though some callers already hold it.
		/// </summary>
		internal void OnChanged( object sender, AnalysisClusterChangedEventArgs e )
		{
			if ( IsShuttingDown == true )
			{
				return;
			}

			for ( int _index = 0; _index < this.Count; _index++ )
			{
				this[ _index ].FireChanged( e );
			}
		}

		/// <summary>
		/// Backing delegate for AfterRecalculation; the accessors below update it without the
		/// writer lock.
		/// </summary>
		private EventHandler m_OnAfterRecalculation;
		public event EventHandler AfterRecalculation
		{
			// Lock-free add: combine with the current delegate and publish with CompareExchange.
			// If another thread changed the field in between, the returned value differs and the
			// loop retries with it. Example: when two threads add at once, one CompareExchange
			// fails and that thread recombines with the winner's delegate, so neither handler is
			// lost.
			add
			{
                EventHandler handler = this.m_OnAfterRecalculation;
				EventHandler newHandler;
                do
                {
                    newHandler = handler; 
					EventHandler handler3 = (EventHandler)Delegate.Combine(newHandler, value);
					handler = Interlocked.CompareExchange<EventHandler>(ref m_OnAfterRecalculation, handler3, newHandler);
                } 
                while ((object)handler != (object)newHandler);
			}
			// Same retry scheme, using Delegate.Remove.
			remove
			{
				EventHandler handler = this.m_OnAfterRecalculation;
				EventHandler newHandler;
				do
				{
					newHandler = handler; 
					EventHandler handler3 = (EventHandler)Delegate.Remove(newHandler, value);
					handler = Interlocked.CompareExchange<EventHandler>(ref m_OnAfterRecalculation, handler3, newHandler);
				}
				while ((object)handler != (object)newHandler);
			}
		}

		/// <summary>
		/// Calls the subscribers with the writer lock fully released. Before each call it drops
		/// every writer-lock level this thread holds, including levels taken further up the stack,
		/// and counts them; the finally takes the same number back. Other threads can therefore
		/// take the lock while handlers run. Handler exceptions are swallowed. The subscribers are
		/// invoked once per cluster in the list, so with three clusters each handler runs three
		/// times.
		/// </summary>
		private void OnAfterRecalculation( object sender, EventArgs e )
		{
			if ( IsShuttingDown == true )
			{
				return;
			}

			try
			{
				try
				{
					this.BeginWrite();
					if ( m_OnAfterRecalculation != null )
					{
						int _counter = 0;

						for ( int _index = 0; _index < this.Count; _index++ )
						{
							try
							{
								// _counter grows by one for each level released here; the finally
								// below brings it back to zero by reacquiring the lock.
								while ( AnalysisClustersLock.IsWriterLockHeld == true )
								{
									this.EndWrite();
									_counter++;
								}

								// A shutdown noticed while the lock is dropped ends the
								// notification; the finally still restores the lock levels.
								if ( IsShuttingDown == true )
								{
									return;
								}

								if ( m_OnAfterRecalculation != null )
								{
									m_OnAfterRecalculation( sender, e );
								}
							}
							finally
							{
								for ( ; _counter > 0; _counter-- )
								{
									this.BeginWrite();
								}
							}
						}
					}
				}
				catch
				{
				}
			}
			finally
			{
				// Releases the level taken at the start of this method.
				this.EndWrite();
			}
		}

		/// <summary>
		/// Sends every cluster a change notification carrying barsToScrollWithDirection; like any
		/// OnChanged call, it is skipped during shutdown.
		/// </summary>
		public void UpdateScrollRange( bool findScrollPosition, int barsToScrollWithDirection )
		{
			OnChanged( this, new AnalysisClusterChangedEventArgs( true, 0, true, barsToScrollWithDirection ) );
		}

		/// <summary>
		/// Sets each cluster's limiter to the number of its latest bars that end after
		/// universalEndTime, counting back from the newest, and resets CurrentBar and RealBar to 0.
		/// Example: bars ending at times 1 to 5 with universalEndTime 3 give limiter 2 (bars 5 and
		/// 4). Clusters without unlimited bars keep their limiters.
		/// </summary>
		public void AdjustLimiters( DateTime universalEndTime )
		{
			for ( int analysisClusterIndex = 0;analysisClusterIndex < this.Count;analysisClusterIndex++ )
			{
				int barLimiter = 0;
				BarCollection barCollection = this[analysisClusterIndex].UnlimitedBars;
				if ( barCollection != null )
				{
                    // Stops at the first bar from the end that does not end after the given time,
                    // or when every bar has been counted.
                    while ( barLimiter < barCollection.Count && barCollection[ barCollection.Count - barLimiter - 1 ].UniversalEndTime > universalEndTime )
                    {
                        barLimiter++;
                    }
                    this[ analysisClusterIndex ].AnalysisContext.Bars.CurrentBarLimiter = barLimiter;
                    SetAnalysisTechniquesLimiters( analysisClusterIndex, barLimiter, 0, 0 );
				}
			}
		}

		//Get's the minimum interval multiplier (guarenteed to perfectly devide into the others) in the highest resolution (shortest interval multiplier and time interval) BarCollection
		//Example: if the barcollections are 1/2,1/2,1/3,3*1/3 ,2/1 the return value would be 2*1/3 because 3*1/3 is a greater resolution than all the rest of hte 1/3's
		public int GetMinimumIntervalMultiplier()
		{
			// An empty list, or a first cluster without Bars, returns 1.
			if ( this.Count > 0 && this[ 0 ].Bars != null )
			{
				BarType _bar_type = this[ 0 ].Bars.BarType;
                int _interval_multiplier = this[ 0 ].Bars.IntervalMultiplier;

				for ( int i = 0; i < this.Count; i++ )
				{
					if ( this[ i ].Bars != null )
					{
						// A cluster replaces the current pick only when its BarType value is not
						// greater and its multiplier is strictly smaller. Example: after (type 2,
						// 3), a cluster with (type 2, 1) switches the pick to multiplier 1, and a
						// later (type 1, 1) does not switch it, because 1 is not smaller than 1.
						// Only the multiplier is returned.
						if ( ( int )this[ i ].Bars.BarType <= ( int )_bar_type && this[ i ].Bars.IntervalMultiplier < _interval_multiplier )
						{
							_bar_type = this[ i ].Bars.BarType;
                            _interval_multiplier=this[ i ].Bars.IntervalMultiplier;
						}
					}
				}

				return ( _interval_multiplier );
			}
			else
			{
                return (1); 
			}
		}


        #endregion Events

        #region Analysis Technique controls
        
        /// <summary>
        /// Stores the cluster's position plus one as the technique's number, and subscribes to the
        /// technique's validation so that a later change of that number moves the technique.
        /// </summary>
        internal void InitializeAnalysisTechniqueAnalysisClusterSelection(AnalysisTechniqueWithContext analysisTechnique, AnalysisCluster analysisCluster)
		{
			analysisTechnique.AnalysisClusterNumber = this.IndexOf( analysisCluster ) + 1;
			analysisTechnique.OnValidateAnalysisTechniqueBaseAnalysisCluster += new PropertySpecValidateEventHandler( AnalysisTechnique_OnValidateAnalysisTechniqueBaseAnalysisCluster );
		}

		/// <summary>
		/// Validates a new 1-based cluster number and, when it is valid, moves the technique: it is
		/// removed from the cluster found by its stored Guid and added to the selected one, as
		/// indicator, strategy or drawing tool, whichever it is first. Its Guid is then updated and
		/// a recalculation is queued. Example: with 3 clusters, 3 maps to index 2, while 0 or 4
		/// sets Correct to false and throws.
		/// </summary>
		private void AnalysisTechnique_OnValidateAnalysisTechniqueBaseAnalysisCluster( object sender, PropertySpecValidateEventArgs e )
		{
			int _analysis_cluster_number = ( int )e.NewValue - 1;

			if ( _analysis_cluster_number < 0 || _analysis_cluster_number >= this.Count )
			{
				e.Correct = false;
				throw ( new Exception( string.Format( "Data # must be number between 1 and {0}.", this.Count ) ) );
			}

			e.Correct = true;

			try
			{
				this.BeginWrite();

				// Move the analysis technique from its original analysis cluster (found by GUID) to the selected one
				AnalysisTechniqueWithContext _analysis_technique = sender as AnalysisTechniqueWithContext;
				// If the stored Guid matches no cluster, nothing is removed and the technique is
				// only added to the new cluster.
				AnalysisCluster _original_analysis_cluster = this.GetAnalysisCluster( _analysis_technique.AnalysisClusterGuid );

				Indicator _indicator = _analysis_technique as Indicator;
				Strategy _strategy = _analysis_technique as Strategy;
				DrawingTool _drawing_tool = _analysis_technique as DrawingTool;

				if ( _original_analysis_cluster != null )
				{
					if ( _indicator != null )
					{
						_original_analysis_cluster.Indicators.Remove( _indicator );
					}
					else if ( _strategy != null )
					{
						_original_analysis_cluster.Strategies.Remove( _strategy );
					}
					else if ( _drawing_tool != null )
					{
						_original_analysis_cluster.DrawingTools.Remove( _drawing_tool );
					}
				}

				AnalysisCluster _new_analysis_cluster = this[ _analysis_cluster_number ];
				if ( _indicator != null )
				{
					_new_analysis_cluster.Indicators.Add( _indicator );
				}
				else if ( _strategy != null )
				{
					_new_analysis_cluster.Strategies.Add( _strategy );
				}
				else if ( _drawing_tool != null )
				{
					_new_analysis_cluster.DrawingTools.Add( _drawing_tool );
				}
				_analysis_technique.AnalysisClusterGuid = _new_analysis_cluster.Guid;

				// Only queued, and dropped if recalculation is suspended.
				RecalculateAll();
			}
			finally
			{
				this.EndWrite();
			}
		}

		/// <summary>
		/// Linear search that returns the first cluster with that Guid; Guid.Empty and no match
		/// both return null.
		/// </summary>
		public AnalysisCluster GetAnalysisCluster( Guid analisysClusterGuid )
		{
			if ( analisysClusterGuid != Guid.Empty )
			{
				for ( int _index = 0; _index < this.Count; _index++ )
				{
					if ( this[ _index ].Guid == analisysClusterGuid )
					{
						return ( this[ _index ] );
					}
				}
			}

			return ( null );
		}

		#endregion Analysis Technique controls

		#region Generic container overrides

		private CollectionModidicationEventHandler m_OnAnalysisClusterRemoving;
		/// <summary>
		/// Same lock-free add and remove scheme as AfterRecalculation.
		/// </summary>
		public event CollectionModidicationEventHandler AnalysisClusterRemoving
		{
			add
			{
				CollectionModidicationEventHandler handler = this.m_OnAnalysisClusterRemoving;
				CollectionModidicationEventHandler newHandler;
                do
                {
                    newHandler = handler; 
					CollectionModidicationEventHandler handler3 = (CollectionModidicationEventHandler)Delegate.Combine(newHandler, value);
					handler = Interlocked.CompareExchange<CollectionModidicationEventHandler>(
						ref m_OnAnalysisClusterRemoving, handler3, newHandler);
					}
                while ((object)handler != (object)newHandler);
			}
			remove
			{
				CollectionModidicationEventHandler handler = this.m_OnAnalysisClusterRemoving;
				CollectionModidicationEventHandler newHandler;

				do
				{
					newHandler = handler; 

					CollectionModidicationEventHandler handler3 = (CollectionModidicationEventHandler)Delegate.Remove(newHandler, value);
					handler = Interlocked.CompareExchange<CollectionModidicationEventHandler>(
						ref m_OnAnalysisClusterRemoving, handler3, newHandler);
				}
				while ( (object) handler != (object) newHandler);
			}
		}

		/// <summary>
		/// Subscribers hear about a removal only after base.OnRemove has run, and they receive the
		/// removed index and item.
		/// </summary>
		protected override void OnRemove( int index, AnalysisCluster value )
		{
			base.OnRemove( index, value );

			if ( _disposed == false )
			{
				try
				{
					this.BeginWrite();

					for ( int analysisClusterIndex = 0; analysisClusterIndex < this.Count; analysisClusterIndex++ )
					{
					}
				}
				finally
				{
					this.EndWrite();
				}
			}

			if ( m_OnAnalysisClusterRemoving != null )
			{
				m_OnAnalysisClusterRemoving( this, new CollectionModidicationEventArgs( index, value ) );
			}
		}


        #endregion Generic container overrides

		#region Misc methods (InOptimization)

		/// <summary>
		/// Read and written under the writer lock; each recalculation pass hands the field's value
		/// to every CalculateStrategies call.
		/// </summary>
		public bool InOptimization 
        {
			get 
			{
				 try
                {
					this.BeginWrite();
					return (this._in_optimization);
				}
				finally
				{
					this.EndWrite();
				}
			}
			set 
			{
				try
				{
					this.BeginWrite();
					this._in_optimization = value;
				}
                finally
				{
					this.EndWrite();
				}
			}
		}


        /// <summary>
        /// Returns the static guard, so every controller sees the same instance.
        /// </summary>
        public AnalysisTechniquesHangGuard HangGuard
        {
            get
            {
                return _hang_guard;
            }
        }


#endregion Misc methods

    }
}
