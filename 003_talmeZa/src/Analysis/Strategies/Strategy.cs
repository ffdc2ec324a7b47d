/*
 * Defines the base for trading strategies and ties each strategy to a StrategyGraphComponent. The
 * component shares the context's trade orders and a limited read-only view of its bars.
 * Calculate(int) sets how far the bar view is limited and then hands the context to the derived
 * Calculate. Stop-loss and profit-target settings go to the shared AnalysisCluster. OnOrderFilled
 * decides whether a filled order raises a trade alert. A nested position-closing strategy flattens
 * any open position on the last real bar.
 */
namespace talmeZa.Analysis.Strategies
{
    using System;
    using melretix.Collections.Generic;
    using melretix.Compilation.References;
    using melretix.Drawing.Charts.Components;
    using melretix.Serialization;
    using melretix.Windows.Forms;
    using talmeZa.Analysis.Strategies.Collections;
    using talmeZa.Analysis.Strategies.GraphComponents;
    using talmeZa.Data;
    using talmeZa.Data.Collections;
    using talmeZa.Messages;
    using talmeZa.Messages.Alerts;
    using talmeZa.Trading.TradeOrders;
    using talmeZa.Trading.TradeOrders.Collections;

    [CustomSerializable("{8619B489-52D2-484a-AAAC-4A9F7C306BE7}")]
    public abstract class Strategy :
        AnalysisTechniqueWithContext,
        IGraphComponent,
        ICustomSerializable,
        IHasReferences,
        IStrategyModifier
    {
        /// <summary>
        /// Stays null when no context exists at construction; the Context setter replaces it,
        /// starting with a limiter of 0, whenever a context is assigned.
        /// </summary>
        private ReadOnlyBarCollectionWithLimiterForStrategyGraphComponent _read_only_bars;

        private BackTestPriceType _back_test_price = BackTestPriceType.None;
        private double _back_test_price_value;

        // this is the only thing that really needs to be filled in by the derived strategy class
        protected abstract void Calculate(AnalysisTechniqueContext context);

        public abstract bool BackTestingExecution { get; set; }

        public abstract bool RealTimeExecution { get; set; }

        public abstract bool IsRealTimeStrategy { get; }

        public virtual bool IsPositionClosingStrategy
        {
            get { return false; }
        }

        public static Strategy GetPositionClosingStrategy(AnalysisContext context)
        {
            Strategy strategy = new PositionClosingStrategy(context);
            return strategy;
        }

        /// <summary>
        /// The field initializer runs before any constructor body, so internal_construct and
        /// create_properties can already use this component.
        /// </summary>
        private talmeZa.Analysis.Strategies.GraphComponents.StrategyGraphComponent
        StrategyGraphComponent = new talmeZa.Analysis.Strategies.GraphComponents.StrategyGraphComponent(null, null);

        // new constructor
        protected Strategy()
        {
            // Links the component back to this strategy and to the context's orders and bars
            // before create_properties reaches the component's property table through Properties.
            internal_construct();
            create_properties();
        }

        protected Strategy(AnalysisContext context) :
            base(context)
        {
            internal_construct();
            create_properties();
        }

        // helper methods
        private void internal_construct()
        {
            StrategyGraphComponent.Strategy = this;

            // With no context yet, the component gets whatever _read_only_bars holds, which is
            // null for a new object; assigning Context later fills it.
            if (Context != null)
            {
                StrategyGraphComponent.TradeOrders = Context.TradeOrders;
                _read_only_bars = new ReadOnlyBarCollectionWithLimiterForStrategyGraphComponent(Context.Bars, 0);
            }
            StrategyGraphComponent.Bars = _read_only_bars;
        }

        private void create_properties()
        {
            // Properties returns the graph component's table, so this marks the "Data #" entry of
            // that shared table as read-only.
            Properties.Properties["Data #"].IsReadOnly = true;
        }

        public Strategy(Serializer serializer) :
            base(serializer)
        {
            create_properties();
            internal_construct();
        }

        public override void Serialize(Serializer serializer)
        {
            serializer.ExplicitStartElement("Strategy");
            base.Serialize(serializer);
            // The value the serializer returns for this element replaces the field, so the
            // component used afterwards is whatever the serializer hands back.
            StrategyGraphComponent = (StrategyGraphComponent)serializer.ExplicitDataElement("StrategyGraphComponent", StrategyGraphComponent);
            serializer.EndElement();
        }

        public void Calculate(int currentBarLimiter)
        {
            // Nothing runs while a reference or the technique is invalid, or while there are fewer
            // real bars than BarsToCalculate.
            if (!HasInvalidReference && !InvalidAnalysisTehcnique && Context.Bars.RealCount >= BarsToCalculate)
            {
                ((ReverseReadOnlyBarCollection)Context.Bars).CurrentBarLimiter = CurrentBarLimiter = currentBarLimiter;
                // The limiter is set on both the bar collection and this technique just before, so
                // SetCurrentBar and the derived Calculate run after it takes effect.
                Context.SetCurrentBar(CurrentBar);
                Calculate((AnalysisTechniqueContext)(StrategyContext)Context);
            }
        }

        public override void UpdateCachedParameters()
        {
        }

        public override GraphComponent GraphComponent
        {
            get { return StrategyGraphComponent; }
        }

        public override PropertyTable Properties
        {
            get
            {
                PropertyTable pageTable = StrategyGraphComponent.Properties;
                // The table's name is reset on every read, e.g. a strategy named "MA Cross" yields
                // "MA Cross Strategy".
                pageTable.Name = Name + " " + ChartBrowserCategory;
                return pageTable;
            }
        }

        public override string ChartBrowserCategory
        {
            get { return "Strategy"; }
        }

        public override int FirstRightVisibleBar
        {
            // Counts from the right: with RealCount 100 and limiter 89 this gives 100 - 89 - 1 =
            // 10.
            get { return _read_only_bars.RealCount - _read_only_bars.CurrentBarLimiter - 1; }
            set
            {
                if (_read_only_bars != null)
                {
                    // The inverse of the getter: value 10 with RealCount 100 sets limiter 89. A
                    // value of 150 would give -51, so the limiter is clamped to 0 and the getter
                    // then returns 99.
                    if (_read_only_bars.RealCount - value - 1 >= 0)
                    {
                        StrategyGraphComponent.Bars.CurrentBarLimiter = _read_only_bars.CurrentBarLimiter = _read_only_bars.RealCount - value - 1;
                    }
                    else
                    {
                        StrategyGraphComponent.Bars.CurrentBarLimiter = _read_only_bars.CurrentBarLimiter = 0;
                    }
                }
            }
        }

        public override AnalysisTechniqueContext Context
        {
            get
            {
                return base.Context;
            }

            set
            {
                base.Context = value;

                // Each new context gets a fresh bar view starting at limiter 0, and the component
                // is pointed at it and at the new context's trade orders.
                if (StrategyGraphComponent != null)
                {
                    _read_only_bars = new ReadOnlyBarCollectionWithLimiterForStrategyGraphComponent(Context.Bars, 0);
                    StrategyGraphComponent.Bars = _read_only_bars;
                    StrategyGraphComponent.TradeOrders = value.TradeOrders;
                }
            }
        }

        // some additional knowledge
        public virtual bool IsHoldingAllTrades
        {
            get { return false; }
        }

        public virtual bool IsInitialCalculation
        {
            get { return false; }
        }

        public BackTestPriceType BackTestPrice
        {
            get { return _back_test_price; }
        }

        public double BackTestPriceValue
        {
            get
            {
                // Outside back-testing execution this ignores the stored value and returns the
                // close of Bars[0]; only back-testing execution reads what SetBackTestPrice
                // stored.
                if (!BackTestingExecution)
                {
                    return Context.Bars[0].Close;
                }
                return _back_test_price_value;
            }
        }

        void IStrategyModifier.SetBackTestPrice(BackTestPriceType priceType, double priceValue)
        {
            _back_test_price = priceType;
            _back_test_price_value = priceValue;
        }

        protected void SetStopLoss(Double amount)
        {
            AnalysisCluster cluster = ((IAnalysisContextModifier)Context).AnalysisCluster;

            // Zero counts as a valid stop. Any negative amount clears it by storing -1 and
            // removing this strategy as the owner. The profit target follows the same rule.
            if (amount >= 0)
            {
                cluster.StopLoss = amount;
                cluster.StopLossStrategy = this;
            }
            else
            {
                cluster.StopLoss = -1;
                cluster.StopLossStrategy = null;
            }
        }

        protected void SetProfitTarget(Double amount)
        {
            AnalysisCluster cluster = ((IAnalysisContextModifier)Context).AnalysisCluster;

            if (amount >= 0)
            {
                cluster.ProfitTarget = amount;
                cluster.ProfitTargetStrategy = this;
            }
            else
            {
                cluster.ProfitTarget = -1;
                cluster.ProfitTargetStrategy = null;
            }
        }

        protected void SetStopPerPosition(Boolean perPosition)
        {
            AnalysisCluster cluster = ((IAnalysisContextModifier)Context).AnalysisCluster;
            cluster.StopPerPosition = perPosition;
        }

        internal void OnOrderFilled(TradeOrder tradeOrder)
        {
            bool alertWindow;

            // Real-time strategies alert only while RealTimeExecution is on. Others alert only
            // when bars.Count is at least RealCount - 1, e.g. RealCount 500 alerts at a Count of
            // 499 or 500 but not at 498.
            if (IsRealTimeStrategy)
            {
                alertWindow = RealTimeExecution;
            }
            else
            {
                BarCollection bars = Context.Bars;
                alertWindow = bars.Count >= bars.RealCount - 1;
            }

            // Both conditions must hold; AlertsEnabled alone does not raise an alert.
            if (alertWindow && AlertsEnabled)
            {
                MessageCenter.AddMessage(new TradeAlert(tradeOrder, AlertProperties));
            }
        }

        /// <summary>
        /// Adds nothing to RealTimeStrategyContext; it exists so the position-closing strategy has
        /// its own context type.
        /// </summary>
        private class PositionClosingStrategyContext : RealTimeStrategyContext
        {

            public PositionClosingStrategyContext(AnalysisTechnique analysisTechnique, AnalysisContext context) :
                base(analysisTechnique, context)
            {
            }
        }

        private class PositionClosingStrategy : RealTimeStrategy
        {
            public override string Name { get { return IGraphComponentImpl.Name(typeof(PositionClosingStrategy)); } }

            public override string Category { get { return IGraphComponentImpl.Category(typeof(PositionClosingStrategy)); } }

            public override bool IsPositionClosingStrategy
            {
                get { return true; }
            }

            public PositionClosingStrategy()
            {
            }

            public PositionClosingStrategy(AnalysisContext context) :
                base(context)
            {
            }

            public override void CreateAnalysisTechniqueContext(AnalysisContext context)
            {
                // Assigning Context runs the overridden setter, which rebuilds the bar view and
                // rewires the graph component.
                Context = new PositionClosingStrategyContext(this, context);
            }

            protected override void Calculate(AnalysisTechniqueContext context)
            {
                // Acts only when a position is open and the current real bar is the last one. A
                // long position (positive value) is sold at the latest close, and a short position
                // is covered at it.
                if (context.TradeOrders.CurrentMarketPositionValue != 0 &&
                    context.RealBar == context.Bars.RealCount)
                {
                    if (context.TradeOrders.CurrentMarketPositionValue > 0)
                    {
                        BackTestSell(Context.Bars[0].Close);
                    }
                    else
                    {
                        BackTestBuyToCover(Context.Bars[0].Close);
                    }
                }
            }
        }
    }
}
