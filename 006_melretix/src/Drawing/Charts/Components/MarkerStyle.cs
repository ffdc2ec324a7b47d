/*
 * Turns chart data points into pixel markers: a MarkerStyle carries a pen, and a Marker converts
 * its data x and y through the graph context once, at construction, then draws itself at that
 * fixed pixel position.
 */
using System.Drawing;

namespace melretix.Drawing.Charts.Components
{
    public class MarkerStyle{
        public Pen LinePen;

        public MarkerStyle(Pen linePen){
            LinePen = linePen;
        }
    }

	public abstract class Marker
	{
		public int X, Y;
        protected MarkerStyle MarkerStyle;

        public Marker PreviousMarker;

        public Marker(Components.GraphComponentContext context, double x, double y, MarkerStyle markerStyle)
		{
			// The context's pixel values are truncated to whole pixels.
			X = (int) context.GetX(x);
            Y = (int) context.GetY(y);
            this.MarkerStyle = markerStyle;
		}

		public bool IsVisible(){
			// Only X is tested, so a marker with any negative pixel X counts as hidden.
			return (X >= 0);
		}

        /// <summary>
        /// Draw an individual marker.
        /// </summary>
        /// <param name="g">Graphics</param>
        public virtual void Draw(Graphics g)
        {
            g.DrawRectangle(System.Drawing.Pens.Black, X,Y,1,1);
        }
	}
}
