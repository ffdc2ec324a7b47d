namespace talmeZa.Analysis.Internal
{
	/// <summary>
	/// Gives direct read and write access to a long series by index, and lets values be added at
	/// the end.
	/// </summary>
	public interface ILongSeriesModifyValue
	{
		/// <summary>
		/// Sets the value for the indexed position.
		/// </summary>
		void SetValue( int index, long value );
		/// <summary>
		/// Gets the value at the indexed position.
		/// </summary>
		long GetValue( int index );
		/// <summary>
		/// Adds the value to the end of the series.
		/// </summary>
		void AddValue( long value );
	}
}
