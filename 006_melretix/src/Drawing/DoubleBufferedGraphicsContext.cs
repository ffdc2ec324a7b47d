using System.Drawing;

namespace melretix.Drawing
{
	/// <summary>
	/// Hands out drawing buffers (System.Drawing.BufferedGraphicsContext); Invalidate drops the
	/// buffer it keeps, so the next one is made afresh.
	/// </summary>
	public sealed class DoubleBufferedGraphicsContext
	{
		private readonly BufferedGraphicsContext _context = new BufferedGraphicsContext();

		public BufferedGraphics Allocate(Graphics targetGraphics, Rectangle targetRectangle)
		{
			return _context.Allocate(targetGraphics, targetRectangle);
		}

		public void Invalidate()
		{
			_context.Invalidate();
		}
	}
}
