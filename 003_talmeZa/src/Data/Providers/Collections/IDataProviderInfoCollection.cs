/*
 * Typed collection contract over DataProviderInfo, in the shape of non-generic ICollection, with a
 * typed enumerator.
 */
namespace talmeZa.Data.Providers.Collections
{
	public interface IDataProviderInfoCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(DataProviderInfo[] array, int arrayIndex);
		IDataProviderInfoEnumerator GetEnumerator();
	}
}
