namespace talmeZa.Analysis.Internal
{
	/// <summary>
	/// Gives direct read and write access to an integer series by index, and lets values be added
	/// at the end.
	/// </summary>
	public interface IIntegerSeriesModifyValue
	{
		/// <summary>
		/// Sets the value for the indexed position.
		/// </summary>
		void SetValue( int index, int value );
		/// <summary>
		/// Gets the value at the indexed position.
		/// </summary>
		int GetValue( int index );
		/// <summary>
		/// Adds the value to the end of the series.
		/// </summary>
		void AddValue( int value );
	}
}
