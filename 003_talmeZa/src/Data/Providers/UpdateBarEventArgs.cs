/*
 * Event arguments carrying one Bar in a public, writable field.
 */
using System;

namespace talmeZa.Data.Providers
{
	public class UpdateBarEventArgs : EventArgs
	{
		public Bar LastBar;

		public UpdateBarEventArgs(Bar lastBar)
		{
			LastBar = lastBar;
		}
	}
}
