/*
 * Declares an abstract Function subtype with no members of its own; its constructor only forwards
 * to Function's constructor.
 */
using talmeZa.Analysis.TimeSeries;
using talmeZa.Analysis.TimeSeries.Collections;
using talmeZa.Data;

using Globalization = System.Globalization;

namespace talmeZa.Analysis.Functions
{
	/// <summary>
	/// Summary description for Function.
	/// </summary>
	public abstract class BooleanFunction : Function
	{
		#region Construct

		protected BooleanFunction() : base()
		{
		}

		#endregion
	}
}
