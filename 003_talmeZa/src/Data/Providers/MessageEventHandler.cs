/*
 * Void delegate type for events passing a sender and MessageEventArgs.
 */
namespace talmeZa.Data.Providers
{
	public delegate void MessageEventHandler( object sender, MessageEventArgs e );
}
