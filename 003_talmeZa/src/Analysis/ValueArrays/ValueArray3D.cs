/*
 * A fixed-size three-dimensional value array that wraps T[,,] and takes part in IValueArray's
 * snapshot protocol, in the same way as the two-dimensional version. MakeRestoreCopy stores a copy
 * of the same shape. TryRestoreFromCopy copies it back and keeps it. TryShallowRestoreFromCopy
 * swaps it in and drops it. The shape is set once in the constructor.
 */
using System;

namespace talmeZa.Analysis.ValueArrays
{
	public class ValueArray3D<T> : IValueArray
	{
		T[ , , ] _array;
		T[ , , ] _array_restore_copy;

		public ValueArray3D( int size1, int size2, int size3 )
		{
			_array = new T[ size1, size2, size3 ];
		}

		public ValueArray3D( int size1, int size2, int size3, T defaultValue )
			: this( size1, size2, size3 )
		{
			// When the default equals default(T), the fill is skipped because a new array already
			// holds it. Otherwise every one of size1 × size2 × size3 cells is written: for
			// example, 2 × 3 × 4 gives 24 writes.
			if( !defaultValue.Equals( default( T ) ) )
			{
				int size1_t = _array.GetLength( 0 );
				int size2_t = _array.GetLength( 1 );
				int size3_t = _array.GetLength( 2 );
				for( int i = 0; i < size1_t; i++ )
					for( int j = 0; j < size2_t; j++ )
						for( int k = 0; k < size3_t; k++ )
							_array[ i, j, k ] = defaultValue;
			}
		}

		/// <summary>
		/// Gives the live backing array. After a shallow restore it is a different array object
		/// from one obtained earlier.
		/// </summary>
		public static implicit operator T[,,]( ValueArray3D<T> valueArray )
		{
			return valueArray._array;
		}

		public T this[ int index1, int index2, int index3 ]
		{
			get
			{
				return _array[ index1, index2, index3 ];
			}
			set
			{
				_array[ index1, index2, index3 ] = value;
			}
		}

		public int Length
		{
			get
			{
				return _array.Length;
			}
		}

		public int GetLength( int dimension )
		{
			return _array.GetLength( dimension );
		}
		
		public ValueArray3D<T> Clone()
		{
			// Array.Copy copies the three-dimensional array as one flat run of Length elements.
			// The clone gets the values but no restore snapshot.
			ValueArray3D<T> clone = new ValueArray3D<T>( _array.GetLength( 0 ), _array.GetLength( 1 ), _array.GetLength( 2 ) );
			Array.Copy( _array, clone._array, _array.Length );

			return clone;
		}

		void IValueArray.MakeRestoreCopy()
		{
			_array_restore_copy = new T[ _array.GetLength( 0 ), _array.GetLength( 1 ), _array.GetLength( 2 ) ];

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
				// Copies into the existing live array, so references obtained through the implicit
				// conversion still see the restored values.
				Array.Copy( _array_restore_copy, _array, _array.Length );

				return true;
			}

			return false;
		}
		
		bool IValueArray.TryShallowRestoreFromCopy()
		{
			if( _array_restore_copy != null )
			{
				// Ownership of the snapshot moves to the live field, so a second restore returns
				// false until MakeRestoreCopy runs again.
				_array = _array_restore_copy;
				_array_restore_copy = null;

				return true;
			}

			return false;
		}

		IValueArray IValueArray.Clone()
		{
			return Clone();
		}
	}
}
