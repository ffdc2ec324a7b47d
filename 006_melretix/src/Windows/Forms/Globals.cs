using System.Drawing;
using System.Windows.Forms;

namespace melretix.Windows.Forms
{
	/// <summary>
	/// Colours, font and picture column width of the Office XP/2003 menu look
	/// (MenuItemWithImage.DrawMenuItem).
	/// </summary>
	internal static class Globals
	{
		/// <summary>
		/// Width of the picture column at the left of each item; items are 22 pixels high.
		/// </summary>
		public const int PIC_AREA_SIZE = 24;

		public static Color MenuBgColor = SystemColors.Window;
		public static Color TextColor = SystemColors.MenuText;
		public static Color TextDisabledColor = SystemColors.GrayText;
		public static Color SelectionColor = Color.FromArgb(255, 238, 194);
		public static Color MenuDarkColor = Color.FromArgb(0, 0, 128);
		public static Color MenuLightColor = SystemColors.ControlDark;
		public static Color MenuDarkColor2 = Color.FromArgb(227, 239, 255);
		public static Color MenuLightColor2 = Color.FromArgb(135, 173, 228);
		public static Color CheckBoxColor = Color.FromArgb(255, 192, 111);
		public static Color DarkCheckBoxColor = Color.FromArgb(254, 128, 62);
		public static Font menuFont = SystemInformation.MenuFont;
	}
}
