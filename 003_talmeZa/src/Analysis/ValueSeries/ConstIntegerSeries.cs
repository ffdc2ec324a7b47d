/*
 * Integer series that returns one fixed value at every index and rejects writes. It keeps no list
 * and reports int.MaxValue for both Count and RealCount, so it behaves as endless history.
 */
using System;
using System.Collections.Generic;

namespace talmeZa.Analysis.ValueSeries
{
    public class ConstIntegerSeries : IntegerSeries
    {
        private int _const_value;
        public ConstIntegerSeries(int constValue)
            : base(true)
        {
            // List is cleared to null because the indexer never reads it.
            List = null;
            _const_value = constValue;
        }

        public override int this[int index]
        {
            get
            {
                return _const_value;
            }
            set
            {
                throw new System.NotSupportedException("Can't modify value in ConstIntegerSeries");
            }
        }

        public override int Count
        {
            get { return int.MaxValue; }
        }

        public override int RealCount
        {
            get { return int.MaxValue; }
        }
    }
}
