namespace talmeZa.Data
{
	/// <summary>
	/// Specifies Quote type i.e. is it Quote to buy? to sell? or result of a Trade?
	/// </summary>
	public enum Field
	{
		/// <summary>
		/// Ask is 3, not 2, so this enum cannot be cast to QuoteType by value.
		/// </summary>
		Trade	= 0,		// Or Last
		Bid		= 1,
		Ask		= 3,
	}
}
