/*
 * Hosts many document views as tabs inside one frame and keeps the view list, the current view and
 * the tab layout in step. Assigning View either adds a new tab in the first leaf or selects the
 * tab that already holds the view. Tab activation events feed back into View, so the current view
 * follows the selected tab. Closing a tab, pressing Ctrl+F4 or closing the frame first makes the
 * target view current and then reuses the single-view closing logic inherited from FrameWithView,
 * which prompts and disposes against View. Saving all documents replaces the tab host with a new
 * one loaded from a layout snapshot and matches views to tabs by position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Crownwood.Magic.Controls;

using melretix.Application.Framework.Documents;
using melretix.Application.Framework.Documents.Collections;
using melretix.Windows.Forms;

using TabbedGroups = melretix.Windows.Forms.TabbedGroups;
using TabControl = Crownwood.Magic.Controls.TabControl;
using TabPage = Crownwood.Magic.Controls.TabPage;

namespace melretix.Application.Framework
{
    /// <summary>
    /// Frame with a tabbed views inside
    /// </summary>
    [melretix.SingletonAttribute]
    public abstract class FrameWithTabbedViews :
        FrameWithView,
        System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// Both constructors create the tab host and add it to the frame's controls before any view
        /// can be assigned.
        /// </summary>
        public FrameWithTabbedViews()
            : base()
        {
            internal_construct();
        }

        public FrameWithTabbedViews(Form mdi_parent)
            : base(mdi_parent)
        {
            internal_construct();
        }

        /// <summary>
        /// Views are kept in the order their tabs were added. SaveAllDocuments relies on this order
        /// matching the tab order across the root leaves.
        /// </summary>
        public IViewCollection TabbedViews
        {
            get { return _views; }
        }

        /// <summary>
        /// Between BeginInit and EndInit, reads return the deferred assignment and writes only
        /// record it. Otherwise reads return CurrentView.
        /// </summary>
        public override ControlView View
        {
            get
            {
                if (_initialization)
                {
                    return _uninitialized_view;
                }
                else
                    return CurrentView;
            }

            set
            {
                // Returning early when the view is already current breaks the loop in which
                // OnViewChanged assigns View = CurrentView. While the frame is closing, selection
                // changes are ignored so that views being torn down are not made current again.
                if (CurrentView != value && !_closing)
                {
                    if (_initialization)
                    {
                        _uninitialized_view = value;
                        return;
                    }

                    // CurrentView is set before the tab work, so AddView and the caption refresh
                    // already see the new view.
                    CurrentView = value;

                    if (value != null)
                    {
                        // A view that is not yet registered gets a new tab in the first root leaf,
                        // titled with the view's name. The tab is then scrolled into sight,
                        // selected and focused.
                        if (!_views.Contains(value))
                        {
                            TabGroupLeaf leaf = _tabbed_groups.RootSequence[0] as TabGroupLeaf;
                            AddView(value);

                            TabPage tab = new TabPage(value.Name, value);
                            leaf.TabPages.Add(tab);
                            TabControl tabCtrl = leaf.GroupControl as TabControl;
                            tabCtrl.MakePageVisible(tab);
                            tabCtrl.SelectedTab = tab;
                            tab.Focus();
                        }
                        else
                        {
                            // A registered view is searched for across every leaf. The leaf
                            // holding it becomes active and its tab is selected and focused.
                            for (int i = 0; i < _tabbed_groups.RootSequence.Count; ++i)
                            {
                                TabGroupLeaf leaf = _tabbed_groups.RootSequence[i] as TabGroupLeaf;
                                TabControl tabCtrl = leaf.GroupControl as TabControl;
                                for (int j = 0; j < tabCtrl.TabPages.Count; ++j)
                                    if (tabCtrl.TabPages[j].Control == value)
                                    {
                                        _tabbed_groups.ActiveLeaf = leaf;
                                        TabPage tab = tabCtrl.TabPages[j];
                                        tabCtrl.MakePageVisible(tab);
                                        tabCtrl.SelectedTab = tab;
                                        tab.Control.Focus();
                                        CurrentView = value;

                                        return;
                                    }
                            }
                        }
                    }
                    else
                    {
                        // Assigning null falls back to the selected tab of the active leaf, if
                        // there is one; otherwise CurrentView stays null from the assignment
                        // above.
                        if (_tabbed_groups.ActiveLeaf != null)
                        {
                            TabControl tabCtrl = _tabbed_groups.ActiveLeaf.GroupControl as TabControl;
                            if (tabCtrl != null)
                            {
                                TabPage tab = tabCtrl.SelectedTab;

                                if (tab != null && tab.Control != null)
                                    CurrentView = tab.Control as ControlView;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The setter calls the base caption update directly instead of the override, so no tab
        /// search or View assignment runs from here.
        /// </summary>
        public ControlView CurrentView
        {
            get
            {
                return _current_view;
            }
            set
            {
                _current_view = value;
                base.OnViewChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Builds a fill-docked tab host in IDE style that shows all tabs. It is wired so that
        /// activation changes drive View and tab close requests go through
        /// tabbed_groups_PageCloseRequest.
        /// </summary>
        private TabbedGroups create_tabbed_groups()
        {
            TabbedGroups res = new TabbedGroups();
            res.Dock = DockStyle.Fill;
            res.Location = new System.Drawing.Point(0, 0);
            res.TabIndex = 0;
            res.Style = Crownwood.Magic.Common.VisualStyle.IDE;
            res.MdiChildActivate += TabbedMdiChildActivate;
            res.DisplayTabMode = Crownwood.Magic.Controls.TabbedGroups.DisplayTabModes.ShowAll;
            res.SaveControls = false;
            res.PageCloseRequest += tabbed_groups_PageCloseRequest;
            return res;
        }

        /// <summary>
        /// Detaches the activation handler and removes the host from the frame, so a replaced host
        /// stops changing View.
        /// </summary>
        private void destroy_tabbed_groups(TabbedGroups tabbedGroups)
        {
            tabbedGroups.MdiChildActivate -= TabbedMdiChildActivate;
            base.Controls.Remove(tabbedGroups);
        }

        /// <summary>
        /// Виртуальный метод, выполняющийся после загрузки View в фрейм.
        /// </summary>
        protected override void InitializeView()
        {
            base.InitializeView();
        }

        /// <summary>
        /// Runs the inherited single-view closing logic, which acts on View and therefore on
        /// CurrentView, so callers set CurrentView to the target tab's view first. If the base does
        /// not cancel, the view leaves the list and its change events no longer reach this frame.
        /// </summary>
        private void CanCloseDocument(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            if (e.Cancel)
                return;

            if (CurrentView != null && _views.Contains(CurrentView))
            {
                _views.Remove(CurrentView);
                CurrentView.ViewChanged -= OnViewChanged;
                if (CurrentView.Document != null)
                {
                    DocumentManager.OpenedDocuments.Remove(View.Document);
                    View.Dispose();
                }
            }

            return;
        }

        /// <summary>
        /// Keeps View on the selected tab of the active leaf after MDI activation and clears it
        /// when no tab is selected. When no views remain, the frame closes itself unless OnClosing
        /// is already removing tabs.
        /// </summary>
        private void TabbedMdiChildActivate(object sender, EventArgs e)
        {
            if (_tabbed_groups.ActiveLeaf != null && _tabbed_groups.ActiveLeaf.GroupControl != null)
            {
                TabControl tabCtrl = _tabbed_groups.ActiveLeaf.GroupControl as TabControl;
                if (tabCtrl != null && tabCtrl.SelectedTab != null)
                {
                    ControlView c = tabCtrl.SelectedTab.Control as ControlView;
                    if (c != null)
                        View = c;
                    // View is assigned before the activation event is raised, so its handlers see
                    // the new view; the caption refresh for that view runs afterwards.
                    OnMdiChildActivate(e);
                    if (c != null)
                        OnViewChanged(c, new EventArgs());
                }
                else
                {
                    View = null;
                }
            }
            else
            {
                View = null;
            }
            if (TabbedViews.Count == 0 && !_suppress_form_close)
                Close();
        }

        /// <summary>
        /// Besides updating the base caption, finds the tab whose control raised the change and
        /// retitles it with MakeTitle. For example, a dirty document named Report in a frame named
        /// Editor gets the title "Report * - Editor".
        /// </summary>
        protected override void OnViewChanged(object sender, EventArgs e)
        {
            base.OnViewChanged(sender, e);
            // Normally has no effect, because the View setter returns at once when the value is
            // already CurrentView.
            View = CurrentView;

            // Update caption
            for (int i = 0; i < _tabbed_groups.RootSequence.Count; ++i)
            {
                TabControl tabCtrl = _tabbed_groups.RootSequence[i].GroupControl as TabControl;
                for (int j = 0; j < tabCtrl.TabPages.Count; ++j)
                {
                    if (tabCtrl.TabPages[j].Control == sender)
                    {
                        var view = sender as ControlView;
                        Document doc = view.Document;

                        if (doc != null)
                        {
                            tabCtrl.TabPages[j].Title = MakeTitle(doc);
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Hides every tab control, then for each view whose document is dirty or has never been
        /// saved (no FullPath) shows its leaf and selects its tab, so the prompt refers to a
        /// visible document. Returns false and stops at that document when a save fails or the user
        /// cancels. Afterwards the host is replaced and the views are reattached by position.
        /// </summary>
        public override bool SaveAllDocuments(bool askToSave)
        {
            bool retVal = true;
            if (CanBeSaved)
            {
                ControlView previousView = View;
                SuspendLayout(); // Arghhh. Sucky flickering
                _tabbed_groups.SaveControls = false;
                // This layout snapshot is taken before tabs are shown and hidden for prompting,
                // and it is used to rebuild the host afterwards.
                byte[] fl = _tabbed_groups.SaveConfigToArray();
                for (int i = 0; i < _tabbed_groups.RootSequence.Count; ++i)
                {
                    TabControl tabCtrl = (TabControl)((TabGroupLeaf)_tabbed_groups.RootSequence[i]).GroupControl;
                    tabCtrl.Visible = false;
                    tabCtrl.Dock = DockStyle.Fill;
                }
                TabGroupLeaf leaf;
                // Views are matched to tabs by position. tabIndex counts within a leaf and moves
                // on to the next leaf once it passes that leaf's tab count. With leaves of two
                // tabs and one tab, the third view lands on leaf 1, tab 0. Null entries in the
                // list still take up a tab position.
                int tabIndex = 0;
                int leafIndex = 0;
                leaf = _tabbed_groups.RootSequence[leafIndex] as TabGroupLeaf;
                for (int k = 0; k < _views.Count; ++k)
                {
                    if (_views[k] != null)
                    {
                        while (tabIndex >= leaf.TabPages.Count)
                        {
                            tabIndex = 0;
                            ++leafIndex;
                            leaf = _tabbed_groups.RootSequence[leafIndex] as TabGroupLeaf;
                        }
                        Document document = _views[k].Document;
                        if (document != null && (document.IsDirty || (document != null && document.FullPath == null)))
                        {
                            TabControl tabCtrl = (TabControl)((TabGroupBase)leaf).GroupControl;
                            tabCtrl.Show();
                            tabCtrl.Visible = true;
                            tabCtrl.SelectedTab = leaf.TabPages[tabIndex];
                            bool save_document = true;
                            bool cancel_document = false;

                            // Without askToSave, and for documents of the Temporary storage type,
                            // this default Yes means the document is saved without a prompt.
                            DialogResult question = DialogResult.Yes; // answer to question will be saved document

                            if (askToSave && DocumentManager.GetStorageType(document.GetType()) != DocumentStorageType.Temporary)
                            {
                                // While the workspace is closing, the dialog offers no Cancel, so
                                // only Yes or No can be chosen.
                                question = MessageBox.Show("This document is unsaved. Whould you like to save it?", "Save document", (Workspace.IsClosing) ? MessageBoxButtons.YesNo : MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

                                if (question == DialogResult.Yes)
                                {
                                    save_document = true;
                                }
                                else if (question == DialogResult.No)
                                {
                                    save_document = false;
                                }
                                else // cancel
                                {
                                    cancel_document = true;
                                    save_document = false;
                                }
                            }
                            if (save_document)
                            {
                                if (!SaveDocument(document))
                                {
                                    retVal = false;
                                    break;
                                }
                            }
                            else if (cancel_document)
                            {
                                retVal = false;
                                break;
                            }
                            tabCtrl.Hide();
                        }
                    }
                    ++tabIndex;
                }
                // The old host is detached and a fresh one is loaded from the snapshot, which
                // restores the layout as it was before tabs were shown for prompting.
                destroy_tabbed_groups(_tabbed_groups);
                TabbedGroups freshGroups = create_tabbed_groups();
                _tabbed_groups = freshGroups;
                freshGroups.SuspendLayout();
                freshGroups.LoadConfigFromArray(fl);
                base.Controls.Add(freshGroups);
                leafIndex = 0;
                tabIndex = 0;
                leaf = freshGroups.RootSequence[leafIndex] as TabGroupLeaf;
                // Reattaches each view to its tab with the same positional walk and refreshes the
                // tab titles. Assigning View here makes each view current in turn.
                for (int i = 0; i < _views.Count; ++i)
                {
                    if (_views[i] != null)
                    {
                        while (tabIndex >= leaf.TabPages.Count)
                        {
                            tabIndex = 0;
                            ++leafIndex;
                            leaf = freshGroups.RootSequence[leafIndex] as TabGroupLeaf;
                        }
                        leaf.TabPages[tabIndex].Control = (ControlView)_views[i];
                        View = (ControlView)_views[i];
                        if (View != null && View.Document != null)
                            leaf.TabPages[tabIndex].Title = MakeTitle(View.Document);
                    }
                    ++tabIndex;
                }
                freshGroups.ResumeLayout();
                // Restores the view that was current before saving, then resumes the layout
                // suspended at the start.
                View = previousView;
                base.ResumeLayout(true);
            }

            return retVal;
        }

        /// <summary>
        /// True when any view holds a document that is dirty or has no FullPath. Unlike the
        /// single-view version, CanBeSaved is not checked.
        /// </summary>
        public override bool DocumentUnsaved
        {
            get
            {
                Document document;

                for (int k = 0; k < _views.Count; ++k)
                {
                    if (_views[k] != null)
                    {
                        document = _views[k].Document;
                        if (document != null && (document.IsDirty || (document != null && document.FullPath == null)))
                        {
                            return true;
                        }
                    }
                }
                
                return false;
            }
        }
        

        /// <summary>
        /// Serializes the tab layout with ASCII encoding and returns it as Base64 text in the form
        /// LoadFrameLayout reads.
        /// </summary>
        public string SaveFrameLayout()
        {
            byte[] buffer_array = _tabbed_groups.SaveConfigToArray(System.Text.Encoding.ASCII);

            return Convert.ToBase64String(buffer_array);
        }

        public void LoadFrameLayout(string layoutBase64String)
        {
            byte[] buffer_array = Convert.FromBase64String(layoutBase64String);

            if (_tabbed_groups == null)
            {
                _tabbed_groups = create_tabbed_groups();
                Controls.AddRange(new Control[] { _tabbed_groups });
            }

            // The activation handler is detached while loading, so activation raised by the load
            // does not reach TabbedMdiChildActivate. That handler would reset View, and it could
            // close the frame while no views are registered.
            _tabbed_groups.MdiChildActivate -= TabbedMdiChildActivate;

            // load config
            _tabbed_groups.LoadConfigFromArray(buffer_array);

            _tabbed_groups.MdiChildActivate += TabbedMdiChildActivate;
        }

        /// <summary>
        /// Registers the view, subscribes to its changes and makes it current, but creates no tab.
        /// The View setter adds the tab after calling this.
        /// </summary>
        public ControlView AddView(ControlView view)
        {
            TabbedViews.Add(view);
            view.ViewChanged += OnViewChanged;
            CurrentView = view;
            InitializeView();
            OnViewChanged(view, new EventArgs());
            return view;
        }

        /// <summary>
        /// Assigning each view in turn gives every unregistered view its own tab, in list order,
        /// and the first view is then selected again. An empty list closes the frame.
        /// </summary>
        public void UpdateFrameLayout(IViewCollection views)
        {
            if (views.Count > 0)
            {
                for (int view_num = 0; view_num < views.Count; ++view_num)
                {
                    View = (ControlView)views[view_num]; ;
                }
                View = (ControlView)views[0];
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Makes the closing tab's view current so the inherited closing logic targets it. A cancel
        /// from that logic is passed back so the tab stays open.
        /// </summary>
        private void tabbed_groups_PageCloseRequest(Crownwood.Magic.Controls.TabbedGroups tg, Crownwood.Magic.Controls.TGCloseRequestEventArgs e)
        {
            CurrentView = e.TabPage.Control as ControlView;
            CancelEventArgs closing_event_args = new CancelEventArgs(false);
            CanCloseDocument(closing_event_args);
            e.Cancel = closing_event_args.Cancel;
        }

        /// <summary>
        /// Asks the active leaf to close its selected page. TryCloseCurrentView runs the closing
        /// checks before calling this.
        /// </summary>
        public void CloseCurrentView()
        {
            if (_tabbed_groups.ActiveLeaf != null)
            {
                _tabbed_groups.ActiveLeaf.CloseCurrentTabPage();
            }
        }

        /// <summary>
        /// Disposes the base form first, then each remaining view from the end of the list,
        /// swallowing exceptions. The flag makes repeated calls do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                try
                {
                    base.Dispose(disposing);

                    // close all views
                    while (_views.Count > 0)
                    {
                        IDisposable disposable = _views[_views.Count - 1] as IDisposable;
                        if (disposable != null)
                        {
                            try
                            {
                                disposable.Dispose();
                            }
                            catch { }
                        }
                        _views.RemoveAt(_views.Count - 1);
                    }
                }
                catch { }
                finally
                {
                    _disposed = true;
                }
            }
        }

        /// <summary>
        /// Closes tabs one at a time through the active leaf's selected tab, running the prompting
        /// close logic for each, and stops at the first cancel. _suppress_form_close keeps
        /// TabbedMdiChildActivate from calling Close again while the tabs disappear.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            _suppress_form_close = true;
            e.Cancel = false;
            // close all views
            while (_views.Count > 0)
            {
                if (_tabbed_groups.ActiveLeaf != null) // may be is impossible
                {
                    TabControl tabCtrl = (TabControl)_tabbed_groups.ActiveLeaf.GroupControl;
                    TabPage tab = tabCtrl.SelectedTab;
                    if (tab != null)
                    {
                        if (tab.Control != null)
                        {
                            ControlView view = tab.Control as ControlView;
                            if (view != null)
                            {
                                // Making the tab's view current lets CanCloseDocument act on it,
                                // and the tab title is refreshed from the frame's Title at the
                                // same time.
                                if (CurrentView != view)
                                {
                                    CurrentView = view;
                                    tab.Title = Title;
                                }
                                CanCloseDocument(e);
                            }
                            if (e.Cancel)
                            {
                                break;
                            }
                            else
                            {
                                _closing = true; // this is needed because CurrentView is changing when document under mdi is changing and then this document is closing
                                if (view != null)
                                {
                                    if (view.Document != null)
                                    {
                                        // Detaching the document from the view is what marks the
                                        // view for removal in the sweep below.
                                        melretix.Application.Framework.Documents.DocumentManager.OpenedDocuments.Remove(view.Document);
                                        view.Document = null;
                                    }
                                    if (view != null)
                                        view.Dispose();
                                }
                                tab.Control.Dispose();
                                tab.Control = null; // Not sure if we have to
                            }
                        }

                        tabCtrl.TabPages.Remove(tab);
                    }
                }

                // Removes and disposes every view whose document is gone. v advances only when
                // nothing was removed, because a removal shifts the next view into slot v.
                for (int v = 0; v < _views.Count; )
                {
                    if (_views[v].Document == null)
                    {
                        if (_views[v] is IDisposable)
                            (_views[v] as IDisposable).Dispose();
                        _views.Remove(_views[v]);
                    }
                    else
                        v ++;
                }
            }
            // whould be cancelled all closings?
            // if is not then there is some documents, that changed, but views of this documents are not click "Cancel" on being closed and all
            // unsaved changes will be lost.
            if (e.Cancel)
            {
                // After a cancel both flags are reset, so the frame stays usable and can again
                // close itself when its last tab goes.
                _suppress_form_close = false;
                _closing = false;
            }

            return;
        }

        /// <summary>
        /// Part of ISupportInitialize. View assignments between BeginInit and EndInit are deferred,
        /// and EndInit applies the last one.
        /// </summary>
        public void BeginInit()
        {
            _initialization = true;
        }

        public void EndInit()
        {
            _initialization = false;
            if (_uninitialized_view != null)
                View = _uninitialized_view;
        }

        /// <summary>
        /// Ctrl+F4 closes the current tab, with prompting, instead of the whole frame. Returning
        /// true marks the key as handled.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            // close window
            if (keyData == (Keys.F4 | Keys.Control))
            {
                TryCloseCurrentView();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        public void TryCloseCurrentView()
        {
            CancelEventArgs closing_arguments = new CancelEventArgs(false);
            // Nothing is closed when the closing logic cancels, for example when the user picks
            // Cancel in the save prompt.
            CanCloseDocument(closing_arguments);
            if (!closing_arguments.Cancel)
            {
                CloseCurrentView();
            }
        }

        #region internal stuff

        /// <summary>
        /// SaveAllDocuments replaces this host with a new one, so code must read this field rather
        /// than keep its own reference to the host.
        /// </summary>
        private TabbedGroups _tabbed_groups;
        private IViewCollection _views = new IViewCollection();
        private ControlView _current_view = null;
        private ControlView _uninitialized_view = null;
        /// <summary>
        /// Set during OnClosing so that emptying the tabs does not trigger a second Close.
        /// </summary>
        private bool _suppress_form_close = false;
        private bool _disposed = false;
        private bool _initialization = false;
        /// <summary>
        /// Once set, it blocks the View setter while tabs are torn down in OnClosing.
        /// </summary>
        private bool _closing = false;

        private void internal_construct()
        {
            _tabbed_groups = create_tabbed_groups();
            Controls.AddRange(new Control[] { _tabbed_groups });
        }
        #endregion
    }

}
