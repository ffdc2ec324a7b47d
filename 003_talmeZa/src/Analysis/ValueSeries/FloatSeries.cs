/*
 * Adds direct value access, offset views and operator syntax to float series. Arithmetic and
 * comparison operators build small private wrapper series that keep references to their operands
 * and compute each element only when it is read, so an expression such as a + b * 2f is evaluated
 * per index on demand. Wrappers report the smaller of their operands' counts, reject writes and
 * pass limiter changes on to their operands. A plain float becomes a ConstFloatSeries through the
 * implicit conversion, so it can join an expression without bounding the count. Comparisons yield
 * BooleanSeries rather than FloatSeries.
 */
using System;
using talmeZa.Analysis.Internal;
using talmeZa.Data;

namespace talmeZa.Analysis.ValueSeries
{
	/// <summary>
	/// Class for working with float values. <seealso cref="ValueSeries{ValueType}"/>
	/// It's the same as ValueSeries but AddNewValues changed to "deep" copy.
	/// </summary>
	public class FloatSeries : ValueSeries<float>, IFloatSeriesModifyValue
	{
		public FloatSeries(float defaultValue):base(false, defaultValue)
		{
		}
		public FloatSeries(bool keepValueIntrabar, float defaultValue):base(keepValueIntrabar, defaultValue)
		{
		}
		/// <summary>
		/// When keepValueIntrabar is not given it is false; the flag and any default value are
		/// handed on to ValueSeries.
		/// </summary>
		public FloatSeries():base(false)
		{	
		}
		public FloatSeries(bool keepValueIntrabar):base(keepValueIntrabar)
		{
		}

		/// <summary>
		/// Appends a slot when the series grows. An empty list starts with 0 through Add; otherwise
		/// the value at the list's last position is repeated, so with stored [1.5, 2.0] the new
		/// slot holds 2.0 until it is written.
		/// </summary>
		protected override void AddNewValue()
		{
			int list_count = List.Count;
			if(list_count == 0)
			{
				Add(0);
			}
			else
			{
				List.Add(List[list_count-1]);
			}
		}

		#region IFloatSeriesModifyValue Members

		/// <summary>
		/// These explicit members read and write List directly, so they reach stored values even
		/// where a subclass overrides the indexer to throw on set.
		/// </summary>
		void IFloatSeriesModifyValue.SetValue(int index, float value)
		{
			List[index] = value;
		}

		float IFloatSeriesModifyValue.GetValue(int index)
		{
			return List[index];
		}

		/// <summary>
		/// Appends through ValueSeries' Add rather than List.Add, unlike the repeat branch of
		/// AddNewValue.
		/// </summary>
		void IFloatSeriesModifyValue.AddValue(float value)
		{
			base.Add(value);
		}

		#endregion

		/// <summary>
		/// Returns a read-only view that skips the first offset indexes: with offset 2, view[0] is
		/// this[2] and the view's Count is Count - 2.
		/// </summary>
		public FloatSeries Offset(int offset)
		{
			var limiter = new FloatSeriesLimiter(this);
			// A fresh limiter starts with Limiter at its default, so this checks offset against the
			// source's RealCount; an offset beyond the stored values throws instead of returning
			// an empty view.
			if (limiter.Limiter + offset <= limiter.RealCount)
			{
				limiter.Limiter = offset;
			}
			else
			{
				throw new NotEnoughDataException(offset, "Not enough data for offset: " + offset);
			}
			return limiter;
		}

		/// <summary>
		/// Each operator allocates a new wrapper and keeps references to s1 and s2, so later
		/// changes to the operands show up in the result; nothing is computed here.
		/// </summary>
		public static FloatSeries operator +(FloatSeries s1, FloatSeries s2)
		{
			return new FloatSeriesSummation(s1, s2);
		}

		public static FloatSeries operator +(FloatSeries s)
		{
			return new FloatSeriesPlus(s);
		}

		public static FloatSeries operator -(FloatSeries s1, FloatSeries s2)
		{
			return new FloatSeriesSubstraction(s1, s2);
		}

		public static FloatSeries operator -(FloatSeries s)
		{
			return new FloatSeriesMinus(s);
		}

		public static FloatSeries operator *(FloatSeries s1, FloatSeries s2)
		{
			return new FloatSeriesMultiplication(s1, s2);
		}

		public static FloatSeries operator /(FloatSeries s1, FloatSeries s2)
		{
			return new FloatSeriesDivision(s1, s2);
		}

		/// <summary>
		/// Lets a float stand in for a series, as in s * 2f; its int.MaxValue counts mean Math.Min
		/// in the binary wrappers leaves the other operand's count.
		/// </summary>
		public static implicit operator FloatSeries(float value)
		{
			return new ConstFloatSeries(value);
		}

		#region Comparsion

		public static BooleanSeries operator >(FloatSeries s1, FloatSeries s2)
		{
			return new FloatSeriesGreaterComparsion(s1, s2);
		}

		public static BooleanSeries operator >=(FloatSeries s1, FloatSeries s2)
		{
			return new FloatSeriesGreaterOrEqualComparsion(s1, s2);
		}

		public static BooleanSeries operator <(FloatSeries s1, FloatSeries s2)
		{
			return new FloatSeriesLesserComparsion(s1, s2);
		}

		public static BooleanSeries operator <=(FloatSeries s1, FloatSeries s2)
		{
			return new FloatSeriesLesserOrEqualComparsion(s1, s2);
		}

		public static BooleanSeries operator !=(FloatSeries s1, FloatSeries s2)
		{
			return new FloatSeriesNotEqualComparsion(s1, s2);
		}

		/// <summary>
		/// Because == and != are overloaded to return BooleanSeries, comparing a FloatSeries with
		/// null through them builds a series instead of a bool, so a reference test needs
		/// object.Equals or ReferenceEquals.
		/// </summary>
		public static BooleanSeries operator==(FloatSeries s1, FloatSeries s2)
		{
			return new FloatSeriesEqualityComparsion(s1, s2);
		}
		#endregion

		/// <summary>
		/// Object limit access to values by some number of indexes starting from the end of the series.
		/// </summary>
		private class FloatSeriesLimiter : FloatSeries, ISeriesLimiter
		{
			protected FloatSeries Series;

			/// <summary>
			/// Uses the parameterless FloatSeries constructor; the view stores nothing of its own
			/// and reads through to s.
			/// </summary>
			public FloatSeriesLimiter(FloatSeries s)
			{
				Series = s;
			}

			public override float this[int index]
			{
				get
				{
					// Shifts each read by Limiter, e.g. with Limiter 3, view[0] returns Series[3].
					return Series[index + Limiter];
				}
				set
				{
					throw new ApplicationException("Can't modify value in FloatSeriesLimiter");
				}
			}

			public override int Count
			{
				get
				{
					// Shrinks by the offset, so with 10 values and Limiter = 3 the view reports 7.
					return Series.Count - Limiter;
				}
			}

			public override int RealCount
			{
				get
				{
					// Reduced by Limiter like Count, so an Offset of this view checks what it still shows.
					return Series.RealCount - Limiter;
				}
			}
		}

		/// <summary>
		/// Base for the arithmetic wrappers: it holds both operands and bounds Count and RealCount
		/// by the shorter one, so operands with 10 and 7 values give 7.
		/// </summary>
		private class FloatSeriesBinaryOperator : FloatSeries, ISeriesLimiter
		{
			protected FloatSeries Series1;
			protected FloatSeries Series2;

			public FloatSeriesBinaryOperator(FloatSeries s1, FloatSeries s2)
			{
				Series1 = s1;
				Series2 = s2;
			}

			public override int Count
			{
				get
				{
					return Math.Min(Series1.Count, Series2.Count);
				}
			}

			public override int RealCount
			{
				get
				{
					return Math.Min(Series1.RealCount, Series2.RealCount);
				}
			}

			/// <summary>
			/// Internal usage.
			/// </summary>
			int ISeriesLimiter.CurrentLimiter
			{
				// Reading returns Series1's limiter only. Setting checks the value against
				// 0..RealCount of the combined view, then applies the same value to both operands
				// so their indexes stay aligned.
				get
				{
					return ((ISeriesLimiter)Series1).CurrentLimiter;
				}
				set
				{
					if(value < 0 || value > RealCount)
					{
						throw new ArgumentOutOfRangeException("CurrentLimiter", value, "CurrentLimiter must be positive and less then values count + 1.");
					}
					((ISeriesLimiter)Series1).CurrentLimiter = value;
					((ISeriesLimiter)Series2).CurrentLimiter = value;
				}
			}
		}

		private class FloatSeriesSummation : FloatSeriesBinaryOperator
		{
			public FloatSeriesSummation(FloatSeries s1, FloatSeries s2):base(s1, s2)
			{
			}

			public override float this[int index]
			{
				get
				{
					return Series1[index] + Series2[index];
				}
				set
				{
					throw new NotSupportedException("FloatSeriesSummary values can't be modified");
				}
			}
		}

		/// <summary>
		/// Base for the one-operand wrappers; Count, RealCount and CurrentLimiter pass straight
		/// through to the operand, with the same 0..RealCount check on set.
		/// </summary>
		private class FloatSeriesUnaryOperator : FloatSeries, ISeriesLimiter
		{
			protected FloatSeries Series;

			public FloatSeriesUnaryOperator(FloatSeries s)
			{
				Series = s;
			}

			public override int Count
			{
				get
				{
					return Series.Count;
				}
			}

			public override int RealCount
			{
				get
				{
					return Series.RealCount;
				}
			}

			int ISeriesLimiter.CurrentLimiter
			{
				get
				{
					return ((ISeriesLimiter)Series).CurrentLimiter;
				}
				set
				{
					if(value < 0 || value > RealCount)
					{
						throw new ArgumentOutOfRangeException("CurrentLimiter", value, "CurrentLimiter must be positive and less then values count + 1.");
					}
					((ISeriesLimiter)Series).CurrentLimiter = value;
				}
			}
		}

		private class FloatSeriesPlus : FloatSeriesUnaryOperator
		{
			public FloatSeriesPlus(FloatSeries s):base(s)
			{
			}

			public override float this[int index]
			{
				get
				{
					// Unary plus returns the operand's value unchanged; the wrapper only gives a
					// distinct read-only series.
					return Series[index];
				}
				set
				{
					throw new NotSupportedException("FloatSeriesPlus values can't be modified");
				}
			}
		}

		private class FloatSeriesSubstraction : FloatSeriesBinaryOperator
		{
			public FloatSeriesSubstraction(FloatSeries s1, FloatSeries s2):base(s1, s2)
			{
			}

			public override float this[int index]
			{
				get
				{
					return Series1[index] - Series2[index];
				}
				set
				{
					throw new NotSupportedException("FloatSeriesSubstraction values can't be modified");
				}
			}
		}

		private class FloatSeriesMinus : FloatSeriesUnaryOperator
		{
			public FloatSeriesMinus(FloatSeries s):base(s)
			{
			}

			public override float this[int index]
			{
				get
				{
					return -Series[index];
				}
				set
				{
					throw new NotSupportedException("FloatSeriesMinus values can't be modified");
				}
			}
		}

		private class FloatSeriesMultiplication : FloatSeriesBinaryOperator
		{
			public FloatSeriesMultiplication(FloatSeries s1, FloatSeries s2):base(s1, s2)
			{
			}

			public override float this[int index]
			{
				get
				{
					return Series1[index] * Series2[index];
				}
				set
				{
					throw new NotSupportedException("FloatSeriesMultiplication values can't be modified");
				}
			}
		}

		private class FloatSeriesDivision : FloatSeriesBinaryOperator
		{
			public FloatSeriesDivision(FloatSeries s1, FloatSeries s2):base(s1, s2)
			{
			}

			public override float this[int index]
			{
				get
				{
					// Float division does not throw on a zero divisor: it gives positive or
					// negative infinity, or NaN for 0/0.
					return Series1[index] / Series2[index];
				}
				set
				{
					throw new NotSupportedException("FloatSeriesDivision values can't be modified");
				}
			}
		}

		/// <summary>
		/// Follows the same count and limiter rules as FloatSeriesBinaryOperator but derives from
		/// BooleanSeries, so comparison results are boolean series.
		/// </summary>
		private class FloatSeriesComparsionBinaryOperator : BooleanSeries, ISeriesLimiter
		{
			protected FloatSeries Series1;
			protected FloatSeries Series2;

			public FloatSeriesComparsionBinaryOperator(FloatSeries s1, FloatSeries s2)
			{
				Series1 = s1;
				Series2 = s2;
			}

			public override int Count
			{
				get
				{
					return Math.Min(Series1.Count, Series2.Count);
				}
			}

			public override int RealCount
			{
				get
				{
					return Math.Min(Series1.RealCount, Series2.RealCount);
				}
			}

			/// <summary>
			/// Internal usage.
			/// </summary>
			int ISeriesLimiter.CurrentLimiter
			{
				get
				{
					return ((ISeriesLimiter)Series1).CurrentLimiter;
				}
				set
				{
					if (value < 0 || value > RealCount)
					{
						throw new ArgumentOutOfRangeException("CurrentLimiter", value, "CurrentLimiter must be positive and less then values count + 1.");
					}
					((ISeriesLimiter)Series1).CurrentLimiter = value;
					((ISeriesLimiter)Series2).CurrentLimiter = value;
				}
			}
		}

		private class FloatSeriesGreaterComparsion : FloatSeriesComparsionBinaryOperator
		{
			public FloatSeriesGreaterComparsion(FloatSeries s1, FloatSeries s2) : base(s1, s2)
			{
			}

			public override bool this[int index]
			{
				get
				{
					return Series1[index] > Series2[index];
				}
				set
				{
					throw new NotSupportedException("FloatSeriesGreaterComparsion values can't be modified");
				}
			}
		}

		private class FloatSeriesGreaterOrEqualComparsion : FloatSeriesComparsionBinaryOperator
		{
			public FloatSeriesGreaterOrEqualComparsion(FloatSeries s1, FloatSeries s2)
				: base(s1, s2)
			{
			}

			public override bool this[int index]
			{
				get
				{
					return Series1[index] >= Series2[index];
				}
				set
				{
					throw new NotSupportedException("FloatSeriesGreaterOrEqualComparsion values can't be modified");
				}
			}
		}

		private class FloatSeriesLesserComparsion : FloatSeriesComparsionBinaryOperator
		{
			public FloatSeriesLesserComparsion(FloatSeries s1, FloatSeries s2) : base(s1, s2)
			{
			}

			public override bool this[int index]
			{
				get
				{
					return Series1[index] < Series2[index];
				}
				set
				{
					throw new NotSupportedException("FloatSeriesLesserComparsion values can't be modified");
				}
			}
		}

		private class FloatSeriesLesserOrEqualComparsion : FloatSeriesComparsionBinaryOperator
		{
			public FloatSeriesLesserOrEqualComparsion(FloatSeries s1, FloatSeries s2)
				: base(s1, s2)
			{
			}

			public override bool this[int index]
			{
				get
				{
					return Series1[index] <= Series2[index];
				}
				set
				{
					throw new NotSupportedException("FloatSeriesLesserComparsion values can't be modified");
				}
			}
		}

		private class FloatSeriesNotEqualComparsion : FloatSeriesComparsionBinaryOperator
		{
			public FloatSeriesNotEqualComparsion(FloatSeries s1, FloatSeries s2)
				: base(s1, s2)
			{
			}

			public override bool this[int index]
			{
				get
				{
					// object.Equals is used because the overloaded == and != would build another
					// series instead of testing for null; when Series1 is null the result is true
					// exactly when Series2 is not.
					if (object.Equals(Series1, null))
					{
						return !object.Equals(Series2, null);
					}
					if (object.Equals(Series2, null))
					{
						// Reached only with Series1 non-null, so a null Series2 always yields true
						// here.
						return !object.Equals(Series1, null);
					}
					// NaN compares unequal to everything, itself included, so a NaN on either side
					// gives true.
					return !(Series1[index] == Series2[index]);
				}
				set
				{
					throw new NotSupportedException("FloatSeriesNotEqualComparsion values can't be modified");
				}
			}
		}

		private class FloatSeriesEqualityComparsion : FloatSeriesComparsionBinaryOperator
		{
			public FloatSeriesEqualityComparsion(FloatSeries s1, FloatSeries s2)
				: base(s1, s2)
			{
			}

			public override bool this[int index]
			{
				get
				{
					// Two null operands count as equal and one null operand gives false, without
					// reading any index.
					if(object.Equals(Series1, null))
					{
						return object.Equals(Series2, null);
					}
					if (object.Equals(Series2, null))
					{
						return object.Equals(Series1, null);
					}
					// Exact float comparison: values that differ only by rounding give false, and
					// NaN never equals itself.
					return Series1[index] == Series2[index];
				}
				set
				{
					throw new NotSupportedException("FloatSeriesEqualityComparsion values can't be modified");
				}
			}
		}
	}
}
