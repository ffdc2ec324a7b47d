/*
 * Returns one fixed float at every index and reports int.MaxValue for both counts, so when it is
 * paired with a finite series the other count wins; it keeps no list and writes throw.
 */
using System;

namespace talmeZa.Analysis.ValueSeries
{
	public class ConstFloatSeries : FloatSeries
	{
		public ConstFloatSeries(float constValue) : base(true)
		{
			List = null;
			_const_value = constValue;
		}

		public override float this[int index]
		{
			get
			{
				return _const_value;
			}
			set
			{
				throw new NotSupportedException("Can't modify value in ConstFloatSeries");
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

		private float _const_value;
	}
}
