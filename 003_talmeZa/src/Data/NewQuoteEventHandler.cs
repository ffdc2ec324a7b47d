/*
 * Void delegate type for events passing a sender and QuoteEventArgs.
 */
namespace talmeZa.Data
{
	public delegate void NewQuoteEventHandler( object sender, QuoteEventArgs e );
}
