/*
 * Class-level attribute that registers a strategy under a given name with the fixed category
 * "Strategy".
 */
using System;
using talmeZa.Analysis;
using talmeZa.Analysis.Indicators;

namespace talmeZa.Analysis.Strategies
{
	#region Attribute (Still) ClosedBarStrategy

	/// <summary>
	/// Defines the "Still ClosedBarStrategy" attribute
	/// </summary>
	[Serializable]
	[AttributeUsage(AttributeTargets.Class)]
	public class ClosedBarStrategyAttribute : StrategyAttribute
	{
		/// <summary>
		/// Callers supply only the name; the category string is fixed for every use of this
		/// attribute.
		/// </summary>
		public ClosedBarStrategyAttribute(string name) : base(name, "Strategy")
		{
		}
	}

	#endregion Attribute (Still) ClosedBarStrategy
}
