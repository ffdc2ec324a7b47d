namespace talmeZa.Analysis.Internal
{
	/// <summary>
	/// Gives direct read and write access to a double series by index, and lets values be added at
	/// the end.
	/// </summary>
	public interface IDoubleSeriesModifyValue
	{
		/// <summary>
		/// Sets the value for the indexed position.
		/// </summary>
		void SetValue( int index, double value );
		/// <summary>
		/// Gets the value at the indexed position.
		/// </summary>
		double GetValue( int index );
		/// <summary>
		/// Adds the value to the end of the series.
		/// </summary>
		void AddValue( double value );
	}	
}
