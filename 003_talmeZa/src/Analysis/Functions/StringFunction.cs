/*
 * Abstract Function subtype that adds nothing but a protected constructor.
 */
namespace talmeZa.Analysis.Functions
{
    public abstract class StringFunction : Function
	{
        protected StringFunction() { }
	}
}
