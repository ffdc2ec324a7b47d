/*
 * Extends IList<T> with MoveUp and MoveDown, each identifying the element by the item itself, not
 * by index.
 */
using System.Collections;
using System.Collections.Generic;

namespace talmeZa.Analysis.Collections
{
	public interface IListWithChangeCollectionOrderSupport<T> : IList<T>
	{
		void MoveUp ( T item );
		void MoveDown( T item );
	}
}
