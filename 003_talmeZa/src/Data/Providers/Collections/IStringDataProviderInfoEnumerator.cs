/*
 * Dictionary-style enumerator: besides Current it exposes Entry, Key and Value for the item at the
 * present position.
 */
namespace talmeZa.Data.Providers.Collections
{
	public interface IStringDataProviderInfoEnumerator
	{
		NameDataProviderInfoPair Current { get; }
		NameDataProviderInfoPair Entry { get; }
		string Key { get; }
		DataProviderInfo Value { get; }
		bool MoveNext();
		void Reset();
	}
}
