/*
 * Carries bar positions along a chain of FunctionContext objects. SetCurrentBar and SetRealBar
 * forward to the attached concrete context, or cache the value while none is attached, and
 * attaching a different context replays the cached values into it. The CurrentBar and RealBar
 * getters read only from the attached context, so the chain has to end in a subclass that
 * overrides them.
 */
using talmeZa.Analysis;
using talmeZa.Analysis.Collections;

namespace talmeZa.Analysis.Functions
{
	/// <summary>
	/// FunctionContext provides a context for function calculation, delegating to a concrete function context.
	/// </summary>
	public class FunctionContext : IAnalysisContext
    {
        /// <summary>
        /// May itself be a FunctionContext that delegates further, which forms a chain.
        /// </summary>
        private FunctionContext _concrete_function_context;

        /// <summary>
        /// Hold values set while no concrete context is attached; values set while one is attached
        /// are forwarded, not cached.
        /// </summary>
        private int _current_bar_cache;
        private int _real_bar_cache;

        #region Construct

        public FunctionContext()
        {
        }

        #endregion

        public FunctionContext ConcreteFunctionContext
        {
            get
            {
                return _concrete_function_context;
            }
            set
            {
                // Reassigning the same instance does nothing, so the cached values are not
                // replayed again.
                if (_concrete_function_context != value)
                {
                    _concrete_function_context = value;

                    // Replays the cache: SetCurrentBar(12) called while nothing was attached
                    // reaches the new context here as 12.
                    if (_concrete_function_context != null)
                    {
                        _concrete_function_context.SetCurrentBar(_current_bar_cache);
                        _concrete_function_context.SetRealBar(_real_bar_cache);
                    }
                }
            }
        }

        public virtual void SetCurrentBar(int currentBar)
        {
            if (_concrete_function_context != null)
            {
                _concrete_function_context.SetCurrentBar(currentBar);
            }
            else
            {
                _current_bar_cache = currentBar;
            }
        }

        public virtual void SetRealBar(int realBar)
        {
            if (_concrete_function_context != null)
            {
                _concrete_function_context.SetRealBar(realBar);
            }
            else
            {
                _real_bar_cache = realBar;
            }
        }

        #region IAnalysisContext members.

        /// <summary>
		/// Gets the current bar.
		/// </summary>
		[AnalysisTechniquePredefinedVariable]
		public virtual int CurrentBar
		{
			get
			{
				// Throws NullReferenceException when no concrete context is attached, so one must
				// be set before reading.
				return ConcreteFunctionContext.CurrentBar;
			}
		}

		/// <summary>
		/// Gets the real bar.
		/// </summary>
		[AnalysisTechniquePredefinedVariable]
		public virtual int RealBar
		{
			get
			{
				return ConcreteFunctionContext.RealBar;
			}
		}

		#endregion
    }
}
