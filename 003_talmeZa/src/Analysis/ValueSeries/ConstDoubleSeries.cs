/*
 * Returns one fixed double at every index and reports int.MaxValue for both counts, so when it is
 * paired with a finite series the other count wins; it keeps no list and writes throw.
 */
using System;

namespace talmeZa.Analysis.ValueSeries
{
	public class ConstDoubleSeries : DoubleSeries
	{
		public ConstDoubleSeries(double constValue) : base(true)
		{
			List = null;
			_const_value = constValue;
		}

		public override double this[int index]
		{
			get
			{
				return _const_value;
			}
			set
			{
				throw new NotSupportedException("Can't modify value in ConstDoubleSeries");
			}
		}

		public override int Count
		{
			get
			{
				return int.MaxValue;
			}
		}

		public override int RealCount
		{
			get
			{
				return int.MaxValue;
			}
		}

		private double _const_value;
	}
}
