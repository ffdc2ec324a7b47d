/*
 * A time series that returns one fixed ConvertibleTime for every index. It reports int.MaxValue as
 * both Count and RealCount, so range checks against it never fail. It keeps no list, and any
 * attempt to write a value throws NotSupportedException.
 */
using System;
using talmeZa.Data;

namespace talmeZa.Analysis.ValueSeries
{
	public class ConstConvertibleTimeSeries : ConvertibleTimeSeries
	{
		ConvertibleTime _const_value;

		public ConstConvertibleTimeSeries( ConvertibleTime constValue )
			: base( true )
		{
			List = null;
			_const_value = constValue;
		}

		public override ConvertibleTime this[ int index ]
		{
			get
			{
				return _const_value;
			}
			set
			{
				throw new NotSupportedException( "Can't modify value in ConstConvertibleTimeSeries" );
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
