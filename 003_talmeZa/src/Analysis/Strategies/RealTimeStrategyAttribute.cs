/*
 * Class attribute that passes a strategy name and the fixed kind "RealTimeStrategy" to its base.
 */
using System;

namespace talmeZa.Analysis.Strategies
{
    [AttributeUsage(AttributeTargets.Class)]
    [Serializable]
	public class RealTimeStrategyAttribute : StrategyAttribute
	{
		public RealTimeStrategyAttribute(string name)
            : base(name, "RealTimeStrategy")
		{
		}
	}
}
