using System;

namespace melretix.Serialization
{
	/// <summary>
	/// An object that reads and writes itself through a Serializer. The same Serialize call serves
	/// both directions: each element call returns the value to keep.
	/// </summary>
	public interface ICustomSerializable
	{
		void Serialize(Serializer serializer);
	}

	/// <summary>
	/// Stands in for an object whose type was not found when loading; it is saved back under the
	/// serialization name it was loaded from.
	/// </summary>
	public interface ICustomSerializableSubstitute : ICustomSerializable
	{
		string SerializationName { get; }
	}
}
