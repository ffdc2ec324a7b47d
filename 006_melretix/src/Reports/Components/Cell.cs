using System.Drawing;
using System.Windows.Forms;

namespace melretix.Reports.Components
{
	/// <summary>
	/// Vertical alignment of a table cell's content
	/// </summary>
	public enum VerticalAlignment
	{
		Top,
		Middle,
		Bottom
	}

	/// <summary>
	/// A cell of a table; the components grouped under it are its content
	/// </summary>
	public class Cell : ReportComponent
	{
		/// <summary>
		/// Table the cell was made for
		/// </summary>
		public readonly Table Table;

		/// <summary>
		/// Width of the cell border; a negative value leaves the border to the table
		/// </summary>
		public int		Border = -1;
		public Color	BorderColor;
		public int		Width = -1;
		public int		Height = -1;
		public bool		PercentWidth = true;
		public bool		PercentHeight = true;
		public HorizontalAlignment	HorizontalAlign = HorizontalAlignment.Left;
		public VerticalAlignment	VerticalAlign = VerticalAlignment.Top;

		public Cell(Table table)
		{
			Table = table;
		}
	}
}
