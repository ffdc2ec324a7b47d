/*
 * Abstract base for a tradable instrument: identity strings, exchange, data providers, broker,
 * calendar and contract arithmetic such as minimum move and point values. Equality through ==,
 * Equals and GetHashCode rests on the identity fields and provider names, not on references. The
 * public surface is read-only; currency, providers, broker and the exchange-settings flag change
 * only through the explicit IInstrumentModifier setters. Provider and broker options arrive as
 * one-tag-per-line strings that are parsed into string dictionaries.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using melretix;
using melretix.Collections.Generic;
using melretix.Windows.Forms;
using melretix.Serialization;
using melretix.Drawing;

using talmeZa.Data;
using talmeZa.Data.Providers;
using talmeZa.Trading;

namespace talmeZa.Instruments
{
	public abstract class Instrument : melretix.Serialization.ICustomSerializable, IInstrumentModifier
	{
		private string _symbol_name;
		private string _symbol_root;
		private string _description;

		private Exchange _exchange;
		private IDataProvider _data_provider;
		private IDataProvider _real_time_data_provider;
		private IBroker _broker;
		private TimeZone _time_zone;
		private Calendar _calendar;
		
		private bool _exchange_settings_used = true;

		private string _currency;
		private double _min_move;
		private double _price_scale;
		private double _point_value;
		private double _big_point_value;
		private double _one_point;

		private Dictionary<string, string> _DataProviderOptions = new Dictionary<string, string>();
		private Dictionary<string, string> _RealTimeDataProviderOptions = new Dictionary<string, string>();
		private Dictionary<string, string> _BrokerDealerOptions = new Dictionary<string, string>();

		private InstrumentPriceScale _instrument_price_scale;

		/// <summary>
		/// The exchange must not be null, because its TimeZone is read here. Min move is rounded to
		/// two decimals and the derived values to whole numbers; for example, bigPointValue 1000
		/// with priceScale 100 gives a point value of 10.
		/// </summary>
		protected Instrument(string symbolName, string symbolRoot, string description, 
			talmeZa.Data.Providers.IDataProvider dataProvider, 
			talmeZa.Data.Providers.IDataProvider realTimeDataProvider, 
			Exchange exchange, Calendar calendar, 
			double minMove, double priceScale, double bigPointValue, InstrumentPriceScale instrumentPriceScale)
		{
			_symbol_name = symbolName;
			_symbol_root = symbolRoot;
			_description = description;
			_data_provider = dataProvider;
			_real_time_data_provider = realTimeDataProvider;

			_exchange = exchange;
			_min_move = Math.Round(minMove, 2);
			_price_scale = priceScale;
			_big_point_value = Math.Round(bigPointValue);
			_point_value = Math.Round(_big_point_value / _price_scale);
			_one_point = Math.Round(_min_move / _price_scale);
			_time_zone = _exchange.TimeZone;
			_calendar = calendar;
			_instrument_price_scale = instrumentPriceScale;
		}

		/// <summary>
		/// Serialize is virtual, so a subclass override runs from here before the subclass
		/// constructor body, though after the subclass field initializers.
		/// </summary>
		public Instrument(Serializer serializer)
		{
			Serialize(serializer);
		}

		/// <summary>
		/// Only the identity strings and numeric contract values are read or written. Exchange,
		/// providers, calendar, time zone, currency and broker are not part of this element.
		/// </summary>
		public virtual void Serialize(Serializer serializer)
		{
			serializer.StartElement("Instrument");
			
			_symbol_name = serializer.DataElement("SymbolName", _symbol_name);
			_symbol_root = serializer.DataElement("SymbolRoot", _symbol_root);
			_description = serializer.DataElement("Description", _description);
			_min_move = serializer.DataElement("MinMove", _min_move);
			_price_scale = serializer.DataElement("PriceScale", _price_scale);
			_point_value = serializer.DataElement("PointValue", _point_value);
			_big_point_value = serializer.DataElement("BigPointValue", _big_point_value);
			_one_point = serializer.DataElement("OnePoint", _one_point);
			
			serializer.EndElement();
		}

		#region Identification
		public abstract string InstrumentTypeString
		{
			get;
		}

		public abstract InstrumentType InstrumentType
		{
			get;
		}

		public override string ToString()
		{
			return SymbolName;
		}

		/// <summary>
		/// The same reference, including both null, is equal, and one null is not. Otherwise type,
		/// symbol name, root, description and exchange must match, and each provider pair must be
		/// the same reference or two non-null providers with the same Name.
		/// </summary>
		public static bool operator==(Instrument i1, Instrument i2)
		{
			if(object.ReferenceEquals(i1, i2))
			{
				return true;
			}
			if(((object)i1 != null) && ((object)i2 != null))
			{
				if((i1.InstrumentType == i2.InstrumentType)
					&& (i1.SymbolName == i2.SymbolName)
					&& (i1.SymbolRoot == i2.SymbolRoot)
					&& (i1.Description == i2.Description)
					&& (i1.Exchange == i2.Exchange))
				{
					if(object.ReferenceEquals(i1.DataProvider, i2.DataProvider) || 
						((i1.DataProvider != null) && (i2.DataProvider != null) && (i1.DataProvider.Name == i2.DataProvider.Name)))
					{
						if(object.ReferenceEquals(i1.RealTimeDataProvider, i2.RealTimeDataProvider) || 
							((i1.RealTimeDataProvider != null) && (i2.RealTimeDataProvider != null) && (i1.RealTimeDataProvider.Name == i2.RealTimeDataProvider.Name)))
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		public static bool operator!=(Instrument instrument1, Instrument instrument2)
		{
			return !(instrument1 == instrument2);
		}

		/// <summary>
		/// The hash uses only values that the == operator compares, so two instruments that
		/// compare equal hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return ((InstrumentType.ToString() + SymbolName + SymbolRoot + Description
				+ ((DataProvider != null) ? DataProvider.Name : "") 
				+ ((RealTimeDataProvider != null) ? RealTimeDataProvider.Name : ""))).GetHashCode()
				+ ((Exchange == null) ? 0 : Exchange.GetHashCode()) * 2;
		}

		public override bool Equals(Object obj)
		{
			if(obj == null)
			{
				return false;
			}

			// An argument that is not an Instrument becomes null through 'as' and so compares
			// unequal.
			return (this == (obj as Instrument));
		}

		#endregion

		#region General Info
		public Exchange Exchange
		{
			get
			{
				return _exchange;
			}
		}
		public TimeZone TimeZone
		{
			get
			{
				return _time_zone;
			}
		}

		public string SymbolName
		{
			get
			{
				return _symbol_name;
			}
		}

		public string SymbolRoot
		{
			get
			{
				return _symbol_root;
			}
		}

		public string Description
		{
			get
			{
				return _description;
			}
		}

		public IDataProvider DataProvider
		{
			get
			{
				return _data_provider;
			}
		}

		public IDataProvider RealTimeDataProvider
		{
			get
			{
				return _real_time_data_provider;
			}
		}

		public bool UsesSeparateRealTimeDataProvider
		{
			get
			{
				// A null real-time provider means none is set apart from DataProvider.
				return (_real_time_data_provider != null);
			}
		}
		
		/// <summary>
		/// A null calendar means the exchange calendar is used, which IsExchangeCalendar reports.
		/// </summary>
		public Calendar Calendar
		{
			get
			{
				if(_calendar == null)
				{
					return Exchange.Calendar;
				}
				return _calendar;
			}
		}
		
		public bool IsExchangeCalendar
		{
			get
			{
				return (_calendar == null);
			}
		}				
		public string Currency
		{
			get
			{
				return _currency;
			}
		}

		public IBroker Broker
		{
			get
			{
				return _broker;
			}
		}

		public bool ExchangeSettingsUsed
		{
			get
			{
				return _exchange_settings_used;
			}
		}

		public double MinMove
		{
			get
			{
				return _min_move;
			}
		}

		public double PriceScale
		{
			get
			{
				return _price_scale;
			}
		}

		public double BigPointValue
		{
			get
			{
				return _big_point_value;
			}
		}

		public double PointValue
		{
			get
			{
				return _point_value;
			}
		}

		public double OnePoint
		{
			get
			{
				return _one_point;
			}
		}
		#endregion

		#region Permissions
		public virtual bool CanBeTraded
		{
			get
			{
				return true;
			}
		}
		#endregion

		#region IInstrumentModifier Members
		/// <summary>
		/// These setters are explicit interface members, so they can be reached only through an
		/// IInstrumentModifier reference; the public properties above stay get-only.
		/// </summary>
		string IInstrumentModifier.Currency
		{
			set
			{
				_currency = value;
			}
		}

		bool IInstrumentModifier.ExchangeSettingsUsed
		{
			set
			{
				_exchange_settings_used = value;
			}
		}

		IDataProvider IInstrumentModifier.DataProvider
		{
			set
			{
				_data_provider = value;
			}
		}

		IDataProvider IInstrumentModifier.RealTimeDataProvider
		{
			set
			{
				_real_time_data_provider = value;
			}
		}

		IBroker IInstrumentModifier.Broker
		{
			set
			{
				_broker = value;
			}
		}
		#endregion
		#region Extensibility
		public Dictionary<string, string> DataProviderOptions
		{
			get
			{
				return _DataProviderOptions;
			}
		}

		public Dictionary<string, string> RealTimeDataProviderOptions
		{
			get
			{
				return _RealTimeDataProviderOptions;
			}
		}

		public Dictionary<string, string> BrokerDealerOptions
		{
			get
			{
				return _BrokerDealerOptions;
			}
		}

		/// <summary>
		/// Each setter replaces the dictionary's contents with the parsed string;
		/// DeserializeFromString decides what happens on empty or malformed input.
		/// </summary>
		public void SetDataProviderOptionsString(string options)
		{
			DeserializeFromString(options, DataProviderOptions);
		}

		public void SetRealTimeDataProviderOptionsString(string options)
		{
			DeserializeFromString(options, RealTimeDataProviderOptions);
		}

		public void SetBrokerDealerOptionsString(string options)
		{
			DeserializeFromString(options, BrokerDealerOptions);
		}

		/// <summary>
		/// Null or blank input leaves the dictionary untouched. Any parse error is swallowed, but
		/// Deserialize clears the dictionary first and adds entries only after the whole text has
		/// parsed, so a malformed string leaves the dictionary empty.
		/// </summary>
		private static void DeserializeFromString(string str, IDictionary dictionary)
		{
			if(str != null)
			{
				str = str.Trim();
				if(str.Length > 0)
				{
					try
					{
						using(StringReader sr = new StringReader(str))
						{
							Deserialize(sr, dictionary);
						}
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Holds a key and value for Deserialize, which buffers them so the dictionary is filled
		/// only after every line has parsed.
		/// </summary>
		public class Entry
		{
			public object Key = null;
			public object Value = null;
			
			public Entry()
			{
			}

			public Entry(object key, object value)
			{
				Key = key;
				Value = value;
			}
		}

		/// <summary>
		/// Expects one &lt;Name&gt;value&lt;/Name&gt; entry per line. For
		/// "&lt;DataSourceName&gt;GenericXml&lt;/DataSourceName&gt;" the first '&gt;' is at 15,
		/// giving the key DataSourceName and the data "GenericXml&lt;/DataSourceName&gt;". The
		/// closing tag in that data is at 10, which cuts the value to GenericXml.
		/// </summary>
		private static void Deserialize(TextReader reader, IDictionary dictionary)
		{
			dictionary.Clear();
			List<Entry> list = new List<Entry>();
			
			string s;
			while((s = reader.ReadLine()) != null)
			{
				s = s.Trim();
				if(s.Length > 0)
				{
					if(s[0] == '<')
					{
						int index = s.IndexOf(">");
						if((index > 0)&&(index + 1) < s.Length)
						{
							string propertyName = s.Substring(1, index - 1); // "<DataSourceName>GenericXml</DataSourceName>"
							string data = s.Substring(index + 1, s.Length - (index + 1));
							string closingTag = "</" + propertyName + ">";
							index = data.IndexOf(closingTag);
							// An empty value puts the closing tag at 0, which fails this test. Any
							// text after the closing tag is dropped by Remove.
							if(index > 0)
							{
								data = data.Remove(index);
								
								if(data.Length > 0)
								{
									list.Add(new Entry(propertyName, data));
									continue;
								}
							}
						}
					}
					// Any non-blank line that did not yield an entry ends here with an exception.
					if(s.Length > 0)
					{
						throw new Exception("Incorrect provider options");
					}
				}
			}

			foreach(Entry entry in list)
			{
				// A repeated key keeps the value from its last line.
				dictionary[entry.Key] = entry.Value;
			}
		}
		#endregion
		#region Helper methods

		/// <summary>
		/// Subclasses in this assembly can override the two-decimal rounding.
		/// </summary>
		internal virtual double TruncatePrice(double price)
		{
			return Math.Round(price, 2);
		}

		#endregion

		public InstrumentPriceScale InstrumentPriceScale
		{
			get
			{
				return _instrument_price_scale;
			}
		}
	}
}
