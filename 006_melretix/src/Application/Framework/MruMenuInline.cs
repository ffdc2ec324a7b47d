using System;
using System.Windows.Forms;

namespace melretix.Application.Framework
{
	/// <summary>
	/// A derivation that allows you to choose where to place the MRU menu
	/// </summary>
	public class MruMenuInline : MRUMenu
	{
		/// <summary>So we know what to do when we disable</summary>
		protected MenuItem firstMenuItem;
		/// <summary>
		/// Overloads differ only in registry key, whether to load from it, and entry count. Those
		/// without a count use 4; those without a key pass null and do not load from the registry.
		/// </summary>
		public MruMenuInline(MenuItem _recentFileMenuItem, ClickedHandler _clickedHandler)
			: base()
		{
			maxShortenPathLength = 128;
			firstMenuItem = _recentFileMenuItem;
			Init (_recentFileMenuItem, _clickedHandler, null, false, 4);
		}

		public MruMenuInline(MenuItem _recentFileMenuItem, ClickedHandler _clickedHandler, int _maxEntries) 
			: base()
		{
			maxShortenPathLength = 128;
			firstMenuItem = _recentFileMenuItem;
			Init (_recentFileMenuItem, _clickedHandler, null, false, _maxEntries);
		}


		public MruMenuInline(MenuItem _recentFileMenuItem, ClickedHandler _clickedHandler, string _registryKeyName)
			: base()
		{
			maxShortenPathLength = 128;
			firstMenuItem = _recentFileMenuItem;
			Init (_recentFileMenuItem, _clickedHandler, _registryKeyName, true, 4);
		}


		public MruMenuInline(MenuItem _recentFileMenuItem, ClickedHandler _clickedHandler, string _registryKeyName, int _maxEntries)
			: base()
		{
			maxShortenPathLength = 128;
			firstMenuItem = _recentFileMenuItem;
			Init (_recentFileMenuItem, _clickedHandler, _registryKeyName, true, _maxEntries);
		}
		
		
		public MruMenuInline(MenuItem _recentFileMenuItem, ClickedHandler _clickedHandler, string _registryKeyName, bool loadFromRegistry)
			: base()
		{
			maxShortenPathLength = 128;
			firstMenuItem = _recentFileMenuItem;
			Init (_recentFileMenuItem, _clickedHandler, _registryKeyName, loadFromRegistry, 4);
		}

		
		public MruMenuInline(MenuItem _recentFileMenuItem, ClickedHandler _clickedHandler, string _registryKeyName, bool loadFromRegistry, int _maxEntries)
			: base()
		{
			maxShortenPathLength = 128;
			firstMenuItem = _recentFileMenuItem;
			Init (_recentFileMenuItem, _clickedHandler, _registryKeyName, loadFromRegistry, _maxEntries);
		}

		/// <summary>The menu item collection that holds the MRU entries</summary>
		public override Menu.MenuItemCollection MenuItems
		{
			get
			{
				// Entries live in the parent's own collection, beside the placeholder item, so
				// firstMenuItem must already be attached to a parent menu.
				return firstMenuItem.Parent.MenuItems;
			}
		}

		/// <summary>
		/// The index of the First menu item to be replaced
		/// </summary>
		public override int StartIndex
		{
			get
			{
				// Follows the first item's current position, so the range moves if items are
				// inserted above it.
				return firstMenuItem.Index;
			}
		}

		/// <summary>
		/// The index of the last Menu Item managed - which is n-1
		/// where n is the actual index of the next menu item following it
		/// </summary>
		public override int EndIndex
		{
			get
			{
				// With the first entry at index 3 and 4 entries, this gives 7.
				return StartIndex + numEntries;
			}
		}

		protected override void Enable()
		{
			// The placeholder "recent files" item is removed so the entries take its place.
			MenuItems.Remove(recentFileMenuItem);
		}

		protected override void SetFirstFile(MenuItem menuItem)
		{
			firstMenuItem = menuItem;
		}


		protected override void Disable()
		{
			// Insert the placeholder at the first entry's index before removing that entry, so it
			// lands in the same slot.
			MenuItems.Add(firstMenuItem.Index, recentFileMenuItem);
			MenuItems.Remove(firstMenuItem);
			// Point back at the placeholder so StartIndex stays valid while disabled.
			firstMenuItem = recentFileMenuItem;
		}
	}
}
