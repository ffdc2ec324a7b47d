/*
 * Renders a Text component as an HTML span, then renders its child components after the span. The
 * span's inline style carries the font, color and background color. Style attributes are queued
 * before RenderBeginTag, which attaches them to the span.
 */
using System;
using System.Drawing;
using System.IO;
using System.Web.UI;

using melretix.Reports.Components;

namespace melretix.Reports.ReportGenerators.Components
{
	internal class HtmlText : Text
	{
		public override void Render(TextWriter writer, Report report)
		{
			HtmlTextWriter htmlWriter = (HtmlTextWriter)writer;

			if (Font != null)
			{
				if (Font.Bold) htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, "bold");
				if (Font.Italic) htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.FontStyle, "italic");
				// Both decorations share one CSS value; strikeout plus underline gives "
				// line-through underline".
				string style = "";
				if (Font.Strikeout) style += " " + "line-through";
				if (Font.Underline) style += " " + "underline";
				if (style.Length > 0) htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.TextDecoration, style);
				htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.FontFamily, Font.FontFamily.Name);
				htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.FontSize, String.Format("{0}pt", Font.SizeInPoints));
			}
			if (!Color.IsEmpty) htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.Color, ColorTranslator.ToHtml(Color));
			if (!BackgroundColor.IsEmpty) htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(BackgroundColor));

			htmlWriter.RenderBeginTag(HtmlTextWriterTag.Span);
			// A null string renders an empty span; the text is HTML-encoded.
			htmlWriter.WriteEncodedText(String ?? "");
			htmlWriter.RenderEndTag();

			base.Render(writer, report);
		}
	}
}
