using System;
using talmeZa.Data;

namespace talmeZa.Analysis.Internal
{
	/// <summary>
	/// Write access to a ConvertibleTime series, kept on a separate interface outside the public
	/// series surface.
	/// </summary>
	public interface IConvertibleTimeSeriesModifyValue
	{
		/// <summary>
		/// Set value by index.
		/// </summary>
		/// <param name="index">Index should be 0 <= i <= Count - 1</param>
		void SetValue(int index, ConvertibleTime value);
		/// <summary>
		/// Get mutable value by index.
		/// </summary>
		/// <param name="index">Index should be 0 <= i <= Count - 1</param>
		ConvertibleTime GetValue(int index);

		/// <summary>
		/// Appends a value at the end of the series.
		/// </summary>
		void AddValue(ConvertibleTime value);
	}
}
