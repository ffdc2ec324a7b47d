/*
 * Declares one setter for a provider's last error text.
 */
namespace talmeZa.Data.Providers
{
	public interface IDataProviderModifier
	{
		void SetLastError( string lastError );
	}
}
