namespace talmeZa.Data
{
	/// <summary>
	/// Specifies type of a quote. Custom is for internal use only.
	/// </summary>
	public enum QuoteType
	{
		/// <summary>
		/// Last price from exchange (for Forex this is our price)
		/// </summary>
		Custom			= -1,		
 		/// <summary>
 		/// Trade and Last share the value 0, so a switch statement cannot give them separate cases.
 		/// </summary>
 		Trade			=  0/*and 7 applicable*/,
 		Last			=  0/*and 7 applicable*/,
		Bid				=  1,
		Ask				=  2,
		High			=  3,
		Low				=  4,
		TotalVolume		=  5,
		Close			=  6,
		/// <summary>
		/// Open is 7, not 5, so QuoteType values do not line up with BarDataType values.
		/// </summary>
		Open			=  7/*and 0 applicable*/,
	}
}
