using System;
using System.Collections;
using System.Collections.Generic;
using melretix.Collections.Generic;

namespace melretix.Drawing.Charts.Components.Collections
{
    /// <summary>
    /// Represents a collection of <see cref="DataPoint"/> objects.
    /// Stores a global extrema, which can be determined
    /// in constant time.
    /// </summary>
    [Serializable]
    public class DataPointCollection
        : GenericProtectedListCollectionBase<DataPoint>
    {
        /// <summary>
        /// These hold the extremes of every point except the last one, so MaxY and MinY combine
        /// them with the last point in constant time.
        /// </summary>
        private double _max_y_without_last = double.NegativeInfinity;
        private double _min_y_without_last = double.PositiveInfinity;
        /// <summary>
        /// Initializes a new instance of <see cref="DataPointCollection"/>
        /// </summary>
        public DataPointCollection() {
        }
        public DataPointCollection(DataPointCollection value) {
            AddRange(value);
        }
        public DataPointCollection(DataPoint[] value) {
            AddRange(value);
        }
        /// <summary>
        /// Adds a value to the end of the <see cref="DataPointCollection"/>.
        /// </summary>
        /// <param name="value">The <see cref="DataPoint"/> value to be added 
        /// to the end of the <see cref="DataPointCollection"/>.</param>
        public virtual void Add(DataPoint value) {
            // Before the new point is appended, the previous last point is folded into the stored
            // extremes. Example: with Y values 2 and 7 stored, adding 5 folds 7 in, giving max 7
            // and min 2.
            if (Count > 0) {
                if (this[Count - 1].Y > _max_y_without_last) {
                    _max_y_without_last = this[Count - 1].Y;
                }
                if (this[Count - 1].Y < _min_y_without_last) {
                    _min_y_without_last = this[Count - 1].Y;
                }
            }
            List.Add(value);
        }
        /// <summary>
        /// Adds an array of <see cref="DataPoint"/> objects to the end 
        /// of the <see cref="DataPointCollection"/>.
        /// </summary>
        /// <param name="value">An array of type <see cref="DataPoint"/> that 
        /// contains the values to be added to the end of the <see cref="DataPointCollection"/>.</param>
        public virtual void AddRange(DataPoint[] value) {
            for (int i = 0; i < value.Length; i++) {
                Add(value[i]);
            }
        }
        /// <summary>
        /// Adds the contents of another <see cref="DataPointCollection"/> to the end 
        /// of this one.
        /// </summary>
        /// <param name="value">A <see cref="DataPointCollection"/> containing the 
        /// values to be added to the end of this one.</param>
        public virtual void AddRange(DataPointCollection value) {
            for (int i = 0; i < value.Count; i++) {
                Add(value[i]);
            }
        }
        /// <summary>
        /// Gets the value at a specific index.
        /// </summary>
        public virtual DataPoint this[int index] {
            get { return (DataPoint)List[index]; }
        }
        /// <summary>
        /// Gets a value indicating whether the <see cref="DataPointCollection"/> 
        /// contains a specific entry.
        /// </summary>
        /// <param name="value">A <see cref="DataPoint"/> entry to search for.</param>
        /// <returns>A value indicating whether the <see cref="DataPointCollection"/> 
        /// contains the specified <see cref="DataPoint"/>.</returns>
        public virtual bool Contains(DataPoint value) {
            return List.Contains(value);
        }
        /// <summary>
        /// Copies the <see cref="DataPointCollection"/> values to a one-dimensional 
        /// <see cref="Array"/> instance beginning at the specified index.
        /// </summary>
        /// <param name="array">The <see cref="Array"/> that is the destination of the 
        /// values copied from <see cref="DataPointCollection"/>.</param>
        /// <param name="index">The index in <paramref name="array"/> where copying begins.</param>
        public virtual void CopyTo(DataPoint[] array, int index) {
            List.CopyTo(array, index);
        }
        // Return -1 if not found.
        /// <summary>
        /// Returns the index of a <see cref="DataPoint"/> in 
        /// the <see cref="DataPointCollection"/> or -1 if not found.
        /// </summary>
        /// <param name="value">The <see cref="DataPoint"/> to locate in the <see cref="DataPointCollection"/>.</param>
        /// <returns>The zero-based index of the entry of <see cref="DataPoint"/> 
        /// in the <see cref="DataPointCollection"/>, if found; otherwise, -1.</returns>
        public virtual int IndexOf(DataPoint value) {
            return List.IndexOf(value);
        }
        /// <summary>
        /// Returns an enumerator that iterates through the <see cref="DataPointCollection"/>.
        /// </summary>
        /// <returns>An <see cref="IEnumerator"/> object used to iterate through the <see cref="DataPointCollection"/>.</returns>
        public virtual DataPointEnumerator GetEnumerator() {
            return new DataPointEnumerator(this);
        }
        /// <summary>
        /// Clears the collection.
        /// </summary>
        public new void Clear() {
            base.Clear();
            // Resets to the empty-collection sentinels that MaxY and MinY return when Count is 0.
            _max_y_without_last = double.NegativeInfinity;
            _min_y_without_last = double.PositiveInfinity;
        }
        /// <summary>
        /// Returns the range of values
        /// </summary>
        /// <param name="max">The maximum y coordinate.</param>
        /// <param name="min">The minimal y coordinate.</param>
        public virtual void GetGlobalExtremums(out double max, out double min) {
            max = MaxY;
            min = MinY;
        }
        /// <summary>
        /// The maximum y coordinate in the collection or 
        /// Double.NegativeInfinity if no datapoints were added.
        /// </summary>
        public virtual double MaxY {
            get {
                if (Count == 0) {
                    return _max_y_without_last;
                }
                // Example: if the stored max is 7 and the last point has Y 9, the result is 9.
                return (_max_y_without_last >= this[Count - 1].Y) ? _max_y_without_last : this[Count-1].Y;
            }
        }
        /// <summary>
        /// The minimal y coordinate in the collection
        /// or Double.PositiveInfinity if no datapoints were added.
        /// </summary>
        public virtual double MinY {
            get {
                if (Count == 0) {
                    return _min_y_without_last;
                }
                return (_min_y_without_last <= this[Count-1].Y) ? _min_y_without_last : this[Count-1].Y;
            }
        }
        public class DataPointEnumerator : IEnumerator
        {
            IEnumerator baseEnumerator;
            IEnumerable temp;
            /// <summary>
            /// Initializes new <see cref="DataPointCollection.DataPointEnumerator"/>
            /// to iterate over the <see cref="DataPointCollection"/>.
            /// </summary>
            /// <param name="mappings">The <see cref="DataPointCollection"/> to iterate over</param>
            public DataPointEnumerator(DataPointCollection mappings) {
                // The collection is cast to IEnumerable so that the base list enumerator is used
                // rather than this type's own GetEnumerator, which would recurse.
                temp = mappings;
                baseEnumerator = temp.GetEnumerator();
            }
            /// <summary>
            /// Gets the current element in the collection
            /// </summary>
            public DataPoint Current { get { return (DataPoint)(baseEnumerator.Current); } }
            object IEnumerator.Current { get { return baseEnumerator.Current; } }
            /// <summary>
            /// Advances the enumerator to the next element of the collection
            /// </summary>
            /// <returns>
            /// true if the enumerator was successfully advanced to the next element; 
            /// false if the enumerator has passed the end of the collection.
            /// </returns>
            public bool MoveNext() { return baseEnumerator.MoveNext(); }
            bool IEnumerator.MoveNext() { return baseEnumerator.MoveNext(); }
            /// <summary>
            /// Sets the enumerator to its initial position, which is before the first element in the collection
            /// </summary>
            public void Reset() { baseEnumerator.Reset(); }
            void IEnumerator.Reset() { baseEnumerator.Reset(); }
        }
    }
}
