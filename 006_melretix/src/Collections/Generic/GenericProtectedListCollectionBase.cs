/*
 * Abstract list wrapper that keeps its items in a protected List<T> and exposes the IList<T>
 * members only through explicit interface implementations. Callers reach add, insert and the
 * indexer only by casting to the interface, while subclasses define their own public API. Clear
 * and RemoveAt are protected virtual, and the interface versions route through them, so overrides
 * also run for interface callers. The remaining interface members go straight to List.
 * Serialization and cloning throw NotSupportedException, and a block of public virtual
 * pass-throughs exposes the query and search methods of List<T>.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace melretix.Collections.Generic
{
    [Serializable]
    public abstract class GenericProtectedListCollectionBase<T>
        : IList<T>, ISerializable, ICloneable
    {
        /// <summary>
        /// Shared with subclasses, which read and change the items through it directly; both normal
        /// constructors assign it.
        /// </summary>
        protected List<T> List;
        public GenericProtectedListCollectionBase()
        {
            List = new List<T>();
        }
        /// <summary>
        /// The capacity only presizes storage; Count still starts at 0, and a negative value makes
        /// List&lt;T&gt; throw ArgumentOutOfRangeException.
        /// </summary>
        public GenericProtectedListCollectionBase(int initialCapacity) {
            List = new List<T>(initialCapacity);
        }
        #region query
        public virtual int Count {
            get { return List.Count; }
        }
        #endregion
        #region mutation
        protected virtual void Clear() {
            List.Clear();
        }
        protected virtual void RemoveAt(int index) {
            List.RemoveAt(index);
        }
        /// <summary>
        /// Routing through the protected virtual method lets a subclass override take effect for
        /// callers that hold an ICollection&lt;T&gt;.
        /// </summary>
        void ICollection<T>.Clear() {
            Clear ();
        }
        void IList<T>.RemoveAt(int index) {
            RemoveAt(index);
        }
        /// <summary>
        /// Reports false, so interface callers may add and remove items.
        /// </summary>
        bool ICollection<T>.IsReadOnly {
            get { return false; }
        }
        void ICollection<T>.CopyTo(T[] array, int index) {
            List.CopyTo(array, index);
        }
        T IList<T>.this[int index] {
            get {
                return List[index];
            }
            set {
                List[index] = value;
            }
        }
        bool ICollection<T>.Contains(T value) {
            return List.Contains(value);
        }
        /// <summary>
        /// Add, Remove, Insert and the indexer setter write straight to List, so they skip any work
        /// a subclass does in its own public methods.
        /// </summary>
        void ICollection<T>.Add(T value) {
            List.Add(value);
        }
        bool ICollection<T>.Remove(T value) {
            return List.Remove(value);
        }
        int IList<T>.IndexOf(T value) {
            return List.IndexOf(value);
        }
        void IList<T>.Insert(int index, T value) {
            List.Insert(index, value);
        }
        IEnumerator<T> IEnumerable<T>.GetEnumerator() {
            return List.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() {
            return List.GetEnumerator();
        }
        #endregion
        #region ISerializable Members
        /// <summary>
        /// Both serialization directions throw NotSupportedException, so the Serializable attribute
        /// alone does not make instances round-trip through ISerializable.
        /// </summary>
        public GenericProtectedListCollectionBase(SerializationInfo info, StreamingContext context) {
            throw new NotSupportedException();
        }
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
            throw new NotSupportedException();
        }
        #endregion
        #region ICloneable Members
        /// <summary>
        /// Cloning is not supported by this base class.
        /// </summary>
        public virtual object Clone() {
            throw new NotSupportedException();
        }
        #endregion
        #region Misc array interfaces
        /// <summary>
        /// Returns a live read-only view, so later changes made through List show through it.
        /// </summary>
        public virtual ReadOnlyCollection<T> AsReadOnly()
        {
            return List.AsReadOnly();
        }
        /// <summary>
        /// The list must already be sorted by the same comparison; a miss returns the bitwise
        /// complement of the insertion point, e.g. searching 4 in {1, 3, 5} gives ~2, which is -3.
        /// </summary>
        public virtual int BinarySearch(T item) {
            return List.BinarySearch(item);
        }
        public virtual int BinarySearch(T item, IComparer<T> comparer) {
            return List.BinarySearch(item, comparer);
        }
        public virtual int BinarySearch(int index, int count, T item, IComparer<T> comparer) {
            return List.BinarySearch(index, count, item, comparer);
        }
        /// <summary>
        /// ConvertAll, FindAll and GetRange build new List&lt;T&gt; instances, so changing them
        /// leaves this collection untouched, although reference-type items are shared.
        /// </summary>
        public virtual List<TOutput> ConvertAll<TOutput>(Converter<T, TOutput> converter) {
            return List.ConvertAll<TOutput>(converter);
        }
        public virtual void CopyTo(T[] array) {
            List.CopyTo(array);
        }
        public virtual void CopyTo(int index, T[] array, int arrayIndex, int count) {
            List.CopyTo(index, array, arrayIndex, count);
        }
        public virtual bool Exists(Predicate<T> match) {
            return List.Exists(match);
        }
        /// <summary>
        /// Find and FindLast return default(T) when nothing matches, which cannot be told apart
        /// from a stored default value.
        /// </summary>
        public virtual T Find(Predicate<T> match) {
            return List.Find(match);
        }
        public virtual List<T> FindAll(Predicate<T> match) {
            return List.FindAll(match);
        }
        public virtual int FindIndex(Predicate<T> match) {
            return List.FindIndex(match);
        }
        public virtual int FindIndex(int startIndex, Predicate<T> match) {
            return List.FindIndex(startIndex, match);
        }
        public virtual int FindIndex(int startIndex, int count, Predicate<T> match) {
            return List.FindIndex(startIndex, count, match);
        }
        public virtual T FindLast(Predicate<T> match) {
            return List.FindLast(match);
        }
        public virtual int FindLastIndex(Predicate<T> match) {
            return List.FindLastIndex(match);
        }
        public virtual int FindLastIndex(int startIndex, Predicate<T> match) {
            return List.FindLastIndex(startIndex, match);
        }
        public virtual int FindLastIndex(int startIndex, int count, Predicate<T> match) {
            return List.FindLastIndex(startIndex, count, match);
        }
        public virtual void ForEach(Action<T> action) {
            List.ForEach(action);
        }
        public virtual List<T> GetRange(int index, int count) {
            return List.GetRange(index, count);
        }
        /// <summary>
        /// Searches forward from index to the end; with {a, b, a}, IndexOf(a, 1) gives 2, while
        /// LastIndexOf(a, 1) searches backward and gives 0.
        /// </summary>
        public virtual int IndexOf(T item, int index) {
            return List.IndexOf(item, index);
        }
        public virtual int IndexOf(T item, int index, int count) {
            return List.IndexOf(item, index, count);
        }
        public virtual int LastIndexOf(T item) {
            return List.LastIndexOf(item);
        }
        public virtual int LastIndexOf(T item, int index) {
            return List.LastIndexOf(item, index);
        }
        public virtual int LastIndexOf(T item, int index, int count) {
            return List.LastIndexOf(item, index, count);
        }
        /// <summary>
        /// Returns true for an empty list, because no element fails the predicate.
        /// </summary>
        public virtual bool TrueForAll(Predicate<T> match) {
            return List.TrueForAll(match);
        }
        #endregion
    }
}
