/*
 * Abstract ReportComponent adding no members; only subclasses can be instantiated.
 */
namespace melretix.Reports.Components
{
	public abstract class NewLine : ReportComponent
	{
		protected NewLine()
		{
		}
	}
}
