using System;
using System.IO;

using melretix.Reports.Components;

namespace melretix.Reports.ReportGenerators.Components
{
	internal class HtmlSection : Section
	{
		/// <summary>
		/// The section heading is drawn as a one-cell borderless table before the base content, so
		/// the name appears above it.
		/// </summary>
		public override void Render(TextWriter writer, Report report)
		{
			HtmlTable table =  new HtmlTable();
			table.Width = Width;
			table.PercentWidth = PercentWidth;
			table.BackgroundColor = BackgroundColor;
			table.Border = 0;
			table.CellPadding = 0;

			// Render the section name
			HtmlText text = new HtmlText();
			text.String = Name;
			text.Color = Color;
			text.Font = Font;
			// Cell 0,0 is the only cell, so the table size comes from the section width settings.
			table.SetCell(0,0,text);

			// Render the table
			table.Render(writer, report);
			base.Render (writer, report);
		} // end Render
	} // end HtmlSection class
} // end melretix.Reports.ReportGenerators.Components
