/*
 * Typed enumerator over DataProviderInfo with Current, MoveNext and Reset, shaped like
 * IEnumerator.
 */
namespace talmeZa.Data.Providers.Collections
{
	public interface IDataProviderInfoEnumerator
	{
		DataProviderInfo Current { get; }
		bool MoveNext();
		void Reset();
	}
}
