// Stand-in for the docking manager of the Crownwood Magic library (Crownwood.Magic.Docking:
// DockingManager, Content, ContentCollection), written from its callers in melretix: MainForm,
// Frame and Layout. Each content is a control with a title; a shown content is a tab of the zone
// docked to its side of the form (a panel with a caption, a close button and a splitter), placed
// inside OuterControl and outside InnerControl. The layout (sides, sizes, shown contents) is saved
// to and loaded from XML.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Crownwood.Magic.Common;

namespace Crownwood.Magic.Docking
{
    /// <summary>A control the docking manager can show docked to a side of the form.</summary>
    public class Content
    {
        internal readonly Control Control;
        internal readonly string Title;
        internal DockStyle Side = DockStyle.Left;
        internal System.Windows.Forms.TabPage Page;   // set while the content is shown

        /// <summary>A content of manager's; it is registered by Contents.Add.</summary>
        public Content(DockingManager manager, Control control, string title)
        {
            Control = control;
            Title = title;
        }

        /// <summary>The icon of the content's tab.</summary>
        public Image Image { get; set; }

        /// <summary>Selects the shown content's tab in its zone and focuses it; a hidden content stays
        /// hidden.</summary>
        public void BringToFront()
        {
            if (Page == null)
                return;
            ((System.Windows.Forms.TabControl)Page.Parent).SelectedTab = Page;
            Control.Focus();
        }
    }

    public class ContentCollection
    {
        private readonly DockingManager _manager;
        internal readonly List<Content> Items = new List<Content>();

        internal ContentCollection(DockingManager manager)
        {
            _manager = manager;
        }

        public Content Add(Content content)
        {
            Items.Add(content);
            return content;
        }

        public Content Add(Control control, string title)
        {
            return Add(new Content(_manager, control, title));
        }

        /// <summary>The content of that title, or null.</summary>
        public Content this[string title]
        {
            get { return Items.Find(c => c.Title == title); }
        }
    }

    public class DockingManager
    {
        private readonly ContainerControl _container;
        private readonly Dictionary<DockStyle, Zone> _zones = new Dictionary<DockStyle, Zone>();
        private Control _inner_control, _outer_control;

        public DockingManager(ContainerControl container, VisualStyle vs)
        {
            _container = container;
            Style = vs;
            Contents = new ContentCollection(this);
        }

        public VisualStyle Style { get; }

        public ContentCollection Contents { get; }

        /// <summary>The control (docked to fill) the zones stay outside of.</summary>
        public Control InnerControl
        {
            get { return _inner_control; }
            set { _inner_control = value; PlaceZones(); }
        }

        /// <summary>The control (a bar at the form's edge) the zones stay inside of.</summary>
        public Control OuterControl
        {
            get { return _outer_control; }
            set { _outer_control = value; PlaceZones(); }
        }

        /// <summary>Set by LoadConfigFromArray when the layout could not be read or names contents
        /// that are not registered: the caller should load a default layout instead.</summary>
        public bool LayoutMustBeResetted { get; private set; }

        public void ShowContent(Content content)
        {
            if (content.Page != null)
                return;
            Zone zone = GetZone(content.Side);
            content.Page = new System.Windows.Forms.TabPage(content.Title);
            if (content.Image != null)
            {
                zone.Tabs.ImageList.Images.Add(content.Image);
                content.Page.ImageIndex = zone.Tabs.ImageList.Images.Count - 1;
            }
            content.Control.Dock = DockStyle.Fill;
            content.Page.Controls.Add(content.Control);
            zone.Tabs.TabPages.Add(content.Page);
            zone.Tabs.SelectedTab = content.Page;
            zone.UpdateShown();
        }

        internal void HideContent(Content content)
        {
            if (content.Page == null)
                return;
            Zone zone = _zones[content.Side];
            zone.Tabs.TabPages.Remove(content.Page);
            content.Page.Controls.Remove(content.Control);   // kept for the next ShowContent
            content.Page.Dispose();
            content.Page = null;
            zone.UpdateShown();
        }

        private Zone GetZone(DockStyle side)
        {
            Zone zone;
            if (!_zones.TryGetValue(side, out zone))
            {
                zone = new Zone(this, side);
                _zones.Add(side, zone);
                PlaceZone(zone);
            }
            return zone;
        }

        private void PlaceZones()
        {
            foreach (Zone zone in _zones.Values)
                PlaceZone(zone);
        }

        /// <summary>Puts the zone and its splitter in the form's controls just inside OuterControl
        /// (or just outside InnerControl): Windows Forms docks a control further out the later it
        /// stands in the collection.</summary>
        private void PlaceZone(Zone zone)
        {
            Control.ControlCollection controls = _container.Controls;
            if (!controls.Contains(zone))
            {
                controls.Add(zone.Splitter);
                controls.Add(zone);
            }
            int index;
            if (_outer_control != null && controls.Contains(_outer_control))
                index = controls.GetChildIndex(_outer_control);
            else if (_inner_control != null && controls.Contains(_inner_control))
                index = controls.GetChildIndex(_inner_control) + 1;
            else
                return;
            controls.SetChildIndex(zone, index);
            controls.SetChildIndex(zone.Splitter, index);
        }

        internal Content ContentOf(System.Windows.Forms.TabPage page)
        {
            return Contents.Items.Find(c => c.Page == page && page != null);
        }

        public byte[] SaveConfigToArray(Encoding encoding)
        {
            MemoryStream stream = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = encoding;
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement("DockingManager");
                foreach (Zone zone in _zones.Values)
                {
                    writer.WriteStartElement("Zone");
                    writer.WriteAttributeString("Side", zone.Dock.ToString());
                    writer.WriteAttributeString("Size", (zone.Dock == DockStyle.Left || zone.Dock == DockStyle.Right ? zone.Width : zone.Height).ToString());
                    writer.WriteAttributeString("Selected", zone.Tabs.SelectedIndex.ToString());
                    writer.WriteEndElement();
                }
                // Shown contents first, in their tab order, so loading rebuilds the same tabs.
                List<Content> ordered = new List<Content>();
                foreach (Zone zone in _zones.Values)
                    foreach (System.Windows.Forms.TabPage page in zone.Tabs.TabPages)
                        ordered.Add(ContentOf(page));
                foreach (Content content in Contents.Items)
                    if (content.Page == null)
                        ordered.Add(content);
                foreach (Content content in ordered)
                {
                    writer.WriteStartElement("Content");
                    writer.WriteAttributeString("Title", content.Title);
                    writer.WriteAttributeString("Side", content.Side.ToString());
                    writer.WriteAttributeString("Visible", (content.Page != null).ToString());
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            return stream.ToArray();
        }

        /// <summary>Shows, hides and places the contents as a layout SaveConfigToArray wrote says.
        /// A layout that cannot be read changes nothing; it, or one naming a content not registered,
        /// sets LayoutMustBeResetted.</summary>
        public void LoadConfigFromArray(byte[] data)
        {
            LayoutMustBeResetted = false;
            XmlDocument document = new XmlDocument();
            try
            {
                document.Load(new MemoryStream(data));
            }
            catch (XmlException)
            {
                LayoutMustBeResetted = true;
                return;
            }
            foreach (Content content in Contents.Items)
                HideContent(content);
            foreach (XmlElement element in document.DocumentElement.SelectNodes("Content"))
            {
                Content content = Contents[element.GetAttribute("Title")];
                if (content == null)
                {
                    LayoutMustBeResetted = true;
                    continue;
                }
                content.Side = (DockStyle)Enum.Parse(typeof(DockStyle), element.GetAttribute("Side"));
                if (bool.Parse(element.GetAttribute("Visible")))
                    ShowContent(content);
            }
            foreach (XmlElement element in document.DocumentElement.SelectNodes("Zone"))
            {
                Zone zone = GetZone((DockStyle)Enum.Parse(typeof(DockStyle), element.GetAttribute("Side")));
                int size = int.Parse(element.GetAttribute("Size"));
                if (zone.Dock == DockStyle.Left || zone.Dock == DockStyle.Right)
                    zone.Width = size;
                else
                    zone.Height = size;
                int selected = int.Parse(element.GetAttribute("Selected"));
                if (selected >= 0 && selected < zone.Tabs.TabPages.Count)
                    zone.Tabs.SelectedIndex = selected;
            }
        }
    }

    /// <summary>The panel docked to one side of the form that shows the contents placed there, as
    /// tabs under a caption with a close button; a splitter beside it resizes it. It is hidden while
    /// it shows nothing.</summary>
    internal class Zone : Panel
    {
        internal readonly System.Windows.Forms.TabControl Tabs = new System.Windows.Forms.TabControl();
        internal readonly Splitter Splitter = new Splitter();
        private readonly Label _caption = new Label();

        internal Zone(DockingManager manager, DockStyle side)
        {
            Dock = side;
            Splitter.Dock = side;
            if (side == DockStyle.Left || side == DockStyle.Right)
                Width = 200;
            else
                Height = 150;
            Tabs.Dock = DockStyle.Fill;
            Tabs.ImageList = new ImageList();
            Tabs.SelectedIndexChanged += delegate { _caption.Text = Tabs.SelectedTab?.Text; };
            Panel header = new Panel();
            header.Dock = DockStyle.Top;
            header.Height = 18;
            _caption.Dock = DockStyle.Fill;
            _caption.TextAlign = ContentAlignment.MiddleLeft;
            Label close = new Label();
            close.Text = "x";
            close.TextAlign = ContentAlignment.MiddleCenter;
            close.BorderStyle = BorderStyle.FixedSingle;
            close.Dock = DockStyle.Right;
            close.Width = 18;
            close.Click += delegate
            {
                Content content = manager.ContentOf(Tabs.SelectedTab);
                if (content != null)
                    manager.HideContent(content);
            };
            header.Controls.Add(_caption);
            header.Controls.Add(close);
            Controls.Add(Tabs);
            Controls.Add(header);
            UpdateShown();
        }

        internal void UpdateShown()
        {
            _caption.Text = Tabs.SelectedTab?.Text;
            Visible = Splitter.Visible = Tabs.TabPages.Count > 0;
        }
    }
}
