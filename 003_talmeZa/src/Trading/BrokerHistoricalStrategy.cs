/*
 * A strategy that calculates nothing and creates no analysis context. It always reports
 * back-testing execution and never real-time execution, ignoring any value assigned to either, and
 * it takes its name from the broker it wraps under a fixed category.
 */
using System.Windows.Forms;
using melretix;
using melretix.Logging;
using melretix.Serialization;
using melretix.Net.TimeSynchronization;

using talmeZa;
using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Trading;
using talmeZa.Analysis.ReportIndicators;
using talmeZa.Analysis.TimeSeries;
using talmeZa.Analysis.Strategies;

namespace talmeZa.Trading
{
	internal class BrokerHistoricalStrategy : Strategy
	{
		/// <summary>
		/// Read on every access to Name, so the broker passed in must not be null.
		/// </summary>
		private readonly IBroker Broker;

		public BrokerHistoricalStrategy(IBroker broker)
		{
			Broker = broker;
		}

		/// <summary>
		/// Left empty, so running this strategy produces no per-bar output.
		/// </summary>
		protected override void Calculate(Analysis.AnalysisTechniqueContext context)
		{

		}

		public override bool BackTestingExecution
		{
			get { return true; }
			set { }
		}

		public override bool RealTimeExecution
		{
			get { return false; }
			set { }
		}

		public override bool IsRealTimeStrategy
		{
			get
			{
				return false;
			}
		}


		public override void CreateAnalysisTechniqueContext(Analysis.AnalysisContext context)
		{
			
		}

		public override string Name
		{
			get { return Broker.Name; }
		}
		public override string Category
		{
			get { return "Broker Trades"; }
		}
	}
}
