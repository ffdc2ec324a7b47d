using System;
using System.Collections;
using System.Reflection;
using melretix.Serialization;

namespace melretix.Windows.Forms
{
	/// <summary>
	/// A property bag that holds the values itself, reached by entry name. Writing through the
	/// indexer stores the value and raises SetValue; only an edit in the grid runs the entry's
	/// Validate handlers first. An entry that was never given a value reads as the default of its
	/// type.
	/// </summary>
	[CustomSerializable("{5E0B8C1A-3F2D-4B7E-9C61-2A7D4E8F1B30}")]
	public class PropertyTable : PropertyBag, ICustomSerializable
	{
		private readonly Hashtable _values = new Hashtable();

		public PropertyTable()
		{
		}

		public PropertyTable(Serializer serializer)
		{
			Serialize(serializer);
		}

		/// <summary>
		/// A name with no entry reads as null and is stored without checks or events.
		/// </summary>
		public object this[string name]
		{
			get
			{
				PropertySpec spec = Properties[name];
				return spec == null ? _values[name] : GetPropertyValue(spec);
			}
			set
			{
				PropertySpec spec = Properties[name];
				if (spec == null)
					_values[name] = value;
				else
					OnSetValue(new PropertySpecEventArgs(spec, value));
			}
		}

		protected override void OnGetValue(PropertySpecEventArgs e)
		{
			string name = e.Property.Name;
			if (_values.ContainsKey(name))
				e.Value = _values[name];
			else if (e.Property.Type != null && e.Property.Type.IsValueType)
				e.Value = Activator.CreateInstance(e.Property.Type);
			base.OnGetValue(e);
		}

		protected override void OnSetValue(PropertySpecEventArgs e)
		{
			_values[e.Property.Name] = e.Value;
			base.OnSetValue(e);
		}

		private static readonly MethodInfo _typed_data_element = find_typed_data_element();

		private static MethodInfo find_typed_data_element()
		{
			foreach (MethodInfo method in typeof(Serializer).GetMethods())
				if (method.Name == "DataElement" && method.IsGenericMethodDefinition)
					return method;
			return null;
		}

		/// <summary>
		/// Each entry is kept with its name, value type, category, description and whether a grid
		/// shows it; the value goes through the serializer as a value of the entry's type. Loading
		/// adds the entries to this table.
		/// </summary>
		public virtual void Serialize(Serializer serializer)
		{
			serializer.StartElement("PropertyTable");
			int count = serializer.ElementAttribute("Count", Properties.Count);
			for (int i = 0; i < count; i++)
			{
				PropertySpec spec = serializer.Saving ? Properties[i] : null;
				serializer.StartElement("Property");
				string name = serializer.DataElement("Name", spec == null ? null : spec.Name);
				string type_name = serializer.DataElement("Type", spec == null ? null : spec.Type.FullName);
				string assembly_name = serializer.DataElement("Assembly", spec == null ? null : spec.Type.Assembly.GetName().Name);
				string category = serializer.DataElement("Category", spec == null ? null : spec.Category);
				string description = serializer.DataElement("Description", spec == null ? null : spec.Description);
				bool browsable = serializer.DataElement("Browsable", spec == null || spec.IsBrowsable);
				Type type = spec != null ? spec.Type : find_type(type_name, assembly_name);
				object value = _typed_data_element.MakeGenericMethod(type).Invoke(serializer, new object[] { "Value", serializer.Saving ? this[name] : null });
				if (serializer.Loading)
				{
					spec = new PropertySpec(name, type, category, description);
					spec.IsBrowsable = browsable;
					Properties.Add(spec);
					_values[name] = value;
				}
				serializer.EndElement();
			}
			serializer.EndElement();
		}

		private static Type find_type(string typeName, string assemblyName)
		{
			Type type = Type.GetType(typeName + ", " + assemblyName, false);
			if (type != null)
				return type;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				type = assembly.GetType(typeName, false);
				if (type != null)
					return type;
			}
			throw new TypeLoadException("Type " + typeName + " of a stored property is not found");
		}
	}
}
