/*
 * Windows Forms helpers: drop a menu tree's entries from MenuItem's private static hashtable by
 * reflection, dispose a control's descendants depth-first, and report design-time use.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;
namespace melretix.Windows.Forms
{
	public sealed class HotFixes
	{
		private HotFixes()
		{
		}
	
		public static void DisposeMenu(Menu menu)
		{
			if(menu != null)
			{
				Type tMenuItem = typeof(MenuItem);
				FieldInfo fieldAllItems = tMenuItem.GetField("allCreatedMenuItems", BindingFlags.Static|BindingFlags.NonPublic);
				Hashtable hashAllItems = (Hashtable)fieldAllItems.GetValue(null);
				// Keys are gathered first, then removed, since a Hashtable can't change while
				// enumerated.
				ArrayList toRemove = new ArrayList();
				foreach(DictionaryEntry de in hashAllItems)
				{
					if(de.Value == menu) 
					{
						toRemove.Add(de.Key);
					}
				}
				foreach(object o in toRemove)
				{
					hashAllItems.Remove(o);
				}
				foreach(MenuItem mi in menu.MenuItems)
				{
					DisposeMenu(mi);
				}
			}
		}

		public static void ForceDisposeChildren(Control control)
		{
			try
			{
				// Goes last to first so each Dispose, which takes the child out of Controls,
				// leaves unvisited indexes unchanged.
				for(int i = control.Controls.Count - 1; i >= 0; i--)
				{
					Control cChild = control.Controls[i];
					ForceDisposeChildren(cChild);
					if(!cChild.IsDisposed) cChild.Dispose();
				}
			}
			catch
			{ //just in case the thing fails
			}
		}
		public static bool InDesignMode
		{
			get
			{
				return (LicenseManager.UsageMode == LicenseUsageMode.Designtime);
			}
		}
	}
}
