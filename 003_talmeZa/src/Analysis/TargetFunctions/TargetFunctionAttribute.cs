/*
 * Class-level attribute that registers a target function under a given name with the fixed
 * category "TargetFunction".
 */
using System;
using talmeZa.Analysis;
using talmeZa.Analysis.Indicators;

namespace talmeZa.Analysis.TargetFunctions
{
	#region Attribute TargetFunctionAttribute

	/// <summary>
	/// Defines the Tradestation's "Target function" attribute
	/// </summary>
	[Serializable]
	[AttributeUsage(AttributeTargets.Class)]
	public class TargetFunctionAttribute : AnalysisTechniqueAttribute
	{
		/// <summary>
		/// The category passed to the base is always "TargetFunction", whatever name is given.
		/// </summary>
		public TargetFunctionAttribute(string name) : base(name, "TargetFunction")
		{
		}
	}

	#endregion Attribute TargetFunctionAttribute
}
