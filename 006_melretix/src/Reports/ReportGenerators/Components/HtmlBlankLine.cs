/*
 * Renders a blank line in an HTML report as an empty blockquote, then lets the base class finish.
 */
using melretix.Reports.Components;
using System.IO;
using System.Web.UI;

namespace melretix.Reports.ReportGenerators.Components
{
	internal class HtmlBlankLine : BlankLine
	{
		public override void Render(System.IO.TextWriter writer, Report report)
		{
			// Throws InvalidCastException if the writer is not an HtmlTextWriter.
			HtmlTextWriter text = (HtmlTextWriter)writer;

			text.Write("<blockquote></blockquote>");
			text.WriteLine();

			base.Render(writer, report);
		}
	}
}
