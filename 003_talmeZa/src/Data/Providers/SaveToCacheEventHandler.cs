/*
 * Void delegate type for events passing a sender and SaveToCacheEventArgs.
 */
namespace talmeZa.Data.Providers
{
	public delegate void SaveToCacheEventHandler( object sender, SaveToCacheEventArgs e );
}
