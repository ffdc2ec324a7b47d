/*
 * Builds an HTML report through the generator's Start/Add/End nesting: a section holding a text, a
 * table with one aligned cell, and an image. It renders the report to a file, then checks the
 * markup and the image file written to the resource folder. Each component is taken from the
 * report, configured, and then added or started.
 */
using System;
using System.Drawing;
using System.IO;
using melretix.Reports.Components;
using melretix.Reports.ReportGenerators;
using Xunit;

namespace Tests
{
    public class ReportsTests
    {
        [Fact]
        public void HtmlReportWritesSectionTextTableAndImageToAnHtmlFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "res"));
            // The first argument is where resources are written and the second is the prefix used
            // in links, giving "res/equity.png" in the markup.
            HtmlReport report = new HtmlReport(Path.Combine(folder, "res"), "res");
            report.Name = "Weekly summary";

            Section section = report.Section;
            section.Name = "Results";
            report.Start(section);
            Text text = report.Text;
            // The '<' is expected to appear escaped as "&lt;" in the output.
            text.String = "Net profit < 100";
            report.Add(text);
            Table table = report.Table;
            report.Start(table);
            Cell cell = report.Cell;
            cell.HorizontalAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // Setting only cell (1,1) is expected to produce a 2x2 table whose other three cells
            // are empty.
            table.SetCell(1, 1, cell);
            report.Start(cell);
            Text amount = report.Text;
            amount.String = "42.5";
            report.Add(amount);
            // The first End closes the cell and the second closes the table; the last End, after
            // the image, closes the section.
            report.End();
            report.End();
            Bitmap bitmap = new Bitmap(4, 3);
            report.Add(report.Image["equity.png", bitmap, "Equity"]);
            report.End();

            string file = Path.Combine(folder, "report.html");
            using (StreamWriter writer = new StreamWriter(file))
                report.Render(writer);
            bitmap.Dispose();

            string html = File.ReadAllText(file);
            Assert.Contains("<title>Weekly summary</title>", html);
            Assert.True(html.IndexOf(">Results<") < html.IndexOf(">Net profit &lt; 100<"));
            // the section heading table plus the 2x2 table: three cells empty, the set one aligned right
            Assert.Equal(4, html.Split(new[] { "&nbsp" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("<td align=\"Right\"><span>42.5</span></td>", html);
            Assert.Contains("<img src=\"res/equity.png\" alt=\"Equity\"", html);
            using (System.Drawing.Image saved = System.Drawing.Image.FromFile(Path.Combine(folder, "res", "equity.png")))
                Assert.Equal(new Size(4, 3), saved.Size);
        }
    }
}
