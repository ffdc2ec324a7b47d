/*
 * Writes a line break into HTML output as a br tag and a newline, then runs NewLine's own
 * rendering.
 */
using System.IO;
using System.Web.UI;
using melretix.Reports.Components;

namespace melretix.Reports.ReportGenerators.Components
{
    internal class HtmlNewLine : NewLine
    {

        public override void Render(TextWriter writer, Report report)
        {
		
            // The writer has to be an HtmlTextWriter, or the cast throws InvalidCastException.
            HtmlTextWriter t = (HtmlTextWriter)writer;
            t.Write("<br>");
            t.WriteLine();

            base.Render(writer, report);
        }

    }
}
