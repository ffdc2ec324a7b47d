using System.Drawing;

namespace melretix.Reports.Components
{
	/// <summary>
	/// Abstract base class for a paragraph of text
	/// </summary>
	public abstract class Text : ReportComponent
	{
		/// <summary>
		/// The text itself
		/// </summary>
		public string String;

		/// <summary>
		/// Font of the text; null leaves it to the report
		/// </summary>
		public Font Font;

		protected Text()
		{
		}
	}
}
