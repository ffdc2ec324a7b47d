using talmeZa.Analysis.Date;
using talmeZa.Analysis.Math;
using talmeZa.Analysis.TimeSeries;
using talmeZa.Analysis.TimeSeries.Collections;
using talmeZa.Analysis.TimeSeries.Data;
using talmeZa.Analysis.TimeSeries.Math;
using talmeZa.Analysis.TimeSeries.Math.IEEERemainder;
using talmeZa.Analysis.TimeSeries.Signals;
using talmeZa.Data;
using talmeZa.Data.Classes;
using talmeZa.Trading.Signals;

using Globalization = System.Globalization;

namespace talmeZa.Analysis.Functions
{
	/// <summary>
	/// Summary description for Function.
	/// </summary>
	public abstract class BooleanFunction : Function
	{
		#region Construct

		/// <summary>
		/// No members of its own; it only marks a function as boolean.
		/// </summary>
		protected BooleanFunction() : base()
		{
		}

		#endregion
	}
}
