using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace melretix.Drawing
{
	/// <summary>
	/// Draws on a Graphics in the manner of a GDI device context: pens, brushes and fonts are made
	/// once as GdiHandles, selected into the context, and the drawing calls use whatever is
	/// selected, with a current position for MoveTo and DrawLineTo. Rectangles are given by their
	/// edges (left, top, right, bottom), the right and bottom edges lying outside, as in GDI. Text
	/// is drawn in the text colour on a transparent background. The handles stay their creator's:
	/// disposing this object does not delete them.
	/// </summary>
	public class GdiGraphics : IDisposable
	{
		/// <summary>
		/// Pen styles, numbered as GDI's PS_ values (and System.Drawing's DashStyle).
		/// </summary>
		public enum PenStyles
		{
			PS_SOLID = 0,
			PS_DASH = 1,
			PS_DOT = 2,
			PS_DASHDOT = 3,
			PS_DASHDOTDOT = 4
		}

		private Graphics _graphics;
		private Pen _pen = Pens.Black;
		private Brush _brush = Brushes.White;
		private Font _font = SystemFonts.DefaultFont;
		private Color _text_color = Color.Black;
		private Point _position = Point.Empty;

		public GdiGraphics(Graphics graphics)
		{
			_graphics = graphics;
		}

		public void Dispose()
		{
			_graphics = null;
		}

		#region GDI objects

		private static GdiHandle make_handle(object gdiObject)
		{
			return new GdiHandle(GCHandle.ToIntPtr(GCHandle.Alloc(gdiObject)));
		}

		private static object target(GdiHandle gdiHandle)
		{
			return GCHandle.FromIntPtr(gdiHandle.ToHandle()).Target;
		}

		public static GdiHandle CreatePen(PenStyles style, int width, Color color)
		{
			Pen pen = new Pen(color, width);
			pen.DashStyle = (DashStyle)style;
			return make_handle(pen);
		}

		public static GdiHandle CreatePen(Pen pen)
		{
			Pen copy = new Pen(pen.Color, pen.Width);
			copy.DashStyle = pen.DashStyle == DashStyle.Custom ? DashStyle.Solid : pen.DashStyle;
			return make_handle(copy);
		}

		public static GdiHandle CreateSolidBrush(Color color)
		{
			return make_handle(new SolidBrush(color));
		}

		public static GdiHandle CreateFont(Font font)
		{
			return make_handle((Font)font.Clone());
		}

		/// <summary>
		/// Makes the pen, brush or font of the handle the current one of its kind.
		/// </summary>
		public void SelectObject(GdiHandle gdiObject)
		{
			object selected = target(gdiObject);
			if (selected is Pen)
				_pen = (Pen)selected;
			else if (selected is Brush)
				_brush = (Brush)selected;
			else if (selected is Font)
				_font = (Font)selected;
		}

		public void SetTextColor(Color color)
		{
			_text_color = color;
		}

		#endregion GDI objects

		#region Drawing

		private static Rectangle from_edges(int left, int top, int right, int bottom)
		{
			return Rectangle.FromLTRB(Math.Min(left, right), Math.Min(top, bottom), Math.Max(left, right), Math.Max(top, bottom));
		}

		public void MoveTo(int x, int y)
		{
			_position = new Point(x, y);
		}

		/// <summary>
		/// A line with the current pen from the current position, which then moves to its end.
		/// </summary>
		public void DrawLineTo(int x, int y)
		{
			Point end = new Point(x, y);
			_graphics.DrawLine(_pen, _position, end);
			_position = end;
		}

		public void DrawLine(int x1, int y1, int x2, int y2)
		{
			MoveTo(x1, y1);
			DrawLineTo(x2, y2);
		}

		public void DrawLine(Point from, Point to)
		{
			DrawLine(from.X, from.Y, to.X, to.Y);
		}

		/// <summary>
		/// Fills the inside with the current brush and outlines it with the current pen.
		/// </summary>
		public void DrawRectangle(int left, int top, int right, int bottom)
		{
			Rectangle rect = from_edges(left, top, right, bottom);
			if (rect.Width <= 0 || rect.Height <= 0)
				return;
			_graphics.FillRectangle(_brush, rect);
			_graphics.DrawRectangle(_pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
		}

		public void DrawRectangle(Rectangle rect)
		{
			DrawRectangle(rect.Left, rect.Top, rect.Right, rect.Bottom);
		}

		public void FillRectangle(int left, int top, int right, int bottom, GdiHandle brush)
		{
			_graphics.FillRectangle((Brush)target(brush), from_edges(left, top, right, bottom));
		}

		public void DrawPixel(int x, int y, Color color)
		{
			using (SolidBrush brush = new SolidBrush(color))
				_graphics.FillRectangle(brush, x, y, 1, 1);
		}

		/// <summary>
		/// A circle of the given radius around (x, y), filled with the current brush and outlined
		/// with the current pen.
		/// </summary>
		public void DrawCircle(int x, int y, int radius)
		{
			_graphics.FillEllipse(_brush, x - radius, y - radius, 2 * radius, 2 * radius);
			_graphics.DrawEllipse(_pen, x - radius, y - radius, 2 * radius, 2 * radius);
		}

		/// <summary>
		/// Text in the current font and text colour, its top left corner at (x, y).
		/// </summary>
		public void DrawString(string text, int x, int y)
		{
			using (SolidBrush brush = new SolidBrush(_text_color))
				_graphics.DrawString(text, _font, brush, x, y, StringFormat.GenericTypographic);
		}

		/// <summary>
		/// The size of the text in the current font, in whole pixels.
		/// </summary>
		public Size MeasureString(string text)
		{
			SizeF size = _graphics.MeasureString(text, _font, PointF.Empty, StringFormat.GenericTypographic);
			return new Size((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height));
		}

		#endregion Drawing
	}
}
