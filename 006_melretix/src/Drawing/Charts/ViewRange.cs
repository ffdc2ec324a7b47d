/*
 * Holds optional axis limits, a vertical pan and a vertical zoom, and pushes them into the
 * ComponentContext of each GraphComponent it is attached to. A null value means automatic, which
 * the Auto*, NoYPan and NoYZoom flags report. UpdateRangeX copies only the limits that are set.
 * AdjustYRanges runs the base adjustment, then shifts and narrows the Y range of each context.
 * PanY and ZoomY accumulate offsets and raise PanOrZoomChanged, and Serialize handles each value
 * either as its flag or as its number.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Security.Permissions;
using Microsoft.Win32;
using melretix.Serialization;

namespace melretix.Drawing.Charts
{
	/// <summary>
	/// GraphComponents doesn't designed for editors, therefore GraphComponents uses the ViewRange
	/// </summary>
	[CustomSerializable("{AC8F3310-A8A5-4f04-813D-54755B16995F}")]
	public class ViewRange : melretix.Drawing.Charts.Components.GraphComponent,
							 melretix.Serialization.ICustomSerializable
	{
		/// <summary>
		/// This is a public delegate field rather than an event. It is raised only by PanY and
		/// ZoomY, through OnPanOrZoomChanged.
		/// </summary>
		public EventHandler		PanOrZoomChanged;

		ArrayList			_contexts = new ArrayList();

		public double?	MinX = null;
		public double?	MaxX = null;
		public double?	MinY = null;
		public double?	MaxY = null;
		public double?	YPan = null;
		public double?	YZoom = null;

		public ViewRange()
		{
		}

		public ViewRange(melretix.Drawing.Charts.Components.GraphComponent aggComponent)
		{
			_contexts.Add(aggComponent);
		}

		public ViewRange(ArrayList aggComponents)
		{
			_contexts.Clear();
			foreach(melretix.Drawing.Charts.Components.GraphComponent component in aggComponents)
			{
				_contexts.Add(component);
			}
		}

		/// <summary>
		/// Copies all four limits, X and Y alike, and skips any component whose context is null.
		/// </summary>
		public override void UpdateRangeX()
		{
			foreach (melretix.Drawing.Charts.Components.GraphComponent component in _contexts)
			{
				if (component.ComponentContext != null)
				{
					if (MinX.HasValue)
					{
						component.ComponentContext.MinX = MinX.Value;
					}
					if (MaxX.HasValue)
					{
						component.ComponentContext.MaxX = MaxX.Value;
					}
					if (MinY.HasValue)
					{
						component.ComponentContext.MinY = MinY.Value;
					}
					if (MaxY.HasValue)
					{
						component.ComponentContext.MaxY = MaxY.Value;
					}
				}
			}
		}

		public override void AdjustYRanges(System.Drawing.Graphics g)
		{
			// The base adjustment runs first. Pan and zoom are then applied on top of whatever
			// range the contexts hold afterwards.
			base.AdjustYRanges(g);
			foreach (melretix.Drawing.Charts.Components.GraphComponent component in _contexts)
			{
				if (component.ComponentContext != null)
				{
					if (this.YPan.HasValue)
					{
						component.ComponentContext.MinY += this.YPan.Value;
						component.ComponentContext.MaxY += this.YPan.Value;
					}
					// Zoom narrows the range by YZoom at both ends: a 0..10 range with YZoom 2 and
					// no pan becomes 2..8. A negative YZoom widens it instead.
					if (YZoom.HasValue)
					{
						component.ComponentContext.MinY += this.YZoom.Value;
						component.ComponentContext.MaxY -= this.YZoom.Value;
					}
				}
			}
		}

		#region ICustomSerializable Members

		public ViewRange(Serializer serializer)
		{
			this.Serialize(serializer);
		}

		public void Serialize(Serializer serializer)
		{
			serializer.StartElement("ViewRange");
			// When the flag element comes back true, the value is cleared. Otherwise the number
			// element is handled, with 0 passed for an unset value, and the result is stored, so
			// the value is set afterwards.
			if (serializer.DataElement("AutoMinX", this.AutoMinX))
			{
				this.AutoMinX = true;
			}
			else
			{
				this.MinX = serializer.DataElement("MinX", this.MinX.HasValue?this.MinX.Value:0);
			}
			
			if (serializer.DataElement("AutoMaxX", this.AutoMaxX))
			{
				this.AutoMaxX = true;
			}
			else
			{
				this.MaxX = serializer.DataElement("MaxX", this.MaxX.HasValue?this.MaxX.Value:0);
			}
			
			if (serializer.DataElement("AutoMinY", this.AutoMinY))
			{
				this.AutoMinY = true;
			}
			else
			{
				this.MinY = serializer.DataElement("MinY", this.MinY.HasValue?this.MinY.Value:0);
			}
			
			if (serializer.DataElement("AutoMaxY", this.AutoMaxY))
			{
				this.AutoMaxY = true;
			}
			else
			{
				this.MaxY = serializer.DataElement("MaxY", this.MaxY.HasValue?this.MaxY.Value:0);
			}
			
			if (serializer.DataElement("NoYPan", this.NoYPan))
			{
				this.NoYPan = true;
			}
			else
			{
				this.YPan = serializer.DataElement("YPan", this.YPan.HasValue?this.YPan.Value:0);
			}
			
			if(serializer.DataElement("NoYZoom", this.NoYZoom))
			{
				this.NoYZoom = true;
			}
			else
			{
				this.YZoom = serializer.DataElement("YZoom", this.YZoom.HasValue?this.YZoom.Value:0);
			}
			serializer.EndElement();
		}

		#endregion

		/// <summary>
		/// Setting false leaves MinX unchanged; only true clears it. To turn automatic mode off,
		/// assign a number to MinX instead.
		/// </summary>
		public bool AutoMinX
		{
			get { return !MinX.HasValue; }
			set { if(value) MinX=null; }
		}

		public bool AutoMaxX
		{
			get { return !MaxX.HasValue; }
			set { if (value) MaxX=null; }
		}

		public bool AutoMinY
		{
			get { return !MinY.HasValue; }
			set { if (value) MinY=null; }
		}

		public bool AutoMaxY
		{
			get { return !MaxY.HasValue; }
			set { if (value) MaxY=null; }
		}

		public System.Collections.ArrayList Contexts
		{
			get { return _contexts; }
			set { _contexts = value; }
		}

		public bool NoYPan
		{
			get { return !YPan.HasValue; }
			set { if (value) YPan=null; }
		}

		public bool NoYZoom
		{
			get { return !YZoom.HasValue; }
			set { if (value) YZoom=null; }
		}

		public void PanY(double panY)
		{

			if (!YPan.HasValue)
			{
				YPan= 0;
			}
			// Pan accumulates: two PanY(1.5) calls starting from an unset pan give YPan 3, which
			// AdjustYRanges adds to both Y limits.
			YPan += panY;
			OnPanOrZoomChanged();
		}

		public void ZoomY(double zoomY)
		{
			if (!YZoom.HasValue)
			{
				YZoom= 0;
			}
			YZoom += zoomY;
			OnPanOrZoomChanged();
		}

		private void OnPanOrZoomChanged()
		{
			if (PanOrZoomChanged != null)
			{
				PanOrZoomChanged(this, new EventArgs());
			}
		}
	}
}
