/*
 * Packs a Color's red, green and blue into one unsigned 32-bit value and unpacks it again,
 * dropping alpha.
 */
using System;
using System.Drawing;

namespace WindowsUtilities
{
    /// <summary>
    /// COLORREF structure to support conversion from .NET Color structure
    /// </summary>
    [System.CLSCompliant(false)]
    public struct COLORREF
    {
        public uint _ColorDWORD;

        public COLORREF(Color color)
        {
            // Red takes the low byte, green the next and blue the third, with the top byte zero:
            // Color.Orange (255,165,0) gives 0x0000A5FF.
            _ColorDWORD = (uint)color.R + (((uint)color.G) << 8) + (((uint)color.B) << 16);
        }

        public Color GetColor()
        {
            // Color.FromArgb with three components sets alpha to 255, so a round trip loses any
            // transparency.
            return Color.FromArgb((int)(0x000000FFU & _ColorDWORD), (int)((0x0000FF00U & _ColorDWORD) >> 8), (int)((0x00FF0000U & _ColorDWORD) >> 16));
        }

        public void SetColor(Color color)
        {
            _ColorDWORD = (uint)(color.R + (color.G << 8) + (color.B << 16));
        }

        public override string ToString()
        {
            return _ColorDWORD.ToString();
        }
    }
}
