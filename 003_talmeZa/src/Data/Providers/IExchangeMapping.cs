/*
 * Exposes an ExchangeMapping object through a property of the same name.
 */
namespace talmeZa.Data.Providers
{
	public interface IExchangeMapping
	{
		ExchangeMapping ExchangeMapping { get; }
	}
}
