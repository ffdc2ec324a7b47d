/*
 * Priority queue built on BinaryPriorityQueue. It hands the base a comparer that negates
 * Comparer.Default, so whatever order the base keeps for ascending keys is reversed.
 */
using System.Collections;

namespace BenTools.Data
{
	internal class HighPriorityQueue : BinaryPriorityQueue
	{	
		public HighPriorityQueue() : base(new ReverseComparer()) {}
		public HighPriorityQueue(int capacity) : base(new ReverseComparer(), capacity) {}

		protected HighPriorityQueue(ArrayList Core, IComparer Comp, bool Copy) : base(Core, Comp, Copy) {}

		public static new HighPriorityQueue Syncronized(HighPriorityQueue P)
		{
			// The new queue shares the same inner list through an ArrayList.Synchronized wrapper
			// and keeps the reversing comparer.
			return new HighPriorityQueue(ArrayList.Synchronized(P.InnerList), P.Comparer, false);
		}

		#region Helper Classes

		public class ReverseComparer : IComparer
		{
			public int Compare(object x, object y){
				return -System.Collections.Comparer.Default.Compare(x,y);
			}
		}
		#endregion
	}
}
