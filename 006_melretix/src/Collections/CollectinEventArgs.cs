/*
 * Event argument types for collection changes: one carries the affected index and value, the other
 * carries nothing for a clear.
 */
using System;

namespace melretix.Collections
{
	public class CollectionModidicationEventArgs:EventArgs
	{
		public int Index;
		public object Value;
		public CollectionModidicationEventArgs(int index, object value)
		{
			Index=index;
			Value=value;
		}
	}
	public class CollectionClearEventArgs:EventArgs
	{
		public CollectionClearEventArgs()
		{
		}
	}
}
