/*
 * Void delegate type for events passing a sender and SimulatedOrderStatisticsEventArgs.
 */
namespace talmeZa.Trading
{
	public delegate void SimulatedOrderStatisticsEventHandler( object sender, SimulatedOrderStatisticsEventArgs e );
}
