using System;
using System.Runtime.InteropServices;

namespace melretix.Runtime.InteropServices.Win32Api
{
	/// <summary>
	/// GDI object calls. The GDI objects of this library are the ones melretix.Drawing.GdiGraphics
	/// makes: pens, brushes and fonts of System.Drawing, each held through a GCHandle whose value
	/// is the handle.
	/// </summary>
	internal sealed class Gdi32
	{
		/// <summary>
		/// Disposes the object behind the handle and frees the handle.
		/// </summary>
		public static bool DeleteObject(IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return false;
			GCHandle gc_handle = GCHandle.FromIntPtr(handle);
			IDisposable gdi_object = gc_handle.Target as IDisposable;
			if (gdi_object != null)
				gdi_object.Dispose();
			gc_handle.Free();
			return true;
		}
	}
}
