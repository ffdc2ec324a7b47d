/*
 * Void delegate type for events passing a sender and TradeEventArgs.
 */
namespace talmeZa.Data
{
	public delegate void NewTradeEventHandler( object sender, TradeEventArgs e );
}
