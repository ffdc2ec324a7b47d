using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace melretix.Windows.Forms
{
	/// <summary>
	/// For an enum that gives some values a second name: a value reads as its first name that is
	/// not marked [Browsable(false)], and a grid offers only those names. (Enum.ToString may pick
	/// any of the names of a value.)
	/// </summary>
	public class AliasedEnumConverter : EnumConverter
	{
		public AliasedEnumConverter(Type type) : base(type)
		{
		}

		private IEnumerable<FieldInfo> shown_fields()
		{
			foreach (FieldInfo field in EnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				BrowsableAttribute browsable = (BrowsableAttribute)Attribute.GetCustomAttribute(field, typeof(BrowsableAttribute));
				if (browsable == null || browsable.Browsable)
					yield return field;
			}
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value != null && value.GetType() == EnumType)
				foreach (FieldInfo field in shown_fields())
					if (field.GetValue(null).Equals(value))
						return field.Name;
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			List<object> values = new List<object>();
			foreach (FieldInfo field in shown_fields())
				values.Add(field.GetValue(null));
			return new StandardValuesCollection(values);
		}
	}
}
