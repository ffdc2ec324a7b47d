using System;
using System.Runtime.InteropServices;

using melretix.Runtime.InteropServices.Win32Api;

namespace melretix.Drawing
{
	/// <summary>
	/// Owns a GDI object and deletes it on Dispose, Close or finalization. Zero means no handle.
	/// </summary>
	public class GdiHandle
	{
		[DllImport("Kernel32")]
		extern private static bool CloseHandle( System.IntPtr handle ); 
		
		public GdiHandle(IntPtr handle)
		{
			_handle = handle;
		}

		~GdiHandle()
		{
			Dispose(false);
		}

		private IntPtr _handle = InvalidHandle;
		
		/// <summary>
		/// Gets the raw handle. You need to make sure that the GdiHandle object stays alive as long as you use the handle.
		/// </summary>
		public IntPtr ToHandle()
		{
			return _handle;
		}

		/// <summary>
		/// Gets the raw handle. You need to make sure that the GdiHandle object stays alive as long as you use the handle.
		/// In a mean while it is recommended to use '<see cref="ToHandle"/>' if you consider it to be cleaner.
		/// </summary>
		static public implicit operator IntPtr(GdiHandle gdiHandle)
		{
			// A null GdiHandle throws NullReferenceException here.
			return gdiHandle.ToHandle();
		}

		/// <summary>
		/// Points to an invalid GDI resource.
		/// </summary>
		static public IntPtr InvalidHandle
		{
			get { return IntPtr.Zero; }
		}

		public bool IsValid
		{
			get { return _handle != InvalidHandle; }
		}

		public bool IsInvalid
		{
			get { return !IsValid; }
		}
	
		public void Close()
		{
			Dispose();
		}

		public void Dispose()
		{
			// Suppressed first, so the finalizer never runs for a disposed instance.
			GC.SuppressFinalize(this);
			Dispose(true);
		}

		private void Dispose(bool disposing)
		{
			// The lock plus the reset to InvalidHandle make repeated or concurrent disposal delete
			// the handle only once.
			lock (this)
			{
				if (IsValid)
				{
					Gdi32.DeleteObject(_handle);

					_handle = InvalidHandle;
				}
			}
		}
	}
}
