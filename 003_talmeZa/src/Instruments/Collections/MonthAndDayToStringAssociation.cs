using System;
using System.Collections;
using System.Collections.Generic;

namespace talmeZa.Instruments.Collections
{
	class MonthAndDay : IComparable
	{
		public int Day;
		public int Month;

		public MonthAndDay( int month, int day )
		{
			this.Day = day;
			this.Month = month;
		}

		public int CompareTo( object obj )
		{
			MonthAndDay other = (MonthAndDay)obj;
			if ( Month != other.Month )
			{
				return Month.CompareTo( other.Month );
			}
			return Day.CompareTo( other.Day );
		}
	}

	[Serializable]
	class MonthAndDayToStringAssociation : IDictionary, ICloneable
	{
		/// <summary>
		/// The default capacity of the list.
		/// </summary>
		private const int DEFAULT_CAPACITY = 16;

		/// <summary>
		/// The array of keys.
		/// </summary>
		private MonthAndDay[] keys;

		/// <summary>
		/// The array of values.
		/// </summary>
		private string[] values;

		/// <summary>
		/// The number of key/value pairs in the list.
		/// </summary>
		private int count;

		/// <summary>
		/// The version of the list.
		/// </summary>
		[NonSerialized]
		private int version;

		/// <summary>
		/// The comparer to use to compare keys.
		/// </summary>
		private IComparer comparer;

		/// <summary>
		/// The key list.
		/// </summary>
		private KeyList keyList;

		/// <summary>
		/// The value list.
		/// </summary>
		private ValueList valueList;

		/// <summary>
		/// Constructs a new, empty sorted list; the list has the default initial 
		/// capacity and uses the default IComparer.
		/// </summary>
		public MonthAndDayToStringAssociation()
		{
			keys = new MonthAndDay[DEFAULT_CAPACITY];
			values = new string[DEFAULT_CAPACITY];
			comparer = System.Collections.Comparer.Default;
		}

		/// <summary>
		/// Constructs a new, empty sorted list; the list has the specified 
		/// initial capacity and uses the default IComparer.
		/// </summary>
		/// <param name="capacity">The initial number of elements that the sorted 
		/// list can contain.</param>
		public MonthAndDayToStringAssociation( int capacity )
		{
			if ( capacity < 0 )
			{
				throw new ArgumentOutOfRangeException( "capacity", capacity, "Initial capacity cannot be less than zero." );
			}
			keys = new MonthAndDay[capacity];
			values = new string[capacity];
			comparer = Comparer.Default;
		}

		/// <summary>
		/// Constructs a new, empty sorted list; the list has the default initial 
		/// capacity and uses the specified IComparer.
		/// </summary>
		/// <param name="comparer">The IComparer to use when comparing keys.</param>
		public MonthAndDayToStringAssociation( IComparer comparer )
			: this()
		{
			// A null comparer leaves the default from this() in place instead of storing null.
			if ( comparer != null )
			{
				this.comparer = comparer;
			}
		}

		/// <summary>
		/// Constructs a new, empty sorted list; the list has the specified 
		/// initial capacity and uses the specified IComparer.
		/// </summary>
		/// <param name="comparer">The IComparer to use when comparing keys.</param>
		/// <param name="capacity">The initial number of elements that the sorted 
		/// list can contain.</param>
		public MonthAndDayToStringAssociation( IComparer comparer, int capacity )
			: this( capacity )
		{
			if ( comparer != null )
			{
				this.comparer = comparer;
			}
		}

		/// <summary>
		/// Constructs a new sorted list containing a copy of the entries in the 
		/// specified dictionary; the list has an initial capacity equal to the 
		/// number of elements copied, and uses the default IComparer.
		/// </summary>
		/// <param name="d">The IDictionary whose element are copied to the new 
		/// list.</param>
		public MonthAndDayToStringAssociation( IDictionary d )
			: this( d, null )
		{
		}

		/// <summary>
		/// Constructs a new sorted list containing a copy of the entries in the 
		/// specified dictionary; the list has an initial capacity equal to the 
		/// number of elements copied, and uses the specified IComparer.
		/// </summary>
		/// <param name="d">The IDictionary whose element are copied to the new 
		/// list.</param>
		/// <param name="comparer">The IComparer to use when comparing keys.</param>
		public MonthAndDayToStringAssociation( IDictionary d, IComparer comparer )
			: this( comparer,
							( d == null ) ? 0 : d.Count )
		{
			if ( d == null )
			{
				throw new ArgumentNullException( "d", "The IDictionary cannot be null." );
			}
			// Keys and values are copied in the source's own order and then sorted together. This
			// keeps each value next to its key even though the source may be unordered.
			d.Keys.CopyTo( keys, 0 );
			d.Values.CopyTo( values, 0 );
			// this.comparer is used, not the parameter. A null comparer argument has already
			// fallen back to Comparer.Default in the chained constructor.
			Array.Sort( keys, values, this.comparer );
			count = d.Count;
		}

		/// <summary>
		/// Gets and sets the value associated with the specified key.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		object IDictionary.this[object key]
		{
			get
			{
				if ( key == null )
				{
					throw new ArgumentNullException( "key", "The key cannot be null." );
				}
				if ( key is MonthAndDay == false )
				{
					throw new ArgumentException( "The key must be of type: " + typeof( MonthAndDay ).FullName, "key" );
				}
				return this[(MonthAndDay)key];
			}
			set
			{
				if ( key == null )
				{
					throw new ArgumentNullException( "key", "The key cannot be null." );
				}
				if ( key is MonthAndDay == false )
				{
					throw new ArgumentException( "The key must be of type: " + typeof( MonthAndDay ).FullName, "key" );
				}
				if ( value is string == false )
				{
					throw new ArgumentException( "The value must be of type: " + typeof( string ).FullName, "value" );
				}
				this[(MonthAndDay)key] = (string)value;
			}
		}

		/// <summary>
		/// Gets and sets the value associated with the specified key.
		/// </summary>
		public virtual string this[MonthAndDay key]
		{
			get
			{
				int i = IndexOfKey( key );
				if ( i >= 0 )
				{
					return values[i];
				}
				throw new NullReferenceException( "The specified key could not be found." );
			}
			set
			{
				if ( Object.ReferenceEquals( key, null ) )
				{
					throw new ArgumentNullException( "key", "The key cannot be null." );
				}
				// A negative result is the bitwise complement of the insertion point, so ~i keeps
				// the arrays sorted. For example, -3 means the key goes in at index 2.
				int i = Array.BinarySearch( keys, 0, count, key, comparer );
				if ( i >= 0 )
				{
					// Replacing an existing value still bumps the version, so open enumerators
					// become invalid.
					values[i] = value;
					version++;
					return;
				}
				Insert( ~i, key, value );
			}
		}

		/// <summary>
		/// Gets or sets the number of elements that the SortedList can contain.
		/// </summary>
		public virtual int Capacity
		{
			get
			{
				return keys.Length;
			}
			set
			{
				// The capacity can never drop below the live entry count, so entries are never cut
				// off.
				if ( value < count )
				{
					value = count;
				}
				if ( value != keys.Length )
				{
					// A request of zero or less gives the default 16 slots instead of empty
					// arrays. This only happens when count is 0.
					if ( value > 0 )
					{
						MonthAndDay[] nk = new MonthAndDay[value];
						string[] nv = new string[value];
						// Only the live prefix is copied. Slots past count stay null in the new
						// arrays.
						if ( count > 0 )
						{
							Array.Copy( keys, 0, nk, 0, count );
							Array.Copy( values, 0, nv, 0, count );
						}
						keys = nk;
						values = nv;
					}
					else
					{
						keys = new MonthAndDay[DEFAULT_CAPACITY];
						values = new string[DEFAULT_CAPACITY];
					}
				}
			}
		}

		/// <summary>
		/// Gets the number of elements contained in the SortedList.
		/// </summary>
		public virtual int Count
		{
			get
			{
				return count;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the SortedList has a fixed size.
		/// </summary>
		public virtual bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the SortedList is read-only.
		/// </summary>
		public virtual bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the SortedList is synchronized.
		/// </summary>
		public virtual bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets a collection containing the keys in the SortedList.
		/// </summary>
		public virtual ICollection Keys
		{
			get
			{
				return GetKeyList();
			}
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the 
		/// SortedList.
		/// </summary>
		public virtual object SyncRoot
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Gets a collection containing the values in the SortedList.
		/// </summary>
		public virtual ICollection Values
		{
			get
			{
				return GetValueList();
			}
		}

		/// <summary>
		/// Adds an element with the provided key and value to the SortedList.
		/// </summary>
		void IDictionary.Add( object key, object value )
		{
			if ( key == null )
			{
				throw new ArgumentNullException( "key", "The key cannot be null." );
			}
			if ( key is MonthAndDay == false )
			{
				throw new ArgumentException( "The key must be of type: " + typeof( MonthAndDay ).FullName, "key" );
			}
			if ( value is string == false )
			{
				throw new ArgumentException( "The value must be of type: " + typeof( string ).FullName, "value" );
			}
			Add( (MonthAndDay)key, (string)value );
		}

		/// <summary>
		/// Adds an element with the provided key and value to the SortedList.
		/// </summary>
		/// <param name="key">The key of the element to add.</param>
		/// <param name="value">The value of the element to add.</param>
		public virtual void Add( MonthAndDay key, string value )
		{
			if ( Object.ReferenceEquals( key, null ) )
			{
				throw new ArgumentNullException( "key", "The key cannot be null." );
			}
			int i = Array.BinarySearch( keys, 0, count, key, comparer );
			if ( i >= 0 )
			{
				throw new ArgumentException( string.Format( "Item has already been added.  Key being added: \"{0}\".", key ) );
			}
			Insert( ~i, key, value );
		}

		/// <summary>
		/// Removes all elements from the SortedList.
		/// </summary>
		public virtual void Clear()
		{
			// Clearing allocates new arrays at the default capacity rather than keeping the old
			// size.
			keys = new MonthAndDay[DEFAULT_CAPACITY];
			values = new string[DEFAULT_CAPACITY];
			count = 0;
			version++;
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public virtual object Clone()
		{
			// The copy gets capacity equal to count, so a clone of an empty list starts with
			// zero-length arrays. The copied keys are the same MonthAndDay references, which are
			// shared, not duplicated.
			MonthAndDayToStringAssociation sl = new MonthAndDayToStringAssociation( count );
			Array.Copy( keys, 0, sl.keys, 0, count );
			Array.Copy( values, 0, sl.values, 0, count );
			sl.count = count;
			// The version is carried over, but enumerators only compare against the list they were
			// made from.
			sl.version = version;
			sl.comparer = comparer;
			return sl;
		}

		/// <summary>
		/// Determines whether the SortedList contains a specific key.
		/// </summary>
		bool IDictionary.Contains( object key )
		{
			if ( key == null )
			{
				throw new ArgumentNullException( "key", "The key cannot be null." );
			}
			if ( key is MonthAndDay == false )
			{
				throw new ArgumentException( "The key must be of type: " + typeof( MonthAndDay ).FullName, "key" );
			}
			return IndexOfKey( (MonthAndDay)key ) >= 0;
		}

		/// <summary>
		/// Determines whether the SortedList contains a specific key.
		/// </summary>
		/// <param name="key">The key to locate in the SortedList.</param>
		/// <returns>True if the SortedList contains an element with the 
		/// specified key; otherwise, false.</returns>
		public virtual bool Contains( MonthAndDay key )
		{
			return IndexOfKey( key ) >= 0;
		}

		/// <summary>
		/// Determines whether the SortedList contains a specific key.
		/// </summary>
		/// <param name="key">The key to locate in the SortedList.</param>
		/// <returns>True if the SortedList contains an element with the 
		/// specified key; otherwise, false.</returns>
		public virtual bool ContainsKey( MonthAndDay key )
		{
			return IndexOfKey( key ) >= 0;
		}

		/// <summary>
		/// Determines whether the SortedList contains a specific value.
		/// </summary>
		/// <param name="value">The value to locate in the SortedList.</param>
		/// <returns>True if the SortedList contains an element with the specified 
		/// value; otherwise, false.</returns>
		public virtual bool ContainsValue( string value )
		{
			return IndexOfValue( value ) >= 0;
		}

		/// <summary>
		/// Copies the elements of the SortedList to an Array, starting at a 
		/// particular Array index.
		/// </summary>
		public virtual void CopyTo( Array array, int arrayIndex )
		{
			if ( array == null )
			{
				throw new ArgumentNullException( "array", "The destination array cannot be null." );
			}
			if ( arrayIndex < 0 )
			{
				throw new ArgumentOutOfRangeException( "arrayIndex", "Destination index cannot be less than zero." );
			}
			if ( array.Rank != 1 )
			{
				throw new ArgumentException( "Multidimensional arrays are not supported.", "array" );
			}
			if ( arrayIndex >= array.Length )
			{
				throw new ArgumentException( "Destination index cannot be greater than the size of the destination array.", "arrayIndex" );
			}
			// The whole list must fit from arrayIndex. For example, 3 entries at index 2 need a
			// length of at least 5. Each slot receives a DictionaryEntry.
			if ( count > ( array.Length - arrayIndex ) )
			{
				throw new ArgumentException( "Not enough available space in the destination array." );
			}
			for ( int i = 0; i < count; i++ )
			{
				DictionaryEntry de = new DictionaryEntry( keys[i], values[i] );
				array.SetValue( de, ( arrayIndex + i ) );
			}
		}

		/// <summary>
		/// Gets the value at the specified index of the SortedList.
		/// </summary>
		/// <param name="index">The zero-based index into the SortedList.</param>
		/// <returns>The value at the specified index of the SortedList.</returns>
		/// <exception cref="ArgumentOutOfRangeException">index is out of range.</exception>
		public virtual string GetByIndex( int index )
		{
			if ( ( index < 0 ) || ( index >= count ) )
			{
				throw new ArgumentOutOfRangeException( "index", index, "The index is outside the range of valid indices." );
			}
			return values[index];
		}

		/// <summary>
		/// Returns an IEnumerator for the SortedList.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return new SortedListEnumerator( this, 0, count, SortedListEnumerator.DictEntry );
		}

		/// <summary>
		/// Returns an IDictionaryEnumerator for the SortedList.
		/// </summary>
		public virtual IDictionaryEnumerator GetEnumerator()
		{
			return new SortedListEnumerator( this, 0, count, SortedListEnumerator.DictEntry );
		}

		/// <summary>
		/// Gets the key at the specified index of the SortedList.
		/// </summary>
		/// <param name="index">The zero-based index into the SortedList.</param>
		/// <returns>The key at the specified index of the SortedList.</returns>
		/// <exception cref="ArgumentOutOfRangeException">index is out of range.</exception>
		public virtual MonthAndDay GetKey( int index )
		{
			if ( ( index < 0 ) || ( index >= count ) )
			{
				throw new ArgumentOutOfRangeException( "index", index, "The index is outside the range of valid indices." );
			}
			return keys[index];
		}

		/// <summary>
		/// Gets the keys in the SortedList.
		/// </summary>
		public virtual IList GetKeyList()
		{
			// The view is created once and reused on later calls. Because it is live, it never
			// goes stale.
			if ( keyList == null )
			{
				keyList = new KeyList( this );
			}
			return keyList;
		}

		/// <summary>
		/// Gets the values in the SortedList.
		/// </summary>
		public virtual IList GetValueList()
		{
			if ( valueList == null )
			{
				valueList = new ValueList( this );
			}
			return valueList;
		}

		/// <summary>
		/// Returns the index of the specified key in the SortedList.
		/// </summary>
		public virtual int IndexOfKey( MonthAndDay key )
		{
			if ( Object.ReferenceEquals( key, null ) )
			{
				throw new ArgumentNullException( "key", "The key cannot be null." );
			}
			// Any negative search result becomes -1, so the insertion point is not exposed to
			// callers.
			int i = Array.BinarySearch( keys, 0, count, key, comparer );
			if ( i < 0 )
			{
				return -1;
			}
			return i;
		}

		/// <summary>
		/// Returns the index of the specified value in the SortedList.
		/// </summary>
		public virtual int IndexOfValue( string value )
		{
			// The search covers only the live prefix, is linear, and finds the first match in key
			// order.
			return Array.IndexOf( values, value, 0, count );
		}

		/// <summary>
		/// Removes the element with the specified key from the SortedList.
		/// </summary>
		void IDictionary.Remove( object key )
		{
			if ( key == null )
			{
				throw new ArgumentNullException( "key", "The key cannot be null." );
			}
			if ( key is MonthAndDay == false )
			{
				throw new ArgumentException( "The key must be of type: " + typeof( MonthAndDay ).FullName, "key" );
			}
			Remove( (MonthAndDay)key );
		}

		/// <summary>
		/// Removes the element with the specified key from the SortedList.
		/// </summary>
		public virtual void Remove( MonthAndDay key )
		{
			if ( Object.ReferenceEquals( key, null ) )
			{
				throw new ArgumentNullException( "key", "The key cannot be null." );
			}
			// A missing key is ignored silently, unlike RemoveAt, which throws for a bad index.
			int i = IndexOfKey( key );
			if ( i >= 0 )
			{
				RemoveAt( i );
			}
		}

		/// <summary>
		/// Removes the element at the specified index of the SortedList.
		/// </summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		/// <exception cref="ArgumentOutOfRangeException">index is out of range.</exception>
		public virtual void RemoveAt( int index )
		{
			if ( ( index < 0 ) || ( index >= count ) )
			{
				throw new ArgumentOutOfRangeException( "index", index, "The index is outside the range of valid indices." );
			}
			// count is lowered first, so count - index is the number of entries after the removed
			// one. For example, removing index 1 of 4 shifts 2 entries left.
			--count;
			if ( index < count )
			{
				Array.Copy( keys, index + 1, keys, index, count - index );
				Array.Copy( values, index + 1, values, index, count - index );
			}
			// The freed last slot is cleared so the array does not keep a reference to the removed
			// key and value.
			MonthAndDay[] k = { default( MonthAndDay ) };
			string[] v = { default(string) };
			Array.Copy( k, 0, keys, count, 1 );
			Array.Copy( v, 0, values, count, 1 );
			version++;
		}

		/// <summary>
		/// Sets the value at an index of the SortedList.
		/// </summary>
		public virtual void SetByIndex( int index, string value )
		{
			if ( ( index < 0 ) || ( index >= count ) )
			{
				throw new ArgumentOutOfRangeException( "index", index, "The index is outside the range of valid indices." );
			}
			values[index] = value;
			version++;
		}

		/// <summary>
		/// Returns a synchronized (thread-safe) wrapper for the SortedList.
		/// </summary>
		public static MonthAndDayToStringAssociation Synchronized( MonthAndDayToStringAssociation list )
		{
			if ( list == null )
			{
				throw new ArgumentNullException( "list", "The list cannot be null." );
			}
			// The wrapper forwards every call to list under list.SyncRoot. Direct use of the
			// original list bypasses that lock.
			return new SyncSortedList( list );
		}

		/// <summary>
		/// Sets the capacity to the actual number of elements.
		/// </summary>
		public virtual void TrimToSize()
		{
			Capacity = count;
		}

		/// <summary>
		/// Inserts an element into the SortedList at the specified index.
		/// </summary>
		private void Insert( int index, MonthAndDay key, string value )
		{
			// The arrays only grow when they are full. The insertion point is unchanged by
			// growing, because the prefix is copied in place.
			if ( count == keys.Length )
			{
				EnsureCapacity( count + 1 );
			}
			// Entries from index onward move one slot right to open a gap. When inserting at the
			// end, nothing moves.
			if ( index < count )
			{
				Array.Copy( keys, index, keys, index + 1, count - index );
				Array.Copy( values, index, values, index + 1, count - index );
			}
			keys[index] = key;
			values[index] = value;
			count++;
			version++;
		}

		/// <summary>
		/// Ensures the capacity of the list is at least the specified value. The 
		/// capacity is increased to twice the current capacity or to the specified 
		/// value, whichever is greater.
		/// </summary>
		private void EnsureCapacity( int min )
		{
			// Growth doubles the capacity, and an empty array jumps to 16. For example, capacity
			// 16 with count 16 becomes 32, and capacity 0 becomes 16.
			int capacity = ( keys.Length == 0 ) ? DEFAULT_CAPACITY : keys.Length * 2;
			if ( capacity < min )
			{
				capacity = min;
			}
			Capacity = capacity;
		}


		[Serializable]
		private class SyncSortedList : MonthAndDayToStringAssociation, IDictionary
		{
			private MonthAndDayToStringAssociation list;
			private object root;

			internal SyncSortedList( MonthAndDayToStringAssociation list )
			{
				this.list = list;
				// The root is the inner list's SyncRoot, which is the list itself. Callers can
				// lock it to group several calls into one atomic step.
				root = list.SyncRoot;
			}

			public override int Capacity
			{
				get
				{
					int c;
					lock ( root )
					{
						c = list.Capacity;
					}
					return c;
				}
			}

			public override int Count
			{
				get
				{
					int c;
					lock ( root )
					{
						c = list.Count;
					}
					return c;
				}
			}

			public override bool IsFixedSize
			{
				get
				{
					return list.IsFixedSize;
				}
			}

			public override bool IsReadOnly
			{
				get
				{
					return list.IsReadOnly;
				}
			}

			public override bool IsSynchronized
			{
				get
				{
					return true;
				}
			}

			public override object SyncRoot
			{
				get
				{
					return root;
				}
			}

			object IDictionary.this[object key]
			{
				get
				{
					object obj;
					lock ( root )
					{
						obj = ( (IDictionary)list )[key];
					}
					return obj;
				}
				set
				{
					lock ( root )
					{
						( (IDictionary)list )[key] = value;
					}
				}
			}

			public override string this[MonthAndDay key]
			{
				get
				{
					string s;
					lock ( root )
					{
						s = list[key];
					}
					return s;
				}
				set
				{
					lock ( root )
					{
						list[key] = value;
					}
				}
			}

			void IDictionary.Add( object key, object value )
			{
				lock ( root )
				{
					( (IDictionary)list ).Add( key, value );
				}
			}

			public override void Add( MonthAndDay key, string value )
			{
				lock ( root )
				{
					list.Add( key, value );
				}
			}

			public override void Clear()
			{
				lock ( root )
				{
					list.Clear();
				}
			}

			public override object Clone()
			{
				object obj;
				lock ( root )
				{
					obj = list.Clone();
				}
				return obj;
			}

			bool IDictionary.Contains( object key )
			{
				bool b;
				lock ( root )
				{
					b = ( (IDictionary)list ).Contains( key );
				}
				return b;
			}

			public override bool Contains( MonthAndDay key )
			{
				bool b;
				lock ( root )
				{
					b = list.Contains( key );
				}
				return b;
			}

			public override bool ContainsKey( MonthAndDay key )
			{
				bool b;
				lock ( root )
				{
					b = list.ContainsKey( key );
				}
				return b;
			}

			public override bool ContainsValue( string value )
			{
				bool b;
				lock ( root )
				{
					b = list.ContainsValue( value );
				}
				return b;
			}

			public override void CopyTo( Array array,
																	 int index )
			{
				lock ( root )
				{
					list.CopyTo( array, index );
				}
			}

			public override string GetByIndex( int index )
			{
				string o;
				lock ( root )
				{
					o = list.GetByIndex( index );
				}
				return o;
			}

			public override IDictionaryEnumerator GetEnumerator()
			{
				IDictionaryEnumerator e;
				lock ( root )
				{
					// Only creating the enumerator is locked. Walking it later is not, and it
					// fails with the version check if another thread changes the list.
					e = list.GetEnumerator();
				}
				return e;
			}

			public override MonthAndDay GetKey( int index )
			{
				MonthAndDay o;
				lock ( root )
				{
					o = list.GetKey( index );
				}
				return o;
			}

			public override IList GetKeyList()
			{
				IList l;
				lock ( root )
				{
					l = list.GetKeyList();
				}
				return l;
			}

			public override IList GetValueList()
			{
				IList l;
				lock ( root )
				{
					l = list.GetValueList();
				}
				return l;
			}

			public override int IndexOfKey( MonthAndDay key )
			{
				int i;
				lock ( root )
				{
					i = list.IndexOfKey( key );
				}
				return i;
			}

			public override int IndexOfValue( string value )
			{
				int i;
				lock ( root )
				{
					i = list.IndexOfValue( value );
				}
				return i;
			}

			void IDictionary.Remove( object key )
			{
				lock ( root )
				{
					( ( IDictionary )list ).Remove( key );
				}
			}

			public override void Remove( MonthAndDay key )
			{
				lock ( root )
				{
					list.Remove( key );
				}
			}

			public override void RemoveAt( int index )
			{
				lock ( root )
				{
					list.RemoveAt( index );
				}
			}

			public override void SetByIndex( int index,
																			 string value )
			{
				lock ( root )
				{
					list.SetByIndex( index, value );
				}
			}

			public override void TrimToSize()
			{
				lock ( root )
				{
					list.TrimToSize();
				}
			}
		}

		[Serializable]
		private class SortedListEnumerator : IDictionaryEnumerator, ICloneable
		{
			/// <summary>
			/// Indicates whether to return the keys.
			/// </summary>
			internal const int Keys = 1;

			/// <summary>
			/// Indicates whether to return the values.
			/// </summary>
			internal const int Values = 2;

			/// <summary>
			/// Indicates whether to return DictionaryEntries.
			/// </summary>
			internal const int DictEntry = 3;

			/// <summary>
			/// The list to enumerate.
			/// </summary>
			private MonthAndDayToStringAssociation list;

			/// <summary>
			/// The current key.
			/// </summary>
			private MonthAndDay key;

			/// <summary>
			/// The current value.
			/// </summary>
			private string value;

			/// <summary>
			/// The current index.
			/// </summary>
			private int index;

			/// <summary>
			/// The start index.
			/// </summary>
			private int startIndex;

			/// <summary>
			/// The end index.
			/// </summary>
			private int endIndex;

			/// <summary>
			/// The version.
			/// </summary>
			private int version;

			/// <summary>
			/// Indicates whether the enumerator is valid.
			/// </summary>
			private bool currentValid;

			/// <summary>
			/// Indicates what should be returned (key/value pairs or keys/values).
			/// </summary>
			private int returnType;

			/// <summary>
			/// Constructs a new instance of a SortedListEnumerator.
			/// </summary>
			internal SortedListEnumerator( MonthAndDayToStringAssociation list,
										   int index,
										   int count,
										   int returnType )
			{
				this.list = list;
				this.index = index;
				startIndex = index;
				// endIndex is fixed when the enumerator is made. Any change to the list also
				// changes version, so a stale bound is caught before it is used.
				endIndex = index + count;
				version = list.version;
				this.returnType = returnType;
				currentValid = false;
			}

			/// <summary>
			/// Creates a copy of this object.
			/// </summary>
			/// <returns>A copy of this object.</returns>
			public object Clone()
			{
				return MemberwiseClone();
			}

			/// <summary>
			/// Gets the current key.
			/// </summary>
			object IDictionaryEnumerator.Key
			{
				get
				{
					CheckState();
					return key;
				}
			}

			/// <summary>
			/// Gets the current key.
			/// </summary>
			public virtual MonthAndDay Key
			{
				get
				{
					CheckState();
					return key;
				}
			}

			/// <summary>
			/// Gets the current entry.
			/// </summary>
			public virtual DictionaryEntry Entry
			{
				get
				{
					CheckState();
					return new DictionaryEntry( key, value );
				}
			}

			/// <summary>
			/// Gets the current element as a key, a value or a DictionaryEntry.
			/// </summary>
			public virtual object Current
			{
				get
				{
					CheckState();
					// returnType chooses what Current gives: Keys for KeyList, Values for
					// ValueList, and DictionaryEntry otherwise.
					if ( returnType == Keys )
					{
						return key;
					}
					else if ( returnType == Values )
					{
						return value;
					}
					else
					{
						return new DictionaryEntry( key, value );
					}
				}
			}

			/// <summary>
			/// Gets the current value.
			/// </summary>
			object IDictionaryEnumerator.Value
			{
				get
				{
					CheckState();
					return value;
				}
			}

			/// <summary>
			/// Gets the current value.
			/// </summary>
			public virtual string Value
			{
				get
				{
					CheckState();
					return value;
				}
			}

			/// <summary>
			/// Moves to the next element of the enumeration.
			/// </summary>
			public virtual bool MoveNext()
			{
				// The version check comes before reading the arrays, so entries are never read
				// after a change has shifted them.
				if ( version != list.version )
				{
					throw new InvalidOperationException( "The collection was modified - enumeration cannot continue.");
				}
				if ( index < endIndex )
				{
					key = list.keys[index];
					value = list.values[index];
					index++;
					currentValid = true;
					return true;
				}
				// Past the end, key and value go back to their defaults and Current throws until
				// Reset is called.
				MonthAndDay[] k = { default( MonthAndDay ) };
				string[] v = { default( string ) };
				key = k[0];
				value = v[0];
				currentValid = false;
				return false;
			}

			/// <summary>
			/// Resets for another pass over the enumeration.
			/// </summary>
			public virtual void Reset()
			{
				if ( version != list.version )
				{
					throw new InvalidOperationException( "The collection was modified - enumeration cannot continue.");
				}
				MonthAndDay[] k = { default( MonthAndDay ) };
				string[] v = { default( string ) };
				key = k[0];
				value = v[0];
				currentValid = false;
				// Reset returns to startIndex, not to zero. Starting again still requires an
				// unchanged list.
				index = startIndex;
			}

			/// <summary>
			/// Checks the state of this instance.
			/// </summary>
			private void CheckState()
			{
				if ( version != list.version )
				{
					throw new InvalidOperationException( "The collection was modified - enumeration cannot continue.");
				}
				if ( currentValid != true )
				{
					throw new InvalidOperationException( "Enumeration either has not started or has already finished.");
				}
			}
		}


		[Serializable]
		private class KeyList : IList
		{
			/// <summary>
			/// The list this object wrappers.
			/// </summary>
			private MonthAndDayToStringAssociation list;

			/// <summary>
			/// Constructs a new instance of a KeyList.
			/// </summary>
			internal KeyList( MonthAndDayToStringAssociation list )
			{
				this.list = list;
			}

			/// <summary>
			/// Gets the number of elements contained in the list.
			/// </summary>
			public virtual int Count
			{
				get
				{
					return list.Count;
				}
			}

			/// <summary>
			/// Gets a value indicating whether the list is read-only.
			/// </summary>
			public virtual bool IsReadOnly
			{
				get
				{ 
					return true;
				}
			}

			/// <summary>
			/// Gets a value indicating whether the list has a fixed size.
			/// </summary>
			public virtual bool IsFixedSize
			{
				get
				{
					return true;
				}
			}

			/// <summary>
			/// Gets a value indicating whether the list is synchronized.
			/// </summary>
			public virtual bool IsSynchronized
			{
				get
				{
					return list.IsSynchronized;
				}
			}

			/// <summary>
			/// Gets an object that can be used to synchronize that list.
			/// </summary>
			public virtual object SyncRoot
			{
				get
				{
					return list.SyncRoot;
				}
			}

			/// <summary>
			/// Adds an object to the end of the list.
			/// </summary>
			public virtual int Add( object key )
			{
				throw new NotSupportedException( "Cannot add to a read-only list." );
			}

			/// <summary>
			/// Removes all items from the list.
			/// </summary>
			public virtual void Clear()
			{
				throw new NotSupportedException( "Cannot clear a read-only list." );
			}

			/// <summary>
			/// Determines whether the list contains a specific value.
			/// </summary>
			bool IList.Contains( object key )
			{
				return ( (IDictionary)list ).Contains( key );
			}

			/// <summary>
			/// Determines whether the list contains a specific value.
			/// </summary>
			public virtual bool Contains( MonthAndDay key )
			{
				return list.Contains( key );
			}

			/// <summary>
			/// Copies the elements of the list to an Array, 
			/// starting at a particular Array index.
			/// </summary>
			public virtual void CopyTo( Array array,
																			int index )
			{
				if ( ( array != null ) && ( array.Rank != 1 ) )
				{
					throw new ArgumentException( "Multidimensional arrays are not supported.", "array" );
				}
				// Only the live count of keys is copied. Bounds and null checks for the target are
				// left to Array.Copy.
				Array.Copy( list.keys,
								0,
								array,
								index,
								list.Count );
			}

			/// <summary>
			/// Inserts an item to the list at the specified index.
			/// </summary>
			public virtual void Insert( int index,
																	object value )
			{
				throw new NotSupportedException( "Cannot insert into a read-only list." );
			}

			/// <summary>
			/// Gets and sets the element at the specified index.
			/// </summary>
			object IList.this[int index]
			{
				get
				{
					return list.GetKey( index );
				}
				set
				{
					throw new NotSupportedException( "Cannot modify a read-only list." );
				}
			}

			/// <summary>
			/// Gets the element at the specified index.
			/// </summary>
			public virtual MonthAndDay this[int index]
			{
				get
				{
					return list.GetKey( index );
				}
				set
				{
					throw new NotSupportedException( "Cannot modify a read-only list." );
				}
			}

			/// <summary>
			/// Returns an enumerator for the list.
			/// </summary>
			public virtual IEnumerator GetEnumerator()
			{
				return new SortedListEnumerator(
					list, 0, list.Count, SortedListEnumerator.Keys );
			}

			/// <summary>
			/// Gets the index of the specified element in the list.
			/// </summary>
			int IList.IndexOf( object key )
			{
				if ( key is MonthAndDay == false )
				{
					throw new ArgumentException( "The key must be of type: " + typeof( MonthAndDay ).FullName, "key" );
				}
				return list.IndexOfKey( (MonthAndDay)key );
			}

			/// <summary>
			/// Gets the index of the specified element in the list.
			/// </summary>
			public virtual int IndexOf( MonthAndDay key )
			{
				return list.IndexOfKey( key );
			}

			/// <summary>
			/// Removes the specified element from the list.
			/// </summary>
			public virtual void Remove( object key )
			{
				throw new NotSupportedException( "Cannot modify a read-only list." );
			}

			/// <summary>
			/// Removes the element at the specified index of the list.
			/// </summary>
			public virtual void RemoveAt( int index )
			{
				throw new NotSupportedException( "Cannot modify a read-only list." );
			}
		}


		[Serializable]
		private class ValueList : IList
		{
			/// <summary>
			/// The list this object wrappers.
			/// </summary>
			private MonthAndDayToStringAssociation list;

			/// <summary>
			/// Constructs a new instance of a ValueList.
			/// </summary>
			internal ValueList( MonthAndDayToStringAssociation list )
			{
				this.list = list;
			}

			/// <summary>
			/// Gets the number of elements contained in the list.
			/// </summary>
			public virtual int Count
			{
				get
				{
					return list.Count;
				}
			}

			/// <summary>
			/// Gets a value indicating whether the list is read-only.
			/// </summary>
			public virtual bool IsReadOnly
			{
				get
				{
					return true;
				}
			}

			/// <summary>
			/// Gets a value indicating whether the list has a fixed size.
			/// </summary>
			public virtual bool IsFixedSize
			{
				get
				{
					return true;
				}
			}

			/// <summary>
			/// Gets a value indicating whether the list is synchronized.
			/// </summary>
			public virtual bool IsSynchronized
			{
				get
				{
					return list.IsSynchronized;
				}
			}

			/// <summary>
			/// Gets an object that can be used to synchronize that list.
			/// </summary>
			public virtual object SyncRoot
			{
				get
				{
					return list.SyncRoot;
				}
			}

			/// <summary>
			/// Adds an object to the end of the list.
			/// </summary>
			public virtual int Add( object value )
			{
				throw new NotSupportedException( "Cannot add to a read-only list." );
			}

			/// <summary>
			/// Removes all items from the list.
			/// </summary>
			public virtual void Clear()
			{
				throw new NotSupportedException( "Cannot clear a read-only list." );
			}

			/// <summary>
			/// Determines whether the list contains a specific value.
			/// </summary>
			bool IList.Contains( object value )
			{
				if ( value is string == false )
				{
					throw new ArgumentException( "The value must be of type: " + typeof( string ).FullName, "value" );
				}
				return list.ContainsValue( (string)value );
			}

			/// <summary>
			/// Determines whether the list contains a specific value.
			/// </summary>
			public virtual bool Contains( string value )
			{
				return list.ContainsValue( value );
			}

			/// <summary>
			/// Copies the elements of the list to an Array, 
			/// starting at a particular Array index.
			/// </summary>
			public virtual void CopyTo( Array array,
																			int index )
			{
				if ( ( array != null ) && ( array.Rank != 1 ) )
				{
					throw new ArgumentException( "Multidimensional arrays are not supported.", "array");
				}
				// Only the live count of values is copied, starting from slot 0 of the list.
				Array.Copy( list.values, 0, array, index, list.Count );
			}

			/// <summary>
			/// Inserts an item to the list at the specified index.
			/// </summary>
			public virtual void Insert( int index,
																	object value )
			{
				throw new NotSupportedException( "Cannot insert into a read-only list." );
			}

			/// <summary>
			/// Gets and sets the element at the specified index.
			/// </summary>
			object IList.this[int index]
			{
				get
				{
					return list.GetByIndex( index );
				}
				set
				{
					if ( value is string == false )
					{
						throw new ArgumentException( "The value must be of type: " + typeof( string ).FullName, "value" );
					}
					// Writing through this view replaces the value in place and bumps the list
					// version.
					list.SetByIndex( index, (string)value );
				}
			}

			/// <summary>
			/// Gets the element at the specified index.
			/// </summary>
			public virtual string this[int index]
			{
				get
				{
					return list.GetByIndex( index );
				}
				set
				{
					list.SetByIndex( index, value );
				}
			}

			/// <summary>
			/// Returns an enumerator for the list.
			/// </summary>
			public virtual IEnumerator GetEnumerator()
			{
				return new SortedListEnumerator(
					list, 0, list.Count, SortedListEnumerator.Values );
			}

			/// <summary>
			/// Gets the index of the specified element in the list.
			/// </summary>
			int IList.IndexOf( object value )
			{
				if ( value is string == false )
				{
					throw new ArgumentException( "The value must be of type: " + typeof( string ).FullName, "value" );
				}
				return list.IndexOfValue( (string)value );
			}

			/// <summary>
			/// Gets the index of the specified element in the list.
			/// </summary>
			public virtual int IndexOf( string value )
			{
				return list.IndexOfValue( value );
			}

			/// <summary>
			/// Removes the specified element from the list.
			/// </summary>
			public virtual void Remove( object key )
			{
				throw new NotSupportedException( "Cannot modify a read-only list." );
			}

			/// <summary>
			/// Removes the element at the specified index of the list.
			/// </summary>
			public virtual void RemoveAt( int index )
			{
				throw new NotSupportedException( "Cannot modify a read-only list." );
			}
		}
	}
}
