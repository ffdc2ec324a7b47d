using System;

using melretix.Reports.Components;
using melretix.Reports.ReportGenerators.Components;

namespace melretix.Reports.ReportGenerators
{
	/// <summary>
	/// Report generator that generates html reports
	/// </summary>
	public class HtmlReport : Report
	{
		#region Fields

		/// <summary>
		/// Default directory of resource files (such as images)
		/// </summary>
		public string ResourceFilesDirectory;

		/// <summary>
		/// Default realtive path of resourfe files
		/// </summary>
		public string ResourceFilesRelativePath;

		#endregion

		#region Constructor overloads

		/// <summary>
		/// Initializes a new empty instance of the object
		/// </summary>
		public HtmlReport()
		{
		}

		/// <summary>
		/// Initializes a new instance of the object
		/// </summary>
		/// <param name="resourceFilesDirectory"><seealso cref="ResourceFilesDirectory"/></param>
		/// <param name="resourceFilesRelativePath"><seealso cref="ResourceFilesRelativePath"/></param>
		public HtmlReport(
			string resourceFilesDirectory,
			string resourceFilesRelativePath
			)
		{
			ResourceFilesDirectory = resourceFilesDirectory;
			ResourceFilesRelativePath = resourceFilesRelativePath;
		}

		#endregion

		#region ReportComponent implementation

		/// <summary>
		/// <seealso cref="ReportComponent.Render(System.IO.TextWriter,Report)"/>
		/// </summary>
		/// <param name="writer"><seealso cref="ReportComponent.Render(System.IO.TextWriter,Report)"/></param>
		/// <param name="report"><seealso cref="ReportComponent.Render(System.IO.TextWriter,Report)"/></param>
		public override void Render(System.IO.TextWriter writer, Report report)
		{
			// Components receive this wrapper, so their output goes to the caller's writer in
			// document order.
			System.Web.UI.HtmlTextWriter htmlWriter = new System.Web.UI.HtmlTextWriter(writer);

			#region Write start of document

			// WriteFullBeginTag writes "<" + name + ">", so the attributes are passed inside the
			// tag name string.
			htmlWriter.WriteFullBeginTag("html xmlns=\"http://www.w3.org/1999/xhtml\" lang=\"en\" xml:lang=\"en\"");
			htmlWriter.WriteLine();

			htmlWriter.Write("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\"");
			htmlWriter.WriteLine();

			htmlWriter.Write("\"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">");
			htmlWriter.WriteLine();

			htmlWriter.WriteFullBeginTag("head");
			htmlWriter.WriteLine();

			htmlWriter.WriteFullBeginTag("title");
			// Name is written as given. A null Name gives an empty title, because TextWriter
			// writes nothing for null.
			htmlWriter.Write(Name);
			htmlWriter.WriteEndTag("title");
			htmlWriter.WriteLine();

			// The underlying writer must encode with the declared charset, or non-ASCII text will
			// be misread by the reader.
			htmlWriter.Write("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=windows-1251\"/>");
			htmlWriter.WriteLine();

			htmlWriter.WriteEndTag("head");
			htmlWriter.WriteLine();

			htmlWriter.WriteFullBeginTag("body");
			htmlWriter.WriteLine();

			#endregion

			// Components render in the order they were added, and each is followed by a line
			// break. The caller's report is passed down, not this instance.
			foreach (ReportComponent reportComponent in Components)
			{
				reportComponent.Render(htmlWriter, report);
				htmlWriter.WriteLine();
			}

			htmlWriter.WriteLine();

			#region Write end of document

			htmlWriter.WriteEndTag("body");
			htmlWriter.WriteLine();

			htmlWriter.WriteEndTag("html");
			#endregion
		}

		/// <summary>
		/// <seealso cref="Report.Table"/>
		/// </summary>
		public override Table Table
		{
			get
			{
				// Every generator getter returns a new, unattached component. The caller must pass
				// it to Add or Start for it to render.
				return new HtmlTable();
			}
		}

		/// <summary>
		/// <seealso cref="Report.Text"/>
		/// </summary>
		public override Text Text
		{
			get
			{
				return new HtmlText();
			}
		}

		/// <summary>
		/// <seealso cref="Report.Section"/>
		/// </summary>
		public override Section Section
		{
			get
			{
				return new HtmlSection();
			}
		}

		/// <summary>
		/// <seealso cref="Report.NewLine"/>
		/// </summary>
		public override NewLine NewLine
		{
			get
			{
				return new HtmlNewLine();
			}
		}

		/// <summary>
		/// <seealso cref="Report.BlankLine"/>
		/// </summary>
		public override BlankLine BlankLine
		{
			get
			{
				return new HtmlBlankLine();
			}
		}

		/// <summary>
		/// <seealso cref="Report.Image"/>
		/// </summary>
		public override Image Image
		{
			get
			{
				return new HtmlImage();
			}
		}

		#endregion
	}
}
