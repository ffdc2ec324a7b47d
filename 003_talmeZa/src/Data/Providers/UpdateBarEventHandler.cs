/*
 * Declares UpdateBarHandler, the type of IRealTimeBarDataProvider's UpdateLastBar event.
 */
namespace talmeZa.Data.Providers
{
	public delegate void UpdateBarHandler( object sender, UpdateBarEventArgs e );
}
