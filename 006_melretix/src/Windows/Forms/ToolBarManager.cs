/*
 * Hosts user command toolbars as bands of a rebar control and keeps their layout in the "tool
 * bars.xml" file of the application's base directory. The constructor loads that file into an
 * XPath navigator and wires the toolbar collection's Inserted, Removed and Cleared events to
 * handlers that add, destroy or clear rebar bands, so callers change toolbars through the ToolBars
 * collection. The rebar's first invalidation applies the saved layout. Later layout changes write
 * band size, order, position and row breaks back to the file and reload the navigator. The
 * _initialized flag and temporary unsubscription from LayoutChanged keep loading and band
 * insertion from triggering saves.
 */
using System;
using melretix.Collections;
using System.ComponentModel;
using melretix.Windows.Forms;
using melretix.Windows.Forms.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using melretix.Application;
using Rebar;
using WindowsUtilities;

namespace melretix.Windows.Forms
{
	/// <summary>
	/// Manager for user command toolbars, tool bar buttons, controls are hosted in tool bar buttons
	/// </summary>
	public class ToolBarManager:IDisposable
	{
		/// <summary>
		/// Created in the constructor and never replaced, so ToolBars is non-null once construction
		/// finishes.
		/// </summary>
		private UserCommandToolBarCollection _toolbars=null;
		/// <summary>
		/// Read-only snapshot of the settings file; save_toolbar_settings rebuilds it after writing
		/// so later loads see the saved values.
		/// </summary>
		protected  XPathNavigator ToolBarsXPathNavigator;
		/// <summary>
		/// False while settings are being applied so saves triggered by LayoutChanged are skipped;
		/// set true once the first load has run.
		/// </summary>
		private bool _initialized=false;
		/// <summary>
		/// Gets ToolBars collection
		/// </summary>
		public UserCommandToolBarCollection ToolBars
		{
			get { return _toolbars; }
		}

		private  RebarWrapper Rebar= new RebarWrapper();
		/// <summary>
		/// Invariant culture makes numbers and points written to the file parse back the same
		/// regardless of regional settings.
		/// </summary>
		protected CultureInfo Culture=CultureInfo.InvariantCulture;



		/// <summary>
		/// Constructor 
		/// </summary>
		public ToolBarManager()
		{
			// The path is built by plain concatenation, so CurrentVersionBaseDirectory must end
			// with a directory separator.
			if (!File.Exists(ApplicationConfiguration.CurrentVersionBaseDirectory+"tool bars.xml"))
			{
				MessageBox.Show("File \"tool bars.xml\" doesn't exist. Please, reinstall application.", "Critical Error");
				// Aborting the calling thread stops construction before the XPathDocument load
				// below, which would otherwise fail on the missing file.
				Thread.CurrentThread.Abort();
			}
			ToolBarsXPathNavigator=new XPathDocument(ApplicationConfiguration.CurrentVersionBaseDirectory+"tool bars.xml").CreateNavigator();

			Rebar.Dock=System.Windows.Forms.DockStyle.Top;
			Rebar.ForeColor = System.Drawing.SystemColors.ControlText;
			Rebar.BackColor = System.Drawing.SystemColors.Control;

			/// create toolbar collection
			_toolbars=new UserCommandToolBarCollection();

			// These handlers mirror ToolBars changes into Rebar.Bands, keeping both lists in step
			// by index.
			ToolBars.Cleared+=new melretix.Collections.CollectionClearEventHandler(ToolBars_Cleared);
			ToolBars.Inserted+=new melretix.Collections.CollectionModidicationEventHandler(ToolBars_Inserted);
			ToolBars.Removed+=new melretix.Collections.CollectionModidicationEventHandler(ToolBars_Removed);

			// Invalidated triggers the one-time load of the saved layout; LayoutChanged drives
			// saving.
			Rebar.Invalidated+=new InvalidateEventHandler(Rebar_Invalidated);
			Rebar.LayoutChanged+=new System.EventHandler(Rebar_LayoutChanged);
		}


		#region IDisposable Members

		/// <summary>
		///Dispose allocated  resources 
		/// </summary>
		public void Dispose()
		{
			Rebar.Dispose();
		}

		#endregion

		/// <summary>
		/// is used to implement message filtering functionality.
		/// </summary>
		/// <param name="msg"></param>
		/// <returns></returns>
		public bool PreProcessMessage(ref Message msg)
		{
			// Forwards the message to the rebar and returns its answer on whether the message was
			// handled.
			return Rebar.PreProcessMessage(ref msg);
		}

		/// <summary>
		/// Moves Rebar band 
		/// </summary>
		/// <param name="curentLocation">band current location </param>
		/// <param name="newLocation">band new location</param>
		protected void Rearrange(Point curentLocation, Point newLocation)
		{
			// Equal points would be a zero-length drag, so nothing is sent.
			if(newLocation!=curentLocation)
			{
				// The three calls must run in this order so the rebar sees a complete drag from
				// the current to the new location.
				BeginDrag(curentLocation);
				DragMove(newLocation);
				EndDrag(newLocation);
			}
		}
	
		/// <summary>
		/// Convert coordinates passed as a Point structure into an coordinates passed as an PARAM
		/// </summary>
		/// <param name="point">Point structure</param>
		/// <returns>coordinates passed as a PARAMeter</returns>
		private uint MakeLParam(Point point)
		{
			// X goes in the low 16 bits and Y in the high 16 bits; for example Point(10, 20) gives
			// 10 | (20 << 16) = 1310730.
			return (uint) ((point.X) | (point.Y << 16));
		}

		/// <summary>
		/// Suspend redrawing for Rebar
		/// </summary>
		public void BeginUpdate()
		{
			// Each BeginUpdate should be paired with EndUpdate, since the rebar stays unpainted
			// until redraw is switched back on.
			User32Dll.SendMessage(Rebar.RebarHwnd, (int)WindowsMessages.WM_SETREDRAW, 0, 0);
		}

		/// <summary>
		/// Resume redrawing for Rebar
		/// </summary>
		public void EndUpdate()
		{
			User32Dll.SendMessage(Rebar.RebarHwnd, (int)WindowsMessages.WM_SETREDRAW,(uint)1, 0);
		}

		/// <summary>
		/// Start band moving 
		/// </summary>
		/// <param name="from">band  location</param>
		private void BeginDrag(Point from)
		{
			User32Dll.SendMessage(Rebar.RebarHwnd, (int) 0x201, (uint) 1, MakeLParam(from));
		}

		/// <summary>
		///End band moving
		/// </summary>
		/// <param name="to">band dragging terminating location </param>
		private void EndDrag(Point to )
		{
			User32Dll.SendMessage(Rebar.RebarHwnd, (int) 0x202, (uint) 1, MakeLParam(to));
		}

		/// <summary>
		/// Move band 
		/// </summary>
		/// <param name="to"> band new location</param>
		private void DragMove(Point to)
		{
			User32Dll.SendMessage(Rebar.RebarHwnd, (int) 0x200, (uint) 1, MakeLParam(to));
		}


		/// <summary>
		/// Saves toolbar settings to "tool bars.xml"  
		/// </summary>
		private void save_toolbar_settings() 
		{
			XmlDocument doc=new XmlDocument();
			doc.Load(ApplicationConfiguration.CurrentVersionBaseDirectory+"tool bars.xml");
			XmlElement root=doc.DocumentElement;
			for (int i=0; i<Rebar.Bands.Count; i++)
			{
				BandWrapper band=Rebar.Bands[i];
				int position=band.Position;
				int sizex=band.Width;
				Point location=band.Location;

				/// Get current REBARBANDINFO 
				REBARBANDINFO info =  new REBARBANDINFO();
				// cbSize must hold the structure size and fMask selects only the style field to be
				// filled.
				info.cbSize = (uint) Marshal.SizeOf(info);
				info.fMask = (uint) RebarBandInfoConstants.RBBIM_STYLE;
				// A zero result means the band info could not be read, and the save is abandoned
				// with an exception before anything is written.
				if (User32Dll.SendMessage(Rebar.RebarHwnd, (int) 0x41D, band.Index, ref info) == 0)
				{
					throw new  Exception("Can't get Rebar info.");
				}

				// RBBS_BREAK set means the band starts a new row; load_toolbar_settings later
				// restores this as NewRow.
				bool newrow=(info.fStyle & (uint)RebarBandStyleConstants.RBBS_BREAK)==(uint)RebarBandStyleConstants.RBBS_BREAK;
				


				/// Get band descriptive node and modify or create it 
				XmlNode n=doc.SelectSingleNode(string.Format("Toolbars/Toolbar[@name ='{0}']", band.Caption));
				// The Toolbar element is matched by band caption; an existing one only has its
				// four layout attributes overwritten.
				if (n!=null)
				{
					n.Attributes["band_size_x"].Value		= (string)TypeDescriptor.GetConverter(typeof(int)).ConvertToString(null,Culture,sizex);
					n.Attributes["band_index"].Value		= position.ToString();
					n.Attributes["location"].Value			= (string)TypeDescriptor.GetConverter(typeof(Point)).ConvertToString(null,Culture,location);
					n.Attributes["new_row"].Value			= (string)TypeDescriptor.GetConverter(typeof(bool)).ConvertToString(null,Culture,newrow);
				}
				else
				{
					// A band with no saved element gets a new Toolbar element appended under the
					// document root.
					XmlNode r=doc.CreateElement("Toolbar");
					root.AppendChild(r);
					r.Attributes.Append(doc.CreateAttribute("name")).Value							= band.Caption;
					r.Attributes.Append(doc.CreateAttribute("band_size_x")).Value					=TypeDescriptor.GetConverter(typeof(Point)).ConvertToString(null,Culture,sizex);
					r.Attributes.Append(doc.CreateAttribute("band_index")).Value					=position.ToString();
					r.Attributes.Append(doc.CreateAttribute("location")).Value						=TypeDescriptor.GetConverter(typeof(Point)).ConvertToString(null,Culture,location);
					r.Attributes.Append(doc.CreateAttribute("new_row")).Value						=TypeDescriptor.GetConverter(typeof(bool)).ConvertToString(null,Culture,newrow);
				}
			}
			// The whole document is written back, then reopened so ToolBarsXPathNavigator reflects
			// the new file.
			doc.Save(ApplicationConfiguration.CurrentVersionBaseDirectory+"tool bars.xml");
			ToolBarsXPathNavigator=new XPathDocument(ApplicationConfiguration.CurrentVersionBaseDirectory+"tool bars.xml").CreateNavigator();
		}

		/// <summary>
		/// Loads toolbar settings from "tool bars.xml"
		/// </summary>
		private void load_toolbar_settings()
		{
			// locy holds the Y of the previously placed band, used to decide whether the next band
			// starts a new row.
			int locy=0;
			_initialized=false;
			for (int i=0;;i++)
			{
				// Saved bands are processed in band_index order 0, 1, 2, ...; the loop stops at
				// the first index with no element, so indices 0, 1 and 3 load only the first two.
				XPathNodeIterator iter=ToolBarsXPathNavigator.Select(string.Format("Toolbars/Toolbar[@band_index ='{0}']", i));
				if(iter.Count==0)
					break;

				while (iter.MoveNext())
				{
					XPathNodeIterator atr=iter.Current.Select("@name");
					if (atr.MoveNext())
					{
						string name=atr.Current.Value;
						int j=-1;
						// Linear search for the band with the saved name; if none matches, j ends
						// at Bands.Count and the next saved element is tried.
						for (j=0; j<Rebar.Bands.Count; j++)
						{
							if(Rebar.Bands[j].Caption==name)
								break;
						}
						if(j<Rebar.Bands.Count  && j> -1)
						{
							atr=iter.Current.Select("@location");
							// A missing location or new_row attribute ends processing of this
							// band_index without changing the band.
							if (!atr.MoveNext())
								break;
							Point location= (Point)TypeDescriptor.GetConverter(typeof(Point)).ConvertFromString(null,Culture, atr.Current.Value);
							
							atr=iter.Current.Select("@new_row");
							if (!atr.MoveNext())
								break;
							bool newrow= (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromString(null,Culture, atr.Current.Value);
							// The band at index 0 always stays on the first row and only records
							// its Y as the reference for the next one.
							if(i==0)
							{
								Rebar.Bands[j].NewRow=false;
								locy=location.Y;
								break;
							}

							// A saved Y greater than the previous band's means the band sat below
							// it, so a row break is set; otherwise it stays on the same row.
							if (location.Y>locy)
							{
								Rebar.Bands[j].NewRow=true;
							}
							else
							{
								Rebar.Bands[j].NewRow=false;
							}
							
							// diff is how far the band must shift horizontally to reach its saved
							// X; e.g. saved 300 and current 250 give 50.
							int diff=location.X - Rebar.Bands[j].Location.X;
							if(diff!=0)
							{
								int position=Rebar.Bands[j].Position;
								// The band is shifted by resizing the band one position before it.
								for(int k=0; k<Rebar.Bands.Count; k++)
								{
									int bp=Rebar.Bands[k].Position;
									if(bp==position-1)
									{
										// A band that starts a row leaves its predecessor's width
										// unchanged.
										if(Rebar.Bands[j].NewRow)
											break;
										// A band still at (0,0) has no usable X, so the
										// predecessor is sized to end at the saved X: width
										// becomes saved X minus its own X, e.g. 180 - 0 = 180,
										// unless the predecessor starts a row.
										if(Rebar.Bands[j].Location.X==0 && Rebar.Bands[j].Location.Y==0)
										{
											if(Rebar.Bands[k].NewRow)
												break;
											Rebar.Bands[k].Width= Rebar.Bands[k].Width  + location.X - (Rebar.Bands[k].Width + Rebar.Bands[k].Location.X);
											break;
										}
										
										// Otherwise the predecessor grows by diff, e.g. 50 wider
										// to move this band from 250 to 300.
										Rebar.Bands[k].Width= Rebar.Bands[k].Width + diff;
										break;
									}
								}
							}
							// Only the first element matching both this band_index and an existing
							// band is applied; the break moves on to the next index.
							locy=location.Y;
							break;
						}
					}
				}
			}
			_initialized=true;
		}

		private void Rebar_Invalidated(object sender, InvalidateEventArgs e)
		{
			// Unsubscribing here makes the saved layout load only on the first invalidation, not
			// on every repaint.
			Rebar.Invalidated-=new InvalidateEventHandler(Rebar_Invalidated);
			load_toolbar_settings();
			_initialized=true;
		}

		private void Rebar_LayoutChanged(object sender, System.EventArgs e)
		{
			if (_initialized)
			{
				// Each layout change while initialized rewrites the whole settings file.
				save_toolbar_settings();
			}
		}

		private void ToolBars_Cleared(object sender, melretix.Collections.CollectionClearEventArgs ea)
		{
			Rebar.Bands.Clear();
		}

		private void ToolBars_Inserted(object sender, melretix.Collections.CollectionModidicationEventArgs ea)
		{
			// Saving is suspended while the band is built and placed, so partial layouts are not
			// written.
			Rebar.LayoutChanged-=new System.EventHandler(Rebar_LayoutChanged);
			int index=-1;
			int width= -1;
			// The saved element is found by the control's Name, which also becomes the band
			// caption below, so that name links a toolbar to its saved layout.
			XPathNodeIterator iter=ToolBarsXPathNavigator.Select (string.Format("Toolbars/Toolbar[@name ='{0}']", ((Control)ea.Value).Name));
			if (iter.MoveNext())
			{
				XPathNodeIterator atr=iter.Current.Select("@band_index");
				if(atr.MoveNext())
				{
					index= (int)TypeDescriptor.GetConverter(typeof(int)).ConvertFromString(null, Culture, atr.Current.Value);
					atr=iter.Current.Select("@band_size_x");
					
					if(atr.MoveNext())
					{
						width=(int)TypeDescriptor.GetConverter(typeof(int)).ConvertFromString(null, Culture, atr.Current.Value);
						
						atr=iter.Current.Select("@new_row");
						if (atr.MoveNext())
						{
							bool newrow = (bool)TypeDescriptor.GetConverter(typeof(bool)).ConvertFromString(null, Culture, atr.Current.Value);
						}
					}
				}
			}
			BandWrapper wd;
			// Saved index and width are used only when both attributes were read; otherwise a
			// default band is created.
			if (_initialized && index !=-1 && width!=-1)
			{
				wd=new BandWrapper(index, width);
				wd.NewRow=false;
			}
			else if (index!=-1 && width!=-1)
			{
				int i=index;
				// Before the first load the saved index is clamped to the current band count, e.g.
				// saved 5 with 2 bands inserts at 2.
				if(i>Rebar.Bands.Count-1)
					i=Rebar.Bands.Count;
				wd=new BandWrapper(i, width);
				wd.NewRow=false;			
			}
			else
			{
				wd=new BandWrapper();
				wd.NewRow=false;
			}
			
			// The caption is set but not shown; it serves as the key for saving and loading.
			wd.GripSettings		=	GripperSettings.Always;
			wd.AllowVertical	=	true;
			wd.Child			=	(Control)ea.Value;
			wd.Header			=	-1;
			wd.Image			=	0;
			wd.Integral			=	1;
			wd.MaxHeight		=	0;
			wd.ShowIcon			=	false;
			wd.Caption			=	((Control)ea.Value).Name;
			wd.ShowCaption		=	false;


			Rebar.Bands.Add(wd);
			Rebar.Controls.Add((Control)ea.Value);
			if(_initialized)
			{
				load_toolbar_settings();
			}
			/// Set NewRow again 
			if(_initialized)
			{
				load_toolbar_settings();
			}
			// Re-subscribing last means the insertion itself never triggers a save.
			Rebar.LayoutChanged+=new System.EventHandler(Rebar_LayoutChanged);
		}

		private void ToolBars_Removed(object sender, melretix.Collections.CollectionModidicationEventArgs ea)
		{
			Rebar.LayoutChanged-=new System.EventHandler(Rebar_LayoutChanged);
			// ea.Index is used as the rebar band index, which relies on bands and ToolBars sharing
			// the same order.
			BandWrapper wp=Rebar.Bands[ea.Index];
			bool newrow= wp.NewRow;
			int position=wp.Position;
			// The native band is destroyed before the wrapper leaves the Bands list.
			wp.DestroyBand();
			Rebar.Bands.RemoveAt(ea.Index);
			Rebar.Controls.Remove((Control)ea.Value);
			
			if(newrow)
			{
				for (int i=0; i<Rebar.Bands.Count; i++)
				{
					if (Rebar.Bands[i].Position==position+1)
					{
						break;
					}
				}
			}
			// Saved settings are reapplied to the remaining bands while saving is still suspended.
			if(_initialized)
			{
				load_toolbar_settings();
			}
			if(_initialized)
			{
				load_toolbar_settings();
			}

			Rebar.LayoutChanged+=new System.EventHandler(Rebar_LayoutChanged);
		}

		/// <summary>
		/// Gets Rebar control
		/// </summary>
		public Control Control
		{
			// The host form adds this control to show the toolbars; Dispose releases it.
			get {return Rebar; }
		}
	}
}
