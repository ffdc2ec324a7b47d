/*
 * Declares a readable and writable expression string with a read-only validity flag.
 */
namespace talmeZa.Analysis.ValueSeries
{
	interface IBooleanExpressionSeriesModifier
	{
		string Expression
		{
			get; set;
		}

		bool IsValid
		{
			get;
		}
	}
}
