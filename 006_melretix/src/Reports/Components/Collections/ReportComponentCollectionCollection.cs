/*
 * Holds ReportComponentCollection objects in a typed list built on CollectionBase. Each add,
 * insert, set and remove goes through the base List property, so CollectionBase's change hooks
 * run. The typed members cast to and from object, and a nested enumerator wraps the base
 * enumerator so foreach yields ReportComponentCollection without casts.
 */
using System;
using System.Collections;

namespace melretix.Reports.Components.Collections
{
    public class ReportComponentCollectionCollection : CollectionBase
    {

        #region Constructor

        public ReportComponentCollectionCollection()
        {
        }

        public ReportComponentCollectionCollection(ReportComponentCollection[] items)
        {
            // A null array throws NullReferenceException when foreach reaches it.
            AddRange(items);
        }

        public ReportComponentCollectionCollection(ReportComponentCollectionCollection items)
        {
            // Copies the references, not the inner collections, so both collections share the same
            // items.
            AddRange(items);
        }

        public virtual void AddRange(ReportComponentCollection[] items)
        {
            foreach (ReportComponentCollection item in items)
            {
                List.Add(item);
            }
        }

        public virtual void AddRange(ReportComponentCollectionCollection items)
        {
            // This foreach uses the typed Enumerator that the source collection's GetEnumerator
            // returns.
            foreach (ReportComponentCollection item in items)
            {
                List.Add(item);
            }
        }

        public virtual void Add(ReportComponentCollection value) {
            // No duplicate check, so one collection can be added more than once.
            List.Add(value);
        }

        public virtual bool Contains(ReportComponentCollection value) {
            // Matching uses Equals on each item.
            return (List.Contains(value));
        }

        public virtual int IndexOf(ReportComponentCollection value) {
            // Returns -1 when the value is not present.
            return (List.IndexOf(value));
        }

        public virtual void Insert(int index, ReportComponentCollection value) {
            // Index may run from 0 to Count, where Count appends at the end.
            List.Insert(index, value);
        }

        public virtual ReportComponentCollection this[int index] {
            get {
                return (ReportComponentCollection)List[index];
            }
            set {
                List[index] = value;
            }
        }

        /// <summary>
        /// Removes only the first matching entry.
        /// </summary>
        public virtual void Remove(ReportComponentCollection value) {
            List.Remove(value);
        }

        /// <summary>
        /// Declares a new method instead of overriding, because CollectionBase.GetEnumerator is not
        /// virtual; foreach over this type binds to the typed version at compile time.
        /// </summary>
        public virtual Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        //
        // NOTE: This class must be declared public, or calling code cannot use it when early binding to the returned enumerator.
        //
        public class Enumerator : IEnumerator 
        {
            private System.Collections.IEnumerator wrapped;

            public Enumerator(ReportComponentCollectionCollection collection) 
            {
                // The cast reaches CollectionBase's enumerator; calling GetEnumerator on the
                // collection type would build this class again.
                wrapped = ((CollectionBase)collection).GetEnumerator();
            }

            public ReportComponentCollection Current 
            {
                get { return (ReportComponentCollection) (wrapped.Current); }
            }

            object IEnumerator.Current 
            {
                // Serves callers that use the non-generic IEnumerator interface.
                get { return (ReportComponentCollection) (wrapped.Current); }
            }

            public bool MoveNext() 
            {
                // Follows the base enumerator, which fails if the list changes while enumerating.
                return wrapped.MoveNext();
            }

            public void Reset() 
            {
                wrapped.Reset();
            }
        }
        #endregion
    }
}
