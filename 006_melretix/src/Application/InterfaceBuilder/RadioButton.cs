/*
 * Declares an abstract fluent builder for a Windows Forms radio button. Every setting is a
 * get-only indexer that takes a selector object and a value and returns a RadioButton, so settings
 * chain, as in rb[RadioButton.Text, "Yes"][RadioButton.Checked, true]. Each selector is an
 * instance of an empty nested class, created once in a private static field and exposed through a
 * public static property of matching name. Only the selector's type matters: it decides which
 * indexer overload the compiler binds. Derived classes supply the abstract indexers, while three
 * virtual indexers either combine other indexers or pass values to members of the base Control.
 */
namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// Control here is the type of this namespace (or an enclosing one), not
    /// System.Windows.Forms.Control, because the file imports no namespaces. For the same reason
    /// every Windows Forms and System.Drawing type below is written fully qualified. The class is
    /// abstract, so a derived class must implement every abstract indexer before it can be
    /// instantiated. The three virtual indexers may be overridden.
    /// </summary>
    public abstract class RadioButton: Control
    {
        /// <summary>
        /// Many indexers take the same value type; bool alone appears for AutoCheck, Checked,
        /// TabStop, AutoSize and others. Without a distinct first parameter those overloads could
        /// not coexist. The selector type is what tells them apart: rb[RadioButton.AutoCheck,
        /// false] and rb[RadioButton.Checked, false] bind to different overloads even though both
        /// pass false.
        /// </summary>
        public abstract RadioButton this[RadioButton.AutoCheckProperty selector, bool value] { get; }
        /// <summary>
        /// The value is the Windows Forms Appearance enum. The AppearanceProperty selector is what
        /// routes it here, so no other overload competes for an Appearance argument.
        /// </summary>
        public abstract RadioButton this[RadioButton.AppearanceProperty selector, System.Windows.Forms.Appearance value] { get; }
        /// <summary>
        /// CheckAlign, TextAlign and ImageAlign all take System.Drawing.ContentAlignment. Swapping
        /// one selector for another compiles without error and silently targets a different
        /// overload, so the selector is the only thing that keeps these three settings apart.
        /// </summary>
        public abstract RadioButton this[RadioButton.CheckAlignProperty selector, System.Drawing.ContentAlignment value] { get; }
        /// <summary>
        /// This Checked overload only accepts a bool. Registering a handler for checked-state
        /// changes goes through the CheckedChanged selector further down, which has its own
        /// selector type.
        /// </summary>
        public abstract RadioButton this[RadioButton.CheckedProperty selector, bool value] { get; }
        public abstract RadioButton this[RadioButton.TabStopProperty selector, bool value] { get; }
        public abstract RadioButton this[RadioButton.TextAlignProperty selector, System.Drawing.ContentAlignment value] { get; }
        public abstract RadioButton this[RadioButton.AutoEllipsisProperty selector, bool value] { get; }
        public abstract RadioButton this[RadioButton.AutoSizeProperty selector, bool value] { get; }
        /// <summary>
        /// BackColor and ForeColor share System.Drawing.Color as their value type. As with the
        /// alignment group, only the selector chooses between the two overloads.
        /// </summary>
        public abstract RadioButton this[RadioButton.BackColorProperty selector, System.Drawing.Color value] { get; }
        public abstract RadioButton this[RadioButton.FlatStyleProperty selector, System.Windows.Forms.FlatStyle value] { get; }
        /// <summary>
        /// Image and BackgroundImage both take System.Drawing.Image. Since Image is a reference
        /// type, null is accepted by the compiler and passed on to the implementation as is.
        /// </summary>
        public abstract RadioButton this[RadioButton.ImageProperty selector, System.Drawing.Image value] { get; }
        public abstract RadioButton this[RadioButton.ImageAlignProperty selector, System.Drawing.ContentAlignment value] { get; }
        /// <summary>
        /// ImageIndex, Height, Left, TabIndex, Top and Width all take int. They never clash with
        /// the two-int indexer further down, because a selector object cannot convert to int. So
        /// rb[RadioButton.Height, 20] binds here-style to a selector overload, while rb[80, 20]
        /// binds to the width-and-height indexer.
        /// </summary>
        public abstract RadioButton this[RadioButton.ImageIndexProperty selector, int value] { get; }
        /// <summary>
        /// A literal null as the value still compiles unambiguously, because the ImageKeyProperty
        /// selector narrows the candidates to this single string overload. The same holds for Text,
        /// Name and the accessibility strings, each of which has exactly one overload per selector.
        /// </summary>
        public abstract RadioButton this[RadioButton.ImageKeyProperty selector, string value] { get; }
        public abstract RadioButton this[RadioButton.ImageListProperty selector, System.Windows.Forms.ImageList value] { get; }
        public abstract RadioButton this[RadioButton.ImeModeProperty selector, System.Windows.Forms.ImeMode value] { get; }
        /// <summary>
        /// The Text selector has exactly one overload, whose value is string. A non-string argument
        /// such as an int does not convert implicitly and is rejected at compile time.
        /// </summary>
        public abstract RadioButton this[RadioButton.TextProperty selector, string value] { get; }
        public abstract RadioButton this[RadioButton.TextImageRelationProperty selector, System.Windows.Forms.TextImageRelation value] { get; }
        public abstract RadioButton this[RadioButton.UseMnemonicProperty selector, bool value] { get; }
        public abstract RadioButton this[RadioButton.UseCompatibleTextRenderingProperty selector, bool value] { get; }
        public abstract RadioButton this[RadioButton.UseVisualStyleBackColorProperty selector, bool value] { get; }
        /// <summary>
        /// AccessibleDefaultActionDescription, AccessibleDescription and AccessibleName all take
        /// string and are separated only by their selectors. AccessibleRole takes the Windows Forms
        /// AccessibleRole enum instead.
        /// </summary>
        public abstract RadioButton this[RadioButton.AccessibleDefaultActionDescriptionProperty selector, string value] { get; }
        public abstract RadioButton this[RadioButton.AccessibleDescriptionProperty selector, string value] { get; }
        public abstract RadioButton this[RadioButton.AccessibleNameProperty selector, string value] { get; }
        public abstract RadioButton this[RadioButton.AccessibleRoleProperty selector, System.Windows.Forms.AccessibleRole value] { get; }
        public abstract RadioButton this[RadioButton.AllowDropProperty selector, bool value] { get; }
        public abstract RadioButton this[RadioButton.AnchorProperty selector, System.Windows.Forms.AnchorStyles value] { get; }
        public abstract RadioButton this[RadioButton.AutoScrollOffsetProperty selector, System.Drawing.Point value] { get; }
        public abstract RadioButton this[RadioButton.BackgroundImageProperty selector, System.Drawing.Image value] { get; }
        public abstract RadioButton this[RadioButton.BackgroundImageLayoutProperty selector, System.Windows.Forms.ImageLayout value] { get; }
        /// <summary>
        /// BindingContext, ContextMenu, ContextMenuStrip, Cursor, Font and Region take reference
        /// types, so null passes type checking. What an implementation does with null is left to
        /// that implementation.
        /// </summary>
        public abstract RadioButton this[RadioButton.BindingContextProperty selector, System.Windows.Forms.BindingContext value] { get; }
        /// <summary>
        /// Bounds takes a System.Drawing.Rectangle, a struct. It can therefore never be null, and
        /// default(Rectangle) is all zeros.
        /// </summary>
        public abstract RadioButton this[RadioButton.BoundsProperty selector, System.Drawing.Rectangle value] { get; }
        public abstract RadioButton this[RadioButton.CaptureProperty selector, bool value] { get; }
        public abstract RadioButton this[RadioButton.CausesValidationProperty selector, bool value] { get; }
        /// <summary>
        /// ClientSize, MaximumSize, MinimumSize and Size all take System.Drawing.Size. The
        /// width-and-height indexer builds its value with the Size selector only, not ClientSize.
        /// </summary>
        public abstract RadioButton this[RadioButton.ClientSizeProperty selector, System.Drawing.Size value] { get; }
        public abstract RadioButton this[RadioButton.ContextMenuProperty selector, System.Windows.Forms.ContextMenu value] { get; }
        public abstract RadioButton this[RadioButton.ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value] { get; }
        public abstract RadioButton this[RadioButton.CursorProperty selector, System.Windows.Forms.Cursor value] { get; }
        public abstract RadioButton this[RadioButton.DockProperty selector, System.Windows.Forms.DockStyle value] { get; }
        public abstract RadioButton this[RadioButton.EnabledProperty selector, bool value] { get; }
        public abstract RadioButton this[RadioButton.FontProperty selector, System.Drawing.Font value] { get; }
        public abstract RadioButton this[RadioButton.ForeColorProperty selector, System.Drawing.Color value] { get; }
        public abstract RadioButton this[RadioButton.HeightProperty selector, int value] { get; }
        public abstract RadioButton this[RadioButton.IsAccessibleProperty selector, bool value] { get; }
        public abstract RadioButton this[RadioButton.LeftProperty selector, int value] { get; }
        /// <summary>
        /// AutoScrollOffset and Location both take a System.Drawing.Point struct and differ only in
        /// selector type.
        /// </summary>
        public abstract RadioButton this[RadioButton.LocationProperty selector, System.Drawing.Point value] { get; }
        /// <summary>
        /// Margin and Padding both take System.Windows.Forms.Padding. Because the value types
        /// match, swapping the two selectors compiles and changes which setting is addressed.
        /// </summary>
        public abstract RadioButton this[RadioButton.MarginProperty selector, System.Windows.Forms.Padding value] { get; }
        public abstract RadioButton this[RadioButton.MaximumSizeProperty selector, System.Drawing.Size value] { get; }
        public abstract RadioButton this[RadioButton.MinimumSizeProperty selector, System.Drawing.Size value] { get; }
        public abstract RadioButton this[RadioButton.NameProperty selector, string value] { get; }
        /// <summary>
        /// The value type is written as System.Windows.Forms.Control because, within this
        /// namespace, a bare Control would bind to the builder's own base type.
        /// </summary>
        public abstract RadioButton this[RadioButton.ParentProperty selector, System.Windows.Forms.Control value] { get; }
        public abstract RadioButton this[RadioButton.RegionProperty selector, System.Drawing.Region value] { get; }
        public abstract RadioButton this[RadioButton.RightToLeftProperty selector, System.Windows.Forms.RightToLeft value] { get; }
        /// <summary>
        /// The value is a System.ComponentModel.ISite interface, so any implementing object is
        /// accepted.
        /// </summary>
        public abstract RadioButton this[RadioButton.SiteProperty selector, System.ComponentModel.ISite value] { get; }
        public abstract RadioButton this[RadioButton.SizeProperty selector, System.Drawing.Size value] { get; }
        public abstract RadioButton this[RadioButton.TabIndexProperty selector, int value] { get; }
        /// <summary>
        /// Tag takes object, so any value converts, including boxed value types and null. The
        /// TagProperty selector is still required to reach this overload: without it, an object
        /// argument would have no single-value indexer to bind to.
        /// </summary>
        public abstract RadioButton this[RadioButton.TagProperty selector, object value] { get; }
        public abstract RadioButton this[RadioButton.TopProperty selector, int value] { get; }
        public abstract RadioButton this[RadioButton.UseWaitCursorProperty selector, bool value] { get; }
        public abstract RadioButton this[RadioButton.VisibleProperty selector, bool value] { get; }
        public abstract RadioButton this[RadioButton.WidthProperty selector, int value] { get; }
        /// <summary>
        /// WindowTarget takes the Windows Forms IWindowTarget interface. It is the last of the
        /// value-setting overloads; everything from here down takes a delegate.
        /// </summary>
        public abstract RadioButton this[RadioButton.WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value] { get; }
        public abstract RadioButton this[RadioButton.PaddingProperty selector, System.Windows.Forms.Padding value] { get; }
        /// <summary>
        /// From here down, the value is a delegate. When a lambda is passed, its parameter types
        /// come from the overload the selector picks. For example, rb[RadioButton.Click, (s, e)
        /// =&gt; Go()] types e as EventArgs, because the ClickEvent selector has only an
        /// EventHandler overload. A method group converts the same way, so its signature must match
        /// that delegate.
        /// </summary>
        public abstract RadioButton this[RadioButton.AppearanceChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.DoubleClickEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// MouseDoubleClick takes a MouseEventHandler, so a lambda here receives MouseEventArgs.
        /// DoubleClick, one line up, takes a plain EventHandler.
        /// </summary>
        public abstract RadioButton this[RadioButton.MouseDoubleClickEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        /// <summary>
        /// The CheckedChanged selector takes an EventHandler and is distinct from the Checked
        /// property selector, so a bool cannot be passed here.
        /// </summary>
        public abstract RadioButton this[RadioButton.CheckedChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.AutoSizeChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.ImeModeChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.BackColorChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.BackgroundImageChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.BackgroundImageLayoutChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.BindingContextChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.CausesValidationChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.ClientSizeChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.ContextMenuChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.ContextMenuStripChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.CursorChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.DockChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.EnabledChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.FontChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.ForeColorChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.LocationChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.MarginChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.RegionChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.RightToLeftChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.SizeChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.TabIndexChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.TabStopChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.TextChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.VisibleChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.ClickEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// ControlAdded and ControlRemoved take ControlEventHandler, whose arguments carry a
        /// Control.
        /// </summary>
        public abstract RadioButton this[RadioButton.ControlAddedEvent selector, System.Windows.Forms.ControlEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.ControlRemovedEvent selector, System.Windows.Forms.ControlEventHandler value] { get; }
        /// <summary>
        /// DragDrop, DragEnter and DragOver take DragEventHandler. DragLeave takes a plain
        /// EventHandler, so a lambda written for one group does not compile for the other.
        /// </summary>
        public abstract RadioButton this[RadioButton.DragDropEvent selector, System.Windows.Forms.DragEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.DragEnterEvent selector, System.Windows.Forms.DragEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.DragOverEvent selector, System.Windows.Forms.DragEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.DragLeaveEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// GiveFeedback and QueryContinueDrag each have their own handler delegate types, with
        /// argument types that are specific to that event.
        /// </summary>
        public abstract RadioButton this[RadioButton.GiveFeedbackEvent selector, System.Windows.Forms.GiveFeedbackEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.HandleCreatedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.HandleDestroyedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.HelpRequestedEvent selector, System.Windows.Forms.HelpEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.InvalidatedEvent selector, System.Windows.Forms.InvalidateEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.PaddingChangedEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// Paint takes a PaintEventHandler, whose PaintEventArgs provide the Graphics object and
        /// clip rectangle.
        /// </summary>
        public abstract RadioButton this[RadioButton.PaintEvent selector, System.Windows.Forms.PaintEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.QueryContinueDragEvent selector, System.Windows.Forms.QueryContinueDragEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.QueryAccessibilityHelpEvent selector, System.Windows.Forms.QueryAccessibilityHelpEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.EnterEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.GotFocusEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// KeyDown and KeyUp take KeyEventHandler, while KeyPress takes KeyPressEventHandler and
        /// PreviewKeyDown takes PreviewKeyDownEventHandler. These are different delegate types, so
        /// handlers cannot be swapped between these selectors.
        /// </summary>
        public abstract RadioButton this[RadioButton.KeyDownEvent selector, System.Windows.Forms.KeyEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.KeyPressEvent selector, System.Windows.Forms.KeyPressEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.KeyUpEvent selector, System.Windows.Forms.KeyEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.LayoutEvent selector, System.Windows.Forms.LayoutEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.LeaveEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.LostFocusEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// MouseClick, MouseDown, MouseMove, MouseUp and MouseWheel take MouseEventHandler.
        /// MouseEnter, MouseLeave, MouseHover and MouseCaptureChanged take a plain EventHandler.
        /// </summary>
        public abstract RadioButton this[RadioButton.MouseClickEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.MouseCaptureChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.MouseDownEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.MouseEnterEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.MouseLeaveEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.MouseHoverEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.MouseMoveEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.MouseUpEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.MouseWheelEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.MoveEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.PreviewKeyDownEvent selector, System.Windows.Forms.PreviewKeyDownEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.ResizeEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// ChangeUICues takes a UICuesEventHandler; StyleChanged and SystemColorsChanged take a
        /// plain EventHandler.
        /// </summary>
        public abstract RadioButton this[RadioButton.ChangeUICuesEvent selector, System.Windows.Forms.UICuesEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.StyleChangedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.SystemColorsChangedEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// Validating takes a CancelEventHandler from System.ComponentModel, whose CancelEventArgs
        /// has a settable Cancel flag. Validated, on the next line, takes a plain EventHandler.
        /// </summary>
        public abstract RadioButton this[RadioButton.ValidatingEvent selector, System.ComponentModel.CancelEventHandler value] { get; }
        public abstract RadioButton this[RadioButton.ValidatedEvent selector, System.EventHandler value] { get; }
        public abstract RadioButton this[RadioButton.ParentChangedEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// Disposed is the last selector-based indexer. Like every other abstract overload, its
        /// declared return type is RadioButton, which is what lets calls keep chaining.
        /// </summary>
        public abstract RadioButton this[RadioButton.DisposedEvent selector, System.EventHandler value] { get; }

        /// <summary>
        /// Sets an explicit size in one call through two of the abstract indexers above. It is
        /// virtual, so a derived class may replace this composition. Its two int parameters never
        /// collide with a selector overload.
        /// </summary>
        public virtual RadioButton this[int width, int height]
        {
            // The chain first selects the AutoSize overload with false, then applies the Size
            // overload to whatever that call returned. For this[120, 24], this means
            // this[AutoSize, false] followed by [Size, new Size(120, 24)]. AutoSize is turned off
            // first because an auto-sized Windows Forms radio button computes its own size from
            // its content. The width and height are passed on unchecked, so zero or negative
            // numbers reach the Size overload unchanged.
            get { return this[AutoSize, false][Size, new System.Drawing.Size(width, height)]; }
        }

        /// <summary>
        /// Accepts a single BooleanValue, with no selector. It is the only one-argument indexer
        /// besides the ParameterlessEventHandler one, so the argument type alone picks it.
        /// </summary>
        public virtual RadioButton this[BooleanValue inputValue]
        {
            get
            {
                // The value is handed to AddInputValue from the base Control. This indexer adds no
                // logic of its own around it.
                AddInputValue(inputValue);
                // Returns the same instance rather than a new one, so any chain that follows keeps
                // configuring this radio button.
                return this;
            }
        }

        /// <summary>
        /// Stores a callback with no parameters. Unlike the event selectors above, the value is a
        /// ParameterlessEventHandler, not a Windows Forms delegate type.
        /// </summary>
        public virtual RadioButton this[ParameterlessEventHandler inputValueChanged]
        {
            get
            {
                // This is a plain assignment rather than +=. Calling the indexer a second time
                // therefore stores the new handler through this line in place of the first, and
                // passing null stores null.
                InputValueChangedHandler = inputValueChanged;
                // Returns this, like the BooleanValue indexer, so configuration can continue in
                // the same expression.
                return this;
            }
        }

        /// <summary>
        /// One selector instance per selector type is created in these static field initializers.
        /// The initializers run before the first access to any of these fields, and the instances
        /// are shared by every RadioButton. The fields are private and nothing in the class
        /// reassigns them, so each public property below keeps returning the same object.
        /// </summary>
        private static AutoCheckProperty _AutoCheck = new AutoCheckProperty();
        private static AppearanceProperty _Appearance = new AppearanceProperty();
        private static CheckAlignProperty _CheckAlign = new CheckAlignProperty();
        /// <summary>
        /// The shared instance behind the Checked property. Because the selector carries no data,
        /// sharing it across all radio buttons and threads leaves nothing to conflict.
        /// </summary>
        private static CheckedProperty _Checked = new CheckedProperty();
        private static TabStopProperty _TabStop = new TabStopProperty();
        private static TextAlignProperty _TextAlign = new TextAlignProperty();
        private static AutoEllipsisProperty _AutoEllipsis = new AutoEllipsisProperty();
        /// <summary>
        /// Also read indirectly by the width-and-height indexer, which passes the AutoSize property
        /// as its first selector.
        /// </summary>
        private static AutoSizeProperty _AutoSize = new AutoSizeProperty();
        private static BackColorProperty _BackColor = new BackColorProperty();
        private static FlatStyleProperty _FlatStyle = new FlatStyleProperty();
        private static ImageProperty _Image = new ImageProperty();
        private static ImageAlignProperty _ImageAlign = new ImageAlignProperty();
        private static ImageIndexProperty _ImageIndex = new ImageIndexProperty();
        private static ImageKeyProperty _ImageKey = new ImageKeyProperty();
        private static ImageListProperty _ImageList = new ImageListProperty();
        private static ImeModeProperty _ImeMode = new ImeModeProperty();
        private static TextProperty _Text = new TextProperty();
        private static TextImageRelationProperty _TextImageRelation = new TextImageRelationProperty();
        private static UseMnemonicProperty _UseMnemonic = new UseMnemonicProperty();
        private static UseCompatibleTextRenderingProperty _UseCompatibleTextRendering = new UseCompatibleTextRenderingProperty();
        private static UseVisualStyleBackColorProperty _UseVisualStyleBackColor = new UseVisualStyleBackColorProperty();
        private static AccessibleDefaultActionDescriptionProperty _AccessibleDefaultActionDescription = new AccessibleDefaultActionDescriptionProperty();
        private static AccessibleDescriptionProperty _AccessibleDescription = new AccessibleDescriptionProperty();
        private static AccessibleNameProperty _AccessibleName = new AccessibleNameProperty();
        private static AccessibleRoleProperty _AccessibleRole = new AccessibleRoleProperty();
        private static AllowDropProperty _AllowDrop = new AllowDropProperty();
        private static AnchorProperty _Anchor = new AnchorProperty();
        private static AutoScrollOffsetProperty _AutoScrollOffset = new AutoScrollOffsetProperty();
        private static BackgroundImageProperty _BackgroundImage = new BackgroundImageProperty();
        private static BackgroundImageLayoutProperty _BackgroundImageLayout = new BackgroundImageLayoutProperty();
        private static BindingContextProperty _BindingContext = new BindingContextProperty();
        private static BoundsProperty _Bounds = new BoundsProperty();
        private static CaptureProperty _Capture = new CaptureProperty();
        private static CausesValidationProperty _CausesValidation = new CausesValidationProperty();
        private static ClientSizeProperty _ClientSize = new ClientSizeProperty();
        private static ContextMenuProperty _ContextMenu = new ContextMenuProperty();
        private static ContextMenuStripProperty _ContextMenuStrip = new ContextMenuStripProperty();
        private static CursorProperty _Cursor = new CursorProperty();
        private static DockProperty _Dock = new DockProperty();
        private static EnabledProperty _Enabled = new EnabledProperty();
        private static FontProperty _Font = new FontProperty();
        private static ForeColorProperty _ForeColor = new ForeColorProperty();
        private static HeightProperty _Height = new HeightProperty();
        private static IsAccessibleProperty _IsAccessible = new IsAccessibleProperty();
        private static LeftProperty _Left = new LeftProperty();
        private static LocationProperty _Location = new LocationProperty();
        private static MarginProperty _Margin = new MarginProperty();
        private static MaximumSizeProperty _MaximumSize = new MaximumSizeProperty();
        private static MinimumSizeProperty _MinimumSize = new MinimumSizeProperty();
        private static NameProperty _Name = new NameProperty();
        private static ParentProperty _Parent = new ParentProperty();
        private static RegionProperty _Region = new RegionProperty();
        private static RightToLeftProperty _RightToLeft = new RightToLeftProperty();
        private static SiteProperty _Site = new SiteProperty();
        /// <summary>
        /// The instance returned by the Size property, which the width-and-height indexer uses as
        /// its second selector.
        /// </summary>
        private static SizeProperty _Size = new SizeProperty();
        private static TabIndexProperty _TabIndex = new TabIndexProperty();
        private static TagProperty _Tag = new TagProperty();
        private static TopProperty _Top = new TopProperty();
        private static UseWaitCursorProperty _UseWaitCursor = new UseWaitCursorProperty();
        private static VisibleProperty _Visible = new VisibleProperty();
        private static WidthProperty _Width = new WidthProperty();
        private static WindowTargetProperty _WindowTarget = new WindowTargetProperty();
        private static PaddingProperty _Padding = new PaddingProperty();
        /// <summary>
        /// From here on, the fields hold event selectors. They follow the same rule as the property
        /// selectors: one shared, data-free instance per type.
        /// </summary>
        private static AppearanceChangedEvent _AppearanceChanged = new AppearanceChangedEvent();
        private static DoubleClickEvent _DoubleClick = new DoubleClickEvent();
        private static MouseDoubleClickEvent _MouseDoubleClick = new MouseDoubleClickEvent();
        private static CheckedChangedEvent _CheckedChanged = new CheckedChangedEvent();
        private static AutoSizeChangedEvent _AutoSizeChanged = new AutoSizeChangedEvent();
        private static ImeModeChangedEvent _ImeModeChanged = new ImeModeChangedEvent();
        private static BackColorChangedEvent _BackColorChanged = new BackColorChangedEvent();
        private static BackgroundImageChangedEvent _BackgroundImageChanged = new BackgroundImageChangedEvent();
        private static BackgroundImageLayoutChangedEvent _BackgroundImageLayoutChanged = new BackgroundImageLayoutChangedEvent();
        private static BindingContextChangedEvent _BindingContextChanged = new BindingContextChangedEvent();
        private static CausesValidationChangedEvent _CausesValidationChanged = new CausesValidationChangedEvent();
        private static ClientSizeChangedEvent _ClientSizeChanged = new ClientSizeChangedEvent();
        private static ContextMenuChangedEvent _ContextMenuChanged = new ContextMenuChangedEvent();
        private static ContextMenuStripChangedEvent _ContextMenuStripChanged = new ContextMenuStripChangedEvent();
        private static CursorChangedEvent _CursorChanged = new CursorChangedEvent();
        private static DockChangedEvent _DockChanged = new DockChangedEvent();
        private static EnabledChangedEvent _EnabledChanged = new EnabledChangedEvent();
        private static FontChangedEvent _FontChanged = new FontChangedEvent();
        private static ForeColorChangedEvent _ForeColorChanged = new ForeColorChangedEvent();
        private static LocationChangedEvent _LocationChanged = new LocationChangedEvent();
        private static MarginChangedEvent _MarginChanged = new MarginChangedEvent();
        private static RegionChangedEvent _RegionChanged = new RegionChangedEvent();
        private static RightToLeftChangedEvent _RightToLeftChanged = new RightToLeftChangedEvent();
        private static SizeChangedEvent _SizeChanged = new SizeChangedEvent();
        private static TabIndexChangedEvent _TabIndexChanged = new TabIndexChangedEvent();
        private static TabStopChangedEvent _TabStopChanged = new TabStopChangedEvent();
        private static TextChangedEvent _TextChanged = new TextChangedEvent();
        private static VisibleChangedEvent _VisibleChanged = new VisibleChangedEvent();
        private static ClickEvent _Click = new ClickEvent();
        private static ControlAddedEvent _ControlAdded = new ControlAddedEvent();
        private static ControlRemovedEvent _ControlRemoved = new ControlRemovedEvent();
        private static DragDropEvent _DragDrop = new DragDropEvent();
        private static DragEnterEvent _DragEnter = new DragEnterEvent();
        private static DragOverEvent _DragOver = new DragOverEvent();
        private static DragLeaveEvent _DragLeave = new DragLeaveEvent();
        private static GiveFeedbackEvent _GiveFeedback = new GiveFeedbackEvent();
        private static HandleCreatedEvent _HandleCreated = new HandleCreatedEvent();
        private static HandleDestroyedEvent _HandleDestroyed = new HandleDestroyedEvent();
        private static HelpRequestedEvent _HelpRequested = new HelpRequestedEvent();
        private static InvalidatedEvent _Invalidated = new InvalidatedEvent();
        private static PaddingChangedEvent _PaddingChanged = new PaddingChangedEvent();
        private static PaintEvent _Paint = new PaintEvent();
        private static QueryContinueDragEvent _QueryContinueDrag = new QueryContinueDragEvent();
        private static QueryAccessibilityHelpEvent _QueryAccessibilityHelp = new QueryAccessibilityHelpEvent();
        private static EnterEvent _Enter = new EnterEvent();
        private static GotFocusEvent _GotFocus = new GotFocusEvent();
        private static KeyDownEvent _KeyDown = new KeyDownEvent();
        private static KeyPressEvent _KeyPress = new KeyPressEvent();
        private static KeyUpEvent _KeyUp = new KeyUpEvent();
        private static LayoutEvent _Layout = new LayoutEvent();
        private static LeaveEvent _Leave = new LeaveEvent();
        private static LostFocusEvent _LostFocus = new LostFocusEvent();
        private static MouseClickEvent _MouseClick = new MouseClickEvent();
        private static MouseCaptureChangedEvent _MouseCaptureChanged = new MouseCaptureChangedEvent();
        private static MouseDownEvent _MouseDown = new MouseDownEvent();
        private static MouseEnterEvent _MouseEnter = new MouseEnterEvent();
        private static MouseLeaveEvent _MouseLeave = new MouseLeaveEvent();
        private static MouseHoverEvent _MouseHover = new MouseHoverEvent();
        private static MouseMoveEvent _MouseMove = new MouseMoveEvent();
        private static MouseUpEvent _MouseUp = new MouseUpEvent();
        private static MouseWheelEvent _MouseWheel = new MouseWheelEvent();
        private static MoveEvent _Move = new MoveEvent();
        private static PreviewKeyDownEvent _PreviewKeyDown = new PreviewKeyDownEvent();
        private static ResizeEvent _Resize = new ResizeEvent();
        private static ChangeUICuesEvent _ChangeUICues = new ChangeUICuesEvent();
        private static StyleChangedEvent _StyleChanged = new StyleChangedEvent();
        private static SystemColorsChangedEvent _SystemColorsChanged = new SystemColorsChangedEvent();
        private static ValidatingEvent _Validating = new ValidatingEvent();
        private static ValidatedEvent _Validated = new ValidatedEvent();
        private static ParentChangedEvent _ParentChanged = new ParentChangedEvent();
        /// <summary>
        /// The last selector instance. Its type, DisposedEvent, maps only to the Disposed handler
        /// indexer.
        /// </summary>
        private static DisposedEvent _Disposed = new DisposedEvent();
        
        /// <summary>
        /// An empty marker class, and every nested selector class below follows the same shape.
        /// With no fields or methods, an instance can only influence which overload the compiler
        /// picks. The class is public with an implicit public constructor, so new
        /// AutoCheckProperty() outside this class also selects the AutoCheck overload, since
        /// binding depends on the static type, not on the instance.
        /// </summary>
        public class AutoCheckProperty
        {
        }
        /// <summary>
        /// The static property that callers pass as the first index. Inside the class it is written
        /// bare, as in this[AutoCheck, true]; outside it is written RadioButton.AutoCheck. The
        /// property and the class differ by the Property suffix, so the two names never clash.
        /// </summary>
        public static AutoCheckProperty AutoCheck
        {
            // Returns the shared field, so reading the property never allocates.
            get { return _AutoCheck; }
        }
        
        public class AppearanceProperty
        {
        }
        public static AppearanceProperty Appearance
        {
            get { return _Appearance; }
        }
        
        public class CheckAlignProperty
        {
        }
        public static CheckAlignProperty CheckAlign
        {
            get { return _CheckAlign; }
        }
        
        /// <summary>
        /// The Checked selector maps only to the bool overload. The event for check changes uses
        /// the separate CheckedChangedEvent type.
        /// </summary>
        public class CheckedProperty
        {
        }
        public static CheckedProperty Checked
        {
            get { return _Checked; }
        }
        
        public class TabStopProperty
        {
        }
        public static TabStopProperty TabStop
        {
            get { return _TabStop; }
        }
        
        public class TextAlignProperty
        {
        }
        public static TextAlignProperty TextAlign
        {
            get { return _TextAlign; }
        }
        
        public class AutoEllipsisProperty
        {
        }
        public static AutoEllipsisProperty AutoEllipsis
        {
            get { return _AutoEllipsis; }
        }
        
        public class AutoSizeProperty
        {
        }
        /// <summary>
        /// Unqualified AutoSize in the width-and-height indexer resolves to this static property,
        /// which yields the AutoSize selector.
        /// </summary>
        public static AutoSizeProperty AutoSize
        {
            get { return _AutoSize; }
        }
        
        public class BackColorProperty
        {
        }
        public static BackColorProperty BackColor
        {
            get { return _BackColor; }
        }
        
        public class FlatStyleProperty
        {
        }
        public static FlatStyleProperty FlatStyle
        {
            get { return _FlatStyle; }
        }
        
        public class ImageProperty
        {
        }
        public static ImageProperty Image
        {
            get { return _Image; }
        }
        
        public class ImageAlignProperty
        {
        }
        public static ImageAlignProperty ImageAlign
        {
            get { return _ImageAlign; }
        }
        
        public class ImageIndexProperty
        {
        }
        /// <summary>
        /// The ImageIndex selector maps to an int value, while ImageKey, on the next pair, maps to
        /// a string. Each picks a different overload even though both name an image from a list.
        /// </summary>
        public static ImageIndexProperty ImageIndex
        {
            get { return _ImageIndex; }
        }
        
        public class ImageKeyProperty
        {
        }
        public static ImageKeyProperty ImageKey
        {
            get { return _ImageKey; }
        }
        
        public class ImageListProperty
        {
        }
        public static ImageListProperty ImageList
        {
            get { return _ImageList; }
        }
        
        public class ImeModeProperty
        {
        }
        public static ImeModeProperty ImeMode
        {
            get { return _ImeMode; }
        }
        
        public class TextProperty
        {
        }
        /// <summary>
        /// Inside this class, a bare Text refers to this static property. Outside it, Text must be
        /// qualified as RadioButton.Text.
        /// </summary>
        public static TextProperty Text
        {
            get { return _Text; }
        }
        
        public class TextImageRelationProperty
        {
        }
        public static TextImageRelationProperty TextImageRelation
        {
            get { return _TextImageRelation; }
        }
        
        public class UseMnemonicProperty
        {
        }
        public static UseMnemonicProperty UseMnemonic
        {
            get { return _UseMnemonic; }
        }
        
        public class UseCompatibleTextRenderingProperty
        {
        }
        public static UseCompatibleTextRenderingProperty UseCompatibleTextRendering
        {
            get { return _UseCompatibleTextRendering; }
        }
        
        public class UseVisualStyleBackColorProperty
        {
        }
        public static UseVisualStyleBackColorProperty UseVisualStyleBackColor
        {
            get { return _UseVisualStyleBackColor; }
        }
        
        public class AccessibleDefaultActionDescriptionProperty
        {
        }
        public static AccessibleDefaultActionDescriptionProperty AccessibleDefaultActionDescription
        {
            get { return _AccessibleDefaultActionDescription; }
        }
        
        public class AccessibleDescriptionProperty
        {
        }
        public static AccessibleDescriptionProperty AccessibleDescription
        {
            get { return _AccessibleDescription; }
        }
        
        public class AccessibleNameProperty
        {
        }
        public static AccessibleNameProperty AccessibleName
        {
            get { return _AccessibleName; }
        }
        
        public class AccessibleRoleProperty
        {
        }
        public static AccessibleRoleProperty AccessibleRole
        {
            get { return _AccessibleRole; }
        }
        
        public class AllowDropProperty
        {
        }
        public static AllowDropProperty AllowDrop
        {
            get { return _AllowDrop; }
        }
        
        public class AnchorProperty
        {
        }
        public static AnchorProperty Anchor
        {
            get { return _Anchor; }
        }
        
        public class AutoScrollOffsetProperty
        {
        }
        public static AutoScrollOffsetProperty AutoScrollOffset
        {
            get { return _AutoScrollOffset; }
        }
        
        public class BackgroundImageProperty
        {
        }
        public static BackgroundImageProperty BackgroundImage
        {
            get { return _BackgroundImage; }
        }
        
        public class BackgroundImageLayoutProperty
        {
        }
        public static BackgroundImageLayoutProperty BackgroundImageLayout
        {
            get { return _BackgroundImageLayout; }
        }
        
        public class BindingContextProperty
        {
        }
        public static BindingContextProperty BindingContext
        {
            get { return _BindingContext; }
        }
        
        /// <summary>
        /// The Bounds selector pairs with a Rectangle value, covering position and size in a single
        /// call.
        /// </summary>
        public class BoundsProperty
        {
        }
        public static BoundsProperty Bounds
        {
            get { return _Bounds; }
        }
        
        public class CaptureProperty
        {
        }
        public static CaptureProperty Capture
        {
            get { return _Capture; }
        }
        
        public class CausesValidationProperty
        {
        }
        public static CausesValidationProperty CausesValidation
        {
            get { return _CausesValidation; }
        }
        
        public class ClientSizeProperty
        {
        }
        public static ClientSizeProperty ClientSize
        {
            get { return _ClientSize; }
        }
        
        public class ContextMenuProperty
        {
        }
        public static ContextMenuProperty ContextMenu
        {
            get { return _ContextMenu; }
        }
        
        public class ContextMenuStripProperty
        {
        }
        public static ContextMenuStripProperty ContextMenuStrip
        {
            get { return _ContextMenuStrip; }
        }
        
        public class CursorProperty
        {
        }
        public static CursorProperty Cursor
        {
            get { return _Cursor; }
        }
        
        public class DockProperty
        {
        }
        public static DockProperty Dock
        {
            get { return _Dock; }
        }
        
        public class EnabledProperty
        {
        }
        public static EnabledProperty Enabled
        {
            get { return _Enabled; }
        }
        
        public class FontProperty
        {
        }
        public static FontProperty Font
        {
            get { return _Font; }
        }
        
        public class ForeColorProperty
        {
        }
        public static ForeColorProperty ForeColor
        {
            get { return _ForeColor; }
        }
        
        public class HeightProperty
        {
        }
        /// <summary>
        /// Height, like Width further down, takes one int per call. The two-int indexer sets both
        /// at once through the Size selector instead.
        /// </summary>
        public static HeightProperty Height
        {
            get { return _Height; }
        }
        
        public class IsAccessibleProperty
        {
        }
        public static IsAccessibleProperty IsAccessible
        {
            get { return _IsAccessible; }
        }
        
        public class LeftProperty
        {
        }
        public static LeftProperty Left
        {
            get { return _Left; }
        }
        
        public class LocationProperty
        {
        }
        public static LocationProperty Location
        {
            get { return _Location; }
        }
        
        public class MarginProperty
        {
        }
        public static MarginProperty Margin
        {
            get { return _Margin; }
        }
        
        public class MaximumSizeProperty
        {
        }
        public static MaximumSizeProperty MaximumSize
        {
            get { return _MaximumSize; }
        }
        
        public class MinimumSizeProperty
        {
        }
        public static MinimumSizeProperty MinimumSize
        {
            get { return _MinimumSize; }
        }
        
        public class NameProperty
        {
        }
        public static NameProperty Name
        {
            get { return _Name; }
        }
        
        public class ParentProperty
        {
        }
        /// <summary>
        /// The Parent selector pairs with a fully qualified System.Windows.Forms.Control value, not
        /// the builder's own base type.
        /// </summary>
        public static ParentProperty Parent
        {
            get { return _Parent; }
        }
        
        public class RegionProperty
        {
        }
        public static RegionProperty Region
        {
            get { return _Region; }
        }
        
        public class RightToLeftProperty
        {
        }
        public static RightToLeftProperty RightToLeft
        {
            get { return _RightToLeft; }
        }
        
        public class SiteProperty
        {
        }
        public static SiteProperty Site
        {
            get { return _Site; }
        }
        
        public class SizeProperty
        {
        }
        /// <summary>
        /// Read unqualified by the width-and-height indexer, where it selects the overload taking a
        /// System.Drawing.Size.
        /// </summary>
        public static SizeProperty Size
        {
            get { return _Size; }
        }
        
        public class TabIndexProperty
        {
        }
        public static TabIndexProperty TabIndex
        {
            get { return _TabIndex; }
        }
        
        public class TagProperty
        {
        }
        /// <summary>
        /// The Tag selector pairs with an object value, so this is the one overload that accepts
        /// any argument type.
        /// </summary>
        public static TagProperty Tag
        {
            get { return _Tag; }
        }
        
        public class TopProperty
        {
        }
        public static TopProperty Top
        {
            get { return _Top; }
        }
        
        public class UseWaitCursorProperty
        {
        }
        public static UseWaitCursorProperty UseWaitCursor
        {
            get { return _UseWaitCursor; }
        }
        
        public class VisibleProperty
        {
        }
        public static VisibleProperty Visible
        {
            get { return _Visible; }
        }
        
        public class WidthProperty
        {
        }
        public static WidthProperty Width
        {
            get { return _Width; }
        }
        
        public class WindowTargetProperty
        {
        }
        public static WindowTargetProperty WindowTarget
        {
            get { return _WindowTarget; }
        }
        
        public class PaddingProperty
        {
        }
        /// <summary>
        /// The last property selector. The selectors after it pair with delegate values instead of
        /// settings.
        /// </summary>
        public static PaddingProperty Padding
        {
            get { return _Padding; }
        }
        
        public class AppearanceChangedEvent
        {
        }
        /// <summary>
        /// The first event selector, for AppearanceChanged. It pairs with a plain EventHandler.
        /// </summary>
        public static AppearanceChangedEvent AppearanceChanged
        {
            get { return _AppearanceChanged; }
        }
        
        public class DoubleClickEvent
        {
        }
        public static DoubleClickEvent DoubleClick
        {
            get { return _DoubleClick; }
        }
        
        public class MouseDoubleClickEvent
        {
        }
        public static MouseDoubleClickEvent MouseDoubleClick
        {
            get { return _MouseDoubleClick; }
        }
        
        public class CheckedChangedEvent
        {
        }
        /// <summary>
        /// CheckedChanged pairs with an EventHandler, while the Checked selector pairs with a bool.
        /// A bool given with this selector does not compile.
        /// </summary>
        public static CheckedChangedEvent CheckedChanged
        {
            get { return _CheckedChanged; }
        }
        
        public class AutoSizeChangedEvent
        {
        }
        public static AutoSizeChangedEvent AutoSizeChanged
        {
            get { return _AutoSizeChanged; }
        }
        
        public class ImeModeChangedEvent
        {
        }
        public static ImeModeChangedEvent ImeModeChanged
        {
            get { return _ImeModeChanged; }
        }
        
        public class BackColorChangedEvent
        {
        }
        public static BackColorChangedEvent BackColorChanged
        {
            get { return _BackColorChanged; }
        }
        
        public class BackgroundImageChangedEvent
        {
        }
        public static BackgroundImageChangedEvent BackgroundImageChanged
        {
            get { return _BackgroundImageChanged; }
        }
        
        public class BackgroundImageLayoutChangedEvent
        {
        }
        public static BackgroundImageLayoutChangedEvent BackgroundImageLayoutChanged
        {
            get { return _BackgroundImageLayoutChanged; }
        }
        
        public class BindingContextChangedEvent
        {
        }
        public static BindingContextChangedEvent BindingContextChanged
        {
            get { return _BindingContextChanged; }
        }
        
        public class CausesValidationChangedEvent
        {
        }
        public static CausesValidationChangedEvent CausesValidationChanged
        {
            get { return _CausesValidationChanged; }
        }
        
        public class ClientSizeChangedEvent
        {
        }
        public static ClientSizeChangedEvent ClientSizeChanged
        {
            get { return _ClientSizeChanged; }
        }
        
        public class ContextMenuChangedEvent
        {
        }
        public static ContextMenuChangedEvent ContextMenuChanged
        {
            get { return _ContextMenuChanged; }
        }
        
        public class ContextMenuStripChangedEvent
        {
        }
        public static ContextMenuStripChangedEvent ContextMenuStripChanged
        {
            get { return _ContextMenuStripChanged; }
        }
        
        public class CursorChangedEvent
        {
        }
        public static CursorChangedEvent CursorChanged
        {
            get { return _CursorChanged; }
        }
        
        public class DockChangedEvent
        {
        }
        public static DockChangedEvent DockChanged
        {
            get { return _DockChanged; }
        }
        
        public class EnabledChangedEvent
        {
        }
        public static EnabledChangedEvent EnabledChanged
        {
            get { return _EnabledChanged; }
        }
        
        public class FontChangedEvent
        {
        }
        public static FontChangedEvent FontChanged
        {
            get { return _FontChanged; }
        }
        
        public class ForeColorChangedEvent
        {
        }
        public static ForeColorChangedEvent ForeColorChanged
        {
            get { return _ForeColorChanged; }
        }
        
        public class LocationChangedEvent
        {
        }
        public static LocationChangedEvent LocationChanged
        {
            get { return _LocationChanged; }
        }
        
        public class MarginChangedEvent
        {
        }
        public static MarginChangedEvent MarginChanged
        {
            get { return _MarginChanged; }
        }
        
        public class RegionChangedEvent
        {
        }
        public static RegionChangedEvent RegionChanged
        {
            get { return _RegionChanged; }
        }
        
        public class RightToLeftChangedEvent
        {
        }
        public static RightToLeftChangedEvent RightToLeftChanged
        {
            get { return _RightToLeftChanged; }
        }
        
        public class SizeChangedEvent
        {
        }
        /// <summary>
        /// SizeChanged is an event selector. Passing it where a Size value is expected, or the
        /// reverse, fails to compile because no overload takes that pair.
        /// </summary>
        public static SizeChangedEvent SizeChanged
        {
            get { return _SizeChanged; }
        }
        
        public class TabIndexChangedEvent
        {
        }
        public static TabIndexChangedEvent TabIndexChanged
        {
            get { return _TabIndexChanged; }
        }
        
        public class TabStopChangedEvent
        {
        }
        public static TabStopChangedEvent TabStopChanged
        {
            get { return _TabStopChanged; }
        }
        
        public class TextChangedEvent
        {
        }
        public static TextChangedEvent TextChanged
        {
            get { return _TextChanged; }
        }
        
        public class VisibleChangedEvent
        {
        }
        public static VisibleChangedEvent VisibleChanged
        {
            get { return _VisibleChanged; }
        }
        
        public class ClickEvent
        {
        }
        /// <summary>
        /// Click pairs with a plain EventHandler. MouseClick, further down, pairs with a
        /// MouseEventHandler, so a lambda that reads mouse coordinates compiles only with
        /// MouseClick.
        /// </summary>
        public static ClickEvent Click
        {
            get { return _Click; }
        }
        
        public class ControlAddedEvent
        {
        }
        public static ControlAddedEvent ControlAdded
        {
            get { return _ControlAdded; }
        }
        
        public class ControlRemovedEvent
        {
        }
        public static ControlRemovedEvent ControlRemoved
        {
            get { return _ControlRemoved; }
        }
        
        public class DragDropEvent
        {
        }
        /// <summary>
        /// DragDrop pairs with a DragEventHandler, as do DragEnter and DragOver.
        /// </summary>
        public static DragDropEvent DragDrop
        {
            get { return _DragDrop; }
        }
        
        public class DragEnterEvent
        {
        }
        public static DragEnterEvent DragEnter
        {
            get { return _DragEnter; }
        }
        
        public class DragOverEvent
        {
        }
        public static DragOverEvent DragOver
        {
            get { return _DragOver; }
        }
        
        public class DragLeaveEvent
        {
        }
        public static DragLeaveEvent DragLeave
        {
            get { return _DragLeave; }
        }
        
        public class GiveFeedbackEvent
        {
        }
        public static GiveFeedbackEvent GiveFeedback
        {
            get { return _GiveFeedback; }
        }
        
        public class HandleCreatedEvent
        {
        }
        public static HandleCreatedEvent HandleCreated
        {
            get { return _HandleCreated; }
        }
        
        public class HandleDestroyedEvent
        {
        }
        public static HandleDestroyedEvent HandleDestroyed
        {
            get { return _HandleDestroyed; }
        }
        
        public class HelpRequestedEvent
        {
        }
        public static HelpRequestedEvent HelpRequested
        {
            get { return _HelpRequested; }
        }
        
        public class InvalidatedEvent
        {
        }
        public static InvalidatedEvent Invalidated
        {
            get { return _Invalidated; }
        }
        
        public class PaddingChangedEvent
        {
        }
        public static PaddingChangedEvent PaddingChanged
        {
            get { return _PaddingChanged; }
        }
        
        public class PaintEvent
        {
        }
        /// <summary>
        /// The Paint selector routes a PaintEventHandler to its own overload.
        /// </summary>
        public static PaintEvent Paint
        {
            get { return _Paint; }
        }
        
        public class QueryContinueDragEvent
        {
        }
        public static QueryContinueDragEvent QueryContinueDrag
        {
            get { return _QueryContinueDrag; }
        }
        
        public class QueryAccessibilityHelpEvent
        {
        }
        public static QueryAccessibilityHelpEvent QueryAccessibilityHelp
        {
            get { return _QueryAccessibilityHelp; }
        }
        
        public class EnterEvent
        {
        }
        public static EnterEvent Enter
        {
            get { return _Enter; }
        }
        
        public class GotFocusEvent
        {
        }
        public static GotFocusEvent GotFocus
        {
            get { return _GotFocus; }
        }
        
        public class KeyDownEvent
        {
        }
        /// <summary>
        /// KeyDown pairs with a KeyEventHandler. KeyPress, next, uses a different delegate type.
        /// </summary>
        public static KeyDownEvent KeyDown
        {
            get { return _KeyDown; }
        }
        
        public class KeyPressEvent
        {
        }
        public static KeyPressEvent KeyPress
        {
            get { return _KeyPress; }
        }
        
        public class KeyUpEvent
        {
        }
        public static KeyUpEvent KeyUp
        {
            get { return _KeyUp; }
        }
        
        public class LayoutEvent
        {
        }
        public static LayoutEvent Layout
        {
            get { return _Layout; }
        }
        
        public class LeaveEvent
        {
        }
        public static LeaveEvent Leave
        {
            get { return _Leave; }
        }
        
        public class LostFocusEvent
        {
        }
        public static LostFocusEvent LostFocus
        {
            get { return _LostFocus; }
        }
        
        public class MouseClickEvent
        {
        }
        public static MouseClickEvent MouseClick
        {
            get { return _MouseClick; }
        }
        
        public class MouseCaptureChangedEvent
        {
        }
        public static MouseCaptureChangedEvent MouseCaptureChanged
        {
            get { return _MouseCaptureChanged; }
        }
        
        public class MouseDownEvent
        {
        }
        public static MouseDownEvent MouseDown
        {
            get { return _MouseDown; }
        }
        
        public class MouseEnterEvent
        {
        }
        public static MouseEnterEvent MouseEnter
        {
            get { return _MouseEnter; }
        }
        
        public class MouseLeaveEvent
        {
        }
        public static MouseLeaveEvent MouseLeave
        {
            get { return _MouseLeave; }
        }
        
        public class MouseHoverEvent
        {
        }
        public static MouseHoverEvent MouseHover
        {
            get { return _MouseHover; }
        }
        
        public class MouseMoveEvent
        {
        }
        public static MouseMoveEvent MouseMove
        {
            get { return _MouseMove; }
        }
        
        public class MouseUpEvent
        {
        }
        public static MouseUpEvent MouseUp
        {
            get { return _MouseUp; }
        }
        
        public class MouseWheelEvent
        {
        }
        /// <summary>
        /// MouseWheel pairs with a MouseEventHandler, the same delegate type as the other mouse
        /// button and move selectors.
        /// </summary>
        public static MouseWheelEvent MouseWheel
        {
            get { return _MouseWheel; }
        }
        
        public class MoveEvent
        {
        }
        public static MoveEvent Move
        {
            get { return _Move; }
        }
        
        public class PreviewKeyDownEvent
        {
        }
        public static PreviewKeyDownEvent PreviewKeyDown
        {
            get { return _PreviewKeyDown; }
        }
        
        public class ResizeEvent
        {
        }
        public static ResizeEvent Resize
        {
            get { return _Resize; }
        }
        
        public class ChangeUICuesEvent
        {
        }
        public static ChangeUICuesEvent ChangeUICues
        {
            get { return _ChangeUICues; }
        }
        
        public class StyleChangedEvent
        {
        }
        public static StyleChangedEvent StyleChanged
        {
            get { return _StyleChanged; }
        }
        
        public class SystemColorsChangedEvent
        {
        }
        public static SystemColorsChangedEvent SystemColorsChanged
        {
            get { return _SystemColorsChanged; }
        }
        
        public class ValidatingEvent
        {
        }
        /// <summary>
        /// Validating pairs with a System.ComponentModel.CancelEventHandler. It is the only
        /// selector here whose handler receives CancelEventArgs.
        /// </summary>
        public static ValidatingEvent Validating
        {
            get { return _Validating; }
        }
        
        public class ValidatedEvent
        {
        }
        public static ValidatedEvent Validated
        {
            get { return _Validated; }
        }
        
        public class ParentChangedEvent
        {
        }
        public static ParentChangedEvent ParentChanged
        {
            get { return _ParentChanged; }
        }
        
        public class DisposedEvent
        {
        }
        /// <summary>
        /// The last selector property. Like the others, it returns its shared field, whose type
        /// maps to exactly one abstract indexer.
        /// </summary>
        public static DisposedEvent Disposed
        {
            get { return _Disposed; }
        }
    }
}
