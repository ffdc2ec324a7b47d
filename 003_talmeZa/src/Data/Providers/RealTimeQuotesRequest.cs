namespace talmeZa.Data.Providers
{
    /// <summary>
    /// Encapsulates the required information to subscribe for real-time quotes provider.
    /// </summary>
    public class RealTimeQuotesRequest
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="RealTimeQuotesRequest"/> class with default values.
        /// </summary>
        public RealTimeQuotesRequest()
        {
        }
    }
}
