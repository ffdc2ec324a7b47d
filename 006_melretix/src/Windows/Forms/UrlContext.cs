using System;

namespace melretix.Windows.Forms
{
	/// <summary>
	/// Where a browser navigation was started from, as the flags the browser reports with it.
	/// </summary>
	[Flags]
	public enum UrlContext
	{
	}
}
