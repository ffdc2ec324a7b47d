/*
 * Composes a MainMenu from a static menu and a dynamic menu. The menu is rebuilt from scratch
 * whenever either one is set, with the static items merged before the dynamic ones.
 */
using System;
using System.Windows.Forms;

namespace melretix.Windows.Forms
{
	[CLSCompliant(false)]
	public class DynamicMainMenu 
	{
		public Menu StaticMenu
		{
			set
			{
				_static_menu = value;
				update_menu();
			}
		}

		public Menu DynamicMenu
		{
			set
			{
				_dynamic_menu = value;
				update_menu();
			}
		}

		public MainMenu Menu
		{
			get
			{
				return _menu;
			}
		}

		void update_menu()
		{
			MainMenu menu = new MainMenu();
			
			if (_static_menu != null)
			{
				menu.MergeMenu(_static_menu);
			}
			// An empty dynamic menu is left out of the merge.
			if (_dynamic_menu != null && _dynamic_menu.MenuItems.Count > 0)
			{
				menu.MergeMenu(_dynamic_menu);
			}
			_menu = menu;
		}

		Menu			_static_menu = new MainMenu();
		Menu			_dynamic_menu = new MainMenu();
		MainMenu		_menu = new MainMenu();
	}
}
