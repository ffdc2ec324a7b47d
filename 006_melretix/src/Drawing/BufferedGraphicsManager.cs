/*
 * Holds one lazily created DoubleBufferedGraphicsContext for the whole app domain and invalidates
 * it when the process exits or the domain unloads.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security;
using System.Security.Permissions;

namespace melretix.Drawing
{
	[SuppressUnmanagedCodeSecurity]
	public sealed class BufferedGraphicsManager
	{
		private static DoubleBufferedGraphicsContext bufferedGraphicsContext;

		public static DoubleBufferedGraphicsContext Current 
		{
			get 
			{
				if (bufferedGraphicsContext == null)
				{
					bufferedGraphicsContext = new DoubleBufferedGraphicsContext();
				}

				return bufferedGraphicsContext;
			}
		}

		static BufferedGraphicsManager() 
		{
			AppDomain.CurrentDomain.ProcessExit += new EventHandler(OnShutdown);
			AppDomain.CurrentDomain.DomainUnload += new EventHandler(OnShutdown);
		}

		private static void OnShutdown(object sender, EventArgs e) 
		{
			// Going through Current means shutdown creates a context if none existed yet, then
			// invalidates it.
			Current.Invalidate();
		}
	}
}
