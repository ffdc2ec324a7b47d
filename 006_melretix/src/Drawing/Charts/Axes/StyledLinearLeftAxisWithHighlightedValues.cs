/*
 * Extends the styled left axis with highlighted values. After the base axis is drawn, each enabled
 * and valid highlight becomes a band filled with its brush color at the value's y, with its own
 * text or the formatted value drawn on top in the chart's background color. In fast mode, a native
 * solid brush is cached for each distinct ARGB color in brush_hash, along with a label font
 * handle. It keeps a separate dirty flag, raised by its LabelFont and Fast overrides, which
 * rebuilds these objects on the next Draw.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

using melretix.Drawing.Charts.Components;
using melretix.Serialization;

namespace melretix.Drawing.Charts.Axes
{
	[CustomSerializable("{E099165E-C1CC-44fa-A0A2-EED968C3D647}")]
	public class StyledLinearLeftAxisWithHighlightedValues : StyledLinearLeftAxis, ICustomSerializable
	{
		public Collections.AxisHighlightCollection Highlights;

		/// <summary>
		/// Formats the value when a highlight carries no text of its own.
		/// </summary>
		public AxisLabelFormatter HighlightFormatter = new SimpleAxisLabelFormatter("0.####");

		/// <summary>
		/// Kept separate from the base class's flag, which is private there.
		/// </summary>
		private bool _recache_gdi_objects = true;

		/// <summary>
		/// Maps an ARGB int to its native brush handle. Entries live until the next rebuild or
		/// finalization, so each new color adds a handle until then.
		/// </summary>
		Hashtable brush_hash = new Hashtable();

		#region constructors
		public StyledLinearLeftAxisWithHighlightedValues() : base() { }
		public StyledLinearLeftAxisWithHighlightedValues(GraphComponent aggComponent) : base(aggComponent) { }
		#endregion
		#region Destructor
		~StyledLinearLeftAxisWithHighlightedValues()
		{
			delete_gdi_objects();
		}
		#endregion

		#region flush-related - gdi-objects recreation
		private void cache_gdi_objects(GdiGraphics gdi)
		{
			// Label text is painted in the chart's background color so that it stands out on the
			// colored band.
			label_brush = new SolidBrush(this.ComponentContext.BackColor);
			if (gdi != null)
			{
				gdi_label_font = GdiGraphics.CreateFont(LabelFont);
			}
		}

		private void delete_gdi_objects()
		{
			if (label_brush != null)
			{
				label_brush.Dispose();
				label_brush = null;
			}
			foreach (GdiHandle h in brush_hash.Values)
			{
				h.Dispose();
			}
			brush_hash.Clear();
			if (gdi_label_font != null)
			{
				gdi_label_font.Dispose();
				gdi_label_font = null;
			}
		}

		#endregion

		private GdiHandle gdi_label_font;
		private Brush label_brush;
		#region drawing routine
		/// <summary>
		/// Рисования устуктуры графа
		/// </summary>
		public override void Draw(Graphics g)
		{
			// The base call draws the axis, ticks and labels and clears its label list before the
			// highlights are painted over them.
			base.Draw(g);

			if (Highlights != null)
			{
				GraphComponentContext c = ComponentContext;
				bool fast = Fast;
				GdiGraphics gdi = null;
				try
				{
					if (fast)
					{
						gdi = new GdiGraphics(g);
					}

					if (_recache_gdi_objects)
					{
						delete_gdi_objects();
						cache_gdi_objects(gdi);
						_recache_gdi_objects = false;
					}

					GdiHandle hand = null;

					if (fast)
					{
						gdi.SelectObject(gdi_label_font);
						gdi.SetTextColor(c.BackColor);
					}


					AxisHighlight h;
					double value;
					Size sz;
					int y;
					Rectangle rect = ComponentRectangle;
					string str;
					SizeF labelSize;
					Font labelFont = LabelFont;
					for (int i = 0; i < Highlights.Count; i++)
					{
						h = Highlights[i];
						if (h.Enabled && h.IsValid)
						{
							if (fast)
							{
								// создаем новживленькие гди-объекты или используем существующие
								int argb = h.Brush.Color.ToArgb();
								object o = brush_hash[argb];
								if (o == null)
								{
									hand = GdiGraphics.CreateSolidBrush(h.Brush.Color);
									brush_hash[argb] = hand;
								}
								else
									hand = (GdiHandle)o;
							}
							value = h.Value;
							y = (int)c.GetY(value);
							str = (h.Text != null) ? (h.Text) : HighlightFormatter.ValueToString(h.Value);
							// The highlight is drawn only when y falls between 0 and the
							// rectangle's height.
							if ((y >= 0) && (y < rect.Height))
							{
								if (fast)
								{
									sz = gdi.MeasureString(str);
									gdi.FillRectangle(rect.Left, y - sz.Height / 2, rect.Right - 2, y + sz.Height / 2, hand);
									gdi.DrawString(str, rect.Left + TickSize + TickToLabelSpace, (int)(c.GetY(value) - sz.Height / 2));

								}
								else
								{
									labelSize = g.MeasureString(str, labelFont);
									g.FillRectangle(h.Brush, rect.Left, y - labelSize.Height / 2 - 1, rect.Width - 2, labelSize.Height + 1);
									// The text starts after the tick and the gap; the GDI+ path
									// shifts it 2 px further left than the fast path.
									g.DrawString(str, labelFont, label_brush, rect.Left + TickSize + TickToLabelSpace - 2, (int)(c.GetY(value) - labelSize.Height / 2));
								}
							}
						}
					}
				}
				finally
				{
					if (fast)
						gdi.Dispose();
				}
			}
		}
		#endregion

		#region serialization

		public StyledLinearLeftAxisWithHighlightedValues(Serializer serializer) : base(serializer) { }


		public override void Serialize(Serializer serializer)
		{
			// Wraps the base element inside this class's own element; the highlights themselves
			// are not written.
			serializer.StartElement("StyledLinearLeftAxisWithHighlightedValues");
			base.Serialize(serializer);
			serializer.EndElement();
		}

		#endregion
		#region properties

		/// <summary>
		/// A font change must also rebuild this class's own font handle, not just the base class's
		/// objects.
		/// </summary>
		public override Font LabelFont
		{
			get { return base.LabelFont; }
			set { base.LabelFont = value; _recache_gdi_objects = true; }
		}

		public override bool Fast
		{
			get
			{
				return base.Fast;
			}
			set
			{
				base.Fast = value;
				_recache_gdi_objects = true;
			}
		}
		#endregion

	}
}
