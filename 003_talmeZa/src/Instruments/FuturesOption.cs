/*
 * An Option whose instrument type is FuturesOption. Its constructors pass every argument to Option
 * unchanged, and its serialization adds only a wrapping element. The two public constructors
 * differ only in whether an expiry year and month are given. The Serializer constructor rebuilds
 * an instance through Option. InstrumentTypeString and InstrumentType both identify the instance
 * as a futures option.
 */
#region Using Directives

using System.Runtime.CompilerServices;

using melretix;
using melretix.Serialization;

using talmeZa.Data;
using talmeZa.Data.Providers;

using talmeZa.Instruments.Collections;

#endregion

namespace talmeZa.Instruments
{
	/// <exclude />
	#region FuturesOption

	[CustomSerializable( "{278C9EC1-77AE-4247-B2A5-F6E449F75C04}" )]
	public class FuturesOption : Option, ICustomSerializable
	{
		#region Constructors

		/// <summary>
		/// Passes all arguments, including the expiry year and month, unchanged to Option.
		/// </summary>
		public FuturesOption( string symbolName, string symbolRoot, string description,
			IDataProvider dataProvider, IDataProvider separateRealTimeDataProvider, Exchange exchange, Calendar calendar, double minMove, double priceScale,
				double bigPointValue, InstrumentPriceScale instrumentPriceScale, bool isPut, double strikePrice, int expiryYear, int expiryMonth )
						: base( symbolName, symbolRoot, description, dataProvider, separateRealTimeDataProvider, exchange, calendar, minMove, priceScale, bigPointValue,
							instrumentPriceScale, isPut, strikePrice, expiryYear, expiryMonth )
		{
		}

		/// <summary>
		/// Same as above but without an expiry, leaving that to Option's shorter constructor.
		/// </summary>
		public FuturesOption( string symbolName, string symbolRoot, string description,
			IDataProvider dataProvider, IDataProvider separateRealTimeDataProvider, Exchange exchange, Calendar calendar, double minMove, double priceScale,
				double bigPointValue, InstrumentPriceScale instrumentPriceScale, bool isPut,
					double strikePrice )
						: base( symbolName, symbolRoot, description, dataProvider, separateRealTimeDataProvider, exchange, calendar, minMove, priceScale, bigPointValue,
							instrumentPriceScale, isPut, strikePrice )
		{
		}

		public FuturesOption( Serializer serializer )
			: base( serializer )
		{
		}

		#endregion

		#region Serialize

		/// <summary>
		/// Wraps the data Option writes in a FuturesOption element, so the element must be opened
		/// before the base call and closed after it.
		/// </summary>
		public override void Serialize( Serializer serializer )
		{
			serializer.StartElement("FuturesOption");
			base.Serialize( serializer );
			serializer.EndElement();
		}

		#endregion

		#region Properties

		/// <summary>
		/// The string and the enum value below both name the instrument type.
		/// </summary>
		public override string InstrumentTypeString
		{
			get { return "FuturesOption"; }
		}

		public override InstrumentType InstrumentType
		{
			get { return InstrumentType.FuturesOption; }
		}

		#endregion
	}

	#endregion
}
