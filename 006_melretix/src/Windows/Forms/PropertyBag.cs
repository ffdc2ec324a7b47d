using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace melretix.Windows.Forms
{
	/// <summary>
	/// A set of PropertySpec entries that a PropertyGrid shows as the properties of one object
	/// (through ICustomTypeDescriptor). The bag keeps no values: reading one raises GetValue, and
	/// writing one runs the entry's Validate handlers and, when none refuses it, raises SetValue.
	/// </summary>
	public class PropertyBag : ICustomTypeDescriptor
	{
		private readonly PropertySpecCollection _properties = new PropertySpecCollection();
		private string _name;
		private bool _set_value_event_suspended;

		public event PropertySpecEventHandler GetValue;
		public event PropertySpecEventHandler SetValue;

		public PropertySpecCollection Properties
		{
			get { return _properties; }
		}

		/// <summary>
		/// The name a property grid gives the object.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// While true, values are still stored but SetValue is not raised.
		/// </summary>
		public bool SetValueEventSuspended
		{
			get { return _set_value_event_suspended; }
			set { _set_value_event_suspended = value; }
		}

		protected virtual void OnGetValue(PropertySpecEventArgs e)
		{
			if (GetValue != null)
				GetValue(this, e);
		}

		protected virtual void OnSetValue(PropertySpecEventArgs e)
		{
			if (SetValue != null && !_set_value_event_suspended)
				SetValue(this, e);
		}

		internal object GetPropertyValue(PropertySpec spec)
		{
			PropertySpecEventArgs e = new PropertySpecEventArgs(spec, null);
			OnGetValue(e);
			return e.Value;
		}

		/// <summary>
		/// False when a Validate handler refused the value; it is then not stored.
		/// </summary>
		internal bool SetPropertyValue(PropertySpec spec, object value)
		{
			if (!spec.OnValidate(this, GetPropertyValue(spec), value))
				return false;
			OnSetValue(new PropertySpecEventArgs(spec, value));
			return true;
		}

		#region ICustomTypeDescriptor

		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return _name ?? TypeDescriptor.GetClassName(this, true);
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			return _name;
		}

		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return null;
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			return null;
		}

		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return ((ICustomTypeDescriptor)this).GetProperties(new Attribute[0]);
		}

		/// <summary>
		/// One descriptor for each entry a grid may show (IsBrowsable).
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			List<PropertyDescriptor> descriptors = new List<PropertyDescriptor>();
			for (int i = 0; i < _properties.Count; i++)
			{
				PropertySpec spec = _properties[i];
				if (!spec.IsBrowsable)
					continue;
				List<Attribute> specAttributes = new List<Attribute>();
				if (spec.Category != null)
					specAttributes.Add(new CategoryAttribute(spec.Category));
				if (spec.Description != null)
					specAttributes.Add(new DescriptionAttribute(spec.Description));
				specAttributes.Add(spec.IsReadOnly ? ReadOnlyAttribute.Yes : ReadOnlyAttribute.No);
				descriptors.Add(new PropertySpecDescriptor(spec, this, specAttributes.ToArray()));
			}
			return new PropertyDescriptorCollection(descriptors.ToArray());
		}

		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		#endregion ICustomTypeDescriptor

		/// <summary>
		/// Reads and writes one entry of the bag for a property grid.
		/// </summary>
		private class PropertySpecDescriptor : PropertyDescriptor
		{
			private readonly PropertySpec _spec;
			private readonly PropertyBag _bag;

			public PropertySpecDescriptor(PropertySpec spec, PropertyBag bag, Attribute[] attributes)
				: base(spec.Name, attributes)
			{
				_spec = spec;
				_bag = bag;
			}

			public override Type ComponentType
			{
				get { return _bag.GetType(); }
			}

			public override bool IsReadOnly
			{
				get { return _spec.IsReadOnly; }
			}

			public override Type PropertyType
			{
				get { return _spec.Type; }
			}

			public override bool CanResetValue(object component)
			{
				return false;
			}

			public override object GetValue(object component)
			{
				return _bag.GetPropertyValue(_spec);
			}

			public override void ResetValue(object component)
			{
			}

			public override void SetValue(object component, object value)
			{
				_bag.SetPropertyValue(_spec, value);
			}

			public override bool ShouldSerializeValue(object component)
			{
				return false;
			}
		}
	}
}
