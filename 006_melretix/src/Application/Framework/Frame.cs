/*
 * Base form for application frames that records the frame's restored size and location, registers
 * the frame with the current workspace or the desktop's global frames, and rebuilds its
 * caption-bar controls. Resize, move, location, shown and activation events update the size and
 * location state and start a short timer. The timer tick rebuilds the caption controls from the
 * derived class's CreateFormCaptionControls plus an optional Attach/Detach button. Detach, Attach
 * and SetPinUp remove the caption controls, hide the frame, change its owner, taskbar and toolbar
 * hosting, show it again and restart the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using melretix.Windows.Forms;

namespace melretix.Application.Framework
{
	public class Frame : UserForm
	{
		internal bool LoadedDetached = false;

		/// <summary>
		/// Kept even when the given form is not an MDI container, because DockingManager still
		/// forwards to it.
		/// </summary>
		private Form parent_form = null;
		/// <summary>
		/// Debounces caption rebuilds: each trigger stops and restarts it, so several events in
		/// quick succession lead to one rebuild.
		/// </summary>
		private Timer _create_caption_controls_timer = null;

		/// <summary>
		/// Last location seen in Normal state outside loading; desktop coordinates for global,
		/// detached and main frames, plain Location otherwise.
		/// </summary>
		public Point NormalLocation = Point.Empty;
		private bool _in_loading = false;

		// docking manager associated with this form
		[System.CLSCompliant(false)]
		private Crownwood.Magic.Docking.DockingManager _docking_manager = null;
		private DynamicToolBarManager _tool_bars_manager = null;

		/// <summary>
		/// Window state at the last caption rebuild, null before the first; location changes and
		/// activations restart the timer only when the state differs.
		/// </summary>
		private System.Windows.Forms.FormWindowState? _previous_window_state = null;
		private System.Drawing.Size _normal_size = System.Drawing.Size.Empty;
		private System.Drawing.Size _previous_size = System.Drawing.Size.Empty;

		private bool _freeze_form_caption_controls = false;
		/// <summary>
		/// Starts true so the first rebuild also refreshes the desktop's global frame z-order;
		/// Detach and Attach set it again, and each rebuild that runs clears it.
		/// </summary>
		private bool _update_workspace_global_frames_zo_order = true;

		protected virtual bool SupportAutomaticFormRegistration { get { return true; } }

		#region Constructors ///////////////////////////////////////////////////////////////////////

		private void internal_construct(Form mdi_parent)
		{
			this.SetStyle(System.Windows.Forms.ControlStyles.FixedWidth | System.Windows.Forms.ControlStyles.FixedHeight, true);

			this.parent_form = mdi_parent;
			// Only an MDI container can become MdiParent; other forms are kept solely in
			// parent_form.
			if (mdi_parent != null && mdi_parent.IsMdiContainer)
				this.MdiParent = mdi_parent;

			// No interval is set here; StartCaptionControlsInitializationTimer sets it before
			// every start.
			this._create_caption_controls_timer = new Timer();
			this._create_caption_controls_timer.Tick += this._create_caption_controls_timer_Tick;
		}

		public Frame() { this.internal_construct(null); }
		public Frame(System.Windows.Forms.Form mdi_parent) { this.internal_construct(mdi_parent); }

		#endregion

		#region Properties /////////////////////////////////////////////////////////////////////////

		// NOTE: own docking manager instance used here just to avoid cyclical assembly dependencies
		// direclty from Melretix.Application.Framework to Melretix.Application.Framework.Magic
		[System.CLSCompliant(false)]
		public Crownwood.Magic.Docking.DockingManager DockingManager
		{
			// With a parent form, both getter and setter forward to that form, which must then be
			// a Frame for the cast to succeed; otherwise the local field is used.
			get { return (this.parent_form != null ? ((Frame)(object)this.parent_form).DockingManager : this._docking_manager); }
			set 
			{
				if (this.parent_form != null)
					((Frame)(object)this.parent_form).DockingManager = value;
				else
					this._docking_manager = value;
			}
		}

		/// <summary>
		/// Reruns the size bookkeeping in OnResize without a real resize.
		/// </summary>
		internal void RunOnResize()
		{
			this.OnResize(new System.EventArgs());
		}

		#endregion

		#region Frame event handlers ///////////////////////////////////////////////////////////////

		protected override void OnResize(EventArgs e)
		{
			// Exceptions from the base handler are swallowed so the size bookkeeping below still
			// runs.
			try
			{
				base.OnResize(e);
			}
			catch
			{
				/* mono */
			}
			// Zero client sizes and frames without a handle don't overwrite PreviousSize.
			if (!this.InLoading && this.ClientSize.Width > 0 && this.ClientSize.Height > 0 && this.IsHandleCreated)
				this.PreviousSize = this.Size;

			// Only a Normal window state updates NormalSize, so maximizing or minimizing keeps the
			// last restored size.
			if (!this.InLoading && this.WindowState == System.Windows.Forms.FormWindowState.Normal && this.Size.Width >= 0 && this.Size.Height >= 0)
				this.NormalSize = this.Size;
		}

		// BUG PRONE: this works as I need, but I am not sure sure about internal method how it is supposed to work exactly
		protected override void OnMove(EventArgs e)
		{
			base.OnMove(e);

			if (!this.InLoading && this.WindowState == System.Windows.Forms.FormWindowState.Normal)
				this.NormalLocation = (this.IsDesktopGlobalFrame || this.IsDetachedFrame || this is MainForm ? this.DesktopLocation : this.Location);
		}

		protected override void OnLocationChanged(EventArgs e)
		{
			base.OnLocationChanged(e);

			// A visible frame triggers a rebuild on its first location change or when the window
			// state changed since the last rebuild, e.g. Normal to Maximized; a plain drag in the
			// same state does not.
			if (this.Visible && (this._previous_window_state == null || this._previous_window_state != null && this.WindowState != (System.Windows.Forms.FormWindowState)this._previous_window_state))
				this.StartCaptionControlsInitializationTimer();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Mono raises no Resize for a frame shown at the size it was made with, so the normal
			// and previous sizes are taken here.
			this.OnResize(EventArgs.Empty);

			if (this.Visible)
				this.StartCaptionControlsInitializationTimer();
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);

			// While loading, activation does nothing at all, including the context notification
			// below.
			if (this.InLoading)
				return;

			// NOTE: this stands here for initial frame size when switching between workspaces
			if (!this.InLoading && this._previous_size.IsEmpty)
				this._previous_size = this.Size;

			// The application context is told of every activation outside loading.
			if (UserApplicationContext.Current != null)
				UserApplicationContext.Current.OnFormActivated(this);

			if (this.Visible && (this._previous_window_state == null || this._previous_window_state != null && this.WindowState != (System.Windows.Forms.FormWindowState)this._previous_window_state))
				this.StartCaptionControlsInitializationTimer();
		}

		/// <summary>
		/// Restarts the 10 ms timer; in the designer or while the workspace is loading it runs the
		/// tick synchronously instead.
		/// </summary>
		private void StartCaptionControlsInitializationTimer()
		{
			if (!this.DesignMode && (Workspace.Current == null || !Workspace.Current.InLoading))
			{
				this._create_caption_controls_timer.Stop();
				this._create_caption_controls_timer.Interval = 10;
				this._create_caption_controls_timer.Start();
			}
			else
				this._create_caption_controls_timer_Tick(this, new System.EventArgs());
		}

		/// <summary>
		/// Records the window state first, so the checks in OnLocationChanged and OnActivated
		/// compare against this rebuild.
		/// </summary>
		private void _create_caption_controls_timer_Tick(object sender, EventArgs e)
		{
			this._previous_window_state = this.WindowState;

			// An MDI child whose MdiClient has no parent yet returns before stopping the timer, so
			// the tick retries every 10 ms until the client is attached.
			if (this.IsMdiChild)
			{
				System.Windows.Forms.MdiClient mdi_client_parent = (System.Windows.Forms.MdiClient)this.Parent;
				if (mdi_client_parent.Parent == null)
					return;
			}

			// Only a timer sender is stopped; the synchronous call passes the frame itself.
			if (sender is Timer)
				((Timer)sender).Stop();

			// in another can lead to runtime recursion
			this.CreateFormCaptionControlsInternal();
		}

		#endregion

		#region Frame register/unregister handlers /////////////////////////////////////////////////

		// intentionaly no registration in Load method, as it is not fired until form is actualy visible
		protected override void RegisterForm()
		{
			// Derived frames can opt out; then neither workspace nor base registration happens.
			if (!this.SupportAutomaticFormRegistration)
				return;

			// The main form is never added to a list; global frames go to the desktop, others to
			// the current workspace if one exists.
			if (!(this is MainForm))
			{
				if (this.IsDesktopGlobalFrame)
					Workspace.MainFrame.Desktop.GlobalFrames.Add(this);
				else if (Workspace.Current != null)
					Workspace.AddForm(this);
			}
			// this will fire OnFormRegister event
			base.RegisterForm();
		}

		/// <summary>
		/// Mirrors RegisterForm, then tells the application context the form was removed, after
		/// base unregistration.
		/// </summary>
		protected override void UnRegisterForm()
		{
			if (!this.SupportAutomaticFormRegistration)
				return;

			if (!(this is MainForm))
			{
				if (this.IsDesktopGlobalFrame)
					Workspace.MainFrame.Desktop.GlobalFrames.Remove(this);
				else if (Workspace.Current != null)
					Workspace.RemoveForm(this);
			}
			base.UnRegisterForm();

			if (UserApplicationContext.Current != null)
				UserApplicationContext.Current.OnFormRemoved(this);
		}

		#endregion

		#region Frame properties ///////////////////////////////////////////////////////////////////

		public virtual System.Drawing.Size NormalSize
		{
			get { return this._normal_size; }
			set { this._normal_size = value; }
		}

		public virtual System.Drawing.Size PreviousSize
		{
			get { return this._previous_size; }
			set { this._previous_size = value; }
		}

		public virtual bool InLoading
		{
			get { return this._in_loading; }
			set { this._in_loading = value; }
		}

		public virtual string FrameName { get { return this.Name; } }

		public virtual bool CanBeSaved { get { return true; } }

		public virtual bool QuietClose { get { return false; } } // close this frame without employing check/save process

		#endregion

		#region Detached frame /////////////////////////////////////////////////////////////////////

		/// <summary>
		/// True with no workspace, for the main form, or when the workspace reports the frame as
		/// detached.
		/// </summary>
		public bool IsDetachedFrame { get { return (Workspace.Current == null || this is MainForm || Workspace.IsDetachedFrame(this)); } }

		public void Detach() { this.Detach(true); }
		public void Detach(bool ignoreFramePosition)
		{
			// Only a frame listed in the current workspace's forms can be detached.
			if (Workspace.Current == null || this is MainForm || !Workspace.Forms.Contains(this))
				return;

			FormCaptionControls.RemoveFormCaptionControls(this);

			// looks like we need this temporarily
			Workspace.MainFrame.ActiveMdiForm = null;
			// This frame still counts among the MDI children here, so when it is the only one it
			// becomes active again.
			if (Workspace.MainFrame.MdiChildren.Length == 1)
				Workspace.MainFrame.ActiveMdiForm = Workspace.MainFrame.MdiChildren[0];

			// Hidden while MdiParent, taskbar and owner change, then shown again below.
			this.Hide();

			// prevent alt-tab
			if (this.MdiParent != null)
				this.MdiParent = null;

			// Owned by the main frame and absent from the taskbar instead of being an MDI child.
			this.ShowInTaskbar = false;
			this.Owner = Workspace.MainFrame;

			// Detach() passes true, letting the system pick the location; false keeps the current
			// StartPosition.
			if (ignoreFramePosition)
				this.StartPosition = FormStartPosition.WindowsDefaultLocation;

			// NOTE: nothing is detached - it is essentialy opened in new MdiParent window.
			// Also this frame is added to Workspace object only for what our frame knows
			// that it is alone and must save/load itself idependly instead of the workspace.

			// transfer tool background movers
			if (this is IToolBars && ((IToolBars)this).ToolBars != null && ((IToolBars)this).ToolBars.Count > 0)
			{
				// The frame's toolbars are hosted in a manager control added to the frame; Attach
				// removes it again.
				this._tool_bars_manager = new DynamicToolBarManager();
				this._tool_bars_manager.DynamicToolBars = ((IToolBars)this).ToolBars;
				this.Controls.Add(this._tool_bars_manager.Control);
			}

			this.Show();

			this._update_workspace_global_frames_zo_order = true;
			this.StartCaptionControlsInitializationTimer();
		}

		/// <summary>
		/// Pinned frames are owned by the main frame and hidden from the taskbar; unpinned frames
		/// have no owner and appear in the taskbar. No workspace check is made here.
		/// </summary>
		public void SetPinUp(bool pinUp)
		{
			FormCaptionControls.RemoveFormCaptionControls(this);

			// see notes in Detach() above
			this.Hide();

			// prevent alt-tab
			if (this.MdiParent != null)
				this.MdiParent = null;

			this.ShowInTaskbar = !pinUp;
			this.Owner = pinUp ? Workspace.MainFrame : null;

			// keep tool backgrounds
			if (this is Windows.Forms.IToolBars && this._tool_bars_manager == null && ((Windows.Forms.IToolBars)this).ToolBars != null && ((Windows.Forms.IToolBars)this).ToolBars.Count > 0)
			{
				this._tool_bars_manager = new DynamicToolBarManager();
				this._tool_bars_manager.DynamicToolBars = ((Windows.Forms.IToolBars)this).ToolBars;
				this.Controls.Add(this._tool_bars_manager.Control);
			}

			this.Show();

			this.StartCaptionControlsInitializationTimer();
		}

		public void Attach()
		{
			// Same guard as Detach: only frames listed in the current workspace proceed.
			if (Workspace.Current == null || (this is MainForm) || Workspace.Forms.Contains(this) == false)
				return;

			FormCaptionControls.RemoveFormCaptionControls(this);

			// undo detaching procedure
			this.Owner = null;
			this.Hide();
			this.StartPosition = FormStartPosition.WindowsDefaultLocation;
			// A maximized frame is set to Normal before being handed to the main frame.
			if (this.WindowState == FormWindowState.Maximized)
				this.WindowState = FormWindowState.Normal;

			// NOTE: this piece of code actually closes opened window & removes it from Workspace
			// but does not unregister the frame from underlying workspace.
			Workspace.MainFrame.AddFrame(this, false);

			// transfer back tool background movers
			if (this._tool_bars_manager != null)
			{
				DynamicToolBarManager tool_bars_manager = this._tool_bars_manager; // defensive paranoia
				// The manager's control is removed and its toolbars unhooked before its children
				// are disposed and the field cleared.
				this.Controls.Remove(tool_bars_manager.Control);
				tool_bars_manager.DynamicToolBars = null;

				HotFixes.ForceDisposeChildren(tool_bars_manager.Control);
				this._tool_bars_manager = null;
			}

			this._update_workspace_global_frames_zo_order = true;
			this.StartCaptionControlsInitializationTimer();
		}

		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// For MDI children, mouse-activate and non-client-activate messages activate the frame
			// before normal processing.
			if (this.MdiParent != null)
				if (m.Msg == 0x0021 /* WM_MOUSEACTIVATE */ || m.Msg == 0x0086 /* WM_NCACTIVATE */)
					this.Activate();

			// Exceptions from base message processing are swallowed.
			try
			{
				base.WndProc(ref m);
			}
			catch
			{
				/* mono garbage */
			}
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Frame
			// 
			this.ClientSize = new System.Drawing.Size(284, 264);
			this.Name = "Frame";
			this.ResumeLayout(false);
		}

		#endregion

		#region Frame caption controls stuff ///////////////////////////////////////////////////////

		public virtual bool IsDesktopGlobalFrame { get { return false; } }
		/// <summary>
		/// Pin-up defaults to whether the frame is a desktop global frame; detach defaults to off.
		/// </summary>
		protected virtual bool IsPinUpSupported { get { return this.IsDesktopGlobalFrame; } }
		protected virtual bool IsDetachSupported { get { return false; } }

		/// <summary>
		/// While suspended, every rebuild returns early; resuming doesn't rebuild by itself.
		/// </summary>
		protected void SuspendFormCaptionControls() { this._freeze_form_caption_controls = true; }
		protected void ResumeFormCaptionControls() { this._freeze_form_caption_controls = false; }

		protected virtual void CreateFormCaptionControls(FormCaptionControls menu) { }
		/// <summary>
		/// Rebuilds the caption items from scratch each time: clear, let the derived class add
		/// items, then append the Attach/Detach button for an MDI child or any frame that isn't
		/// maximized.
		/// </summary>
		private void CreateFormCaptionControlsInternal()
		{
			if (this._freeze_form_caption_controls)
				return;
			if (this.IsDisposed)
				return;

			FormCaptionControls form_menu = FormCaptionControls.GetFormCaptionControls(this);

			form_menu.Items.Clear();

			form_menu.BeginUpdate();

			this.CreateFormCaptionControls(form_menu);

			if (this.IsDetachSupported && (this.IsMdiChild || this.WindowState != FormWindowState.Maximized))
			{
				FormCaptionButton detach_button = new FormCaptionButton();
				// The label reflects the current state, and DetachButton_Click toggles it.
				detach_button.Text = this.IsDetachedFrame ? "Attach" : "Detach";
				detach_button.Click += this.DetachButton_Click;
				form_menu.Items.Add(detach_button);
			}

			form_menu.EndUpdate();
			form_menu.UpdateOverlayFormPosition(true); // no perf.penalty.

			// The z-order update runs only on the first rebuild after construction, Detach or
			// Attach.
			if (this._update_workspace_global_frames_zo_order)
			{
				this._update_workspace_global_frames_zo_order = false; // once
				if (Workspace.MainFrame != null && Workspace.MainFrame.Desktop != null)
					Workspace.MainFrame.Desktop.UpdateGlobalFramesZOrder();
			}
		}

		private void DetachButton_Click(object sender, EventArgs e)
		{
			if (this.IsDetachedFrame)
				this.Attach();
			else
				this.Detach();
		}

		#endregion

		#region Singleton stuff ////////////////////////////////////////////////////////////////////

		// NOTE: this seems to be useless, but impossible to get around C# restrictions
		// so I decided to leave it as is, as this may be useful fore some wild concepts :)

		public bool IsSingleton { get { return IsSingletonFrame(this.GetType()); } }

		/// <summary>
		/// Inherited SingletonAttribute declarations also count.
		/// </summary>
		public static bool IsSingletonFrame(Type frameType)
		{
			return (frameType.GetCustomAttributes(typeof(melretix.SingletonAttribute), true).Length > 0 ? true : false);
		}

		/// <summary>
		/// Reads the type's public static Singleton property by reflection; a missing property is
		/// rethrown as a general exception, and a value that is not a FrameWithView fails the cast.
		/// </summary>
		public static FrameWithView CreateSingletonFrame(Type frameType)
		{
			try
			{
				return (FrameWithView)frameType.InvokeMember("Singleton",
					BindingFlags.Static | BindingFlags.Public | BindingFlags.GetProperty, null, null, null);
			}
			catch (System.MissingMethodException e)
			{
				throw new Exception("Missing singleton support in frame", e);
			}
		}

		#endregion

		#region Frame disposing, saving etc ////////////////////////////////////////////////////////

		/// <summary>
		/// Caption controls are removed before base disposal, whatever the disposing flag.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// paired with FormCaptionControls.GetFormCaptionControls(this)
			FormCaptionControls.RemoveFormCaptionControls(this);

			base.Dispose(disposing);
		}

		/// <summary>
		/// Caption controls are removed whenever the workspace hides, and recreated by
		/// OnAfterWorkspaceShow.
		/// </summary>
		public virtual void OnBeforeWorkspaceHide(EventArgs e)
		{
			FormCaptionControls.RemoveFormCaptionControls(this);
		}

		public virtual void OnAfterWorkspaceHide(EventArgs e)
		{
		}

		public virtual void OnBeforeWorkspaceShow(EventArgs e)
		{
		}

		/// <summary>
		/// Only a visible frame restarts the caption timer after the workspace is shown.
		/// </summary>
		public virtual void OnAfterWorkspaceShow(EventArgs e)
		{
			if (this.Visible)
				this.StartCaptionControlsInitializationTimer();
		}

		#endregion
	}
}
