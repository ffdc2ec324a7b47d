/*
 * Pairs a trade with a horizontal position value so a drawing tool can place it; both values are
 * set once and are read-only afterward.
 */
using talmeZa.Data;

namespace talmeZa.Analysis.DrawingTools
{
    public class RealtimeTrade
    {
        private double _x;
        private Trade _trade;

        public double X
        {
            get { return _x; }
        }

        public Trade Trade
        {
            get { return _trade; }
        }

        public RealtimeTrade(double x, Trade trade)
        {
            _x = x;
            _trade = trade;
        }
    }
}
