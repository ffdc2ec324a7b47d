// Stand-in for the tabbed groups of the Crownwood Magic library (Crownwood.Magic.Controls:
// TabbedGroups, TabGroupSequence, TabGroupLeaf, TGCloseRequestEventArgs), written from their
// callers in melretix: MainForm (tabbed workspace), FrameWithTabbedViews and TabbedGroups. The root
// sequence holds leaves placed side by side; each leaf is a TabControl. The layout (leaves, page
// titles, selections) is saved to and loaded from XML.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Crownwood.Magic.Common;

namespace Crownwood.Magic.Controls
{
    public delegate void TabControlCreatedHandler(TabbedGroups tg, TabControl tc);

    public delegate void PageCloseRequestHandler(TabbedGroups tg, TGCloseRequestEventArgs e);

    /// <summary>The user asks to close TabPage; setting Cancel keeps it.</summary>
    public class TGCloseRequestEventArgs : CancelEventArgs
    {
        public TGCloseRequestEventArgs(TabPage tabPage)
        {
            TabPage = tabPage;
        }

        public TabPage TabPage { get; }
    }

    public abstract class TabGroupBase
    {
        /// <summary>The control that shows the group.</summary>
        public abstract Control GroupControl { get; }
    }

    /// <summary>A group of pages shown by one TabControl.</summary>
    public class TabGroupLeaf : TabGroupBase
    {
        private readonly TabControl _tab_control = new TabControl();

        internal TabGroupLeaf(TabbedGroups owner)
        {
            _tab_control.Style = owner.Style;
            _tab_control.Enter += delegate { owner.ActiveLeaf = this; };
            _tab_control.SelectionChanged += delegate { owner.ActiveLeaf = this; };
            _tab_control.PageCloseClick += (tc, page) => owner.RequestPageClose(this, page);
        }

        public override Control GroupControl { get { return _tab_control; } }

        public TabPageCollection TabPages { get { return _tab_control.TabPages; } }

        /// <summary>Closes the selected page (the page and what it shows are disposed).</summary>
        public void CloseCurrentTabPage()
        {
            TabPage page = _tab_control.SelectedTab;
            if (page != null)
                ClosePage(page);
        }

        internal void ClosePage(TabPage page)
        {
            _tab_control.TabPages.Remove(page);
            page.Dispose();
        }
    }

    /// <summary>The groups of a TabbedGroups, in order from left to right.</summary>
    public class TabGroupSequence
    {
        private readonly TabbedGroups _owner;
        internal readonly List<TabGroupLeaf> Leaves = new List<TabGroupLeaf>();

        internal TabGroupSequence(TabbedGroups owner)
        {
            _owner = owner;
        }

        public int Count { get { return Leaves.Count; } }

        public TabGroupBase this[int index] { get { return Leaves[index]; } }

        /// <summary>Closes every group with its pages; one empty group is left to take new pages.</summary>
        public void Clear()
        {
            _owner.RemoveLeaves();
            _owner.AddLeaf();
        }
    }

    public class TabbedGroups : Panel
    {
        /// <summary>Which groups show their tabs.</summary>
        public enum DisplayTabModes
        {
            /// <summary>Every group shows its tab strip (the Windows Forms tab control always does).</summary>
            ShowAll
        }

        private readonly TabGroupSequence _root;
        private VisualStyle _style;
        private TabGroupLeaf _active_leaf;

        public TabbedGroups() : this(VisualStyle.Plain) { }

        public TabbedGroups(VisualStyle style)
        {
            _style = style;
            _root = new TabGroupSequence(this);
            AddLeaf();
        }

        public event TabControlCreatedHandler TabControlCreated;

        public event PageCloseRequestHandler PageCloseRequest;

        public VisualStyle Style
        {
            get { return _style; }
            set
            {
                _style = value;
                foreach (TabGroupLeaf leaf in _root.Leaves)
                    ((TabControl)leaf.GroupControl).Style = value;
            }
        }

        public DisplayTabModes DisplayTabMode { get; set; } = DisplayTabModes.ShowAll;

        /// <summary>Whether a saved layout carries the pages' controls (by type, recreated with their
        /// parameterless constructor on load). Without it loaded pages come back empty, for the
        /// caller to fill.</summary>
        public bool SaveControls { get; set; } = true;

        public TabGroupSequence RootSequence { get { return _root; } }

        /// <summary>The group last focused or selected in; the first group when that one is gone.</summary>
        public TabGroupLeaf ActiveLeaf
        {
            get
            {
                if (_active_leaf != null && _root.Leaves.Contains(_active_leaf))
                    return _active_leaf;
                return _root.Leaves.Count > 0 ? _root.Leaves[0] : null;
            }
            set { _active_leaf = value; }
        }

        internal TabGroupLeaf AddLeaf()
        {
            TabGroupLeaf leaf = new TabGroupLeaf(this);
            _root.Leaves.Add(leaf);
            Controls.Add(leaf.GroupControl);
            PerformLayout();
            TabControlCreated?.Invoke(this, (TabControl)leaf.GroupControl);
            return leaf;
        }

        internal void RemoveLeaves()
        {
            foreach (TabGroupLeaf leaf in _root.Leaves)
            {
                Controls.Remove(leaf.GroupControl);
                leaf.GroupControl.Dispose();
            }
            _root.Leaves.Clear();
        }

        internal void RequestPageClose(TabGroupLeaf leaf, TabPage page)
        {
            TGCloseRequestEventArgs e = new TGCloseRequestEventArgs(page);
            PageCloseRequest?.Invoke(this, e);
            if (!e.Cancel)
                leaf.ClosePage(page);
        }

        /// <summary>Places the groups side by side in equal widths; a group the caller docked keeps
        /// its docking.</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int count = _root.Leaves.Count;
            for (int i = 0; i < count; i++)
            {
                Control control = _root.Leaves[i].GroupControl;
                if (control.Dock == DockStyle.None)
                    control.SetBounds(ClientSize.Width * i / count, 0, ClientSize.Width / count, ClientSize.Height);
            }
        }

        public byte[] SaveConfigToArray()
        {
            return SaveConfigToArray(Encoding.Unicode);
        }

        public byte[] SaveConfigToArray(Encoding encoding)
        {
            MemoryStream stream = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = encoding;
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement("TabbedGroups");
                writer.WriteAttributeString("Active", _root.Leaves.IndexOf(ActiveLeaf).ToString());
                foreach (TabGroupLeaf leaf in _root.Leaves)
                {
                    TabControl tabs = (TabControl)leaf.GroupControl;
                    writer.WriteStartElement("Leaf");
                    writer.WriteAttributeString("Selected", tabs.SelectedIndex.ToString());
                    for (int i = 0; i < tabs.TabPages.Count; i++)
                    {
                        TabPage page = tabs.TabPages[i];
                        writer.WriteStartElement("Page");
                        writer.WriteAttributeString("Title", page.Title);
                        if (SaveControls && page.Control != null)
                            writer.WriteAttributeString("Control", page.Control.GetType().AssemblyQualifiedName);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            return stream.ToArray();
        }

        /// <summary>Replaces the groups and pages with those of a layout SaveConfigToArray wrote.</summary>
        public void LoadConfigFromArray(byte[] data)
        {
            XmlDocument document = new XmlDocument();
            document.Load(new MemoryStream(data));
            XmlElement root = document.DocumentElement;
            RemoveLeaves();
            foreach (XmlElement leafElement in root.SelectNodes("Leaf"))
            {
                TabGroupLeaf leaf = AddLeaf();
                foreach (XmlElement pageElement in leafElement.SelectNodes("Page"))
                {
                    TabPage page = new TabPage(pageElement.GetAttribute("Title"));
                    if (SaveControls && pageElement.HasAttribute("Control"))
                        page.Control = (Control)Activator.CreateInstance(Type.GetType(pageElement.GetAttribute("Control"), true));
                    leaf.TabPages.Add(page);
                }
                int selected = int.Parse(leafElement.GetAttribute("Selected"));
                if (selected >= 0 && selected < leaf.TabPages.Count)
                    ((TabControl)leaf.GroupControl).SelectedIndex = selected;
            }
            if (_root.Leaves.Count == 0)
                AddLeaf();
            int active = int.Parse(root.GetAttribute("Active"));
            ActiveLeaf = active >= 0 && active < _root.Leaves.Count ? _root.Leaves[active] : null;
        }
    }
}
