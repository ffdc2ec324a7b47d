/*
 * Void delegate type for events passing a sender and LoadFromCacheEventArgs.
 */
namespace talmeZa.Data.Providers
{
	public delegate void LoadFromCacheEventHandler( object sender, LoadFromCacheEventArgs e );
}
