/*
 * One frame on the ChartBuilder stack: the context and axes that components added while this frame
 * is on top receive.
 */
using melretix.Drawing.Charts.Components;
using melretix.Drawing.Charts.Axes;

namespace melretix.Drawing.Charts
{
	/// <summary>
	/// Summary description for AxesAndContext.
	/// </summary>
	class AxesAndContext
	{
		public GraphComponentContext Context;
		public XAxis XAxis;
		public YAxis YAxis;

		public AxesAndContext( GraphComponentContext context, XAxis xAxis, YAxis yAxis )
		{
			this.Context = context;
			this.XAxis = xAxis;
			this.YAxis = yAxis;
		}
	}
}
