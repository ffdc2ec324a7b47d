/*
 * List of doubles with extra constructors that copy the items of another DoubleCollection, or of
 * an array, into the new list.
 */
using System;
using System.Collections.Generic;

namespace melretix.Collections.Specialized {
    /// <summary>
    /// Represents a collection of double values.
    /// </summary>
    [Serializable]
    public class DoubleCollection : System.Collections.Generic.List<double> {
        public DoubleCollection() {
        }
        public DoubleCollection(DoubleCollection value) {
            AddRange(value);
        }
        public DoubleCollection(double[] value) {
            AddRange(value);
        }
    }
}
