using System;
using System.Collections;
namespace talmeZa.Data.Providers.Collections
{
	/// <summary>
	/// Structure holding a single key/value pair.
	/// </summary>
	[Serializable]
	public struct NameDataProviderInfoPair
	{
		private string _key;
		private DataProviderInfo _value;

		/// <summary>
		/// Initializes a new instance of the <see cref="NameDataProviderInfoPair"/> structure.
		/// </summary>
		/// 
		/// <param name="key">Key can't be <see langword="null"/></param>
		public NameDataProviderInfoPair( string key, DataProviderInfo value )
		{
			// The constructor and the Key setter both refuse null, but the default struct value
			// still has a null Key.
			if ( key == null )
			{
				throw new ArgumentNullException( "key" );
			}

			_key   = key;
			_value = value;
		}

		public string Key
		{
			get
			{
				return _key;
			}
			set
			{
				if ( value == null )
				{
					throw new ArgumentNullException( "value" );
				}

				_key = value;
			}
		}

		
		public DataProviderInfo Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}

		#region Conversions

		/// <summary>
		/// Performs an implicit conversion from <see cref="System.Collections.DictionaryEntry"/>
		/// to <see cref="NameDataProviderInfoPair"/>.
		/// </summary>
		/// <returns>
		/// The <see cref="NameDataProviderInfoPair"/> instance initialized with the specified <see cref="DictionaryEntry"/>.
		/// </returns>
		/// <param name="entry">DictionaryEntry to convert</param>
		public static implicit operator NameDataProviderInfoPair( DictionaryEntry entry )
		{
			// Starts from the default value, so a null entry key leaves Key null instead of
			// throwing.
			NameDataProviderInfoPair item = new NameDataProviderInfoPair();
			if ( entry.Key != null )
			{
				// A key that is not a string makes this cast throw InvalidCastException.
				item.Key = (string)entry.Key;
			}

			if ( entry.Value != null )
			{
				// A value that is not a DataProviderInfo makes this cast throw
				// InvalidCastException.
				item.Value = (DataProviderInfo)entry.Value;
			}
			return item;
		}

		/// <summary>
		/// Performs an implicit conversion from <see cref="NameDataProviderInfoPair"/>
		/// to <see cref="System.Collections.DictionaryEntry"/>.
		/// </summary>
		/// <returns>
		/// The <see cref="DictionaryEntry"/> instance initialized with the specified <see cref="NameDataProviderInfoPair"/>.
		/// </returns>
		/// <param name="pair">NameDataProviderInfoPair to convert</param>
		public static implicit operator DictionaryEntry( NameDataProviderInfoPair pair )
		{
			DictionaryEntry entry = new DictionaryEntry();
			// A null key is left at the entry's default, which is also null.
			if ( pair.Key != null )
			{
				entry.Key   = pair.Key;
			}

			entry.Value = pair.Value;
			return entry;
		}

		#endregion Conversions
	}
}
