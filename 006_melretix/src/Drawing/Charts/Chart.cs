/*
 * Draws a collection of graph components in two phases. BeforeDraw lays the components out,
 * computes their X ranges and scales and then their Y ranges and scales, and lets each enabled
 * component prepare. PerformDraw clears the background and draws enabled components in two passes.
 * Transparent ones are rendered offscreen and blended in, and selection grips go on top. Hit
 * testing reruns the layout and redraws each selectable component into a scratch bitmap to find
 * non-background pixels near the point. The public drawing methods hold a lock on the chart.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using melretix.Drawing.Charts.Components;
using melretix.Drawing.Charts.Components.Collections;
using melretix;
using melretix.Serialization;

namespace melretix.Drawing.Charts
{
	/// <summary>
	/// Сhart contains <see cref="GraphComponent">GraphComponent</see>s
	/// and serves for drawing complex graphs.
	/// </summary>
	/// <remarks>
	/// To work correctly Chart must contain only object derived from <see cref="GraphComponent">GraphComponent</see>.
	/// </remarks>
	public class Chart : GraphComponentCollection
	{
		#region ---------------=== EVENTS ===-------------------

		/// <summary>
		/// Returning true excludes the component from hit testing in GetComponentFromPoint.
		/// </summary>
		public delegate bool SkipGraphComponent (GraphComponent graphComponent);

		#endregion
		
		public 	Chart ()
		{
			this.BackColor = Color.White;
		}
		
		public 	void Clear (Graphics g, Rectangle chartRect)
		{
			using (GdiGraphics gdi = new GdiGraphics(g))
			{
				// The GDI call takes right and bottom coordinates, not a width and height.
				gdi.FillRectangle (chartRect.X, chartRect.Y, chartRect.X + chartRect.Width,
				                   chartRect.Y + chartRect.Height, back_color_brush);
			}
		}
		

		/// <summary>
		/// The steps run in a fixed order: Fast is propagated, the layout is computed, ranges are
		/// initialised, updated and adjusted with the Graphics, X scales are calculated before Y
		/// ranges, and before_draw then clears each rebuild flag.
		/// </summary>
		public void BeforeDraw (Graphics g, Rectangle chartRect)
		{
			lock (this)
			{
				for (int i = 0; i < Count; i++)
				{
					// Fast is pushed to disabled components too, and only when it differs, because
					// a setter such as DockedLine's marks its GDI objects for rebuilding on every
					// assignment.
					if (this[i].Fast != Fast)
					{
						this[i].Fast = Fast;
					}
				}
				
				calc_layout (chartRect);
	
				InitRanges ();
				
				UpdateXRanges ();
				
				adjust_x_ranges (g);
	
				calculate_x_scales ();
				
				UpdateYRanges ();
				
				adjust_y_ranges (g);
				update_scales ();
				
				calculate_y_scales ();
				
				before_draw (g);
			}
		}


		public void PerformDraw (Graphics g, Rectangle chartRect)
		{
			lock (this)
			{
				Clear (g, chartRect);

				// Pass 1 draws components whose DrawInSecondPass is false and pass 2 draws the
				// rest, so second-pass components such as DockedLine land on top.
				for (int draw_stage = 1; draw_stage <= 2; draw_stage++)
				{
					for (int i = 0; i < Count; i++)
					{
						melretix.Drawing.Charts.Components.GraphComponent grc = this[i];
		
						if (grc.DrawInSecondPass && draw_stage == 1 || !grc.DrawInSecondPass && draw_stage == 2)
						{
							continue;
						}
		
						if (!grc.Enabled)
						{
							continue;
						}
		
						grc.BackColor = this.BackColor;
						
						if (grc.NeedToEraseBackground)
						{
							grc.EraseBackground (g);
						}
		
						// The container keeps each component's smoothing, pixel offset and text
						// settings from leaking into the next component.
						GraphicsContainer container = g.BeginContainer ();
						
						// The component is drawn into a bitmap the size of the visible clip, then
						// composited with alpha scaled by 1 - Transparency. For example, a
						// Transparency of 0.25 draws at 75% opacity.
						if (grc.IsTransparent && !IgnoreTransparency && !Fast)
						{
							Bitmap     bitmap = null;
							Graphics   g_alpha = null;
	
							try
							{
								bitmap = new Bitmap ((int) g.VisibleClipBounds.Width, (int) g.VisibleClipBounds.Height, g);
								g_alpha = Graphics.FromImage (bitmap);
								 
								if (!_ignore_antialiasing)
								{
									g_alpha.SmoothingMode = grc.SmoothingMode;
								}
								else
								{
									g_alpha.SmoothingMode = SmoothingMode.HighSpeed;
								}
								
								g_alpha.PixelOffsetMode = grc.PixelOffsetMode;
			
								g_alpha.TextRenderingHint = grc.TextRenderingHint;
			
								ColorMatrix      matrix = new ColorMatrix();
								matrix.Matrix00  = 1F;
								matrix.Matrix11  = 1F;
								matrix.Matrix22  = 1F;
								matrix.Matrix22  = 1F;
								 
								matrix.Matrix33 = 1 - grc.Transparency;
								matrix.Matrix44 = 1F;
								ImageAttributes attributes = new ImageAttributes();
								attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
		
								// An exception from Draw is dropped; the bitmap is still
								// composited and the remaining components still draw.
								try
								{
									grc.Draw (g_alpha);
								}
								catch
								{
								}

								g.DrawImage (bitmap, new Rectangle (0, 0, bitmap.Size.Width, bitmap.Size.Height),
								             0, 0, bitmap.Size.Width, bitmap.Size.Height,
								             GraphicsUnit.Pixel, attributes);
							}
							finally
							{
								if (g_alpha != null)
								{
									g_alpha.Dispose();
									g_alpha = null;
								}
		
								if (bitmap != null)
								{
									bitmap.Dispose();
									bitmap = null;
								}
							}
						}
						else
						{
							// Fast mode overrides the component's quality settings with the
							// high-speed modes.
							if (!_ignore_antialiasing && !Fast)
							{
								g.SmoothingMode = grc.SmoothingMode;
							}
							else
							{
								g.SmoothingMode = SmoothingMode.HighSpeed;
							}
							
							if (!Fast)
							{
								g.PixelOffsetMode  = grc.PixelOffsetMode;
								g.TextRenderingHint = grc.TextRenderingHint;
							}
							else
							{
								g.PixelOffsetMode = PixelOffsetMode.HighSpeed;
								g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
								g.CompositingQuality = CompositingQuality.HighSpeed;
								g.InterpolationMode = InterpolationMode.Low;
							}
								
							try
							{
								grc.Draw (g);
							}
							catch
							{
							}
						}
		
						g.EndContainer (container);
					}
				}
				
				// Grips are drawn after both passes so they appear above every component.
				for (int i = 0; i < Count; i++)
				{
					melretix.Drawing.Charts.Components.GraphComponent grc = this[i];
					
					if (!grc.Enabled)
					{
						continue;
					}
		
					ISelectable selectedGraphComponent = grc as ISelectable;
					if (selectedGraphComponent != null && selectedGraphComponent.IsSelected)
					{
						GraphicsContainer container = g.BeginContainer ();
						
						selectedGraphComponent.DrawSelectionGrips (g);

						g.EndContainer (container);
					}
				}
			}
		}

		public void Draw (Graphics g, Rectangle chartRect)
		{
			// Monitor locks are re-entrant, so the nested locks in BeforeDraw and PerformDraw do
			// not block.
			lock (this)
			{
				this.BeforeDraw(g, chartRect);
				this.PerformDraw(g, chartRect);
			}
		}
		
		public GraphComponent GetComponentFromPoint (Point pt, Graphics g, Rectangle chartRect)
		{
			return GetComponentFromPoint (pt, g, chartRect, null);
		}
		

		public GraphComponent GetComponentFromPoint (Point pt, Graphics g, Rectangle chartRect, SkipGraphComponent skipGraphComponent)
		{
			// Returns null before a zero-sized Bitmap would be constructed.
			if ((int)g.VisibleClipBounds.Width == 0 || (int)g.VisibleClipBounds.Height == 0)
			{
				return null;
			}
	
			GraphComponent graphComponent = null;
			
			lock (this)
			{
				BeforeDraw (g, chartRect);
				
				int MinDistance = 3;
				
				Bitmap bitmap = new Bitmap ((int)g.VisibleClipBounds.Width, (int)g.VisibleClipBounds.Height);
				
				int index;
	
				// Components are tested from last to first. A hit replaces the current choice only
				// when it is strictly closer, so ties keep the higher index. For example, distance
				// 1 at index 5 beats distance 1 at index 2, but distance 0 at index 2 wins.
				for (index = Count - 1; index >= 0; index--)
				{
					melretix.Drawing.Charts.Components.GraphComponent grc = this[index];
					
					if (!grc.CanBeSelected || !grc.Enabled)
					{
						continue;
					}
					
					if (skipGraphComponent != null && skipGraphComponent (grc))
					{
						continue;
					}
					
					// Only the 5x5 block around the point is reset to the background colour;
					// pixels elsewhere left by earlier components are never read.
					for (int i = -2; i <= 2; i++)
					{
						for (int j = -2; j <= 2; j++)
						{
							if (pt.X + i >= chartRect.Left && pt.X + i < chartRect.Right && 
								pt.Y + j >= chartRect.Top  && pt.Y + j < chartRect.Bottom)
							{
								bitmap.SetPixel (pt.X + i, pt.Y + j, this.BackColor);
							}			
						}
					}
	
					Graphics gr        = null;

					try
					{
						// SelectionTest is set only for this scratch draw and is cleared in
						// finally, even if drawing throws.
						grc.SelectionTest = true;
						gr = Graphics.FromImage (bitmap);
						grc.BeforeDraw (gr);
						grc.Draw (gr);
						
						ISelectable selectedGraphComponent = grc as ISelectable;
						if (selectedGraphComponent != null && selectedGraphComponent.IsSelected)
						{
							selectedGraphComponent.DrawSelectionGrips (gr);
						}
					}
					catch
					{
					}
					finally
					{
						if (gr != null)
						{
							gr.Dispose();
							gr = null;
						}
						grc.SelectionTest = false;
					}
	
					for (int i = -2; i <= 2; i++)
					{
						for (int j = -2; j <= 2; j++)
						{
							if (pt.X + i >= chartRect.Left && pt.X + i < chartRect.Right && 
								pt.Y + j >= chartRect.Top  && pt.Y + j < chartRect.Bottom)
							{
								// The distance is Chebyshev, from 0 to 2, and MinDistance starts
								// at 3 so that any hit in the block qualifies.
								int dist = Math.Max (Math.Abs(i), Math.Abs(j));
									
								if (dist < MinDistance && bitmap.GetPixel (pt.X + i, pt.Y + j) != this.BackColor)
								{
									graphComponent = grc;
									MinDistance = dist;
								}
							}							
						}
					}
				}
				
				
				// When no pixel is hit and the point lies outside the plot area left after layout,
				// the last component whose rectangle contains the point is chosen.
				if (graphComponent == null && !draw_rectangle.Contains (pt))
				{
					for (int i = Count - 1; i >= 0; i--)
					{
						if (this[i].ComponentRectangle.Contains (pt)) 
						{
							graphComponent = this[i];
							break;
						}
					}
				}
			}
			
			return graphComponent;
		}


		/// <summary>
		/// Holds the rectangle left after every component's AdjustLayout; it is set by calc_layout.
		/// </summary>
		protected Rectangle  draw_rectangle = Rectangle.Empty;

		private GraphComponent  _selected_graph_component;

		public GraphComponent SelectedGraphComponent
		{
			get { return _selected_graph_component; }
		}
		
		/// <summary>
		/// Deselects every other component and selects the given one; null leaves nothing selected.
		/// </summary>
		public void             SelectGraphComponent (GraphComponent graphComponent)
		{
			for (int i = 0; i < Count; i++)
			{
				if (this[i] != graphComponent)
				{
					this[i].Deselect();
				}
			}
			
			if (graphComponent != null)
			{
				graphComponent.Select ();
			}

			_selected_graph_component = graphComponent;	
		}

		//
		//  Draw parameters
		//
		
		public  bool ResetYRanges = true;

		/// <summary>
		/// A cached GDI brush for Clear, recreated only when the ARGB value changes. The
		/// constructor's White differs from the initial 0, so the brush exists from construction.
		/// </summary>
		private GdiHandle back_color_brush;

		private int _back_color;

		public Color BackColor
		{
			get { return Color.FromArgb (this._back_color); }
			set
			{
				int   oldColor = this._back_color;
				_back_color = value.ToArgb();
				if (_back_color != oldColor)
				{
					if (back_color_brush != null)
					{
						back_color_brush.Dispose();
					}
					back_color_brush = GdiGraphics.CreateSolidBrush (value);
				}
			}
		}
		
		private bool _ignore_antialiasing;

		public bool IgnoreAntialiasing
		{
			get { return _ignore_antialiasing; }
			set	{ _ignore_antialiasing = value; }
		}
		
		private bool _ignore_transparency;

		public bool IgnoreTransparency
		{
			get { return _ignore_transparency; }
			set { _ignore_transparency = value;	}
		}

		private bool _fast;

		public bool Fast
		{
			get { return _fast; }
			set { _fast = value; }
		}
		
		/// <summary>
		/// Initializes all valid ranges with default (zero) values
		/// </summary>
		private void InitRanges ()
		{
			for (int i = Count - 1; i >= 0; i--)
			{
				if (this[i].Enabled)
				{
					this[i].InitRanges (ResetYRanges);
				}
			}
		}

		/// <summary>
		/// Calculates X ranges
		/// </summary>
		private void UpdateXRanges ()
		{
			for (int i = Count - 1; i >= 0; i--)
			{
				if (this[i].Enabled)
				{
					this[i].UpdateRangeX ();
				}	
			}
		}

		/// <summary>
		/// Calculates Y ranges
		/// </summary>
		private void UpdateYRanges ()
		{
			// The degenerate-range widening also applies to disabled components. For example, MinY
			// = MaxY = 5 becomes 4..6.
			for (int i = 0; i < Count; i++)
			{
				if (this[i].Enabled)
				{
					this[i].UpdateRangeY ();
				}	
			
				if (this[i].ComponentContext.MaxY == this[i].ComponentContext.MinY && this[i].NeedToAdjustYScaleToBeNonZero)
				{
					this[i].ComponentContext.MaxY += 1;
					this[i].ComponentContext.MinY -= 1;
				}
			}
		}

		/// <summary>
		/// Calculates docking layout of drawing components
		/// </summary>
		private void calc_layout (Rectangle chartRect)
		{
			// Each component receives the rectangle by ref and may change it for the components
			// after it, so collection order decides docking. All components then finalise against
			// the remainder.
			for (int i = 0; i < Count; i++)
			{
				this[i].AdjustLayout(ref chartRect);
			}

			for (int i = 0; i < Count; i++)
			{
				this[i].FinalizeLayout(chartRect);
			}

			draw_rectangle = chartRect;
		}

		/// <summary>
		/// Adjust X ranges to integral values 
		/// </summary>
		private void adjust_x_ranges (Graphics g)
		{
			// Unlike the other passes, this one includes disabled components.
			for (int i = Count - 1; i >= 0; i--)
			{
				this[i].AdjustXRanges (g);
			}
		}

		/// <summary>
		/// Adjust Y ranges to integral values
		/// </summary>
		private void adjust_y_ranges (Graphics g)
		{
			for (int i = Count - 1; i >= 0; i--)
			{
				if (this[i].Enabled)
				{
					this[i].AdjustYRanges (g);
				}
			}
		}

		public void calculate_x_scales ()
		{
			for(int i = 0;i < Count;i++)
			{
				if(this[i].Enabled)
				{
					this[i].ComponentContext.CalculateXScale ();
				}
			}
		}

		public void calculate_y_scales ()
		{
			for(int i = 0;i < Count;i++)
			{
				if(this[i].Enabled)
				{
					this[i].ComponentContext.CalculateYScale ();
				}
			}
		}

		public void update_scales ()
		{
			for(int i = 0;i < Count;i++)
			{
				if(this[i].Enabled)
				{
					this[i].ComponentContext.UpdateScaleMode ();
				}
			}
		}

		/// <summary>
		/// Returns true if any enabled component has set its flag; before_draw clears these flags
		/// during BeforeDraw.
		/// </summary>
		public bool NeedToRebuildChart()
		{
			for(int i = 0;i < Count;i++)
			{
				if(this[i].Enabled)
				{
					if (this[i].NeedToRebuildChart)
					{
						return true;
					}
				}
			}

			return false;
		}

	  /// <summary>
	  /// Lets graph components to execute final computations before drawing
	  /// </summary>
		public void before_draw (Graphics g)
		{
			for (int i = 0; i < Count; i++)
			{
				if (this[i].Enabled)
				{
					this[i].NeedToRebuildChart = false;
					this[i].BeforeDraw(g);
				}
			}
		}
		
		/// <summary>
		/// Runs a full layout, then outlines each enabled component's rectangle in black.
		/// </summary>
		public void DrawComponentRectangles (Graphics g, Rectangle chartRect)
		{
			lock (this)
			{
				BeforeDraw (g, chartRect);
				
				for (int i = 0; i < Count; i++)
				{
					melretix.Drawing.Charts.Components.GraphComponent grc = this[i];
					
					if (!grc.Enabled)
					{
						continue;
					}
					
					g.DrawRectangle (new Pen (Color.Black), grc.ComponentRectangle);
				}			
			}
		}
		
		/// <summary>
		/// Hatches only the first component's DrawRectangle(), and draws nothing if that component
		/// is disabled.
		/// </summary>
		public void DrawDrawRectangle (Graphics g, Rectangle chartRect)
		{
			lock (this)
			{
				BeforeDraw (g, chartRect);

				if (Count > 0)
				{
					melretix.Drawing.Charts.Components.GraphComponent grc = this[0];
					
					if (!grc.Enabled)
					{
						return;
					}
					
					g.FillRectangle (new HatchBrush (HatchStyle.Cross, Color.Gray, Color.Transparent), grc.DrawRectangle() );
				}			
			}
		}
		
		public Rectangle DrawRectangle
		{
			get {return draw_rectangle; }
		}
	}
}
