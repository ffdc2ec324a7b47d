/*
 * A Boolean value series whose new slots copy the previous value. Through the explicit
 * IBooleanSeriesModifyValue members, callers can read and overwrite any index or append a value.
 */
#region Using Directives

using System;

using melretix;
using melretix.Collections.Generic;

using talmeZa.Analysis.Internal;
using talmeZa.Trading.TradeOrders;
using talmeZa.Trading.TradeOrders.Collections;

#endregion

namespace talmeZa.Analysis.ValueSeries
{
	/// <exclude />
	#region BooleanSeries

	public class BooleanSeries : ValueSeries<Boolean>, IBooleanSeriesModifyValue
	{
		#region Constructor(s)

		public BooleanSeries()
		{
		}

		public BooleanSeries( bool keepValueIntrabar ) : base( keepValueIntrabar )
		{
		}

		#endregion

		#region Implementation of abstract Members

		/// <summary>
		/// An empty series starts with false. Otherwise the last value is repeated, so [true,
		/// false] becomes [true, false, false].
		/// </summary>
		protected override void AddNewValue()
		{
			int count = List.Count;

			if( count == 0 )
			{
				Add( false );
				return;
			}

			List.Add( List[count - 1] );
		}

		#endregion

		#region IBooleanSeriesModifyValue Members

		/// <summary>
		/// Writes straight into List with no range check beyond the list's own.
		/// </summary>
		void IBooleanSeriesModifyValue.SetValue( int index, bool value )
		{
			List[index] = value;
		}

		bool IBooleanSeriesModifyValue.GetValue( int index )
		{
			return List[index];
		}

		void IBooleanSeriesModifyValue.AddValue( bool value )
		{
			base.Add( value );
		}

		#endregion
	}

	#endregion
}
