/*
 * Adds indexed list operations over DataProviderInfo to the typed collection, in the shape of
 * non-generic IList; Add returns an int as IList.Add does.
 */
namespace talmeZa.Data.Providers.Collections
{
	public interface IDataProviderInfoList : IDataProviderInfoCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		DataProviderInfo this[int index] { get; set; }
		int Add(DataProviderInfo value);
		void Clear();
		bool Contains(DataProviderInfo value);
		int IndexOf(DataProviderInfo value);
		void Insert(int index, DataProviderInfo value);
		void Remove(DataProviderInfo value);
		void RemoveAt(int index);		
	}
}
