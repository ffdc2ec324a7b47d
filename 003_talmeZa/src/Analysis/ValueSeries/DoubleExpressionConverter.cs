/*
 * Lets type-descriptor users edit an expression series as text: a string becomes a new
 * DoubleExpressionSeries, and a series converts back to its expression string.
 */
using System;
using System.ComponentModel;

namespace talmeZa.Analysis.ValueSeries
{
	public class DoubleExpressionConverter : TypeConverter
	{
		public DoubleExpressionConverter()
			: base()
		{

		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			// The constructor compiles the text, so a bad expression throws "Wrong Expression"
			// here; null gives a series with no expression.
			return new DoubleExpressionSeries((string)value);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			return ((IDoubleExpressionSeriesModifier)value).Expression;
		}
	}
}
