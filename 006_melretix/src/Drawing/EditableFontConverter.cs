/*
 * Adapts FontConverter to EditableFont: inputs are unwrapped to their inner Font before calling
 * the base converter, and Font results are wrapped in a new EditableFont.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace melretix.Drawing {
	public class EditableFontConverter : FontConverter {
		public EditableFontConverter() : base() {
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
			// Convert from a string description to a Font. Creates a new font based on the original.
			object retval = base.ConvertFrom(context, culture, value);
			if(retval != null) {
				return new EditableFont((Font)retval);
			}
			return null;
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType) {
			// Value must be an EditableFont; any other type throws InvalidCastException, and null
			// throws NullReferenceException.
			return base.ConvertTo(context, culture, ((EditableFont)value).Font, destinationType);
		}

		public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues) {
			return new EditableFont((Font)base.CreateInstance(context, propertyValues));
		}

		/// <summary>
		/// Null is rejected up front because the cast and Font access below would otherwise fail.
		/// </summary>
		public override bool IsValid(ITypeDescriptorContext context, object value) {
			if (value == null)
				return false;
			return base.IsValid(context, ((EditableFont)value).Font);
		}
	}
}
