/*
 * Draws a line or strip of one colour docked to an edge of the layout rectangle. AdjustLayout
 * places a rectangle line_width - 1 thick along the chosen edge. Draw renders it with
 * System.Drawing normally, or with cached GDI pen and brush handles in Fast mode. Setting Color,
 * LineWidth or Fast marks those handles for rebuilding on the next fast Draw, and the finalizer
 * frees them. The component is always drawn in the chart's second pass.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Resources;
using melretix;
using melretix.Serialization;

namespace melretix.Drawing.Charts.Components
{
	[CustomSerializable("{43EEB5EE-0E69-4d72-AFA9-9A96C9F521F7}")]
	public class DockedLine : DockedComponent, ICustomSerializable
	{
		/// <summary>
		/// Starts true so that the first fast Draw creates the GDI handles.
		/// </summary>
		private bool               _recache_gdi_objects = true;
		private GdiHandle          gdi_pen;
		private GdiHandle          gdi_brush;
		private Color              _Color;
		private int                line_width;

		public DockedLine (DockStyle dockStyle, int lineWidth, Color color) : base(dockStyle)
		{
			this.line_width = lineWidth;
			this.Color = color;
		}

		/// <summary>
		/// Color is left at its default until it is set or deserialised.
		/// </summary>
		public DockedLine (DockStyle dockStyle, int lineWidth) : base (dockStyle)
		{
			this.line_width = lineWidth;
		}

		~DockedLine ()
		{
			delete_gdi_objects ();
		}

		/// <summary>
		/// The pen is 1 pixel wide regardless of line_width. Nothing is created when gdi is null,
		/// which happens outside Fast mode.
		/// </summary>
		private void cache_gdi_objects (GdiGraphics gdi)
		{
			if (gdi != null)
			{
				gdi_pen    = GdiGraphics.CreatePen (GdiGraphics.PenStyles.PS_SOLID, 1, Color);
				gdi_brush  = GdiGraphics.CreateSolidBrush (Color);
			}
		}

		private void delete_gdi_objects ()
		{
			// The pen and brush are created and freed together, so checking the pen covers both.
			if (gdi_pen != null)
			{
				gdi_pen.Dispose ();
				gdi_pen = null;
				gdi_brush.Dispose ();
				gdi_brush = null;
			}
		}

		public override void Draw (Graphics g)
		{
			bool   fast = Fast;
			GdiGraphics gdi = null;

			try
			{
				if (fast)
				{
					gdi = new GdiGraphics (g);
				}

				// Rebuilding happens only in Fast mode; otherwise the flag stays set so that the
				// next fast Draw rebuilds.
				if (_recache_gdi_objects)
				{
					if (fast)
					{
						delete_gdi_objects();
						cache_gdi_objects (gdi);
						_recache_gdi_objects = false;
					}
				}

				if (fast)
				{
					gdi.SelectObject (gdi_pen);
					// The brush is selected only when the rectangle has width, so a zero-width
					// vertical line uses just the pen.
					if (ComponentRectangle.Width != 0)
					{
						gdi.SelectObject (gdi_brush);
					}
				}

				switch (dock_style)
				{
					case DockStyle.Left :
					case DockStyle.Right :
						// The width is 0 when line_width is 1, because AdjustLayout subtracts one.
						// That case draws a single line; for example, a line_width of 3 gives
						// width 2 and a filled rectangle instead.
						if (ComponentRectangle.Width == 0)
						{
							if (!fast)
							{
								g.DrawLine (new Pen (new SolidBrush (Color)), ComponentRectangle.Left, ComponentRectangle.Top,
								            ComponentRectangle.Right, ComponentRectangle.Bottom);
							}
							else
							{
								gdi.DrawLine (ComponentRectangle.Left, ComponentRectangle.Top,
								              ComponentRectangle.Right, ComponentRectangle.Bottom);
							}
						}
						else
						{
							if (!fast)
							{
								g.FillRectangle (new SolidBrush (Color), ComponentRectangle);
							}
							else
							{
								gdi.DrawRectangle (ComponentRectangle);
							}
						}
						break;

					case DockStyle.Top :
					case DockStyle.Bottom:
						if (ComponentRectangle.Height == 0)
						{
							if (!fast)
							{
								g.DrawLine (new Pen (new SolidBrush (Color)), ComponentRectangle.Left, ComponentRectangle.Top,
								            ComponentRectangle.Right, ComponentRectangle.Bottom);
							}
							else
							{
								gdi.DrawLine (ComponentRectangle.Left, ComponentRectangle.Top,
								              ComponentRectangle.Right, ComponentRectangle.Bottom);
							}								
						}
						else
						{
							if (!fast)
							{
								g.FillRectangle (new SolidBrush (Color), ComponentRectangle);
							}
							else
							{
								gdi.DrawRectangle (ComponentRectangle);
							}
						}
						break;
						
					default:
						Trace.Assert (false, "Wrong dock style!");
						break;
				}
			}
			finally
			{
				if (fast)
				{
					gdi.Dispose();
				}
			}
		}

		/// <summary>
		/// Sets only ComponentRectangle and leaves drawRect unchanged. For example, drawRect
		/// spanning 0..100 with line_width 3 docked Right gives X 98 and width 2.
		/// </summary>
		public override void AdjustLayout (ref Rectangle drawRect)
		{
			switch (dock_style)
			{
				case DockStyle.Left :
					ComponentRectangle = new Rectangle (drawRect.Left, drawRect.Top,
					                                    line_width - 1, drawRect.Height);
					break;

				case DockStyle.Right :
					ComponentRectangle = new Rectangle (drawRect.Right - (line_width - 1), drawRect.Top,
					                                    line_width - 1, drawRect.Height);
					break;
					
				case DockStyle.Top :
					ComponentRectangle = new Rectangle (drawRect.Left, drawRect.Top,
					                                    drawRect.Width, line_width - 1);
					break;

				case DockStyle.Bottom:
					ComponentRectangle = new Rectangle (drawRect.Left, drawRect.Bottom - (line_width - 1),
					                                    drawRect.Width, line_width - 1);
					break;
					
				default:
					ComponentRectangle = new Rectangle (0, 0, 0, 0);
					Trace.Assert (false, "Wrong dock style!");
					break;
			}
		}

		public DockedLine (Serializer serializer) : base(serializer)
		{
		}

		public override void Serialize (melretix.Serialization.Serializer serializer)
		{
			serializer.StartElement ("DockedLine");
			base.Serialize (serializer);
			// Each DataElement result is assigned back, so the value the serializer returns
			// becomes the current one. The line width travels under "RectangleSize", and assigning
			// through Color marks the GDI objects for rebuilding.
			Color          = serializer.DataElement ("Color", Color);
			this.line_width = serializer.DataElement ("RectangleSize", line_width);
			serializer.EndElement ();
		}

		public override bool Fast
		{
			get { return base.Fast; }
			set { base.Fast = value; _recache_gdi_objects = true; }
		}

		public override bool DrawInSecondPass
		{
			// Always true, so Chart.PerformDraw draws this line after every first-pass component.
			get { return true; }
		}

		public Color Color
		{
			get { return _Color; }
			set { _Color = value; _recache_gdi_objects = true; }
		}

		public int LineWidth
		{
			get { return this.line_width; }
			set { this.line_width = value; _recache_gdi_objects = true; }
		}
	}
}
