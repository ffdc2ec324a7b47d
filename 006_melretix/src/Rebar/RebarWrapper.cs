using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Rebar
{
	/// <summary>
	/// A rebar: bands, each holding one child control (a tool bar), laid out left to right in the
	/// order of their Position; a band with NewRow starts a new row, and the rebar is as high as its
	/// rows. This managed rebar stands in for the Windows common control, which Mono does not have:
	/// bands are placed from their settings and the user does not drag them, so LayoutChanged, which
	/// reports the user's moves, is not raised.
	/// </summary>
	public class RebarWrapper : Control
	{
		private BandsCollection _bands;
		private bool _laying_out;

		public event EventHandler LayoutChanged;

		public RebarWrapper()
		{
			_bands = new BandsCollection(this);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public BandsCollection Bands
		{
			get { return _bands; }
		}

		public IntPtr RebarHwnd
		{
			get { return Handle; }
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (_laying_out)
				return;
			_laying_out = true;
			try
			{
				int x = 0, y = 0, rowHeight = 0;
				foreach (BandWrapper band in _bands.InPositionOrder())
				{
					if (band.Child == null)
						continue;
					if (band.NewRow && x > 0)
					{
						x = 0;
						y += rowHeight;
						rowHeight = 0;
					}
					int grip = band.GripperWidth;
					int width = band.ExplicitWidth > 0 ? band.ExplicitWidth : grip + band.Child.Width;
					if (band.ExplicitWidth > 0)
						band.Child.Width = Math.Max(0, width - grip);
					band.Child.Location = new Point(x + grip, y);
					band.Bounds = new Rectangle(x, y, width, band.Child.Height);
					x += width;
					rowHeight = Math.Max(rowHeight, band.Child.Height);
				}
				Height = y + rowHeight;
			}
			finally
			{
				_laying_out = false;
			}
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			foreach (BandWrapper band in _bands)
				if (band.Child != null && band.GripperWidth > 0)
					ControlPaint.DrawBorder3D(e.Graphics, new Rectangle(band.Bounds.X + 2, band.Bounds.Y + 2, 3, band.Bounds.Height - 4), Border3DStyle.RaisedInner);
		}
	}

	/// <summary>
	/// One band of a RebarWrapper. Index is its place in Bands, Position its place in the layout.
	/// </summary>
	public class BandWrapper
	{
		internal RebarWrapper Rebar;
		internal Rectangle Bounds;
		internal int ExplicitWidth = -1;
		internal int RequestedPosition = -1;
		internal bool Destroyed;
		private int _position;
		private bool _new_row;
		private Control _child;

		public string Caption;
		public GripperSettings GripSettings = GripperSettings.Auto;
		public bool AllowVertical;
		public int Header = -1;
		public int Image = -1;
		public int Integral;
		public int MaxHeight;
		public bool ShowIcon;
		public bool ShowCaption;

		public BandWrapper()
		{
		}

		/// <summary>
		/// A band that takes the given position when it is added, with the given width.
		/// </summary>
		public BandWrapper(int position, int width)
		{
			RequestedPosition = position;
			ExplicitWidth = width;
		}

		public int Index
		{
			get { return Rebar == null ? -1 : Rebar.Bands.IndexOf(this); }
		}

		public int Position
		{
			get { return _position; }
			internal set { _position = value; }
		}

		public Point Location
		{
			get { return Bounds.Location; }
		}

		public int Width
		{
			get { return ExplicitWidth > 0 ? ExplicitWidth : Bounds.Width; }
			set { ExplicitWidth = value; Relayout(); }
		}

		public bool NewRow
		{
			get { return _new_row; }
			set { _new_row = value; Relayout(); }
		}

		public Control Child
		{
			get { return _child; }
			set { _child = value; Relayout(); }
		}

		internal int GripperWidth
		{
			get
			{
				bool show = GripSettings == GripperSettings.Always
					|| (GripSettings == GripperSettings.Auto && Rebar != null && Rebar.Bands.Count > 1);
				return show ? 8 : 0;
			}
		}

		/// <summary>
		/// Takes the band out of the rebar's layout; its child stays where it is.
		/// </summary>
		public void DestroyBand()
		{
			Destroyed = true;
			Relayout();
		}

		private void Relayout()
		{
			if (Rebar != null)
				Rebar.PerformLayout();
		}
	}

	/// <summary>
	/// The bands of a RebarWrapper; adding or removing one shifts the positions of the bands after
	/// it.
	/// </summary>
	public class BandsCollection : IEnumerable
	{
		private RebarWrapper _rebar;
		private ArrayList _bands = new ArrayList();

		internal BandsCollection(RebarWrapper rebar)
		{
			_rebar = rebar;
		}

		public int Count
		{
			get { return _bands.Count; }
		}

		public BandWrapper this[int index]
		{
			get { return (BandWrapper)_bands[index]; }
		}

		public int IndexOf(BandWrapper band)
		{
			return _bands.IndexOf(band);
		}

		/// <summary>
		/// A band asked for a position takes it (at most the number of bands); any other goes last.
		/// </summary>
		public int Add(BandWrapper band)
		{
			int position = band.RequestedPosition >= 0 ? Math.Min(band.RequestedPosition, _bands.Count) : _bands.Count;
			foreach (BandWrapper other in _bands)
				if (other.Position >= position)
					other.Position++;
			band.Position = position;
			band.Rebar = _rebar;
			int index = _bands.Add(band);
			_rebar.PerformLayout();
			return index;
		}

		public void RemoveAt(int index)
		{
			BandWrapper band = this[index];
			_bands.RemoveAt(index);
			foreach (BandWrapper other in _bands)
				if (other.Position > band.Position)
					other.Position--;
			band.Rebar = null;
			_rebar.PerformLayout();
		}

		public void Clear()
		{
			while (Count > 0)
				RemoveAt(Count - 1);
		}

		internal ArrayList InPositionOrder()
		{
			ArrayList bands = new ArrayList();
			foreach (BandWrapper band in _bands)
				if (!band.Destroyed)
					bands.Add(band);
			bands.Sort(new PositionComparer());
			return bands;
		}

		public IEnumerator GetEnumerator()
		{
			return _bands.GetEnumerator();
		}

		private class PositionComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				return ((BandWrapper)x).Position.CompareTo(((BandWrapper)y).Position);
			}
		}
	}
}
