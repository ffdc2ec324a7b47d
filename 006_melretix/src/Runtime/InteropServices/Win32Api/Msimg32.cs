/*
 * Declares the Win32 AlphaBlend call from Msimg32.dll, with the BLENDFUNCTION struct it takes and
 * byte constants for that struct's BlendOp and AlphaFormat fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace melretix.Runtime.InteropServices.Win32Api
{
    [SuppressUnmanagedCodeSecurity]
    internal sealed class Msimg32
    {
        public const byte AC_SRC_OVER = 0;
        public const byte AC_SRC_ALPHA = 1;

        public Msimg32()
        {
        }

        /// <summary>
        /// Sequential layout keeps the four bytes in declared order, which the native call relies
        /// on.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        /// <summary>
        /// ExactSpelling binds to the export named exactly AlphaBlend, and SetLastError lets a
        /// caller read the Win32 error after a false return.
        /// </summary>
        [DllImport("Msimg32.dll", EntryPoint = "AlphaBlend", ExactSpelling = true, SetLastError = true)]
        public static extern bool AlphaBlend(IntPtr hdcDest, int nXOriginDest, int nYOriginDest, int nWidthDest, int nHeightDest, IntPtr hdcSrc, int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, ref BLENDFUNCTION blendFunction);
    }
}
