using talmeZa.Data;
using talmeZa.Data.Providers;

namespace talmeZa.Instruments
{
	/// <summary>
	/// A class that represents a bond.
	/// </summary>
	[melretix.Serialization.CustomSerializable("{4B86A741-7340-4e0c-869A-D2EDEA28B0FB}")]
	public class Bond : Instrument
	{
		/// <summary>
		/// A continuous contract keeps -1 for both expiry fields. Only the single expiry
		/// constructor sets a real year and month.
		/// </summary>
		bool _continuous_contract = true;
		int _expiry_year = -1;
		int _expiry_month = -1;

		/// <summary>
		/// Creates a new instance of a single expiry bond object.
		/// </summary>
		public Bond( string symbolName,
									string symbolRoot,
									string description,
									IDataProvider dataProvider,
									IDataProvider separateRealTimeDataProvider,
									Exchange exchange,
									Calendar calendar,
									double minMove,
									double priceScale,
									double bigPointValue,
									InstrumentPriceScale instrumentPriceScale,
									int expiryYear,
									int expiryMonth )
			: base ( symbolName,
								symbolRoot,
								description,
								dataProvider,
								separateRealTimeDataProvider,
								exchange,
								calendar,
								minMove,
								priceScale,
								bigPointValue,
								instrumentPriceScale )
		{
			// These values are stored exactly as given. No range is checked here, so the month is
			// not confined to 1-12.
			_expiry_year = expiryYear;
			_expiry_month = expiryMonth;
			_continuous_contract = false;
		}

		/// <summary>
		/// Creates a new instance of a continuous bond object.
		/// </summary>
		public Bond( string symbolName,
									string symbolRoot,
									string description,
									IDataProvider dataProvider,
									IDataProvider separateRealTimeDataProvider,
									Exchange exchange,
									Calendar calendar,
									double minMove,
									double priceScale,
									double bigPointValue,
									InstrumentPriceScale instrumentPriceScale )
			: base ( symbolName,
								symbolRoot,
								description,
								dataProvider,
								separateRealTimeDataProvider,
								exchange,
								calendar,
								minMove,
								priceScale,
								bigPointValue,
								instrumentPriceScale )
		{
			// This repeats the field default, so the expiry year and month stay at -1.
			_continuous_contract = true;
		}

		/// <summary>
		/// Creates a new instance of a Bond object from serializer.
		/// </summary>
		/// <param name="serializer"></param>
		public Bond( melretix.Serialization.Serializer serializer )
			: base ( serializer )
		{
		}

		/// <summary>
		/// Serializes this instance to serializer.
		/// </summary>
		/// <param name="serializer"></param>
		public override void Serialize( melretix.Serialization.Serializer serializer )
		{
			// The element name and the order of the calls below form the stored layout. A reader
			// must meet the base data first, then these three fields in this same order.
			serializer.StartElement ( "Bond" );
			base.Serialize ( serializer );
			// Each field is assigned the result of DataElement, so this one method both writes the
			// current value and takes back the value it gets from the serializer.
			_continuous_contract = serializer.DataElement ( "ContinuousContract", _continuous_contract );
			_expiry_year = serializer.DataElement ( "ExpiryYear", _expiry_year );
			_expiry_month = serializer.DataElement ( "ExpiryMonth", _expiry_month );
			serializer.EndElement();
		}

		/// <summary>
		/// Gets a string that describes the underlying instrument type.
		/// </summary>
		public override string InstrumentTypeString
		{
			get
			{
				return "Bond";
			}
		}

		/// <summary>
		/// Gets the instrument type of the underlying instrument.
		/// </summary>
		public override InstrumentType InstrumentType
		{
			get
			{
				return InstrumentType.Bond;
			}
		}

		/// <summary>
		/// True if this contract represents a continuous contract. False for a single expiry contract.
		/// </summary>
		public bool ContinuousContract
		{
			get
			{
				return _continuous_contract;
			}
		}

		/// <summary>
		/// Returns the expiry year of this contract if it is a single expiry contract.
		/// </summary>
		public int ExpiryYear
		{
			get
			{
				return _expiry_year;
			}
		}

		/// <summary>
		/// Returns the expiry month of this contract if it is a single expiry contract.
		/// </summary>
		public int ExpiryMonth
		{
			get
			{
				return _expiry_month;
			}
		}

	}
}
