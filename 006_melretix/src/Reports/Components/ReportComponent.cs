using System.Drawing;

using melretix.Reports.Components.Collections;

namespace melretix.Reports.Components
{
	/// <summary>
	/// Base class of every part of a report: a group of child components with a color and a
	/// background color
	/// </summary>
	public abstract class ReportComponent
	{
		/// <summary>
		/// Components grouped under this one, rendered in the order they were added
		/// </summary>
		public ReportComponentCollection Components = new ReportComponentCollection();

		/// <summary>
		/// Foreground color; Color.Empty leaves it to the report
		/// </summary>
		public Color Color;

		/// <summary>
		/// Background color; Color.Empty leaves it to the report
		/// </summary>
		public Color BackgroundColor;

		/// <summary>
		/// Renders the child components
		/// </summary>
		/// <param name="writer">Writer to write components into</param>
		/// <param name="report">Report being rendered</param>
		public virtual void Render(System.IO.TextWriter writer, Report report)
		{
			foreach (ReportComponent component in Components)
			{
				component.Render(writer, report);
			}
		}
	}
}
