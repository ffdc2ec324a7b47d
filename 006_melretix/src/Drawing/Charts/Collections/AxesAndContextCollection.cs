/*
 * Typed collection of AxesAndContext items built on the non-generic CollectionBase. Each add,
 * insert, lookup and removal goes through the base List, and items are cast back to AxesAndContext
 * on read. A nested Enumerator wraps the base enumerator, so foreach yields typed items without
 * explicit casts.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using melretix.Collections.Generic;

namespace melretix.Drawing.Charts.Collections {
    internal class AxesAndContextCollection : CollectionBase
    {
        public AxesAndContextCollection() { }

        public AxesAndContextCollection(AxesAndContext[] items) { AddRange(items); }

        public AxesAndContextCollection(AxesAndContextCollection items) { AddRange(items); }

        public virtual void AddRange(AxesAndContext[] items)
        {
            foreach (AxesAndContext element in items)
            {
                // Going through CollectionBase.List runs the base OnValidate and OnInsert hooks
                // for each element, and by default OnValidate rejects null with
                // ArgumentNullException.
                this.List.Add(element);
            }
        }

        public virtual void AddRange(AxesAndContextCollection items)
        {
            foreach (AxesAndContext element in items)
            {
                this.List.Add(element);
            }
        }

        public virtual void Add(AxesAndContext value)
        {
            this.List.Add(value);
        }

        public virtual bool Contains(AxesAndContext value)
        {
            return this.List.Contains(value);
        }

        public virtual int IndexOf(AxesAndContext value)
        {
            return this.List.IndexOf(value);
        }

        public virtual void Insert(int index, AxesAndContext value)
        {
            this.List.Insert(index, value);
        }

        public virtual AxesAndContext this[int index]
        {
            // An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from the base
            // list.
            get { return (AxesAndContext)this.List[index]; }
            set { this.List[index] = value; }
        }

        /// <summary>
        /// CollectionBase's IList.Remove throws ArgumentException when the value is not present,
        /// rather than returning quietly.
        /// </summary>
        public virtual void Remove(AxesAndContext value)
        {
            this.List.Remove(value);
        }

        /// <summary>
        /// Returning the nested type lets foreach bind to it by pattern, so Current is typed as
        /// AxesAndContext.
        /// </summary>
        public virtual AxesAndContextCollection.Enumerator GetEnumerator()
        {
            return new Enumerator(this);
        }

        public class Enumerator : IEnumerator
        {
            private IEnumerator wrapped;

            public Enumerator(AxesAndContextCollection collection)
            {
                // The cast selects CollectionBase's enumerator; calling the collection's own
                // GetEnumerator here would build another Enumerator each time and never end.
                this.wrapped = ((CollectionBase)collection).GetEnumerator();
            }

            public AxesAndContext Current
            {
                get { return (AxesAndContext)(this.wrapped.Current); }
            }

            object IEnumerator.Current
            {
                get { return (AxesAndContext)(this.wrapped.Current); }
            }

            /// <summary>
            /// Like the wrapped enumerator, this throws InvalidOperationException if the collection
            /// changes during iteration.
            /// </summary>
            public bool MoveNext()
            {
                return this.wrapped.MoveNext();
            }

            public void Reset()
            {
                this.wrapped.Reset();
            }
        }
    }
}
