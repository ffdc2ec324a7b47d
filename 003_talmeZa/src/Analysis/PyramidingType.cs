namespace talmeZa.Analysis
{
	/// <summary>
	/// Specifies the order pyramiding mode.
	/// </summary>
	public enum PyramidingType
	{
		/// <summary>
		/// Pyramiding is disabled.
		/// </summary>
		Disabled,
		/// <summary>
		/// Pyramiding is enabled.
		/// </summary>
		Enabled,
		/// <summary>
		/// Pyramiding is allowed only for the new signals but not for repeating signals for new orders
		/// For example:
		/// buy only by different orders
		/// if ( Open[0] < Low[1] ) 
		///		PlaceOrder(ToStr((long)(100 * CurrentDateTime.ToOADate())), OpenAction.Buy, 1, OpenType.NextBarAtMarket, 0, 12.12);
		/// 
		/// does not place new order if last one is not filled
		/// </summary>
		OnlyByDifferentOrders,
	}
}
