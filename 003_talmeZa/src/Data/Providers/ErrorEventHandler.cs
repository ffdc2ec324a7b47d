/*
 * Void delegate type for events passing a sender and ErrorEventArgs.
 */
namespace talmeZa.Data.Providers
{
	public delegate void ErrorEventHandler( object sender, ErrorEventArgs e );
}
