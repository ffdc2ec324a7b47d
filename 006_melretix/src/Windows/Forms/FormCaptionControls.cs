/*
 * Keeps one borderless overlay form for each host form and places it over the host's caption bar,
 * to the left of the caption buttons, showing the controls put in its Items collection. A static
 * dictionary maps each host to its overlay. GetFormCaptionControls creates and registers the
 * overlay, and RemoveFormCaptionControls detaches its handlers and disposes it; disposing the host
 * also triggers removal. Size, visibility and move events of the host, and of its MDI client and
 * MDI parent when it is an MDI child, hide the overlay and restart a 200 ms timer. When the timer
 * fires, UpdateOverlayFormPosition works out which items fit, where they go, their heights and
 * colors, and the clipping region. Changing Items re-adds the controls, lays them out and
 * repositions the overlay at once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using melretix;
using melretix.Collections.Generic;

namespace melretix.Windows.Forms
{
	public class FormCaptionControls : System.Windows.Forms.Form
	{
		private bool WindowsVistaOrHigher;
		/// <summary>
		/// Maps each host form to its single overlay; entries are added only by
		/// GetFormCaptionControls and removed only by RemoveFormCaptionControls.
		/// </summary>
		private static Dictionary<Form, FormCaptionControls> forms_with_overlay = new Dictionary<Form,FormCaptionControls>();

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private Form parent;
		/// <summary>
		/// Set only when the host is an MDI child whose MdiClient already has a parent form;
		/// removal uses it to find the handlers it must detach.
		/// </summary>
		private MdiClient mdi_client;
		private GenericListCollectionBaseWithEvents<Control> items;

		/// <summary>
		/// Returns the registered overlay for form, creating it on the first call; Manual start
		/// position keeps WinForms from placing the window itself.
		/// </summary>
		public static FormCaptionControls GetFormCaptionControls(Form form)
		{
			if (!forms_with_overlay.ContainsKey(form))
			{
				FormCaptionControls ccb = new FormCaptionControls(form);
				forms_with_overlay.Add(form,ccb);
				ccb.StartPosition = FormStartPosition.Manual;
				ccb.UpdateOverlayFormPosition(false);
				// Owning the overlay makes WinForms keep it above the host and minimize it along
				// with the host.
				ccb.Owner = form;
			}

			return forms_with_overlay[form];
		}

		/// <summary>
		/// Undoes what the constructor attached; -= with new delegate instances works because
		/// delegates compare equal by target and method. Forms that were never registered are
		/// ignored.
		/// </summary>
		public static void RemoveFormCaptionControls(Form form)
		{
			FormCaptionControls ccb;
			if (forms_with_overlay.TryGetValue(form,out ccb))
			{
				ccb.Owner = null;
				ccb.Items.Clear();
				forms_with_overlay.Remove(form);

				form.SizeChanged-= new EventHandler(ccb.parent_Refresh);
				form.VisibleChanged-= new EventHandler(ccb.parent_Refresh);
				form.Move-=new EventHandler(ccb.parent_Refresh);
				form.Disposed-=new EventHandler(ccb.Parent_Disposed);

				if (ccb.mdi_client != null)
				{
					MdiClient client_area = ccb.mdi_client;
					// The MDI parent is gone when it is itself being disposed.
					if (client_area.Parent != null)
					{
						((Form)client_area.Parent).MdiChildActivate-= new EventHandler(ccb.parent_Refresh);
						client_area.VisibleChanged-= new EventHandler(ccb.parent_Refresh);
						client_area.SizeChanged-= new EventHandler(ccb.parent_Refresh);
						client_area.VisibleChanged-= new EventHandler(ccb.parent_Refresh);
						client_area.Move-= new EventHandler(ccb.parent_Refresh);
						client_area.Parent.Move-= new EventHandler(ccb.parent_Refresh);	
					}
				}

				ccb.Hide();
				ccb.Dispose();
			}
		}

		public GenericListCollectionBaseWithEvents<Control> Items
		{
			get
			{
				return items;
			}
		}

		/// <summary>
		/// Vista or higher means an NT platform with major version 6 or above; that flag picks the
		/// caption offsets used later.
		/// </summary>
		private FormCaptionControls(Form form)
		{
			WindowsVistaOrHigher = System.Environment.OSVersion.Platform == PlatformID.Win32NT && !(System.Environment.OSVersion.Version.Major<6);
			this.SetStyle(ControlStyles.Selectable, false);
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			form.SizeChanged+= new EventHandler(parent_Refresh);
			form.VisibleChanged+= new EventHandler(parent_Refresh);
			form.Move+=new EventHandler(parent_Refresh);
			form.Disposed+=new EventHandler(Parent_Disposed);
			items = new melretix.Collections.Generic.GenericListCollectionBaseWithEvents<Control>();
			items.CollectionChanged+=new CollectionChangeEventHandler(Items_CollectionChanged);
			parent = form;
			
			// For an MDI child, form.Parent is cast to MdiClient, and that client's Parent is the
			// MDI parent whose activation also triggers a refresh.
			if (parent.IsMdiChild)
			{
				MdiClient client_area = (MdiClient)form.Parent;
				if (client_area.Parent != null)
				{
					mdi_client = client_area;
					((Form)client_area.Parent).MdiChildActivate+= new EventHandler(parent_Refresh);
					client_area.VisibleChanged+= new EventHandler(parent_Refresh);
					client_area.SizeChanged+= new EventHandler(parent_Refresh);
					client_area.VisibleChanged+= new EventHandler(parent_Refresh);
					client_area.Move+= new EventHandler(parent_Refresh);
					client_area.Parent.Move+= new EventHandler(parent_Refresh);				
				}
			}
		}
		
		/// <summary>
		/// Updates the region of the overlay caption so that it never overlaps the current form. 
		/// This is necessary so that this overlay form can recieve mouse events.
		/// </summary>
		private void UpdateRegion()
		{
			// The overlay's own area in screen coordinates, used as the origin for the region.
			Rectangle overlay_location = RectangleToScreen(new Rectangle(0,0,Width,Height));
			Rectangle parent_location;

			// An MDI child is clipped to its MDI client area, and a top-level host to its own
			// bounds.
			if (parent.IsMdiChild)
			{
				parent_location = parent.Parent.RectangleToScreen(
					new Rectangle(
					parent.Parent.ClientRectangle.Top,
					parent.Parent.ClientRectangle.Left,
					parent.Parent.ClientRectangle.Width,
					parent.Parent.ClientRectangle.Height)
					);
			}
			else
			{
				if (parent.WindowState==FormWindowState.Maximized)
				{
					parent_location = new Rectangle(parent.Left,parent.Top,
						parent.Width,
						parent.Height);
				}
				else
				{
					// When not maximized, the top pixel row of the host is left out of the region.
					parent_location = new Rectangle(parent.Left,parent.Top+1,
						parent.Width,
						parent.Height-1);
				}
			}
			// The region is relative to the overlay's origin: a host at screen (100,50) and an
			// overlay at (400,48) give a region starting at (-300,2), so overlay pixels outside
			// the host are cut away.
			Region = new Region(
				new Rectangle(
				parent_location.Left-overlay_location.Left,
				parent_location.Top-overlay_location.Top,
				parent_location.Width,
				parent_location.Height));
		}

		/// <summary>
		/// Rebuilds Controls from Items on every change, then lays them out and repositions at once
		/// instead of waiting for the timer.
		/// </summary>
		private void Items_CollectionChanged(object sender, CollectionChangeEventArgs e)
		{
			AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			Controls.Clear();
			
			foreach(Control c in Items)
			{
				Controls.Add(c);
			}

			LayoutControls();
			UpdateOverlayFormPosition(true);
		}


		private void Parent_Disposed(object sender, EventArgs e)
		{
			Form form=(Form)sender;
			if (form!=null)
			{
				RemoveFormCaptionControls(form);
			}
		}

		/// <summary>
		/// Places items from the last to the first, so the last item is leftmost. For example,
		/// widths [30,20] put item 1 at x=0 and item 0 at x=20; MDI children are moved down by the
		/// frame border height.
		/// </summary>
		private void LayoutControls()
		{
			int left = 0;
			for(int i=Items.Count-1;i>=0;i--)
			{
				Control c = Items[i];
				c.Left = left;
				left+=Items[i].Width;
				c.Top = parent.IsMdiChild?SystemInformation.FrameBorderSize.Height:0;
			}
		}


		/// <summary>
		/// Hides at once and restarts the timer, so a burst of events within 200 ms leads to a
		/// single reposition after the burst ends.
		/// </summary>
		protected void parent_Refresh(object sender, EventArgs e)
		{
			Visible = false;
			if (_refresh_timer == null)
			{
				_refresh_timer = new Timer();
				_refresh_timer.Interval = 200;
				_refresh_timer.Tick+=new EventHandler(_refresh_timer_Tick);
			}
			_refresh_timer.Stop();
			_refresh_timer.Start();
		}
		private Timer _refresh_timer;

		/// <summary>
		/// Stopping first makes each restart fire only once.
		/// </summary>
		private void _refresh_timer_Tick(object sender, EventArgs e)
		{
			_refresh_timer.Stop();
			UpdateOverlayFormPosition(true);
		}

		/// <summary>
		/// While set, UpdateOverlayFormPosition does nothing; EndUpdate only clears the flag, so
		/// the next event or item change applies the update.
		/// </summary>
		bool IsUpdateSuspended;

		public void BeginUpdate()
		{
			IsUpdateSuspended = true;
		}

		public void EndUpdate()
		{
			IsUpdateSuspended = false;
		}

		/// <summary>
		/// Moves each RGB channel by one, upward unless that would reach 255: (10,254,255) becomes
		/// (11,253,254), with alpha kept. Controls painted in it therefore escape the form's
		/// TransparencyKey.
		/// </summary>
		Color create_different_but_close_color(Color color)
		{
			int r = color.R+1<255?color.R+1:color.R-1;
			int g = color.G+1<255?color.G+1:color.G-1;
			int b = color.B+1<255?color.B+1:color.B-1;

			return Color.FromArgb(color.A,r,g,b);
		}

		/// <summary>
		/// Updates the position of the overlay form to reflect the changes to the main form. Checks the visible status if the checkVisibility parameter is true.
		/// </summary>
		public void UpdateOverlayFormPosition(bool checkVisibility)
		{
			// Any exception during positioning is swallowed, leaving the overlay as it was.
			try
			{	
				//do not touch if disposed
				if (!IsDisposed)
				{
					if (checkVisibility && !IsUpdateSuspended)
					{
						Color desiredColor=Color.FromKnownColor(KnownColor.GradientActiveCaption);
						// Short-circuiting means parent.Parent.Parent is cast to the MDI parent
						// only for MDI children, which must be in normal state and active to show
						// the overlay.
						bool bNeedVisible = parent.Visible && Items.Count>0 && (!parent.IsMdiChild || 
							( parent.WindowState==FormWindowState.Normal && 
								parent==((Form)parent.Parent.Parent).ActiveMdiChild));
					
						Point mdiClientScreenLocation;

						#region [Find ScreenLocation of centered MDIClient]
						// A top-level host has no Parent, so its offset is (0,0).
						if(parent.Parent!=null)
							mdiClientScreenLocation=parent.Parent.PointToScreen(new Point(0,0));
						else
							mdiClientScreenLocation=new Point(0,0);
						#endregion

						if (bNeedVisible)
						{
							this.SuspendLayout();

							List<bool> visible_items = new List<bool>();
							// Reserves room for three caption buttons plus 68 px and walks from
							// the last control. With 25 px buttons the reserve is 141; on a 300 px
							// host, widths 100 then 80 give 241 (shown) then 321 (hidden), and
							// every later control stays hidden too.
							int sum_width = SystemInformation.CaptionButtonSize.Width*3+2+64,used_width=0;
							for(int i=this.Controls.Count-1;i>=0;i--)
							{
								sum_width+=this.Controls[i].Width;

								if (sum_width<parent.Width)
								{
									visible_items.Add(true);
									used_width+=this.Controls[i].Width;
								}
								else visible_items.Add(false);
							}

							for(int i=this.Controls.Count-1;i>=0;i--)
							{
								// visible_items was filled in reverse, so index Count-1-i matches
								// control i.
								this.Controls[i].Visible=visible_items[this.Controls.Count-1-i];
								this.Controls[i].BackColor=parent.WindowState==FormWindowState.Maximized?create_different_but_close_color(desiredColor):Color.Empty;
							}

							#region [resize caption]

							int top,left,height;

							if (parent.WindowState==FormWindowState.Maximized)
								top = 0;
							else
								top = parent.Top+mdiClientScreenLocation.Y;

							// Right-aligns the shown items against the caption buttons, 3 px and 2
							// px in from the host's right edge, then adds the MDI client offset.
							left = parent.Left+parent.Width-used_width-3-SystemInformation.CaptionButtonSize.Width*3-2+mdiClientScreenLocation.X;
							height = 0;
							if (parent.WindowState==FormWindowState.Maximized)
							{
								// Maximized windows get moved 4 px up and to the left and made 3
								// px taller.
								top-=4;
								left-=4;
								height = SystemInformation.CaptionHeight-1+3;
							}
							else 
							{
								height = SystemInformation.CaptionHeight-1;

								if (parent.IsMdiChild)
								{
									if (WindowsVistaOrHigher)
									{
										left+=2;	
									}
								}
								else
								{
									// Top-level hosts on Vista or higher move up 3 px and grow 3
									// px; on older systems they move down 4 px.
									if (WindowsVistaOrHigher)
									{
										top-=3;
										height+=3;
									}
									else
										top+=4;
								}

							}
							

							Top = top;
							Left = left;

							for(int i=this.Controls.Count-1;i>=0;i--)
								this.Controls[i].Height = height;

							#endregion

							Color gradient_caption_color = WindowsVistaOrHigher?create_different_but_close_color(desiredColor):Color.FromKnownColor(KnownColor.ButtonFace);
					
							for(int i=this.Controls.Count-1;i>=0;i--)
								this.Controls[i].BackColor = gradient_caption_color;


							// With BackColor equal to TransparencyKey, the overlay's own
							// background is transparent and only its controls show.
							BackColor  = desiredColor;
							TransparencyKey = desiredColor;

							// Called after Top and Left are set, because the region is computed
							// from the overlay's current screen position.
							UpdateRegion();
							Visible = true;

							this.ResumeLayout();
						}
						else Visible = false;
					}
					
				}
			}
			catch{}
		}

		/// <summary>
		/// Lets the overlay appear without taking focus from the host.
		/// </summary>
		protected override bool ShowWithoutActivation 
		{ 
			get 
			{ 
				return true; 
			} 
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoSize = true;
			AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(10, 10);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CaptionOverlayWindow";
			this.Text = "CaptionOverlayWindow";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.ResumeLayout(false);
		}
		#endregion
	}

}
