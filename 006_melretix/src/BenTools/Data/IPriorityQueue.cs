/*
 * Declares a cloneable priority queue whose items can also be used as an IList.
 */
using System;
using System.Collections;

namespace BenTools.Data
{
	internal interface IPriorityQueue : ICloneable, IList
	{
		int Push(object O);
		object Pop();
		object Peek();
		void Update(int i);
	}
}
