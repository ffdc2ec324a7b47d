/*
 * Typed collection contract whose items are NameDataProviderInfoPair, with count, sync root, array
 * copy and a typed enumerator.
 */
namespace talmeZa.Data.Providers.Collections
{
	public interface IStringDataProviderInfoCollection
	{
		int Count { get; }
		bool IsSynchronized { get; }
		object SyncRoot { get; }
		void CopyTo(NameDataProviderInfoPair[] array, int arrayIndex);
		IStringDataProviderInfoEnumerator GetEnumerator();
	}
}
