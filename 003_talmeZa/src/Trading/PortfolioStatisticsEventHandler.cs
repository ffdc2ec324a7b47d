/*
 * Void delegate type for events passing a sender and PortfolioStatisticsEventArgs.
 */
namespace talmeZa.Trading
{
	public delegate void PortfolioStatisticsEventHandler( object sender, PortfolioStatisticsEventArgs e );
}
