/*
 * Void delegate type for events passing a sender and ConnectionStateEventArgs.
 */
namespace talmeZa.Data.Providers
{
	public delegate void ConnectionStateEventHandler( object sender, ConnectionStateEventArgs e );
}
