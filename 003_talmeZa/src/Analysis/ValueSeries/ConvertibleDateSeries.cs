/*
 * Stores a per-bar sequence of ConvertibleDate values on top of ValueSeries and builds lazy views
 * over it. Each new bar copies the previous value, and an explicit interface gives raw read, write
 * and append access to the backing list. Offset, the conversions and the arithmetic operators
 * return nested private series that hold references to their operands and compute an element only
 * when it is indexed, so (a + b).Offset(1) becomes a small tree that is evaluated on every read.
 * The views take Count and RealCount from their operands and pass CurrentLimiter settings down to
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using talmeZa.Data;
using talmeZa.Analysis.Internal;

namespace talmeZa.Analysis.ValueSeries
{
    /// <summary>
    /// Последовательность значений переменной типа ConvertibleDate.
    /// Используется для объявлений переменных									
    /// </summary>
    public class ConvertibleDateSeries : ValueSeries<ConvertibleDate>, IConvertibleDateSeriesModifyValue
    {
        /// <summary>
        /// The defaultValue constructors use keepValueIntrabar false unless it is given; the
        /// parameterless forms pass no default value to ValueSeries.
        /// </summary>
        public ConvertibleDateSeries(ConvertibleDate defaultValue)
            : base(false, defaultValue)
        {
        }
        public ConvertibleDateSeries(bool keepValueIntrabar, ConvertibleDate defaultValue)
            : base(keepValueIntrabar, defaultValue)
        {
        }

        public ConvertibleDateSeries()
            : base(false)
        {
        }

        public ConvertibleDateSeries(bool keepValueIntrabar)
            : base(keepValueIntrabar)
        {
        }

        /// <summary>
        /// Extends storage by one entry. An empty list is seeded through Add with 0, and later
        /// entries repeat the last stored one, so a value carries forward until it is overwritten;
        /// for example, [a, b] becomes [a, b, b].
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
        /// Writes the backing list at a raw position with no Limiter shift; List index 0 is the
        /// first entry appended.
        /// </summary>
        void IConvertibleDateSeriesModifyValue.SetValue(int index, ConvertibleDate value)
        {
            List[index] = value;
        }

        /// <summary>
        /// Reads the same raw list position that SetValue writes.
        /// </summary>
        ConvertibleDate IConvertibleDateSeriesModifyValue.GetValue(int index)
        {
            return List[index];
        }

        /// <summary>
        /// Appends through Add, the same path AddNewValue uses for the first entry, rather than
        /// List.Add.
        /// </summary>
        void IConvertibleDateSeriesModifyValue.AddValue(ConvertibleDate value)
        {
            Add(value);
        }

        /// <summary>
        /// Возвращает значение, смещенное вглубь истории
        /// </summary>
        /// <param name="offset">Смещение (кол-во свечей)</param>
        /// <returns>Последовательность со смещением</returns>
        public ConvertibleDateSeries Offset(int offset)
        {
            // The view wraps the series Offset is called on, so calls chain: s.Offset(2).Offset(3)
            // builds a view over a view, and its index 0 reads s[3 + 2], five bars back.
            ConvertibleDateSeriesLimiter res = new ConvertibleDateSeriesLimiter(this);
            // If the new view's Limiter starts at 0, the test reduces to offset <= RealCount of
            // this series: with 10 values, offset 10 is accepted and offset 11 throws
            // NotEnoughDataException.
            if (res.Limiter + offset <= res.RealCount)
                res.Limiter = offset;
            else
                throw new NotEnoughDataException(offset, "Not enough data for offset: " + offset);
            return res;
        }

        #region convertors

        /// <summary>
        /// Неявное преобразование ConvertibleDateSeries в double
        /// </summary>
        /// <returns>Значение последовательности</returns>
        public static implicit operator double(ConvertibleDateSeries s)
        {
            // Reads the current element through Value and relies on an implicit conversion of that
            // value to double.
            return s.Value;
        }
        /// <summary>
        /// Неявное преобразование int в ConvertibleDateSeries
        /// </summary>
        /// <returns>Последовательность с постоянным значением</returns>
        public static implicit operator ConvertibleDateSeries(int value)
        {
            // Wraps the number as a constant series, so it can serve as an operand of the
            // operators below, as in s + 1.
            return new ConstConvertibleDateSeries(value);
        }
        /// <summary>
        /// Неявное преобразование double в ConvertibleDateSeries
        /// </summary>
        /// <param name="value">Значение double для преобразования</param>
        /// <returns>Последовательность с постоянным значением</returns>
        public static implicit operator ConvertibleDateSeries(double value)
        {
            // A double becomes a constant series in the same way as an int.
            return new ConstConvertibleDateSeries(value);
        }
        /// <summary>
        /// Неявное преобразование ConvertibleDateSeries в DateTime
        /// </summary>
        /// <returns>Значение последовательности</returns>
        public static implicit operator DateTime(ConvertibleDateSeries s)
        {
            // The same current-value read as the double conversion, converted to DateTime instead.
            return s.Value;
        }

        /// <summary>
        /// Неявное преобразование DateTime в ConvertibleDateSeries
        /// </summary>
        /// <param name="value">Значение для преобразования</param>
        /// <returns>Преобразованное в ConvertibleDateSeries значение</returns>
        public static implicit operator ConvertibleDateSeries(DateTime value)
        {
            return new ConstConvertibleDateSeries(value);
        }

        /// <summary>
        /// Неявное преобразование ConvertibleDateSeries в DoubleSeries
        /// </summary>
        /// <param name="s">Значение ConvertibleDateSeries</param>
        /// <returns>Преобразованное в DoubleSeries значение</returns>
        public static implicit operator DoubleSeries(ConvertibleDateSeries s)
        {
            // The wrapper reads s on every access, so later changes to s show up in the
            // DoubleSeries; its Count and RealCount are those of s.
            return new DoubleSeriesFromConvertibleDateSeries(s);
        }

        /// <summary>
        /// Неявное преобразование ConvertibleDateSeries в IntegerSeries
        /// </summary>
        /// <param name="s">Значение ConvertibleDateSeries</param>
        /// <returns>Преобразованное в IntegerSeries значение</returns>
        public static implicit operator IntegerSeries(ConvertibleDateSeries s)
        {
            // Like the DoubleSeries conversion, this gives a live integer view over s, not a copy
            // of its values.
            return new IntegerSeriesFromConvertibleDateSeries(s);
        }
        #endregion

        #region operations

        public static ConvertibleDateSeries operator +(ConvertibleDateSeries s1, ConvertibleDateSeries s2)
        {
            // Each operator returns a new node holding references to its operands; nothing is
            // computed until an element is indexed, and every read recomputes from the operands.
            return new ConvertibleDateSeriesSummation(s1, s2);
        }

        public static ConvertibleDateSeries operator +(ConvertibleDateSeries s)
        {
            return new ConvertibleDateSeriesPlus(s);
        }

        public static ConvertibleDateSeries operator -(ConvertibleDateSeries s1, ConvertibleDateSeries s2)
        {
            // Subtraction is just as lazy: at any index, s1 - s2 evaluates s1[index] - s2[index]
            // on each read.
            return new ConvertibleDateSeriesSubstraction(s1, s2);
        }

        public static ConvertibleDateSeries operator -(ConvertibleDateSeries s)
        {
            return new ConvertibleDateSeriesMinus(s);
        }

        public static ConvertibleDateSeries operator *(ConvertibleDateSeries s1, ConvertibleDateSeries s2)
        {
            return new ConvertibleDateSeriesMultiplication(s1, s2);
        }

        public static ConvertibleDateSeries operator /(ConvertibleDateSeries s1, ConvertibleDateSeries s2)
        {
            return new ConvertibleDateSeriesDivision(s1, s2);
        }

        /// <summary>
        /// Read-only view of another series shifted Limiter bars back; index 0 maps to Series[Limiter].
        /// </summary>
        private class ConvertibleDateSeriesLimiter : ConvertibleDateSeries, ISeriesLimiter
        {
            /// <summary>
            /// Held by reference, so values added to the source later are visible through the view.
            /// </summary>
            protected ConvertibleDateSeries Series;

            public ConvertibleDateSeriesLimiter(ConvertibleDateSeries s)
            {
                Series = s;
            }

            public override ConvertibleDate this[int index]
            {
                get
                {
                    // Index 0 of the view is Series[Limiter]; with Limiter 2, view[1] reads
                    // Series[3].
                    return Series[index + Limiter];
                }
                set
                {
                    throw new ApplicationException("Can't modify value in ConvertibleDateSeriesLimiter");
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
        /// Read-only DoubleSeries view that converts each ConvertibleDate element to double on
        /// access and passes its limiter setting to the wrapped series.
        /// </summary>
        private class DoubleSeriesFromConvertibleDateSeries : DoubleSeries, ISeriesLimiter
        {
            protected ConvertibleDateSeries Series;
            public DoubleSeriesFromConvertibleDateSeries(ConvertibleDateSeries s)
            {
                Series = s;
            }

            public override int Count
            {
                // Length follows the wrapped series, so the view grows as that series grows.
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
                    // Accepts 0 through RealCount inclusive; with RealCount 7, the value 7 is
                    // passed on and 8 throws ArgumentOutOfRangeException before the wrapped series
                    // changes.
                    if (value < 0 || value > RealCount)
                        throw new ArgumentOutOfRangeException("CurrentLimiter", value, "CurrentLimiter must be positive and less then values count + 1.");
                    ((ISeriesLimiter)Series).CurrentLimiter = value;
                }
            }

            public override double this[int index]
            {
                get
                {
                    // The index is not shifted here; limiter changes are passed to the wrapped
                    // series instead.
                    return Series[index];
                }
                set
                {
                    throw new NotSupportedException("DoubleSeriesFromConvertibleDateSeries values can't be modified");
                }
            }
        }

        /// <summary>
        /// Integer counterpart of the double view: each read converts Series[index] to int, and
        /// CurrentLimiter is checked and passed on in the same way.
        /// </summary>
        private class IntegerSeriesFromConvertibleDateSeries : IntegerSeries, ISeriesLimiter
        {
            protected ConvertibleDateSeries Series;
            public IntegerSeriesFromConvertibleDateSeries(ConvertibleDateSeries s)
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
                    throw new NotSupportedException("IntegerSeriesFromConvertibleDateSeries values can't be modified");
                }
            }
        }

        /// <summary>
        /// Shared base for the two-operand nodes. The result is only as long as the shorter
        /// operand, and limiter settings apply to both operands together.
        /// </summary>
        private class ConvertibleDateSeriesBinaryOperator : ConvertibleDateSeries, ISeriesLimiter
        {
            protected ConvertibleDateSeries Series1;
            protected ConvertibleDateSeries Series2;

            public ConvertibleDateSeriesBinaryOperator(ConvertibleDateSeries s1, ConvertibleDateSeries s2)
            {
                Series1 = s1;
                Series2 = s2;
            }

            public override int Count
            {
                // For example, operands with Count 10 and 7 give 7.
                get { return Math.Min(Series1.Count, Series2.Count); }
            }

            public override int RealCount
            {
                // RealCount also takes the minimum, which bounds both Offset and CurrentLimiter on
                // the result.
                get { return Math.Min(Series1.RealCount, Series2.RealCount); }
            }

            int ISeriesLimiter.CurrentLimiter
            {
                get
                {
                    // Reads the limiter from Series1 only; the setter gives both operands the same
                    // value, so when set through here this reading stands for both.
                    return ((ISeriesLimiter)Series1).CurrentLimiter;
                }
                set
                {
                    // The check uses the smaller RealCount, so a value valid for one operand but
                    // not the other, such as 8 with RealCounts 10 and 7, is rejected before either
                    // operand is touched.
                    if (value < 0 || value > RealCount)
                        throw new ArgumentOutOfRangeException("CurrentLimiter", value, "CurrentLimiter must be positive and less then values count + 1.");
                    ((ISeriesLimiter)Series1).CurrentLimiter = value;
                    ((ISeriesLimiter)Series2).CurrentLimiter = value;
                }
            }
        }

        private class ConvertibleDateSeriesSummation : ConvertibleDateSeriesBinaryOperator
        {
            public ConvertibleDateSeriesSummation(ConvertibleDateSeries s1, ConvertibleDateSeries s2) : base(s1, s2) { }

            public override ConvertibleDate this[int index]
            {
                get { return Series1[index] + Series2[index]; }
                set { throw new NotSupportedException("ConvertibleDateSeriesSummary values can't be modified"); }
            }
        }

        /// <summary>
        /// Shared base for one-operand nodes: length, history and limiter state all pass straight
        /// through to the single operand.
        /// </summary>
        private class ConvertibleDateSeriesUnaryOperator : ConvertibleDateSeries, ISeriesLimiter
        {
            protected ConvertibleDateSeries Series;

            public ConvertibleDateSeriesUnaryOperator(ConvertibleDateSeries s)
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
                    // Same 0 to RealCount range as the binary node, checked against the single
                    // operand.
                    if (value < 0 || value > RealCount)
                        throw new ArgumentOutOfRangeException("CurrentLimiter", value, "CurrentLimiter must be positive and less then values count + 1.");
                    ((ISeriesLimiter)Series).CurrentLimiter = value;
                }
            }
        }

        private class ConvertibleDateSeriesPlus : ConvertibleDateSeriesUnaryOperator
        {
            public ConvertibleDateSeriesPlus(ConvertibleDateSeries s) : base(s) { }

            public override ConvertibleDate this[int index]
            {
                get { return +Series[index]; }
                set { throw new NotSupportedException("ConvertibleDateSeriesPlus values can't be modified"); }
            }
        }

        private class ConvertibleDateSeriesSubstraction : ConvertibleDateSeriesBinaryOperator
        {
            public ConvertibleDateSeriesSubstraction(ConvertibleDateSeries s1, ConvertibleDateSeries s2) : base(s1, s2) { }

            public override ConvertibleDate this[int index]
            {
                get { return Series1[index] - Series2[index]; }
                set { throw new NotSupportedException("ConvertibleDateSeriesSubstraction values can't be modified"); }
            }
        }

        private class ConvertibleDateSeriesMinus : ConvertibleDateSeriesUnaryOperator
        {
            public ConvertibleDateSeriesMinus(ConvertibleDateSeries s) : base(s) { }

            public override ConvertibleDate this[int index]
            {
                get { return -Series[index]; }
                set { throw new NotSupportedException("ConvertibleDateSeriesMinus values can't be modified"); }
            }
        }

        private class ConvertibleDateSeriesMultiplication : ConvertibleDateSeriesBinaryOperator
        {
            public ConvertibleDateSeriesMultiplication(ConvertibleDateSeries s1, ConvertibleDateSeries s2) : base(s1, s2) { }

            public override ConvertibleDate this[int index]
            {
                get { return Series1[index] * Series2[index]; }
                set { throw new NotSupportedException("ConvertibleDateSeriesMultiplication values can't be modified"); }
            }
        }

        private class ConvertibleDateSeriesDivision : ConvertibleDateSeriesBinaryOperator
        {
            public ConvertibleDateSeriesDivision(ConvertibleDateSeries s1, ConvertibleDateSeries s2) : base(s1, s2) { }

            public override ConvertibleDate this[int index]
            {
                // Each read divides Series1[index] by Series2[index]; nothing is cached between
                // reads.
                get { return Series1[index] / Series2[index]; }
                set { throw new NotSupportedException("ConvertibleDateSeriesDivision values can't be modified"); }
            }
        }

        #endregion

    }
}
