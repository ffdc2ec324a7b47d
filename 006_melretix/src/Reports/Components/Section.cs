using System.Drawing;

namespace melretix.Reports.Components
{
	/// <summary>
	/// Abstract base class for a named section: a heading followed by the components grouped under it
	/// </summary>
	public abstract class Section : ReportComponent
	{
		/// <summary>
		/// Heading of the section
		/// </summary>
		public string Name;

		public int		Width = -1;
		public bool		PercentWidth = true;
		public Font		Font;

		protected Section()
		{
		}
	}
}
