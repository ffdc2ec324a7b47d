using System.Drawing.Printing;

namespace melretix.Drawing.Printing
{
	/// <summary>
	/// Something the Printer can print: it may bring its own PrintDocument (or null for a new
	/// one), takes the page settings before printing and draws each page.
	/// </summary>
	public interface IPrintable
	{
		PrintDocument PrintDocument { get; }
		void UpdateDefaultPageSettings(PageSettings pageSettings);
		void Print(PrintPageEventArgs e);
	}
}
