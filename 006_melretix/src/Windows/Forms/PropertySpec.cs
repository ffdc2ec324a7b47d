using System;
using System.Collections.Generic;

namespace melretix.Windows.Forms
{
	/// <summary>
	/// Describes one entry of a property table: its name, value type, category and description,
	/// whether a property grid shows it and lets it be changed, and the check a new value must pass.
	/// </summary>
	public class PropertySpec
	{
		private readonly string _name;
		private readonly Type _type;
		private readonly string _category;
		private readonly string _description;
		private bool _is_browsable = true;
		private bool _is_read_only;

		public event PropertySpecValidateEventHandler Validate;

		public PropertySpec(string name, Type type, string category)
			: this(name, type, category, null)
		{
		}

		public PropertySpec(string name, Type type, string category, string description)
		{
			_name = name;
			_type = type;
			_category = category;
			_description = description;
		}

		public string Name
		{
			get { return _name; }
		}

		public Type Type
		{
			get { return _type; }
		}

		public string Category
		{
			get { return _category; }
		}

		public string Description
		{
			get { return _description; }
		}

		public bool IsBrowsable
		{
			get { return _is_browsable; }
			set { _is_browsable = value; }
		}

		public bool IsReadOnly
		{
			get { return _is_read_only; }
			set { _is_read_only = value; }
		}

		/// <summary>
		/// Runs the Validate handlers; true when none refused the value.
		/// </summary>
		internal bool OnValidate(object sender, object oldValue, object newValue)
		{
			if (Validate == null)
				return true;
			PropertySpecValidateEventArgs e = new PropertySpecValidateEventArgs(oldValue, newValue);
			Validate(sender, e);
			return e.Correct;
		}
	}

	/// <summary>
	/// The entries of a property table in the order they were added, reachable by position or name.
	/// </summary>
	public class PropertySpecCollection
	{
		private readonly List<PropertySpec> _list = new List<PropertySpec>();

		public int Count
		{
			get { return _list.Count; }
		}

		public PropertySpec this[int index]
		{
			get { return _list[index]; }
		}

		/// <summary>
		/// Null when no entry has that name.
		/// </summary>
		public PropertySpec this[string name]
		{
			get
			{
				int index = IndexOf(name);
				return index >= 0 ? _list[index] : null;
			}
		}

		public void Add(PropertySpec value)
		{
			_list.Add(value);
		}

		public int IndexOf(string name)
		{
			for (int i = 0; i < _list.Count; i++)
				if (_list[i].Name == name)
					return i;
			return -1;
		}

		public void Remove(string name)
		{
			int index = IndexOf(name);
			if (index >= 0)
				_list.RemoveAt(index);
		}
	}
}
