/*
 * A value array of long, built empty or from a sequence.
 */
using System.Collections.Generic;

namespace talmeZa.Analysis.ValueArrays
{
	public class LongArray : ValueArray<long>
	{
		public LongArray()
			: base()
		{ }

		public LongArray(IEnumerable<long> items)
			: base(items)
		{ }
	}
}
