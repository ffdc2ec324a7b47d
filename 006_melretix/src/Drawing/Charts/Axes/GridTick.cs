using System.Windows.Forms;

namespace melretix.Drawing.Charts.Axes
{
	/// <summary>
	/// Summary description for GridTick.
	/// </summary>
	public class GridTick
	{
		public GridTick(int tickCoordinate)
		{
			Coordinate = tickCoordinate;
		}
		public int		Coordinate;
	}
}
