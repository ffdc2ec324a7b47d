/*
 * Pairs a statistic type with its value and makes no change to either after construction. A
 * separate EventArgs class carries one of these pairs to event handlers.
 */
#region

using System;

#endregion

namespace talmeZa.Trading
{
	public class PortfolioStatistics
	{
		private PortfolioStatisticsType _portfolio_statistics_type;
		private double _value;

		public PortfolioStatistics(PortfolioStatisticsType type, double value)
		{
			_portfolio_statistics_type = type;
			_value = value;
		}

		public PortfolioStatisticsType Type
		{
			get { return _portfolio_statistics_type; }
		}

		public double Value
		{
			get { return _value; }
		}
	}

	/// <summary>
	/// The payload is a public field, so each handler reads the same object.
	/// </summary>
	public class PortfolioStatisticsEventArgs : EventArgs
	{
		public PortfolioStatisticsEventArgs(PortfolioStatistics portfolioStatistics)
		{
			PortfolioStatistics = portfolioStatistics;
		}

		public PortfolioStatistics PortfolioStatistics;
	}
}
