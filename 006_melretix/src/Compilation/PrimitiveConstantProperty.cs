/*
 * Holds the settings for one property with a fixed value: its type, its name, the value, and
 * whether it overrides a base class property; the constructor only copies its four arguments.
 */
using System;
using System.Reflection.Emit;
using melretix;
using System.CodeDom;
using System.CodeDom.Compiler;


namespace melretix.Compilation
{
	#region ------------ class PrimitiveConstantProperty ----------------
	public class PrimitiveConstantProperty
	{
		public PrimitiveConstantProperty(bool overrideBaseClassProperty, Type type, string name, object value)
		{
			OverrideBaseClassProperty = overrideBaseClassProperty;
			Type = type;
			Name = name;
			Value = value;
		}

		public bool OverrideBaseClassProperty;
		public Type Type;
		public string Name;
		public object Value;
	}
	#endregion
}
