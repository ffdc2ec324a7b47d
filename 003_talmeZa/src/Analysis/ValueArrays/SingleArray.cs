/*
 * A ValueArray of float values that adds nothing beyond the base constructors.
 */
using System.Collections.Generic;

namespace talmeZa.Analysis.ValueArrays
{
    public class SingleArray : ValueArray<float>
	{
		public SingleArray()
		{
		}

		public SingleArray(IEnumerable<float> items) : base(items)
		{
		}

	}
}
