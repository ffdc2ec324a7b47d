/*
 * Exposes a name, the Color to draw that name in, and the OptimizationParameterCollection of
 * quick-editable parameters.
 */
using talmeZa.Analysis.Parameters.Collections;
using System.Drawing;

namespace talmeZa.Analysis
{
	public interface IEditableQuickParameters
	{
		string Name { get; }
		Color NameColor { get; }
		OptimizationParameterCollection QuickEditableParameters{ get; }
	}
}
