// Stand-in for the tab control and tab page of the Crownwood Magic library (Crownwood.Magic.Controls),
// written from their callers in melretix: MainForm (workspace selector, tabbed documents),
// FrameWithTabbedViews, TabbedGroups and TabControlWithReordering. It is the Windows Forms tab
// control; a page shows one control filling it.
using System;
using System.Collections;
using System.Windows.Forms;
using Crownwood.Magic.Common;

namespace Crownwood.Magic.Controls
{
    public class TabPage : System.Windows.Forms.TabPage
    {
        private Control _control;

        public TabPage(string title) : base(title) { }

        public TabPage(string title, Control control) : base(title)
        {
            Control = control;
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>The control the page shows, filling it; a form is shown as a borderless child
        /// window. Setting another control takes the old one off the page without disposing it.</summary>
        public Control Control
        {
            get { return _control; }
            set
            {
                if (_control == value)
                    return;
                if (_control != null && Controls.Contains(_control))
                    Controls.Remove(_control);
                _control = value;
                if (value == null)
                    return;
                Form form = value as Form;
                if (form != null)
                {
                    form.TopLevel = false;
                    form.FormBorderStyle = FormBorderStyle.None;
                }
                value.Dock = DockStyle.Fill;
                Controls.Add(value);
                value.Visible = true;
            }
        }
    }

    public class TabControl : System.Windows.Forms.TabControl
    {
        // Named in full: inside this class the bare name is the Windows Forms nested collection.
        private readonly Crownwood.Magic.Controls.TabPageCollection _pages;
        private System.Windows.Forms.TabPage _reported_selection;

        public TabControl()
        {
            _pages = new Crownwood.Magic.Controls.TabPageCollection(this);
        }

        // How the strip is drawn. The Windows Forms strip draws itself: it scrolls with arrows when
        // the tabs overflow and keeps its own border, so these are kept for the callers to read.
        public VisualStyle Style { get; set; } = VisualStyle.Plain;
        public bool ShrinkPagesToFit { get; set; } = true;
        public bool ShowArrows { get; set; }
        public bool IDEPixelArea { get; set; }
        public bool IDEPixelBorder { get; set; }

        /// <summary>Raised once each time another page (or none) becomes the selected one, whether by
        /// the user, by SelectedTab/SelectedIndex, or by adding or removing pages.</summary>
        public event EventHandler SelectionChanged;

        /// <summary>Raised when the focus enters a page or the control it shows.</summary>
        public event EventHandler PageGotFocus;

        /// <summary>Raised on a middle click on a tab: the user asks to close that page.</summary>
        internal event Action<TabControl, TabPage> PageCloseClick;

        public new Crownwood.Magic.Controls.TabPageCollection TabPages { get { return _pages; } }

        // The setters report the change themselves: Windows Forms raises SelectedIndexChanged only
        // once the control has a window handle.
        public new TabPage SelectedTab
        {
            get { return base.SelectedTab as TabPage; }
            set { base.SelectedTab = value; CheckSelection(); }
        }

        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set { base.SelectedIndex = value; CheckSelection(); }
        }

        /// <summary>Brings the page's tab into view. The Windows Forms strip scrolls the selected tab
        /// into view by itself, and the callers select the page next, so nothing is left to do.</summary>
        public void MakePageVisible(TabPage page)
        {
        }

        internal void CheckSelection()
        {
            if (base.SelectedTab != _reported_selection)
            {
                _reported_selection = base.SelectedTab;
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            CheckSelection();
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Enter += Page_Enter;
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            e.Control.Enter -= Page_Enter;
            base.OnControlRemoved(e);
        }

        private void Page_Enter(object sender, EventArgs e)
        {
            PageGotFocus?.Invoke(this, e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Middle)
                return;
            for (int i = 0; i < _pages.Count; i++)
                if (GetTabRect(i).Contains(e.Location))
                {
                    PageCloseClick?.Invoke(this, _pages[i]);
                    return;
                }
        }
    }

    /// <summary>The pages of a TabControl.</summary>
    public class TabPageCollection : ICollection
    {
        private readonly TabControl _owner;

        internal TabPageCollection(TabControl owner)
        {
            _owner = owner;
        }

        private System.Windows.Forms.TabControl.TabPageCollection Pages
        {
            get { return ((System.Windows.Forms.TabControl)_owner).TabPages; }
        }

        public int Count { get { return Pages.Count; } }

        public TabPage this[int index] { get { return (TabPage)Pages[index]; } }

        public TabPage Add(TabPage page)
        {
            Pages.Add(page);
            _owner.CheckSelection();
            return page;
        }

        public void Remove(TabPage page)
        {
            Pages.Remove(page);
            _owner.CheckSelection();
        }

        public void RemoveAt(int index)
        {
            Pages.RemoveAt(index);
            _owner.CheckSelection();
        }

        public int IndexOf(TabPage page) { return Pages.IndexOf(page); }

        public IEnumerator GetEnumerator() { return Pages.GetEnumerator(); }
        public void CopyTo(Array array, int index) { ((ICollection)Pages).CopyTo(array, index); }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return this; } }
    }
}
