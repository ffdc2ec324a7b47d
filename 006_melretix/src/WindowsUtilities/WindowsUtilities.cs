/*
 * Declares managed mirrors of Win32 structures and constants used for rebar, common-control,
 * window-style, window-positioning and mouse-tracking calls. Each struct keeps C#'s default
 * sequential layout, so its field order must match the native structure when it is marshaled. Size
 * fields must be set to the struct's byte size before the struct is passed. The flag enums are
 * combined with bitwise OR, and several repeat a value under a second name.
 */
using System;

namespace WindowsUtilities
{
	/// <summary>
	/// The uint fields are not CLS-compliant, which the attribute declares; dwSize must hold the
	/// struct's marshaled size.
	/// </summary>
	[CLSCompliant(false)]
	public struct COLORSCHEME
	{
		public uint dwSize;
		public COLORREF clrBtnHighlight;
		public COLORREF clrBtnShadow;
	}

	[CLSCompliant(false)]
	public enum ColorConstants : uint
	{
		/// <summary>
		/// These are sentinel COLORREF values that are compared, not colours to draw.
		/// </summary>
		CLR_NONE	= 0xFFFFFFFF,
		CLR_DEFAULT	= 0xFF000000
	}

	[Flags]
	public enum ExtendedWindowStyleFlags : int
	{
		WS_EX_DLGMODALFRAME		= 0x00000001,
		WS_EX_NOPARENTNOTIFY	= 0x00000004,
		WS_EX_TOPMOST			= 0x00000008,
		WS_EX_ACCEPTFILES		= 0x00000010,
		WS_EX_TRANSPARENT		= 0x00000020,
		WS_EX_MDICHILD			= 0x00000040,
		WS_EX_TOOLWINDOW		= 0x00000080,
		WS_EX_WINDOWEDGE		= 0x00000100,
		WS_EX_CLIENTEDGE		= 0x00000200,
		WS_EX_CONTEXTHELP		= 0x00000400,
		WS_EX_RIGHT				= 0x00001000,
		/// <summary>
		/// Zero-valued members such as WS_EX_LEFT, WS_EX_LTRREADING and WS_EX_RIGHTSCROLLBAR name
		/// the default. A flags test for them is always true, so they cannot be detected in a
		/// combined value.
		/// </summary>
		WS_EX_LEFT				= 0x00000000,
		WS_EX_RTLREADING		= 0x00002000,
		WS_EX_LTRREADING		= 0x00000000,
		WS_EX_LEFTSCROLLBAR		= 0x00004000,
		WS_EX_RIGHTSCROLLBAR	= 0x00000000,
		WS_EX_CONTROLPARENT		= 0x00010000,
		WS_EX_STATICEDGE		= 0x00020000,
		WS_EX_APPWINDOW			= 0x00040000,
		WS_EX_LAYERED			= 0x00080000,
		WS_EX_NOINHERITLAYOUT	= 0x00100000,
		WS_EX_LAYOUTRTL			= 0x00400000,
		WS_EX_COMPOSITED		= 0x02000000,
		WS_EX_NOACTIVATE		= 0x08000000
	}

	[CLSCompliant(false)]
	public struct INITCOMMONCONTROLSEX
	{
		/// <summary>
		/// dwICC is uint while InitWindowsCommonControlsConstants is int, so its values must be
		/// cast when stored here.
		/// </summary>
		public uint dwSize;
		public uint dwICC;
	}

	public enum InitWindowsCommonControlsConstants : int
	{
		ICC_LISTVIEW_CLASSES	= 0x00000001,
		ICC_TREEVIEW_CLASSES	= 0x00000002,
		ICC_BAR_CLASSES			= 0x00000004,
		ICC_TAB_CLASSES			= 0x00000008,
		ICC_UPDOWN_CLASS		= 0x00000010,
		ICC_PROGRESS_CLASS		= 0x00000020,
		ICC_HOTKEY_CLASS		= 0x00000040,
		ICC_ANIMATE_CLASS		= 0x00000080,
		/// <summary>
		/// ICC_WIN95_CLASSES is the OR of the eight flags above: 0x01 through 0x80 add up to 0xFF.
		/// </summary>
		ICC_WIN95_CLASSES		= 0x000000FF,
		ICC_DATE_CLASSES		= 0x00000100,
		ICC_USEREX_CLASSES		= 0x00000200,
		ICC_COOL_CLASSES		= 0x00000400,
		ICC_INTERNET_CLASSES	= 0x00000800,
		ICC_PAGESCROLLER_CLASS	= 0x00001000,
		ICC_NATIVEFNTCTL_CLASS	= 0x00002000,
		ICC_STANDARD_CLASSES	= 0x00004000,
		ICC_LINK_CLASS			= 0x00008000
	}

	public enum MouseAndKeyboardConstants : int
	{
		/// <summary>
		/// This bit is set in a mouse message's key-state value while the left button is down.
		/// </summary>
		MK_LBUTTON	= 0x0001
	}

	[CLSCompliant(false)]
	public struct NMHDR
	{
		/// <summary>
		/// idFrom is pointer-sized like the native UINT_PTR, so the struct's size differs between
		/// 32-bit and 64-bit processes.
		/// </summary>
		public IntPtr hwndFrom;
		public UIntPtr idFrom;
		public int code;
	}

	[CLSCompliant(false)]
	public struct NMMOUSE
	{
		/// <summary>
		/// Because an NMHDR comes first, a notification pointer can be read as NMHDR to check its
		/// code and then reread as NMMOUSE.
		/// </summary>
		public NMHDR hdr;
		public IntPtr dwItemSpec;
		public IntPtr dwItemData;
		public POINT pt;
		public IntPtr dwHitInfo;
	}

	[CLSCompliant(false)]
	public struct NMREBARCHILDSIZE
	{
		public NMHDR hdr;
		public uint uBand;
		public uint wID;
		public RECT rcChild;
		public RECT rcBand;
	}

	[CLSCompliant(false)]
	public struct POINT
	{
		public int x;
		public int y;
	}

	[CLSCompliant(false)]
	public struct REBARINFO
	{
		public uint cbSize;
		/// <summary>
		/// fMask says which following fields are valid; RBIM_IMAGELIST marks himl as set.
		/// </summary>
		public uint fMask;
		public IntPtr himl;
	}

	[CLSCompliant(false)]
	public struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}

	[CLSCompliant(false)]
	[Flags]
	public enum RebarBandInfoConstants : uint
	{
		/// <summary>
		/// These bits name which band fields a rebar call reads or writes.
		/// </summary>
		RBBIM_STYLE			= 0x00000001,
		RBBIM_COLORS		= 0x00000002,
		RBBIM_TEXT			= 0x00000004,
		RBBIM_IMAGE			= 0x00000008,
		RBBIM_CHILD			= 0x00000010,
		RBBIM_CHILDSIZE		= 0x00000020,
		RBBIM_SIZE			= 0x00000040,
		RBBIM_BACKGROUND	= 0x00000080,
		RBBIM_ID			= 0x00000100,
		RBBIM_IDEALSIZE		= 0x00000200,
		RBBIM_LPARAM		= 0x00000400,
		RBBIM_HEADERSIZE	= 0x00000800
	}

	[CLSCompliant(false)]
	[Flags]
	public enum RebarBandStyleConstants : uint
	{
		RBBS_BREAK			= 0x00000001,
		RBBS_FIXEDSIZE		= 0x00000002,
		RBBS_CHILDEDGE		= 0x00000004,
		RBBS_HIDDEN			= 0x00000008,
		RBBS_NOVERT			= 0x00000010,
		RBBS_FIXEDBMP		= 0x00000020,
		RBBS_VARIABLEHEIGHT	= 0x00000040,
		RBBS_GRIPPERALWAYS	= 0x00000080,
		RBBS_NOGRIPPER		= 0x00000100,
		RBBS_USECHEVRON		= 0x00000200,
		RBBS_HIDETITLE		= 0x00000400,
		RBBS_TOPALIGN		= 0x00000800
	}

	[Flags]
	[CLSCompliant(false)]
	public enum RebarImageListConstants : uint
	{
		RBIM_IMAGELIST	= 0x00000001
	}

	[CLSCompliant(false)]
	[Flags]
	public enum RebarSizeToRectConstants : uint
	{
		RBSTR_CHANGERECT	= 0x00000001
	}

	[Flags]
	[CLSCompliant(false)]
	public enum RedrawWindowConstants : uint
	{
		RDW_INVALIDATE		= 0x00000001,
		RDW_INTERNALPAINT	= 0x00000002,
		RDW_ERASE			= 0x00000004,
		RDW_VALIDATE		= 0x00000008,
		RDW_NOINTERNALPAINT	= 0x00000010,
		RDW_NOERASE			= 0x00000020,
		RDW_NOCHILDREN		= 0x00000040,
		RDW_ALLCHILDREN		= 0x00000080,
		RDW_UPDATENOW		= 0x00000100,
		RDW_ERASENOW		= 0x00000200,
		RDW_FRAME			= 0x00000400,
		RDW_NOFRAME			= 0x00000800
	}

	[CLSCompliant(false)]
	[Flags]
	public enum SetWindowPosConstants : uint
	{
		SWP_NOSIZE			= 0x00000001,
		SWP_NOMOVE			= 0x00000002,
		SWP_NOZORDER		= 0x00000004,
		SWP_NOREDRAW		= 0x00000008,
		SWP_NOACTIVATE		= 0x00000010,
		SWP_FRAMECHANGED	= 0x00000020,
		SWP_SHOWWINDOW		= 0x00000040,
		SWP_HIDEWINDOW		= 0x00000080,
		SWP_NOCOPYBITS		= 0x00000100,
		SWP_NOOWNERZORDER	= 0x00000200,
		SWP_NOSENDCHANGING	= 0x00000400,
		/// <summary>
		/// SWP_DRAWFRAME and SWP_NOREPOSITION are aliases carrying the same values as
		/// SWP_FRAMECHANGED and SWP_NOOWNERZORDER.
		/// </summary>
		SWP_DRAWFRAME		= 0x00000020,
		SWP_NOREPOSITION	= 0x00000200,
		SWP_DEFERERASE		= 0x00002000,
		SWP_ASYNCWINDOWPOS	= 0x00004000,
		/// <summary>
		/// 0x717 is the OR of NOSIZE, NOMOVE, NOZORDER, NOACTIVATE, NOCOPYBITS, NOOWNERZORDER and
		/// NOSENDCHANGING (0x1+0x2+0x4+0x10+0x100+0x200+0x400). It therefore changes neither
		/// position, size nor Z order.
		/// </summary>
		SWP_REDRAWONLY		= 0x00000717
	}

	[CLSCompliant(false)]
	public struct TRACKMOUSEEVENT
	{
		/// <summary>
		/// cbSize is int here, unlike the uint size fields elsewhere, and must hold the struct's
		/// size before the struct is passed.
		/// </summary>
		public int cbSize;
		public uint dwFlags;
		public IntPtr hwndTrack;
		public int dwHoverTime;
	}

	public enum WindowLongConstants : int
	{
		/// <summary>
		/// These negative offsets select window data in GetWindowLong and SetWindowLong style
		/// calls; each GWLP_ name repeats its GWL_ value.
		/// </summary>
		GWL_WNDPROC		= -4,
		GWL_HINSTANCE	= -6,
		GWL_HWNDPARENT	= -8,
		GWL_STYLE		= -16,
		GWL_EXSTYLE		= -20,
		GWL_USERDATA	= -21,
		GWL_ID			= -12,
		GWLP_WNDPROC	= -4,
		GWLP_HINSTANCE	= -6,
		GWLP_HWNDPARENT	= -8,
		GWLP_USERDATA	= -21,
		GWLP_ID			= -12
	}

	[Flags]
	public enum WindowStyleFlags : uint
	{
		/// <summary>
		/// WS_OVERLAPPED is zero, so it is what remains when no other style bit is set and cannot
		/// be tested for.
		/// </summary>
		WS_OVERLAPPED	= 0x00000000,
		/// <summary>
		/// WS_POPUP uses the top bit, which fits as a positive value only because the enum is
		/// backed by uint.
		/// </summary>
		WS_POPUP		= 0x80000000,
		WS_CHILD		= 0x40000000,
		WS_MINIMIZE		= 0x20000000,
		WS_VISIBLE		= 0x10000000,
		WS_DISABLED		= 0x08000000,
		WS_CLIPSIBLINGS	= 0x04000000,
		WS_CLIPCHILDREN	= 0x02000000,
		WS_MAXIMIZE		= 0x01000000,
		WS_BORDER		= 0x00800000,
		WS_DLGFRAME		= 0x00400000,
		WS_VSCROLL		= 0x00200000,
		WS_HSCROLL		= 0x00100000,
		WS_SYSMENU		= 0x00080000,
		WS_THICKFRAME	= 0x00040000,
		WS_GROUP		= 0x00020000,
		WS_TABSTOP		= 0x00010000,
		/// <summary>
		/// WS_MINIMIZEBOX and WS_MAXIMIZEBOX share values with WS_GROUP and WS_TABSTOP, so a style
		/// value alone cannot tell them apart.
		/// </summary>
		WS_MINIMIZEBOX	= 0x00020000,
		WS_MAXIMIZEBOX	= 0x00010000
	}
}
