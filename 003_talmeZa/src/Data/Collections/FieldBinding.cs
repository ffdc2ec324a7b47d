/*
 * Describes how one input field maps onto a bar data type, with an optional format string and
 * number style. The defaults are Skipped and NumberStyles.Any, and the Category attributes group
 * the properties in a property grid.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Design;

using melretix;

namespace talmeZa.Data.Collections
{
	public class FieldBinding : ICloneable
	{
		public FieldBinding()
		{}
		public FieldBinding(BarDataType barDataType) : this()
		{
			this.BarDataType = barDataType;
		}
		public FieldBinding(BarDataType barDataType, NumberStyles numberStyle) : this(barDataType)
		{
			NumberStyle = numberStyle;
		}
		public FieldBinding(BarDataType barDataType, string valueFormat) : this(barDataType)
		{
			ValueFormat = valueFormat;
		}


		private BarDataType _bar_data_type = BarDataType.Skipped;
		[Category("Field Type")]
		public BarDataType BarDataType
		{
			get { return _bar_data_type; }
			set { _bar_data_type = value; }
		}

		string _value_format;
		[Category("Optional")]
		public string ValueFormat
		{
			get { return _value_format; }
			set { _value_format = value; }
		}

		private NumberStyles _number_style = NumberStyles.Any;
		[Category("Optional")]
		public NumberStyles NumberStyle
		{
			get { return _number_style; }
			set { _number_style = value; }
		}

		/// <summary>
		/// MemberwiseClone gives an independent copy, because every field is an enum or an
		/// immutable string.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}

		/// <summary>
		/// Shows only the bar data type, so bindings that differ only in format or style display
		/// the same way.
		/// </summary>
		public override string ToString()
		{
			return _bar_data_type.ToString();
		}
	}
}
