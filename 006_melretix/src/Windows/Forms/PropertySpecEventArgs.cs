/*
 * Carries the property a PropertyBag reads or writes and its value; a GetValue handler fills in
 * Value to answer a read, and SetValue handlers receive the value being stored.
 */
using System;

namespace melretix.Windows.Forms
{
	public delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);

	/// <summary>
	/// The property read or written, and its value.
	/// </summary>
	public class PropertySpecEventArgs : EventArgs
	{
		private readonly PropertySpec _property;
		private object _value;

		public PropertySpecEventArgs(PropertySpec property, object value)
		{
			_property = property;
			_value = value;
		}

		public PropertySpec Property
		{
			get { return _property; }
		}

		public object Value
		{
			get { return _value; }
			set { _value = value; }
		}
	}
}
