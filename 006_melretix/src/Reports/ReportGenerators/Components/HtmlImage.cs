/*
 * Renders an Image component as an HTML img tag, then renders its child components after the tag.
 * The writer and the report are cast to HtmlTextWriter and HtmlReport, so any other kind throws
 * InvalidCastException.
 */
using System.IO;
using System.Web.UI;

using melretix.Reports.Components;

namespace melretix.Reports.ReportGenerators.Components
{
	internal class HtmlImage : Image
	{
		/// <summary>
		/// An image given as ImageSource is saved under ImageFileName in the report's
		/// ResourceFilesDirectory; the img tag points at it through ResourceFilesRelativePath.
		/// </summary>
		public override void Render(TextWriter writer, Report report)
		{
			HtmlTextWriter htmlWriter = (HtmlTextWriter)writer;
			HtmlReport htmlReport = (HtmlReport)report;

			if (ImageSource != null)
			{
				// A null ResourceFilesDirectory becomes "", and Path.Combine("", name) returns the
				// name alone, so the file is saved relative to the process's current directory.
				ImageSource.Save(Path.Combine(htmlReport.ResourceFilesDirectory ?? "", ImageFileName));
			}

			// Example: the path "res\" with "a.png" trims to "res" and gives "res/a.png"; with no
			// path the src is just "a.png".
			string source = string.IsNullOrEmpty(htmlReport.ResourceFilesRelativePath)
				? ImageFileName
				: htmlReport.ResourceFilesRelativePath.TrimEnd('/', '\\') + "/" + ImageFileName;
			htmlWriter.AddAttribute(HtmlTextWriterAttribute.Src, source.Replace('\\', '/'));
			if (AlternativeText != null) htmlWriter.AddAttribute(HtmlTextWriterAttribute.Alt, AlternativeText);
			if (!BackgroundColor.IsEmpty) htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, System.Drawing.ColorTranslator.ToHtml(BackgroundColor));
			htmlWriter.RenderBeginTag(HtmlTextWriterTag.Img);
			htmlWriter.RenderEndTag();

			base.Render(writer, report);
		}
	}
}
