using System;
using System.Drawing;
using System.Windows.Forms;

namespace melretix.Windows.Forms.Win32GDI
{
	/// <summary>
	/// Measures and draws text on a Graphics with GDI text rendering (TextRenderer), the way
	/// system menus draw theirs, so measured and drawn text agree.
	/// </summary>
	public class TextGraphics : IDisposable
	{
		private Graphics _graphics;

		public TextGraphics(Graphics graphics)
		{
			_graphics = graphics;
		}

		public Size MeasureText(string text, Font font)
		{
			return TextRenderer.MeasureText(_graphics, text, font, Size.Empty, TextFormatFlags.SingleLine);
		}

		public void DrawText(string text, Point point, Font font, Color color)
		{
			TextRenderer.DrawText(_graphics, text, font, point, color, TextFormatFlags.SingleLine);
		}

		/// <summary>
		/// The Graphics belongs to the caller and stays usable.
		/// </summary>
		public void Dispose()
		{
			_graphics = null;
		}
	}
}
