/*
 * Wraps one Windows Forms FlowLayoutPanel behind the builder's generic
 * FlowLayoutPanel<WFControlFactory> API, so that layout code written against that API ends up
 * driving a real WinForms control. Each property setting and event subscription goes through an
 * indexer getter: it writes to or subscribes on the inner panel and returns the same wrapper, so
 * calls can be chained in one expression. Child controls enter through AddControl, which unwraps
 * each builder control to its WinForms control before adding it to the inner panel. All state
 * lives in the single inner panel, which the Control property exposes to the IWFControl side of
 * the program.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// Plays two roles at once: it is a FlowLayoutPanel&lt;WFControlFactory&gt; for code that
    /// builds the layout, and an IWFControl whose Control property hands the real WinForms panel to
    /// whatever hosts it.
    /// </summary>
    internal class WFFlowLayoutPanel : FlowLayoutPanel<WFControlFactory>, IWFControl
    {
        /// <summary>
        /// The one WinForms panel behind this wrapper. It is created with the wrapper and never
        /// replaced, so every indexer, AddControl, IsEnabled and IsVisible act on the same instance
        /// that Control returns.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel _WFFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
        /// <summary>
        /// Sets starting values on the inner panel. Any of them can be changed later through the
        /// matching indexer, because every indexer simply assigns over what is there.
        /// </summary>
        public WFFlowLayoutPanel()
        {
            // The panel sizes itself to its children. The MaximumSize, MinimumSize and
            // AutoSizeMode indexers further down bound or shape that growth.
            _WFFlowLayoutPanel.AutoSize = true;
            // Fill makes the panel take up the client area of whatever parent it is placed in.
            // While Dock stays Fill, the parent's layout also overrides values set through the
            // Location, Size, Bounds, Left, Top, Width and Height indexers.
            _WFFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            // WinForms turns wrapping on by default for FlowLayoutPanel, so this line is what
            // keeps children in a single row or column. Example: three children wider than the
            // panel stay on one line instead of moving to a second line, unless the WrapContents
            // indexer later sets true.
            _WFFlowLayoutPanel.WrapContents = false;
        }

        /// <summary>
        /// Override of the base class hook that receives builder-level controls. Control here is
        /// the builder's own type, not the WinForms one; the internal overload below takes the
        /// WinForms type.
        /// </summary>
        protected override void AddControl(Control control)
        {
            // The cast requires the child to also implement IWFControl; if it does not, an
            // InvalidCastException is thrown and nothing is added. When the cast succeeds, the
            // child's WinForms control goes through the overload below, so the inner panel only
            // ever holds WinForms controls.
            AddControl(((IWFControl)control).Control);
        }
        /// <summary>
        /// Adds a WinForms control directly, without any builder wrapper. Children appear in the
        /// order they are added, which the panel's FlowDirection then lays out.
        /// </summary>
        internal void AddControl(System.Windows.Forms.Control control)
        {
            // WinForms Controls.Add also makes the inner panel the child's Parent, so adding a
            // control that already sits in another container moves it here.
            _WFFlowLayoutPanel.Controls.Add(control);
        }
        /// <summary>
        /// Implements IWFControl. It returns the inner panel itself rather than a copy, so a host
        /// that adds it to a form or changes it affects the same object the indexers configure.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get
            {
                return _WFFlowLayoutPanel;
            }
        }

        /// <summary>
        /// Property setters are written as indexer getters: the selector argument is not read, its
        /// type only picks the overload, and reading the indexer performs the assignment. Example:
        /// panel[flowDirectionSelector, value][wrapSelector, true] sets FlowDirection and then
        /// WrapContents on the same inner panel, because each read returns this. Reading the same
        /// indexer twice simply assigns the value twice.
        /// </summary>
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.FlowDirectionProperty selector, FlowDirection value]
        {
            get
            {
                // The builder's FlowDirection is explicitly converted to the WinForms enum, so
                // every builder value passed here needs a WinForms counterpart.
                _WFFlowLayoutPanel.FlowDirection = (System.Windows.Forms.FlowDirection)value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.WrapContentsProperty selector, bool value]
        {
            get
            {
                // Overrides the false set in the constructor. True lets children move to a new row
                // or column once they reach the panel's edge.
                _WFFlowLayoutPanel.WrapContents = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.AutoSizeProperty selector, bool value]
        {
            get
            {
                // Overrides the constructor's true. With false, the panel keeps the size set on it
                // or given by its Dock setting, however large its children are.
                _WFFlowLayoutPanel.AutoSize = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.AutoSizeModeProperty selector, AutoSizeMode value]
        {
            get
            {
                // WinForms applies AutoSizeMode only while AutoSize is true. GrowAndShrink lets
                // the panel shrink when children are removed; GrowOnly keeps its largest size.
                _WFFlowLayoutPanel.AutoSizeMode = (System.Windows.Forms.AutoSizeMode)value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.BorderStyleProperty selector, BorderStyle value]
        {
            get
            {
                // The builder's BorderStyle is explicitly converted to the WinForms enum before it
                // is assigned.
                _WFFlowLayoutPanel.BorderStyle = (System.Windows.Forms.BorderStyle)value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.TabStopProperty selector, bool value]
        {
            get
            {
                // Decides whether the Tab key stops on the panel itself. Its children keep their
                // own TabStop settings.
                _WFFlowLayoutPanel.TabStop = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.TextProperty selector, string value]
        {
            get
            {
                // Stored on the inner panel like any other Control.Text. Any handler subscribed
                // through the TextChanged indexer runs on each change.
                _WFFlowLayoutPanel.Text = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.AutoScrollProperty selector, bool value]
        {
            get
            {
                // When true, scroll bars appear once the children take more room than the panel's
                // client area. With AutoSize still true from the constructor, the panel grows
                // instead, so scroll bars show only after AutoSize is turned off or MaximumSize
                // caps the growth.
                _WFFlowLayoutPanel.AutoScroll = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.AutoScrollMarginProperty selector, System.Drawing.Size value]
        {
            get
            {
                // Extra space added around the children when WinForms decides whether scroll bars
                // are needed. It has an effect only when AutoScroll is on.
                _WFFlowLayoutPanel.AutoScrollMargin = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.AutoScrollPositionProperty selector, System.Drawing.Point value]
        {
            get
            {
                // WinForms takes positive coordinates when setting this value but reports the
                // scroll offset as negative values when it is read back. Example: setting (0, 40)
                // scrolls down by 40 pixels.
                _WFFlowLayoutPanel.AutoScrollPosition = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.AutoScrollMinSizeProperty selector, System.Drawing.Size value]
        {
            get
            {
                // Forces scroll bars once the client area is smaller than this size, even if the
                // children would fit. It has an effect only with AutoScroll on.
                _WFFlowLayoutPanel.AutoScrollMinSize = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.AccessibleDefaultActionDescriptionProperty selector, string value]
        {
            get
            {
                // This and the next three indexers only pass accessibility text or a role on to
                // the inner panel.
                _WFFlowLayoutPanel.AccessibleDefaultActionDescription = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.AccessibleDescriptionProperty selector, string value]
        {
            get
            {
                _WFFlowLayoutPanel.AccessibleDescription = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.AccessibleNameProperty selector, string value]
        {
            get
            {
                _WFFlowLayoutPanel.AccessibleName = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.AccessibleRoleProperty selector, AccessibleRole value]
        {
            get
            {
                // The builder's AccessibleRole is explicitly converted to the WinForms enum before
                // it is assigned.
                _WFFlowLayoutPanel.AccessibleRole = (System.Windows.Forms.AccessibleRole)value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.AllowDropProperty selector, bool value]
        {
            get
            {
                // True lets the panel accept drops. The DragEnter, DragOver, DragDrop and
                // DragLeave indexers further down subscribe the handlers that actually deal with
                // them.
                _WFFlowLayoutPanel.AllowDrop = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.AnchorProperty selector, AnchorStyles value]
        {
            get
            {
                // The builder's AnchorStyles is explicitly converted to the WinForms flags type.
                // WinForms ignores Anchor while Dock is set, and Dock starts as Fill from the
                // constructor.
                _WFFlowLayoutPanel.Anchor = (System.Windows.Forms.AnchorStyles)value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.AutoScrollOffsetProperty selector, System.Drawing.Point value]
        {
            get
            {
                _WFFlowLayoutPanel.AutoScrollOffset = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.BackColorProperty selector, System.Drawing.Color value]
        {
            get
            {
                // BackColor, like ForeColor, Font and RightToLeft below, is ambient in WinForms:
                // children that have not set their own value take the panel's.
                _WFFlowLayoutPanel.BackColor = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.BackgroundImageProperty selector, System.Drawing.Image value]
        {
            get
            {
                _WFFlowLayoutPanel.BackgroundImage = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.BackgroundImageLayoutProperty selector, ImageLayout value]
        {
            get
            {
                // The builder's ImageLayout is explicitly converted to the WinForms enum. It
                // decides how the image from the BackgroundImage indexer is placed.
                _WFFlowLayoutPanel.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.BindingContextProperty selector, System.Windows.Forms.BindingContext value]
        {
            get
            {
                // Replaces the data-binding context used by the panel and by children that do not
                // have their own.
                _WFFlowLayoutPanel.BindingContext = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.BoundsProperty selector, System.Drawing.Rectangle value]
        {
            get
            {
                // Sets location and size in one assignment. While Dock is Fill, the parent's next
                // layout pass replaces it.
                _WFFlowLayoutPanel.Bounds = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.CaptureProperty selector, bool value]
        {
            get
            {
                // True makes the inner panel take mouse capture, so it receives mouse messages
                // even when the cursor leaves it.
                _WFFlowLayoutPanel.Capture = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.CausesValidationProperty selector, bool value]
        {
            get
            {
                _WFFlowLayoutPanel.CausesValidation = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ClientSizeProperty selector, System.Drawing.Size value]
        {
            get
            {
                // Sets the inner area size. WinForms adds the border and any scroll bars to this
                // to get the outer Size.
                _WFFlowLayoutPanel.ClientSize = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ContextMenuProperty selector, System.Windows.Forms.ContextMenu value]
        {
            get
            {
                // Only passed on to the inner panel. The ContextMenuChanged indexer further down
                // reports changes to it.
                _WFFlowLayoutPanel.ContextMenu = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value]
        {
            get
            {
                _WFFlowLayoutPanel.ContextMenuStrip = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.CursorProperty selector, System.Windows.Forms.Cursor value]
        {
            get
            {
                _WFFlowLayoutPanel.Cursor = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.DockProperty selector, DockStyle value]
        {
            get
            {
                // Replaces the Fill set in the constructor. Choosing None brings Location, Size
                // and Anchor values back into effect.
                _WFFlowLayoutPanel.Dock = (System.Windows.Forms.DockStyle)value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.EnabledProperty selector, bool value]
        {
            get
            {
                // Disabling the panel also disables all its children for input. IsEnabled at the
                // end of the class reads and writes this same property.
                _WFFlowLayoutPanel.Enabled = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.FontProperty selector, System.Drawing.Font value]
        {
            get
            {
                // Ambient, like BackColor: children without their own Font take this one.
                _WFFlowLayoutPanel.Font = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ForeColorProperty selector, System.Drawing.Color value]
        {
            get
            {
                _WFFlowLayoutPanel.ForeColor = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.HeightProperty selector, int value]
        {
            get
            {
                // Height, Left, Top and Width change one part of the bounds each. Each is
                // overridden by layout while Dock is Fill.
                _WFFlowLayoutPanel.Height = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.IsAccessibleProperty selector, bool value]
        {
            get
            {
                // Passes the IsAccessible flag through to the inner panel.
                _WFFlowLayoutPanel.IsAccessible = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.LeftProperty selector, int value]
        {
            get
            {
                _WFFlowLayoutPanel.Left = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.LocationProperty selector, System.Drawing.Point value]
        {
            get
            {
                // Has a lasting effect only when Dock is None and the panel is not placed by a
                // parent FlowLayoutPanel's own layout.
                _WFFlowLayoutPanel.Location = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.MarginProperty selector, System.Windows.Forms.Padding value]
        {
            get
            {
                // Margin is the space outside the panel that a parent's layout keeps clear around
                // it. Padding, further down, is space inside the panel, between its edge and its
                // children.
                _WFFlowLayoutPanel.Margin = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.MaximumSizeProperty selector, System.Drawing.Size value]
        {
            get
            {
                // Limits how far AutoSize can grow the panel. A zero dimension means no limit in
                // WinForms.
                _WFFlowLayoutPanel.MaximumSize = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.MinimumSizeProperty selector, System.Drawing.Size value]
        {
            get
            {
                // Lower bound for the panel's size, applied by WinForms together with AutoSize.
                _WFFlowLayoutPanel.MinimumSize = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.NameProperty selector, string value]
        {
            get
            {
                _WFFlowLayoutPanel.Name = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ParentProperty selector, System.Windows.Forms.Control value]
        {
            get
            {
                // Assigning a parent adds the inner panel to that control's Controls, so it is
                // another way of placing this panel besides a container's AddControl. Passing null
                // removes it from its current parent.
                _WFFlowLayoutPanel.Parent = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.RegionProperty selector, System.Drawing.Region value]
        {
            get
            {
                _WFFlowLayoutPanel.Region = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.RightToLeftProperty selector, RightToLeft value]
        {
            get
            {
                // The builder's RightToLeft is explicitly converted to the WinForms enum. With
                // Yes, a left-to-right flow starts from the right edge.
                _WFFlowLayoutPanel.RightToLeft = (System.Windows.Forms.RightToLeft)value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.SiteProperty selector, System.ComponentModel.ISite value]
        {
            get
            {
                // Site and WindowTarget below are forwarded unchanged to the inner panel.
                _WFFlowLayoutPanel.Site = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.SizeProperty selector, System.Drawing.Size value]
        {
            get
            {
                // Sets the outer size. As with Bounds, it lasts only while Dock is not Fill.
                _WFFlowLayoutPanel.Size = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.TabIndexProperty selector, int value]
        {
            get
            {
                // Position in the tab order among the panel's siblings. The TabIndexChanged
                // indexer further down reports changes.
                _WFFlowLayoutPanel.TabIndex = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.TagProperty selector, object value]
        {
            get
            {
                // Tag holds any object the caller wants to attach to the panel. The panel itself
                // never reads it.
                _WFFlowLayoutPanel.Tag = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.TopProperty selector, int value]
        {
            get
            {
                _WFFlowLayoutPanel.Top = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.UseWaitCursorProperty selector, bool value]
        {
            get
            {
                _WFFlowLayoutPanel.UseWaitCursor = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.VisibleProperty selector, bool value]
        {
            get
            {
                // False hides the panel and all its children. IsVisible at the end of the class
                // reads and writes this same property.
                _WFFlowLayoutPanel.Visible = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.WidthProperty selector, int value]
        {
            get
            {
                _WFFlowLayoutPanel.Width = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value]
        {
            get
            {
                _WFFlowLayoutPanel.WindowTarget = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.PaddingProperty selector, System.Windows.Forms.Padding value]
        {
            get
            {
                // Space inside the panel's edge that the flow layout keeps free before placing the
                // first child.
                _WFFlowLayoutPanel.Padding = value;
                return this; ;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ImeModeProperty selector, ImeMode value]
        {
            get
            {
                // The builder's ImeMode is explicitly converted to the WinForms enum before it is
                // assigned.
                _WFFlowLayoutPanel.ImeMode = (System.Windows.Forms.ImeMode)value;
                return this; ;
            }
        }
        /// <summary>
        /// Event indexers follow the same read-to-apply pattern as the property indexers, but they
        /// add a handler instead of assigning. A null handler is skipped, and the wrapper is still
        /// returned so the chain goes on. Handlers can only be added here, never removed, and
        /// reading the same indexer twice with one delegate subscribes it twice, so it then runs
        /// twice per event.
        /// </summary>
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.AutoSizeChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.AutoSizeChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.KeyUpEvent selector, System.Windows.Forms.KeyEventHandler value]
        {
            get
            {
                // KeyUp, KeyDown and KeyPress below fire only while the inner panel itself has
                // keyboard focus, not while one of its children has it.
                if (value != null) { _WFFlowLayoutPanel.KeyUp += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.KeyDownEvent selector, System.Windows.Forms.KeyEventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.KeyDown += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.KeyPressEvent selector, System.Windows.Forms.KeyPressEventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.KeyPress += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.TextChangedEvent selector, EventHandler value]
        {
            get
            {
                // Runs after each change made through the Text indexer or directly on the inner
                // panel.
                if (value != null) { _WFFlowLayoutPanel.TextChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ScrollEvent selector, System.Windows.Forms.ScrollEventHandler value]
        {
            get
            {
                // Raised when the user scrolls. It needs AutoScroll on and scroll bars actually
                // showing.
                if (value != null) { _WFFlowLayoutPanel.Scroll += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.BackColorChangedEvent selector, EventHandler value]
        {
            get
            {
                // Like every handler below, this one is attached to the inner WinForms panel, so
                // the sender WinForms passes is that panel and not this wrapper.
                if (value != null) { _WFFlowLayoutPanel.BackColorChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.BackgroundImageChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.BackgroundImageChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.BackgroundImageLayoutChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.BackgroundImageLayoutChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.BindingContextChangedEvent selector, EventHandler value]
        {
            get
            {
                // The handlers from here to Paint each subscribe one Changed or lifecycle event on
                // the inner panel, following the rules described for the first event indexer.
                if (value != null) { _WFFlowLayoutPanel.BindingContextChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.CausesValidationChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.CausesValidationChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ClientSizeChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.ClientSizeChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ContextMenuChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.ContextMenuChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ContextMenuStripChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.ContextMenuStripChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.CursorChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.CursorChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.DockChangedEvent selector, EventHandler value]
        {
            get
            {
                // Fires when the Dock indexer replaces the Fill set in the constructor, or on any
                // later change.
                if (value != null) { _WFFlowLayoutPanel.DockChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.EnabledChangedEvent selector, EventHandler value]
        {
            get
            {
                // Fires on changes made through the Enabled indexer or the IsEnabled setter,
                // because both change the same property.
                if (value != null) { _WFFlowLayoutPanel.EnabledChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.FontChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.FontChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ForeColorChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.ForeColorChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.LocationChangedEvent selector, EventHandler value]
        {
            get
            {
                // Fires on Location, Left or Top changes, including those made by a parent's
                // layout while Dock is Fill.
                if (value != null) { _WFFlowLayoutPanel.LocationChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.MarginChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.MarginChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.RegionChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.RegionChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.RightToLeftChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.RightToLeftChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.SizeChangedEvent selector, EventHandler value]
        {
            get
            {
                // Fires whenever the panel's size changes. With AutoSize on, that includes each
                // time the children change.
                if (value != null) { _WFFlowLayoutPanel.SizeChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.TabIndexChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.TabIndexChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.TabStopChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.TabStopChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.VisibleChangedEvent selector, EventHandler value]
        {
            get
            {
                // Fires on changes made through the Visible indexer or the IsVisible setter.
                if (value != null) { _WFFlowLayoutPanel.VisibleChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ClickEvent selector, EventHandler value]
        {
            get
            {
                // Click fires for clicks on the panel's own surface. Clicks that land on a child
                // go to that child.
                if (value != null) { _WFFlowLayoutPanel.Click += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ControlAddedEvent selector, System.Windows.Forms.ControlEventHandler value]
        {
            get
            {
                // Fires for each control added, including those added through AddControl, because
                // they go into the same Controls collection.
                if (value != null) { _WFFlowLayoutPanel.ControlAdded += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ControlRemovedEvent selector, System.Windows.Forms.ControlEventHandler value]
        {
            get
            {
                // Fires when a child leaves the inner panel's Controls, for example when it is
                // given another Parent.
                if (value != null) { _WFFlowLayoutPanel.ControlRemoved += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.DragDropEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get
            {
                // The four drag events only fire once AllowDrop has been set to true through its
                // indexer.
                if (value != null) { _WFFlowLayoutPanel.DragDrop += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.DragEnterEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.DragEnter += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.DragOverEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.DragOver += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.DragLeaveEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.DragLeave += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.GiveFeedbackEvent selector, System.Windows.Forms.GiveFeedbackEventHandler value]
        {
            get
            {
                // GiveFeedback and QueryContinueDrag concern drags that start from this panel, not
                // drops onto it.
                if (value != null) { _WFFlowLayoutPanel.GiveFeedback += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.HandleCreatedEvent selector, EventHandler value]
        {
            get
            {
                // Fires when WinForms creates the panel's window handle. That happens on demand,
                // usually once the panel is shown on a form, not when the wrapper is built.
                if (value != null) { _WFFlowLayoutPanel.HandleCreated += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.HandleDestroyedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.HandleDestroyed += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.HelpRequestedEvent selector, System.Windows.Forms.HelpEventHandler value]
        {
            get
            {
                // HelpRequested and QueryAccessibilityHelp are forwarded unchanged to the inner
                // panel.
                if (value != null) { _WFFlowLayoutPanel.HelpRequested += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.InvalidatedEvent selector, System.Windows.Forms.InvalidateEventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.Invalidated += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.PaddingChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.PaddingChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.PaintEvent selector, System.Windows.Forms.PaintEventHandler value]
        {
            get
            {
                // Paint handlers draw after the panel has painted its background. The children
                // paint their own surfaces.
                if (value != null) { _WFFlowLayoutPanel.Paint += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.QueryContinueDragEvent selector, System.Windows.Forms.QueryContinueDragEventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.QueryContinueDrag += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.QueryAccessibilityHelpEvent selector, System.Windows.Forms.QueryAccessibilityHelpEventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.QueryAccessibilityHelp += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.DoubleClickEvent selector, EventHandler value]
        {
            get
            {
                // DoubleClick, like Click, fires only for the panel's own surface.
                if (value != null) { _WFFlowLayoutPanel.DoubleClick += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.EnterEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.Enter += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.GotFocusEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.GotFocus += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.LayoutEvent selector, System.Windows.Forms.LayoutEventHandler value]
        {
            get
            {
                // Layout fires each time the flow engine places the children, for example after an
                // AddControl or a change to FlowDirection, WrapContents or Padding.
                if (value != null) { _WFFlowLayoutPanel.Layout += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.LeaveEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.Leave += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.LostFocusEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.LostFocus += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.MouseClickEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                // The mouse events here fire only while the pointer is over the panel's own
                // surface, not over a child.
                if (value != null) { _WFFlowLayoutPanel.MouseClick += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.MouseDoubleClickEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.MouseDoubleClick += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.MouseCaptureChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.MouseCaptureChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.MouseDownEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.MouseDown += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.MouseEnterEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.MouseEnter += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.MouseLeaveEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.MouseLeave += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.MouseHoverEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.MouseHover += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.MouseMoveEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.MouseMove += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.MouseUpEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.MouseUp += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.MouseWheelEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                // MouseWheel needs keyboard focus on the panel, so it rarely fires for a panel
                // whose children take focus.
                if (value != null) { _WFFlowLayoutPanel.MouseWheel += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.MoveEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.Move += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.PreviewKeyDownEvent selector, System.Windows.Forms.PreviewKeyDownEventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.PreviewKeyDown += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ResizeEvent selector, EventHandler value]
        {
            get
            {
                // Resize fires on each size change, as SizeChanged does.
                if (value != null) { _WFFlowLayoutPanel.Resize += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ChangeUICuesEvent selector, System.Windows.Forms.UICuesEventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.ChangeUICues += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.StyleChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.StyleChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.SystemColorsChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.SystemColorsChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ValidatingEvent selector, System.ComponentModel.CancelEventHandler value]
        {
            get
            {
                // Validating handlers can set Cancel on their event arguments to keep focus on the
                // panel. They run only while CausesValidation is true.
                if (value != null) { _WFFlowLayoutPanel.Validating += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ValidatedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.Validated += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ParentChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.ParentChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.ImeModeChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null) { _WFFlowLayoutPanel.ImeModeChanged += value; }
                return this;
            }
        }
        public override FlowLayoutPanel<WFControlFactory> this[FlowLayoutPanel<WFControlFactory>.DisposedEvent selector, EventHandler value]
        {
            get
            {
                // Fires when the inner panel is disposed, which also disposes its children.
                if (value != null) { _WFFlowLayoutPanel.Disposed += value; }
                return this;
            }
        }
        /// <summary>
        /// Goes through the Control property, which returns the inner panel, so this reads and
        /// writes the same Enabled value as the Enabled indexer.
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
        /// Also goes through the inner panel. The WinForms Visible getter returns false while any
        /// parent is hidden, or before the panel is on a shown form. Example: after IsVisible =
        /// true on a panel whose form is not yet shown, reading IsVisible still gives false.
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
    }
}
