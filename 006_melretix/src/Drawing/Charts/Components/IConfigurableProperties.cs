using melretix.Windows.Forms;

namespace melretix.Drawing.Charts.Components
{
	/// <summary>
	/// An object whose settings are listed, and edited, through a property table.
	/// </summary>
	public interface IConfigurableProperties
	{
		PropertyTable Properties { get; }
	}
}
