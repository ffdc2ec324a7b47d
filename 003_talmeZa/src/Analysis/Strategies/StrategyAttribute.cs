/*
 * Abstract attribute, limited to classes, that strategy attributes derive from; it forwards name
 * and type to AnalysisTechniqueAttribute.
 */
using System;
using melretix.Drawing.Charts;

namespace talmeZa.Analysis.Strategies
{
	[Serializable, AttributeUsage(AttributeTargets.Class)]
	public abstract class StrategyAttribute : AnalysisTechniqueAttribute
	{
		public StrategyAttribute(string name, string analysisTechniqueType) : base(name, analysisTechniqueType)
		{
		}
	}
}
