/*
 * Declares P/Invoke bindings to user32 functions for creating and destroying windows, running a
 * message loop, placing and redrawing windows, and sending messages. Most externs are public. The
 * window-long pair is private and reached through wrappers that pick the entry point from
 * IntPtr.Size. SendMessage is declared several times against one entry point, and the lParam type
 * of each overload decides how the argument is marshalled. SuppressUnmanagedCodeSecurity skips the
 * stack walk for unmanaged-code permission on these calls. CharSet.Auto selects the Unicode (W)
 * exports on Unicode Windows.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

namespace WindowsUtilities
{
	/// <summary>
	///		Imports of User32.dll functions
	/// </summary>
	[CLSCompliant(false)]
	[SuppressUnmanagedCodeSecurity]
	public class User32Dll
	{
		/// <summary>
		/// Every member is static, so an instance holds no state.
		/// </summary>
		public User32Dll()
		{
		}

		[DllImport("User32.dll", EntryPoint = "CreateWindowEx", CharSet = CharSet.Auto)]
		public static extern IntPtr CreateWindowEx(uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle, int x, int y, int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, int lpParam);

		[DllImport("User32.dll", EntryPoint = "DestroyWindow", CharSet = CharSet.Auto)]
		public static extern bool DestroyWindow(IntPtr hWnd);

		/// <summary>
		/// These message functions take the Windows Forms Message by ref, so the struct is
		/// marshalled in and copied back after the call.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "DispatchMessage", CharSet = CharSet.Auto)]
		public static extern bool DispatchMessage(ref Message msg);

		/// <summary>
		/// Per Win32, an hWnd of 0 reads messages for any window of the calling thread, and filters
		/// of 0 and 0 accept every message.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "GetMessage", CharSet = CharSet.Auto)]
		public static extern bool GetMessage(ref Message msg, int hWnd, uint wFilterMin, uint wFilterMax);

		/// <summary>
		/// GetWindowLongPtr returns a pointer-sized IntPtr, using the GetWindowLongPtr entry point
		/// on 64-bit Windows and GetWindowLong on 32-bit Windows.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "GetWindowLong", CharSet = CharSet.Auto)]
		private static extern IntPtr GetWindowLong32(IntPtr hWnd, int nIndex);

		/// <summary>
		/// GetWindowLongPtr is exported only by 64-bit user32, so this binding is reached only when
		/// IntPtr.Size is 8.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "GetWindowLongPtr", CharSet = CharSet.Auto)]
		private static extern IntPtr GetWindowLongPtr64(IntPtr hWnd, int nIndex);

		/// <summary>
		/// In a 64-bit process IntPtr.Size is 8 and GetWindowLongPtr is called; with a size of 4,
		/// GetWindowLong is used instead.
		/// </summary>
		public static IntPtr GetWindowLongPtr(IntPtr hWnd, int nIndex)
		{
			return IntPtr.Size == 8 ? GetWindowLongPtr64(hWnd, nIndex) : GetWindowLong32(hWnd, nIndex);
		}

		/// <summary>
		/// On success the RECT passed by ref receives the window's bounds in screen coordinates.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "GetWindowRect", CharSet = CharSet.Auto)]
		public static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

		[DllImport("User32.dll", EntryPoint = "MessageBox", CharSet = CharSet.Auto)]
		public static extern int MessageBox(int h, string m, string c, int type);

		[DllImport("User32.dll", EntryPoint = "MoveWindow", CharSet = CharSet.Auto)]
		public static extern int MoveWindow(IntPtr hWnd, int X, int Y, int nWidth, int nHeight, bool bRepaint);

		[DllImport("User32.dll", EntryPoint = "PeekMessage", CharSet = CharSet.Auto)]
		public static extern bool PeekMessage(ref Message msg, int hWnd, uint wFilterMin, uint wFilterMax, uint wFlag);

		/// <summary>
		/// PostMessage queues the message and returns at once, whereas SendMessage waits for the
		/// window procedure to handle it.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "PostMessage", CharSet = CharSet.Auto)]
		public static extern bool PostMessage(IntPtr hWnd, int Msg, uint wParam, uint lParam);

		[DllImport("User32.dll", EntryPoint = "RedrawWindow", CharSet = CharSet.Auto)]
		public static extern bool RedrawWindow(IntPtr hWnd, ref RECT lprcUpdate, IntPtr hrgnUpdate, uint flags);

		/// <summary>
		/// All SendMessage overloads share the entry point; a ref struct lParam passes a pointer to
		/// a copy that is written back after the call, and COLORREF is passed by value.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		public static extern uint SendMessage(IntPtr hWnd, int Msg, uint wParam, uint lParam);

		[DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		public static extern uint SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

		[DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		public static extern uint SendMessage(IntPtr hWnd, int Msg, int wParam, IntPtr lParam);

		[DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		public static extern uint SendMessage(IntPtr hWnd, int Msg, int wParam, ref REBARINFO lParam);

		[DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		public static extern uint SendMessage(IntPtr hWnd, int Msg, int wParam, ref REBARBANDINFO lParam);

		[DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		public static extern uint SendMessage(IntPtr hWnd, int Msg, int wParam, ref COLORSCHEME lParam);

		[DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		public static extern uint SendMessage(IntPtr hWnd, int Msg, int wParam, COLORREF lParam);

		[DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		public static extern uint SendMessage(IntPtr hWnd, int Msg, int wParam, ref RECT lParam);

		[DllImport("User32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
		public static extern uint SendMessage(IntPtr hWnd, int Msg, int wParam, ref MARGINS lParam);

		/// <summary>
		/// SetLastError = true lets Marshal.GetLastWin32Error read the failure code; for a window
		/// owned by another thread, the call returns without waiting.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendNotifyMessage", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool SendNotifyMessage(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

		/// <summary>
		/// SetWindowLongPtr, like GetWindowLongPtr, picks the pointer-sized entry point on 64-bit
		/// Windows and SetWindowLong on 32-bit Windows.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "SetWindowLong", CharSet = CharSet.Auto)]
		private static extern IntPtr SetWindowLong32(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

		[DllImport("User32.dll", EntryPoint = "SetWindowLongPtr", CharSet = CharSet.Auto)]
		private static extern IntPtr SetWindowLongPtr64(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

		/// <summary>
		/// The entry point is chosen the same way as in GetWindowLongPtr, by checking IntPtr.Size.
		/// </summary>
		public static IntPtr SetWindowLongPtr(IntPtr hWnd, int nIndex, IntPtr dwNewLong)
		{
			return IntPtr.Size == 8 ? SetWindowLongPtr64(hWnd, nIndex, dwNewLong) : SetWindowLong32(hWnd, nIndex, dwNewLong);
		}

		[DllImport("User32.dll", EntryPoint = "SetWindowPos", CharSet = CharSet.Auto)]
		public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

		/// <summary>
		/// Win32 requires the caller to set the struct's size field before the call.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "TrackMouseEvent", CharSet = CharSet.Auto)]
		public static extern bool TrackMouseEvent(ref TRACKMOUSEEVENT lpEventTrack);

		/// <summary>
		/// Keyboard messages are turned into character messages that are posted back to the queue.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "TranslateMessage", CharSet = CharSet.Auto)]
		public static extern bool TranslateMessage(ref Message msg);

		/// <summary>
		/// The call blocks the thread until a new message arrives in its queue.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "WaitMessage", CharSet = CharSet.Auto)]
		public static extern bool WaitMessage();

		/// <summary>
		/// With no CharSet given, DllImport defaults to Ansi, so the name resolves to the A export
		/// of LoadCursorFromFile.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "LoadCursorFromFile")]
		public static extern IntPtr LoadCursorFromFile(string lpFileName);
	}
}
