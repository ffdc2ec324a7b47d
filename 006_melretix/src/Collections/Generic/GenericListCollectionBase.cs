using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace melretix.Collections.Generic {
    /// <summary>
    /// Abstract base for strongly typed lists. Every change runs OnValidate, then a before hook,
    /// then the change on the inner list, then a complete hook.
    /// </summary>
    [Serializable]
    public abstract class GenericListCollectionBase<T>
        :
        IList<T>, ICloneable, IList {

        // !!! Private member(s) !!!
        // List object to hold objects in this strongly typed collection
        private List<T> list = new List<T>();

        #region constructors

        public GenericListCollectionBase() {
        }

        #endregion

        // !!! Protected property !!!
        // Allow subclasses to access collection
        protected List<T> InnerList {
            get {
                return list;
            }
        }

        private IList<T> List {
            get { return this; }
        }

        // !!! Count Property - IList Interface !!!        
        
        // Get count of elements in collection
        public virtual int Count {
            get {
                // If list object is not null, return count
                if (list != null) {
                    return list.Count;
                }
                else {
                    return 0;
                }
            }
        }


        // !!! Clear Method - IList Interface !!!
        
        // Remove all elements from collection
        public virtual void Clear() {
            // If OnClear throws, the list is left untouched. OnClearComplete runs only after every
            // item is gone.
            OnClear();                  // Validate overall method
            InnerList.Clear();          // Clear collection
            OnClearComplete();          // Cleanup after clearing
        }

        // !!! RemoveAt Method - IList Interface !!! 

        // Remove item from collection at specified index
        public virtual void RemoveAt(int index) {

            // Check for valid index
            if (index < 0 || index >= InnerList.Count) {
                throw new ArgumentOutOfRangeException(
                    "index", index, "Index is out of range");

            }

            T value = InnerList[index]; // Get value to remove 

            OnValidate(value);          // Validate proposed removal
            OnRemove(index, value);     // Perform tasks before removing

            // A throwing OnRemoveComplete does not put the item back, unlike Add, Insert and the
            // setter.
            InnerList.RemoveAt(index);  // Remove item here

            OnRemoveComplete(index,
                value);               // Complete remove process


        }

        /// <summary>
        /// This is false, because the inner list is a plain List&lt;T&gt;.
        /// </summary>
        bool ICollection<T>.IsReadOnly {
            get { return ((ICollection<T>)InnerList).IsReadOnly; }
        }


        #region ICollection<T> Members



        public virtual void CopyTo(T[] array, int index) {
            InnerList.CopyTo(array, index);
        }

        #endregion


        // !!! Item Property - IList Interface !!! 

        // Get or set element at given index 
        public virtual T this[int index] {

            // Get item at index
            get {

                // Check for valid index
                if (index < 0 || index >= InnerList.Count) {
                    throw new ArgumentOutOfRangeException(
                        "index", index, "Index is out of range");

                }
                return InnerList[index];    // Return item

            }

            // Set item at index
            set {

                // Check for valid index
                if (index < 0 || index >= InnerList.Count) {
                    throw new ArgumentOutOfRangeException(
                        "index", index, "Index is out of range");

                }

                // OnValidate runs before the old value is read. A rejected value or a throwing
                // OnSet leaves the slot unchanged.
                OnValidate(value);              // Validate value  

                T oldValue = InnerList[index];  // Place holder of old value 

                OnSet(index, oldValue,
                    value);                   // Action prior to setting value

                InnerList[index] = value;       // Set new value

                // When caught in above event keep old value
                try {
                    OnSetComplete(index, oldValue, value);
                }
                catch (Exception) {
                    InnerList[index] = oldValue;
                    throw;
                }

            }

        }


        // !!! Contains Method - IList Interface !!!

        // Check if collection contains value
        public virtual bool Contains(T value) {
            return InnerList.Contains(value);
        }


        // !!! Add Method - IList Interface !!!        

        // Add value to collection
        public virtual void Add(T value) {

            // Get next index number 
            int index = InnerList.Count;

            OnValidate(value);          // Validate value to add 

            OnInsert(index, value);     // Do this before inserting value in collection

            InnerList.Add(value);       // Add value to collection

            // Catch
            try {
                OnInsertComplete(index, value);
            }
            catch (Exception) {
                InnerList.RemoveAt(index);
                throw;
            }

        }


        // !!! Remove Method - IList Interface !!!

        // Remove value from collection

        public virtual bool Remove(T value) {

            // Validation comes first, so a null value throws ArgumentNullException even though it
            // could never be found.
            OnValidate(value);          // Validate value to remove

            // Check for value 
            int index = InnerList.IndexOf(value);
            // A missing value returns false.
            if (index < 0) {
                return false;
            }

            // Only the first match by IndexOf is removed. Later duplicates stay.
            OnRemove(index, value);     // Do this before removing value
            InnerList.RemoveAt(index);  // Cause value to be removed from collection
            OnRemoveComplete(index, value);

            return true;

        }


        // !!! IndexOf Method - IList Inteface !!!

        // Get the index of given value in list 

        public virtual int IndexOf(T value) {
            return InnerList.IndexOf(value);
        }


        // !!! Insert Method - IList Interface !!! 

        // Insert value into collection at given index 

        public virtual void Insert(int index, T value) {

            // Check for valid index
            if (index < 0 || index > InnerList.Count) {
                throw new ArgumentOutOfRangeException(
                    "index", index, "Index is out of range");

            }

            OnValidate(value);
            OnInsert(index, value);

            InnerList.Insert(index, value);

            // Catch
            try {
                OnInsertComplete(index, value);
            }
            catch (Exception) {
                InnerList.RemoveAt(index);
                throw;
            }

        }

        // !!! IEnumerable Interface !!!
        #region Enumerable 

        // Provide ability to iterate through collection
        IEnumerator<T> IEnumerable<T>.GetEnumerator() {
            return GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }

        /// <summary>
        /// The enumerator comes from List&lt;T&gt;, so changing the collection during a foreach
        /// makes the next step throw.
        /// </summary>
        public IEnumerator<T> GetEnumerator() {
            return InnerList.GetEnumerator();
        }


        #endregion


        // !!! Events - Event Triggers !!! 
        #region Events



        // Set values before setting value in collection
        protected virtual void OnSet(int index, T oldValue, T newValue) { }


        // Set values before insertion
        protected virtual void OnInsert(int index, T value) { }


        // Set values before clearing
        protected virtual void OnClear() { }


        // Set values before removal
        protected virtual void OnRemove(int index, T value) { }


        // Place validation tests here
        protected virtual void OnValidate(T value) {
            if (object.ReferenceEquals(value, null)) {
                throw new ArgumentNullException("value");
            }
        }


        // Perform tasks after setting value to collection
        protected virtual void OnSetComplete(int index, T oldValue, T newValue) { }


        // Perform tasks after inserting
        protected virtual void OnInsertComplete(int index, T value) { }


        // Perform tasks after clearing
        protected virtual void OnClearComplete() { }


        // Perform tasks after removing
        protected virtual void OnRemoveComplete(int index, T value) { }

    #endregion


    // !!! ICloneable Interface !!!                
    #region Cloneable 

    public virtual object Clone() {

        // Make a copy of the collection
        GenericListCollectionBase<T> copy = (GenericListCollectionBase<T>)MemberwiseClone();

        // Copy collection's list if it exists
        if (this.list != null) {
            copy.list = new List<T>(this.list);
        }

        return copy;

    }


    #endregion

    #region IList implementations

    /// <summary>
    /// The cast throws InvalidCastException for a value that is not a T.
    /// </summary>
    int IList.Add(object value) {

        List.Add((T)value);
        // This returns the index of the appended item. With three items before the call, it
        // returns 3.
        return List.Count - 1;

    }

    void IList.Clear() {
        List.Clear();
    }

    bool IList.Contains(object value) {
        return List.Contains((T)value);
    }

    int IList.IndexOf(object value) {
        return List.IndexOf((T)value);
    }

    void IList.Insert(int index, object value) {
        List.Insert(index, (T)value);
    }

    bool IList.IsFixedSize {
        get { return false; }
    }

    bool IList.IsReadOnly {
        get { return List.IsReadOnly; }
    }

    void IList.Remove(object value) {
        List.Remove((T)value);
    }

    void IList.RemoveAt(int index) {
        List.RemoveAt(index);
    }

    object IList.this[int index] {
        get {
            return List[index];
        }
        set {
            List[index] = (T)value;
        }
    }

    /// <summary>
    /// Copying through a T[] lets Array.CopyTo handle a destination array of a compatible but
    /// different element type.
    /// </summary>
    void ICollection.CopyTo(Array array, int index) {
        T[] array2 = new T[List.Count];
        List.CopyTo(array2, 0);
        array2.CopyTo(array, index);
    }



    int ICollection.Count {
        get { return List.Count; }
    }

    bool ICollection.IsSynchronized {
        get { return false; }
    }

    /// <summary>
    /// The collection itself is the lock object. Nothing in this class takes it.
    /// </summary>
    object ICollection.SyncRoot {
        get { return this; }
    }

    #endregion




    /// <summary>
    /// The wrapper shows later changes to this collection.
    /// </summary>
    public virtual ReadOnlyCollection<T> AsReadOnly() {
        return InnerList.AsReadOnly();
    }

    /// <summary>
    /// The list must already be sorted by the comparer used. A miss returns the bitwise complement
    /// of the insertion point.
    /// </summary>
    public virtual int BinarySearch(T item) {
        return InnerList.BinarySearch(item);
    }

    public virtual int BinarySearch(T item, IComparer<T> comparer) {
        return InnerList.BinarySearch(item, comparer);
    }

    public virtual int BinarySearch(int index, int count, T item, IComparer<T> comparer) {
        return InnerList.BinarySearch(index, count, item, comparer);
    }

    /// <summary>
    /// ConvertAll, FindAll and GetRange return new lists, so changes to them never reach this
    /// collection or its hooks.
    /// </summary>
    public virtual List<TOutput> ConvertAll<TOutput>(Converter<T, TOutput> converter) {
        return InnerList.ConvertAll<TOutput>(converter);
    }


    public virtual void CopyTo(T[] array) {
        InnerList.CopyTo(array);
    }

    public virtual void CopyTo(int index, T[] array, int arrayIndex, int count) {
        InnerList.CopyTo(index, array, arrayIndex, count);
    }

    public virtual bool Exists(Predicate<T> match) {
        return InnerList.Exists(match);
    }

    public virtual T Find(Predicate<T> match) {
        return InnerList.Find(match);
    }

    public virtual List<T> FindAll(Predicate<T> match) {
        return InnerList.FindAll(match);
    }

    public virtual int FindIndex(Predicate<T> match) {
        return InnerList.FindIndex(match);
    }

    public virtual int FindIndex(int startIndex, Predicate<T> match) {
        return InnerList.FindIndex(startIndex, match);
    }

    public virtual int FindIndex(int startIndex, int count, Predicate<T> match) {
        return InnerList.FindIndex(startIndex, count, match);
    }

    public virtual T FindLast(Predicate<T> match) {
        return InnerList.FindLast(match);
    }

    public virtual int FindLastIndex(Predicate<T> match) {
        return InnerList.FindLastIndex(match);
    }

    public virtual int FindLastIndex(int startIndex, Predicate<T> match) {
        return InnerList.FindLastIndex(startIndex, match);
    }

    public virtual int FindLastIndex(int startIndex, int count, Predicate<T> match) {
        return InnerList.FindLastIndex(startIndex, count, match);
    }

    public virtual void ForEach(Action<T> action) {
        InnerList.ForEach(action);
    }

    public virtual List<T> GetRange(int index, int count) {
        return InnerList.GetRange(index, count);
    }

    public virtual int IndexOf(T item, int index) {
        return InnerList.IndexOf(item, index);
    }

    public virtual int IndexOf(T item, int index, int count) {
        return InnerList.IndexOf(item, index, count);
    }

    public virtual int LastIndexOf(T item) {
        return InnerList.LastIndexOf(item);
    }

    public virtual int LastIndexOf(T item, int index) {
        return InnerList.LastIndexOf(item, index);
    }

    public virtual int LastIndexOf(T item, int index, int count) {
        return InnerList.LastIndexOf(item, index, count);
    }

    public virtual bool TrueForAll(Predicate<T> match) {
        return InnerList.TrueForAll(match);
    }

}
}
