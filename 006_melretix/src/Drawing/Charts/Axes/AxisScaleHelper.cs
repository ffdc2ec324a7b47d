using System;

namespace melretix.Drawing.Charts.Axes
{
	public class AxisScaleHelper
	{
		#region Methods

		/// <summary>
		/// Adjust division and scale for the given axis
		/// The Auur algorithm is used here.
		/// It only works with linear axis
		/// </summary>
		public static void AdjustAxisDivision(ref double max, 
											  ref double min, 
											  Int32 axisLength,
											  Int32 labelSize,
											  ref double division, 
											  ref double scale, 
											  ref Int32 TicksNumber)
		{
			// Auur algorithm : eqA = max, eqI = min, nEqI = cant, megitIn = lenght of axis, aiLetra = tamanoPromEtiqueta
			if (axisLength < labelSize/2+1 || max - min == 0)
			{
				// A zero span, or an axis too short for half a label, gives division and scale 0.
				division = scale = 0;
				return;
			}
			//deltaError: controlls precision of double
			const double deltaError = double.Epsilon;

			// This is an integer ratio. An axis less than three labels long gets a single step of
			// max - min, with the ends rounded to it.
			if(axisLength / labelSize <= 2)
			{
				//Only two divisions 
				division = max - min;
				if(division != 0)
				{
					if (Math.Abs(Math.IEEERemainder(max, division) - division) > deltaError)
					{
						max = (int)Math.Ceiling(max / division) * division;
					}
					if (min != 0 && Math.Abs(Math.IEEERemainder(min, division) - division) > deltaError)
					{
						if (min < 0)
						{
							min = -(int)Math.Ceiling(Math.Abs(min / division)) * division;
						}
						else
						{
							min = (int)Math.Floor(Math.Abs(min / division)) * division;
						}
					}
				}
				//New position after recalculating pos1 and pos2
				division = max - min;
				scale = axisLength / (max - min);
				return;
			}
			//Just for canvas division, not axis len.
			do
			{
				// Rounding the ends outward can add ticks, so the whole search repeats while the
				// ticks outnumber the labels that fit.
				double potens = 0;
				//divider: Used to break a div in 1, 2 ,5 or 10
				double[] divider = new double[4] { 1, 2, 5, 10 };
				//break counter
				int count = 0;
				//minPot: Minimun division
				double minPot = 1;
				//Find smallest div
				for (double temp = Math.Max(Math.Abs(max),Math.Abs(min));
					 max - min >  3 * temp * deltaError && ((max - min)/minPot < 3 && minPot > 10 * temp * deltaError);
					 minPot /= 10);
				bool fin = false;
				do
				{
					potens = minPot;
					// Candidate steps grow as 1, 2, 5 and 10 times the power of ten, and after 10
					// the power moves up.
					potens *= divider[count];
					//I'm here to determine the smaller part with the good number of divisions
					if ((double)axisLength / (double)labelSize >= (max - min) / potens)
					{
						fin = true;
					}
					//Looking for the smallest division that hold
					//the minimun possible division
					if (!fin)
					{
						count++;
						count &= 3;
						if (count == 0)
						{
							minPot = potens;
						}
					}
				} while (!fin);
				minPot = potens;
				//In order to avoid an infin loop
				if (min + minPot <= min)
				{
					minPot *= 10;
				}
				division = minPot;
				if (division != 0)
				{
					if (Math.Abs(Math.IEEERemainder(max, division) - division) > deltaError)
					{
						max = (int)Math.Ceiling(max / division) * division;
					}
					if (min != 0 && Math.Abs(Math.IEEERemainder(min, division) - division) > deltaError)
					{
						if (min < 0)
						{
							min = -(int)Math.Ceiling(Math.Abs(min / division)) * division;
						}
						else
						{
							min = (int)Math.Floor(Math.Abs(min / division)) * division;
						}
					}
				}
				// With max 23, min 0, axis 100 and labels 20, the step is 5, max is rounded to 25,
				// scale is 4 and there are 5 ticks.
				scale = axisLength / (max - min);
				TicksNumber = (int)((max - min) / division);
			} while ((double)axisLength / (double)labelSize < TicksNumber);
		}
		#endregion
	}
}
