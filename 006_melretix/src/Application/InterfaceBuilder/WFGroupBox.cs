/*
 * Adapts a WinForms GroupBox to the builder's generic GroupBox<WFControlFactory> API by owning one
 * native GroupBox and sending every call to it. Children come in through the overridden
 * AddControl, are unwrapped through IWFControl to their WinForms control, and are added to the
 * box's Controls collection. Each indexer overload is a chained setter: the selector's type picks
 * a property or event, the getter applies the value to the native box, and it returns this so
 * calls can be strung together. The Control property hands out that same box, so settings made
 * through indexers, IsEnabled, IsVisible and Control all act on one shared object.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// Implementing IWFControl lets a WFGroupBox itself be a child of another WFGroupBox, because
    /// AddControl unwraps each child through that interface.
    /// </summary>
    class WFGroupBox :   GroupBox<WFControlFactory>, IWFControl
    {
        /// <summary>
        /// The one native box behind this wrapper. It is created with the object and no code in the
        /// class reassigns it, so every indexer, IsEnabled, IsVisible and Control reach this same
        /// instance.
        /// </summary>
        private System.Windows.Forms.GroupBox _WFGroupBox = new System.Windows.Forms.GroupBox();
        /// <summary>
        /// Sets defaults before any indexer runs. AutoSize lets the box grow to fit its children.
        /// Dock Fill makes it cover the parent's client area, so the parent's layout overrides
        /// position and size until Dock is changed. Later indexer calls overwrite these defaults in
        /// the order they are made.
        /// </summary>
        public WFGroupBox()
        {
            _WFGroupBox.AutoSize = true;
            _WFGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            _WFGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            _WFGroupBox.UseCompatibleTextRendering = false;
        }

        /// <summary>
        /// Overrides the base hook for adding a child. The cast throws InvalidCastException for a
        /// child that does not implement IWFControl, and a null child gets through the cast but
        /// fails on .Control with NullReferenceException. The unwrapped argument is a
        /// System.Windows.Forms.Control, so the call binds to the internal overload below and does
        /// not recurse.
        /// </summary>
        protected override void AddControl(Control  control)
        {
            AddControl(((IWFControl)control).Control);
        }

        /// <summary>
        /// Adds a native control to the box. WinForms takes the control out of any previous
        /// parent's collection and raises ControlAdded and a layout pass here, so handlers attached
        /// through the ControlAddedEvent indexer only see children added after they were attached.
        /// </summary>
        internal void AddControl(System.Windows.Forms.Control control)
        {
            _WFGroupBox.Controls.Add(control);
        }
        /// <summary>
        /// Goes straight to Enabled on the native box, so it agrees with the EnabledProperty
        /// indexer. The WinForms getter also returns false while any parent is disabled, so a value
        /// just set to true can read back as false. Disabling the box disables its children too.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return Control.Enabled;
            }
            set
            {
                Control.Enabled = value;
            }
        }
        /// <summary>
        /// Goes straight to Visible on the native box. The WinForms getter returns true only when
        /// the box and all its parents are visible, so it can read false before the box sits in a
        /// shown form, even after it was set to true.
        /// </summary>
        public override bool IsVisible
        {
            get
            {
                return Control.Visible;
            }
            set
            {
                Control.Visible = value;
            }
        }
        /// <summary>
        /// Exposes the native box for hosting. An enclosing WFGroupBox's AddControl adds exactly
        /// this object to its own Controls collection.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get
            {
                return _WFGroupBox;
            }
        }


        /// <summary>
        /// Every overload below follows this pattern. The selector argument is never read; only its
        /// type chooses the overload. The assignment happens inside the getter, which then returns
        /// this. C# does not accept a bare element access as a statement, so a caller must use the
        /// result, for example by indexing the result again or assigning it. Each read applies the
        /// value again.
        /// </summary>
        public override GroupBox<WFControlFactory> this[AllowDropProperty selector, bool value]
        {
            // DragDrop, DragEnter and DragOver only fire on the box while AllowDrop is true.
            get { _WFGroupBox.AllowDrop = (bool)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[AutoSizeProperty selector, bool value]
        {
            // Overrides the AutoSize default from the constructor. With false and Dock set to
            // None, the box keeps the size given by the Size, Width and Height indexers.
            get { _WFGroupBox.AutoSize = (bool)value; return this; }
        }

        /// <summary>
        /// The double cast converts by underlying numeric value. Whatever AutoSizeMode type this
        /// signature names must therefore number its members like the WinForms enum. The same holds
        /// for the FlatStyle, AccessibleRole, AnchorStyles, ImageLayout, DockStyle, RightToLeft and
        /// ImeMode overloads. With AutoSize true, GrowAndShrink lets the box shrink to fit its
        /// children, while GrowOnly keeps at least its set size.
        /// </summary>
        public override GroupBox<WFControlFactory> this[AutoSizeModeProperty selector, AutoSizeMode value]
        {
            get { _WFGroupBox.AutoSizeMode = (System.Windows.Forms.AutoSizeMode)((AutoSizeMode)value); return this; }
        }

        public override GroupBox<WFControlFactory> this[FlatStyleProperty selector, FlatStyle value]
        {
            // Replaces the Standard style set in the constructor.
            get { _WFGroupBox.FlatStyle = (System.Windows.Forms.FlatStyle)((FlatStyle)value); return this; }
        }

        public override GroupBox<WFControlFactory> this[TabStopProperty selector, bool value]
        {
            get { _WFGroupBox.TabStop = (bool)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[TextProperty selector, string value]
        {
            get { _WFGroupBox.Text = (string)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[UseCompatibleTextRenderingProperty selector, bool value]
        {
            // Replaces the false set in the constructor. False draws the caption with GDI through
            // TextRenderer, and true draws it with GDI+ through Graphics, which can shift how wide
            // the text measures.
            get { _WFGroupBox.UseCompatibleTextRendering = (bool)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[AccessibleDefaultActionDescriptionProperty selector, string value]
        {
            get { _WFGroupBox.AccessibleDefaultActionDescription = (string)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[AccessibleDescriptionProperty selector, string value]
        {
            get { _WFGroupBox.AccessibleDescription = (string)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[AccessibleNameProperty selector, string value]
        {
            get { _WFGroupBox.AccessibleName = (string)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[AccessibleRoleProperty selector, AccessibleRole value]
        {
            get { _WFGroupBox.AccessibleRole = (System.Windows.Forms.AccessibleRole)((AccessibleRole)value); return this; }
        }

        public override GroupBox<WFControlFactory> this[AnchorProperty selector, AnchorStyles value]
        {
            // WinForms treats Anchor and Dock as exclusive. Setting Anchor here resets Dock to
            // None and drops the constructor's Fill, and the DockProperty indexer in turn resets
            // Anchor, so the last of the two calls wins.
            get { _WFGroupBox.Anchor = (System.Windows.Forms.AnchorStyles)((AnchorStyles)value); return this; }
        }

        public override GroupBox<WFControlFactory> this[AutoScrollOffsetProperty selector, System.Drawing.Point value]
        {
            get { _WFGroupBox.AutoScrollOffset = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[BackColorProperty selector, System.Drawing.Color value]
        {
            // BackColor is ambient in WinForms. Children that never set their own BackColor show
            // this one. Font, ForeColor, Cursor and RightToLeft below pass down to children the
            // same way.
            get { _WFGroupBox.BackColor = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[BackgroundImageProperty selector, System.Drawing.Image value]
        {
            get { _WFGroupBox.BackgroundImage = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[BackgroundImageLayoutProperty selector, ImageLayout value]
        {
            get { _WFGroupBox.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)((ImageLayout)value); return this; }
        }

        public override GroupBox<WFControlFactory> this[BindingContextProperty selector, System.Windows.Forms.BindingContext value]
        {
            get { _WFGroupBox.BindingContext = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[BoundsProperty selector, System.Drawing.Rectangle value]
        {
            // While Dock is Fill, as the constructor leaves it, the parent's layout resets
            // position and size. Bounds, Location, Size, Left, Top, Width, Height and ClientSize
            // only hold once Dock is None, and with AutoSize true the size can still grow to fit
            // the children.
            get { _WFGroupBox.Bounds = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[CaptureProperty selector, bool value]
        {
            // True sends mouse messages to the box even outside its bounds until capture is
            // released. MouseCaptureChanged fires when the box loses capture.
            get { _WFGroupBox.Capture = (bool)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[CausesValidationProperty selector, bool value]
        {
            // Applies when focus moves into this box. With false, the control that loses focus
            // does not raise Validating or Validated.
            get { _WFGroupBox.CausesValidation = (bool)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ClientSizeProperty selector, System.Drawing.Size value]
        {
            get { _WFGroupBox.ClientSize = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ContextMenuProperty selector, System.Windows.Forms.ContextMenu value]
        {
            get { _WFGroupBox.ContextMenu = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value]
        {
            get { _WFGroupBox.ContextMenuStrip = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[CursorProperty selector, System.Windows.Forms.Cursor value]
        {
            get { _WFGroupBox.Cursor = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[DockProperty selector, DockStyle value]
        {
            // Setting Dock to anything other than None clears Anchor, as noted at the Anchor
            // overload.
            get { _WFGroupBox.Dock = (System.Windows.Forms.DockStyle)((DockStyle)value); return this; }
        }

        public override GroupBox<WFControlFactory> this[EnabledProperty selector, bool value]
        {
            // Has the same effect as the IsEnabled setter. False also makes every child report
            // Enabled as false.
            get { _WFGroupBox.Enabled = (bool)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[FontProperty selector, System.Drawing.Font value]
        {
            // Children without their own Font inherit this one, so changing it can resize AutoSize
            // children and the caption area.
            get { _WFGroupBox.Font = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ForeColorProperty selector, System.Drawing.Color value]
        {
            get { _WFGroupBox.ForeColor = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[HeightProperty selector, int value]
        {
            get { _WFGroupBox.Height = (int)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[IsAccessibleProperty selector, bool value]
        {
            get { _WFGroupBox.IsAccessible = (bool)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[LeftProperty selector, int value]
        {
            get { _WFGroupBox.Left = (int)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[LocationProperty selector, System.Drawing.Point value]
        {
            get { _WFGroupBox.Location = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[MarginProperty selector, System.Windows.Forms.Padding value]
        {
            get { _WFGroupBox.Margin = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[MaximumSizeProperty selector, System.Drawing.Size value]
        {
            get { _WFGroupBox.MaximumSize = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[MinimumSizeProperty selector, System.Drawing.Size value]
        {
            // AutoSize sizing is clamped between MinimumSize and MaximumSize. A zero width or
            // height in MaximumSize leaves that dimension without an upper bound.
            get { _WFGroupBox.MinimumSize = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[NameProperty selector, string value]
        {
            get { _WFGroupBox.Name = (string)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ParentProperty selector, System.Windows.Forms.Control value]
        {
            // Setting Parent adds the box to that control's Controls collection and removes it
            // from its previous parent; null detaches it. This skips any wrapping container's
            // AddControl.
            get { _WFGroupBox.Parent = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[RegionProperty selector, System.Drawing.Region value]
        {
            // Clips the box's window, including its border and caption, to the given region's
            // shape.
            get { _WFGroupBox.Region = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[RightToLeftProperty selector, RightToLeft value]
        {
            get { _WFGroupBox.RightToLeft = (System.Windows.Forms.RightToLeft)((RightToLeft)value); return this; }
        }

        public override GroupBox<WFControlFactory> this[SiteProperty selector, System.ComponentModel.ISite value]
        {
            get { _WFGroupBox.Site = (System.ComponentModel.ISite)((System.ComponentModel.ISite)value); return this; }
        }

        public override GroupBox<WFControlFactory> this[SizeProperty selector, System.Drawing.Size value]
        {
            get { _WFGroupBox.Size = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[TabIndexProperty selector, int value]
        {
            get { _WFGroupBox.TabIndex = (int)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[TagProperty selector, object value]
        {
            // Tag stores any object on the native box. No member of this class reads it back, so
            // it can only be read through Control.Tag.
            get { _WFGroupBox.Tag = (object)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[TopProperty selector, int value]
        {
            get { _WFGroupBox.Top = (int)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[UseWaitCursorProperty selector, bool value]
        {
            // UseWaitCursor set on the box also shows the wait cursor over all of its children.
            get { _WFGroupBox.UseWaitCursor = (bool)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[VisibleProperty selector, bool value]
        {
            // Has the same effect as the IsVisible setter, with the same rule for reading it back
            // through parents.
            get { _WFGroupBox.Visible = (bool)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[WidthProperty selector, int value]
        {
            get { _WFGroupBox.Width = (int)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value]
        {
            get { _WFGroupBox.WindowTarget = (System.Windows.Forms.IWindowTarget)((System.Windows.Forms.IWindowTarget)value); return this; }
        }

        public override GroupBox<WFControlFactory> this[PaddingProperty selector, System.Windows.Forms.Padding value]
        {
            get { _WFGroupBox.Padding = value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ImeModeProperty selector, ImeMode value]
        {
            get { _WFGroupBox.ImeMode = (System.Windows.Forms.ImeMode)((ImeMode)value); return this; }
        }

        public override GroupBox<WFControlFactory> this[AutoSizeChangedEvent selector, System.EventHandler value]
        {
            // Event overloads use the same chained-getter pattern but subscribe instead of assign.
            // A null handler is skipped and the chain goes on. A non-null handler is added with
            // +=, so reading the same overload twice with one handler attaches it twice, and it
            // then runs twice per event. No overload in this class removes a handler.
            get { if (value != null) _WFGroupBox.AutoSizeChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[TabStopChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.TabStopChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ClickEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.Click += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[MouseClickEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            // MouseClick carries the button and the position relative to the box. Click fires for
            // the same click without those details.
            get { if (value != null) _WFGroupBox.MouseClick += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[DoubleClickEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.DoubleClick += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[MouseDoubleClickEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get { if (value != null) _WFGroupBox.MouseDoubleClick += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[KeyUpEvent selector, System.Windows.Forms.KeyEventHandler value]
        {
            get { if (value != null) _WFGroupBox.KeyUp += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[KeyDownEvent selector, System.Windows.Forms.KeyEventHandler value]
        {
            get { if (value != null) _WFGroupBox.KeyDown += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[KeyPressEvent selector, System.Windows.Forms.KeyPressEventHandler value]
        {
            get { if (value != null) _WFGroupBox.KeyPress += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[MouseDownEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            // MouseDown, MouseUp and MouseMove report coordinates relative to the box's client
            // area.
            get { if (value != null) _WFGroupBox.MouseDown += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[MouseUpEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get { if (value != null) _WFGroupBox.MouseUp += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[MouseMoveEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get { if (value != null) _WFGroupBox.MouseMove += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[MouseEnterEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.MouseEnter += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[MouseLeaveEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.MouseLeave += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[BackColorChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.BackColorChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[BackgroundImageChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.BackgroundImageChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[BackgroundImageLayoutChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.BackgroundImageLayoutChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[BindingContextChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.BindingContextChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[CausesValidationChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.CausesValidationChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ClientSizeChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.ClientSizeChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ContextMenuChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.ContextMenuChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ContextMenuStripChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.ContextMenuStripChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[CursorChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.CursorChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[DockChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.DockChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[EnabledChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.EnabledChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[FontChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.FontChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ForeColorChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.ForeColorChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[LocationChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.LocationChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[MarginChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.MarginChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[RegionChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.RegionChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[RightToLeftChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.RightToLeftChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[SizeChangedEvent selector, System.EventHandler value]
        {
            // Also fires when the parent's layout resizes the docked box, not only when the Size
            // indexers change it.
            get { if (value != null) _WFGroupBox.SizeChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[TabIndexChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.TabIndexChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[TextChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.TextChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[VisibleChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.VisibleChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ControlAddedEvent selector, System.Windows.Forms.ControlEventHandler value]
        {
            // Fires for each child that AddControl or a Parent assignment adds to the box. Attach
            // this handler before adding children to see all of them.
            get { if (value != null) _WFGroupBox.ControlAdded += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ControlRemovedEvent selector, System.Windows.Forms.ControlEventHandler value]
        {
            get { if (value != null) _WFGroupBox.ControlRemoved += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[DragDropEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            // DragDrop, DragEnter and DragOver need AllowDrop set to true first. Without it,
            // handlers attached here never run.
            get { if (value != null) _WFGroupBox.DragDrop += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[DragEnterEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get { if (value != null) _WFGroupBox.DragEnter += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[DragOverEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get { if (value != null) _WFGroupBox.DragOver += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[DragLeaveEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.DragLeave += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[GiveFeedbackEvent selector, System.Windows.Forms.GiveFeedbackEventHandler value]
        {
            get { if (value != null) _WFGroupBox.GiveFeedback += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[HandleCreatedEvent selector, System.EventHandler value]
        {
            // Fires only when the native window is created. If the handle already exists when this
            // handler is attached, it is not called for that creation.
            get { if (value != null) _WFGroupBox.HandleCreated += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[HandleDestroyedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.HandleDestroyed += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[HelpRequestedEvent selector, System.Windows.Forms.HelpEventHandler value]
        {
            get { if (value != null) _WFGroupBox.HelpRequested += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[InvalidatedEvent selector, System.Windows.Forms.InvalidateEventHandler value]
        {
            get { if (value != null) _WFGroupBox.Invalidated += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[PaddingChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.PaddingChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[PaintEvent selector, System.Windows.Forms.PaintEventHandler value]
        {
            // The handler draws with the Graphics in PaintEventArgs on every repaint, so all
            // drawing must be redone each time rather than done once.
            get { if (value != null) _WFGroupBox.Paint += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[QueryContinueDragEvent selector, System.Windows.Forms.QueryContinueDragEventHandler value]
        {
            // QueryContinueDrag and GiveFeedback fire on the source of a drag that the box starts,
            // not on a drop target.
            get { if (value != null) _WFGroupBox.QueryContinueDrag += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[QueryAccessibilityHelpEvent selector, System.Windows.Forms.QueryAccessibilityHelpEventHandler value]
        {
            get { if (value != null) _WFGroupBox.QueryAccessibilityHelp += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[EnterEvent selector, System.EventHandler value]
        {
            // Enter fires when focus moves to the box or any of its children. GotFocus fires only
            // when the box itself takes focus.
            get { if (value != null) _WFGroupBox.Enter += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[GotFocusEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.GotFocus += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[LayoutEvent selector, System.Windows.Forms.LayoutEventHandler value]
        {
            // Raised during layout passes, including those that AddControl and size changes
            // trigger, before the children are placed.
            get { if (value != null) _WFGroupBox.Layout += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[LeaveEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.Leave += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[LostFocusEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.LostFocus += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[MouseCaptureChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.MouseCaptureChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[MouseHoverEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.MouseHover += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[MouseWheelEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            // MouseWheel goes to the focused control, so the box only receives it while it has
            // focus.
            get { if (value != null) _WFGroupBox.MouseWheel += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[MoveEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.Move += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[PreviewKeyDownEvent selector, System.Windows.Forms.PreviewKeyDownEventHandler value]
        {
            get { if (value != null) _WFGroupBox.PreviewKeyDown += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ResizeEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.Resize += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ChangeUICuesEvent selector, System.Windows.Forms.UICuesEventHandler value]
        {
            get { if (value != null) _WFGroupBox.ChangeUICues += value; return this; }
        }

        public override GroupBox<WFControlFactory> this[StyleChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.StyleChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[SystemColorsChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.SystemColorsChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ValidatingEvent selector, System.ComponentModel.CancelEventHandler value]
        {
            // A handler can set Cancel on the CancelEventArgs to keep focus from leaving.
            // Validated below then does not fire for that attempt.
            get { if (value != null) _WFGroupBox.Validating += (System.ComponentModel.CancelEventHandler)((System.ComponentModel.CancelEventHandler)value); return this; }
        }

        public override GroupBox<WFControlFactory> this[ValidatedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.Validated += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ParentChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.ParentChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[ImeModeChangedEvent selector, System.EventHandler value]
        {
            get { if (value != null) _WFGroupBox.ImeModeChanged += (System.EventHandler)value; return this; }
        }

        public override GroupBox<WFControlFactory> this[DisposedEvent selector, System.EventHandler value]
        {
            // Fires when the native box is disposed, which also happens when a parent that
            // contains it is disposed.
            get { if (value != null) _WFGroupBox.Disposed += (System.EventHandler)value; return this; }
        }

    }
}
