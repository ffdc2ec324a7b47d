using System;
using System.Xml.XPath;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;

using melretix.Windows.Forms.Collections;
using melretix.Windows.Forms;

using melretix.Application;


namespace melretix.Windows.Forms
{
	public abstract class UserCommandsInterfaceBuilder
	{
		/// <summary>
		/// Loaded when the type is first used, from the application base directory, and shared by
		/// every builder instance.
		/// </summary>
		protected static XPathDocument XmlMenuPathDocument = new XPathDocument(ApplicationConfiguration.ApplicationBaseDirectory + "user commands.xml");
		protected static XPathNavigator XmlMenuDocumentNavigator = XmlMenuPathDocument.CreateNavigator();

		protected UserCommandsInterfaceBuilder()
		{
		}
	}

	public class MenuBuilder : UserCommandsInterfaceBuilder,IDisposable
	{
		#region Properties
			public Menu CurrentMenu
			{
				get
				{
					// The last entry in the stack is the innermost open submenu.
					return _current_menu_stack[_current_menu_stack.Count - 1];
				}
			}
			protected MenuItem CurrentMenuItem
			{
				// Setting a non-null item pushes it as an open submenu. Setting null pops the top
				// item and appends it to the new top only if it gained children, so an empty
				// submenu is dropped.
				set
				{
					if (value != null)
					{
						_current_menu_stack.Add(value);
					}
					else
					{
						MenuItem menuItem = (MenuItem)CurrentMenu;
						_current_menu_stack.RemoveAt(_current_menu_stack.Count - 1);
						
						if (menuItem.MenuItems.Count > 0)
							CurrentMenu.MenuItems.Add(menuItem);
					}
				}
			}
		#endregion Properties

		/// <summary>
		/// Index 0 holds the root menu for the builder's whole lifetime.
		/// </summary>
		private MenuCollection _current_menu_stack = new MenuCollection();

		public MenuBuilder(Menu menu)
		{
			_current_menu_stack.Add(menu);
		}
		///<summary>Creates a plain menu item.</summary>
		public MenuItemWithImage MenuItem(string text)
		{
			// MergeOrder is the position the item would take if it were appended next. For
			// example, a menu with 3 items gives the new item order 3.
			return new MenuItemWithImage(text) { MergeType = MenuMerge.MergeItems, MergeOrder = CurrentMenu.MenuItems.Count };
		}
		///<summary>Creates a separator.</summary>
		public MenuItemWithImage Separator()
		{
			return new MenuItemWithImage("-") { MergeType = MenuMerge.MergeItems, MergeOrder = CurrentMenu.MenuItems.Count };
		}
		///<summary>Creates a methodless child menu.</summary>
		public MenuItemWithImage Menu(string text)
		{
			return new MenuItemWithImage(text) { MergeType = MenuMerge.MergeItems, MergeOrder = CurrentMenu.MenuItems.Count };
		}

		public UserCommandMenuItem Command(UserCommand userCommand)
		{
			// Matches on both the command name and the full type name of its owner. The first
			// match wins.
			XPathNodeIterator xpniUserCommand = XmlMenuDocumentNavigator.Select("UserCommands/UserCommand[@name='" + userCommand.Name + "'] [@type='" + userCommand.Owner.GetType() + "']");

			if (xpniUserCommand.MoveNext())
			{
				XPathNodeIterator cnia = xpniUserCommand.Current.Select("./Text");
				if (cnia.MoveNext())
				{
					// Binds the owner instance's method by its exact name, with ignoreCase set to
					// false. The method must fit the EventHandler signature.
					UserCommandMenuItem ucmi = new UserCommandMenuItem(userCommand
					                                                   , cnia.Current.Value
					                                                   , (EventHandler)Delegate.CreateDelegate(typeof(EventHandler)
					                                                                                           , userCommand.Owner
					                                                                                           , userCommand.Method.Name
					                                                                                           , false)
					                                                   );
					                                                   
					ucmi.MergeType = MenuMerge.MergeItems;
					ucmi.MergeOrder = CurrentMenu.MenuItems.Count;

					// Image
					cnia = xpniUserCommand.Current.Select("./ImageList");
					if (cnia.MoveNext())
					{
						// The value is a bitmap file name relative to the workspace resources
						// directory.
						string fileName = cnia.Current.Value;
						if (fileName != "")
						{
							Bitmap bmp = new Bitmap(Application.Framework.Workspace.ResourcesDirectory + cnia.Current.Value);
							
							// Index
							cnia = xpniUserCommand.Current.Select("./ImageList/@index");
							// If the index attribute is absent, no image is set. If it is empty,
							// the whole bitmap is used.
							if (cnia.MoveNext())
							{
								if ( cnia.Current.Value != "" )
								{
									int index = Convert.ToInt32(cnia.Current.Value);
									
									if (index >= 0)
									{
										// The bitmap is treated as a strip of square tiles that
										// are as wide as it is tall. For example, a 16-pixel-high
										// strip with index 3 gives the 16x16 tile at x=48.
										ucmi.Image = bmp.Clone
											( 
												new Rectangle(bmp.Height * index, 0, bmp.Height,bmp.Height),
												bmp.PixelFormat
											);
									}
								}
								else
									ucmi.Image = bmp;
							}
						}
					}
					
					// Shotrcut
					cnia = xpniUserCommand.Current.Select("./Shortcut");
					if (cnia.MoveNext() && cnia.Current.Value != "")
					{
						// Parses names such as CtrlS with the invariant culture, so the result
						// doesn't depend on the user's locale.
						Shortcut sh = (Shortcut)TypeDescriptor.GetConverter(typeof(Shortcut)).ConvertFromString(null, CultureInfo.InvariantCulture, cnia.Current.Value);
						ucmi.Shortcut = sh;
						// The shortcut is shown in the item text except when the root menu is a
						// ContextMenu.
						if (!(UnderlyingMenu is ContextMenu))
						{
							ucmi.ShowShortcut = true;
						}
						else
							ucmi.ShowShortcut = false;
					}
					
					return ucmi;
				}
				else
					throw new ArgumentException("Specified user command isn\'t declared: "+userCommand.Name, "userCommand");
			}
			else
				throw new ArgumentException("Specified user command isn\'t declared: "+userCommand.Name, "userCommand");
		}
		public UserCommandMenuItem Add(UserCommandMenuItem menuItem)
		{
			CurrentMenu.MenuItems.Add(menuItem);
			// Registers the item with its command so the command can reach its menu item later.
			menuItem.UserCommand.IUserCommandUserInterfaces.Add(menuItem);
			return menuItem;
		}
		public UserCommandMenuItem Add(UserCommand userCommand)
		{
			UserCommandMenuItem ucmi = this.Command(userCommand);
			// An invisible command still gets an item that is returned, but it is neither attached
			// nor registered.
			if (userCommand.Visible) { this.Add(ucmi); };
			return ucmi;
		}
		public MenuItem Add(MenuItem menuItem)
		{
			// A separator is skipped only when the last item is already a separator. An empty menu
			// still accepts one.
			if (menuItem.Text != "-" || CurrentMenu.MenuItems.Count == 0 || CurrentMenu.MenuItems[CurrentMenu.MenuItems.Count - 1].Text != "-")
				CurrentMenu.MenuItems.Add(menuItem);
			return menuItem;
		}
		public MenuItem Merge(MenuItem menuItem)
		{
			// Applies the same separator rule as Add.
			if (menuItem.Text != "-" || CurrentMenu.MenuItems.Count == 0 || CurrentMenu.MenuItems[CurrentMenu.MenuItems.Count - 1].Text != "-")
				CurrentMenu.MenuItems.Add(menuItem);
			return menuItem;
		}
		public MenuItemWithImage Add(MenuItemWithImage menuItem)
		{
			// The cast routes the call to the MenuItem overload so that the separator rule
			// applies.
			Add((MenuItem)menuItem);
			return menuItem;
		}
		public void AddSeparator()
		{
			MenuItem item = new MenuItemWithImage("-");
			item.MergeType = MenuMerge.MergeItems;
			item.MergeOrder = CurrentMenu.MenuItems.Count;
			this.Add(item);
		}
		public MenuBuilder AddMenu(string text)
		{
			MenuItemWithImage menuItem = new MenuItemWithImage(text);
			// OwnerDraw is cleared only for items placed directly on a root that isn't a
			// ContextMenu.
			if (_current_menu_stack.Count == 1 && !(UnderlyingMenu is ContextMenu))
				menuItem.OwnerDraw = false;
			menuItem.MergeType = MenuMerge.MergeItems;
			menuItem.MergeOrder = CurrentMenu.MenuItems.Count;
			// Unlike StartMenu, the item is attached at once, even if it stays empty.
			CurrentMenu.MenuItems.Add(menuItem);
			// The returned builder has its own stack rooted at the new item, so this builder's
			// current menu is unchanged.
			return new MenuBuilder(menuItem);
		}
		public MenuBuilder AddMenu(Image image, string text)
		{
			MenuItemWithImage menuItem = new MenuItemWithImage(text);
			menuItem.Image = image;
			menuItem.MergeType = MenuMerge.MergeItems;
			menuItem.MergeOrder = CurrentMenu.MenuItems.Count;
			CurrentMenu.MenuItems.Add(menuItem);
			return new MenuBuilder(menuItem);
		}
		public MenuItemWithImage StartMenu(string text)
		{
			MenuItemWithImage menuItem = new MenuItemWithImage(text);
			menuItem.MergeType = MenuMerge.MergeItems;
			menuItem.MergeOrder = CurrentMenu.MenuItems.Count;
			if (_current_menu_stack.Count == 1 && !(UnderlyingMenu is ContextMenu))
				menuItem.OwnerDraw = false;
			// Pushes the item without attaching it. The parent receives it on EndMenu.
			CurrentMenuItem = menuItem;
			return menuItem;
		}
		/// <summary>
		/// Leaves the caller's MergeType and MergeOrder on the item untouched.
		/// </summary>
		public MenuItemWithImage StartMenu(MenuItemWithImage menuItem)
		{
			if (_current_menu_stack.Count == 1 && !(UnderlyingMenu is ContextMenu))
				menuItem.OwnerDraw = false;
			CurrentMenuItem = menuItem;
			return menuItem;
		}
		public MenuItemWithImage StartMenu(Image image, string text)
		{
			MenuItemWithImage menuItem = new MenuItemWithImage(text);
			menuItem.Image = image;
			menuItem.MergeType = MenuMerge.MergeItems;
			menuItem.MergeOrder = CurrentMenu.MenuItems.Count;
			CurrentMenuItem = menuItem;
			return menuItem;
		}
		public void EndMenu()
		{
			// Must follow a matching StartMenu, since it casts the popped entry to MenuItem.
			CurrentMenuItem = null;
		}
		public static void FixMergedMenu(Menu menu)
		{
			for (int t = 0; t < menu.MenuItems.Count; t++)
				FixMergedMenuItem(menu.MenuItems[t],t);
		}
		public static void FixMergedMenuItem(MenuItem menuItem,int menuItemIndex)
		{
			menuItem.MergeType = MenuMerge.MergeItems;
			// Sets MergeOrder equal to the item's position at every level of the tree. For
			// example, the third child gets 2.
			menuItem.MergeOrder = menuItem.Index = menuItemIndex;

			for (int t = 0; t < menuItem.MenuItems.Count; t++)
				FixMergedMenuItem(menuItem.MenuItems[t],t);
		}
		public Menu UnderlyingMenu
		{
			// The root passed to the constructor, which is used to tell context menus from menu
			// bars.
			get { return _current_menu_stack[0]; }
		}

		#region Dispose
			public void Dispose()
			{
				
			}
		#endregion
	}
}
