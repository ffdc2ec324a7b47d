/*
 * Declares one call that receives a default style already serialized as a string.
 */
namespace talmeZa.Analysis
{
	public interface IDefaultStyle
	{
		void SetDefaultStyle( string serializedStyle );
	}
}
