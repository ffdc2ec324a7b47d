/*
 * Same shape as NewServerTimeStampHandler, which IDataProvider's event uses instead.
 */
namespace talmeZa.Data.Providers
{
	public delegate void NewServerTimeStampEventHandler(object sender, NewServerTimeStampEventArgs e);
}
