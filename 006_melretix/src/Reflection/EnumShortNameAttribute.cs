using System;

namespace melretix.Reflection
{
	/// <summary>
	/// The short code of an enum value.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class EnumShortNameAttribute : Attribute
	{
		private string _short_name;
		public string ShortName
		{
			get { return _short_name; }
		}

		public EnumShortNameAttribute(string shortName)
		{
			_short_name = shortName;
		}
	}
}
