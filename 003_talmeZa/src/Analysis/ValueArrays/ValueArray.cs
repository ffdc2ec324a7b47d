using System.Collections.Generic;

namespace talmeZa.Analysis.ValueArrays
{
	/// <summary>
	/// A plain list of indicator values, indexed oldest first.
	/// </summary>
	public class ValueArray<T> : List<T>, IValueArray
	{
		public ValueArray() : base()
		{
		}

		public ValueArray(IEnumerable<T> collection)
			: base(collection)
		{
		}

	}
}
