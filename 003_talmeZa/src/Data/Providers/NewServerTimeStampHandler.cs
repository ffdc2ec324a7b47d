/*
 * Delegate type of IDataProvider's NewServerTimeStamp event, taking NewServerTimeStampEventArgs.
 */
namespace talmeZa.Data.Providers
{
	public delegate void NewServerTimeStampHandler( object sender, NewServerTimeStampEventArgs e );
}
