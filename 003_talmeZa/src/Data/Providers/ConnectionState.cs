/*
 * Three connection states; Disconnected is 0, so it is the default value.
 */
namespace talmeZa.Data.Providers
{
	public enum ConnectionState
	{
		Disconnected,
		Connected,
		Rejected,
	}
}
