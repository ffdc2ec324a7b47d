/*
 * A date series that returns one fixed ConvertibleDate for every index. It reports int.MaxValue as
 * both Count and RealCount, so range checks against it never fail. It keeps no list, and any
 * attempt to write a value throws NotSupportedException.
 */
using System;
using talmeZa.Data;

namespace talmeZa.Analysis.ValueSeries
{
	public class ConstConvertibleDateSeries : ConvertibleDateSeries
	{
		ConvertibleDate _const_value;

		public ConstConvertibleDateSeries( ConvertibleDate constValue )
			: base( true )
		{
			List = null;
			_const_value = constValue;
		}

		public override ConvertibleDate this[ int index ]
		{
			get
			{
				return _const_value;
			}
			set
			{
				throw new NotSupportedException( "Can't modify value in ConstConvertibleDateSeries" );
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
