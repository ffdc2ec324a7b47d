using System.Drawing;

namespace melretix.Drawing
{
	/// <summary>
	/// The drawing buffer context of BufferedGraphicsManager (a System.Drawing
	/// BufferedGraphicsContext); Invalidate drops the buffer it keeps.
	/// </summary>
	public sealed class DoubleBufferedGraphicsContext
	{
		private readonly BufferedGraphicsContext _context = new BufferedGraphicsContext();

		public void Invalidate()
		{
			_context.Invalidate();
		}
	}
}
