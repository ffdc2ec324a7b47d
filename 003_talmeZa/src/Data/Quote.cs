/*
 * Timestamped market quote of a given type, carrying an arbitrary values array. Price reads
 * element 0 as a double. Size reads element 1 as a long, or element 0 when only one value exists.
 */
#region using

using System;
using talmeZa.Data.Providers;

#endregion using

namespace talmeZa.Data
{
	[Serializable]
	public class Quote
	{
		#region Variables

		private QuoteType _quote_type;
		private DateTime _universal_time;
		private object[] _values;

		#endregion Variables

		#region Constructors

		public Quote( QuoteType quoteType, DateTime universalTime, params object[] values )
		{
			_quote_type = quoteType;
			_universal_time = universalTime;
			_values = values;
		}

		public Quote( QuoteType quoteType, DateTime universalTime, Object value )
			: this( quoteType, universalTime, new Object[] { value } )
		{ }


		/// <summary>
		/// Boxes price as double and size as long, matching the casts in Price and Size.
		/// </summary>
		public Quote( QuoteType quoteType, DateTime universalTime, double price, long size )
			: this( quoteType, universalTime, new object[] { price, size } )
		{ }

		/// <summary>
		/// Converts a trade into a two-value Trade quote, so Price and Size read its price and
		/// size.
		/// </summary>
		public Quote( Trade trade )
			: this( QuoteType.Trade, trade.UniversalTime, trade.Price, trade.Size )
		{ }

		#endregion Constructors

		#region Public Members

		public QuoteType Type
		{
			get { return _quote_type; }
		}

		public DateTime UniversalTime
		{
			get { return _universal_time; }
		}

		public double Price
		{
			get
			{
				return (double)Values[ 0 ];
			}
		}

		public long Size
		{
			get
			{
				// With a single value, Size unboxes element 0 as long. That succeeds only if the
				// element is a boxed long; a boxed double throws InvalidCastException.
				return (long)Values[ ( Values.Length > 1 ) ? 1 : 0 ];
			}
		}

		public object[] Values
		{
			get
			{
				return _values;
			}
		}

	  internal bool QuoteHasPriceAndSize
		{
			get
			{
				// Checks only the count; the element types are not inspected.
				return _values.Length >= 2;
			}
		}
		#endregion Public Members
	}
}
