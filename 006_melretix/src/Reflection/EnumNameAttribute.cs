using System;

namespace melretix.Reflection
{
	/// <summary>
	/// The display name of an enum value.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class EnumNameAttribute : Attribute
	{
		private string _name;
		public string Name
		{
			get { return _name; }
		}

		public EnumNameAttribute(string name)
		{
			_name = name;
		}
	}
}
