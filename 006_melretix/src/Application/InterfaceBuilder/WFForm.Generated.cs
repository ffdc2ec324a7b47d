/*
 * Adapts the builder's generic Form<WFControlFactory> to a real Windows Forms window by holding
 * one WinForm.Form and forwarding everything to it. Child controls arrive through the base-typed
 * AddControl. They are unwrapped through IWFControl to their Windows Forms control and end up in
 * the wrapped form's Controls collection. Each selector indexer either writes one property or
 * attaches one handler on that same wrapped form, then returns this. Settings can therefore be
 * chained in a single expression and take effect in the order written. The Control property
 * exposes the wrapped form, so a parent container can unwrap this object in the same way.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;

using WinForm = System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// Serves both as a builder form, whose overrides receive the settings, and as an IWFControl,
    /// through which other builder code reaches the Windows Forms object via Control. No indexer
    /// reads its selector argument. Only the selector's static type picks the overload, and so
    /// decides which property or event is touched.
    /// </summary>
    internal class WFForm:  Form<WFControlFactory>, IWFControl {
        /// <summary>
        /// The single Windows Forms window behind this wrapper. It is created along with the
        /// wrapper and never reassigned, so every indexer, IsEnabled, IsVisible and Control act on
        /// the same instance for the wrapper's whole life.
        /// </summary>
        private WinForm.Form _WFForm = new WinForm.Form();
        /// <summary>
        /// Entry point reached through the base class. The cast requires the child to implement
        /// IWFControl, so a control of any other kind throws InvalidCastException. A null child
        /// passes the cast but fails with NullReferenceException when its Control is read. The
        /// unwrapped Windows Forms control is then passed to the overload below.
        /// </summary>
        protected override void AddControl(Control control) {
            AddControl(((IWFControl)control).Control);
        }
        /// <summary>
        /// Adds an already unwrapped Windows Forms control straight to the form's Controls
        /// collection. Because it is internal, code in the same assembly can also attach native
        /// controls without a builder wrapper. A successful add raises the form's ControlAdded
        /// event, so handlers given through the ControlAddedEvent selector must be attached before
        /// the additions they should observe.
        /// </summary>
        internal void AddControl (WinForm.Control control) {
           _WFForm.Controls.Add(control);
        }
        // Props
        public override bool IsEnabled { get { return Control.Enabled; } set { Control.Enabled = value;}}
        /// <summary>
        /// IsEnabled and IsVisible go through the Control property, which yields the same wrapped
        /// form as the field. They share state with the EnabledProperty and VisibleProperty
        /// indexers, so whichever was written last decides. Setting IsVisible to true shows the
        /// window.
        /// </summary>
        public override bool IsVisible { get { return Control.Visible; } set { Control.Visible = value; } }

        /// <summary>
        /// Returns the wrapped form typed as a plain Windows Forms Control. This is the value
        /// AddControl reads from each child, so it is how nested builder controls end up inside
        /// their parent window.
        /// </summary>
        public WinForm.Control Control { get { return _WFForm; } }

        /// <summary>
        /// Each indexer pairs a selector type with a value, and the getter, not a setter, assigns
        /// the value to the wrapped form and returns this. So form[a, x][b, y] applies x, then y,
        /// and yields the same wrapper. Because the work sits in the getter, any evaluation of the
        /// expression, including one by a debugger watch, applies the change. AcceptButton takes
        /// the Windows Forms interface itself, so a button has to be passed as its underlying
        /// Windows Forms control.
        /// </summary>
        public override Form<WFControlFactory> this[AcceptButtonProperty selector, WinForm.IButtonControl value] { get {  _WFForm.AcceptButton = value; return this; } }
        public override Form<WFControlFactory> this[AllowTransparencyProperty selector, bool value] { get {  _WFForm.AllowTransparency = value; return this; } }
        public override Form<WFControlFactory> this[AutoScaleProperty selector, bool value] { get {  _WFForm.AutoScale = value; return this; } }
        public override Form<WFControlFactory> this[AutoScaleBaseSizeProperty selector, Size value] { get {  _WFForm.AutoScaleBaseSize = value; return this; } }
        public override Form<WFControlFactory> this[AutoScrollProperty selector, bool value] { get {  _WFForm.AutoScroll = value; return this; } }
        public override Form<WFControlFactory> this[AutoSizeProperty selector, bool value] { get {  _WFForm.AutoSize = value; return this; } }
        /// <summary>
        /// Enum-valued selectors cast to the Windows Forms enum before assigning. A cast between
        /// enums goes by numeric value. If the parameter type is a separate enum, its members must
        /// hold the same numbers as the Windows Forms ones; if it is already the Windows Forms
        /// type, the cast changes nothing.
        /// </summary>
        public override Form<WFControlFactory> this[AutoSizeModeProperty selector, AutoSizeMode value] { get {  _WFForm.AutoSizeMode = (WinForm.AutoSizeMode)value; return this; } }
        public override Form<WFControlFactory> this[AutoValidateProperty selector, AutoValidate value] { get {  _WFForm.AutoValidate = (WinForm.AutoValidate)value; return this; } }
        public override Form<WFControlFactory> this[BackColorProperty selector, Color value] { get {  _WFForm.BackColor = value; return this; } }
        public override Form<WFControlFactory> this[FormBorderStyleProperty selector, FormBorderStyle value] { get {  _WFForm.FormBorderStyle = (WinForm.FormBorderStyle)value; return this; } }
        public override Form<WFControlFactory> this[CancelButtonProperty selector, WinForm.IButtonControl value] { get {  _WFForm.CancelButton = value; return this; } }
        /// <summary>
        /// ClientSize, Size, Bounds, DesktopBounds, Width and Height all change the same window
        /// extent, so within one chain the last of them wins. ClientSize measures the inner area
        /// without border and title bar, while Size includes them.
        /// </summary>
        public override Form<WFControlFactory> this[ClientSizeProperty selector, Size value] { get {  _WFForm.ClientSize = value; return this; } }
        public override Form<WFControlFactory> this[ControlBoxProperty selector, bool value] { get {  _WFForm.ControlBox = value; return this; } }
        /// <summary>
        /// DesktopBounds and DesktopLocation are measured in desktop coordinates, which leave out
        /// the taskbar area. Location and Bounds use screen coordinates for a top-level form.
        /// </summary>
        public override Form<WFControlFactory> this[DesktopBoundsProperty selector, Rectangle value] { get {  _WFForm.DesktopBounds = value; return this; } }
        public override Form<WFControlFactory> this[DesktopLocationProperty selector, Point value] { get {  _WFForm.DesktopLocation = value; return this; } }
        /// <summary>
        /// The DialogResult parameter is the Windows Forms type, written through the WinForm alias
        /// because the base class has a DialogResult selector of the same name.
        /// </summary>
        public override Form<WFControlFactory> this[DialogResultProperty selector, WinForm.DialogResult value] { get {  _WFForm.DialogResult = (WinForm.DialogResult)value; return this; } }
        /// <summary>
        /// Windows Forms only draws the help button when MaximizeBox and MinimizeBox are both
        /// false, so those two selectors must be cleared as well for this one to take visible
        /// effect.
        /// </summary>
        public override Form<WFControlFactory> this[HelpButtonProperty selector, bool value] { get {  _WFForm.HelpButton = value; return this; } }
        public override Form<WFControlFactory> this[IconProperty selector, Icon value] { get {  _WFForm.Icon = value; return this; } }
        /// <summary>
        /// Making a form an MDI container is the precondition for other forms to name it as their
        /// MdiParent.
        /// </summary>
        public override Form<WFControlFactory> this[IsMdiContainerProperty selector, bool value] { get {  _WFForm.IsMdiContainer = value; return this; } }
        /// <summary>
        /// With KeyPreview true, the form's KeyDown, KeyPress and KeyUp handlers, attached through
        /// the event selectors further down, run before those of the focused child control.
        /// </summary>
        public override Form<WFControlFactory> this[KeyPreviewProperty selector, bool value] { get {  _WFForm.KeyPreview = value; return this; } }
        public override Form<WFControlFactory> this[LocationProperty selector, Point value] { get {  _WFForm.Location = value; return this; } }
        public override Form<WFControlFactory> this[MaximumSizeProperty selector, Size value] { get {  _WFForm.MaximumSize = value; return this; } }
        public override Form<WFControlFactory> this[MainMenuStripProperty selector, WinForm.MenuStrip value] { get {  _WFForm.MainMenuStrip = value; return this; } }
        /// <summary>
        /// Margin is the space kept around the form when a containing layout places it. Padding,
        /// set further down, is the space inside the client area before child controls begin.
        /// </summary>
        public override Form<WFControlFactory> this[MarginProperty selector, WinForm.Padding value] { get {  _WFForm.Margin = value; return this; } }
        public override Form<WFControlFactory> this[MenuProperty selector, WinForm.MainMenu value] { get {  _WFForm.Menu = value; return this; } }
        public override Form<WFControlFactory> this[MinimumSizeProperty selector, Size value] { get {  _WFForm.MinimumSize = value; return this; } }
        public override Form<WFControlFactory> this[MaximizeBoxProperty selector, bool value] { get {  _WFForm.MaximizeBox = value; return this; } }
        /// <summary>
        /// MdiParent makes this form a child window of the given form, which must already have
        /// IsMdiContainer true, or Windows Forms throws ArgumentException. The assignment also
        /// turns this form into a non-top-level window.
        /// </summary>
        public override Form<WFControlFactory> this[MdiParentProperty selector, WinForm.Form value] { get {  _WFForm.MdiParent = value; return this; } }
        public override Form<WFControlFactory> this[MinimizeBoxProperty selector, bool value] { get {  _WFForm.MinimizeBox = value; return this; } }
        /// <summary>
        /// Opacity runs from 0.0, fully transparent, to 1.0, fully opaque. For example, 0.75 leaves
        /// the whole window three quarters opaque, children included.
        /// </summary>
        public override Form<WFControlFactory> this[OpacityProperty selector, Double value] { get {  _WFForm.Opacity = value; return this; } }
        /// <summary>
        /// An owned form stays in front of its owner and is minimized and closed along with it.
        /// </summary>
        public override Form<WFControlFactory> this[OwnerProperty selector, WinForm.Form value] { get {  _WFForm.Owner = value; return this; } }
        /// <summary>
        /// RightToLeftLayout mirrors the form's layout only when RightToLeft, set further down, is
        /// Yes. Either selector alone leaves the layout unmirrored.
        /// </summary>
        public override Form<WFControlFactory> this[RightToLeftLayoutProperty selector, bool value] { get {  _WFForm.RightToLeftLayout = value; return this; } }
        public override Form<WFControlFactory> this[ShowInTaskbarProperty selector, bool value] { get {  _WFForm.ShowInTaskbar = value; return this; } }
        public override Form<WFControlFactory> this[ShowIconProperty selector, bool value] { get {  _WFForm.ShowIcon = value; return this; } }
        public override Form<WFControlFactory> this[SizeProperty selector, Size value] { get {  _WFForm.Size = value; return this; } }
        public override Form<WFControlFactory> this[SizeGripStyleProperty selector, SizeGripStyle value] { get {  _WFForm.SizeGripStyle = (WinForm.SizeGripStyle)value; return this; } }
        /// <summary>
        /// StartPosition is applied when the form is first shown. With Manual, the Location or
        /// DesktopLocation given earlier decides the position; the other values compute their own
        /// position instead.
        /// </summary>
        public override Form<WFControlFactory> this[StartPositionProperty selector, FormStartPosition value] { get {  _WFForm.StartPosition = (WinForm.FormStartPosition)value; return this; } }
        public override Form<WFControlFactory> this[TabIndexProperty selector, int value] { get {  _WFForm.TabIndex = value; return this; } }
        public override Form<WFControlFactory> this[TabStopProperty selector, bool value] { get {  _WFForm.TabStop = value; return this; } }
        public override Form<WFControlFactory> this[TextProperty selector, string value] { get {  _WFForm.Text = value; return this; } }
        /// <summary>
        /// A form must have TopLevel false before ParentProperty can place it inside another
        /// control, or before another form's AddControl can add it. With TopLevel still true,
        /// Windows Forms throws ArgumentException, so in a chain this selector has to come first.
        /// </summary>
        public override Form<WFControlFactory> this[TopLevelProperty selector, bool value] { get {  _WFForm.TopLevel = value; return this; } }
        public override Form<WFControlFactory> this[TopMostProperty selector, bool value] { get {  _WFForm.TopMost = value; return this; } }
        /// <summary>
        /// Pixels of the TransparencyKey color are drawn transparent, and clicks on them pass
        /// through to whatever lies beneath the window.
        /// </summary>
        public override Form<WFControlFactory> this[TransparencyKeyProperty selector, Color value] { get {  _WFForm.TransparencyKey = value; return this; } }
        public override Form<WFControlFactory> this[WindowStateProperty selector, FormWindowState value] { get {  _WFForm.WindowState = (WinForm.FormWindowState)value; return this; } }
        public override Form<WFControlFactory> this[AutoScaleDimensionsProperty selector, SizeF value] { get {  _WFForm.AutoScaleDimensions = value; return this; } }
        /// <summary>
        /// AutoScaleDimensions holds the dimensions the layout was designed at, and AutoScaleMode
        /// chooses what they are compared against, such as font or DPI. The ratio gives the scale
        /// factor: dimensions of 96x96 under Dpi mode on a 144 DPI display scale sizes and
        /// positions by 144/96 = 1.5.
        /// </summary>
        public override Form<WFControlFactory> this[AutoScaleModeProperty selector, AutoScaleMode value] { get {  _WFForm.AutoScaleMode = (WinForm.AutoScaleMode)value; return this; } }
        public override Form<WFControlFactory> this[BindingContextProperty selector, WinForm.BindingContext value] { get {  _WFForm.BindingContext = value; return this; } }
        /// <summary>
        /// ActiveControl must name a control already inside this form, so the child has to be added
        /// with AddControl before this selector runs. Otherwise Windows Forms throws
        /// ArgumentException.
        /// </summary>
        public override Form<WFControlFactory> this[ActiveControlProperty selector, WinForm.Control value] { get {  _WFForm.ActiveControl = value; return this; } }
        public override Form<WFControlFactory> this[AutoScrollMarginProperty selector, Size value] { get {  _WFForm.AutoScrollMargin = value; return this; } }
        public override Form<WFControlFactory> this[AutoScrollPositionProperty selector, Point value] { get {  _WFForm.AutoScrollPosition = value; return this; } }
        public override Form<WFControlFactory> this[AutoScrollMinSizeProperty selector, Size value] { get {  _WFForm.AutoScrollMinSize = value; return this; } }
        public override Form<WFControlFactory> this[AccessibleDefaultActionDescriptionProperty selector, string value] { get {  _WFForm.AccessibleDefaultActionDescription = value; return this; } }
        public override Form<WFControlFactory> this[AccessibleDescriptionProperty selector, string value] { get {  _WFForm.AccessibleDescription = value; return this; } }
        public override Form<WFControlFactory> this[AccessibleNameProperty selector, string value] { get {  _WFForm.AccessibleName = value; return this; } }
        public override Form<WFControlFactory> this[AccessibleRoleProperty selector, AccessibleRole value] { get {  _WFForm.AccessibleRole = (WinForm.AccessibleRole)value; return this; } }
        public override Form<WFControlFactory> this[AllowDropProperty selector, bool value] { get {  _WFForm.AllowDrop = value; return this; } }
        /// <summary>
        /// AnchorStyles is a flag set, and the numeric cast keeps combined flags intact, so Top
        /// together with Left arrives as both bits. Anchor and Dock only affect a form that sits
        /// inside a parent, which in turn needs TopLevel false.
        /// </summary>
        public override Form<WFControlFactory> this[AnchorProperty selector, AnchorStyles value] { get {  _WFForm.Anchor = (WinForm.AnchorStyles)value; return this; } }
        public override Form<WFControlFactory> this[AutoScrollOffsetProperty selector, Point value] { get {  _WFForm.AutoScrollOffset = value; return this; } }
        public override Form<WFControlFactory> this[BackgroundImageProperty selector, Image value] { get {  _WFForm.BackgroundImage = value; return this; } }
        public override Form<WFControlFactory> this[BackgroundImageLayoutProperty selector, ImageLayout value] { get {  _WFForm.BackgroundImageLayout = (WinForm.ImageLayout)value; return this; } }
        public override Form<WFControlFactory> this[BoundsProperty selector, Rectangle value] { get {  _WFForm.Bounds = value; return this; } }
        public override Form<WFControlFactory> this[CaptureProperty selector, bool value] { get {  _WFForm.Capture = value; return this; } }
        public override Form<WFControlFactory> this[CausesValidationProperty selector, bool value] { get {  _WFForm.CausesValidation = value; return this; } }
        public override Form<WFControlFactory> this[ContextMenuProperty selector, WinForm.ContextMenu value] { get {  _WFForm.ContextMenu = value; return this; } }
        public override Form<WFControlFactory> this[ContextMenuStripProperty selector, WinForm.ContextMenuStrip value] { get {  _WFForm.ContextMenuStrip = value; return this; } }
        public override Form<WFControlFactory> this[CursorProperty selector, WinForm.Cursor value] { get {  _WFForm.Cursor = value; return this; } }
        public override Form<WFControlFactory> this[DockProperty selector, DockStyle value] { get {  _WFForm.Dock = (WinForm.DockStyle)value; return this; } }
        /// <summary>
        /// EnabledProperty writes the same flag as IsEnabled. A disabled form also stops input to
        /// every child control it holds.
        /// </summary>
        public override Form<WFControlFactory> this[EnabledProperty selector, bool value] { get {  _WFForm.Enabled = value; return this; } }
        public override Form<WFControlFactory> this[FontProperty selector, Font value] { get {  _WFForm.Font = value; return this; } }
        public override Form<WFControlFactory> this[ForeColorProperty selector, Color value] { get {  _WFForm.ForeColor = value; return this; } }
        public override Form<WFControlFactory> this[HeightProperty selector, int value] { get {  _WFForm.Height = value; return this; } }
        public override Form<WFControlFactory> this[IsAccessibleProperty selector, bool value] { get {  _WFForm.IsAccessible = value; return this; } }
        public override Form<WFControlFactory> this[LeftProperty selector, int value] { get {  _WFForm.Left = value; return this; } }
        public override Form<WFControlFactory> this[NameProperty selector, string value] { get {  _WFForm.Name = value; return this; } }
        /// <summary>
        /// Setting Parent on a form requires TopLevel false, as described at TopLevelProperty. Once
        /// parented, Location and Bounds are measured relative to that parent.
        /// </summary>
        public override Form<WFControlFactory> this[ParentProperty selector, WinForm.Control value] { get {  _WFForm.Parent = value; return this; } }
        public override Form<WFControlFactory> this[RegionProperty selector, Region value] { get {  _WFForm.Region = value; return this; } }
        public override Form<WFControlFactory> this[RightToLeftProperty selector, RightToLeft value] { get {  _WFForm.RightToLeft = (WinForm.RightToLeft)value; return this; } }
        public override Form<WFControlFactory> this[SiteProperty selector, ISite value] { get {  _WFForm.Site = value; return this; } }
        /// <summary>
        /// Tag is stored on the wrapped form, not on this wrapper, so code holding only the Windows
        /// Forms object obtained from Control can still read it.
        /// </summary>
        public override Form<WFControlFactory> this[TagProperty selector, object value] { get {  _WFForm.Tag = value; return this; } }
        public override Form<WFControlFactory> this[TopProperty selector, int value] { get {  _WFForm.Top = value; return this; } }
        public override Form<WFControlFactory> this[UseWaitCursorProperty selector, bool value] { get {  _WFForm.UseWaitCursor = value; return this; } }
        /// <summary>
        /// VisibleProperty with true shows the window at that point in the chain, so selectors
        /// placed after it change a form that is already on screen.
        /// </summary>
        public override Form<WFControlFactory> this[VisibleProperty selector, bool value] { get {  _WFForm.Visible = value; return this; } }
        public override Form<WFControlFactory> this[WidthProperty selector, int value] { get {  _WFForm.Width = value; return this; } }
        public override Form<WFControlFactory> this[WindowTargetProperty selector, WinForm.IWindowTarget value] { get {  _WFForm.WindowTarget = value; return this; } }
        public override Form<WFControlFactory> this[PaddingProperty selector, WinForm.Padding value] { get {  _WFForm.Padding = value; return this; } }
        public override Form<WFControlFactory> this[ImeModeProperty selector, ImeMode value] { get {  _WFForm.ImeMode = (WinForm.ImeMode)value; return this; } }
        /// <summary>
        /// Event selectors attach a handler with += and return this. A null handler is skipped, so
        /// the chain continues without subscribing anything. Nothing here detaches a handler, and
        /// passing the same delegate twice subscribes it twice, after which it runs twice per
        /// raise.
        /// </summary>
        public override Form<WFControlFactory> this[AutoSizeChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.AutoSizeChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[AutoValidateChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.AutoValidateChanged+= value; }; return this; } }
        /// <summary>
        /// HelpButtonClicked passes a CancelEventArgs, and a handler that sets Cancel to true
        /// suppresses the default help handling for that click.
        /// </summary>
        public override Form<WFControlFactory> this[HelpButtonClickedEvent selector, CancelEventHandler value] {get { if (value != null) { _WFForm.HelpButtonClicked+= value; }; return this; } }
        public override Form<WFControlFactory> this[MaximizedBoundsChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.MaximizedBoundsChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[MaximumSizeChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.MaximumSizeChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[MarginChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.MarginChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[MinimumSizeChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.MinimumSizeChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[TabIndexChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.TabIndexChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[TabStopChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.TabStopChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[ActivatedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.Activated+= value; }; return this; } }
        /// <summary>
        /// Closing and Closed are separate from FormClosing and FormClosed below, and Windows Forms
        /// raises both pairs when the form closes. Setting Cancel in a Closing handler keeps the
        /// form open, as it does in FormClosing.
        /// </summary>
        public override Form<WFControlFactory> this[ClosingEvent selector, CancelEventHandler value] {get { if (value != null) { _WFForm.Closing+= value; }; return this; } }
        public override Form<WFControlFactory> this[ClosedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.Closed+= value; }; return this; } }
        public override Form<WFControlFactory> this[DeactivateEvent selector, EventHandler value] {get { if (value != null) { _WFForm.Deactivate+= value; }; return this; } }
        /// <summary>
        /// FormClosingEventArgs also carries CloseReason, so a handler can tell a user closing the
        /// window from, for example, application shutdown before deciding whether to cancel.
        /// </summary>
        public override Form<WFControlFactory> this[FormClosingEvent selector, WinForm.FormClosingEventHandler value] {get { if (value != null) { _WFForm.FormClosing+= value; }; return this; } }
        public override Form<WFControlFactory> this[FormClosedEvent selector, WinForm.FormClosedEventHandler value] {get { if (value != null) { _WFForm.FormClosed+= value; }; return this; } }
        /// <summary>
        /// Load is raised once, before the form is first displayed, so its handlers must be
        /// attached before the form becomes visible or they never run.
        /// </summary>
        public override Form<WFControlFactory> this[LoadEvent selector, EventHandler value] {get { if (value != null) { _WFForm.Load+= value; }; return this; } }
        public override Form<WFControlFactory> this[MdiChildActivateEvent selector, EventHandler value] {get { if (value != null) { _WFForm.MdiChildActivate+= value; }; return this; } }
        public override Form<WFControlFactory> this[MenuCompleteEvent selector, EventHandler value] {get { if (value != null) { _WFForm.MenuComplete+= value; }; return this; } }
        public override Form<WFControlFactory> this[MenuStartEvent selector, EventHandler value] {get { if (value != null) { _WFForm.MenuStart+= value; }; return this; } }
        public override Form<WFControlFactory> this[InputLanguageChangedEvent selector, WinForm.InputLanguageChangedEventHandler value] {get { if (value != null) { _WFForm.InputLanguageChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[InputLanguageChangingEvent selector, WinForm.InputLanguageChangingEventHandler value] {get { if (value != null) { _WFForm.InputLanguageChanging+= value; }; return this; } }
        public override Form<WFControlFactory> this[RightToLeftLayoutChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.RightToLeftLayoutChanged+= value; }; return this; } }
        /// <summary>
        /// Shown fires only the first time the form is displayed, after Load has run.
        /// </summary>
        public override Form<WFControlFactory> this[ShownEvent selector, EventHandler value] {get { if (value != null) { _WFForm.Shown+= value; }; return this; } }
        public override Form<WFControlFactory> this[ResizeBeginEvent selector, EventHandler value] {get { if (value != null) { _WFForm.ResizeBegin+= value; }; return this; } }
        public override Form<WFControlFactory> this[ResizeEndEvent selector, EventHandler value] {get { if (value != null) { _WFForm.ResizeEnd+= value; }; return this; } }
        /// <summary>
        /// Scroll events come from the form's own scroll bars, which appear only when AutoScroll is
        /// on and the content is larger than the client area.
        /// </summary>
        public override Form<WFControlFactory> this[ScrollEvent selector, WinForm.ScrollEventHandler value] {get { if (value != null) { _WFForm.Scroll+= value; }; return this; } }
        public override Form<WFControlFactory> this[BackColorChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.BackColorChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[BackgroundImageChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.BackgroundImageChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[BackgroundImageLayoutChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.BackgroundImageLayoutChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[BindingContextChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.BindingContextChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[CausesValidationChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.CausesValidationChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[ClientSizeChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.ClientSizeChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[ContextMenuChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.ContextMenuChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[ContextMenuStripChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.ContextMenuStripChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[CursorChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.CursorChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[DockChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.DockChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[EnabledChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.EnabledChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[FontChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.FontChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[ForeColorChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.ForeColorChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[LocationChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.LocationChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[RegionChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.RegionChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[RightToLeftChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.RightToLeftChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[SizeChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.SizeChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[TextChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.TextChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[VisibleChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.VisibleChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[ClickEvent selector, EventHandler value] {get { if (value != null) { _WFForm.Click+= value; }; return this; } }
        /// <summary>
        /// ControlAdded and ControlRemoved follow changes to the form's Controls collection,
        /// including the additions made through AddControl above.
        /// </summary>
        public override Form<WFControlFactory> this[ControlAddedEvent selector, WinForm.ControlEventHandler value] {get { if (value != null) { _WFForm.ControlAdded+= value; }; return this; } }
        public override Form<WFControlFactory> this[ControlRemovedEvent selector, WinForm.ControlEventHandler value] {get { if (value != null) { _WFForm.ControlRemoved+= value; }; return this; } }
        public override Form<WFControlFactory> this[DragDropEvent selector, WinForm.DragEventHandler value] {get { if (value != null) { _WFForm.DragDrop+= value; }; return this; } }
        public override Form<WFControlFactory> this[DragEnterEvent selector, WinForm.DragEventHandler value] {get { if (value != null) { _WFForm.DragEnter+= value; }; return this; } }
        public override Form<WFControlFactory> this[DragOverEvent selector, WinForm.DragEventHandler value] {get { if (value != null) { _WFForm.DragOver+= value; }; return this; } }
        public override Form<WFControlFactory> this[DragLeaveEvent selector, EventHandler value] {get { if (value != null) { _WFForm.DragLeave+= value; }; return this; } }
        public override Form<WFControlFactory> this[GiveFeedbackEvent selector, WinForm.GiveFeedbackEventHandler value] {get { if (value != null) { _WFForm.GiveFeedback+= value; }; return this; } }
        /// <summary>
        /// HandleCreated fires when Windows Forms creates the window handle, which it does on
        /// demand, at the latest when the form is first shown. A handler attached after that point
        /// misses it.
        /// </summary>
        public override Form<WFControlFactory> this[HandleCreatedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.HandleCreated+= value; }; return this; } }
        public override Form<WFControlFactory> this[HandleDestroyedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.HandleDestroyed+= value; }; return this; } }
        public override Form<WFControlFactory> this[HelpRequestedEvent selector, WinForm.HelpEventHandler value] {get { if (value != null) { _WFForm.HelpRequested+= value; }; return this; } }
        public override Form<WFControlFactory> this[InvalidatedEvent selector, WinForm.InvalidateEventHandler value] {get { if (value != null) { _WFForm.Invalidated+= value; }; return this; } }
        public override Form<WFControlFactory> this[PaddingChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.PaddingChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[PaintEvent selector, WinForm.PaintEventHandler value] {get { if (value != null) { _WFForm.Paint+= value; }; return this; } }
        public override Form<WFControlFactory> this[QueryContinueDragEvent selector, WinForm.QueryContinueDragEventHandler value] {get { if (value != null) { _WFForm.QueryContinueDrag+= value; }; return this; } }
        public override Form<WFControlFactory> this[QueryAccessibilityHelpEvent selector, WinForm.QueryAccessibilityHelpEventHandler value] {get { if (value != null) { _WFForm.QueryAccessibilityHelp+= value; }; return this; } }
        public override Form<WFControlFactory> this[DoubleClickEvent selector, EventHandler value] {get { if (value != null) { _WFForm.DoubleClick+= value; }; return this; } }
        public override Form<WFControlFactory> this[EnterEvent selector, EventHandler value] {get { if (value != null) { _WFForm.Enter+= value; }; return this; } }
        public override Form<WFControlFactory> this[GotFocusEvent selector, EventHandler value] {get { if (value != null) { _WFForm.GotFocus+= value; }; return this; } }
        /// <summary>
        /// KeyDown, KeyPress and KeyUp reach these handlers when the form itself has focus. For
        /// keys aimed at a focused child, they reach them first only when KeyPreview is on.
        /// </summary>
        public override Form<WFControlFactory> this[KeyDownEvent selector, WinForm.KeyEventHandler value] {get { if (value != null) { _WFForm.KeyDown+= value; }; return this; } }
        public override Form<WFControlFactory> this[KeyPressEvent selector, WinForm.KeyPressEventHandler value] {get { if (value != null) { _WFForm.KeyPress+= value; }; return this; } }
        public override Form<WFControlFactory> this[KeyUpEvent selector, WinForm.KeyEventHandler value] {get { if (value != null) { _WFForm.KeyUp+= value; }; return this; } }
        public override Form<WFControlFactory> this[LayoutEvent selector, WinForm.LayoutEventHandler value] {get { if (value != null) { _WFForm.Layout+= value; }; return this; } }
        public override Form<WFControlFactory> this[LeaveEvent selector, EventHandler value] {get { if (value != null) { _WFForm.Leave+= value; }; return this; } }
        public override Form<WFControlFactory> this[LostFocusEvent selector, EventHandler value] {get { if (value != null) { _WFForm.LostFocus+= value; }; return this; } }
        /// <summary>
        /// Mouse events report button and position for the form's own surface. Clicks and moves
        /// over a child control go to that child instead.
        /// </summary>
        public override Form<WFControlFactory> this[MouseClickEvent selector, WinForm.MouseEventHandler value] {get { if (value != null) { _WFForm.MouseClick+= value; }; return this; } }
        public override Form<WFControlFactory> this[MouseDoubleClickEvent selector, WinForm.MouseEventHandler value] {get { if (value != null) { _WFForm.MouseDoubleClick+= value; }; return this; } }
        public override Form<WFControlFactory> this[MouseCaptureChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.MouseCaptureChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[MouseDownEvent selector, WinForm.MouseEventHandler value] {get { if (value != null) { _WFForm.MouseDown+= value; }; return this; } }
        public override Form<WFControlFactory> this[MouseEnterEvent selector, EventHandler value] {get { if (value != null) { _WFForm.MouseEnter+= value; }; return this; } }
        public override Form<WFControlFactory> this[MouseLeaveEvent selector, EventHandler value] {get { if (value != null) { _WFForm.MouseLeave+= value; }; return this; } }
        public override Form<WFControlFactory> this[MouseHoverEvent selector, EventHandler value] {get { if (value != null) { _WFForm.MouseHover+= value; }; return this; } }
        public override Form<WFControlFactory> this[MouseMoveEvent selector, WinForm.MouseEventHandler value] {get { if (value != null) { _WFForm.MouseMove+= value; }; return this; } }
        public override Form<WFControlFactory> this[MouseUpEvent selector, WinForm.MouseEventHandler value] {get { if (value != null) { _WFForm.MouseUp+= value; }; return this; } }
        public override Form<WFControlFactory> this[MouseWheelEvent selector, WinForm.MouseEventHandler value] {get { if (value != null) { _WFForm.MouseWheel+= value; }; return this; } }
        public override Form<WFControlFactory> this[MoveEvent selector, EventHandler value] {get { if (value != null) { _WFForm.Move+= value; }; return this; } }
        public override Form<WFControlFactory> this[PreviewKeyDownEvent selector, WinForm.PreviewKeyDownEventHandler value] {get { if (value != null) { _WFForm.PreviewKeyDown+= value; }; return this; } }
        public override Form<WFControlFactory> this[ResizeEvent selector, EventHandler value] {get { if (value != null) { _WFForm.Resize+= value; }; return this; } }
        public override Form<WFControlFactory> this[ChangeUICuesEvent selector, WinForm.UICuesEventHandler value] {get { if (value != null) { _WFForm.ChangeUICues+= value; }; return this; } }
        public override Form<WFControlFactory> this[StyleChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.StyleChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[SystemColorsChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.SystemColorsChanged+= value; }; return this; } }
        /// <summary>
        /// A Validating handler that sets Cancel to true stops validation from succeeding, and
        /// Validated is then not raised. Whether validation runs at all depends on CausesValidation
        /// and AutoValidate set earlier.
        /// </summary>
        public override Form<WFControlFactory> this[ValidatingEvent selector, CancelEventHandler value] {get { if (value != null) { _WFForm.Validating+= value; }; return this; } }
        public override Form<WFControlFactory> this[ValidatedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.Validated+= value; }; return this; } }
        public override Form<WFControlFactory> this[ParentChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.ParentChanged+= value; }; return this; } }
        public override Form<WFControlFactory> this[ImeModeChangedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.ImeModeChanged+= value; }; return this; } }
        /// <summary>
        /// Disposed fires when the wrapped Windows Forms form is disposed, as happens when a form
        /// shown without a modal dialog is closed. The wrapper keeps its reference afterwards, so
        /// later indexer calls act on a disposed object.
        /// </summary>
        public override Form<WFControlFactory> this[DisposedEvent selector, EventHandler value] {get { if (value != null) { _WFForm.Disposed+= value; }; return this; } }
    }
}
