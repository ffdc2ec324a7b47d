using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace melretix.Windows.Forms{
	/// <summary>
	/// A splitter that lets the user divide two controls on the same parent.
	/// </summary>
	public class ColorSplitter : Splitter
    {
        /// <summary>
        /// Cursor captured at construction; the Fixed setter assigns cursors directly rather than
        /// restoring this one.
        /// </summary>
        private Cursor _default_cursor;

        /// <summary>
        /// Color of the splitter
        /// </summary>
        public Color Color;

        private bool _Fixed;

        /// <summary>
        /// Constructs a ColorSplitter
        /// </summary>
        public ColorSplitter()
        {
            // UserPaint routes drawing through the overrides below; ResizeRedraw repaints the
            // whole bar on resize so the fill stays solid.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);

            _default_cursor = this.Cursor;
        }

        /// <summary>
        /// Paints the splitter
        /// </summary>
        /// <param name="e">Paint</param>
        protected override void OnPaint(PaintEventArgs e)
		{

		}

        /// <summary>
        /// Paints the splitter's background
        /// </summary>
        /// <param name="pevent">paint</param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // The entire splitter is drawn here as one solid fill in Color; OnPaint adds nothing.
            pevent.Graphics.Clear(Color);
        }

        /// <summary>
        /// NaN means no precise value is held, and the getter falls back to the neighbour's
        /// measured size.
        /// </summary>
        double split_position = double.NaN;

        /// <summary>
        /// Gets or sets the precise split position of the ColorSplitter.
        /// </summary>
        public double PreciseSplitPosition
        {
            get
            {
                // Example: after setting 120.7, SplitPosition becomes 120 but this getter still
                // returns 120.7 until the user drags.
                if (double.IsNaN(split_position))
                    return get_split_size();
                else
                    return split_position;
            }
            set
            {
                // SplitPosition only takes whole pixels, so the fraction is kept separately in
                // split_position.
                SplitPosition = (int)value;
                split_position = value;
            }
        }

        /// <summary>
        /// Returns the neighbour's height for Top/Bottom docking, width for Left/Right, and -1 with
        /// no neighbour or other docking.
        /// </summary>
        private int get_split_size()
        {
            Control c = find_target_control();
            if (c != null)
            {
                Rectangle r = c.Bounds;
                switch (Dock)
                {
                    case DockStyle.Top: case DockStyle.Bottom:
                        return r.Height;
                    case DockStyle.Left: case DockStyle.Right:
                        return r.Width;
                }
            }
            return -1;
        }


        /// <summary>
        /// The resized control is the visible sibling whose edge touches this splitter's edge on
        /// the docked side; the first match in collection order wins.
        /// </summary>
        private Control find_target_control()
        {
            Control c = Parent;
            if (c != null)
            {
                Control.ControlCollection col = c.Controls;
                int n = col.Count;
                DockStyle d = Dock;
                
                for (int i = 0; i < n; i++)
                {
                    Control con = col[i];
                    if (con != this && con.Visible)
                    {
                        switch (d)
                        {
                            case DockStyle.Top: if (con.Bottom == this.Top) return con; break;
                            case DockStyle.Bottom: if (con.Top == this.Bottom) return con; break;
                            case DockStyle.Left: if (con.Right == this.Left) return con; break;
                            case DockStyle.Right: if (con.Left == this.Right) return con; break;
                        }
                    }
                    
                }

            }
            return null;
        }


        /// <summary>
        /// Called then the splitter is moved.
        /// </summary>
        /// <param name="sevent">SplitterEventArgs</param>
        protected override void OnSplitterMoving(System.Windows.Forms.SplitterEventArgs sevent)
        {
            // While Fixed, drag, hover and mouse-down handling are all suppressed so the split
            // cannot move.
            if (!_Fixed)
            {
                base.OnSplitterMoving(sevent);
                // A user drag invalidates the stored fraction, so the getter reads the real size
                // again.
                split_position = double.NaN;
            }
        }

        /// <summary>
        /// Called when the mouse hovers.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnMouseHover(EventArgs e)
        {
            if (!_Fixed)
            {
                base.OnMouseHover(e);
            }
        }

        /// <summary>
        /// Called when the mouse down
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!_Fixed)
            {
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// Gets or sets if the ColorSplitter is fixed.
        /// </summary>
        public bool Fixed
        {
            get { return _Fixed; }
            set
            {
                _Fixed = value;
                if (_Fixed)
                {
                    // Arrow cursor signals the split cannot be dragged; unlocking picks the resize
                    // cursor from the dock direction.
                    this.Cursor = Cursors.Arrow;
                }
                else
                {
                    if (this.Dock == DockStyle.Top || this.Dock == DockStyle.Bottom)
                        this.Cursor = Cursors.HSplit;
                    else this.Cursor = Cursors.VSplit;
                }
            }

        }

      
	}
}
