/*
 * Void delegate type for events passing a sender and NewBarsEventArgs.
 */
namespace talmeZa.Data.Providers
{
	public delegate void NewBarsEventHandler( object sender, NewBarsEventArgs e );
}
