/*
 * Provides a menu item bound to a UserCommand, which serves as the command's user interface. The
 * interface getters report the command's state, while the setters change the menu item's own
 * state. A clone made by CloneMenu shares the same command and is added to that command's list of
 * interfaces alongside the original.
 */
using System;
using System.Windows.Forms;
using melretix.Windows.Forms;

namespace melretix.Windows.Forms {
	/// <summary>
	/// Event data whose Enabled flag starts as true.
	/// </summary>
	public class UserCommandUpdateEventArgs: EventArgs {
		#region Добавляемые свойства
		public bool Enabled = true;
		#endregion
	} // UserCommandUpdateEventArgs



	/// <summary>
	/// Пункт меню, связанный с пользовательской командой.
	/// </summary>
	public class UserCommandMenuItem: MenuItemWithImage, IUserCommandUserInterface {
		#region Добавляемые свойства
		/// <summary>
		/// Set by every constructor; the parameterless one leaves it null, so it must be assigned
		/// before the interface getters or CloneMenu read through it.
		/// </summary>
		public UserCommand UserCommand = null;
		#endregion

		#region Конструкторы
		private void internal_construct(UserCommand command) {
			UserCommand= command;
		}

		public UserCommandMenuItem(): base() {
			internal_construct(null);
		}

		public UserCommandMenuItem(UserCommand command, string text): base(text) {
			internal_construct(command);
		}
		public UserCommandMenuItem(UserCommand command, string text, EventHandler onClick): base(text, onClick) {
			internal_construct(command);
		}

		public UserCommandMenuItem(UserCommand command, string text, MenuItem[] items): base(text, items) {
			internal_construct(command);
		}

		public UserCommandMenuItem(UserCommand command, string text, EventHandler onClick,
			Shortcut shortcut): base(text, onClick, shortcut) {

			internal_construct(command);
		}

		public UserCommandMenuItem(UserCommand command, MenuMerge mergeType, int mergeOrder, Shortcut shortcut,
			string text, EventHandler onClick, EventHandler onPopup, EventHandler onSelect, MenuItem[] items):
			base(mergeType, mergeOrder, shortcut, text, onClick, onPopup, onSelect, items) {

			internal_construct(command);
		}
		#endregion

	    #region Методы-свойства для доступа к изменяемому пользователем состоянию
	    #region IUserCommandUserInterface Members

	    /// <summary>
	    /// Reads the command, not this item, so the getter reports the command's state even if the
	    /// item's own Enabled differs.
	    /// </summary>
	    bool IUserCommandUserInterface.Enabled {
		    get { return UserCommand.Enabled; }
		    set
		    {
			    // The item's state is changed only when it has submenu items or already sits in a
			    // menu; a detached item keeps its state.
			    if(IsParent || Parent != null)
				    Enabled = value;
		    }
	    }

	    bool IUserCommandUserInterface.Checked {
		    get { return UserCommand.Checked; }
		    set
		    {
			    if (IsParent || Parent != null)
				    Checked = value;
		    }
	    }

	    bool IUserCommandUserInterface.Visible {
		    get { return UserCommand.Visible; }
		    set
		    {
			    if (IsParent || Parent != null)
				    Visible = value;
		    }
	    }
	    #endregion
	    #endregion

	    #region Переопределяемые свойства
		public override MenuItem CloneMenu()
		{
			// создает копию самого себя
			UserCommandMenuItem umi= new UserCommandMenuItem();
			// CloneMenu(this) copies the base MenuItem settings; Image and OwnerDraw belong to the
			// derived item and are copied separately.
			umi.CloneMenu(this);
			umi.Image = Image;
			umi.OwnerDraw= OwnerDraw;

			// The clone shares the same UserCommand object instead of receiving a copy.
			umi.UserCommand = UserCommand;
			umi.Enabled = Enabled;
			// и регистрирует копию в клиенте клонируемой команды.
			UserCommand.IUserCommandUserInterfaces.Add(umi);

			return umi;
		} // CloneMenu
		#endregion

		#region Переопределяемые обработчики событий
		protected override void OnClick(EventArgs e) {
			base.OnClick(e);
		}
		#endregion
	} // UserCommandMenuItem
}
