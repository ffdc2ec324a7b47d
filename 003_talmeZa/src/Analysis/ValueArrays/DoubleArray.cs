/*
 * ValueArray of doubles, with an empty constructor and one that is filled from a sequence.
 */
using System.Collections.Generic;

using melretix;
using melretix.Collections.Generic;
using talmeZa.Data;

namespace talmeZa.Analysis.ValueArrays
{
	public class DoubleArray : ValueArray<double>
	{
		public DoubleArray() : base()
		{
		}

		public DoubleArray(IEnumerable<double> items) : base( items )
		{
		}
	}
}
