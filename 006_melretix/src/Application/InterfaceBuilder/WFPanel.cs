/*
 * Wraps a single System.Windows.Forms.Panel so it can be driven through the
 * Panel<WFControlFactory> base type. Every setting, child and event handler is forwarded to that
 * one native panel. Children arrive through the AddControl override, which unwraps each child to
 * its own native control through IWFControl and adds it to the wrapped panel. Configuration uses
 * selector-keyed indexers whose getters assign a value and return the same wrapper, so calls
 * chain. The event indexers work the same way but append handlers. The wrapped panel is the only
 * state; it is created with the wrapper and exposed through the Control property.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Design;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using melretix;
using melretix.Collections;
using melretix.Collections.Specialized;
namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// Implementing IWFControl lets one WFPanel sit inside another: the outer panel's AddControl
    /// reads the inner panel's Control property and adds the inner native panel.
    /// </summary>
    internal class WFPanel : Panel<WFControlFactory>, IWFControl
    {
        #region WFControl Implementation
        /// <summary>
        /// The native panel that holds every piece of real state. As a field initializer it exists
        /// before the constructor body runs, and nothing here reassigns it.
        /// </summary>
        System.Windows.Forms.Panel _WFPanel = new System.Windows.Forms.Panel();
        /// <summary>
        /// Sets the defaults before any caller configures the panel. Both can be changed later
        /// through the Dock and AutoSize indexers. Handlers added afterwards through
        /// DockChangedEvent or AutoSizeChangedEvent do not see these initial assignments.
        /// </summary>
        public WFPanel()
        {
            _WFPanel.AutoSize = true;
            // With Dock set to Fill, the parent's layout sets the panel's bounds once it has a
            // parent. Explicit Size, Width, Height or Location values given through the indexers
            // below are then overridden until Dock is changed to None.
            _WFPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        }

        /// <summary>
        /// Takes the base framework's control type and unwraps it: the child must implement
        /// IWFControl, and its Control property supplies the native control that is actually added.
        /// Casting through object makes this a run-time check. A child that does not implement
        /// IWFControl throws InvalidCastException. A null child passes the cast and then throws
        /// NullReferenceException when Control is read.
        /// </summary>
        protected override void AddControl(Control control)
        {
            AddControl(((IWFControl)(object)control).Control);
        }
        /// <summary>
        /// Adds a native control directly. Windows Forms removes a control from its previous parent
        /// when it is added to another, so one native control sits in only one panel at a time.
        /// Each addition raises ControlAdded, so handlers must be attached through
        /// ControlAddedEvent first to see earlier children.
        /// </summary>
        internal void AddControl(System.Windows.Forms.Control control)
        {
            _WFPanel.Controls.Add((System.Windows.Forms.Control)control);
        }
        #endregion
        /// <summary>
        /// Reads and writes Enabled on the wrapped panel, the same state the EnabledProperty
        /// indexer sets. In Windows Forms, disabling the panel also makes its children report as
        /// disabled.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return this.Control.Enabled;
            }
            set
            {
                this.Control.Enabled = value;
            }
        }
        /// <summary>
        /// The Visible getter in Windows Forms also reflects the control's ancestors. Setting true
        /// on a panel whose parent form is still hidden therefore reads back false until that
        /// parent is shown.
        /// </summary>
        public override bool IsVisible
        {
            get
            {
                return this.Control.Visible;
            }
            set
            {
                this.Control.Visible = value;
            }
        }

        /// <summary>
        /// Exposes the wrapped native panel for IWFControl. A containing WFPanel's AddControl adds
        /// this object, and host code places it on a form. The getter returns the same instance
        /// every time.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get { return _WFPanel; }
        }

 #region Panel Members
    
        /// <summary>
        /// Each property indexer follows one pattern. The selector argument only picks the
        /// overload, and its value is never read. The getter assigns the second argument to the
        /// wrapped panel and returns this wrapper, so reading the indexer is the write. For
        /// example, p[w, 200][h, 100], with w and h as Width and Height selectors, sets both sizes
        /// in one expression. With AutoSize true, the panel grows to fit its children.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.AutoSizeProperty selector, bool value]
        {
            get { _WFPanel.AutoSize = value; return this; }
        }

        /// <summary>
        /// Enum values pass into Windows Forms through an explicit cast, which keeps the underlying
        /// number: the member with value N becomes the Windows Forms member with value N. With
        /// AutoSize on, GrowAndShrink fits the panel to its children in both directions. The Panel
        /// default, GrowOnly, only enlarges it beyond its set Size.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.AutoSizeModeProperty selector, AutoSizeMode value]
        {
            get { _WFPanel.AutoSizeMode = (System.Windows.Forms.AutoSizeMode)value; return this; }
        }

        /// <summary>
        /// A border takes space from the inside. A 100 by 50 panel with a one-pixel FixedSingle
        /// border keeps Size at 100 by 50 while its client area shrinks to 98 by 48.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.BorderStyleProperty selector, BorderStyle value]
        {
            get { _WFPanel.BorderStyle = (System.Windows.Forms.BorderStyle)value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.TabStopProperty selector, bool value]
        {
            get { _WFPanel.TabStop = value; return this; }
        }

        /// <summary>
        /// A Panel does not draw its Text. Setting it still raises TextChanged for handlers added
        /// through TextChangedEvent.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.TextProperty selector, string value]
        {
            get { _WFPanel.Text = value; return this; }
        }

        /// <summary>
        /// With AutoScroll on, scroll bars appear when children extend past the client area or when
        /// AutoScrollMinSize exceeds it. AutoScrollMargin adds extra scrollable space beyond the
        /// farthest child.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.AutoScrollProperty selector, bool value]
        {
            get { _WFPanel.AutoScroll = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.AutoScrollMarginProperty selector, System.Drawing.Size value]
        {
            get { _WFPanel.AutoScrollMargin = value; return this; }
        }

        /// <summary>
        /// Windows Forms takes positive offsets here but reports them as negative. Assigning (0,
        /// 50) scrolls down 50 pixels, and reading AutoScrollPosition afterwards gives (0, -50).
        /// Nothing scrolls unless AutoScroll is on.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.AutoScrollPositionProperty selector, System.Drawing.Point value]
        {
            get { _WFPanel.AutoScrollPosition = value; return this; }
        }

        /// <summary>
        /// Sets a scrollable area independent of the children. With AutoScroll on, a 100 by 100
        /// panel given (300, 100) shows a horizontal scroll bar even when it holds no children.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.AutoScrollMinSizeProperty selector, System.Drawing.Size value]
        {
            get { _WFPanel.AutoScrollMinSize = value; return this; }
        }

        /// <summary>
        /// The Accessible indexers only hand strings and enums to the native panel's accessibility
        /// properties; nothing in this class reads them back.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.AccessibleDefaultActionDescriptionProperty selector, string value]
        {
            get { _WFPanel.AccessibleDefaultActionDescription = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.AccessibleDescriptionProperty selector, string value]
        {
            get { _WFPanel.AccessibleDescription = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.AccessibleNameProperty selector, string value]
        {
            get { _WFPanel.AccessibleName = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.AccessibleRoleProperty selector, AccessibleRole value]
        {
            get { _WFPanel.AccessibleRole = (System.Windows.Forms.AccessibleRole)value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.AllowDropProperty selector, bool value]
        {
            get { _WFPanel.AllowDrop = value; return this; }
        }

        /// <summary>
        /// Anchor and Dock exclude each other in Windows Forms, and the last one set takes effect.
        /// Applying an Anchor here therefore replaces the Fill docking set by the constructor.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.AnchorProperty selector, AnchorStyles value]
        {
            get { _WFPanel.Anchor = (System.Windows.Forms.AnchorStyles)value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.AutoScrollOffsetProperty selector, System.Drawing.Point value]
        {
            get { _WFPanel.AutoScrollOffset = value; return this; }
        }

        /// <summary>
        /// BackColor, ForeColor and Font are ambient in Windows Forms: a child that has not set its
        /// own value shows the panel's. Setting them here restyles children whether they were added
        /// before or after.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.BackColorProperty selector, System.Drawing.Color value]
        {
            get { _WFPanel.BackColor = value; return this; }
        }

        /// <summary>
        /// How the image is drawn depends on BackgroundImageLayout, set through the next indexer.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.BackgroundImageProperty selector, System.Drawing.Image value]
        {
            get { _WFPanel.BackgroundImage = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.BackgroundImageLayoutProperty selector, ImageLayout value]
        {
            get { _WFPanel.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)value; return this; }
        }

        /// <summary>
        /// Child controls without their own BindingContext use the panel's, so replacing it changes
        /// which binding managers those children resolve to.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.BindingContextProperty selector, System.Windows.Forms.BindingContext value]
        {
            get { _WFPanel.BindingContext = value; return this; }
        }

        /// <summary>
        /// Bounds, Location, Size, Left, Top, Width and Height all write the same rectangle, so in
        /// a chain the last write wins for each coordinate. For example, Bounds (0, 0, 200, 100)
        /// followed by Width 300 gives a 300 by 100 panel at the origin. MinimumSize and
        /// MaximumSize still clamp the result.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.BoundsProperty selector, System.Drawing.Rectangle value]
        {
            get { _WFPanel.Bounds = value; return this; }
        }

        /// <summary>
        /// While Capture is true, mouse input is routed to the panel even when the pointer is
        /// outside it.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.CaptureProperty selector, bool value]
        {
            get { _WFPanel.Capture = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.CausesValidationProperty selector, bool value]
        {
            get { _WFPanel.CausesValidation = value; return this; }
        }

        /// <summary>
        /// ClientSize excludes the border and any visible scroll bars, so the resulting Size is
        /// larger than the value given by their thickness.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ClientSizeProperty selector, System.Drawing.Size value]
        {
            get { _WFPanel.ClientSize = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ContextMenuProperty selector, System.Windows.Forms.ContextMenu value]
        {
            get { _WFPanel.ContextMenu = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value]
        {
            get { _WFPanel.ContextMenuStrip = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.CursorProperty selector, System.Windows.Forms.Cursor value]
        {
            get { _WFPanel.Cursor = value; return this; }
        }

        /// <summary>
        /// Setting Dock resets Anchor, the mirror of the Anchor indexer above. Set Dock to None
        /// here before giving explicit bounds if the panel should keep them inside its parent.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.DockProperty selector, DockStyle value]
        {
            get { _WFPanel.Dock = (System.Windows.Forms.DockStyle)value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.EnabledProperty selector, bool value]
        {
            get { _WFPanel.Enabled = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.FontProperty selector, System.Drawing.Font value]
        {
            get { _WFPanel.Font = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ForeColorProperty selector, System.Drawing.Color value]
        {
            get { _WFPanel.ForeColor = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.HeightProperty selector, int value]
        {
            get { _WFPanel.Height = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.IsAccessibleProperty selector, bool value]
        {
            get { _WFPanel.IsAccessible = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.LeftProperty selector, int value]
        {
            get { _WFPanel.Left = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.LocationProperty selector, System.Drawing.Point value]
        {
            get { _WFPanel.Location = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.MarginProperty selector, System.Windows.Forms.Padding value]
        {
            get { _WFPanel.Margin = value; return this; }
        }

        /// <summary>
        /// A zero width or height in MaximumSize means no limit on that side. For example, (300, 0)
        /// caps only the width.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.MaximumSizeProperty selector, System.Drawing.Size value]
        {
            get { _WFPanel.MaximumSize = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.MinimumSizeProperty selector, System.Drawing.Size value]
        {
            get { _WFPanel.MinimumSize = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.NameProperty selector, string value]
        {
            get { _WFPanel.Name = value; return this; }
        }

        /// <summary>
        /// Takes a native control, not a wrapper. Assigning Parent inserts the wrapped panel into
        /// that control's Controls collection and raises ParentChanged. Assigning null removes the
        /// panel from its current parent.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ParentProperty selector, System.Windows.Forms.Control value]
        {
            get { _WFPanel.Parent = value; return this; }
        }

        /// <summary>
        /// Region clips both drawing and mouse hit testing to its shape: areas outside it are
        /// neither painted nor receive mouse input.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.RegionProperty selector, System.Drawing.Region value]
        {
            get { _WFPanel.Region = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.RightToLeftProperty selector, RightToLeft value]
        {
            get { _WFPanel.RightToLeft = (System.Windows.Forms.RightToLeft)value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.SiteProperty selector, System.ComponentModel.ISite value]
        {
            get { _WFPanel.Site = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.SizeProperty selector, System.Drawing.Size value]
        {
            get { _WFPanel.Size = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.TabIndexProperty selector, int value]
        {
            get { _WFPanel.TabIndex = value; return this; }
        }

        /// <summary>
        /// Tag holds any object for the caller, including null; Windows Forms does not interpret
        /// it.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.TagProperty selector, object value]
        {
            get { _WFPanel.Tag = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.TopProperty selector, int value]
        {
            get { _WFPanel.Top = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.UseWaitCursorProperty selector, bool value]
        {
            get { _WFPanel.UseWaitCursor = value; return this; }
        }

        /// <summary>
        /// Writes the same state as IsVisible. Chaining this indexer with false hides the panel
        /// together with its children.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.VisibleProperty selector, bool value]
        {
            get { _WFPanel.Visible = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.WidthProperty selector, int value]
        {
            get { _WFPanel.Width = value; return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value]
        {
            get { _WFPanel.WindowTarget = value; return this; }
        }

        /// <summary>
        /// Padding shrinks the area that docked children fill. In a borderless 200 by 100 panel
        /// with Padding 10 on every side, a child docked Fill gets 180 by 80.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.PaddingProperty selector, System.Windows.Forms.Padding value]
        {
            get { _WFPanel.Padding = value; return this; }
        }
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ImeModeProperty selector, ImeMode value]
        {
            get { _WFPanel.ImeMode = (System.Windows.Forms.ImeMode)value; return this; }
        }


        /// <summary>
        /// Each event indexer appends its handler with += when the handler is not null, then
        /// returns this, so handlers chain like the property settings. A null handler is skipped.
        /// These indexers only add: passing the same delegate twice subscribes it twice, and it
        /// then runs twice per event.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.AutoSizeChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.AutoSizeChanged += value; } return this; }
        }

        /// <summary>
        /// Key events reach the panel only while it has focus itself; keys pressed in a focused
        /// child go to that child.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.KeyUpEvent selector, System.Windows.Forms.KeyEventHandler value]
        {
            get { if (value != null) { _WFPanel.KeyUp += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.KeyDownEvent selector, System.Windows.Forms.KeyEventHandler value]
        {
            get { if (value != null) { _WFPanel.KeyDown += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.KeyPressEvent selector, System.Windows.Forms.KeyPressEventHandler value]
        {
            get { if (value != null) { _WFPanel.KeyPress += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.TextChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.TextChanged += value; } return this; }
        }

        /// <summary>
        /// Scroll is raised when the auto scroll bars move, so it matters only while AutoScroll is
        /// on.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ScrollEvent selector, System.Windows.Forms.ScrollEventHandler value]
        {
            get { if (value != null) { _WFPanel.Scroll += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.BackColorChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.BackColorChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.BackgroundImageChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.BackgroundImageChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.BackgroundImageLayoutChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.BackgroundImageLayoutChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.BindingContextChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.BindingContextChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.CausesValidationChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.CausesValidationChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ClientSizeChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.ClientSizeChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ContextMenuChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.ContextMenuChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ContextMenuStripChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.ContextMenuStripChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.CursorChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.CursorChanged += value; } return this; }
        }

        /// <summary>
        /// The constructor has already set Dock to Fill. A handler added here first runs on a later
        /// Dock change, not for that initial value.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.DockChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.DockChanged += value; } return this; }
        }

        /// <summary>
        /// Runs for writes through both IsEnabled and the EnabledProperty indexer, since both
        /// change the same native Enabled.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.EnabledChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.EnabledChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.FontChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.FontChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ForeColorChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.ForeColorChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.LocationChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.LocationChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.MarginChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.MarginChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.RegionChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.RegionChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.RightToLeftChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.RightToLeftChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.SizeChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.SizeChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.TabIndexChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.TabIndexChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.TabStopChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.TabStopChanged += value; } return this; }
        }

        /// <summary>
        /// Raised by writes through IsVisible or VisibleProperty, and also when a parent's
        /// visibility change alters the panel's effective visibility.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.VisibleChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.VisibleChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ClickEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.Click += value; } return this; }
        }

        /// <summary>
        /// Raised each time AddControl puts a child into the wrapped panel. Earlier additions are
        /// not replayed, so attach this before adding children.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ControlAddedEvent selector, System.Windows.Forms.ControlEventHandler value]
        {
            get { if (value != null) { _WFPanel.ControlAdded += value; } return this; }
        }

        /// <summary>
        /// Raised when a child leaves the panel, including when that child is added to another
        /// parent, which first removes it from this panel.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ControlRemovedEvent selector, System.Windows.Forms.ControlEventHandler value]
        {
            get { if (value != null) { _WFPanel.ControlRemoved += value; } return this; }
        }

        /// <summary>
        /// Drag events fire only when AllowDrop is true. A DragEnter or DragOver handler must set
        /// the event's Effect for a drop to be accepted and DragDrop to follow.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.DragDropEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get { if (value != null) { _WFPanel.DragDrop += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.DragEnterEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get { if (value != null) { _WFPanel.DragEnter += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.DragOverEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get { if (value != null) { _WFPanel.DragOver += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.DragLeaveEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.DragLeave += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.GiveFeedbackEvent selector, System.Windows.Forms.GiveFeedbackEventHandler value]
        {
            get { if (value != null) { _WFPanel.GiveFeedback += value; } return this; }
        }

        /// <summary>
        /// The native window is created lazily, typically when the panel is first shown or its
        /// Handle is read. HandleCreated can therefore fire long after construction, and fires
        /// again if the handle is recreated.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.HandleCreatedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.HandleCreated += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.HandleDestroyedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.HandleDestroyed += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.HelpRequestedEvent selector, System.Windows.Forms.HelpEventHandler value]
        {
            get { if (value != null) { _WFPanel.HelpRequested += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.InvalidatedEvent selector, System.Windows.Forms.InvalidateEventHandler value]
        {
            get { if (value != null) { _WFPanel.Invalidated += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.PaddingChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.PaddingChanged += value; } return this; }
        }

        /// <summary>
        /// Paint handlers draw with the Graphics supplied in the event arguments, which is valid
        /// only during that call; repainting needs an Invalidate on the native control.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.PaintEvent selector, System.Windows.Forms.PaintEventHandler value]
        {
            get { if (value != null) { _WFPanel.Paint += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.QueryContinueDragEvent selector, System.Windows.Forms.QueryContinueDragEventHandler value]
        {
            get { if (value != null) { _WFPanel.QueryContinueDrag += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.QueryAccessibilityHelpEvent selector, System.Windows.Forms.QueryAccessibilityHelpEventHandler value]
        {
            get { if (value != null) { _WFPanel.QueryAccessibilityHelp += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.DoubleClickEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.DoubleClick += value; } return this; }
        }

        /// <summary>
        /// Enter and Leave fire when focus moves into or out of the panel or any of its children,
        /// whereas GotFocus and LostFocus fire only for the panel itself.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.EnterEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.Enter += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.GotFocusEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.GotFocus += value; } return this; }
        }

        /// <summary>
        /// Layout runs before children are arranged, including after AddControl inserts a child and
        /// after size changes.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.LayoutEvent selector, System.Windows.Forms.LayoutEventHandler value]
        {
            get { if (value != null) { _WFPanel.Layout += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.LeaveEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.Leave += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.LostFocusEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.LostFocus += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.MouseClickEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get { if (value != null) { _WFPanel.MouseClick += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.MouseDoubleClickEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get { if (value != null) { _WFPanel.MouseDoubleClick += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.MouseCaptureChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.MouseCaptureChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.MouseDownEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get { if (value != null) { _WFPanel.MouseDown += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.MouseEnterEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.MouseEnter += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.MouseLeaveEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.MouseLeave += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.MouseHoverEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.MouseHover += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.MouseMoveEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get { if (value != null) { _WFPanel.MouseMove += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.MouseUpEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get { if (value != null) { _WFPanel.MouseUp += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.MouseWheelEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get { if (value != null) { _WFPanel.MouseWheel += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.MoveEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.Move += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.PreviewKeyDownEvent selector, System.Windows.Forms.PreviewKeyDownEventHandler value]
        {
            get { if (value != null) { _WFPanel.PreviewKeyDown += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ResizeEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.Resize += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ChangeUICuesEvent selector, System.Windows.Forms.UICuesEventHandler value]
        {
            get { if (value != null) { _WFPanel.ChangeUICues += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.StyleChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.StyleChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.SystemColorsChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.SystemColorsChanged += value; } return this; }
        }

        /// <summary>
        /// A Validating handler that sets Cancel keeps focus in the panel and suppresses Validated.
        /// Validation runs only when focus leaves for a control whose CausesValidation is true.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ValidatingEvent selector, System.ComponentModel.CancelEventHandler value]
        {
            get { if (value != null) { _WFPanel.Validating += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ValidatedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.Validated += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ParentChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.ParentChanged += value; } return this; }
        }

        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.ImeModeChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.ImeModeChanged += value; } return this; }
        }


        /// <summary>
        /// Disposed fires when the wrapped native panel is disposed. That also happens when a
        /// parent it was added to is disposed, because Windows Forms disposes child controls with
        /// their parent.
        /// </summary>
        public override Panel<WFControlFactory> this[Panel<WFControlFactory>.DisposedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFPanel.Disposed += value; } return this; }
        }

    #endregion
    }
}
