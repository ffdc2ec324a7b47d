using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace melretix.Application.Framework
{
	/// <summary>
	/// Called with the entry's number (from 1) and its file when a recent-file entry is clicked.
	/// </summary>
	public delegate void ClickedHandler(int number, string filename);

	/// <summary>
	/// Recent-files menu: the entries are the items of recentFileMenuItem, read from the
	/// registry key's values File1, File2, ... and shown as "&amp;1 path" with long paths shortened.
	/// Derived classes place the entries elsewhere by overriding MenuItems, StartIndex and EndIndex.
	/// </summary>
	public class MRUMenu
	{
		protected ClickedHandler clickedHandler;
		protected MenuItem recentFileMenuItem;
		protected string registryKeyName;
		protected int numEntries = 0;
		protected int maxEntries = 4;
		protected int maxShortenPathLength = 96;

		protected MRUMenu()
		{
		}

		protected void Init(MenuItem recentFileMenuItem, ClickedHandler clickedHandler, string registryKeyName, bool loadFromRegistry, int maxEntries)
		{
			this.recentFileMenuItem = recentFileMenuItem;
			this.clickedHandler = clickedHandler;
			this.registryKeyName = registryKeyName;
			this.maxEntries = maxEntries;
			if (loadFromRegistry && registryKeyName != null)
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryKeyName))
				{
					for (int i = 1; key != null && numEntries < maxEntries; i++)
					{
						string filename = key.GetValue("File" + i) as string;
						if (filename == null)
							break;
						AddEntry(filename);
					}
				}
			}
		}

		/// <summary>The menu item collection that holds the MRU entries</summary>
		public virtual Menu.MenuItemCollection MenuItems
		{
			get { return recentFileMenuItem.MenuItems; }
		}

		/// <summary>The index of the first entry</summary>
		public virtual int StartIndex
		{
			get { return 0; }
		}

		/// <summary>The index after the last entry</summary>
		public virtual int EndIndex
		{
			get { return numEntries; }
		}

		/// <summary>Called when the first entry has been added.</summary>
		protected virtual void Enable()
		{
			recentFileMenuItem.Enabled = true;
		}

		/// <summary>Called when the entries are gone.</summary>
		protected virtual void Disable()
		{
			recentFileMenuItem.Enabled = false;
		}

		/// <summary>Called with the entry that became the first one.</summary>
		protected virtual void SetFirstFile(MenuItem menuItem)
		{
		}

		private void AddEntry(string filename)
		{
			int number = numEntries + 1;
			MenuItem item = new MenuItem("&" + number + " " + ShortenPath(filename), delegate { clickedHandler(number, filename); });
			MenuItems.Add(EndIndex, item);
			numEntries++;
			if (numEntries == 1)
			{
				Enable();
				SetFirstFile(item);
			}
		}

		/// <summary>
		/// A path longer than maxShortenPathLength keeps its root and as much of its end as fits,
		/// with "..." between them.
		/// </summary>
		private string ShortenPath(string path)
		{
			if (path.Length <= maxShortenPathLength)
				return path;
			string root = System.IO.Path.GetPathRoot(path);
			int tail = Math.Max(0, maxShortenPathLength - root.Length - 3);
			return root + "..." + path.Substring(path.Length - tail);
		}
	}
}
