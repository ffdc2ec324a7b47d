/*
 * A resizable one-dimensional value array that takes part in IValueArray's snapshot protocol.
 * MakeRestoreCopy stores a copy. TryRestoreFromCopy copies it back, resizing if needed, and keeps
 * the snapshot for later use. TryShallowRestoreFromCopy adopts the snapshot as the live array and
 * drops it. The array starts with length zero, so SetMaximumSize must run before any index is
 * used.
 */
using System;

namespace talmeZa.Analysis.ValueArrays
{
	public class DynamicArray<T> : IValueArray
	{
		T[] _array_restore_copy;
		T[] _array = new T[ 0 ];
		T _default_value;
		/// <summary>
		/// Separate from _default_value because default(T) is also a valid default that the caller
		/// may choose.
		/// </summary>
		bool _default_value_specified;

		public DynamicArray() { }

		public DynamicArray( T defaultValue )
		{
			_default_value = defaultValue;
			_default_value_specified = true;
		}

		/// <summary>
		/// Returns the live backing array. A later SetMaximumSize or restore replaces it, so an
		/// array obtained earlier stops reflecting changes.
		/// </summary>
		public static implicit operator T[] ( DynamicArray<T> dynamicArray )
		{
			return dynamicArray._array;
		}

		public T this[ int index ]
		{
			get
			{
				return _array[ index ];
			}

			set
			{
				_array[ index ] = value;
			}
		}

		/// <summary>
		/// Example: length 3 with default 7, then SetMaximumSize(5), keeps elements 0 to 2 and sets
		/// 3 and 4 to 7. SetMaximumSize(2) truncates to the first two. With no default given, new
		/// slots hold default(T).
		/// </summary>
		public void SetMaximumSize( int maximumSize )
		{
			T[] new_array = new T[ maximumSize ];
			int copy_size = Math.Min( _array.Length, maximumSize );
			Array.Copy( _array, new_array, copy_size );

			if( _default_value_specified )
			{
				T default_value = _default_value;

				for( int i = copy_size; i < maximumSize; i++ )
					new_array[ i ] = default_value;
			}

			_array = new_array;
		}

		public int Length
		{
			get
			{
				return _array.Length;
			}
		}
		
		void IValueArray.MakeRestoreCopy()
		{
			_array_restore_copy = new T[ _array.Length ];

			Array.Copy( _array, _array_restore_copy, _array.Length );
		}

		void IValueArray.ClearRestoreCopy()
		{
			_array_restore_copy = null;
		}

		bool IValueArray.TryRestoreFromCopy()
		{
			if( _array_restore_copy != null )
			{
				// The lengths differ when SetMaximumSize ran after the snapshot was taken. The
				// size is then taken back from the snapshot.
				if( _array.Length != _array_restore_copy.Length )
					_array = new T[ _array_restore_copy.Length ];

				Array.Copy( _array_restore_copy, _array, _array.Length );

				return true;
			}

			return false;
		}

		bool IValueArray.TryShallowRestoreFromCopy()
		{
			if( _array_restore_copy != null )
			{
				// The snapshot becomes the live array, so no copy remains for a later restore.
				_array = _array_restore_copy;
				_array_restore_copy = null;

				return true;
			}

			return false;
		}

		/// <summary>
		/// The clone copies the values and the default, but not the restore snapshot.
		/// </summary>
		IValueArray IValueArray.Clone()
		{
			var clone = new DynamicArray<T>();
			clone._default_value = _default_value;
			clone._default_value_specified = _default_value_specified;
			clone._array = new T[ _array.Length ];

			Array.Copy( _array, clone._array, _array.Length );

			return clone;
		}
	}
}
