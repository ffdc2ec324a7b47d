/*
 * Maps six primitive value types to their series classes and back. A type with no mapping is
 * returned unchanged, so callers can pass any type through either method.
 */
using System;

namespace talmeZa.Analysis.ValueSeries
{
	public static class ValueSeriesHelper
	{
		public static Type GetSeriesForTypeIfAvailable(Type type)
		{
			if (type == typeof(double))
			{
				return typeof(DoubleSeries);
			}
			if (type == typeof(int))
			{
				return typeof(IntegerSeries);
			}
			if (type == typeof(float))
			{
				return typeof(FloatSeries);
			}
			if (type == typeof(long))
			{
				return typeof(LongSeries);
			}
			if (type == typeof(string))
			{
				return typeof(StringSeries);
			}
			if (type == typeof(bool))
			{
				return typeof(BooleanSeries);
			}
			return type;
		}

		public static Type GetValueTypeFromSeriesIfAvailable(Type seriesType)
		{
			// Subclasses match as well, tested in the order shown: ConstDoubleSeries gives double,
			// FloatSeries' arithmetic wrappers give float, and its comparison wrappers, which
			// derive from BooleanSeries, give bool.
			if (seriesType == typeof(DoubleSeries) || seriesType.IsSubclassOf(typeof(DoubleSeries)))
			{
				return typeof(double);
			}
			if (seriesType == typeof(IntegerSeries) || seriesType.IsSubclassOf(typeof(IntegerSeries)))
			{
				return typeof(int);
			}
			if (seriesType == typeof(FloatSeries) || seriesType.IsSubclassOf(typeof(FloatSeries)))
			{
				return typeof(float);
			}
			if (seriesType == typeof(LongSeries) || seriesType.IsSubclassOf(typeof(LongSeries)))
			{
				return typeof(long);
			}
			if (seriesType == typeof(StringSeries) || seriesType.IsSubclassOf(typeof(StringSeries)))
			{
				return typeof(string);
			}
			if (seriesType == typeof(BooleanSeries) || seriesType.IsSubclassOf(typeof(BooleanSeries)))
			{
				return typeof(bool);
			}
			return seriesType;
		}
	}
}
