using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace melretix.Windows.Forms.CommandBar
{
	/// <summary>
	/// SystemParametersInfo actions read by the menus.
	/// </summary>
	public enum SPI
	{
		SPI_GETFLATMENU = 0x1022
	}

	internal static class NativeMethods
	{
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern bool SystemParametersInfo(SPI action, int param, ref int result, int winIni);

		/// <summary>
		/// Draws the image at its own size, greyed the way disabled commands are when disabled is
		/// true.
		/// </summary>
		public static void DrawImage(Graphics graphics, Image image, Point point, bool disabled)
		{
			if (disabled)
				ControlPaint.DrawImageDisabled(graphics, image, point.X, point.Y, SystemColors.Menu);
			else
				graphics.DrawImage(image, new Rectangle(point, image.Size));
		}
	}
}
