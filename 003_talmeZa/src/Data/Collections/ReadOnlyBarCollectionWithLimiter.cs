/*
 * Wraps a bar collection as a limited view that reads its inner bar list, forwards its change
 * events and disposes it along with the view. Two virtual hooks let a subclass turn off the event
 * forwarding and the disposal. Quote, trade and last-bar input throws, so data reaches the view
 * only through the underlying collection.
 */
using System;
using System.ComponentModel;

namespace talmeZa.Data.Collections
{
    /// <summary>
    /// A read-only view of an underlying bar collection that hides its newest CurrentBarLimiter
    /// bars. The view reads the underlying list directly, passes on the underlying collection's
    /// change events and disposes it with itself, unless a subclass says otherwise.
    /// </summary>
    public class ReadOnlyBarCollectionWithLimiter : BarCollection
    {
        /// <summary>
        /// The wrapped collection; the copy constructors read it back, so a view built from a view
        /// wraps the same underlying collection.
        /// </summary>
        private BarCollection _underlying_bar_collection;

        public ReadOnlyBarCollectionWithLimiter(BarCollection underlyingBarCollection)
            : this(underlyingBarCollection, 0)
        {
        }

        public ReadOnlyBarCollectionWithLimiter(BarCollection underlyingBarCollection, int currentBarLimiter)
            : base(underlyingBarCollection.Instrument, underlyingBarCollection.BarType, underlyingBarCollection.RealTime)
        {
            _underlying_bar_collection = underlyingBarCollection;
            InnerBarsList = underlyingBarCollection.InnerBarsList;
            Limiter = currentBarLimiter;

            // This runs inside the base constructor chain before a subclass constructor body, so
            // an override must answer without its own constructor state; the strategy graph
            // component view returns false.
            if (NeedToHandleUnderlyingCollectionEvents())
            {
                underlyingBarCollection.CollectionChanged += underlying_CollectionChanged;
                underlyingBarCollection.LastBarChanged += underlying_LastBarChanged;
            }
        }

        /// <summary>
        /// Unwraps the given view to its underlying collection and keeps its limiter, so the new
        /// view does not stack on the old one.
        /// </summary>
        public ReadOnlyBarCollectionWithLimiter(ReadOnlyBarCollectionWithLimiter underlyingBarCollection)
            : this(underlyingBarCollection.UnderlyingBarCollection, underlyingBarCollection.CurrentBarLimiter)
        {
        }

        public ReadOnlyBarCollectionWithLimiter(ReadOnlyBarCollectionWithLimiter underlyingBarCollection, int currentBarLimiter)
            : this(underlyingBarCollection.UnderlyingBarCollection, currentBarLimiter)
        {
        }

        public BarCollection UnderlyingBarCollection
        {
            get { return _underlying_bar_collection; }
        }

        /// <summary>
        /// The number of the newest bars hidden from this view.
        /// </summary>
        public int CurrentBarLimiter
        {
            get { return Limiter; }
            set { Limiter = value; }
        }

        public override int RealCount
        {
            get { return _underlying_bar_collection.Count; }
        }

        /// <summary>
        /// Hides the newest Limiter bars: 100 underlying bars with a limiter of 3 give 97, while
        /// RealCount stays 100.
        /// </summary>
        public override int Count
        {
            get { return _underlying_bar_collection.Count - Limiter; }
        }

        public override int IntervalMultiplier
        {
            get { return _underlying_bar_collection.IntervalMultiplier; }
        }

        public override bool LastBarIsRealTime
        {
            get { return _underlying_bar_collection.LastBarIsRealTime; }
        }

        /// <summary>
        /// The copy is always of this base type with the default hooks, so it forwards events and
        /// disposes the shared underlying collection even when this instance is a subclass that
        /// does neither.
        /// </summary>
        public override object Clone()
        {
            return new ReadOnlyBarCollectionWithLimiter(_underlying_bar_collection, Limiter);
        }

        #region Underlying Collection Events

        protected virtual bool NeedToHandleUnderlyingCollectionEvents()
        {
            return true;
        }

        /// <summary>
        /// Re-raises the event with the view as sender, so listeners see the view.
        /// </summary>
        private void underlying_CollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            OnCollectionChanged(this, e);
        }

        private void underlying_LastBarChanged(object sender, EventArgs e)
        {
            OnLastBarChanged(this, e);
        }

        #endregion

        #region The view takes no data

        /// <summary>
        /// Feeding the view throws; quotes and trades go to the underlying collection, whose events
        /// then reach the view.
        /// </summary>
        protected override void OnNewQuoteEvent(Quote quote)
        {
            throw new NotSupportedException();
        }

        protected override void OnNewTradeEvent(Trade trade)
        {
            throw new NotSupportedException();
        }

        protected override void OnLastBarChanged(Bar updatedBar)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Dispose

        protected virtual bool NeedToDisposeUnderlyingCollection()
        {
            return true;
        }

        /// <summary>
        /// Removing handlers that were never attached does nothing in C#, so unhooking is
        /// unconditional; the disposal also ends the underlying collection for any clone that
        /// shares it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (_underlying_bar_collection != null)
            {
                _underlying_bar_collection.CollectionChanged -= underlying_CollectionChanged;
                _underlying_bar_collection.LastBarChanged -= underlying_LastBarChanged;
                if (NeedToDisposeUnderlyingCollection())
                    _underlying_bar_collection.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
