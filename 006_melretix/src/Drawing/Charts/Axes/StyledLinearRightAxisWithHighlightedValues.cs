/*
 * Draws labelled bands for chosen values on top of a styled right axis. Draw lets the base axis
 * paint first. It then walks the enabled, valid highlights, maps each value to a y coordinate and
 * paints a filled band with a label. When Fast is set it paints through native GDI handles,
 * otherwise through System.Drawing. The GDI font, the label brush and a per-colour table of GDI
 * brushes are built lazily in Draw and rebuilt after LabelFont or Fast changes; the finalizer
 * releases them.
 */
using System.Drawing;
using System.Collections;
using melretix.Serialization;
using melretix.Drawing.Charts.Components;
using melretix.Drawing.Charts.Axes.Collections;

namespace melretix.Drawing.Charts.Axes
{
	/// <summary>
	/// Styled linear right axis that draws highlighted values along it
	/// </summary>
	[CustomSerializable("{EF5F1C4F-E783-4c96-A728-A32AA6639380}")]
	public class StyledLinearRightAxisWithHighlightedValues : StyledLinearRightAxis, melretix.Serialization.ICustomSerializable
	{	
		/// <summary>
		/// Turns a highlight's value into label text when the highlight carries no text of its own.
		/// </summary>
		public AxisLabelFormatter HighlightFormatter = new SimpleAxisLabelFormatter("0.####");
		private GdiHandle gdi_label_font;
		private System.Drawing.Brush label_brush;
		/// <summary>
		/// Maps a colour's ARGB integer to the GDI brush made for it, so highlights sharing a
		/// colour share one handle.
		/// </summary>
		private Hashtable brush_hash = new Hashtable();
		public AxisHighlightCollection Highlights;
		/// <summary>
		/// Starts true so that the first Draw builds the cached objects.
		/// </summary>
		private bool _recache_gdi_objects = true;

		public StyledLinearRightAxisWithHighlightedValues ()
		{
		}
		public StyledLinearRightAxisWithHighlightedValues(GraphComponent aggComponent) : base(aggComponent) {}

		/// <summary>
		/// Releases the cached brushes and font when the axis is collected.
		/// </summary>
		~StyledLinearRightAxisWithHighlightedValues()
		{
			delete_gdi_objects();
		}

		private void cache_gdi_objects(GdiGraphics gdi)
		{
			// Label text is drawn in the context's back colour, over the highlight's own fill.
			label_brush = new SolidBrush(ComponentContext.BackColor);
			// The GDI font is made only when a GDI wrapper exists, that is in Fast mode; otherwise
			// it stays null.
			if (gdi!=null)
				gdi_label_font = GdiGraphics.CreateFont(LabelFont);
		}

		private void delete_gdi_objects()
		{
			if (label_brush!=null)
			{
				label_brush.Dispose();
				label_brush = null;
			}
			// Each cached GDI brush is disposed before the table is emptied, so a recache leaves
			// no handle behind.
			foreach (GdiHandle gh in brush_hash.Values)
				gh.Dispose();
			brush_hash.Clear();
			if (gdi_label_font!=null)
			{
				gdi_label_font.Dispose();
				gdi_label_font = null;
			}
		}

		public override void Draw (System.Drawing.Graphics graphics)
		{
			// The base axis is painted first so that the highlight bands land over it.
			base.Draw(graphics);
			if (Highlights!=null)
			{
				GraphComponentContext c = this.ComponentContext;
				bool fast = this.Fast;
				GdiGraphics gdi = null;
				try
				{
					if (fast)
						gdi = new GdiGraphics(graphics);

					// Old objects are deleted before new ones are cached, since a changed font or
					// drawing mode makes them stale.
					if (_recache_gdi_objects)
					{
						delete_gdi_objects();
						cache_gdi_objects(gdi);
						_recache_gdi_objects=false;
					}

					GdiHandle brush = null;
					if (fast)
					{
						// Font and text colour are selected once for all labels rather than per
						// highlight.
						gdi.SelectObject(gdi_label_font);
						gdi.SetTextColor (c.BackColor);
					}
					for (int ind = 0; ind<Highlights.Count; ind++)
					{
						AxisHighlight ah = Highlights[ind];
						if (ah.Enabled && ah.IsValid)
						{
							if (fast)
							{
								// Two highlights of the same colour give the same ARGB key, so the
								// second reuses the brush created for the first.
								int brush_hash_id = ah.Brush.Color.ToArgb();
								object res = brush_hash[brush_hash_id];
								if (res==null)
								{
									brush = GdiGraphics.CreateSolidBrush(ah.Brush.Color);
									brush_hash[brush_hash_id] = brush;
								}
								else
									brush = (GdiHandle)res;
							}

							double val = ah.Value;

							int coord_y = (int)c.GetY(val);

							string label = (ah.Text!=null) ? ah.Text : HighlightFormatter.ValueToString(ah.Value);

							// Bands whose centre lies outside the component's height, such as y =
							// -5 or y = Height, are skipped.
							if (coord_y>=0 && coord_y<ComponentRectangle.Height)
							{
								if (fast)
								{
									Size size = gdi.MeasureString(label);
									// This GDI call takes the band's corners. A 14-pixel-high
									// label at y = 100 fills rows 93 to 107, from Left+2 to the
									// right edge.
									gdi.FillRectangle(ComponentRectangle.Left+2, coord_y - size.Height/2, ComponentRectangle.Right, coord_y + size.Height/2, brush);
									gdi.DrawString(label, ComponentRectangle.Left+TickSize+TickToLabelSpace, (int)(c.GetY(val) - size.Height/2) );
								}
								else
								{
									SizeF size = graphics.MeasureString(label, LabelFont);
									// System.Drawing takes a width and height instead. The same
									// label's band starts at row 92 with height 15, ending at 107,
									// and spans from Left+2 to the right edge.
									graphics.FillRectangle((Brush)ah.Brush, ComponentRectangle.Left+2, coord_y - size.Height/2 - 1, ComponentRectangle.Width - 2, size.Height + 1);
									graphics.DrawString(label, LabelFont, label_brush, ComponentRectangle.Left+TickSize+TickToLabelSpace - 2, (int)(c.GetY(val) - size.Height/2) );
								}
							}
						}
					}
				}
				finally
				{
					// The wrapper is created only in Fast mode, so it is disposed only then.
					if (fast)
						gdi.Dispose();
				}
			}
		}

		public StyledLinearRightAxisWithHighlightedValues (Serializer serializer) : base(serializer) {}
		public override void Serialize(Serializer serializer)
		{
			// The base axis's state is written nested inside an element named for this class.
			serializer.StartElement("StyledLinearRightAxisWithHighlightedValues");
			base.Serialize(serializer);
			serializer.EndElement();
		}

		public override Font LabelFont {
			get { return base.LabelFont; }
			set
			{
				base.LabelFont = value;
				// A new font makes the cached GDI font stale, so the next Draw rebuilds every
				// cached object.
				_recache_gdi_objects = true;
			}
		}
		public override bool Fast {
			get { return base.Fast; }
			set
			{
				base.Fast = value;
				// The mode decides whether a GDI font is created at all, so switching it forces a
				// rebuild on the next Draw.
				_recache_gdi_objects = true;
			}
		}
	}
}
