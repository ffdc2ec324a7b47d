/*
 * Declares two setters for a data number: SetDataNumber and an Internal variant.
 */
namespace talmeZa.Analysis
{
	public interface IAnalysisTechniqueWithContextModifier
	{
		void SetDataNumber( int dataNumber );
		void SetDataNumberInternal( int dataNumber );
	}
}
