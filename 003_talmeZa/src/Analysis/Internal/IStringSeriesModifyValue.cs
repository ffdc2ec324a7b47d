using System;

namespace talmeZa.Analysis.Internal
{
	/// <summary>
	/// Write access by index to a string series, used the same way as the float interface.
	/// </summary>
	public interface IStringSeriesModifyValue
	{
		/// <summary>
		/// Set value by index.
		/// </summary>
		/// <param name="index">Index should be 0 <= i <= Count - 1</param>
		void SetValue(int index, string value);
		/// <summary>
		/// Get mutable value by index.
		/// </summary>
		/// <param name="index">Index should be 0 <= i <= Count - 1</param>
		string GetValue(int index);

		/// <summary>
		/// Appends a value at the end of the series.
		/// </summary>
		void AddValue(string value);
	}
}
