using System.Collections;

namespace BenTools.Data
{
	/// <summary>
	/// The base of HighPriorityQueue: the list that holds the items and the comparer that orders
	/// them (a reversed comparer makes the largest item first).
	/// </summary>
	internal class BinaryPriorityQueue
	{
		protected ArrayList InnerList;
		protected IComparer Comparer;

		public BinaryPriorityQueue(IComparer c) : this(new ArrayList(), c, false) {}
		public BinaryPriorityQueue(IComparer c, int capacity) : this(new ArrayList(capacity), c, false) {}

		/// <summary>
		/// Copy takes a copy of Core; otherwise the queue works on Core itself.
		/// </summary>
		protected BinaryPriorityQueue(ArrayList Core, IComparer Comp, bool Copy)
		{
			InnerList = Copy ? (ArrayList)Core.Clone() : Core;
			Comparer = Comp;
		}
	}
}
