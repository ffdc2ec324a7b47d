namespace talmeZa.Analysis.Internal
{
	/// <summary>
	/// Gives direct read and write access to a boolean series by index, and lets values be added at
	/// the end.
	/// </summary>
	public interface IBooleanSeriesModifyValue
	{
		/// <summary>
		/// Sets the value for the indexed position.
		/// </summary>
		void SetValue( int index, bool value );
		/// <summary>
		/// Gets the value at the indexed position.
		/// </summary>
		bool GetValue( int index );
		/// <summary>
		/// Adds the value to the end of the series.
		/// </summary>
		void AddValue( bool value );
	}
}
