using System.Collections;

namespace BenTools.Data
{
	/// <summary>
	/// A priority queue kept as a binary heap in an ArrayList: Pop returns the smallest item by the
	/// comparer, so a reversed comparer (HighPriorityQueue) makes the largest come out first.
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

		public static BinaryPriorityQueue Syncronized(BinaryPriorityQueue P)
		{
			return new BinaryPriorityQueue(ArrayList.Synchronized(P.InnerList), P.Comparer, false);
		}

		public int Count
		{
			get { return InnerList.Count; }
		}

		/// <summary>
		/// Adds O and returns the index it settles at.
		/// </summary>
		public int Push(object O)
		{
			int p = InnerList.Count;
			InnerList.Add(O);
			while (p > 0)
			{
				int parent = (p - 1) / 2;
				if (Comparer.Compare(InnerList[p], InnerList[parent]) >= 0)
					break;
				Swap(p, parent);
				p = parent;
			}
			return p;
		}

		/// <summary>
		/// Removes and returns the first item; throws when the queue is empty.
		/// </summary>
		public object Pop()
		{
			object result = InnerList[0];
			int last = InnerList.Count - 1;
			InnerList[0] = InnerList[last];
			InnerList.RemoveAt(last);
			int p = 0;
			while (true)
			{
				int child = 2 * p + 1;
				if (child >= InnerList.Count)
					break;
				if (child + 1 < InnerList.Count && Comparer.Compare(InnerList[child + 1], InnerList[child]) < 0)
					child++;
				if (Comparer.Compare(InnerList[child], InnerList[p]) >= 0)
					break;
				Swap(p, child);
				p = child;
			}
			return result;
		}

		/// <summary>
		/// Returns the first item without removing it, or null when the queue is empty.
		/// </summary>
		public object Peek()
		{
			return InnerList.Count > 0 ? InnerList[0] : null;
		}

		private void Swap(int i, int j)
		{
			object h = InnerList[i];
			InnerList[i] = InnerList[j];
			InnerList[j] = h;
		}
	}
}
