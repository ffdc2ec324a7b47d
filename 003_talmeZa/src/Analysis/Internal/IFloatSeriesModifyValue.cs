using System;

namespace talmeZa.Analysis.Internal
{
	/// <summary>
	/// Implemented explicitly by FloatSeries, so callers must cast to this interface to write.
	/// </summary>
	public interface IFloatSeriesModifyValue
	{
		/// <summary>
		/// Set value by index.
		/// </summary>
		/// <param name="index">Index should be 0 <= i <= Count - 1</param>
		void SetValue(int index, float value);
		/// <summary>
		/// Get mutable value by index.
		/// </summary>
		/// <param name="index">Index should be 0 <= i <= Count - 1</param>
		float GetValue(int index);

		/// <summary>
		/// Appends a value at the end of the series.
		/// </summary>
		void AddValue(float value);
	}
}
