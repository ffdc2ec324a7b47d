/*
 * Keeps a per-bar sequence of ConvertibleTime values in ValueSeries storage and builds lazy views
 * over it. A new bar repeats the last value, and an explicit interface reads, overwrites or
 * appends raw list entries. Offset, the conversions and the arithmetic operators each return a
 * private node that references its operands and computes elements only on access, so chained
 * expressions form a tree that is walked on every read. These nodes take their lengths from their
 * operands and push CurrentLimiter values down to them after a range check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using talmeZa.Data;
using talmeZa.Analysis.Internal;

namespace talmeZa.Analysis.ValueSeries
{
    /// <summary>
    /// Последовательность значений переменной типа ConvertibleTime.
    /// Используется для объявлений переменных									
    /// </summary>
    public class ConvertibleTimeSeries : ValueSeries<ConvertibleTime>, IConvertibleTimeSeriesModifyValue
    {
        /// <summary>
        /// Without keepValueIntrabar these constructors pass false; the overloads without
        /// defaultValue give ValueSeries no default.
        /// </summary>
        public ConvertibleTimeSeries(ConvertibleTime defaultValue)
            : base(false, defaultValue)
        {
        }
        public ConvertibleTimeSeries(bool keepValueIntrabar, ConvertibleTime defaultValue)
            : base(keepValueIntrabar, defaultValue)
        {
        }

        public ConvertibleTimeSeries()
            : base(false)
        {
        }

        public ConvertibleTimeSeries(bool keepValueIntrabar)
            : base(keepValueIntrabar)
        {
        }

        /// <summary>
        /// Grows storage by one entry. On an empty list the first entry is added through Add with
        /// 0; otherwise the last entry is copied, so [t1, t2] becomes [t1, t2, t2] and a value
        /// persists until it is overwritten.
        /// </summary>
        protected override void AddNewValue()
        {
            int cnt = List.Count;
            if (cnt == 0)
                Add(0);
            else
                List.Add(List[cnt - 1]);
        }

        /// <summary>
        /// Raw list write: no Limiter shift is applied, and List index 0 is the earliest appended
        /// entry.
        /// </summary>
        void IConvertibleTimeSeriesModifyValue.SetValue(int index, ConvertibleTime value)
        {
            List[index] = value;
        }

        /// <summary>
        /// Returns the raw list entry at the same position SetValue uses.
        /// </summary>
        ConvertibleTime IConvertibleTimeSeriesModifyValue.GetValue(int index)
        {
            return List[index];
        }

        /// <summary>
        /// Goes through Add rather than List.Add, matching how AddNewValue seeds the first entry.
        /// </summary>
        void IConvertibleTimeSeriesModifyValue.AddValue(ConvertibleTime value)
        {
            Add(value);
        }

        /// <summary>
        /// Возвращает значение, смещенное вглубь истории
        /// </summary>
        /// <param name="offset">Смещение (кол-во свечей)</param>
        /// <returns>Последовательность со смещением</returns>
        public ConvertibleTimeSeries Offset(int offset)
        {
            // The view wraps whichever series Offset is called on, so offsets add up:
            // s.Offset(1).Offset(4) reads s[index + 4 + 1].
            ConvertibleTimeSeriesLimiter res = new ConvertibleTimeSeriesLimiter(this);
            // When the fresh view's Limiter is 0, this becomes offset <= RealCount of this series;
            // with 6 values, offset 6 passes and offset 7 throws NotEnoughDataException.
            if (res.Limiter + offset <= res.RealCount)
                res.Limiter = offset;
            else
                throw new NotEnoughDataException(offset, "Not enough data for offset: " + offset);
            return res;
        }

        #region convertors

        /// <summary>
        /// Неявное преобразование ConvertibleTimeSeries в double
        /// </summary>
        /// <returns>Значение последовательности</returns>
        public static implicit operator double(ConvertibleTimeSeries s)
        {
            // Takes the current element through Value and relies on its implicit conversion to
            // double.
            return s.Value;
        }
        /// <summary>
        /// Неявное преобразование int в ConvertibleTimeSeries
        /// </summary>
        /// <returns>Последовательность с постоянным значением</returns>
        public static implicit operator ConvertibleTimeSeries(int value)
        {
            // Lets a plain number act as an operand, as in s * 2, by wrapping it as a constant
            // series.
            return new ConstConvertibleTimeSeries(value);
        }
        /// <summary>
        /// Неявное преобразование double в ConvertibleTimeSeries
        /// </summary>
        /// <param name="value">Значение double для преобразования</param>
        /// <returns>Последовательность с постоянным значением</returns>
        public static implicit operator ConvertibleTimeSeries(double value)
        {
            // A double is wrapped as a constant series in the same way.
            return new ConstConvertibleTimeSeries(value);
        }
        /// <summary>
        /// Неявное преобразование ConvertibleTimeSeries в TimeSpan
        /// </summary>
        /// <returns>Значение последовательности</returns>
        public static implicit operator TimeSpan(ConvertibleTimeSeries s)
        {
            // Current value, as for the double conversion, but converted to TimeSpan.
            return s.Value;
        }

        /// <summary>
        /// Неявное преобразование DateTime в ConvertibleTimeSeries
        /// </summary>
        /// <param name="value">Значение для преобразования</param>
        /// <returns>Преобразованное в ConvertibleTimeSeries значение</returns>
        public static implicit operator ConvertibleTimeSeries(DateTime value)
        {
            // A DateTime is also accepted here and wrapped as a constant series, like the numeric
            // conversions.
            return new ConstConvertibleTimeSeries(value);
        }

        /// <summary>
        /// Неявное преобразование ConvertibleTimeSeries в DoubleSeries
        /// </summary>
        /// <param name="s">Значение ConvertibleTimeSeries</param>
        /// <returns>Преобразованное в DoubleSeries значение</returns>
        public static implicit operator DoubleSeries(ConvertibleTimeSeries s)
        {
            // The returned view keeps a reference to s and reads it on every access, so it tracks
            // later changes to s.
            return new DoubleSeriesFromConvertibleTimeSeries(s);
        }

        /// <summary>
		/// Неявное преобразование ConvertibleTimeSeries в IntegerSeries
		/// </summary>
		/// <param name="s">Значение ConvertibleTimeSeries</param>
		/// <returns>Преобразованное в IntegerSeries значение</returns>
		public static implicit operator IntegerSeries(ConvertibleTimeSeries s)
		{
			// Same live wrapping as the DoubleSeries conversion, producing int elements.
			return new IntegerSeriesFromConvertibleTimeSeries(s);
		}
        #endregion

        #region operations

        public static ConvertibleTimeSeries operator +(ConvertibleTimeSeries s1, ConvertibleTimeSeries s2)
        {
            // Operators only build nodes that reference their operands; each indexed read
            // evaluates the operation afresh.
            return new ConvertibleTimeSeriesSummation(s1, s2);
        }

        public static ConvertibleTimeSeries operator +(ConvertibleTimeSeries s)
        {
            return new ConvertibleTimeSeriesPlus(s);
        }

        public static ConvertibleTimeSeries operator -(ConvertibleTimeSeries s1, ConvertibleTimeSeries s2)
        {
            // For example, (a - b)[2] evaluates a[2] - b[2] at the moment it is read.
            return new ConvertibleTimeSeriesSubstraction(s1, s2);
        }

        public static ConvertibleTimeSeries operator -(ConvertibleTimeSeries s)
        {
            return new ConvertibleTimeSeriesMinus(s);
        }

        public static ConvertibleTimeSeries operator *(ConvertibleTimeSeries s1, ConvertibleTimeSeries s2)
        {
            return new ConvertibleTimeSeriesMultiplication(s1, s2);
        }

        public static ConvertibleTimeSeries operator /(ConvertibleTimeSeries s1, ConvertibleTimeSeries s2)
        {
            return new ConvertibleTimeSeriesDivision(s1, s2);
        }

        /// <summary>
        /// Read-only view of another series shifted Limiter bars back; index 0 maps to Series[Limiter].
        /// </summary>
        private class ConvertibleTimeSeriesLimiter : ConvertibleTimeSeries, ISeriesLimiter
        {
            /// <summary>
            /// Kept by reference, so entries appended to the source later appear through the view.
            /// </summary>
            protected ConvertibleTimeSeries Series;

            public ConvertibleTimeSeriesLimiter(ConvertibleTimeSeries s)
            {
                Series = s;
            }

            public override ConvertibleTime this[int index]
            {
                get
                {
                    // View index 0 maps to Series[Limiter]; with Limiter 3, view[2] reads
                    // Series[5].
                    return Series[index + Limiter];
                }
                set
                {
                    throw new ApplicationException("Can't modify value in ConvertibleTimeSeriesLimiter");
                }
            }

            public override int Count
            {
                // Looking back Limiter bars leaves Limiter fewer values visible.
                get { return Series.Count - Limiter; }
            }

            public override int RealCount
            {
                // RealCount is shifted like Count, so Offset calls on a limiter check against the
                // history still visible through it.
                get { return Series.RealCount - Limiter; }
            }
        }

        /// <summary>
        /// DoubleSeries view that converts each ConvertibleTime element on read and passes limiter
        /// settings through to the wrapped series.
        /// </summary>
        private class DoubleSeriesFromConvertibleTimeSeries : DoubleSeries, ISeriesLimiter
        {
            protected ConvertibleTimeSeries Series;
            public DoubleSeriesFromConvertibleTimeSeries(ConvertibleTimeSeries s)
            {
                Series = s;
            }

            public override int Count
            {
                // Length follows the wrapped series and grows with it.
                get { return Series.Count; }
            }

            public override int RealCount
            {
                get { return Series.RealCount; }
            }

            int ISeriesLimiter.CurrentLimiter
            {
                get
                {
                    return ((ISeriesLimiter)Series).CurrentLimiter;
                }
                set
                {
                    // Valid range is 0 through RealCount inclusive; with RealCount 4, the value 4
                    // is passed on and 5 throws ArgumentOutOfRangeException.
                    if (value < 0 || value > RealCount)
                        throw new ArgumentOutOfRangeException("CurrentLimiter", value, "CurrentLimiter must be positive and less then values count + 1.");
                    ((ISeriesLimiter)Series).CurrentLimiter = value;
                }
            }

            public override double this[int index]
            {
                get
                {
                    // No index shift happens here; limiting is handed to the wrapped series
                    // through CurrentLimiter.
                    return Series[index];
                }
                set
                {
                    throw new NotSupportedException("DoubleSeriesFromConvertibleTimeSeries values can't be modified");
                }
            }
        }

        /// <summary>
        /// Integer form of the double view: Series[index] is converted to int on each read, with
        /// the same CurrentLimiter check and forwarding.
        /// </summary>
        private class IntegerSeriesFromConvertibleTimeSeries : IntegerSeries, ISeriesLimiter
        {
            protected ConvertibleTimeSeries Series;
            public IntegerSeriesFromConvertibleTimeSeries(ConvertibleTimeSeries s)
            {
                Series = s;
            }

            public override int Count
            {
                get { return Series.Count; }
            }

            public override int RealCount
            {
                get { return Series.RealCount; }
            }

            int ISeriesLimiter.CurrentLimiter
            {
                get
                {
                    return ((ISeriesLimiter)Series).CurrentLimiter;
                }
                set
                {
                    if (value < 0 || value > RealCount)
                        throw new ArgumentOutOfRangeException("CurrentLimiter", value, "CurrentLimiter must be positive and less then values count + 1.");
                    ((ISeriesLimiter)Series).CurrentLimiter = value;
                }
            }

            public override int this[int index]
            {
                get
                {
                    return Series[index];
                }
                set
                {
                    throw new NotSupportedException("IntegerSeriesFromConvertibleTimeSeries values can't be modified");
                }
            }
        }

        /// <summary>
        /// Base for the two-operand nodes. Length and history are limited by the shorter operand,
        /// and a limiter value is applied to both operands at once.
        /// </summary>
        private class ConvertibleTimeSeriesBinaryOperator : ConvertibleTimeSeries, ISeriesLimiter
        {
            protected ConvertibleTimeSeries Series1;
            protected ConvertibleTimeSeries Series2;

            public ConvertibleTimeSeriesBinaryOperator(ConvertibleTimeSeries s1, ConvertibleTimeSeries s2)
            {
                Series1 = s1;
                Series2 = s2;
            }

            public override int Count
            {
                // For example, Count 12 and Count 5 operands give a result of Count 5.
                get { return Math.Min(Series1.Count, Series2.Count); }
            }

            public override int RealCount
            {
                // The minimum RealCount is what Offset and CurrentLimiter on the result are
                // checked against.
                get { return Math.Min(Series1.RealCount, Series2.RealCount); }
            }

            int ISeriesLimiter.CurrentLimiter
            {
                get
                {
                    // Only Series1 is consulted; setting through this node keeps both operands at
                    // the same value.
                    return ((ISeriesLimiter)Series1).CurrentLimiter;
                }
                set
                {
                    // Because RealCount is the smaller of the two, a value such as 9 with
                    // RealCounts 12 and 5 fails here before either operand is changed.
                    if (value < 0 || value > RealCount)
                        throw new ArgumentOutOfRangeException("CurrentLimiter", value, "CurrentLimiter must be positive and less then values count + 1.");
                    ((ISeriesLimiter)Series1).CurrentLimiter = value;
                    ((ISeriesLimiter)Series2).CurrentLimiter = value;
                }
            }
        }

        private class ConvertibleTimeSeriesSummation : ConvertibleTimeSeriesBinaryOperator
        {
            public ConvertibleTimeSeriesSummation(ConvertibleTimeSeries s1, ConvertibleTimeSeries s2) : base(s1, s2) { }

            public override ConvertibleTime this[int index]
            {
                get { return Series1[index] + Series2[index]; }
                set { throw new NotSupportedException("ConvertibleTimeSeriesSummary values can't be modified"); }
            }
        }

        /// <summary>
        /// Base for one-operand nodes, passing length, history and limiter state straight through
        /// to the operand.
        /// </summary>
        private class ConvertibleTimeSeriesUnaryOperator : ConvertibleTimeSeries, ISeriesLimiter
        {
            protected ConvertibleTimeSeries Series;

            public ConvertibleTimeSeriesUnaryOperator(ConvertibleTimeSeries s)
            {
                Series = s;
            }

            public override int Count
            {
                get { return Series.Count; }
            }

            public override int RealCount
            {
                get { return Series.RealCount; }
            }

            int ISeriesLimiter.CurrentLimiter
            {
                get
                {
                    return ((ISeriesLimiter)Series).CurrentLimiter;
                }
                set
                {
                    // Checked against the single operand's RealCount, with the same inclusive
                    // range as the binary node.
                    if (value < 0 || value > RealCount)
                        throw new ArgumentOutOfRangeException("CurrentLimiter", value, "CurrentLimiter must be positive and less then values count + 1.");
                    ((ISeriesLimiter)Series).CurrentLimiter = value;
                }
            }
        }

        private class ConvertibleTimeSeriesPlus : ConvertibleTimeSeriesUnaryOperator
        {
            public ConvertibleTimeSeriesPlus(ConvertibleTimeSeries s) : base(s) { }

            public override ConvertibleTime this[int index]
            {
                get { return +Series[index]; }
                set { throw new NotSupportedException("ConvertibleTimeSeriesPlus values can't be modified"); }
            }
        }

        private class ConvertibleTimeSeriesSubstraction : ConvertibleTimeSeriesBinaryOperator
        {
            public ConvertibleTimeSeriesSubstraction(ConvertibleTimeSeries s1, ConvertibleTimeSeries s2) : base(s1, s2) { }

            public override ConvertibleTime this[int index]
            {
                get { return Series1[index] - Series2[index]; }
                set { throw new NotSupportedException("ConvertibleTimeSeriesSubstraction values can't be modified"); }
            }
        }

        private class ConvertibleTimeSeriesMinus : ConvertibleTimeSeriesUnaryOperator
        {
            public ConvertibleTimeSeriesMinus(ConvertibleTimeSeries s) : base(s) { }

            public override ConvertibleTime this[int index]
            {
                get { return -Series[index]; }
                set { throw new NotSupportedException("ConvertibleTimeSeriesMinus values can't be modified"); }
            }
        }

        private class ConvertibleTimeSeriesMultiplication : ConvertibleTimeSeriesBinaryOperator
        {
            public ConvertibleTimeSeriesMultiplication(ConvertibleTimeSeries s1, ConvertibleTimeSeries s2) : base(s1, s2) { }

            public override ConvertibleTime this[int index]
            {
                get { return Series1[index] * Series2[index]; }
                set { throw new NotSupportedException("ConvertibleTimeSeriesMultiplication values can't be modified"); }
            }
        }

        private class ConvertibleTimeSeriesDivision : ConvertibleTimeSeriesBinaryOperator
        {
            public ConvertibleTimeSeriesDivision(ConvertibleTimeSeries s1, ConvertibleTimeSeries s2) : base(s1, s2) { }

            public override ConvertibleTime this[int index]
            {
                // Computed at read time from Series1[index] and Series2[index]; no result is
                // stored.
                get { return Series1[index] / Series2[index]; }
                set { throw new NotSupportedException("ConvertibleTimeSeriesDivision values can't be modified"); }
            }
        }

        #endregion

    }
}
