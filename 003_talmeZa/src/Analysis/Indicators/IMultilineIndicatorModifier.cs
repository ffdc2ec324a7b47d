/*
 * Declares one read-only property that returns the plot data as a ColorValueCollectionCollection.
 */
using melretix.Drawing.Charts.Components.Collections;

namespace talmeZa.Analysis.Indicators
{
	interface IMultilineIndicatorModifier
	{
		ColorValueCollectionCollection PlotData
		{
			get;
		}
	}
}
