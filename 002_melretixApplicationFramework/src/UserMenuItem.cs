/*
 * WinForms MenuItem that rebuilds generated children each time it pops up. The children list open
 * top-level forms, MDI children, or items from a handler. Each generated child is a UserMenuItem
 * holding a DynamicMenuItem, which supplies its text, check and enabled state and performs its
 * click. On each popup, earlier generated children are removed and new ones are inserted at the
 * configured position, optionally with separators. A separator placeholder gives the item a child
 * when nothing else is there.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;

namespace melretix.Application.Framework {
  public class UserMenuItem : MenuItem {
    /// <summary>
    /// Stays at -1 by default; it is read only in Absolute mode and is then used as the insert
    /// index as is.
    /// </summary>
    private int m_absoluteDynamicMenuItemsPosition = -1;
    private DynamicMenuItemsPosition m_position = DynamicMenuItemsPosition.Last;
    private DynamicMenuItem m_dynamicMenuItem;
    private DynamicMenuItems m_children = DynamicMenuItems.None;
    private DynamicMenuItemsSeparator m_separator = DynamicMenuItemsSeparator.Before;
    private MenuItem m_relativeDynamicMenuItemsPosition;

    public event DynamicMenuItemPopulateEventHandler DynamicMenuItemPopulate;

    public UserMenuItem() {
    }

    public UserMenuItem(string text) : base(text) {
    }

    public UserMenuItem(string text, EventHandler onClick) : base(text, onClick) {
    }

    public UserMenuItem(string text, EventHandler onClick, Shortcut shortcut) : base(text, onClick, shortcut) {
    }

    public UserMenuItem(string text, MenuItem[] items) : base(text, items) {
    }

    public UserMenuItem(MenuMerge mergeType, int mergeOrder, Shortcut shortcut, string text, EventHandler onClick, EventHandler onPopup, EventHandler onSelect, MenuItem[] items) : 
      base(mergeType, mergeOrder, shortcut, text, onClick, onPopup, onSelect, items) {
    }

    [DefaultValue(-1)]
    [Description("Determines the absolute position of any dynamic menu items when DynamicMenuItemsPosition is set to Absolute")]
    [Category("Dynamic Menus")]
    public int DynamicMenuItemsAbsolutePosition {
      get { return m_absoluteDynamicMenuItemsPosition; }
      set { m_absoluteDynamicMenuItemsPosition = value; }
    }

    [DefaultValue(null)]
    [Description("Determines the menu item to place any dynamic menu items after when DynamicMenuItemsPosition is set to Relative")]
    [Category("Dynamic Menus")]
    public MenuItem DynamicMenuItemsRelativePosition {
      get { return m_relativeDynamicMenuItemsPosition; }
      set { m_relativeDynamicMenuItemsPosition = value; }
    }

    [DefaultValue(DynamicMenuItemsPosition.Last)]
    [Description("Determines how dynamic menu items will be positioned")]
    [Category("Dynamic Menus")]
    public DynamicMenuItemsPosition DynamicMenuItemsPosition {
      get { return m_position; }
      set { m_position = value; }
    }

    [Description("Determines what kind of dynamic menu items will be added")]
    [Category("Dynamic Menus")]
    [DefaultValue(DynamicMenuItems.None)]
    public DynamicMenuItems DynamicMenuItems {
      get { return m_children; }
      // Changing the mode removes all generated children. For any mode but None, a placeholder
      // separator is added so the item has a submenu whose popup starts generation. The
      // placeholder carries a DynamicMenuItem, so the next popup clears it like any generated
      // item.
      set {
        m_children = value;
        ClearOldDynamicItems();
        if (m_children != DynamicMenuItems.None) {
          UserMenuItem sentinel = new UserMenuItem();
          sentinel.m_dynamicMenuItem = new SeparatorData();
          MenuItems.Add(sentinel);
        }
      }
    }

    [DefaultValue(DynamicMenuItemsSeparator.Before)]
    [Category("Dynamic Menus")]
    [Description("Determines where separators will be placed when dynamic menu items are added")]
    public DynamicMenuItemsSeparator DynamicMenuItemsSeparator {
      get { return m_separator; }
      set { m_separator = value; }
    }

    private MenuItem CreateDynamicItem(DynamicMenuItem data) {
      // Created through ResolvingActivator from the runtime type, so a subclass gets children of
      // its own type. The data object is kept for OnClick, and the text, check and enabled state
      // are copied from it once.
      UserMenuItem ret = (UserMenuItem)ResolvingActivator.CreateInstance(GetType());
      ret.m_dynamicMenuItem = data;
      ret.Text = data.Text;
      ret.Checked = data.Checked;
      ret.Enabled = data.Enabled;
      return ret;
    }

    /// <summary>
    /// Chooses the source by mode. With None, or a Custom handler that sets nothing,
    /// DynamicMenuItems stays null and becomes an empty array.
    /// </summary>
    private ICollection CreateDynamicItems() {
      DynamicMenuItemPopulateEventArgs e = new DynamicMenuItemPopulateEventArgs();
      switch (m_children) {
        case DynamicMenuItems.FormsCollection:  FormsCollectionItems(e); break;
        case DynamicMenuItems.MdiChildren:      MdiCollectionItems(e); break;
        case DynamicMenuItems.Custom:           OnDynamicMenuItemPopulate(e); break;
      }
      return e.DynamicMenuItems ?? new MenuItem[] { };
    }

    /// <summary>
    /// Copies the children first so that removals don't change the collection being looped over.
    /// Only children carrying a DynamicMenuItem are removed, which means generated entries and
    /// placeholders, so hand-added items stay.
    /// </summary>
    private void ClearOldDynamicItems() {
      MenuItem[] mis = new MenuItem[MenuItems.Count];
      MenuItems.CopyTo(mis, 0);
      foreach (MenuItem mi in mis) {
        UserMenuItem umi = mi as UserMenuItem;
        if (umi != null && umi.m_dynamicMenuItem != null)
          MenuItems.Remove(mi);
      }
    }

    /// <summary>
    /// Keeps visible forms whose TopLevel equals requireTopLevelValue, numbering them from 1 and
    /// checking the active one. Beyond nine, the list is cut to the first nine plus a More Windows
    /// entry that holds all of them; for example, 12 forms give items 1 to 9 and a tenth entry
    /// opening a dialog listing all 12.
    /// </summary>
    private void CommonFormsLogic(DynamicMenuItemPopulateEventArgs e, ICollection realForms, Form activeForm, bool requireTopLevelValue) {
      IList forms = new ArrayList();
      int index = 1;
      foreach (Form f in realForms)
      {
        if (f.Visible && requireTopLevelValue == f.TopLevel)
        {
          DynamicMenuItem item = new ActivateFormData(f, index, f == activeForm);
          index++;
          forms.Add(item);
        }
      }
      if (forms.Count > 9) {
        IList tmp = new ArrayList();
        for (int i = 0; i < 9; ++i)
          tmp.Add(forms[i]);
        tmp.Add(new MoreWindowsData(forms));
        forms = tmp;
      }
      e.DynamicMenuItems = forms;
    }

    private void FormsCollectionItems(DynamicMenuItemPopulateEventArgs e) {
      // Uses the application-wide form list, marks the form that owns this menu's MainMenu as
      // active, and counts only top-level forms.
      CommonFormsLogic(e, UserApplicationContext.Forms, GetMainMenu().GetForm(), true);
    }

    private void MdiCollectionItems(DynamicMenuItemPopulateEventArgs e) {
      // MDI children are not top-level, hence false, and the active one is the owner form's
      // ActiveMdiChild.
      Form activeForm = GetMainMenu().GetForm().ActiveMdiChild;
      Form[] mdiChildren = GetMainMenu().GetForm().MdiChildren;
      CommonFormsLogic(e, mdiChildren, activeForm, false);
    }



    /// <summary>
    /// Raised only in Custom mode; every object a handler puts in e.DynamicMenuItems must be a
    /// DynamicMenuItem, because PopulateDynamicItems casts each one.
    /// </summary>
    protected virtual void OnDynamicMenuItemPopulate(DynamicMenuItemPopulateEventArgs e) {
      if (DynamicMenuItemPopulate != null) {
        DynamicMenuItemPopulate(this, e);
      }
    }

    /// <summary>
    /// Children are rebuilt before the base raises Popup, so Popup handlers already see the new
    /// items.
    /// </summary>
    protected override void OnPopup(EventArgs e) {
      ClearOldDynamicItems();
      PopulateDynamicItems();
      base.OnPopup(e);
    }

    /// <summary>
    /// A generated child runs its data object's action first, then the normal Click event.
    /// </summary>
    protected override void OnClick(EventArgs e) {
      if (m_dynamicMenuItem != null)
        m_dynamicMenuItem.PerformClick();
      base.OnClick(e);
    }

    private void PopulateDynamicItems() {
      ICollection items = CreateDynamicItems();
      // When there is nothing to show, only a placeholder is added if the submenu is now empty, so
      // the item keeps a child; no separators are added.
      if (items.Count == 0) {
        if (MenuItems.Count == 0) {
          UserMenuItem sentinel = new UserMenuItem();
          sentinel.m_dynamicMenuItem = new SeparatorData();
          MenuItems.Add(sentinel);
        }
        return;
      }
      // The index counts only the children left after clearing. With three static items, Last
      // gives 3 and First gives 0.
      int position = 0;
      switch (m_position) {
        case DynamicMenuItemsPosition.Absolute: position = m_absoluteDynamicMenuItemsPosition; break;
        case DynamicMenuItemsPosition.First: position = 0; break;
        case DynamicMenuItemsPosition.Last: position = MenuItems.Count; break;
        // If the relative item is null, the index stays 0; otherwise items go after it, or at 0 if it is missing.
        case DynamicMenuItemsPosition.Relative: if (m_relativeDynamicMenuItemsPosition != null) { position = MenuItems.IndexOf(m_relativeDynamicMenuItemsPosition) + 1; } break;
      }
      // Each insert advances position to keep the order. With Before and two items at index 3, the
      // separator lands at 3 and the items at 4 and 5.
      if (m_separator == DynamicMenuItemsSeparator.Before ||
          m_separator == DynamicMenuItemsSeparator.Both) {
        MenuItems.Add(position, CreateDynamicItem(new SeparatorData()));
        ++position;
      }
      foreach (DynamicMenuItem dmi in items) {
        MenuItems.Add(position, CreateDynamicItem(dmi));
        ++position;
      }
      if (m_separator == DynamicMenuItemsSeparator.After ||
          m_separator == DynamicMenuItemsSeparator.Both) {
        MenuItems.Add(position, CreateDynamicItem(new SeparatorData()));
        ++position;
      }
    }
    /// <summary>
    /// Generated separator: WinForms draws a "-" caption as a separator line, and clicking it does
    /// nothing.
    /// </summary>
    private class SeparatorData : DynamicMenuItem {
      public override string Text {
        get { return "-"; }
      }

      public override void PerformClick() {
      }
    }

    private class ActivateFormData : DynamicMenuItem {
      private int index;
      private Form form;
      private bool active;
      public override string Text {
        get {
          // The & makes the number the access key; for example, index 3 and a form titled Report
          // give "&3 Report", shown with 3 underlined.
          return "&" + index + " " + form.Text;
        }
      }
      public override bool Checked {
        get { return active; }
      }
      public string ShortText {
        get {
          return form.Text;
        }
      }
      public ActivateFormData(Form form, int index, bool active) {
        this.index = index;
        this.active = active;
        this.form = form;
      }

      public override void PerformClick() {
        // Posts the activation to the form's thread with BeginInvoke, so it runs after the menu
        // click has been handled. A minimized form is restored before it is activated.
        form.BeginInvoke(new MethodInvoker(ActivateAndRestore));
      }
      private void ActivateAndRestore() {
        if (form.WindowState == FormWindowState.Minimized) {
          form.WindowState = FormWindowState.Normal;
        }
        form.Activate();
      }
    }
    private class MoreWindowsData : DynamicMenuItem {
      private IList forms;
      public MoreWindowsData(IList forms) {
        this.forms = forms;
      }
      public override string Text {
        get { return "&More Windows..."; }
      }

      /// <summary>
      /// Opens a modal dialog with the full list, including the nine forms already shown in the
      /// menu.
      /// </summary>
      public override void PerformClick() {
        MoreWindowsDialog mwd = new MoreWindowsDialog();
        mwd.SetWindowList(forms);
        mwd.ShowDialog();
      }
    }
  }

  /// <summary>
  /// Data behind one generated menu entry. Subclasses supply the caption and click action and may
  /// override Checked and Enabled, which default to unchecked and enabled.
  /// </summary>
  public abstract class DynamicMenuItem {
    public abstract string Text {
      get;
    }
    public abstract void PerformClick();
    public virtual bool Checked {
      get { return false; }
    }
    public virtual bool Enabled {
      get { return true; }
    }
    protected DynamicMenuItem() {
    }
  }
}
