/*
 * Keeps an ordered, serializable list of PlugInInfo entries on top of CollectionBase, so the
 * scanner can write it to disk with BinaryFormatter and the loader can read it back. Each member
 * forwards to the inherited List and casts items back to PlugInInfo on the way out, so callers get
 * typed access without casts of their own. The + operator and both AddRange overloads copy entries
 * in order and keep duplicates. The nested enumerator wraps the base list enumerator so that
 * foreach yields PlugInInfo.
 */
using System;
using System.Collections;

namespace melretix.Application.PlugIns.Collections
{
    /// <summary>
    /// Represent a collection of PlugInInfo.
    /// </summary>
    [Serializable]
    public class PlugInInfoCollection : System.Collections.CollectionBase
    {
        #region Constructors

        public PlugInInfoCollection() : base()
        {
        }

        /// <summary>
        /// Copies the entries of value in order; a null value throws when AddRange reads its Count.
        /// </summary>
        public PlugInInfoCollection(PlugInInfoCollection value)
        {
            this.AddRange(value);
        }

        public PlugInInfoCollection(PlugInInfo[] value)
        {
            this.AddRange(value);
        }
        #endregion

        #region Operators Overloads
        /// <summary>
        /// Builds a new collection holding c1's entries followed by c2's, leaving both operands
        /// unchanged; for example, two entries plus three gives five, with duplicates kept. A null
        /// operand throws when its Count is read.
        /// </summary>
        public static PlugInInfoCollection operator +(PlugInInfoCollection c1, PlugInInfoCollection c2)
        {
            PlugInInfoCollection rv = new PlugInInfoCollection();
            for (int i = 0; i < c1.Count; i++)
                rv.Add(c1[i]);
            for (int i = 0; i < c2.Count; i++)
                rv.Add(c2[i]);
            return rv;
        }

        #endregion


        public PlugInInfo this[int index]
        {
            get { return ((PlugInInfo)(this.List[index])); }
            set { this.List[index] = value; }
        }

        /// <summary>
        /// Returns the index at which the entry was placed, which is the previous Count because
        /// List appends at the end.
        /// </summary>
        public int Add(PlugInInfo value)
        {
            return (this.List.Add(value));
        }

        public void AddRange(PlugInInfo[] value)
        {
            for (int i = 0; (i < value.Length); i = (i + 1))
                this.Add(value[i]);
        }

        public void AddRange(PlugInInfoCollection value)
        {
            for (int i = 0; (i < value.Count); i = (i + 1))
                this.Add(value[i]);
        }

        public bool Contains(PlugInInfo value)
        {
            return (this.List.Contains(value));
        }

        public void CopyTo(PlugInInfo[] array, int index)
        {
            this.List.CopyTo(array, index);
        }

        public int IndexOf(PlugInInfo value)
        {
            return (this.List.IndexOf(value));
        }

        public void Insert(int index, PlugInInfo value)
        {
            this.List.Insert(index, value);
        }

        /// <summary>
        /// Declared with new to hide CollectionBase.GetEnumerator, so foreach over a variable typed
        /// as this collection binds here and yields PlugInInfo without a cast.
        /// </summary>
        public new PlugInInfoEnumerator GetEnumerator()
        {
            return new PlugInInfoEnumerator(this);
        }

        public void Remove(PlugInInfo value)
        {
            this.List.Remove(value);
        }

        public class PlugInInfoEnumerator : IEnumerator
        {
            private IEnumerator baseEnumerator;
            private IEnumerable temp;

            /// <summary>
            /// Takes the inner list's enumerator at construction, so the usual list enumerator
            /// rules apply: changing the collection afterwards makes MoveNext throw.
            /// </summary>
            public PlugInInfoEnumerator(PlugInInfoCollection mappings)
            {
                this.temp = ((IEnumerable)(mappings));
                this.baseEnumerator = temp.GetEnumerator();
            }

            public PlugInInfo Current
            {
                get { return ((PlugInInfo)(baseEnumerator.Current)); }
            }

            object IEnumerator.Current
            {
                get { return baseEnumerator.Current; }
            }

            public bool MoveNext()
            {
                return baseEnumerator.MoveNext();
            }

            bool IEnumerator.MoveNext()
            {
                return baseEnumerator.MoveNext();
            }

            public void Reset()
            {
                baseEnumerator.Reset();
            }

            void IEnumerator.Reset()
            {
                baseEnumerator.Reset();
            }
        }
    }
}
