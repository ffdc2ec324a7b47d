/*
 * Index-addressable list of NameDataProviderInfoPair entries in the shape of non-generic IList,
 * with insertion, removal and lookup by position or by entry.
 */
namespace talmeZa.Data.Providers.Collections
{
	public interface IStringDataProviderInfoList : IStringDataProviderInfoCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		NameDataProviderInfoPair this[int index] { get; set; }
		int Add(NameDataProviderInfoPair entry);
		void Clear();
		bool Contains(NameDataProviderInfoPair entry);
		int IndexOf(NameDataProviderInfoPair entry);
		void Insert(int index, NameDataProviderInfoPair entry);
		void Remove(NameDataProviderInfoPair entry);
		void RemoveAt(int index);		
	}
}
