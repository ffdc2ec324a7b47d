namespace talmeZa.Data.Providers
{
	/// <summary>
	/// Adds nothing to DataProviderProperties; it only marks a group of properties as global.
	/// </summary>
	public abstract class DataProviderGlobalProperties : DataProviderProperties
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="DataProviderGlobalProperties"/> class.
        /// </summary>
		public DataProviderGlobalProperties()
		{
		}
	}
}
