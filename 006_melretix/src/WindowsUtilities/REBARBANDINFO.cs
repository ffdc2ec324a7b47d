using System;
using System.Runtime.InteropServices;

namespace WindowsUtilities
{
	/// <summary>
	/// A rebar band's settings, as RB_GETBANDINFO/RB_SETBANDINFO read and write them; fMask says
	/// which fields count, and cbSize must hold the structure's size.
	/// </summary>
	[CLSCompliant(false)]
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public struct REBARBANDINFO
	{
		public uint cbSize;
		public uint fMask;
		public uint fStyle;
		public COLORREF clrFore;
		public COLORREF clrBack;
		public IntPtr lpText;
		public uint cch;
		public int iImage;
		public IntPtr hwndChild;
		public uint cxMinChild;
		public uint cyMinChild;
		public uint cx;
		public IntPtr hbmBack;
		public uint wID;
		public uint cyChild;
		public uint cyMaxChild;
		public uint cyIntegral;
		public uint cxIdeal;
		public IntPtr lParam;
		public uint cxHeader;
	}
}
