/*
 * Abstract Function subtype that adds nothing to what Function already provides.
 */
using melretix.Drawing;

using talmeZa.Analysis;

namespace talmeZa.Analysis.Functions
{
	public abstract class DoubleFunction : Function
	{
		protected DoubleFunction()
		{
		}
	}
}
