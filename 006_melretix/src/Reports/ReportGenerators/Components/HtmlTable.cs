/*
 * Renders a report table as HTML. Table-level font, size, border and color settings become
 * attributes, each row becomes a tr, and each component in a row becomes a td whose content the
 * component renders itself. Attributes and style attributes are queued on the HtmlTextWriter and
 * emitted by the next RenderBeginTag, so each group is added just before its Table or Td tag.
 * Indent is raised and lowered around each nested level to indent the output.
 */
namespace melretix.Reports.ReportGenerators.Components
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Web.UI;
	using melretix.Reports.Components;
	using melretix.Reports.Components.Collections;

	internal class HtmlTable : Table
	{
		public override void Render(TextWriter writer, Report report)
		{
			// The writer passed in must be an HtmlTextWriter; any other TextWriter makes this cast
			// throw.
			HtmlTextWriter htmlWriter = (HtmlTextWriter)writer;

			// styles
			if (Font != null)
			{
				if (Font.Bold) htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.FontWeight, "bold");
				if (Font.Italic) htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.FontStyle, "italic");
				// With both decorations set this gives " line-through underline", with a leading
				// space.
				string style = "";
				if (Font.Strikeout) style += " " + "line-through";
				if (Font.Underline) style += " " + "underline";
				if (style.Length > 0) htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.TextDecoration, style);
				htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.FontFamily, Font.FontFamily.Name);
				htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.FontSize, String.Format("{0}pt", Font.SizeInPoints));
			}

			// -1 means no width was set; a width of 50 gives "50%" with PercentWidth and "50pt"
			// without it.
			if (Width != -1) htmlWriter.AddAttribute(HtmlTextWriterAttribute.Width, Width.ToString() + (PercentWidth ? "%" : "pt"));
			if (Height != -1) htmlWriter.AddAttribute(HtmlTextWriterAttribute.Height, Height.ToString() + (PercentHeight ? "%" : "pt"));
			htmlWriter.AddAttribute(HtmlTextWriterAttribute.Border, Border.ToString());
			htmlWriter.AddAttribute(HtmlTextWriterAttribute.Cellpadding, CellPadding.ToString());
			htmlWriter.AddAttribute(HtmlTextWriterAttribute.Cellspacing, CellSpacing.ToString());

			// if there is a border color add it
			if (BorderColor != Color.Empty) htmlWriter.AddAttribute(HtmlTextWriterAttribute.Bordercolor, ColorTranslator.ToHtml(BorderColor));

			// if we have a background color add it
			if (BackgroundColor != Color.Empty) htmlWriter.AddAttribute(HtmlTextWriterAttribute.Bgcolor, ColorTranslator.ToHtml(BackgroundColor));

			htmlWriter.RenderBeginTag(HtmlTextWriterTag.Table);
			htmlWriter.WriteLine();
			htmlWriter.Indent += 1;

			// loop through each table row
			foreach(ReportComponentCollection row in Rows)
			{
				// The tr is written directly rather than with RenderBeginTag, so it never enters
				// the writer's tag stack, and the RenderEndTag calls close only the td and, at the
				// end, the table.
				htmlWriter.WriteFullBeginTag("tr");
				htmlWriter.WriteLine();
				htmlWriter.Indent += 1;

				// loop through each component in the row
				foreach(ReportComponent component in row)
				{
					// Non-cell components are always top-aligned; a Cell gets a valign below only
					// when its alignment is not Top.
					Cell c = component as Cell;

					// if we do not have a cell set the vertical align to top
					if (c == null) htmlWriter.AddAttribute(HtmlTextWriterAttribute.Valign, "top");

					// if the component has a background color add it
					if (!component.BackgroundColor.IsEmpty)
					{
						htmlWriter.AddAttribute(HtmlTextWriterAttribute.Bgcolor, ColorTranslator.ToHtml(component.BackgroundColor));
					}

					if (c != null)
					{
						// A border of 0 still emits a solid style with width 0; only negative
						// values skip it.
						if (c.Border >= 0)
						{
							htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, "solid");
							htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth, c.Border.ToString());
							if (!c.BorderColor.IsEmpty) htmlWriter.AddStyleAttribute(HtmlTextWriterStyle.BorderColor, ColorTranslator.ToHtml(c.BorderColor));
						}

						if (c.Width != -1) htmlWriter.AddAttribute(HtmlTextWriterAttribute.Width, c.Width.ToString() + (c.PercentWidth ? "%" : "pt"));
						if (c.Height != -1) htmlWriter.AddAttribute(HtmlTextWriterAttribute.Height, c.Height.ToString() + (c.PercentHeight ? "%" : "pt"));

						// horizontal alignment
						if (c.HorizontalAlign !=  HorizontalAlignment.Left) htmlWriter.AddAttribute(HtmlTextWriterAttribute.Align, c.HorizontalAlign.ToString());

						// vertical alignment
						if (c.VerticalAlign != VerticalAlignment.Top) htmlWriter.AddAttribute(HtmlTextWriterAttribute.Valign, c.VerticalAlign.ToString());
					}

					// render the begin cell tag
					htmlWriter.RenderBeginTag(HtmlTextWriterTag.Td);

					// render the component
					component.Render(htmlWriter, report);

					// write a space to cell without any components
					if (component.Components.Count == 0) htmlWriter.Write("&nbsp");

					// close tag
					htmlWriter.RenderEndTag();
					htmlWriter.WriteLine();
				}

				htmlWriter.Indent -= 1;
				htmlWriter.WriteEndTag("tr");
				htmlWriter.WriteLine();
			}

			htmlWriter.Indent -= 1;
			htmlWriter.RenderEndTag();
			htmlWriter.WriteLine();
		}
	}
}
