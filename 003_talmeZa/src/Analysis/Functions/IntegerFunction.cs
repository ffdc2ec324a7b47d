/*
 * Declares an abstract Function subtype that adds nothing beyond a protected parameterless
 * constructor.
 */
using System.Windows.Forms;

using melretix;
using melretix.Drawing;
using melretix.Drawing.Charts.Components;
using melretix.Windows.Forms;

using talmeZa.Instruments;
using talmeZa.Data;

namespace talmeZa.Analysis.Functions
{
	public abstract class IntegerFunction : Function
	{
		protected IntegerFunction() : base()
		{
		}
	}
}
