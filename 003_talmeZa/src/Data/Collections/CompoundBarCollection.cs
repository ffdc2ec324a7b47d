/*
 * Merges the bar collections of the analysis clusters into one sequence ordered by bar end time,
 * so bars of different sources share one X axis. A full rebuild (OnNewBars, RemoveBars or a change
 * of VirtualBarsAtRight) walks the merge order from LeftToRightEx. It gives each bar an X equal to
 * its end time in milliseconds minus the running MissingMilliseconds, which accumulates skipped
 * time. Later changes in a bound source are applied incrementally: trailing bars are unwound into
 * a temporary collection, the new or changed bar is put in place, and the bars are wound back with
 * fresh X values. Flat virtual bars can be appended on the right, and after each pass the shared
 * MissingMilliseconds and X range are copied to every source collection. Most entry points run
 * between BeginWrite and EndWrite on the clusters controller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using talmeZa.Instruments;
using talmeZa.Analysis;
using melretix.Collections;

namespace talmeZa.Data.Collections
{
    /// <summary>
    /// The bars added here are the objects read from the source collections. This class writes X,
    /// MissingMilliseconds, BarCollectionIndex and ZeroLengthCorrection on them and writes back the
    /// BarNumber they had before Add.
    /// </summary>
    public class CompoundBarCollection : BarCollection
    {
        /// <summary>
        /// Supplies the cluster list the sources are read from, the BeginWrite/EndWrite bracket
        /// used around each operation, and the scroll range update after incremental changes.
        /// </summary>
        AnalysisClustersController AnalysisClustersController;

        /// <summary>
        /// The unwind predicates are created first because both event handlers pass them to Unwind.
        /// No source is subscribed here; OnNewBars does that.
        /// </summary>
        public CompoundBarCollection(AnalysisClustersController analysisClustersController)
            : base(null, BarType.Intraday, true)
        {
            create_unwind_run_conditions();

            UseMarketTradingSession = false;
            UpdateBarTimes = false;

            AnalysisClustersController = analysisClustersController;
        }

        /// <summary>
        /// Rebuilds the source list from the controller, picks the finest timeframe and rebuilds
        /// the merged sequence. Only barsToAdd is then subscribed to; sources bound in earlier
        /// calls keep their subscriptions. At least one cluster must have bars, because the first
        /// source is read without a count check.
        /// </summary>
        public virtual void OnNewBars(BarCollection barsToAdd)
        {
            try
            {
                AnalysisClustersController.BeginWrite();

                this.Clear();
                BarCollections.Clear();
                for (int i = 0; i < AnalysisClustersController.Count; i++)
                {
                    // Clusters without bars are skipped, so a position in BarCollections need not
                    // match the cluster index. Bars carry the BarCollections position, not the
                    // cluster index.
                    if (AnalysisClustersController[i].Bars != null)
                        BarCollections.Add(AnalysisClustersController[i].Bars.UnderlyingBarCollection);
                }
                // The first source's instrument becomes the compound instrument, which
                // add_virtual_bars_at_right later passes to each virtual bar's CreateTimes.
                Instrument = BarCollections[0].Instrument;

                // Определяем таймфрейм составного бар-коллекшена
                BarType newBarSeriesType = BarType.Monthly;
                // The smallest BarType value among the sources wins, starting from Monthly. If any
                // source is Intraday or finer, _bar_type ends at or below Intraday, which selects
                // the one-minute default width in BuildCompoundBarCollection.
                for (int i = 0; i < BarCollections.Count; i++)
                    if (BarCollections[i].BarType < newBarSeriesType)
                        newBarSeriesType = BarCollections[i].BarType;
                _bar_type = newBarSeriesType;

                BuildCompoundBarCollection();
                // Subscribing after the rebuild means later Inserted and LastBarChanged events
                // from this source patch the sequence that has just been built.
                bind_to_bar_collection_events(barsToAdd);
            }
            finally
            {
                AnalysisClustersController.EndWrite();
            }
        }
        /// <summary>
        /// Unsubscribes first, so the removed source no longer triggers incremental updates, then
        /// rebuilds from the controller's current clusters. When no source remains, or while
        /// suspended, Instrument and _bar_type keep their previous values.
        /// </summary>
        public virtual void RemoveBars(BarCollection barsToRemove)
        { 
            try
            {
                AnalysisClustersController.BeginWrite();

                // Убираем биндинг на удаляемый бар-коллекшен
                if (barsToRemove != null)
                    unbind_from_bar_collection_events(barsToRemove);

                this.Clear();
                BarCollections.Clear();
                for (int i = 0; i < AnalysisClustersController.Count; i++)
                {
                    if (AnalysisClustersController[i].Bars != null)
                        BarCollections.Add(AnalysisClustersController[i].Bars.UnderlyingBarCollection);
                }
                if (BarCollections.Count > 0 && !_suspended)
                {
                    Instrument = BarCollections[0].Instrument;

                    // Определяем таймфрейм составного бар-коллекшена
                    BarType newBarSeriesType = BarType.Monthly;
                    for (int i = 0; i < BarCollections.Count; i++)
                        if (BarCollections[i].BarType < newBarSeriesType)
                            newBarSeriesType = BarCollections[i].BarType;
                    _bar_type = newBarSeriesType;
                }

                // With no sources the merge yields nothing, so the collection stays empty after
                // the Clear above. While suspended the rebuild is skipped and the collection is
                // also left empty.
                BuildCompoundBarCollection();
            }
            finally
            {
                AnalysisClustersController.EndWrite();
            }
        }

        #region BarCollections
        /// <summary>
        /// Sources in the order they were read from the controller. Their positions are what
        /// BarAndCollectionPair.BarCollectionIndex and each bar's BarCollectionIndex refer to.
        /// </summary>
        private List<BarCollection> BarCollections = new List<BarCollection>();
        #endregion

        /// <summary>
        /// Resolves each pair from LeftToRightEx to its bar, in the same merge order.
        /// </summary>
        private IEnumerable<Bar> LeftToRight
        {
            get
            {
                foreach (var bar_collection_pair in LeftToRightEx)
                    yield return BarCollections[bar_collection_pair.BarCollectionIndex][bar_collection_pair.BarIndex];
            }
        }
        /// <summary>
        /// Locates one bar: its source's position in BarCollections and its index inside that
        /// source.
        /// </summary>
        public struct BarAndCollectionPair
        {
            public int BarCollectionIndex;
            public int BarIndex;
            public BarAndCollectionPair(int barCollectionIndex, int barIndex)
            {
                BarCollectionIndex = barCollectionIndex;
                BarIndex = barIndex;
            }
        }
        /// <summary>
        /// A k-way merge over all sources by bar end time that yields positions, not bars. Each
        /// pass finds the source whose current bar ends first, plus the runner-up end time among
        /// the other current bars. It then yields a run of consecutive bars from that source until
        /// the runner-up time is reached. An empty source is dropped without yielding. The
        /// enumeration ends when every source is exhausted.
        /// </summary>
        public virtual IEnumerable<BarAndCollectionPair> LeftToRightEx
        {
            get
            {
                // Working copies: exhausted sources are removed from these three parallel lists.
                // bar_collection_original_indices maps a working slot back to its BarCollections
                // position, so yielded pairs stay valid after removals.
                List<int> current_indices = new List<int>();
                List<BarCollection> bar_collections = new List<BarCollection>();
                List<int> bar_collection_original_indices = new List<int>();

                bar_collections.AddRange(BarCollections);
                for (int i = 0; i < bar_collections.Count; i++)
                {
                    current_indices.Add(0);
                    bar_collection_original_indices.Add(i);
                }

                // Для исключения двойного входа некоторых баров в опрос
                // См. код ниже, обработку переменной i
                int last_bar_collection_i = -1;

                long largest_bar_start_time = long.MaxValue;
                long smallest_bar_end_time = long.MaxValue;
                long smallest_bar_end_time_bar_start_time = long.MaxValue;

                while (true)
                {
                    largest_bar_start_time = long.MaxValue;
                    smallest_bar_end_time = long.MaxValue;
                    smallest_bar_end_time_bar_start_time = long.MaxValue;
                    int next_bar_collection_i = -1;

                    int count = bar_collections.Count;
                    int i;
                    // Each scan starts just after the source chosen last and wraps around. The
                    // strict tests below keep the first candidate seen on a full tie, so fully
                    // tied sources take turns instead of the lowest index always winning.
                    if (last_bar_collection_i < 0)
                        i = 0;
                    else
                        i = last_bar_collection_i + 1;
                    // count limits the scan to one visit per working collection.
                    while (count > 0)
                    {
                        if (i >= bar_collections.Count)
                            i = 0;

                        BarCollection b = bar_collections[i];
                        int current_index = current_indices[i];

                        // Если начат выбор очередного бара, но один из опрашиваемых
                        // баров-коллекшенов оказался пустым - входим в основной цикл
                        // и выходим через break
                        if (b.Count == 0)
                        {
                            // Choosing an empty source makes the emit loop below yield nothing.
                            // Its index 0 then equals its Count of 0, so it is removed from the
                            // working lists on the same pass.
                            next_bar_collection_i = i;
                            break;
                        }

                        if (current_index < b.Count)
                        {
                            DateTime endTime = b[current_index].UniversalChartEndTime;
                            long end_time = endTime.Ticks;
                            DateTime startTime = b[current_index].UniversalChartStartTime;
                            long start_time = startTime.Ticks;

                            // On equal end times the bar with the later start, the shorter one, is
                            // taken first. For example, bars ending at 30 that start at 20 and at
                            // 15 are yielded in that order.
                            if (end_time < smallest_bar_end_time ||
                                (end_time == smallest_bar_end_time &&
                                    start_time > smallest_bar_end_time_bar_start_time))
                            {
                                // largest_bar_start_time ends the scan holding the runner-up end
                                // time. It may equal the smallest end time when two sources tie.
                                largest_bar_start_time = smallest_bar_end_time;
                                next_bar_collection_i = i;
                                smallest_bar_end_time = end_time;
                                smallest_bar_end_time_bar_start_time = start_time;
                            }
                            else if (end_time < largest_bar_start_time)
                                largest_bar_start_time = end_time;
                        }
                        i++;
                        count--;
                    }

                    if (bar_collections.Count == 0)
                        break;

                    // Если выход из предыдущего цикла произошел из — за того, что
                    // не всех опрашиваемых бар-коллекшенах есть бары то next_bar_collection_i = -1.
                    // В этом случае, соответстственно, переходим на следующую итерацию внешнего цикла,
                    // чтобы проверить все опрашиваемые бар-коллекшены на пустоту
                    if (next_bar_collection_i == -1)
                        continue;

                    BarCollection next_bar_collection = bar_collections[next_bar_collection_i];

                    // Example: A ends at 10, 20, 30 and B ends at 15, 30. Pass 1: A is chosen with
                    // runner-up 15, yields A10 and stops at A20. Pass 2: B15, stops at B30. Pass
                    // 3: A20 with runner-up 30, stops before A30. Pass 4: both current bars end at
                    // 30; A30 starts later, so A30 is yielded and A is dropped. Last, B30 is
                    // yielded.
                    for (int bar_i = current_indices[next_bar_collection_i]; bar_i < next_bar_collection.Count; bar_i++)
                    {
                        long next_bar_collection_current_bar_end_time = next_bar_collection[bar_i].UniversalChartEndTime.Ticks;

                        // With a single remaining source every remaining bar is yielded in one
                        // run.
                        if (bar_collections.Count != 1)
                        {
                            // Stops before a bar that reaches the runner-up time, unless it ends
                            // exactly at the chosen minimum. Tied bars from the same source are
                            // therefore yielded together.
                            if (next_bar_collection_current_bar_end_time >= largest_bar_start_time &&
                                next_bar_collection_current_bar_end_time != smallest_bar_end_time)
                                break;
                        }

                        last_bar_collection_i = next_bar_collection_i;
                        // The caller receives the pair before current_indices advances; the index
                        // is updated when the iterator resumes.
                        yield return new BarAndCollectionPair(bar_collection_original_indices[next_bar_collection_i], bar_i);

                        current_indices[next_bar_collection_i] = bar_i + 1;

                        // A bar ending exactly at the runner-up time is yielded and then the run
                        // stops, so the other source's bar with that end time gets its turn next.
                        if (next_bar_collection_current_bar_end_time == largest_bar_start_time &&
                            bar_collections.Count != 1)
                            break;
                    }
                    // The source is exhausted, so its slot is removed from all three lists
                    // together to keep them aligned.
                    if (current_indices[next_bar_collection_i] == next_bar_collection.Count)
                    {
                        bar_collections.RemoveAt(next_bar_collection_i);
                        current_indices.RemoveAt(next_bar_collection_i);
                        bar_collection_original_indices.RemoveAt(next_bar_collection_i);
                    }
                }
            }
        }

        /// <summary>
        /// Set only by BuildCompoundBarCollection. When true,
        /// CalculateMissingMillisecondsForNextBar measures gaps in chart X units instead of real
        /// time.
        /// </summary>
        private bool _force_bars_to_be_default_width = false;
        private long _default_bar_width = 0;

        public virtual bool BarsAreForcedToBeOfDefaultWidth { get { return _force_bars_to_be_default_width; } }
        public virtual long DefaultBarWidth { get { return _default_bar_width; } }

        // Метод частично дублирует логику значения многих публичных свойств этого класса (MissingMilliseconds,
        // X/MinX/MaxX etc)
        private void BuildCompoundBarCollection()
        {
            // The whole rebuild, including virtual bars and extremums, is skipped while suspended.
            if (!_suspended)
            {
                _force_bars_to_be_default_width = false;
                if (BarCollections.Count > 0)
                {
                    BarType minBarType = BarCollections[0].BarType;
                    bool barTypesAreSame = true;
                    BarType barType = BarCollections[0].BarType;
                    // The loop stops at the first source whose BarType differs from the first
                    // source's type.
                    for (int i = 1; i < BarCollections.Count; i++)
                    {
                        if (barType < minBarType)
                            minBarType = barType;
                        if (BarCollections[i].BarType != barType)
                        {
                            barTypesAreSame = false;
                            break;
                        }
                    }

                    // Mixed timeframes, or anything finer than intraday bars, switch to fixed-width
                    // mode. Gaps are then measured between chart X positions, not in real time.
                    if (!barTypesAreSame || minBarType < BarType.Intraday)
                        _force_bars_to_be_default_width = true;
                }

                // The width also enters the forced-mode gap formula in
                // CalculateMissingMillisecondsForNextBar, where it is subtracted once per change
                // of end time.
                if (!_force_bars_to_be_default_width)
                {
                    // The default width is one minute (60000 ms) up to intraday bars and one day
                    // (86400000 ms) above that. In forced mode a width of 1 ms is used, so bars
                    // sit one unit apart on X.
                    if (_bar_type <= BarType.Intraday)
                        _default_bar_width = 60000;
                    else
                        _default_bar_width = 86400000;
                }
                else
                    _default_bar_width = 1;

                // MissingMilliseconds restarts at 0, so the first bar's X is simply its end time
                // in milliseconds, rounded up.
                Clear();
                int real_bars = 0;
                MissingMilliseconds = 0;
                foreach (BarAndCollectionPair pair in LeftToRightEx)
                {
                    int bar_collection_index = pair.BarCollectionIndex;
                    int bar_index = pair.BarIndex;
                    BarCollection b = BarCollections[bar_collection_index];
                    Bar bar = b[bar_index];
                    IBarModifier bar_m = bar;
                    bar_m.BarCollectionIndex = bar_collection_index;
                    // Example, in unforced mode: one bar ends at 10:01, and the next starts at
                    // 10:05 and ends at 10:06. The 4-minute gap adds 240000 ms to
                    // MissingMilliseconds, so the second X lands 60000 ms after the first, as if
                    // the bars were adjacent.
                    if (Count >= 1)
                    {
                        // Passes the X of the previous bar in the same source, or MinValue for a
                        // source's first bar. Since the merge keeps each source's order, that bar
                        // was already placed during this pass. The value drives the zero-length
                        // correction.
                        MissingMilliseconds += CalculateMissingMillisecondsForNextBar(bar, 
                            bar_index > 0 ? BarCollections[bar_collection_index][bar_index - 1].X : double.MinValue);
                    }
                    // BarNumber is read before Add and written back after it, so whatever Add
                    // does, the bar keeps its number from its source.
                    int initial_bar_number = bar_m.BarNumber;
                    this.Add(bar);
                    // Вполне очевидно, что CompoundBarCollection не должен менять нумерацию портируемых баров,
                    // т.к. никакая обсчитывающая класс не должна использовать бары из разных бар-коллекшенов в своих расчетах
                    bar_m.BarNumber = initial_bar_number;
                    // X is the end time in milliseconds minus all gaps collected so far, rounded
                    // up. Bars that end at the same instant after the same gaps therefore share
                    // one X.
                    bar.X = Math.Ceiling((double)bar.UniversalChartEndTime.Ticks / TimeSpan.TicksPerMillisecond - MissingMilliseconds);
                    bar.MissingMilliseconds = MissingMilliseconds;
                    int count = Count;
                    // Counts distinct consecutive X positions. X values 5, 5, 6 give two real
                    // bars.
                    if (count < 2 || this[count - 1].X != this[count - 2].X)
                        real_bars++;
                }
                _real_bars_count = real_bars;
                // Virtual bars are appended before the extremums are updated, so MaxX includes
                // them.
                add_virtual_bars_at_right();
                UpdateXExtremums();
            }
        }

        /// <summary>
        /// A true flag compares against the bar's own current X; false disables the zero-length
        /// check.
        /// </summary>
        private double CalculateMissingMillisecondsForNextBar(Bar bar, bool checkForZeroLengthCorrection)
        {
            return CalculateMissingMillisecondsForNextBar(bar,
                checkForZeroLengthCorrection ? bar.X : double.MinValue);
        }
        /// <summary>
        /// Returns the milliseconds to add to MissingMilliseconds before bar is placed after
        /// this[Count - 1]. The collection must hold at least one bar, and callers check for that.
        /// </summary>
        private double CalculateMissingMillisecondsForNextBar(Bar bar, double previousBarOnTheSameChartX)
        {
            double missing_milliseconds = 0;
            Bar previousBar = this[this.Count - 1];
            if (!_force_bars_to_be_default_width)
            {
                DateTime barStartTime = bar.UniversalChartStartTime;
                // Only a positive gap counts. A bar that starts before the previous one ends adds
                // nothing.
                long barTimeGap = barStartTime.Ticks - previousBar.UniversalChartEndTime.Ticks;
                if (barTimeGap > 0)
                    missing_milliseconds += barTimeGap / (double)TimeSpan.TicksPerMillisecond;
            }
            else
            {
                // Forced mode, with whole-millisecond times: missing becomes end - previousX -
                // MissingMilliseconds - 1. The new X is therefore previousX + 1 when end times
                // differ, and previousX when they match (no width subtracted).
                double barCurrentChartEndX = Math.Ceiling((double)bar.UniversalChartEndTime.Ticks / TimeSpan.TicksPerMillisecond);
                double previousBarX = previousBar.X;
                missing_milliseconds = barCurrentChartEndX - previousBarX - MissingMilliseconds;
                if (previousBar.EndTime != bar.EndTime)
                    missing_milliseconds -= _default_bar_width;
            }

            // Если текущий бар совпадает по X с предыдущим баром в этой же бар-коллекшене,
            // то нужно для корректной работы здопнительно убавить столько миллисекунд для совмещения баров
            double barCurrentChartXFinal = Math.Ceiling((double)bar.UniversalChartEndTime.Ticks / TimeSpan.TicksPerMillisecond - (MissingMilliseconds + missing_milliseconds));
            // If the bar would land on the X of the previous bar of its own source, one more
            // millisecond is removed from the gap. That moves its X one unit right and sets the
            // flag. Otherwise the flag is cleared, so a re-placed bar drops any earlier
            // correction.
            bool zeroLengthCorrection = previousBarOnTheSameChartX == barCurrentChartXFinal;
            if (zeroLengthCorrection)
            {
                missing_milliseconds -= 1;
                ((IBarModifier)bar).ZeroLengthCorrection = true;
            }
            else
                ((IBarModifier)bar).ZeroLengthCorrection = false;
            return missing_milliseconds;
        }

        private int _real_bars_count;

        /// <summary>
        /// Copies the shared MissingMilliseconds and the first and last X of the merged sequence to
        /// every source, so each source can map its own bars onto the common axis. An empty
        /// collection leaves the sources unchanged.
        /// </summary>
        public virtual void UpdateXExtremums()
        {
            try
            {
                AnalysisClustersController.BeginWrite();
                if (this.Count > 0)
                {
                    double minX = this[0].X;
                    double maxX = this[this.Count - 1].X;
                    for (int i = 0; i < BarCollections.Count; i++)
                    {
                        BarCollection b = BarCollections[i];
                        b.MissingMilliseconds = MissingMilliseconds;
                        b.MaxX = maxX;
                        b.MinX = minX;
                    }
                }
            }
            finally
            {
                AnalysisClustersController.EndWrite();
            }
        }
        /// <summary>
        /// Number of distinct X positions, with each virtual bar counted once.
        /// </summary>
        public virtual int RealBarsCount { get { return _real_bars_count; } }
        public virtual int BarCollectionsCount { get { return BarCollections.Count; } }

        #region Update
        /// <summary>
        /// The merged collection is not fed by quotes, trades or its own last-bar updates. Changes
        /// arrive only through the source event handlers below, so these paths throw.
        /// </summary>
        protected override void OnNewQuoteEvent(talmeZa.Data.Quote quote)
        {
            throw new NotSupportedException();
        }
        protected override void OnNewTradeEvent(talmeZa.Data.Trade trade)
        {
            throw new NotSupportedException();
        }
        protected override void OnLastBarChanged(Bar updatedBar)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads without the write bracket; barIndex must be a valid index into the merged
        /// sequence.
        /// </summary>
        public DateTime GetBarUniversalEndTime(int barIndex)
        {
            return this[barIndex].UniversalChartEndTime;
        }
        /// <summary>
        /// Among bars with the same universal end time, returns the index of the last one. Returns
        /// -1 on an empty collection; a negative result from FindBarByEndTime is passed through
        /// unchanged.
        /// </summary>
        public virtual int FindBarIndexByUniversalEndTime(DateTime barUniversalEndTime)
        {
            int result;
            try
            {
                AnalysisClustersController.BeginWrite();

                result = -1;
                if (this.Count > 0)
                {
                    result = FindBarByEndTime(barUniversalEndTime, true);
                    if (result >= 0)
                        while (result + 1 < this.Count && this[result + 1].UniversalChartEndTime.Ticks == this[result].UniversalChartEndTime.Ticks)
                            result++;
                }
            }
            finally
            {
                AnalysisClustersController.EndWrite();
            }

            return result;
        }
        /// <summary>
        /// Turns a merged index into a real-bar index by counting X changes up to it. With X values
        /// 5, 5, 6, index 1 gives 0 and index 2 gives 1. A negative index gives -1. Each call walks
        /// from the start.
        /// </summary>
        public virtual int FindRealBarIndex(int barIndex)
        {
            try
            {
                AnalysisClustersController.BeginWrite();
                int realBarIndex = -1;
                if(barIndex >= 0)
                    for (int bi = 0; bi <= barIndex; bi++)
                        if (bi < 1 || this[bi].X != this[bi - 1].X)
                            realBarIndex++;
                return realBarIndex;
            }
            finally
            {
                AnalysisClustersController.EndWrite();
            }
        }
        #endregion

        #region BarCollections_Inserted/LastBarChanged
        private void bind_to_bar_collection_events(BarCollection bars)
        {
            bars.Inserted += new melretix.Collections.CollectionModidicationEventHandler(SomeBarCollection_Inserted);
            bars.LastBarChanged += new EventHandler(SomeBarCollection_LastBarChanged);
        }

        private void unbind_from_bar_collection_events(BarCollection bars)
        {
            bars.Inserted -= SomeBarCollection_Inserted;
            bars.LastBarChanged -= SomeBarCollection_LastBarChanged;
        }

        /// <summary>
        /// Returns true when fewer than two bars exist, without reading either index. Otherwise
        /// bars count as different only when their X differs.
        /// </summary>
        private bool DoBarsHaveDifferentTimes(int bar1Index, int bar2Index)
        {
            return Count < 2 || 
                DoBarsHaveDifferentTimes(this[bar1Index], this[bar2Index]);
        }
        private bool DoBarsHaveDifferentTimes(Bar bar1, Bar bar2)
        {
            if (bar1 == null || bar2 == null || bar1.X != bar2.X)
                return true;
            return false;
        }

        /// <summary>
        /// Predicates for Unwind: the last bar is moved out while the predicate returns true.
        /// </summary>
        private Func<Bar, bool> LastBarChanged_UnwindRunContition;
        private Func<Bar, bool> InsertBar_UnwindRunContition;
        private void create_unwind_run_conditions()
        {
            // Unwinds until the changed bar is the last one in the merged sequence.
            LastBarChanged_UnwindRunContition = delegate(Bar changed_bar)
            {
                Bar last_bar = this[Count - 1];
                return changed_bar != last_bar;
            };

            // Unwinds while the added bar belongs before the last bar: it ends earlier, or it ends
            // at the same time, both are TimeIntervalBar and it starts later. This matches the tie
            // rule in LeftToRightEx.
            InsertBar_UnwindRunContition = delegate(Bar added_bar)
            {
                Bar last_bar = this[Count - 1];
                long added_bar_end = added_bar.UniversalChartEndTime.Ticks;
                long added_bar_start = added_bar.UniversalChartStartTime.Ticks;
                long last_bar_end = last_bar.UniversalChartEndTime.Ticks;
                long last_bar_start = last_bar.UniversalChartStartTime.Ticks;
                return added_bar_end < last_bar_end ||
                    (added_bar_end == last_bar_end && added_bar is TimeIntervalBar && last_bar is TimeIntervalBar && added_bar_start > last_bar_start);
            };
        }

        /// <summary>
        /// The last bar of a source changed. Bars after it are unwound, the changed bar is taken
        /// out and placed again by end time, and everything is wound back so gaps and X are
        /// recomputed.
        /// </summary>
        private void SomeBarCollection_LastBarChanged(object sender, EventArgs e)
        {
            try
            {
                AnalysisClustersController.BeginWrite();
                // Tested before virtual bars are removed, so "at the end" means at the last bar
                // including virtual ones.
                bool current_bar_was_the_last = CurrentCompoundRightBar == Count - 1;

                int real_bars_count = _real_bars_count;

                // Receives the unwound bars, newest first; Wind replays them from the back to
                // restore time order.
                BarCollection temporary_bar_collection = BarFactory.CreateUnrestrictedBarCollection((BarCollection)this, false);
                BarCollection current_bar_collection = (BarCollection)sender;
                Bar updated_bar = current_bar_collection[current_bar_collection.Count - 1];
                int current_bar_collection_index = BarCollections.IndexOf((BarCollection)sender);
                int current_bar_index = current_bar_collection.Count - 1;

                // Virtual bars are removed first, so they are not unwound and replayed as ordinary
                // bars.
                remove_virtual_bars_at_right();
                real_bars_count = _real_bars_count;
                bool current_compound_right_bar_was_unwinded;
                Unwind(LastBarChanged_UnwindRunContition, updated_bar, temporary_bar_collection, ref real_bars_count, out current_compound_right_bar_was_unwinded);
                // After Unwind the changed bar is last. Removing it reduces the real count only if
                // its X differed from its predecessor's.
                if (DoBarsHaveDifferentTimes(Count - 1, Count - 2))
                    real_bars_count--;
                RemoveAt(Count - 1);

                // Restores the gap total of the last kept bar, or 0 when none is left, so the
                // replay continues the sum from there.
                MissingMilliseconds = Count > 0 ? this[Count - 1].MissingMilliseconds : 0;

                // Теперь вставляем в нужное место внесенные из бар-коллекшена бары
                // с попутным пересчетом их координат по X на составном бар-коллекшене.
                DateTime updated_bar_end_time = updated_bar.EndTime;
                int insert_at;
                // The temporary collection is ordered by descending EndTime. The changed bar goes
                // before the first bar that ends earlier, so after the reverse replay it follows
                // those bars and precedes bars ending at the same time or later.
                for (insert_at = 0; insert_at < temporary_bar_collection.Count; insert_at++)
                    if (updated_bar_end_time > temporary_bar_collection[insert_at].EndTime)
                        break;
                if (insert_at >= temporary_bar_collection.Count)
                    temporary_bar_collection.AddBarPreservingInitialBarNumber(updated_bar);
                else
                    temporary_bar_collection.InsertBarPreservingInitialBarNumber(insert_at, updated_bar);

                Wind(temporary_bar_collection, ref real_bars_count, current_bar_collection_index, current_bar_index);

                _real_bars_count = real_bars_count;

                add_virtual_bars_at_right();

                UpdateXExtremums();

                // Если до начала сдвига мы находились в конце - позиция сдвигается автоматом,
                // иначе позиция ограничивается последним баром
                if (current_bar_was_the_last)
                    CurrentCompoundRightBar = Count - 1;
                else
                    if (CurrentCompoundRightBar > Count - 1)
                        CurrentCompoundRightBar = Count - 1;
                // Passes 0 here; the insert handler may pass 1.
                AnalysisClustersController.UpdateScrollRange(false, 0);
            }
            finally
            {
                AnalysisClustersController.EndWrite();
            }
        }
        /// <summary>
        /// A bar was inserted into a source. Later-ending bars are unwound, the new bar is placed
        /// ahead of them, and all are wound back with fresh X values.
        /// </summary>
        private void SomeBarCollection_Inserted(object sender, melretix.Collections.CollectionModidicationEventArgs ea)
        {
            try
            {
                AnalysisClustersController.BeginWrite();

                bool current_bar_was_the_last = CurrentCompoundRightBar == Count - 1;

                remove_virtual_bars_at_right();

                int real_bars_count = _real_bars_count;

                BarCollection temporary_bar_collection = BarFactory.CreateUnrestrictedBarCollection((BarCollection)this, false);
                Bar added_bar = (Bar)ea.Value;
                int bar_collection_index = BarCollections.IndexOf((BarCollection)sender);
                int bar_index = ea.Index;
                ((IBarModifier)added_bar).BarCollectionIndex = bar_collection_index;

                bool current_compound_right_bar_was_unwinded;
                Unwind(InsertBar_UnwindRunContition, added_bar, 
                    temporary_bar_collection, ref real_bars_count, out current_compound_right_bar_was_unwinded);

                MissingMilliseconds = Count > 0 ? this[Count - 1].MissingMilliseconds : 0;

                // Теперь вставляем в нужное место внесенные из бар-коллекшена бары
                // с попутным пересчетом их координат по X на составном бар-коллекшене.
                temporary_bar_collection.AddBarPreservingInitialBarNumber(added_bar);

                // Evaluated before Wind, while the merged sequence still ends at the bar just
                // before the insertion point.
                bool need_to_scroll_1_bar_right =
                    (current_compound_right_bar_was_unwinded || current_bar_was_the_last) &&
                    NeedToScroll1BarRight(temporary_bar_collection, added_bar);
                
                Wind(temporary_bar_collection, ref real_bars_count, bar_collection_index, bar_index);

                _real_bars_count = real_bars_count;

                add_virtual_bars_at_right();

                UpdateXExtremums();

                // Если до начала сдвига мы находились в конце - позиция сдвигается автоматом,
                // иначе - сдвиг позиции зависит от того, была ли при сдвиге биндинга актиная
                // позиция начала в пределах вновь вставленных элементов или нет
                if (current_bar_was_the_last)
                    CurrentCompoundRightBar = Count - 1;
                else if (current_compound_right_bar_was_unwinded)
                    // Активный бар подвинется на 1 бар в сторону правой границы
                    CurrentCompoundRightBar = CurrentCompoundRightBar + 1;
               AnalysisClustersController.UpdateScrollRange(false, need_to_scroll_1_bar_right ? 1 : 0);
            }
            finally
            {
                AnalysisClustersController.EndWrite();
            }
        }

        // Определяет, потребуется ли при вставке нового бара сдвиг позиции графика на 1 бар вправо
        private bool NeedToScroll1BarRight(BarCollection temporary_bar_collection, Bar added_bar)
        {
            bool result = false;
            if (Count == 0 ||
                (DoBarsHaveDifferentTimes(this[Count - 1], added_bar) &&
                (temporary_bar_collection.Count == 1 ||
                DoBarsHaveDifferentTimes(added_bar, temporary_bar_collection[temporary_bar_collection.Count - 2]))))
                result = true;
            return result;
        }
        #endregion

        #region CurrentCompoundRightBar
        /// <summary>
        /// -1 until set. The event handlers keep it pinned to the last bar or shift it when bars
        /// are inserted before it.
        /// </summary>
        private int _current_compound_right_bar = -1;

        public virtual int CurrentCompoundRightBar
        {
            get { return _current_compound_right_bar; }
            set { _current_compound_right_bar = value; }
        }
        #endregion

        /// <summary>
        /// Blocks BuildCompoundBarCollection and the Instrument and _bar_type update in RemoveBars.
        /// The event handlers do not check it.
        /// </summary>
        private bool _suspended;

        /// <summary>
        /// Only the source list is cleared. Bars already in the merged sequence and existing event
        /// subscriptions remain.
        /// </summary>
        public virtual void ClearBarCollections()
        {
            try
            {
                AnalysisClustersController.BeginWrite();
                BarCollections.Clear();
            }
            finally
            {
                AnalysisClustersController.EndWrite();
            }
        }

        public virtual void Suspend()
        {
            try
            {
                AnalysisClustersController.BeginWrite();
                _suspended = true;
            }
            finally
            {
                AnalysisClustersController.EndWrite();
            }
        }
        public virtual void Resume()
        {
            try
            {
                AnalysisClustersController.BeginWrite();
                _suspended = false;
            }
            finally
            {
                AnalysisClustersController.EndWrite();
            }
        }

        public virtual double GetMissingMilliseconds()
        {
            try
            {
                AnalysisClustersController.BeginWrite();
                return MissingMilliseconds;
            }
            finally
            {
                AnalysisClustersController.EndWrite();
            }
        }
        public virtual double GetRealMissingMilliseconds()
        {
            try
            {
                AnalysisClustersController.BeginWrite();
                // ZeroTimeCompensationMissingMilliseconds is subtracted from the shared gap total.
                return MissingMilliseconds - ZeroTimeCompensationMissingMilliseconds;
            }
            finally
            {
                AnalysisClustersController.EndWrite();
            }
        }


        /// <summary>
        /// Moves bars from the end of the merged sequence into temporary_bar_collection while
        /// stopRun(barForCondition) holds, keeping real_bars_count in step. It reports whether any
        /// removed bar was at or before CurrentCompoundRightBar.
        /// </summary>
        private void Unwind(Func<Bar, bool> stopRun, Bar barForCondition, BarCollection temporary_bar_collection, ref int real_bars_count, out bool current_compound_right_bar_was_unwinded)
        {
            bool continue_unwind = true;
            current_compound_right_bar_was_unwinded = false;
            while (Count > 0 && continue_unwind != false)
            {
                continue_unwind = false;

                if (stopRun(barForCondition))
                {
                    Bar last_bar = this[Count - 1];

                    if (Count - 1 <= CurrentCompoundRightBar)
                        current_compound_right_bar_was_unwinded = true;

                    Bar removed_bar = last_bar;
                    temporary_bar_collection.AddBarPreservingInitialBarNumber(removed_bar);

                    // Checked before RemoveAt, while the last two indexes still refer to the bar
                    // being removed and its predecessor.
                    if (DoBarsHaveDifferentTimes(Count - 1, Count - 2))
                        real_bars_count--;

                    RemoveAt(Count - 1);
                    continue_unwind = true;
                }
            }
        }
        /// <summary>
        /// Re-adds the bars from temporary_bar_collection in reverse of its order, with the same
        /// gap, X and BarNumber steps as the full rebuild, and raises real_bars_count for each new
        /// X.
        /// </summary>
        private void Wind(BarCollection temporary_bar_collection, ref int real_bars_count, int current_bar_collection_index, int current_bar_index)
        {
            for (int i = temporary_bar_collection.Count - 1; i >= 0; i--)
            {
                Bar bar = temporary_bar_collection[i];
                if (Count >= 1)
                {
                    // The zero-length check uses the predecessor of the changed or inserted bar in
                    // its source, the same X for every replayed bar.
                    MissingMilliseconds += CalculateMissingMillisecondsForNextBar(bar,
                        current_bar_index > 0 ? BarCollections[current_bar_collection_index][current_bar_index - 1].X : double.MinValue);
                }
                int initial_bar_number = ((IBarModifier)bar).BarNumber;
                this.Add(bar);
                ((IBarModifier)bar).BarNumber = initial_bar_number;
                bar.X = Math.Ceiling((double)bar.UniversalChartEndTime.Ticks / TimeSpan.TicksPerMillisecond - MissingMilliseconds);
                bar.MissingMilliseconds = MissingMilliseconds;
                int count = Count;
                if (DoBarsHaveDifferentTimes(count - 1, count - 2))
                    real_bars_count++;
            }
        }

        #region MissingMilliseconds far initial calculation
        private double ZeroTimeCompensationMissingMilliseconds = 0;
        #endregion

        #region Virtual bars at right
        /// <summary>
        /// A placeholder bar with a fixed Intraday type whose chart times are its start and start
        /// plus interval.
        /// </summary>
        private class VirtualBar : TimeIntervalBar
        {
            private TimeSpan _time_interval;

            private DateTime _UniversalChartStartTime;
            private DateTime _UniversalChartEndTime;

            public VirtualBar(Instrument instrument, DateTime universalStartTime, TimeSpan timeInterval, double price, int barNumber)
                : base(instrument, universalStartTime, price, price, price, price, 0, 0, timeInterval, barNumber)
            {
                _time_interval = timeInterval;

                _UniversalChartStartTime = universalStartTime;
                _UniversalChartEndTime = universalStartTime + timeInterval;
            }

            public override BarType BarType { get { return BarType.Intraday; } }
            public override TimeSpan TimeInterval 
            {
                get  { return _time_interval; }
            }
            internal override DateTime UniversalChartStartTime
            {
                get { return _UniversalChartStartTime; }
            }
            internal override DateTime UniversalChartEndTime
            {
                get { return _UniversalChartEndTime; }
            }
            /// <summary>
            /// Derives local start time from the universal start via the instrument's time zone,
            /// converts it back to universal, and sets both end times by adding the interval before
            /// calling UpdateTimes.
            /// </summary>
            protected override void CreateTimes(Instrument instrument)
            {
                start_time = instrument.TimeZone.ToLocalTime(universal_start_time);
                universal_start_time = instrument.TimeZone.ToUniversalTime(start_time);
                end_time = start_time + _time_interval;
                universal_end_time = universal_start_time + _time_interval;
                UpdateTimes(instrument);
            }
        }

        private int _VirtualBarsAtRight;
        /// <summary>
        /// Any change triggers a full rebuild, which appends this many virtual bars after the real
        /// ones.
        /// </summary>
        public int VirtualBarsAtRight
        {
            get { return _VirtualBarsAtRight; }
            set
            {
                if (value != _VirtualBarsAtRight)
                {
                    _VirtualBarsAtRight = value;
                    BuildCompoundBarCollection();
                }
            }
        }
        private void add_virtual_bars_at_right()
        {
            if (VirtualBarsAtRight > 0)
            {
                int real_bars = _real_bars_count;
                if (Count > 0)
                {
                    TimeSpan interval = TimeSpan.Zero;
                    Instrument instrument = null;
                    int i;
                    // Uses the shortest interval among the last bars of non-empty sources, and the
                    // instrument of the source that has it.
                    for (i = 0; i < BarCollections.Count; i++)
                    {
                        if (BarCollections[i].Count > 0)
                        {
                            BarCollection b = BarCollections[i];
                            if (interval == TimeSpan.Zero || b[b.Count - 1].TimeInterval < interval)
                            {
                                interval = b[b.Count - 1].TimeInterval;
                                instrument = b.Instrument;
                            }
                        }
                    }
                    // A 1-tick fallback keeps the interval non-zero, so consecutive virtual bars
                    // still have increasing times.
                    if (interval == TimeSpan.Zero)
                        interval = TimeSpan.FromTicks(1);
                    
                    Bar last_bar = this[Count - 1];
                    DateTime universalStartTime = last_bar.UniversalChartEndTime;
                    for (i = 0; i < VirtualBarsAtRight; i++)
                    {
                        // Each virtual bar starts where the previous one ends, takes the last real
                        // bar's Close, and is numbered by its position in the merged sequence.
                        Bar virtual_bar = new VirtualBar(instrument, universalStartTime, 
                            interval, last_bar.Close, Count);
                        
                        ((IBarModifier)virtual_bar).CreateTimes(Instrument);

                        // Gaps are computed with the same function as real bars; the last real
                        // bar's X is the zero-length reference for every virtual bar.
                        MissingMilliseconds += CalculateMissingMillisecondsForNextBar(virtual_bar, last_bar.X);

                        this.Add(virtual_bar);
                        
                        virtual_bar.X = Math.Ceiling((double)virtual_bar.UniversalChartEndTime.Ticks / TimeSpan.TicksPerMillisecond - MissingMilliseconds);
                        virtual_bar.MissingMilliseconds = MissingMilliseconds;

                        universalStartTime = virtual_bar.UniversalEndTime;

                        // Each virtual bar counts as one real bar, and
                        // remove_virtual_bars_at_right subtracts one per bar removed.
                        real_bars++;
                    }
                }
                _real_bars_count = real_bars;
            }
        }

        /// <summary>
        /// Strips trailing virtual bars and lowers the real count by one for each, undoing
        /// add_virtual_bars_at_right before incremental updates.
        /// </summary>
        private void remove_virtual_bars_at_right()
        {
            int real_bars = _real_bars_count;
            while (Count > 0 && this[Count - 1] is VirtualBar)
            {
                RemoveAt(Count - 1);
                real_bars--;
            }
            _real_bars_count = real_bars;
        }
        #endregion
    }
}
