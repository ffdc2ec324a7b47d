using System;
using talmeZa.Data;

namespace talmeZa.Analysis.Internal
{
	/// <summary>
	/// Write access to a ConvertibleDate series, kept on a separate interface outside the public
	/// series surface.
	/// </summary>
	public interface IConvertibleDateSeriesModifyValue
	{
		/// <summary>
		/// Set value by index.
		/// </summary>
		/// <param name="index">Index should be 0 <= i <= Count - 1</param>
		void SetValue(int index, ConvertibleDate value);
		/// <summary>
		/// Get mutable value by index.
		/// </summary>
		/// <param name="index">Index should be 0 <= i <= Count - 1</param>
		ConvertibleDate GetValue(int index);

		/// <summary>
		/// Appends a value at the end of the series.
		/// </summary>
		void AddValue(ConvertibleDate value);
	}
}
