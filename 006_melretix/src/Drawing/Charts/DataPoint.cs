using System;

namespace melretix.Drawing.Charts
{
	/// <summary>
	/// A point of a line or histogram. A time is held as its milliseconds since DateTime.MinValue,
	/// the unit GraphComponentContext.GetX(DateTime) maps.
	/// </summary>
	[Serializable]
	public class DataPoint : IDataPoint
	{
		private double _x;
		private double _y;

		public DataPoint(double x, double y)
		{
			_x = x;
			_y = y;
		}

		public DataPoint(DateTime time, double y)
			: this(time.Ticks / (double)TimeSpan.TicksPerMillisecond, y)
		{
		}

		public double X
		{
			get { return _x; }
			set { _x = value; }
		}

		public double Y
		{
			get { return _y; }
			set { _y = value; }
		}
	}
}
