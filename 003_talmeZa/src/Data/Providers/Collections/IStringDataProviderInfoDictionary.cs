/*
 * String-keyed dictionary of DataProviderInfo in the shape of non-generic IDictionary; Keys and
 * Values come back as the typed string and DataProviderInfo collections.
 */
namespace talmeZa.Data.Providers.Collections
{
	public interface IStringDataProviderInfoDictionary : IStringDataProviderInfoCollection
	{
		bool IsFixedSize { get; }
		bool IsReadOnly { get; }
		DataProviderInfo this[string key] { get; set; }
		IStringCollection Keys { get; }
		IDataProviderInfoCollection Values { get; }
		void Add(string key, DataProviderInfo value);
		void Clear();
		bool Contains(string key);
		void Remove(string key);		
	}
}
