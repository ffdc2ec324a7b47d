using melretix.Windows.Forms.Collections;

namespace melretix.Windows.Forms
{
	/// <summary>
	/// A frame with tool bars of its own; the main form shows them while the frame is active, a
	/// detached frame shows them itself.
	/// </summary>
	[System.CLSCompliant(false)]
	public interface IToolBars
	{
		UserCommandToolBarCollection ToolBars { get; }
	}
}
