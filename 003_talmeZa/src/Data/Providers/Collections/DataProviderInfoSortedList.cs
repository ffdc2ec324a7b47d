/*
 * Maps string keys to DataProviderInfo values using two parallel arrays kept sorted by a comparer,
 * so lookups are binary searches and inserts or removes shift the tail of both arrays. Only the
 * first _count slots are live, and a _version counter bumped on mutations lets the pair, key and
 * value enumerators detect changes. KeyList and ValueList are cached read-only views that read the
 * live arrays directly. Synchronized wraps an instance in a subclass that forwards calls under a
 * lock on the wrapped list's SyncRoot.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;

#endregion

namespace talmeZa.Data.Providers.Collections {
  #region Main class implementaton
  /// <summary>
  /// Implementation of IStringDataProviderInfoDictionary interface based on two arrays, sorted by keys
  /// </summary>
  [Serializable]
  public class DataProviderInfoSortedList :
    IStringDataProviderInfoDictionary,
    IStringDataProviderInfoCollection,
    IDictionary,
    ICollection,
    IEnumerable,
    ICloneable
  {
    #region Fields

    /// <summary>
    /// Used by the parameterless constructor, when Capacity is set to 0, and when growing from a
    /// zero-length array.
    /// </summary>
    private const Int32 _defaultCapacity = 16;

    /// <summary>
    /// Sorted ascending by _comparer within [0, _count); _values[i] always belongs to _keys[i], and
    /// Clear and RemoveAt reset vacated slots to null.
    /// </summary>
    private String[] _keys;
    private DataProviderInfo[] _values;
    private IComparer _comparer;

    private Int32 _count;
    /// <summary>
    /// Bumped by inserts, value replacements, removals and non-empty clears; enumerators compare
    /// their snapshot against it. Because it is not serialized, a deserialized list starts again at
    /// zero.
    /// </summary>
    [NonSerialized]
    private Int32 _version;

    /// <summary>
    /// Both views are created on first request and then reused; they hold no data of their own.
    /// </summary>
    private KeyList _keyList;
    private ValueList _valueList;

    #endregion

    #region Construction

    /// <summary>
    /// Leaves every field at its default; SyncDictionary uses it because it keeps no storage and
    /// forwards calls to the wrapped list.
    /// </summary>
    private DataProviderInfoSortedList(Tag tag)
    {
    }

    public DataProviderInfoSortedList()
    {
      _keys = new String[_defaultCapacity];
      _values = new DataProviderInfo[_defaultCapacity];
      _comparer = Comparer.Default;
    }

    public DataProviderInfoSortedList(IComparer comparer)
      : this()
    {
      // A null comparer keeps Comparer.Default instead of failing.
      if (comparer != null)
        _comparer = comparer;
    }

    public DataProviderInfoSortedList(IDictionary dictionary)
      : this(dictionary, null)
    {
    }

    /// <summary>
    /// A capacity of 0 gives zero-length arrays; the first Insert then grows them to
    /// _defaultCapacity through EnsureCapacity.
    /// </summary>
    public DataProviderInfoSortedList(Int32 capacity)
    {
      if (capacity < 0)
        throw new ArgumentOutOfRangeException("capacity", capacity, "Argument cannot be negative.");
      _keys = new String[capacity];
      _values = new DataProviderInfo[capacity];
      _comparer = Comparer.Default;
    }

    public DataProviderInfoSortedList(IComparer comparer, Int32 capacity)
      : this(capacity)
    {
      if (comparer != null)
        _comparer = comparer;
    }

    public DataProviderInfoSortedList(IDictionary dictionary, IComparer comparer)
      : this(comparer, dictionary == null ? 0 : dictionary.Count)
    {
      if (dictionary == null)
        throw new ArgumentNullException("dictionary");
      dictionary.Keys.CopyTo(_keys, 0);
      dictionary.Values.CopyTo(_values, 0);
      // Sorting keys and values together keeps each value paired with its key, using the comparer
      // already set by the chained constructor.
      Array.Sort(_keys, _values, _comparer);
      _count = dictionary.Count;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the number of elements this <see cref="DataProviderInfoSortedList"/> can hold.
    /// </summary>
    public virtual Int32 Capacity
    {
      get { return _keys.Length; }
      set {
        if (value == _keys.Length)
          return;
        // Shrinking below the live count would drop entries, so it is rejected.
        if (value < _count)
          throw new ArgumentOutOfRangeException("Capacity", value, "Value cannot be less than Count.");
        // Reached only when _count is 0; zero is turned into fresh arrays of the default size, so
        // for example TrimToSize on an empty list leaves a capacity of 16, not 0.
        if (value == 0) {
          _keys = new String[_defaultCapacity];
          _values = new DataProviderInfo[_defaultCapacity];
          return;
        }
        String[] newKeys = new String[value];
        DataProviderInfo[] newValues = new DataProviderInfo[value];
        // Only the live prefix is copied, so slots past _count in the new arrays stay null.
        Array.Copy(_keys, 0, newKeys, 0, _count);
        Array.Copy(_values, 0, newValues, 0, _count);
        _keys = newKeys;
        _values = newValues;
      }
    }

    /// <summary>
    /// Gets the number of DataProviderInfos stored in this <see cref="DataProviderInfoSortedList"/>.
    /// </summary>
    public virtual Int32 Count
    {
      get { return _count; }
    }

    /// <summary>
    /// Gets a value indicating whether this <see cref="DataProviderInfoSortedList"/> has a fixed size.
    /// </summary>
    public virtual Boolean IsFixedSize
    {
      get { return false; }
    }

    /// <summary>
    /// Gets a value indicating whether the  <see cref="DataProviderInfoSortedList"/> is read-only.
    /// </summary>
    public virtual Boolean IsReadOnly
    {
      get { return false; }
    }

    /// <summary>
    /// Gets a value indicating whether this <see cref="DataProviderInfoSortedList"/>
    /// is synchronized (thread safe).
    /// </summary>
    public virtual Boolean IsSynchronized
    {
      get { return false; }
    }

    /// <summary>
    /// Gets or sets the <see cref="DataProviderInfo"/> stored in this <see cref="DataProviderInfoSortedList"/>
    /// associated with the specified <paramref name="key"/>, or null if there is none.
    /// </summary>
    public virtual DataProviderInfo this[String key]
    {
      get {
        if (key == null)
          throw new ArgumentNullException("key");
        Int32 index = BinaryKeySearch(key);
        // A missing key yields null instead of throwing, which cannot be told apart from a stored
        // null value.
        return index >= 0 ? _values[index] : null;
      }
      set {
        if (key == null)
          throw new ArgumentNullException("key");
        Int32 index = BinaryKeySearch(key);
        // An existing key has only its value replaced, so the sort order is unaffected; otherwise
        // the complemented search result is the insertion point that keeps the keys sorted.
        if (index >= 0) {
          ++_version;
          _values[index] = value;
        } else
          Insert(~index, key, value);
      }
    }

    Object IDictionary.this[Object key]
    {
      get
      {
        // A key that is not a string throws InvalidCastException here.
        return this[(String)key];
      }
      set
      {
        this[(String)key] = (DataProviderInfo)value;
      }
    }

    /// <summary>
    /// Gets an <see cref="IStringCollection"/> containing the names of the DataProviderInfos in this <see cref="DataProviderInfoSortedList"/>.
    /// </summary>
    public virtual IStringCollection Keys
    {
      get { return this.GetKeyList(); }
    }

    ICollection IDictionary.Keys
    {
      get
      {
        return (ICollection)this.Keys;
      }
    }

    /// <summary>
    /// Gets an object that can be used to synchronize this <see cref="DataProviderInfoSortedList"/>.
    /// </summary>
    public virtual Object SyncRoot
    {
      get { return this; }
    }

    /// <summary>
    /// Gets an <see cref="IDataProviderInfoCollection"/> containing the DataProviderInfos in this <see cref="DataProviderInfoSortedList"/>.
    /// </summary>
    public virtual IDataProviderInfoCollection Values
    {
      get { return this.GetValueList(); }
    }

    ICollection IDictionary.Values
    {
      get
      {
        return (ICollection)this.Values;
      }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Adds the specified named DataProviderInfo to this <see cref="DataProviderInfoSortedList"/>.
    /// </summary>
    public virtual void Add(String key, DataProviderInfo value)
    {
      if (key == null)
        throw new ArgumentNullException("key");
      // For example, with keys "a" and "c", searching for "b" returns ~1, so the entry is inserted
      // at 1 and "c" moves to 2.
      Int32 index = BinaryKeySearch(key);
      if (index >= 0)
        throw new ArgumentException("Argument already exists in collection.", "key");
      Insert(~index, key, value);
    }

    void IDictionary.Add(Object key, Object value)
    {
      this.Add((String)key, (DataProviderInfo)value);
    }

    /// <summary>
    /// Removes all entries from this <see cref="DataProviderInfoSortedList"/>.
    /// </summary>
    public virtual void Clear()
    {
      // Clearing an empty list leaves _version unchanged, so open enumerators stay valid.
      if (_count == 0)
        return;
      ++_version;
      // Only live slots are cleared; the allocated capacity is kept.
      Array.Clear(_keys, 0, _count);
      Array.Clear(_values, 0, _count);
      _count = 0;
    }

    /// <summary>
    /// Creates a shallow copy of this <see cref="DataProviderInfoSortedList"/>.
    /// </summary>
    public virtual Object Clone()
    {
      // The clone is sized exactly to _count, so cloning an empty list gives zero-length arrays.
      // Values are shared by reference, not copied.
      DataProviderInfoSortedList cloned = new DataProviderInfoSortedList(_count);
      Array.Copy(_keys, 0, cloned._keys, 0, _count);
      Array.Copy(_values, 0, cloned._values, 0, _count);
      cloned._count = _count;
      cloned._comparer = _comparer;
      // The version is copied along with the entries, so the clone's counter continues from the
      // source's value.
      cloned._version = _version;
      return cloned;
    }

    /// <summary>
    /// Determinates if this <see cref="DataProviderInfoSortedList"/> contains specified key
    /// </summary>
    public Boolean Contains(String key)
    {
      return IndexOfKey(key) >= 0;
    }

    Boolean IDictionary.Contains(Object key)
    {
      // A null key is passed on, so IndexOfKey throws ArgumentNullException; a non-string key
      // throws InvalidCastException.
      return this.IndexOfKey((String)key) >= 0;
    }

    /// <summary>
    /// Determines whether this <see cref="DataProviderInfoSortedList"/> contains the specified key.
    /// </summary>
    public Boolean ContainsKey(String key)
    {
      return IndexOfKey(key) >= 0;
    }

    /// <summary>
    /// Determines whether this <see cref="DataProviderInfoSortedList"/> contains the specified DataProviderInfo.
    /// </summary>
    public Boolean ContainsValue(DataProviderInfo value)
    {
      // A linear scan by value equality, unlike key lookups, which are binary searches.
      return IndexOfValue(value) >= 0;
    }

    /// <summary>
    /// Copies all elements of this <see cref="DataProviderInfoSortedList"/> to an array <paramref name="array"/> starting at position <paramref name="arrayIndex"/>.
    /// </summary>
    public virtual void CopyTo(NameDataProviderInfoPair[] array, Int32 arrayIndex)
    {
      // Each call builds a fresh pair for each entry, in sorted key order.
      this.CheckTargetArray(array, arrayIndex);
      for (Int32 i = 0; i < _count; ++i)
        array[arrayIndex + i] = new NameDataProviderInfoPair(_keys[i], _values[i]);
    }

    void ICollection.CopyTo(Array array, Int32 arrayIndex)
    {
      this.CheckTargetArray(array, arrayIndex);
      // The target array must actually be a NameDataProviderInfoPair array, otherwise the cast
      // throws after validation has passed.
      CopyTo((NameDataProviderInfoPair[])array, arrayIndex);
    }

    /// <summary>
    /// Gets the value at position index inside this <see cref="DataProviderInfoSortedList"/>.
    /// </summary>
    public virtual DataProviderInfo GetByIndex(Int32 index)
    {
      // Positions follow sorted key order, so an index can point to a different entry after any
      // insert or remove.
      ValidateIndex(index);
      return _values[index];
    }

    /// <summary>
    /// Gets an <see cref="IStringDataProviderInfoEnumerator"/> for this <see cref="DataProviderInfoSortedList"/>.
    /// </summary>
    public virtual IStringDataProviderInfoEnumerator GetEnumerator()
    {
      return new Enumerator(this);
    }

    IDictionaryEnumerator IDictionary.GetEnumerator()
    {
      // The cast works because Enumerator implements IDictionaryEnumerator.
      return (IDictionaryEnumerator)this.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return (IEnumerator)this.GetEnumerator();
    }

    /// <summary>
    /// Gets the key at specified index inside this <see cref="DataProviderInfoSortedList"/>.
    /// </summary>
    public virtual String GetKey(Int32 index)
    {
      ValidateIndex(index);
      return _keys[index];
    }

    /// <summary>
    /// Gets an <see cref="IStringList"/> containing the keys of this <see cref="DataProviderInfoSortedList"/>.
    /// </summary>
    public virtual IStringList GetKeyList()
    {
      // Reusing one instance is fine because the view reads the live arrays, so later changes are
      // visible through it.
      if (_keyList == null) {
        _keyList = new KeyList(this);
      }
      return _keyList;
    }

    /// <summary>
    /// Gets an <see cref="IDataProviderInfoList"/> containing the DataProviderInfos in this <see cref="DataProviderInfoSortedList"/>.
    /// </summary>
    public virtual IDataProviderInfoList GetValueList()
    {
      if (_valueList == null)
        _valueList = new ValueList(this);
      return _valueList;
    }

    /// <summary>
    /// Gets the first 0-based position of <paramref name="key"/> inside this <see cref="DataProviderInfoSortedList"/>.
    /// </summary>
    public virtual Int32 IndexOfKey(String key)
    {
      if (key == null)
        throw new ArgumentNullException("key");
      Int32 index = this.BinaryKeySearch(key);
      // Any negative search result, whatever insertion point it encodes, is reduced to -1.
      return index < 0 ? -1 : index;
    }

    /// <summary>
    /// Gets the first 0-based position of <paramref name="value"/> inside this <see cref="DataProviderInfoSortedList"/>.
    /// </summary>
    public virtual Int32 IndexOfValue(DataProviderInfo value)
    {
      // The search is limited to the live range, so the null slots past _count never match a null
      // value.
      return Array.IndexOf<DataProviderInfo>(_values, value, 0, _count);
    }

    /// <summary>
    /// Removes the specified key from this <see cref="DataProviderInfoSortedList"/>.
    /// </summary>
    public virtual void Remove(String key)
    {
      // A missing key is silently ignored; a null key still throws through IndexOfKey.
      Int32 index = IndexOfKey(key);
      if (index >= 0)
        RemoveAt(index);
    }

    void IDictionary.Remove(Object key)
    {
      this.Remove((String)key);
    }

    /// <summary>
    /// Removes the entry at specified index from this <see cref="DataProviderInfoSortedList"/>
    /// </summary>
    public virtual void RemoveAt(Int32 index)
    {
      ValidateIndex(index);
      ++_version;
      // _count is decremented first, so it becomes the index of the old last slot. For example,
      // removing index 1 from 4 entries leaves _count at 3 and moves the 2 entries at 2..3 down to
      // 1..2.
      if (index < --_count)
      {
        Array.Copy(_keys, index + 1, _keys, index, _count - index);
        Array.Copy(_values, index + 1, _values, index, _count - index);
      }
      // The vacated last slot is cleared so that the array no longer holds the removed references.
      _keys[_count] = null;
      _values[_count] = null;
    }

    /// <summary>
    /// Sets the value for element at position index inside this <see cref="DataProviderInfoSortedList"/>.
    /// </summary>
    public virtual void SetByIndex(Int32 index, DataProviderInfo value)
    {
      ValidateIndex(index);
      // The version is bumped even though no key changes, so enumerators still fail after a value
      // replacement.
      ++_version;
      _values[index] = value;
    }

    /// <summary>
    /// Returns a synchronized (thread safe) wrapper for the specified <see cref="DataProviderInfoSortedList"/>.
    /// </summary>
    public static DataProviderInfoSortedList Synchronized(DataProviderInfoSortedList dictionary)
    {
      if (dictionary == null)
        throw new ArgumentNullException("dictionary");
      return new SyncDictionary(dictionary);
    }

    /// <summary>
    /// Sets the capacity to the actual number of elements.
    /// </summary>
    public virtual void TrimToSize()
    {
      // When the list is empty, the Capacity setter turns 0 into the default capacity.
      Capacity = _count;
    }

    #endregion

    #region Auxillary private methods

    private Int32 BinaryKeySearch(String key)
    {
      // The result is the index of the match, or the bitwise complement of the insertion point
      // when the key is absent; only the live range is searched.
      return Array.BinarySearch(_keys, 0, _count, key, _comparer);
    }

    private void CheckEnumIndex(Int32 index)
    {
      // This throws before the first MoveNext (index -1) and after the end (index equal to
      // _count).
      if (index < 0 || index >= _count)
        throw new InvalidOperationException("Enumerator is not on a collection element.");
    }

    private void CheckEnumVersion(Int32 version)
    {
      if (version != _version)
        throw new InvalidOperationException("Enumerator invalidated by modification to collection.");
    }

    private void CheckTargetArray(Array array, Int32 arrayIndex)
    {
      if (array == null)
        throw new ArgumentNullException("array");
      if (array.Rank > 1)
        throw new ArgumentException("Argument cannot be multidimensional.", "array");
      if (arrayIndex < 0)
        throw new ArgumentOutOfRangeException("arrayIndex", arrayIndex, "Argument cannot be negative.");
      // An index equal to the array length is rejected even when the list is empty, so an empty
      // list cannot be copied into a zero-length array.
      if (arrayIndex >= array.Length)
        throw new ArgumentException("Argument must be less than array length.", "arrayIndex");
      if (_count > array.Length - arrayIndex)
        throw new ArgumentException("Argument section must be large enough for collection.", "array");
    }

    private void EnsureCapacity(Int32 minimum)
    {
      // Doubling keeps repeated inserts cheap on average; for example, a full list of 16 grows to
      // 32, and a zero-length one grows to 16. The minimum only matters if doubling falls short.
      Int32 newCapacity = _keys.Length == 0 ? DataProviderInfoSortedList._defaultCapacity : _keys.Length * 2;
      if (newCapacity < minimum)
        newCapacity = minimum;
      Capacity = newCapacity;
    }

    private void Insert(Int32 index, String key, DataProviderInfo value)
    {
      // Growing before shifting ensures the slot at _count exists for the tail move.
      if (_count == _keys.Length)
        EnsureCapacity(_count + 1);
      ++_version;
      if (index < _count)
      {
        // The tail is moved up by one in both arrays; for example, inserting at 1 into 3 entries
        // moves the 2 entries at 1..2 to 2..3.
        Array.Copy(_keys, index, _keys, index + 1, _count - index);
        Array.Copy(_values, index, _values, index + 1, _count - index);
      }
      _keys[index] = key;
      _values[index] = value;
      ++_count;
    }

    private void ValidateIndex(Int32 index)
    {
      if (index < 0)
        throw new ArgumentOutOfRangeException("index", index, "Argument cannot be negative.");
      if (index >= _count)
        throw new ArgumentOutOfRangeException("index", index, "Argument must be less than Count.");
    }

    #endregion

    #region Nested types

    /// <summary>
    /// Yields key/value pairs in sorted key order, starting before the first entry at index -1.
    /// </summary>
    [Serializable]
    private sealed class Enumerator :
      IStringDataProviderInfoEnumerator,
      IDictionaryEnumerator,
      IEnumerator
    {
      private readonly DataProviderInfoSortedList _dictionary;
      private readonly Int32 _version;
      private Int32 _index;

      internal Enumerator(DataProviderInfoSortedList dictionary)
      {
        _dictionary = dictionary;
        // The version snapshot lets every access detect a change made to the list after the
        // enumerator was created.
        _version = dictionary._version;
        _index = -1;
      }

      public NameDataProviderInfoPair Current {
        get { return this.Entry; }
      }

      Object IEnumerator.Current {
        get {
          return (DictionaryEntry)this.Entry;
        }
      }

      public NameDataProviderInfoPair Entry {
        get {
          _dictionary.CheckEnumIndex(_index);
          _dictionary.CheckEnumVersion(_version);
          // Each access builds a new pair from the current slot.
          return new NameDataProviderInfoPair(_dictionary._keys[_index], _dictionary._values[_index]);
        }
      }

      DictionaryEntry IDictionaryEnumerator.Entry {
        get {
          return (DictionaryEntry)this.Entry;
        }
      }

      public String Key {
        get {
          _dictionary.CheckEnumIndex(_index);
          _dictionary.CheckEnumVersion(_version);
          return _dictionary._keys[_index];
        }
      }

      Object IDictionaryEnumerator.Key {
        get { return this.Key; }
      }

      public DataProviderInfo Value {
        get {
          _dictionary.CheckEnumIndex(_index);
          _dictionary.CheckEnumVersion(_version);
          return _dictionary._values[_index];
        }
      }

      Object IDictionaryEnumerator.Value {
        get { return this.Value; }
      }

      public Boolean MoveNext()
      {
        _dictionary.CheckEnumVersion(_version);
        // The version is checked first; the index then keeps increasing past Count on repeated
        // calls, and Current throws there.
        return ++_index < _dictionary.Count;
      }

      public void Reset()
      {
        _dictionary.CheckEnumVersion(_version);
        _index = -1;
      }
    }

    /// <summary>
    /// A read-only view over the list's keys; reads go to the live list, and every mutator throws
    /// NotSupportedException.
    /// </summary>
    [Serializable]
    private sealed class KeyList :
      IStringList,
      IStringCollection,
      IList,
      ICollection,
      IEnumerable
    {
      private DataProviderInfoSortedList _dictionary;

      internal KeyList(DataProviderInfoSortedList dictionary)
      {
        _dictionary = dictionary;
      }

      public Int32 Count {
        get { return _dictionary.Count; }
      }

      public Boolean IsReadOnly {
        get { return true; }
      }

      public Boolean IsFixedSize {
        get { return true; }
      }

      public Boolean IsSynchronized {
        get { return _dictionary.IsSynchronized; }
      }

      public String this[Int32 index] {
        get { return _dictionary.GetKey(index); }
        set { throw new NotSupportedException("Read-only collections cannot be modified."); }
      }

      Object IList.this[Int32 index] {
        get { return this[index]; }
        set { throw new NotSupportedException("Read-only collections cannot be modified."); }
      }

      public Object SyncRoot {
        get { return _dictionary.SyncRoot; }
      }

      public Int32 Add(String key)
      {
        throw new NotSupportedException("Read-only collections cannot be modified.");
      }

      Int32 IList.Add(Object key)
      {
        throw new NotSupportedException("Read-only collections cannot be modified.");
      }

      public void Clear()
      {
        throw new NotSupportedException("Read-only collections cannot be modified.");
      }

      public Boolean Contains(String key)
      {
        return _dictionary.Contains(key);
      }

      Boolean IList.Contains(Object key)
      {
        return this.Contains((String)key);
      }

      public void CopyTo(String[] array, Int32 arrayIndex)
      {
        _dictionary.CheckTargetArray(array, arrayIndex);
        // The keys are copied straight from the backing array's live prefix after the same target
        // checks the list uses.
        Array.Copy(_dictionary._keys, 0, array, arrayIndex, _dictionary.Count);
      }

      void ICollection.CopyTo(Array array, Int32 arrayIndex)
      {
        _dictionary.CheckTargetArray(array, arrayIndex);
        this.CopyTo((String[])array, arrayIndex);
      }

      public IStringEnumerator GetEnumerator()
      {
        return new KeyEnumerator(_dictionary);
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
        return (IEnumerator)this.GetEnumerator();
      }

      public Int32 IndexOf(String key)
      {
        return _dictionary.IndexOfKey(key);
      }

      Int32 IList.IndexOf(Object key)
      {
        return this.IndexOf((String)key);
      }

      public void Insert(Int32 index, String key)
      {
        throw new NotSupportedException("Read-only collections cannot be modified.");
      }

      void IList.Insert(Int32 index, Object key)
      {
        throw new NotSupportedException("Read-only collections cannot be modified.");
      }

      public void Remove(String key)
      {
        throw new NotSupportedException("Read-only collections cannot be modified.");
      }

      void IList.Remove(Object key)
      {
        throw new NotSupportedException("Read-only collections cannot be modified.");
      }

      public void RemoveAt(Int32 index)
      {
        throw new NotSupportedException("Read-only collections cannot be modified.");
      }
    }

    /// <summary>
    /// Walks the keys in sorted order with the same version and index checks as Enumerator.
    /// </summary>
    [Serializable]
    private sealed class KeyEnumerator :
      IStringEnumerator,
      IEnumerator
    {
      private readonly DataProviderInfoSortedList _dictionary;
      private readonly Int32 _version;
      private Int32 _index;

      internal KeyEnumerator(DataProviderInfoSortedList dictionary)
      {
        _dictionary = dictionary;
        _version = dictionary._version;
        _index = -1;
      }

      public String Current {
        get {
          _dictionary.CheckEnumIndex(_index);
          _dictionary.CheckEnumVersion(_version);
          return _dictionary._keys[_index];
        }
      }

      Object IEnumerator.Current {
        get {
          return this.Current;
        }
      }

      public Boolean MoveNext()
      {
        _dictionary.CheckEnumVersion(_version);
        return ++_index < _dictionary.Count;
      }

      public void Reset()
      {
        _dictionary.CheckEnumVersion(_version);
        _index = -1;
      }
    }

    /// <summary>
    /// A read-only view over the values in key order; reads go to the live list, and every mutator
    /// throws NotSupportedException.
    /// </summary>
    [Serializable]
    private sealed class ValueList :
      IDataProviderInfoList,
      IDataProviderInfoCollection,
      IList,
      ICollection,
      IEnumerable
    {
      private DataProviderInfoSortedList _dictionary;

      internal ValueList(DataProviderInfoSortedList dictionary)
      {
        _dictionary = dictionary;
      }

      public Int32 Count {
        get { return _dictionary.Count; }
      }

      public Boolean IsReadOnly {
        get { return true; }
      }

      public Boolean IsFixedSize {
        get { return true; }
      }

      public Boolean IsSynchronized {
        get { return _dictionary.IsSynchronized; }
      }

      public DataProviderInfo this[Int32 index] {
        get { return _dictionary.GetByIndex(index); }
        set { throw new NotSupportedException("Read-only collections cannot be modified."); }
      }

      Object IList.this[Int32 index] {
        get { return this[index]; }
        set { throw new NotSupportedException("Read-only collections cannot be modified."); }
      }

      public Object SyncRoot {
        get { return _dictionary.SyncRoot; }
      }

      public Int32 Add(DataProviderInfo value)
      {
        throw new NotSupportedException("Read-only collections cannot be modified.");
      }

      Int32 IList.Add(Object value)
      {
        throw new NotSupportedException("Read-only collections cannot be modified.");
      }

      public void Clear()
      {
        throw new NotSupportedException("Read-only collections cannot be modified.");
      }

      public Boolean Contains(DataProviderInfo value)
      {
        // A linear value search, delegated to ContainsValue.
        return _dictionary.ContainsValue(value);
      }

      Boolean IList.Contains(Object value)
      {
        return this.Contains((DataProviderInfo)value);
      }

      public void CopyTo(DataProviderInfo[] array, Int32 arrayIndex)
      {
        _dictionary.CheckTargetArray(array, arrayIndex);
        Array.Copy(_dictionary._values, 0, array, arrayIndex, _dictionary.Count);
      }

      void ICollection.CopyTo(Array array, Int32 arrayIndex)
      {
        _dictionary.CheckTargetArray(array, arrayIndex);
        this.CopyTo((DataProviderInfo[])array, arrayIndex);
      }

      public IDataProviderInfoEnumerator GetEnumerator()
      {
        return new ValueEnumerator(_dictionary);
      }

      IEnumerator IEnumerable.GetEnumerator()
      {
        return (IEnumerator)this.GetEnumerator();
      }

      public Int32 IndexOf(DataProviderInfo value)
      {
        return _dictionary.IndexOfValue(value);
      }

      Int32 IList.IndexOf(Object value)
      {
        return this.IndexOf((DataProviderInfo)value);
      }

      public void Insert(Int32 index, DataProviderInfo value)
      {
        throw new NotSupportedException("Read-only collections cannot be modified.");
      }

      void IList.Insert(Int32 index, Object value)
      {
        throw new NotSupportedException("Read-only collections cannot be modified.");
      }

      public void Remove(DataProviderInfo value)
      {
        throw new NotSupportedException("Read-only collections cannot be modified.");
      }

      void IList.Remove(Object value)
      {
        throw new NotSupportedException("Read-only collections cannot be modified.");
      }

      public void RemoveAt(Int32 index)
      {
        throw new NotSupportedException("Read-only collections cannot be modified.");
      }
    }

    /// <summary>
    /// Walks the values in key order with the same version and index checks as Enumerator.
    /// </summary>
    [Serializable]
    private sealed class ValueEnumerator :
      IDataProviderInfoEnumerator,
      IEnumerator
    {
      private readonly DataProviderInfoSortedList _dictionary;
      private readonly Int32 _version;
      private Int32 _index;

      internal ValueEnumerator(DataProviderInfoSortedList dictionary)
      {
        _dictionary = dictionary;
        _version = dictionary._version;
        _index = -1;
      }

      public DataProviderInfo Current {
        get {
          _dictionary.CheckEnumIndex(_index);
          _dictionary.CheckEnumVersion(_version);
          return _dictionary._values[_index];
        }
      }

      Object IEnumerator.Current {
        get {
          return this.Current;
        }
      }

      public Boolean MoveNext()
      {
        _dictionary.CheckEnumVersion(_version);
        return ++_index < _dictionary.Count;
      }

      public void Reset()
      {
        _dictionary.CheckEnumVersion(_version);
        _index = -1;
      }
    }

    /// <summary>
    /// Forwards each virtual member to the wrapped list under a lock on its SyncRoot. The
    /// non-virtual Contains, ContainsKey and ContainsValue still end up locked because they call
    /// the overridden IndexOfKey and IndexOfValue.
    /// </summary>
    [Serializable]
    private sealed class SyncDictionary :
      DataProviderInfoSortedList
    {
      private DataProviderInfoSortedList _dictionary;
      private Object _root;

      internal SyncDictionary(DataProviderInfoSortedList dictionary)
        : base(Tag.Default)
      {
        _dictionary = dictionary;
        // Taking the wrapped list's root means that several wrappers of the same list, or a
        // wrapper of a wrapper, all lock the same object.
        _root = dictionary.SyncRoot;
      }

      public override Int32 Capacity {
        get {
          lock (_root)
            return _dictionary.Capacity;
        }
        set {
          lock (_root)
            _dictionary.Capacity = value;
        }
      }

      public override Int32 Count {
        get {
          lock (_root)
            return _dictionary.Count;
        }
      }

      public override Boolean IsFixedSize {
        // Returns a constant from the wrapped list, so no lock is taken.
        get { return _dictionary.IsFixedSize; }
      }

      public override Boolean IsReadOnly {
        get { return _dictionary.IsReadOnly; }
      }

      public override Boolean IsSynchronized {
        get { return true; }
      }

      public override DataProviderInfo this[String key] {
        get {
          lock (_root)
            return _dictionary[key];
        }
        set {
          lock (_root)
            _dictionary[key] = value;
        }
      }

      public override IStringCollection Keys {
        get {
          // The lock covers only fetching the view; reads made through the returned view happen
          // outside it.
          lock (_root)
            return _dictionary.Keys;
        }
      }

      public override Object SyncRoot {
        get { return _root; }
      }

      public override IDataProviderInfoCollection Values {
        get {
          lock (_root)
            return _dictionary.Values;
        }
      }

      public override void Add(String key, DataProviderInfo value)
      {
        lock (_root)
          _dictionary.Add(key, value);
      }

      public override void Clear()
      {
        lock (_root)
          _dictionary.Clear();
      }

      public override Object Clone()
      {
        // The clone is wrapped again, but it locks on the new list's own root, not on this
        // wrapper's root.
        lock (_root)
          return new SyncDictionary((DataProviderInfoSortedList)_dictionary.Clone());
      }

      public override void CopyTo(NameDataProviderInfoPair[] array, Int32 index)
      {
        lock (_root)
          _dictionary.CopyTo(array, index);
      }

      public override DataProviderInfo GetByIndex(Int32 index)
      {
        lock (_root)
          return _dictionary.GetByIndex(index);
      }

      public override IStringDataProviderInfoEnumerator GetEnumerator()
      {
        // Only fetching the enumerator is locked; iterating it runs outside the lock and can fail
        // if another thread changes the list.
        lock (_root)
          return _dictionary.GetEnumerator();
      }

      public override String GetKey(Int32 index)
      {
        lock (_root)
          return _dictionary.GetKey(index);
      }

      public override IStringList GetKeyList()
      {
        lock (_root)
          return _dictionary.GetKeyList();
      }

      public override IDataProviderInfoList GetValueList()
      {
        lock (_root)
          return _dictionary.GetValueList();
      }

      public override Int32 IndexOfKey(String key)
      {
        lock (_root)
          return _dictionary.IndexOfKey(key);
      }

      public override Int32 IndexOfValue(DataProviderInfo value)
      {
        lock (_root)
          return _dictionary.IndexOfValue(value);
      }

      public override void Remove(String key)
      {
        lock (_root)
          _dictionary.Remove(key);
      }

      public override void RemoveAt(Int32 index)
      {
        lock (_root)
          _dictionary.RemoveAt(index);
      }

      public override void SetByIndex(Int32 index, DataProviderInfo value)
      {
        lock (_root)
          _dictionary.SetByIndex(index, value);
      }

      public override void TrimToSize()
      {
        lock (_root)
          _dictionary.TrimToSize();
      }
    }

    /// <summary>
    /// Exists only to give the storage-less private constructor a distinct signature.
    /// </summary>
    [Serializable]
    private enum Tag
    {
      Default = 0
    } ;

    #endregion
  } ; // class DataProviderInfoSortedList
  #endregion
} // namespace talmeZa.Data.Providers.Collections
