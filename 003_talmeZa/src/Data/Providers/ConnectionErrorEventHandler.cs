/*
 * Void delegate type for events passing a sender and ConnectionErrorEventArgs.
 */
namespace talmeZa.Data.Providers
{
	public delegate void ConnectionErrorEventHandler( object sender, ConnectionErrorEventArgs e );
}
