/*
 * Typed collection contract over strings, shaped like non-generic ICollection, with a typed
 * enumerator.
 */
namespace talmeZa.Data.Providers.Collections
{
	public interface IStringCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(string[] array, int arrayIndex);
		IStringEnumerator GetEnumerator();
	}
}
