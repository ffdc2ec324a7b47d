/*
 * Exposes an implementer's optimizable parameters as a read-only OptimizationParameterCollection
 * property.
 */
using talmeZa.Analysis.Parameters.Collections;

namespace talmeZa.Analysis.Parameters
{
	public interface IOptimizableParameters
	{
		OptimizationParameterCollection OptimizableParameters { get; }
	}
}
