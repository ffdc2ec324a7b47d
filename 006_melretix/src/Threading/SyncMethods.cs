using System;
using System.Threading;
using System.Runtime.CompilerServices;

namespace melretix.Threading
{

	/// <summary>
	/// Provides methods for atomic operations.
	/// These methods have three parameters. The first
	/// parameter is the place for the new value. The
	/// reference to this value is the variable, a field,
	/// or an array element. The other parameter types
	/// match the type of the first parameter. One of the
	/// parameters provides the new value, the other
	/// parameters are used for a comparison operand.
	/// </summary>
	public static class SyncMethods
	{
		/// <summary>
		/// Compare and swap.
		/// 
		/// Stores a new value in a location. The currently
		/// stored value must match a given expected value.
		/// A return value of TRUE indicates that the new
		/// value was successfully stored into the location.
		/// A return value of FALSE indicates the value at
		/// the location was not as expected and no assignment
		/// was performed.
		/// </summary>
		/// <typeparam name="T">The type of the arguments and
		/// the location where the object will be stored.It must
		/// be a Reference type.</typeparam>
		/// <param name="location">The location where the object,
		/// referred to by reference, should be stored.</param>
		/// <param name="comparand">The value to compare the location
		/// to.</param>
		/// <param name="newValue">The object that should be stored
		/// in the location.</param>
		/// <returns>true if the new value was successfully stored;
		/// otherwise false.</returns>
		public static Boolean CAS<T>(ref T location,
									 T comparand,
									 T newValue)
			where T : class
		{
#pragma warning disable 420
			// Interlocked.CompareExchange returns the value held before the call, and that value
			// equals comparand only when the swap took place. Casting both to Object forces a
			// reference comparison, so an overloaded == on T cannot change the outcome. Warning
			// 420 is about passing a volatile field by reference.
			return ((Object)comparand) ==
				   ((Object)Interlocked.CompareExchange(ref location, 
														newValue, 
														comparand));
#pragma warning restore 420
		}
	}
}
