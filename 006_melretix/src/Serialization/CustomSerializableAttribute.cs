using System;

namespace melretix.Serialization
{
	/// <summary>
	/// Names a class for the serializer; the name (a GUID string) is written in place of the type
	/// and is mapped back to the type through the plug-in cache. Two attributes are equal when
	/// their names are.
	/// </summary>
	[Serializable]
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public class CustomSerializableAttribute : Attribute
	{
		public string SerializationName;

		public CustomSerializableAttribute(string serializationName)
		{
			SerializationName = serializationName;
		}

		public override bool Equals(object obj)
		{
			CustomSerializableAttribute other = obj as CustomSerializableAttribute;
			return other != null && other.SerializationName == SerializationName;
		}

		public override int GetHashCode()
		{
			return SerializationName == null ? 0 : SerializationName.GetHashCode();
		}

		public override string ToString()
		{
			return SerializationName;
		}
	}
}
