/*
 * Base context for one analysis technique. It is built from an existing AnalysisContext through
 * the cloning constructor, so it shares that context's orders, market entries and profit-loss
 * tracker, and it adds the technique and a bar price series collection over Bars. Scaling and
 * Y-range properties return fixed defaults that derived classes can override, and disposal runs
 * the base cleanup before the InternalDispose hook. MissingAnalysisTechniqueContext is a concrete
 * pass-through.
 */
using System;

using talmeZa.Trading.TradeOrders.Collections;
using talmeZa.Trading.TradeOrders.MarketEntries;
using talmeZa.Trading.TradeOrders.MarketEntries.Collections;
using talmeZa.Trading.TradeOrders.Statistics;
using talmeZa.Trading.TradeOrders;
using talmeZa.Analysis.ValueSeries;
using talmeZa.Data.Collections;
using talmeZa.Data;
using melretix.Drawing.Charts.Components;

namespace talmeZa.Analysis
{
    public abstract class AnalysisTechniqueContext : AnalysisContext
    {
        #region Construction

        protected AnalysisTechniqueContext()
        {
        }

        public AnalysisTechniqueContext(AnalysisTechnique analysisTechnique, AnalysisContext context) : base(context)
        {
            this.analysis_technique = analysisTechnique;

            // By this point base(context) has run internal_construct, so Bars is already the new
            // view built from the cluster.
            this._bar_price_type_series_collection = new BarPriceTypeSeriesCollection(this.Bars);
        }

        #endregion


        public virtual AnalysisTechnique AnalysisTechnique
        {
            get
            {
                return this.analysis_technique;
            }
        }

        public virtual ScaleTypes DefaultScaling
        {
            get
            {
                return ScaleTypes.PriceXYScaling;
            }
        }

        public virtual double UserDefinedMaxY
        {
            get
            {
                return 0;
            }
        }

        public virtual double UserDefinedMinY
        {
            get
            {
                return 0;
            }
        }

        public virtual void InternalDispose()
        { 
        }

        #region Tool Methods

        protected void TryToDispose(object obj)
        {
            // Does nothing for null or for objects that don't implement IDisposable.
            if (obj is IDisposable) ((IDisposable)obj).Dispose();
        }

        /// <summary>
        /// InternalDispose runs on every Dispose(bool) call, including the finalizer path and
        /// repeated calls, because the disposed flag guards only the base cleanup; overrides of
        /// InternalDispose must tolerate that.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            InternalDispose();
        }

        #endregion

        #region Field members

        protected AnalysisTechnique analysis_technique;
        private BarPriceTypeSeriesCollection _bar_price_type_series_collection;

        #endregion

    }

    public class MissingAnalysisTechniqueContext : AnalysisTechniqueContext
    {
        public MissingAnalysisTechniqueContext(AnalysisTechniqueWithContext analysisTechnique, AnalysisContext analysisContext)
            : base (analysisTechnique, analysisContext)
        { 
        }
    }

}
