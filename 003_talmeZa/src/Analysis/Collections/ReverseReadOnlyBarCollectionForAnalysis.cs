/*
 * Presents a limited bar collection through the reversed read-only view it inherits. Both
 * overridden hooks return false, so this view neither handles the underlying collection's events
 * nor disposes that collection.
 */
using melretix;
using talmeZa.Data;
using talmeZa.Data.Collections;

namespace talmeZa.Analysis.Collections
{
	public class ReverseReadOnlyBarCollectionForAnalysis : ReverseReadOnlyBarCollection
	{
		public ReverseReadOnlyBarCollectionForAnalysis(ReadOnlyBarCollectionWithLimiter underlyingBarCollection)
			: base(underlyingBarCollection)
		{
		}

		#region Underlying Collection Events

		protected override bool NeedToHandleUnderlyingCollectionEvents()
		{
			return false;
		}

		#endregion Underlying Collection Events

		#region Dispose

		protected override bool NeedToDisposeUnderlyingCollection()
		{
			return false;
		}

		#endregion Dispose
	}
}
