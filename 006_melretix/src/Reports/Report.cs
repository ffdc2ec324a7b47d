using System;

using melretix.Reports.Components;
using melretix.Reports.Components.Collections;

namespace melretix.Reports
{
	/// <summary>
	/// Abstract base class for all types of reports
	/// </summary>
	public abstract class Report : ReportComponent
	{
		#region Text generators

		/// <summary>
		/// Creates a table
		/// </summary>
		public abstract Table Table { get; }

		/// <summary>
		/// Creates a paragraph of text
		/// </summary>
		public abstract Text Text { get; }

		/// <summary>
		/// Creates a section
		/// </summary>
		public abstract Section Section { get; }

		/// <summary>
		/// Creates a new line
		/// </summary>
		public abstract NewLine NewLine { get; }

		/// <summary>
		/// Creates a blank line
		/// </summary>
		public abstract BlankLine BlankLine { get; }

		/// <summary>
		/// Creates a picture(image)
		/// </summary>
		public abstract Image Image { get; }

		#endregion

		#region Fields

		/// <summary>
		/// Name of the report. Can be converted to file name and/or document title
		/// </summary>
		public string Name;

		/// <summary>
		/// Date and time the report was created
		/// </summary>
		public DateTime DateTime;

		#endregion

		#region Creation context

		/// <summary>
		/// Returns last component in the chain of components during report building
		/// </summary>
		protected ReportComponent CurrentComponent
		{
			get
			{
				// The top of the stack is the group that receives new components. The report
				// itself sits at the bottom, so Count stays at least 1 unless End is called more
				// often than Start.
				return _current_report_components_stack[_current_report_components_stack.Count - 1];
			}
			set
			{
				// The component is attached to the current parent before it is pushed. Reversing
				// these two steps would add the component to itself.
				if (value != null)
				{
					// Start creating a report component
					CurrentComponent.Components.Add(value);
					_current_report_components_stack.Add(value);
				}
				else
				{
					// Close the last one
					_current_report_components_stack.RemoveAt(_current_report_components_stack.Count - 1);
				}
			}
		}

		private ReportComponentCollection _current_report_components_stack = new ReportComponentCollection();

		#endregion

		/// <summary>
		/// Initializes a new empty instance of report object
		/// </summary>
		public Report()
		{
			// Keeping the report at the bottom of the stack makes top-level components land in its
			// own Components.
			_current_report_components_stack.Add(this);
		}

		#region ReportComponent implementation

		/// <summary>
		/// Renders the report using specified text writer and report
		/// </summary>
		/// <param name="writer">Writer to write components into</param>
		/// <param name="report">Report to process intenal components</param>
		public override void Render(System.IO.TextWriter writer, Report report)
		{
			// A count of 1 means every Start was matched by an End. For example, Start(table) with
			// no End leaves a count of 2, and rendering then throws.
			if (_current_report_components_stack.Count == 1)
			{
				base.Render(writer, report);
			}
			else
			{
				throw new Exception("Report is wrong. Check Start...End calls");
			}
		}

		#endregion

		#region Report interface

		/// <summary>
		/// Renders the report with this as the root component
		/// </summary>
		/// <param name="writer">Writer to write components into</param>
		public void Render(System.IO.TextWriter writer)
		{
			Render(writer, this);
		}

		/// <summary>
		/// Creates a group of report components initialized by <code>reportComponent</code>
		/// </summary>
		/// <param name="reportComponent">Component initiating the grop of components</param>
		public void Start(ReportComponent reportComponent)
		{
			CurrentComponent = reportComponent;
		}

		/// <summary>
		/// Closes the last opened group of report components
		/// </summary>
		public void End()
		{
			CurrentComponent = null;
		}

		/// <summary>
		/// Adds report component into the last opened group of report components
		/// </summary>
		/// <param name="reportComponent">Report component to add</param>
		public void Add(ReportComponent reportComponent)
		{
			// Add does not push, so later components go to the same group and not into this one.
			CurrentComponent.Components.Add(reportComponent);
		}

		/// <summary>
		/// gets empty report component
		/// </summary>
		public EmptyReportComponent EmptyComponent
		{
			get
			{
				// Each read returns a new instance.
				return new EmptyReportComponent();
			}
		}

		/// <summary>
		/// gets a new cell of the currently opened table
		/// </summary>
		public Cell Cell
		{
			get
			{
				// Valid only while a Table is the open group; any other type makes the cast throw
				// InvalidCastException. The new Cell is not attached; the caller must pass it to
				// Add or Start.
				return new Cell((Table)CurrentComponent);
			}
		}

		#endregion
	}
}
