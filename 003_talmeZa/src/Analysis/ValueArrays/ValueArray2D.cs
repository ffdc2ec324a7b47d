/*
 * A fixed-size two-dimensional value array that wraps T[,] and takes part in IValueArray's
 * snapshot protocol. MakeRestoreCopy stores a copy of the same shape. TryRestoreFromCopy copies it
 * back and keeps it. TryShallowRestoreFromCopy adopts it as the live array and drops it. Both
 * restores rely on the shape never changing after construction.
 */
using System;

namespace talmeZa.Analysis.ValueArrays {
	public class ValueArray2D<T> : IValueArray {
		T[ , ] _array;
		T[ , ] _array_restore_copy;

		public ValueArray2D( int size1, int size2 ) {
			_array = new T[ size1, size2 ];
		}

		public ValueArray2D( int size1, int size2, T defaultValue ) : this( size1, size2 ) {
			// The fill is skipped when the default equals default(T), because a new array already
			// holds that value in every cell.
			if( !defaultValue.Equals( default( T ) ) ) {
				int size1_t = _array.GetLength( 0 );
				int size2_t = _array.GetLength( 1 );

				for( int i = 0; i < size1_t; i++ )
					for( int j = 0; j < size2_t; j++ )
						_array[ i, j ] = defaultValue;
			}
		}

		public static implicit operator T[ , ] ( ValueArray2D<T> valueArray ) {
			return valueArray._array;
		}

		public T this[ int index1, int index2 ] {
			get {
				return _array[ index1, index2 ];
			}

			set {
				_array[ index1, index2 ] = value;
			}
		}

		public int Length {
			get {
				return _array.Length;
			}
		}

		public int GetLength( int dimension ) {
			return _array.GetLength( dimension );
		}
		
		public ValueArray2D<T> Clone() {
			ValueArray2D<T> clone = new ValueArray2D<T>( _array.GetLength( 0 ), _array.GetLength( 1 ) );
			// Array.Copy treats both arrays of the same rank as one flat row-major run, so all
			// cells are copied. The restore snapshot is not carried into the clone.
			Array.Copy( _array, clone._array, _array.Length );

			return clone;
		}
		
		void IValueArray.MakeRestoreCopy()
		{
			_array_restore_copy = new T[ _array.GetLength( 0 ), _array.GetLength( 1 ) ];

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
				// No resize is needed because the live array and the snapshot always share the
				// shape set at construction.
				Array.Copy( _array_restore_copy, _array, _array.Length );

				return true;
			}

			return false;
		}

		bool IValueArray.TryShallowRestoreFromCopy()
		{
			if( _array_restore_copy != null )
			{
				// The live array becomes the snapshot itself, and the snapshot field is cleared.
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
