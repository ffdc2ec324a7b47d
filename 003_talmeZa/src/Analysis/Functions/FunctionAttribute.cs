/*
 * Tags a class as a named analysis technique of kind "Function".
 */
using System;

namespace talmeZa.Analysis.Functions
{
	[Serializable]
	[AttributeUsage(AttributeTargets.Class)]
	public class FunctionAttribute : AnalysisTechniqueAttribute
	{
		public FunctionAttribute(string name)
			: base(name, "Function")
		{ }
	}
}
