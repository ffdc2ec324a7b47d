/*
 * Void delegate type for events passing a sender and LastBarChangedEventArgs.
 */
using talmeZa.Data;

namespace talmeZa.Instruments
{
	public delegate void LastBarChangedEventHandler( object sender, LastBarChangedEventArgs e );
}
