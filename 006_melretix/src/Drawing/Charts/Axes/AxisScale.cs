/*
 * Picks the step between labelled ticks on a chart axis so that the labels fit the axis length.
 * The first overload tries steps of 1, 2, 5 or 10 times a power of ten. The second measures each
 * divider's label text with the given Graphics and font, tries multiples of that divider, and
 * reports which divider it chose.
 */
using System;
using System.Drawing;
 
namespace melretix.Drawing.Charts.Axes
{
	internal class AxisScale
	{
		/// <summary>
		/// Calculates axis division
		/// </summary>
		/// <param name="max">Max value for axis</param>
		/// <param name="min">Min value for axis</param>
		/// <param name="axisLength">Axis length (in points)</param>
		/// <param name="labelSize">Label length (in points)</param>
		/// <returns>Value of division</returns>
		public static double CalculateAxisDivision (double max, double min, int axisLength, int labelSize)
		{
			double result = 0;
	
			// A zero span or a NaN bound has no meaningful step, so 0 is returned.
			if (max - min == 0 || Double.IsNaN (max) || Double.IsNaN (min))
			{
				return 0;
			}
			
			// Infinite bounds are clamped to the finite extremes so that the arithmetic below
			// stays finite.
			if (Double.IsPositiveInfinity (max))
			{
				max = Double.MaxValue;
			}
			else if (Double.IsNegativeInfinity (max))
			{
				max = Double.MinValue;
			}
			
			if (Double.IsNegativeInfinity (min))
			{
				min = Double.MinValue;
			}
			else if (Double.IsPositiveInfinity (min))
			{
				min = Double.MaxValue;
			}

	
			// This is integer division, so fewer than two labels fit and the step is the whole
			// span, with max rounded up and min rounded outward to multiples of it. For example,
			// max 7 and min 2 give a span of 5, max becomes 10, min becomes 0, and the result is
			// 10.
			if (axisLength/labelSize < 2)
			{
				result = max - min;
				
				if (result > 0)
				{
					if (Math.Abs (Math.IEEERemainder (max, result) - result) > double.Epsilon)
					{
						max = ((int)(Math.Ceiling (max / result)))*result;
					}
					if (min != 0 && Math.Abs (Math.IEEERemainder (min, result) - result) > double.Epsilon)
					{
						if (min < 0)
						{
							min = -((int)(Math.Ceiling (Math.Abs (min / result))))*result;
						}
						else
						{
							min = ((int)(Math.Floor (Math.Abs (min / result))))*result;
						}
					}
				}
	
				result = max - min;
				
				return result;
			}
	
			double div = 0;
			double[] divisions = {1,2,5,10};
			int cycle = 0;
	
			double division = 1;
	
			double max_order = Math.Max (Math.Abs (max), Math.Abs (min));
			// Shrinks the starting step tenfold until the span holds at least three steps; the
			// epsilon terms stop the loop near the limits of double precision.
			while (max - min > 3*max_order*double.Epsilon &&
				   (max - min) / division < 3 && division > 10 * max_order * double.Epsilon)
			{
				division /= 10;
			}
	
			bool goOut = false;
	
			// Candidates run division times 1, 2, 5 and 10, then move up a decade. For example,
			// span 100, axis 200 and label 40 let 5 labels fit, and 20 is the first step that
			// gives at most 5 divisions.
			do
			{
				div = division;
				
				div *= divisions[cycle];
	
				if ((double)axisLength / (double) labelSize >= (max - min) / div)
				{
					goOut = true;
				}
				
				if (!goOut)
				{
					++cycle;
					cycle &= 0x03;
					
					if (cycle == 0)
					{
						division = div;
					}
				}
			}
			while (!goOut);
			
			division = div;
			
			// A step too small to change min in double precision is raised tenfold.
			if (min + division <= min)
			{
				division *= 10;
			}
			
			result = division;
			
			return result;
		}
		
		public static double CalculateAxisDivision (double max, double min, int axisLength, int labelSpacing, 
		                                            double[] dividers, string[] dividers_labels,
		                                            Graphics g, Font font,
		                                            out int label_type)
		{
			label_type = 0;

			double[] divisions = { 1, 2, 5, 10 };
			
			for (int i = 0; i <= dividers.Length - 1; i++)
			{
				int multiplier = 1;
			
				if ((max - min) / dividers[i] < 1)
				{
					continue;
				}

				int labelSize = (int) Math.Ceiling ( g.MeasureString ((string) dividers_labels[i], font).Width + labelSpacing );
				
				int j = 0;
				
				// Each divider's multiples are capped by the next divider, and the last divider
				// has no cap. The first step whose label count times label width fits the axis is
				// returned, with label_type set to i. For example, span 300, dividers {1, 60},
				// label 30 and axis 200 return 50 with label_type 0.
				while (i == dividers.Length - 1 || multiplier * divisions[j] * dividers[i] <= dividers[i + 1])
				{
					if (labelSize * Math.Ceiling ((max-min) / (multiplier * divisions[j] * dividers[i])) <= axisLength)
					{
						label_type = i;
						return multiplier * dividers[i] * divisions[j];
					}
				
					j++;
				
					if (j == divisions.Length)
					{
						multiplier *= 10; 
						j = 0;
					}
				}
			}

			throw new Exception ("Can't find division for time axis");
		}
	}
}
