/*
 * Wraps a Windows Forms check box held in a private field and keeps its checked state in step with
 * an input value in both directions. A user toggle raises CheckedChanged, which sends "True" or
 * "False" through UpdateInputValues, and UpdateControlFromInputValue writes an incoming
 * BooleanValue back into Checked. Enabled and visible state and the Control property all read from
 * or write to that inner control. Every property and event setting goes through a get-only indexer
 * whose selector type picks the overload; each getter writes to or subscribes on the inner control
 * and returns this, so settings can be chained in one expression.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// Implements the CheckBox overrides and IWFControl by forwarding to _WFCheckBox; none of the
    /// members shown keep state of their own, so anything set through them lives on the inner
    /// Windows Forms control.
    /// </summary>
    internal class WFCheckBox : CheckBox, IWFControl
    {
        /// <summary>
        /// One inner control per wrapper, made by the field initializer before the constructor body
        /// runs, so the constructor can configure it at once; nothing in this class assigns the
        /// field again.
        /// </summary>
        private System.Windows.Forms.CheckBox _WFCheckBox = new System.Windows.Forms.CheckBox();

        /// <summary>
        /// Sets the starting look and wires the change handler; indexer calls made later override
        /// these defaults.
        /// </summary>
        public WFCheckBox()
        {
            _WFCheckBox.AutoSize = true;
            // Subscribed here, before any caller can add handlers through the CheckedChangedEvent
            // indexer, so on each change this handler runs first, because a multicast delegate
            // runs its handlers in the order they were added.
            _WFCheckBox.CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
            // Padding takes left, top, right, bottom, so the top margin is 7 and the other three
            // sides are 3. Layout panels such as FlowLayoutPanel honour margins; absolute
            // positioning ignores them.
            _WFCheckBox.Margin = new System.Windows.Forms.Padding(3, 7, 3, 3);
            _WFCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            // False makes the text draw through GDI's TextRenderer rather than GDI+ Graphics.
            _WFCheckBox.UseCompatibleTextRendering = false;
        }

        /// <summary>
        /// Runs for every change of Checked, whether it comes from a click, from
        /// UpdateControlFromInputValue or from the Checked and CheckState indexers.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // bool.ToString yields "True" or "False", so the input value always receives one of
            // those two strings. With ThreeState on, Indeterminate counts as checked and sends
            // "True".
            UpdateInputValues(_WFCheckBox.Checked.ToString());
        }

        /// <summary>
        /// Pushes an input value into the control, the reverse of CheckBox_CheckedChanged.
        /// </summary>
        protected override void UpdateControlFromInputValue(InputValue inputValue)
        {
            // The base runs first, so its work is done before the control changes and re-raises
            // CheckedChanged.
            base.UpdateControlFromInputValue(inputValue);

            // The value goes through two explicit conversions, to BooleanValue and then to bool.
            // If that changes Checked, CheckedChanged fires and the new state comes back through
            // UpdateInputValues. If Checked already holds the value, no event fires.
            _WFCheckBox.Checked = (bool)(BooleanValue)inputValue;
        }



        /// <summary>
        /// Reads the inner control's Enabled, which Windows Forms reports as false while any parent
        /// is disabled, even if the control's own flag is true.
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
        /// Like Enabled, the Visible getter reports the effective state: after setting true it
        /// still reads false while a parent is hidden.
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
        /// The control a caller adds to a form or container; it is the same object every indexer
        /// configures.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get
            {
                return _WFCheckBox;
            }
        }

        /// <summary>
        /// Each indexer getter assigns the value to the inner control and returns this, so settings
        /// chain. For example, reading [TextProperty, "Agree"] and then [CheckedProperty, true] on
        /// the result sets the text and then ticks the box. Only the selector's static type picks
        /// the overload; the selector's value is never read.
        /// </summary>
        public override CheckBox this[AppearanceProperty selector, Appearance value] { get { _WFCheckBox.Appearance = (System.Windows.Forms.Appearance)value; return this; } }
        /// <summary>
        /// With AutoCheck false, clicks no longer toggle the box, so CheckBox_CheckedChanged then
        /// runs only for changes made in code.
        /// </summary>
        public override CheckBox this[AutoCheckProperty selector, bool value] { get { _WFCheckBox.AutoCheck = value; return this; } }
        /// <summary>
        /// Enum-to-enum casts like this one map members by their underlying number, not by name, so
        /// each member of the parameter's ContentAlignment must carry the same number as its
        /// System.Drawing counterpart.
        /// </summary>
        public override CheckBox this[CheckAlignProperty selector, ContentAlignment value] { get { _WFCheckBox.CheckAlign = (System.Drawing.ContentAlignment)value; return this; } }
        /// <summary>
        /// Assigning a different value raises CheckedChanged, which runs CheckBox_CheckedChanged
        /// and updates the input values just as a click would.
        /// </summary>
        public override CheckBox this[CheckedProperty selector, bool value] { get { _WFCheckBox.Checked = value; return this; } }
        /// <summary>
        /// Checked is true for both Checked and Indeterminate. Moving from Unchecked to
        /// Indeterminate raises CheckedChanged and sends "True". Moving from Checked to
        /// Indeterminate raises only CheckStateChanged, so the input values do not change.
        /// </summary>
        public override CheckBox this[CheckStateProperty selector, CheckState value] { get { _WFCheckBox.CheckState = (System.Windows.Forms.CheckState)value; return this; } }
        public override CheckBox this[TextAlignProperty selector, ContentAlignment value] { get { _WFCheckBox.TextAlign = (System.Drawing.ContentAlignment)value; return this; } }
        /// <summary>
        /// With ThreeState on, clicks cycle through Unchecked, Checked and Indeterminate, while the
        /// input value still sees only "True" or "False".
        /// </summary>
        public override CheckBox this[ThreeStateProperty selector, bool value] { get { _WFCheckBox.ThreeState = value; return this; } }
        public override CheckBox this[AutoEllipsisProperty selector, bool value] { get { _WFCheckBox.AutoEllipsis = value; return this; } }
		/// <summary>
		/// The constructor turns AutoSize on. While it stays on, sizes set through the Size, Width,
		/// Height or Bounds overloads can be replaced by the size the text needs, so turn it off
		/// first when a fixed size must hold.
		/// </summary>
		public override CheckBox this[AutoSizeProperty selector, bool value] { get { _WFCheckBox.AutoSize = value; return this; } }
		public override CheckBox this[BackColorProperty selector, System.Drawing.Color value] { get { _WFCheckBox.BackColor = value; return this; } }
		public override CheckBox this[FlatStyleProperty selector, FlatStyle value] { get { _WFCheckBox.FlatStyle = (System.Windows.Forms.FlatStyle)value; return this; } }
		public override CheckBox this[ImageProperty selector, System.Drawing.Image value] { get { _WFCheckBox.Image = value; return this; } }
		public override CheckBox this[ImageAlignProperty selector, ContentAlignment value] { get { _WFCheckBox.ImageAlign = (System.Drawing.ContentAlignment)value; return this; } }
		/// <summary>
		/// Windows Forms keeps ImageIndex and ImageKey exclusive: setting one resets the other, so
		/// whichever overload runs last decides which image from the ImageList is shown.
		/// </summary>
		public override CheckBox this[ImageIndexProperty selector, int value] { get { _WFCheckBox.ImageIndex = value; return this; } }
		public override CheckBox this[ImageKeyProperty selector, string value] { get { _WFCheckBox.ImageKey = value; return this; } }
		public override CheckBox this[ImageListProperty selector, System.Windows.Forms.ImageList value] { get { _WFCheckBox.ImageList = value; return this; } }
		/// <summary>
		/// Cast by underlying number, like every enum overload here.
		/// </summary>
		public override CheckBox this[ImeModeProperty selector, ImeMode value] { get { _WFCheckBox.ImeMode = (System.Windows.Forms.ImeMode)value; return this; } }
		public override CheckBox this[TextProperty selector, string value] { get { _WFCheckBox.Text = value; return this; } }
		public override CheckBox this[TextImageRelationProperty selector, TextImageRelation value] { get { _WFCheckBox.TextImageRelation = (System.Windows.Forms.TextImageRelation)value; return this; } }
		public override CheckBox this[UseMnemonicProperty selector, bool value] { get { _WFCheckBox.UseMnemonic = value; return this; } }
		public override CheckBox this[UseCompatibleTextRenderingProperty selector, bool value] { get { _WFCheckBox.UseCompatibleTextRendering = value; return this; } }
		public override CheckBox this[UseVisualStyleBackColorProperty selector, bool value] { get { _WFCheckBox.UseVisualStyleBackColor = value; return this; } }
		public override CheckBox this[AccessibleDefaultActionDescriptionProperty selector, string value] { get { _WFCheckBox.AccessibleDefaultActionDescription = value; return this; } }
		public override CheckBox this[AccessibleDescriptionProperty selector, string value] { get { _WFCheckBox.AccessibleDescription = value; return this; } }
		public override CheckBox this[AccessibleNameProperty selector, string value] { get { _WFCheckBox.AccessibleName = value; return this; } }
		public override CheckBox this[AccessibleRoleProperty selector, AccessibleRole value] { get { _WFCheckBox.AccessibleRole = (System.Windows.Forms.AccessibleRole)value; return this; } }
		public override CheckBox this[AllowDropProperty selector, bool value] { get { _WFCheckBox.AllowDrop = value; return this; } }
		/// <summary>
		/// Anchor and Dock exclude each other in Windows Forms: setting Anchor clears Dock, and
		/// setting a Dock other than None resets Anchor, so the later call wins.
		/// </summary>
		public override CheckBox this[AnchorProperty selector, AnchorStyles value] { get { _WFCheckBox.Anchor = (System.Windows.Forms.AnchorStyles)value; return this; } }
		public override CheckBox this[AutoScrollOffsetProperty selector, System.Drawing.Point value] { get { _WFCheckBox.AutoScrollOffset = value; return this; } }
		public override CheckBox this[BackgroundImageProperty selector, System.Drawing.Image value] { get { _WFCheckBox.BackgroundImage = value; return this; } }
		public override CheckBox this[BackgroundImageLayoutProperty selector, ImageLayout value] { get { _WFCheckBox.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)value; return this; } }
		public override CheckBox this[BindingContextProperty selector, System.Windows.Forms.BindingContext value] { get { _WFCheckBox.BindingContext = value; return this; } }
		/// <summary>
		/// Sets location and size in one step; Left, Top, Width, Height, Location and Size change
		/// the same rectangle piece by piece.
		/// </summary>
		public override CheckBox this[BoundsProperty selector, System.Drawing.Rectangle value] { get { _WFCheckBox.Bounds = value; return this; } }
		public override CheckBox this[CaptureProperty selector, bool value] { get { _WFCheckBox.Capture = value; return this; } }
		public override CheckBox this[CausesValidationProperty selector, bool value] { get { _WFCheckBox.CausesValidation = value; return this; } }
		public override CheckBox this[ClientSizeProperty selector, System.Drawing.Size value] { get { _WFCheckBox.ClientSize = value; return this; } }
		public override CheckBox this[ContextMenuProperty selector, System.Windows.Forms.ContextMenu value] { get { _WFCheckBox.ContextMenu = value; return this; } }
		public override CheckBox this[ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value] { get { _WFCheckBox.ContextMenuStrip = value; return this; } }
		public override CheckBox this[CursorProperty selector, System.Windows.Forms.Cursor value] { get { _WFCheckBox.Cursor = value; return this; } }
		public override CheckBox this[DockProperty selector, DockStyle value] { get { _WFCheckBox.Dock = (System.Windows.Forms.DockStyle)value; return this; } }
		/// <summary>
		/// Acts on the same inner property that IsEnabled sets, so the two routes cannot disagree.
		/// </summary>
		public override CheckBox this[EnabledProperty selector, bool value] { get { _WFCheckBox.Enabled = value; return this; } }
		public override CheckBox this[FontProperty selector, System.Drawing.Font value] { get { _WFCheckBox.Font = value; return this; } }
		public override CheckBox this[ForeColorProperty selector, System.Drawing.Color value] { get { _WFCheckBox.ForeColor = value; return this; } }
		public override CheckBox this[HeightProperty selector, int value] { get { _WFCheckBox.Height = value; return this; } }
		public override CheckBox this[IsAccessibleProperty selector, bool value] { get { _WFCheckBox.IsAccessible = value; return this; } }
		public override CheckBox this[LeftProperty selector, int value] { get { _WFCheckBox.Left = value; return this; } }
		/// <summary>
		/// Coordinates are relative to the parent's client area.
		/// </summary>
		public override CheckBox this[LocationProperty selector, System.Drawing.Point value] { get { _WFCheckBox.Location = value; return this; } }
		public override CheckBox this[MarginProperty selector, System.Windows.Forms.Padding value] { get { _WFCheckBox.Margin = value; return this; } }
		public override CheckBox this[MaximumSizeProperty selector, System.Drawing.Size value] { get { _WFCheckBox.MaximumSize = value; return this; } }
		public override CheckBox this[MinimumSizeProperty selector, System.Drawing.Size value] { get { _WFCheckBox.MinimumSize = value; return this; } }
		public override CheckBox this[NameProperty selector, string value] { get { _WFCheckBox.Name = value; return this; } }
		/// <summary>
		/// Setting Parent adds the inner control to that parent's Controls collection, so the
		/// control joins the form through this call. The wrapper object itself is never added.
		/// </summary>
		public override CheckBox this[ParentProperty selector, System.Windows.Forms.Control value] { get { _WFCheckBox.Parent = value; return this; } }
		public override CheckBox this[RegionProperty selector, System.Drawing.Region value] { get { _WFCheckBox.Region = value; return this; } }
		public override CheckBox this[RightToLeftProperty selector, RightToLeft value] { get { _WFCheckBox.RightToLeft = (System.Windows.Forms.RightToLeft)value; return this; } }
		/// <summary>
		/// Site and WindowTarget, set below, are low-level hooks passed straight through; the
		/// wrapper adds no checks.
		/// </summary>
		public override CheckBox this[SiteProperty selector, System.ComponentModel.ISite value] { get { _WFCheckBox.Site = value; return this; } }
		public override CheckBox this[SizeProperty selector, System.Drawing.Size value] { get { _WFCheckBox.Size = value; return this; } }
		public override CheckBox this[TabIndexProperty selector, int value] { get { _WFCheckBox.TabIndex = value; return this; } }
		public override CheckBox this[TabStopProperty selector, bool value] { get { _WFCheckBox.TabStop = value; return this; } }
		/// <summary>
		/// The tag is stored on the inner control, so code that later gets that control from a
		/// container reads it back from Control.Tag, not from the wrapper.
		/// </summary>
		public override CheckBox this[TagProperty selector, object value] { get { _WFCheckBox.Tag = value; return this; } }
		public override CheckBox this[TopProperty selector, int value] { get { _WFCheckBox.Top = value; return this; } }
		public override CheckBox this[UseWaitCursorProperty selector, bool value] { get { _WFCheckBox.UseWaitCursor = value; return this; } }
		/// <summary>
		/// Acts on the same inner property that IsVisible sets.
		/// </summary>
		public override CheckBox this[VisibleProperty selector, bool value] { get { _WFCheckBox.Visible = value; return this; } }
		public override CheckBox this[WidthProperty selector, int value] { get { _WFCheckBox.Width = value; return this; } }
		/// <summary>
		/// Last property overload; the event overloads below differ only in that they subscribe a
		/// handler instead of assigning a value.
		/// </summary>
		public override CheckBox this[WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value] { get { _WFCheckBox.WindowTarget = value; return this; } }
		public override CheckBox this[PaddingProperty selector, System.Windows.Forms.Padding value] { get { _WFCheckBox.Padding = value; return this; } }
		/// <summary>
		/// Each event indexer subscribes the handler to the inner control and returns this. A null
		/// handler is skipped without error, and the chain continues. Passing the same handler
		/// twice subscribes it twice, so it then runs twice for each event.
		/// </summary>
		public override CheckBox this[AppearanceChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.AppearanceChanged += value; } return this; } }
		public override CheckBox this[DoubleClickEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.DoubleClick += value; } return this; } }
		public override CheckBox this[MouseDoubleClickEvent selector, System.Windows.Forms.MouseEventHandler value] { get { if (value != null) { _WFCheckBox.MouseDoubleClick += value; } return this; } }
        /// <summary>
        /// Handlers added here run after the internal CheckBox_CheckedChanged, so by the time they
        /// run the input values already hold the new "True" or "False".
        /// </summary>
        public override CheckBox this[CheckedChangedEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.CheckedChanged += value; } return this; } }
        /// <summary>
        /// Fires on every CheckState change, including Checked to Indeterminate, which
        /// CheckedChanged does not report.
        /// </summary>
        public override CheckBox this[CheckStateChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.CheckStateChanged += value; } return this; } }
        public override CheckBox this[AutoSizeChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.AutoSizeChanged += value; } return this; } }
		public override CheckBox this[ImeModeChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.ImeModeChanged += value; } return this; } }
		public override CheckBox this[BackColorChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.BackColorChanged += value; } return this; } }
		public override CheckBox this[BackgroundImageChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.BackgroundImageChanged += value; } return this; } }
		public override CheckBox this[BackgroundImageLayoutChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.BackgroundImageLayoutChanged += value; } return this; } }
		public override CheckBox this[BindingContextChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.BindingContextChanged += value; } return this; } }
		public override CheckBox this[CausesValidationChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.CausesValidationChanged += value; } return this; } }
		public override CheckBox this[ClientSizeChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.ClientSizeChanged += value; } return this; } }
		public override CheckBox this[ContextMenuChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.ContextMenuChanged += value; } return this; } }
		public override CheckBox this[ContextMenuStripChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.ContextMenuStripChanged += value; } return this; } }
		public override CheckBox this[CursorChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.CursorChanged += value; } return this; } }
		public override CheckBox this[DockChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.DockChanged += value; } return this; } }
		/// <summary>
		/// Fires when the control's own Enabled value changes, which is the same value IsEnabled
		/// sets.
		/// </summary>
		public override CheckBox this[EnabledChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.EnabledChanged += value; } return this; } }
		public override CheckBox this[FontChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.FontChanged += value; } return this; } }
		public override CheckBox this[ForeColorChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.ForeColorChanged += value; } return this; } }
		public override CheckBox this[LocationChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.LocationChanged += value; } return this; } }
		public override CheckBox this[MarginChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.MarginChanged += value; } return this; } }
		public override CheckBox this[RegionChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.RegionChanged += value; } return this; } }
		public override CheckBox this[RightToLeftChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.RightToLeftChanged += value; } return this; } }
		public override CheckBox this[SizeChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.SizeChanged += value; } return this; } }
		public override CheckBox this[TabIndexChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.TabIndexChanged += value; } return this; } }
		public override CheckBox this[TabStopChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.TabStopChanged += value; } return this; } }
		/// <summary>
		/// Fires when the caption changes, for example through the TextProperty overload.
		/// </summary>
		public override CheckBox this[TextChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.TextChanged += value; } return this; } }
		/// <summary>
		/// Fires when the control's own Visible value changes, which is the same value IsVisible
		/// sets.
		/// </summary>
		public override CheckBox this[VisibleChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.VisibleChanged += value; } return this; } }
		public override CheckBox this[ClickEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.Click += value; } return this; } }
        /// <summary>
        /// ControlAdded and ControlRemoved fire only when child controls are added to or removed
        /// from the check box itself.
        /// </summary>
        public override CheckBox this[ControlAddedEvent selector, System.Windows.Forms.ControlEventHandler value] { get { if (value != null) { _WFCheckBox.ControlAdded += value; } return this; } }
		public override CheckBox this[ControlRemovedEvent selector, System.Windows.Forms.ControlEventHandler value] { get { if (value != null) { _WFCheckBox.ControlRemoved += value; } return this; } }
		public override CheckBox this[DragDropEvent selector, System.Windows.Forms.DragEventHandler value] { get { if (value != null) { _WFCheckBox.DragDrop += value; } return this; } }
		public override CheckBox this[DragEnterEvent selector, System.Windows.Forms.DragEventHandler value] { get { if (value != null) { _WFCheckBox.DragEnter += value; } return this; } }
		public override CheckBox this[DragOverEvent selector, System.Windows.Forms.DragEventHandler value] { get { if (value != null) { _WFCheckBox.DragOver += value; } return this; } }
        public override CheckBox this[DragLeaveEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.DragLeave += value; } return this; } }
		public override CheckBox this[GiveFeedbackEvent selector, System.Windows.Forms.GiveFeedbackEventHandler value] { get { if (value != null) { _WFCheckBox.GiveFeedback += value; } return this; } }
        /// <summary>
        /// HandleCreated fires when the inner control gets its window handle, usually once it sits
        /// in a form that is shown.
        /// </summary>
        public override CheckBox this[HandleCreatedEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.HandleCreated += value; } return this; } }
		public override CheckBox this[HandleDestroyedEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.HandleDestroyed += value; } return this; } }
		public override CheckBox this[HelpRequestedEvent selector, System.Windows.Forms.HelpEventHandler value] { get { if (value != null) { _WFCheckBox.HelpRequested += value; } return this; } }
		public override CheckBox this[InvalidatedEvent selector, System.Windows.Forms.InvalidateEventHandler value] { get { if (value != null) { _WFCheckBox.Invalidated += value; } return this; } }
		public override CheckBox this[PaddingChangedEvent selector, EventHandler value] { get { if (value != null) { _WFCheckBox.PaddingChanged += value; } return this; } }
		public override CheckBox this[PaintEvent selector, System.Windows.Forms.PaintEventHandler value] { get { if (value != null) { _WFCheckBox.Paint += value; } return this; } }
		public override CheckBox this[QueryContinueDragEvent selector, System.Windows.Forms.QueryContinueDragEventHandler value] { get { if (value != null) { _WFCheckBox.QueryContinueDrag += value; } return this; } }
		public override CheckBox this[QueryAccessibilityHelpEvent selector, System.Windows.Forms.QueryAccessibilityHelpEventHandler value] { get { if (value != null) { _WFCheckBox.QueryAccessibilityHelp += value; } return this; } }
        /// <summary>
        /// Enter and Leave follow focus changes between controls; GotFocus and LostFocus, below,
        /// are the lower-level focus notifications.
        /// </summary>
        public override CheckBox this[EnterEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.Enter += value; } return this; } }
        public override CheckBox this[GotFocusEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.GotFocus += value; } return this; } }
		public override CheckBox this[KeyDownEvent selector, System.Windows.Forms.KeyEventHandler value] { get { if (value != null) { _WFCheckBox.KeyDown += value; } return this; } }
		public override CheckBox this[KeyPressEvent selector, System.Windows.Forms.KeyPressEventHandler value] { get { if (value != null) { _WFCheckBox.KeyPress += value; } return this; } }
		public override CheckBox this[KeyUpEvent selector, System.Windows.Forms.KeyEventHandler value] { get { if (value != null) { _WFCheckBox.KeyUp += value; } return this; } }
		public override CheckBox this[LayoutEvent selector, System.Windows.Forms.LayoutEventHandler value] { get { if (value != null) { _WFCheckBox.Layout += value; } return this; } }
        public override CheckBox this[LeaveEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.Leave += value; } return this; } }
		public override CheckBox this[LostFocusEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.LostFocus += value; } return this; } }
        public override CheckBox this[MouseClickEvent selector, System.Windows.Forms.MouseEventHandler value] { get { if (value != null) { _WFCheckBox.MouseClick += value; } return this; } }
		public override CheckBox this[MouseCaptureChangedEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.MouseCaptureChanged += value; } return this; } }
		public override CheckBox this[MouseDownEvent selector, System.Windows.Forms.MouseEventHandler value] { get { if (value != null) { _WFCheckBox.MouseDown += value; } return this; } }
        public override CheckBox this[MouseEnterEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.MouseEnter += value; } return this; } }
        public override CheckBox this[MouseLeaveEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.MouseLeave += value; } return this; } }
        public override CheckBox this[MouseHoverEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.MouseHover += value; } return this; } }
		public override CheckBox this[MouseMoveEvent selector, System.Windows.Forms.MouseEventHandler value] { get { if (value != null) { _WFCheckBox.MouseMove += value; } return this; } }
		public override CheckBox this[MouseUpEvent selector, System.Windows.Forms.MouseEventHandler value] { get { if (value != null) { _WFCheckBox.MouseUp += value; } return this; } }
		public override CheckBox this[MouseWheelEvent selector, System.Windows.Forms.MouseEventHandler value] { get { if (value != null) { _WFCheckBox.MouseWheel += value; } return this; } }
        public override CheckBox this[MoveEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.Move += value; } return this; } }
		public override CheckBox this[PreviewKeyDownEvent selector, System.Windows.Forms.PreviewKeyDownEventHandler value] { get { if (value != null) { _WFCheckBox.PreviewKeyDown += value; } return this; } }
        public override CheckBox this[ResizeEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.Resize += value; } return this; } }
		public override CheckBox this[ChangeUICuesEvent selector, System.Windows.Forms.UICuesEventHandler value] { get { if (value != null) { _WFCheckBox.ChangeUICues += value; } return this; } }
        public override CheckBox this[StyleChangedEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.StyleChanged += value; } return this; } }
        public override CheckBox this[SystemColorsChangedEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.SystemColorsChanged += value; } return this; } }
		/// <summary>
		/// A handler can set the event's Cancel flag to keep focus on the check box; Validated,
		/// next, runs only when validation was not cancelled.
		/// </summary>
		public override CheckBox this[ValidatingEvent selector, System.ComponentModel.CancelEventHandler value] { get { if (value != null) { _WFCheckBox.Validating += value; } return this; } }
		public override CheckBox this[ValidatedEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.Validated += value; } return this; } }
		public override CheckBox this[ParentChangedEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.ParentChanged += value; } return this; } }
		/// <summary>
		/// Disposed fires when the inner control is disposed, for example along with a form that
		/// contains it.
		/// </summary>
		public override CheckBox this[DisposedEvent selector, System.EventHandler value] { get { if (value != null) { _WFCheckBox.Disposed += value; } return this; } }	
	}
}
