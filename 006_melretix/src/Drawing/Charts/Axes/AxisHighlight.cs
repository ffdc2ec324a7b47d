/*
 * Describes a marker at one value on a chart axis, with a name, optional text, a fill brush it
 * owns and an enabled flag.
 */
using System.Drawing;

namespace melretix.Drawing.Charts.Axes 
{
	public class AxisHighlight
	{
		public string Name = null;
		public string Text = null;
		private SolidBrush _brush = null;
		public double Value = double.NaN;
		public bool Enabled = true;

		/// <param name="name">The internal name or key of the highlight</param>
		public AxisHighlight(string name, SolidBrush brush, double value) : this(name, brush, value, true) { }

		public AxisHighlight(string name, SolidBrush brush, double value, bool enabled)
		{
			this.Name = name;
			this.Brush = brush;
			this.Value = value;
			this.Enabled = enabled;
		}
		public AxisHighlight(string name, SolidBrush brush, double value, string text) : this(name, brush, value, true)
		{
			this.Text = text;
		}

		/// <summary>
		/// Text and Enabled are not checked, so EmptyValue is never valid: its name, brush and
		/// value are all missing.
		/// </summary>
		public bool IsValid
		{
			get
			{
				return Name != null && Brush != null && !double.IsNaN(Value);
			}
		}

		public static AxisHighlight EmptyValue
		{
			get
			{
				return new AxisHighlight(null, null, double.NaN);
			}
		}

		/// <summary>
		/// Assigning a different brush disposes the old one, so a replaced brush must not still be
		/// in use elsewhere.
		/// </summary>
		public SolidBrush Brush
		{
			get
			{
				return _brush;
			}
			set
			{
				if (value != _brush)
				{
					if (_brush != null)
					{
						_brush.Dispose();
						_brush = null;
					}

					_brush = value;
				}
			}
		}
	}
}
