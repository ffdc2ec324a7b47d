/*
 * A ValueArray of Boolean values, with an empty constructor and one that fills it from a sequence.
 */
using System;
using System.Collections.Generic;

namespace talmeZa.Analysis.ValueArrays
{
	public class BooleanArray : ValueArray<Boolean>
	{
		#region Constructor(s)

		public BooleanArray()
		{
		}

		public BooleanArray( IEnumerable<Boolean> items )
			: base( items )
		{
		}

		#endregion
	}
}
