/*
 * Internal interface with a read-write Expression string and a read-only IsValid flag.
 */
namespace talmeZa.Analysis.ValueSeries
{
	internal interface IDoubleExpressionSeriesModifier
	{
		string Expression { get; set; }
		bool IsValid { get; }
	}
}
