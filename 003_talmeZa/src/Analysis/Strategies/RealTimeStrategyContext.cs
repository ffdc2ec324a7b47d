/*
 * Holds two flags that strategy code can read: whether the strategy is running in real time and
 * whether it is back testing. Both are public read-only properties. The only way to change them is
 * through the explicit IRealTimeStrategyContextModifier methods, so a caller must cast the context
 * to that interface first.
 */
namespace talmeZa.Analysis.Strategies
{
    using melretix.Collections.Generic;
    using talmeZa.Data;
    using talmeZa.Trading.TradeOrders;
    using talmeZa.Trading.TradeOrders.Collections;

    public abstract class RealTimeStrategyContext : StrategyContext,
        IRealTimeStrategyContextModifier
    {
        private bool _back_testing;
        /// <summary>
        /// Starts true, while _back_testing starts false, so a new context reports real time and
        /// not back testing until a modifier call says otherwise.
        /// </summary>
        private bool _real_time = true;

        public RealTimeStrategyContext()
        {
        }

        public RealTimeStrategyContext(AnalysisTechnique analysisTechnique, AnalysisContext context) :
            base(analysisTechnique, context)
        {
        }

        [AnalysisTechniquePredefinedVariable]
        public bool RealTime
        {
            get { return _real_time; }
        }

        [AnalysisTechniquePredefinedVariable]
        public bool BackTesting
        {
            get { return _back_testing; }
        }

        /// <summary>
        /// Being an explicit interface member, this cannot be called through a
        /// RealTimeStrategyContext reference; it overwrites the flag with no checks.
        /// </summary>
        void IRealTimeStrategyContextModifier.SetRealTime(bool realTime)
        {
            _real_time = realTime;
        }

        void IRealTimeStrategyContextModifier.SetBackTesting(bool backTesting)
        {
            _back_testing = backTesting;
        }
    }
}
