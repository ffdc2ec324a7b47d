using System.Windows.Forms;

namespace melretix.Application.Framework.Projects {
	/// <summary>
	/// An object that offers a menu of its commands (e.g. a project's context menu).
	/// </summary>
	public interface IMenu {
		[System.CLSCompliant(false)]
		Menu Menu { get; }
	}
}
