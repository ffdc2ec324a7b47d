using System;

namespace WindowsUtilities
{
    /// <summary>
    /// A structure that specifies the widths of the left, right, top, and bottom margins to use when extending the frame into the client area of a window.
    /// </summary>
    [System.CLSCompliant(false)]
    public struct MARGINS
    {
        /// <summary>
        /// Field order matches the Win32 MARGINS layout passed to DwmExtendFrameIntoClientArea and
        /// must not change.
        /// </summary>
        public int cxLeftWidth;	 // width of left border that retains its size
        public int cxRightWidth; // width of right border that retains its size
        public int cyTopHeight;	 // height of top border that retains its size
        public int cyBottomHeight; // height of bottom border that retains its size

        /// <summary>
        /// Argument order is left, right, top, bottom, following the fields.
        /// </summary>
        public MARGINS(int Left, int Right, int Top, int Bottom)
        {
            cxLeftWidth = Left;
            cxRightWidth = Right;
            cyTopHeight = Top;
            cyBottomHeight = Bottom;
        }
    }
}
