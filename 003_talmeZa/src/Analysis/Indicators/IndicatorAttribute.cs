/*
 * Tags a class as a named analysis technique of kind "Indicator".
 */
using System;

namespace talmeZa.Analysis.Indicators
{
	[Serializable]
	[AttributeUsage(AttributeTargets.Class)]
	public class IndicatorAttribute : AnalysisTechniqueAttribute
	{
		public IndicatorAttribute(string name) : base(name, "Indicator")
		{}
	}
}
