/*
 * Abstract instrument subtype that adds the put/call side, a strike price and either a specific
 * expiry year and month or a continuous contract. The constructor with an expiry marks the
 * contract as non-continuous; the one without leaves the expiry at -1 and marks it continuous.
 * Serialize nests the base Instrument element inside an Option element and then handles the option
 * fields.
 */
using System.Windows.Forms;

using talmeZa.Data.Providers;
using melretix.Serialization;

namespace talmeZa.Instruments
{
	public abstract class Option : Instrument
	{
		private bool _is_put;
		private double _strike_price;
		private bool _continuous_contract = true;
		/// <summary>
		/// -1 stays in both expiry fields for continuous contracts built without an expiry.
		/// </summary>
		private int _expiry_year = -1;
		private int _expiry_month = -1;
		
		public Option(string symbolName, string symbolRoot, string description, IDataProvider dataProvider, IDataProvider separateRealTimeDataProvider, Exchange exchange, 
			Calendar calendar, double minMove, double priceScale, double bigPointValue, 
			talmeZa.Instruments.InstrumentPriceScale instrumentPriceScale, bool isPut, double strikePrice, int expiryYear, int expiryMonth) 
			: base(symbolName, symbolRoot, description, dataProvider, separateRealTimeDataProvider, exchange, calendar, minMove, priceScale, bigPointValue, instrumentPriceScale)
		{
			_is_put = isPut;
			_strike_price = strikePrice;
			_expiry_year = expiryYear;
			_expiry_month = expiryMonth;
			_continuous_contract = false;
		}
		
		public Option(string symbolName, string symbolRoot, string description, IDataProvider dataProvider, IDataProvider separateRealTimeDataProvider, Exchange exchange, 
			Calendar calendar, double minMove, double priceScale, double bigPointValue, 
			talmeZa.Instruments.InstrumentPriceScale instrumentPriceScale, bool isPut, double strikePrice) 
			: base(symbolName, symbolRoot, description, dataProvider, separateRealTimeDataProvider, exchange, calendar, minMove, priceScale, bigPointValue, instrumentPriceScale)
		{
			_is_put = isPut;
			_strike_price = strikePrice;
			_continuous_contract = true;
		}

		/// <summary>
		/// The base constructor calls the virtual Serialize, so the Option override loads all
		/// fields here. The field initializers above have already run, and the loaded values then
		/// overwrite them.
		/// </summary>
		public Option(Serializer serializer) : base(serializer)
		{
		}

		public override void Serialize(Serializer serializer)
		{
			serializer.StartElement("Option");

			// The base element must come before the option fields, in the same order on save and
			// on load.
			base.Serialize(serializer);

			_is_put = serializer.DataElement("IsPut", _is_put);
			_strike_price = serializer.DataElement("StrikePrice", _strike_price);
			_continuous_contract = serializer.DataElement("ContinuousContract", _continuous_contract);
			_expiry_year = serializer.DataElement("ExpiryYear", _expiry_year);
			_expiry_month = serializer.DataElement("ExpiryMonth", _expiry_month);
			
			serializer.EndElement();
		}

		public bool IsPut
		{
			get
			{
				return _is_put;
			}
		}

		public double StrikePrice
		{
			get
			{
				return _strike_price;
			}
		}

		public bool ContinuousContract
		{
			get
			{
				return _continuous_contract;
			}
		}

		public int ExpiryYear
		{
			get
			{
				return _expiry_year;
			}
		}

		public int ExpiryMonth
		{
			get
			{
				return _expiry_month;
			}
		}
	}
}
