/*
 * A List<T> that can save a snapshot of its items and later put them back, through explicitly
 * implemented IValueArray members.
 */
using System.Collections.Generic;

namespace talmeZa.Analysis.ValueArrays
{
	public class ValueArray<T> : List<T>, IValueArray
	{
		public ValueArray() : base()
		{
		}

		public ValueArray(IEnumerable<T> collection)
			: base(collection)
		{
		}

		/// <summary>
		/// Snapshot taken by MakeRestoreCopy; while it is null, both restore methods return false
		/// and leave the items alone.
		/// </summary>
		private List<T> _restore_copy;

		void IValueArray.MakeRestoreCopy()
		{
			_restore_copy = new List<T>(this);
		}

		void IValueArray.ClearRestoreCopy()
		{
			_restore_copy = null;
		}

		bool IValueArray.TryRestoreFromCopy()
		{
			if (_restore_copy != null)
			{
				Clear();
				AddRange(_restore_copy);

				return true;
			}

			return false;
		}

		/// <summary>
		/// Restores like TryRestoreFromCopy, then drops the snapshot so it serves for one restore
		/// only.
		/// </summary>
		bool IValueArray.TryShallowRestoreFromCopy()
		{
			if (((IValueArray)this).TryRestoreFromCopy())
			{
				_restore_copy = null;

				return true;
			}

			return false;
		}

		IValueArray IValueArray.Clone()
		{
			return new ValueArray<T>(this);
		}

	}
}
