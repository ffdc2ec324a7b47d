using System;
namespace talmeZa.Analysis
{
	/// <summary>
	/// Marker attribute with no members; only its presence on a property matters.
	/// </summary>
	[Serializable]
	[AttributeUsage(AttributeTargets.Property)]
	public class AnalysisTechniquePredefinedVariableAttribute : System.Attribute
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="AnalysisTechniquePredefinedVariableAttribute"/> class.
        /// </summary>
		public AnalysisTechniquePredefinedVariableAttribute()
		{
		}
	}
}
