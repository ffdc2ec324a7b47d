/*
 * Typed enumerator over strings with Current, MoveNext and Reset.
 */
namespace talmeZa.Data.Providers.Collections
{
	public interface IStringEnumerator
	{
		string Current { get; }
		bool MoveNext();
		void Reset();
	}
}
