/*
 * Abstract Function subtype that adds nothing beyond a parameterless constructor.
 */
namespace talmeZa.Analysis.Functions
{
	public abstract class VoidFunction : Function
	{
		protected VoidFunction() : base()
		{
		}
	}
}
