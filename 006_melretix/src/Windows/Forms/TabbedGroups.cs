using Crownwood.Magic.Controls;
using Crownwood.Magic.Common;
using System;
namespace melretix.Windows.Forms
{

	/// <summary>
	/// Custom TabbedGroups for MdiChildActivate events for all the 
	/// pages, no matter in which group they are. 
	/// </summary>
	[CLSCompliant(false)]
	public class TabbedGroups : Crownwood.Magic.Controls.TabbedGroups
	{
		private object _last_focused_page;
		private void internal_construct()
		{
			TabControlCreated += new TabControlCreatedHandler(TabbedGroups_TabControlCreated);
			// A tab control already present when this subscription is made never raises
			// TabControlCreated, so Controls[0] is hooked directly; it must be a TabControl or the
			// handler dereferences null.
			TabbedGroups_TabControlCreated(this, Controls[0] as TabControl);
		}

		/// <summary>
		/// Initializes a new instance of the TabbedGroups class.
		/// </summary>
		public TabbedGroups() : base()
		{
			internal_construct();
		}

		/// <summary>
		/// Initializes a new instance of the TabbedGroups class.
		/// </summary>
		public TabbedGroups(VisualStyle style) : base(style)
		{
			internal_construct();
		}

		/// <summary>
		/// Finalizes an instance of the TabbedGroups class.
		/// </summary>
		~TabbedGroups()
		{
			Dispose(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			lock (this)
			{
				try
				{
					// Delegate equality compares target and method, so a new delegate removes the
					// one added earlier.
					TabControlCreated -= new TabControlCreatedHandler(TabbedGroups_TabControlCreated);
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}

		/// <summary>
		/// Every tab control, in any group, feeds the same three handlers, so one MdiChildActivate
		/// covers all groups.
		/// </summary>
		private void TabbedGroups_TabControlCreated(Crownwood.Magic.Controls.TabbedGroups tg, TabControl tc)
		{
			tc.SelectionChanged += new EventHandler(SomeTabControl_SelectionChanged);
			tc.HandleDestroyed += new EventHandler(SomeTabControl_HandleDestroyed);
			tc.PageGotFocus += new EventHandler(SomeTabControl_PageGotFocus);
		}

		/// <summary>
		/// Unhooking here stops the destroyed tab control from holding delegates that reference
		/// this instance.
		/// </summary>
		private void SomeTabControl_HandleDestroyed(object sender, EventArgs e)
		{
			TabControl tc = sender as TabControl;
			if (tc != null)
			{
				tc.SelectionChanged -= new EventHandler(SomeTabControl_SelectionChanged);
				tc.HandleDestroyed -= new EventHandler(SomeTabControl_HandleDestroyed);
				tc.PageGotFocus -= new EventHandler(SomeTabControl_PageGotFocus);
			}
		}

		private void SomeTabControl_PageGotFocus(object sender, EventArgs e)
		{
			TabControl tc = sender as TabControl;
			// One _last_focused_page is shared by all groups, so SelectionChanged and PageGotFocus
			// for the same page raise the event once. A null SelectedTab in an empty group still
			// counts as a change.
			if (_last_focused_page != tc.SelectedTab)
			{
				OnMdiChildActivate(sender, e);
				_last_focused_page = tc.SelectedTab;
			}
		}

		private void SomeTabControl_SelectionChanged(object sender, EventArgs e)
		{
			SomeTabControl_PageGotFocus(sender, e);
		}

		/// <summary>
		/// Occurs when the active MDI child window changes. 
		/// This event is raised even if none of tabbed tabcontrols contains
		/// opened tabpages. 
		/// </summary>
		public event EventHandler MdiChildActivate;
		/// <summary>
		/// Raises the MdiChildActivate event.
		/// </summary>
		/// <param name="sender">Source of the event.</param>
		/// <param name="e">A EventArgs that contains the event data.</param>
		protected virtual void OnMdiChildActivate(object sender, EventArgs e)
		{            
			// Has anybody registered for the event?
			if (MdiChildActivate != null)
				MdiChildActivate(sender, e);
		}
	}
}
