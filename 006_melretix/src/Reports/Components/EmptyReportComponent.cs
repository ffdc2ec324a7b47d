namespace melretix.Reports.Components
{
	/// <summary>
	/// A component with no content of its own, such as a table cell not set yet
	/// </summary>
	public class EmptyReportComponent : ReportComponent
	{
	}
}
