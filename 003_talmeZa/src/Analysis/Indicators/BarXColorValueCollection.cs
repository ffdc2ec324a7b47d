/*
 * Colour value collection whose X coordinate is read from an attached bar. X cannot be assigned.
 */
using System;


namespace talmeZa.Analysis.Indicators
{
	public class BarXColorValueCollection : melretix.Drawing.Charts.Components.Collections.ColorValueCollection
	{
		public BarXColorValueCollection(talmeZa.Data.Bar bar) : base()
		{
			this.Bar = bar;			
		}

		/// <summary>
		/// Leaves Bar null, so reading X throws until Bar is assigned.
		/// </summary>
		public BarXColorValueCollection() : base()
		{

		}

		public Data.Bar Bar;

		public override double X
		{
			get
			{
				return Bar.X;
			}
			set
			{
				// X always follows Bar.X, so direct assignment is rejected.
				throw new NotSupportedException();
			}
		}
	}
}
