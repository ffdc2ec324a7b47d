using System;

namespace WindowsUtilities
{
	/// <summary>
	/// Window messages sent to the rebar.
	/// </summary>
	[CLSCompliant(false)]
	public enum WindowsMessages : uint
	{
		/// <summary>
		/// wParam 0 stops the window from redrawing, 1 lets it redraw again.
		/// </summary>
		WM_SETREDRAW = 0x000B
	}
}
