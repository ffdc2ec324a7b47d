using System;

namespace melretix
{
	/// <summary>
	/// Marks a frame class of which one instance is shown at a time; the class gives it through a
	/// public static Singleton property (Frame.CreateSingletonFrame).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class SingletonAttribute : Attribute
	{
	}
}
