/*
 * A boolean series that returns the same value at every index and reports int.MaxValue as both
 * Count and RealCount, so any length check passes. List is set to null because nothing is stored,
 * and writing any index throws.
 */
using System;

namespace talmeZa.Analysis.ValueSeries
{
	public class ConstBooleanSeries : BooleanSeries
	{
		bool _const_value;

		public ConstBooleanSeries( bool constValue )
			: base( true )
		{
			List = null;
			_const_value = constValue;
		}

		public override bool this[ int index ]
		{
			get
			{
				return _const_value;
			}
			set
			{
				throw new NotSupportedException( "Can't modify value in ConstBooleanSeries" );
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
	}
}
