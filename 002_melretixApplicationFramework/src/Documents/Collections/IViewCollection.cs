/*
 * Wraps CollectionBase's untyped list so callers add, find, insert, index and remove IView items
 * through typed members, and enumerate them through a nested enumerator that casts each element it
 * reads. Each member forwards to the inherited List, so storage, order and index checks come from
 * CollectionBase.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace melretix.Application.Framework.Documents.Collections
{
    /// <summary>
    /// A strongly-typed collection of IView objects.
    /// </summary>
    public class IViewCollection : CollectionBase
    {
        public IViewCollection() { }

        /// <summary>
        /// Initializes a new instance of the IViewCollection class, containing elements
        /// copied from an array.
        /// </summary>
        /// <param name="items">
        /// The array whose elements are to be added to the new IViewCollection.
        /// </param>
        public IViewCollection(IView[] items) { AddRange(items); }
        /// <summary>
        /// Adds the source's elements in its enumeration order; the new collection holds the same
        /// references, not copies.
        /// </summary>
        public IViewCollection(IViewCollection items) { AddRange(items); }

        public virtual void AddRange(IView[] items)
        {
            // A null array makes foreach throw before anything is added.
            foreach (IView item in items) { List.Add(item); }
        }
        public virtual void AddRange(IViewCollection items)
        {
            foreach (IView item in items) { List.Add(item); }
        }

        public virtual void Add(IView value) { List.Add(value); }
        public virtual bool Contains(IView value) { return List.Contains(value); }
        public virtual int IndexOf(IView value) { return List.IndexOf(value); }        
        public virtual void Insert(int index, IView value) { List.Insert(index, value); }
        
        public virtual IView this[int index] 
        { 
            get { return (IView)(List[index]); }
            set { List[index] = value; }
        }

        public virtual void Remove(IView value) { List.Remove(value); }
        /// <summary>
        /// Hides the base GetEnumerator, so foreach over this type yields IView loop variables
        /// without caller-side casts.
        /// </summary>
        public virtual IViewCollection.Enumerator GetEnumerator() { return new Enumerator(this); }

        public class Enumerator: System.Collections.IEnumerator
        {
            System.Collections.IEnumerator wrapped;

            public Enumerator(IViewCollection collection)
            {
                // The cast selects CollectionBase's enumerator; calling this class's GetEnumerator
                // here would build another Enumerator and recurse without end.
                this.wrapped = ((CollectionBase)collection).GetEnumerator();
            }

            public IView Current 
            {
                get { return (IView)(wrapped.Current); }
            }

            object System.Collections.IEnumerator.Current 
            {
                // Non-generic callers get the same cast element as the typed Current.
                get { return (IView)(wrapped.Current); }
            }

            public bool MoveNext() { return wrapped.MoveNext(); }
            public void Reset() { wrapped.Reset(); }    
        }
    }
}
