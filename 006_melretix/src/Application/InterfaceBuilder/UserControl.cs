/*
 * Provides an abstract Windows Forms control base whose setup is written as chained indexer reads,
 * such as ctrl[UserControl.Text, "OK"][UserControl.Enabled, true]. Each property or event is named
 * by a selector, an empty nested class with one shared static instance exposed through a static
 * property. The compiler picks the matching abstract indexer from the selector's type and checks
 * the paired value's type. Subclasses implement every setter indexer plus Redraw and
 * ClientRectangle, and the shortcut indexers are built only from those. Triggers added through the
 * trigger indexer go into a private collection whose TriggerSet event leads to Redraw.
 */
using System;
using melretix.Application.InterfaceBuilder.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// Streamlined control.
    /// </summary>
    public abstract class UserControl : Control
    {
        /// <summary>
        /// Instance field initializers run before this body, so RedrawTriggers is already non-null
        /// when the handler is attached. The handler is bound to this instance, so the collection
        /// owned by this control calls back into this same control.
        /// </summary>
        public UserControl()
        {
            // This is the only subscription the class makes. Triggers added later by the trigger
            // indexer are not subscribed to one by one here. Whether and when a redraw happens
            // therefore depends on how TriggerCollection raises TriggerSet for the triggers it
            // holds.
            RedrawTriggers.TriggerSet += new ParameterlessEventHandler(OnRedrawTriggerSet);
        }

        #region RedrawTriggers

        /// <summary>
        /// TriggerCollection for OnRedrawTrigger event.
        /// </summary>
        TriggerCollection RedrawTriggers = new TriggerCollection();

        /// <summary>
        /// OnRedrawTrigger event handler.
        /// </summary>
        protected virtual void OnRedrawTriggerSet()
        {
            // Redraw is abstract, so this call dispatches to the subclass. An override of
            // OnRedrawTriggerSet that does not call the base version stops triggers from causing
            // redraws at all.
            Redraw();
        }

        /// <summary>
        /// Force redraw immediately.
        /// </summary>
        protected abstract void Redraw();

        #endregion

        /// <summary>
        /// Area used for painting.
        /// </summary>
        protected abstract System.Drawing.Rectangle ClientRectangle { get; }

        #region Shortcut properties

        #region AutoSize
        /// <summary>Turns off AutoSize and docking and sets Size to [width, height].</summary>
        public virtual UserControl this[int width, int height]
        {
            get
            {
                // In this expression, AutoSize, Dock and Size name the static selectors declared
                // in this class. new Size(...) is in a type position, so it names the
                // System.Drawing struct. Trace for ctrl[120, 40]: AutoSize is set to false, then
                // Dock to DockStyle.None, then Size to 120 by 40. Each step indexes the
                // UserControl returned by the step before, so the result is whatever the final
                // Size setter returns. Size comes last, so the requested size is applied only
                // after auto sizing and docking are already off.
                return this[AutoSize, false][Dock, DockStyle.None][Size, new Size(width, height)];
            }
        }
        #endregion

        #region Bounds
        /// <summary>Turns off AutoSize and docking and sets Location to [x, y] and Size to [width, height].</summary>
        public virtual UserControl this[int x, int y, int width, int height]
        {
            get
            {
                // Trace for ctrl[10, 20, 120, 40]: auto sizing goes off, then docking, then
                // Location becomes (10, 20), then Size becomes 120 by 40. The control then covers
                // (10, 20) to (130, 60). Position and size go through two separate setters rather
                // than the Bounds selector, so implementations receive two changes, in this order.
                return this[AutoSize, false][Dock, DockStyle.None][Location, new Point(x, y)][Size, new Size(width, height)];
            }
        }
        #endregion

        #region Paint
        /// <summary>
        /// Signature for paint routines used by the paint shortcut. The routine receives the
        /// Graphics to draw with and the rectangle from the abstract ClientRectangle, but not the
        /// sender or the raw event arguments.
        /// </summary>
        public delegate void PaintEventHandler(Graphics graphics, Rectangle clientRectangle);

        /// <summary>Paints based on ClientRectangle.</summary>
        public virtual UserControl this[PaintEventHandler paint]
        {
            get
            {
                // The lambda converts to System.Windows.Forms.PaintEventHandler because that is
                // the value type of the only indexer taking a PaintEvent selector. ClientRectangle
                // is read each time the event fires, not when the handler is registered, so the
                // subclass's current rectangle is used at every paint. A null paint argument is
                // not checked here. It fails with a NullReferenceException only when the lambda
                // runs and calls Invoke.
                return this[UserControl.Paint, (sender, e) => paint.Invoke(e.Graphics, ClientRectangle)];
            }
        }
        #endregion

        #region RedrawTrigger
        /// <summary>Triggers a redraw when the specified trigger is activated.</summary>
        public virtual UserControl this[Trigger redrawTrigger]
        {
            get
            {
                // Reading this indexer has a side effect: every read calls Add. Evaluating it
                // twice with the same trigger passes that trigger to the collection twice, and
                // TriggerCollection decides what happens to the repeat. A null trigger is passed
                // through unchecked.
                RedrawTriggers.Add(redrawTrigger);
                // Unlike the other shortcuts, this returns the current instance directly rather
                // than the result of a setter indexer, so a chain continues on this same control.
                return this;
            }
        }
        #endregion

        #endregion

        #region Property setters

        /// <summary>
        /// Each setter is a get-only indexer read for its side effect. The shortcuts above chain
        /// these on the assumption that each one applies value and returns a control to continue
        /// on. Because they are abstract, every concrete subclass has to implement all of them. The
        /// selector's static type picks the overload. For example, ctrl[UserControl.AutoSize, true]
        /// binds here, while ctrl[UserControl.AutoSize, 5] fails to compile because no
        /// AutoSizeProperty overload takes an int.
        /// </summary>
        public abstract UserControl this[AutoSizeProperty selector, bool value] { get; }
        /// <summary>
        /// The value must be a Windows Forms AutoSizeMode enum member. Passing a plain int requires
        /// an explicit cast, as with every enum-valued setter here.
        /// </summary>
        public abstract UserControl this[AutoSizeModeProperty selector, System.Windows.Forms.AutoSizeMode value] { get; }
        public abstract UserControl this[AutoValidateProperty selector, System.Windows.Forms.AutoValidate value] { get; }
        public abstract UserControl this[BorderStyleProperty selector, System.Windows.Forms.BorderStyle value] { get; }
        /// <summary>
        /// A null literal as value still compiles here. The selector type alone decides between the
        /// several string overloads, so ctrl[UserControl.Text, null] binds to this one, and the
        /// implementation decides what null means.
        /// </summary>
        public abstract UserControl this[TextProperty selector, string value] { get; }
        public abstract UserControl this[AutoScaleDimensionsProperty selector, System.Drawing.SizeF value] { get; }
        public abstract UserControl this[AutoScaleModeProperty selector, System.Windows.Forms.AutoScaleMode value] { get; }
        public abstract UserControl this[BindingContextProperty selector, System.Windows.Forms.BindingContext value] { get; }
        /// <summary>
        /// This setter and the Parent setter both take System.Windows.Forms.Control, so only the
        /// selector tells them apart.
        /// </summary>
        public abstract UserControl this[ActiveControlProperty selector, System.Windows.Forms.Control value] { get; }
        /// <summary>
        /// Many overloads share bool as their value type. A selector written as a bare null, as in
        /// ctrl[null, true], matches all of them equally and is a compile-time ambiguity, so a
        /// typed selector is needed.
        /// </summary>
        public abstract UserControl this[AutoScrollProperty selector, bool value] { get; }
        public abstract UserControl this[AutoScrollMarginProperty selector, System.Drawing.Size value] { get; }
        /// <summary>
        /// Takes a System.Drawing.Point, the same value type as the AutoScrollOffset and Location
        /// setters.
        /// </summary>
        public abstract UserControl this[AutoScrollPositionProperty selector, System.Drawing.Point value] { get; }
        public abstract UserControl this[AutoScrollMinSizeProperty selector, System.Drawing.Size value] { get; }
        /// <summary>
        /// This and the next two setters all take a string, so swapping AccessibleDescription for
        /// AccessibleName still compiles and sets the other property.
        /// </summary>
        public abstract UserControl this[AccessibleDefaultActionDescriptionProperty selector, string value] { get; }
        public abstract UserControl this[AccessibleDescriptionProperty selector, string value] { get; }
        public abstract UserControl this[AccessibleNameProperty selector, string value] { get; }
        public abstract UserControl this[AccessibleRoleProperty selector, System.Windows.Forms.AccessibleRole value] { get; }
        public abstract UserControl this[AllowDropProperty selector, bool value] { get; }
        /// <summary>
        /// AnchorStyles is a flags enum, so a combined value such as AnchorStyles.Top |
        /// AnchorStyles.Left is passed as one argument.
        /// </summary>
        public abstract UserControl this[AnchorProperty selector, System.Windows.Forms.AnchorStyles value] { get; }
        public abstract UserControl this[AutoScrollOffsetProperty selector, System.Drawing.Point value] { get; }
        /// <summary>
        /// BackColor and ForeColor both take System.Drawing.Color, and the selector decides which
        /// one changes.
        /// </summary>
        public abstract UserControl this[BackColorProperty selector, System.Drawing.Color value] { get; }
        public abstract UserControl this[BackgroundImageProperty selector, System.Drawing.Image value] { get; }
        public abstract UserControl this[BackgroundImageLayoutProperty selector, System.Windows.Forms.ImageLayout value] { get; }
        /// <summary>
        /// Takes a whole Rectangle in one call, while the four-number shortcut reaches the same
        /// area through the Location and Size setters instead.
        /// </summary>
        public abstract UserControl this[BoundsProperty selector, System.Drawing.Rectangle value] { get; }
        public abstract UserControl this[CaptureProperty selector, bool value] { get; }
        public abstract UserControl this[CausesValidationProperty selector, bool value] { get; }
        public abstract UserControl this[ClientSizeProperty selector, System.Drawing.Size value] { get; }
        /// <summary>
        /// ContextMenu and ContextMenuStrip are separate selectors with different value types, so a
        /// ContextMenuStrip cannot be passed with the ContextMenu selector.
        /// </summary>
        public abstract UserControl this[ContextMenuProperty selector, System.Windows.Forms.ContextMenu value] { get; }
        public abstract UserControl this[ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value] { get; }
        public abstract UserControl this[CursorProperty selector, System.Windows.Forms.Cursor value] { get; }
        /// <summary>
        /// Both size shortcuts call this with DockStyle.None before they set any size.
        /// </summary>
        public abstract UserControl this[DockProperty selector, System.Windows.Forms.DockStyle value] { get; }
        public abstract UserControl this[EnabledProperty selector, bool value] { get; }
        public abstract UserControl this[FontProperty selector, System.Drawing.Font value] { get; }
        public abstract UserControl this[ForeColorProperty selector, System.Drawing.Color value] { get; }
        /// <summary>
        /// Height, Left, TabIndex, Top and Width all take an int. The selector is the only thing
        /// separating them, so using the wrong one still compiles.
        /// </summary>
        public abstract UserControl this[HeightProperty selector, int value] { get; }
        public abstract UserControl this[IsAccessibleProperty selector, bool value] { get; }
        public abstract UserControl this[LeftProperty selector, int value] { get; }
        /// <summary>
        /// The bounds shortcut calls this with the x and y it received, before it calls the Size
        /// setter.
        /// </summary>
        public abstract UserControl this[LocationProperty selector, System.Drawing.Point value] { get; }
        public abstract UserControl this[MarginProperty selector, System.Windows.Forms.Padding value] { get; }
        public abstract UserControl this[MaximumSizeProperty selector, System.Drawing.Size value] { get; }
        public abstract UserControl this[MinimumSizeProperty selector, System.Drawing.Size value] { get; }
        public abstract UserControl this[NameProperty selector, string value] { get; }
        public abstract UserControl this[ParentProperty selector, System.Windows.Forms.Control value] { get; }
        public abstract UserControl this[RegionProperty selector, System.Drawing.Region value] { get; }
        public abstract UserControl this[RightToLeftProperty selector, System.Windows.Forms.RightToLeft value] { get; }
        public abstract UserControl this[SiteProperty selector, System.ComponentModel.ISite value] { get; }
        /// <summary>
        /// Final step of both size shortcuts. Whatever this returns is what those shortcuts return.
        /// </summary>
        public abstract UserControl this[SizeProperty selector, System.Drawing.Size value] { get; }
        public abstract UserControl this[TabIndexProperty selector, int value] { get; }
        public abstract UserControl this[TabStopProperty selector, bool value] { get; }
        /// <summary>
        /// The value parameter is object, so any reference, a boxed struct or null binds here.
        /// </summary>
        public abstract UserControl this[TagProperty selector, object value] { get; }
        public abstract UserControl this[TopProperty selector, int value] { get; }
        public abstract UserControl this[UseWaitCursorProperty selector, bool value] { get; }
        public abstract UserControl this[VisibleProperty selector, bool value] { get; }
        public abstract UserControl this[WidthProperty selector, int value] { get; }
        /// <summary>
        /// Takes the System.Windows.Forms.IWindowTarget interface, so any implementing object is
        /// accepted at compile time.
        /// </summary>
        public abstract UserControl this[WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value] { get; }
        public abstract UserControl this[PaddingProperty selector, System.Windows.Forms.Padding value] { get; }
        /// <summary>
        /// Last of the property setters. Every selector class declared further down has exactly one
        /// matching indexer in this group or the next.
        /// </summary>
        public abstract UserControl this[ImeModeProperty selector, System.Windows.Forms.ImeMode value] { get; }

        #endregion

        #region Event handler setters

        /// <summary>
        /// Event setters follow the same pattern with a delegate as the value. A lambda argument
        /// takes its parameter types from the overload the selector picks, so in
        /// ctrl[UserControl.AutoSizeChanged, (s, e) =&gt; ...] the parameter e is an EventArgs.
        /// </summary>
        public abstract UserControl this[AutoSizeChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[AutoValidateChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[LoadEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[TextChangedEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// Uses ScrollEventHandler, so a lambda here gets ScrollEventArgs as its second parameter.
        /// </summary>
        public abstract UserControl this[ScrollEvent selector, System.Windows.Forms.ScrollEventHandler value] { get; }
        public abstract UserControl this[BackColorChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[BackgroundImageChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[BackgroundImageLayoutChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[BindingContextChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[CausesValidationChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[ClientSizeChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[ContextMenuChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[ContextMenuStripChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[CursorChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[DockChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[EnabledChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[FontChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[ForeColorChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[LocationChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[MarginChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[RegionChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[RightToLeftChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[SizeChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[TabIndexChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[TabStopChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[VisibleChangedEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// Click takes a plain EventHandler. Handlers needing the mouse position go through the
        /// MouseClick selector, whose value is a MouseEventHandler.
        /// </summary>
        public abstract UserControl this[ClickEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// ControlAdded and ControlRemoved share ControlEventHandler, so the selector alone chooses
        /// between them.
        /// </summary>
        public abstract UserControl this[ControlAddedEvent selector, System.Windows.Forms.ControlEventHandler value] { get; }
        public abstract UserControl this[ControlRemovedEvent selector, System.Windows.Forms.ControlEventHandler value] { get; }
        /// <summary>
        /// DragDrop, DragEnter and DragOver share DragEventHandler, while DragLeave below takes a
        /// plain EventHandler.
        /// </summary>
        public abstract UserControl this[DragDropEvent selector, System.Windows.Forms.DragEventHandler value] { get; }
        public abstract UserControl this[DragEnterEvent selector, System.Windows.Forms.DragEventHandler value] { get; }
        public abstract UserControl this[DragOverEvent selector, System.Windows.Forms.DragEventHandler value] { get; }
        public abstract UserControl this[DragLeaveEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[GiveFeedbackEvent selector, System.Windows.Forms.GiveFeedbackEventHandler value] { get; }
        public abstract UserControl this[HandleCreatedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[HandleDestroyedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[HelpRequestedEvent selector, System.Windows.Forms.HelpEventHandler value] { get; }
        public abstract UserControl this[InvalidatedEvent selector, System.Windows.Forms.InvalidateEventHandler value] { get; }
        public abstract UserControl this[PaddingChangedEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// Spelled with the full namespace because the nested PaintEventHandler delegate declared
        /// above would otherwise be the type named here. The paint shortcut converts its adapting
        /// lambda to this type.
        /// </summary>
        public abstract UserControl this[PaintEvent selector, System.Windows.Forms.PaintEventHandler value] { get; }
        public abstract UserControl this[QueryContinueDragEvent selector, System.Windows.Forms.QueryContinueDragEventHandler value] { get; }
        public abstract UserControl this[QueryAccessibilityHelpEvent selector, System.Windows.Forms.QueryAccessibilityHelpEventHandler value] { get; }
        public abstract UserControl this[DoubleClickEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[EnterEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[GotFocusEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// KeyDown and KeyUp take KeyEventHandler, while KeyPress takes KeyPressEventHandler, so a
        /// lambda written for one cannot be moved to KeyPress unchanged.
        /// </summary>
        public abstract UserControl this[KeyDownEvent selector, System.Windows.Forms.KeyEventHandler value] { get; }
        public abstract UserControl this[KeyPressEvent selector, System.Windows.Forms.KeyPressEventHandler value] { get; }
        public abstract UserControl this[KeyUpEvent selector, System.Windows.Forms.KeyEventHandler value] { get; }
        public abstract UserControl this[LayoutEvent selector, System.Windows.Forms.LayoutEventHandler value] { get; }
        public abstract UserControl this[LeaveEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[LostFocusEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// MouseClick, MouseDoubleClick, MouseDown, MouseMove, MouseUp and MouseWheel share
        /// MouseEventHandler. MouseEnter, MouseLeave, MouseHover and MouseCaptureChanged take a
        /// plain EventHandler.
        /// </summary>
        public abstract UserControl this[MouseClickEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        public abstract UserControl this[MouseDoubleClickEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        public abstract UserControl this[MouseCaptureChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[MouseDownEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        public abstract UserControl this[MouseEnterEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[MouseLeaveEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[MouseHoverEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[MouseMoveEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        public abstract UserControl this[MouseUpEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        public abstract UserControl this[MouseWheelEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        public abstract UserControl this[MoveEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// PreviewKeyDown has its own handler type, distinct from the KeyEventHandler used by
        /// KeyDown.
        /// </summary>
        public abstract UserControl this[PreviewKeyDownEvent selector, System.Windows.Forms.PreviewKeyDownEventHandler value] { get; }
        public abstract UserControl this[ResizeEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[ChangeUICuesEvent selector, System.Windows.Forms.UICuesEventHandler value] { get; }
        public abstract UserControl this[StyleChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[SystemColorsChangedEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// Takes System.ComponentModel.CancelEventHandler, so a handler here receives
        /// CancelEventArgs with a Cancel flag.
        /// </summary>
        public abstract UserControl this[ValidatingEvent selector, System.ComponentModel.CancelEventHandler value] { get; }
        public abstract UserControl this[ValidatedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[ParentChangedEvent selector, System.EventHandler value] { get; }
        public abstract UserControl this[ImeModeChangedEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// Last event setter. The Disposed selector pairs with a plain EventHandler.
        /// </summary>
        public abstract UserControl this[DisposedEvent selector, System.EventHandler value] { get; }

        #endregion

        #region Properties

        /// <summary>Property selector.</summary>
        public static AutoSizeProperty AutoSize { get { return _AutoSize; } }

        /// <summary>Property selector.</summary>
        public static AutoSizeModeProperty AutoSizeMode { get { return _AutoSizeMode; } }

        /// <summary>Property selector.</summary>
        public static AutoValidateProperty AutoValidate { get { return _AutoValidate; } }

        /// <summary>Property selector.</summary>
        public static BorderStyleProperty BorderStyle { get { return _BorderStyle; } }

        /// <summary>Property selector.</summary>
        public static TextProperty Text { get { return _Text; } }

        /// <summary>Property selector.</summary>
        public static AutoScaleDimensionsProperty AutoScaleDimensions { get { return _AutoScaleDimensions; } }

        /// <summary>Property selector.</summary>
        public static AutoScaleModeProperty AutoScaleMode { get { return _AutoScaleMode; } }

        /// <summary>Property selector.</summary>
        public static BindingContextProperty BindingContext { get { return _BindingContext; } }

        /// <summary>Property selector.</summary>
        public static ActiveControlProperty ActiveControl { get { return _ActiveControl; } }

        /// <summary>Property selector.</summary>
        public static AutoScrollProperty AutoScroll { get { return _AutoScroll; } }

        /// <summary>Property selector.</summary>
        public static AutoScrollMarginProperty AutoScrollMargin { get { return _AutoScrollMargin; } }

        /// <summary>Property selector.</summary>
        public static AutoScrollPositionProperty AutoScrollPosition { get { return _AutoScrollPosition; } }

        /// <summary>Property selector.</summary>
        public static AutoScrollMinSizeProperty AutoScrollMinSize { get { return _AutoScrollMinSize; } }

        /// <summary>Property selector.</summary>
        public static AccessibleDefaultActionDescriptionProperty AccessibleDefaultActionDescription { get { return _AccessibleDefaultActionDescription; } }

        /// <summary>Property selector.</summary>
        public static AccessibleDescriptionProperty AccessibleDescription { get { return _AccessibleDescription; } }

        /// <summary>Property selector.</summary>
        public static AccessibleNameProperty AccessibleName { get { return _AccessibleName; } }

        /// <summary>Property selector.</summary>
        public static AccessibleRoleProperty AccessibleRole { get { return _AccessibleRole; } }

        /// <summary>Property selector.</summary>
        public static AllowDropProperty AllowDrop { get { return _AllowDrop; } }

        /// <summary>Property selector.</summary>
        public static AnchorProperty Anchor { get { return _Anchor; } }

        /// <summary>Property selector.</summary>
        public static AutoScrollOffsetProperty AutoScrollOffset { get { return _AutoScrollOffset; } }

        /// <summary>Property selector.</summary>
        public static BackColorProperty BackColor { get { return _BackColor; } }

        /// <summary>Property selector.</summary>
        public static BackgroundImageProperty BackgroundImage { get { return _BackgroundImage; } }

        /// <summary>Property selector.</summary>
        public static BackgroundImageLayoutProperty BackgroundImageLayout { get { return _BackgroundImageLayout; } }

        /// <summary>Property selector.</summary>
        public static BoundsProperty Bounds { get { return _Bounds; } }

        /// <summary>Property selector.</summary>
        public static CaptureProperty Capture { get { return _Capture; } }

        /// <summary>Property selector.</summary>
        public static CausesValidationProperty CausesValidation { get { return _CausesValidation; } }

        /// <summary>Property selector.</summary>
        public static ClientSizeProperty ClientSize { get { return _ClientSize; } }

        /// <summary>Property selector.</summary>
        public static ContextMenuProperty ContextMenu { get { return _ContextMenu; } }

        /// <summary>Property selector.</summary>
        public static ContextMenuStripProperty ContextMenuStrip { get { return _ContextMenuStrip; } }

        /// <summary>Property selector.</summary>
        public static CursorProperty Cursor { get { return _Cursor; } }

        /// <summary>Property selector.</summary>
        public static DockProperty Dock { get { return _Dock; } }

        /// <summary>Property selector.</summary>
        public static EnabledProperty Enabled { get { return _Enabled; } }

        /// <summary>Property selector.</summary>
        public static FontProperty Font { get { return _Font; } }

        /// <summary>Property selector.</summary>
        public static ForeColorProperty ForeColor { get { return _ForeColor; } }

        /// <summary>Property selector.</summary>
        public static HeightProperty Height { get { return _Height; } }

        /// <summary>Property selector.</summary>
        public static IsAccessibleProperty IsAccessible { get { return _IsAccessible; } }

        /// <summary>Property selector.</summary>
        public static LeftProperty Left { get { return _Left; } }

        /// <summary>Property selector.</summary>
        public static LocationProperty Location { get { return _Location; } }

        /// <summary>Property selector.</summary>
        public static MarginProperty Margin { get { return _Margin; } }

        /// <summary>Property selector.</summary>
        public static MaximumSizeProperty MaximumSize { get { return _MaximumSize; } }

        /// <summary>Property selector.</summary>
        public static MinimumSizeProperty MinimumSize { get { return _MinimumSize; } }

        /// <summary>Property selector.</summary>
        public static NameProperty Name { get { return _Name; } }

        /// <summary>Property selector.</summary>
        public static ParentProperty Parent { get { return _Parent; } }

        /// <summary>Property selector.</summary>
        public static RegionProperty Region { get { return _Region; } }

        /// <summary>Property selector.</summary>
        public static RightToLeftProperty RightToLeft { get { return _RightToLeft; } }

        /// <summary>Property selector.</summary>
        public static SiteProperty Site { get { return _Site; } }

        /// <summary>Property selector.</summary>
        public static SizeProperty Size { get { return _Size; } }

        /// <summary>Property selector.</summary>
        public static TabIndexProperty TabIndex { get { return _TabIndex; } }

        /// <summary>Property selector.</summary>
        public static TabStopProperty TabStop { get { return _TabStop; } }

        /// <summary>Property selector.</summary>
        public static TagProperty Tag { get { return _Tag; } }

        /// <summary>Property selector.</summary>
        public static TopProperty Top { get { return _Top; } }

        /// <summary>Property selector.</summary>
        public static UseWaitCursorProperty UseWaitCursor { get { return _UseWaitCursor; } }

        /// <summary>Property selector.</summary>
        public static VisibleProperty Visible { get { return _Visible; } }

        /// <summary>Property selector.</summary>
        public static WidthProperty Width { get { return _Width; } }

        /// <summary>Property selector.</summary>
        public static WindowTargetProperty WindowTarget { get { return _WindowTarget; } }

        /// <summary>Property selector.</summary>
        public static PaddingProperty Padding { get { return _Padding; } }

        /// <summary>Property selector.</summary>
        public static ImeModeProperty ImeMode { get { return _ImeMode; } }

        #endregion

        #region Events

        /// <summary>Event selector.</summary>
        public static AutoSizeChangedEvent AutoSizeChanged { get { return _AutoSizeChanged; } }

        /// <summary>Event selector.</summary>
        public static AutoValidateChangedEvent AutoValidateChanged { get { return _AutoValidateChanged; } }

        /// <summary>Event selector.</summary>
        public static LoadEvent Load { get { return _Load; } }

        /// <summary>Event selector.</summary>
        public static TextChangedEvent TextChanged { get { return _TextChanged; } }

        /// <summary>Event selector.</summary>
        public static ScrollEvent Scroll { get { return _Scroll; } }

        /// <summary>Event selector.</summary>
        public static BackColorChangedEvent BackColorChanged { get { return _BackColorChanged; } }

        /// <summary>Event selector.</summary>
        public static BackgroundImageChangedEvent BackgroundImageChanged { get { return _BackgroundImageChanged; } }

        /// <summary>Event selector.</summary>
        public static BackgroundImageLayoutChangedEvent BackgroundImageLayoutChanged { get { return _BackgroundImageLayoutChanged; } }

        /// <summary>Event selector.</summary>
        public static BindingContextChangedEvent BindingContextChanged { get { return _BindingContextChanged; } }

        /// <summary>Event selector.</summary>
        public static CausesValidationChangedEvent CausesValidationChanged { get { return _CausesValidationChanged; } }

        /// <summary>Event selector.</summary>
        public static ClientSizeChangedEvent ClientSizeChanged { get { return _ClientSizeChanged; } }

        /// <summary>Event selector.</summary>
        public static ContextMenuChangedEvent ContextMenuChanged { get { return _ContextMenuChanged; } }

        /// <summary>Event selector.</summary>
        public static ContextMenuStripChangedEvent ContextMenuStripChanged { get { return _ContextMenuStripChanged; } }

        /// <summary>Event selector.</summary>
        public static CursorChangedEvent CursorChanged { get { return _CursorChanged; } }

        /// <summary>Event selector.</summary>
        public static DockChangedEvent DockChanged { get { return _DockChanged; } }

        /// <summary>Event selector.</summary>
        public static EnabledChangedEvent EnabledChanged { get { return _EnabledChanged; } }

        /// <summary>Event selector.</summary>
        public static FontChangedEvent FontChanged { get { return _FontChanged; } }

        /// <summary>Event selector.</summary>
        public static ForeColorChangedEvent ForeColorChanged { get { return _ForeColorChanged; } }

        /// <summary>Event selector.</summary>
        public static LocationChangedEvent LocationChanged { get { return _LocationChanged; } }

        /// <summary>Event selector.</summary>
        public static MarginChangedEvent MarginChanged { get { return _MarginChanged; } }

        /// <summary>Event selector.</summary>
        public static RegionChangedEvent RegionChanged { get { return _RegionChanged; } }

        /// <summary>Event selector.</summary>
        public static RightToLeftChangedEvent RightToLeftChanged { get { return _RightToLeftChanged; } }

        /// <summary>Event selector.</summary>
        public static SizeChangedEvent SizeChanged { get { return _SizeChanged; } }

        /// <summary>Event selector.</summary>
        public static TabIndexChangedEvent TabIndexChanged { get { return _TabIndexChanged; } }

        /// <summary>Event selector.</summary>
        public static TabStopChangedEvent TabStopChanged { get { return _TabStopChanged; } }

        /// <summary>Event selector.</summary>
        public static VisibleChangedEvent VisibleChanged { get { return _VisibleChanged; } }

        /// <summary>Event selector.</summary>
        public static ClickEvent Click { get { return _Click; } }

        /// <summary>Event selector.</summary>
        public static ControlAddedEvent ControlAdded { get { return _ControlAdded; } }

        /// <summary>Event selector.</summary>
        public static ControlRemovedEvent ControlRemoved { get { return _ControlRemoved; } }

        /// <summary>Event selector.</summary>
        public static DragDropEvent DragDrop { get { return _DragDrop; } }

        /// <summary>Event selector.</summary>
        public static DragEnterEvent DragEnter { get { return _DragEnter; } }

        /// <summary>Event selector.</summary>
        public static DragOverEvent DragOver { get { return _DragOver; } }

        /// <summary>Event selector.</summary>
        public static DragLeaveEvent DragLeave { get { return _DragLeave; } }

        /// <summary>Event selector.</summary>
        public static GiveFeedbackEvent GiveFeedback { get { return _GiveFeedback; } }

        /// <summary>Event selector.</summary>
        public static HandleCreatedEvent HandleCreated { get { return _HandleCreated; } }

        /// <summary>Event selector.</summary>
        public static HandleDestroyedEvent HandleDestroyed { get { return _HandleDestroyed; } }

        /// <summary>Event selector.</summary>
        public static HelpRequestedEvent HelpRequested { get { return _HelpRequested; } }

        /// <summary>Event selector.</summary>
        public static InvalidatedEvent Invalidated { get { return _Invalidated; } }

        /// <summary>Event selector.</summary>
        public static PaddingChangedEvent PaddingChanged { get { return _PaddingChanged; } }

        /// <summary>Event selector.</summary>
        public static PaintEvent Paint { get { return _Paint; } }

        /// <summary>Event selector.</summary>
        public static QueryContinueDragEvent QueryContinueDrag { get { return _QueryContinueDrag; } }

        /// <summary>Event selector.</summary>
        public static QueryAccessibilityHelpEvent QueryAccessibilityHelp { get { return _QueryAccessibilityHelp; } }

        /// <summary>Event selector.</summary>
        public static DoubleClickEvent DoubleClick { get { return _DoubleClick; } }

        /// <summary>Event selector.</summary>
        public static EnterEvent Enter { get { return _Enter; } }

        /// <summary>Event selector.</summary>
        public static GotFocusEvent GotFocus { get { return _GotFocus; } }

        /// <summary>Event selector.</summary>
        public static KeyDownEvent KeyDown { get { return _KeyDown; } }

        /// <summary>Event selector.</summary>
        public static KeyPressEvent KeyPress { get { return _KeyPress; } }

        /// <summary>Event selector.</summary>
        public static KeyUpEvent KeyUp { get { return _KeyUp; } }

        /// <summary>Event selector.</summary>
        public static LayoutEvent Layout { get { return _Layout; } }

        /// <summary>Event selector.</summary>
        public static LeaveEvent Leave { get { return _Leave; } }

        /// <summary>Event selector.</summary>
        public static LostFocusEvent LostFocus { get { return _LostFocus; } }

        /// <summary>Event selector.</summary>
        public static MouseClickEvent MouseClick { get { return _MouseClick; } }

        /// <summary>Event selector.</summary>
        public static MouseDoubleClickEvent MouseDoubleClick { get { return _MouseDoubleClick; } }

        /// <summary>Event selector.</summary>
        public static MouseCaptureChangedEvent MouseCaptureChanged { get { return _MouseCaptureChanged; } }

        /// <summary>Event selector.</summary>
        public static MouseDownEvent MouseDown { get { return _MouseDown; } }

        /// <summary>Event selector.</summary>
        public static MouseEnterEvent MouseEnter { get { return _MouseEnter; } }

        /// <summary>Event selector.</summary>
        public static MouseLeaveEvent MouseLeave { get { return _MouseLeave; } }

        /// <summary>Event selector.</summary>
        public static MouseHoverEvent MouseHover { get { return _MouseHover; } }

        /// <summary>Event selector.</summary>
        public static MouseMoveEvent MouseMove { get { return _MouseMove; } }

        /// <summary>Event selector.</summary>
        public static MouseUpEvent MouseUp { get { return _MouseUp; } }

        /// <summary>Event selector.</summary>
        public static MouseWheelEvent MouseWheel { get { return _MouseWheel; } }

        /// <summary>Event selector.</summary>
        public static MoveEvent Move { get { return _Move; } }

        /// <summary>Event selector.</summary>
        public static PreviewKeyDownEvent PreviewKeyDown { get { return _PreviewKeyDown; } }

        /// <summary>Event selector.</summary>
        public static ResizeEvent Resize { get { return _Resize; } }

        /// <summary>Event selector.</summary>
        public static ChangeUICuesEvent ChangeUICues { get { return _ChangeUICues; } }

        /// <summary>Event selector.</summary>
        public static StyleChangedEvent StyleChanged { get { return _StyleChanged; } }

        /// <summary>Event selector.</summary>
        public static SystemColorsChangedEvent SystemColorsChanged { get { return _SystemColorsChanged; } }

        /// <summary>Event selector.</summary>
        public static ValidatingEvent Validating { get { return _Validating; } }

        /// <summary>Event selector.</summary>
        public static ValidatedEvent Validated { get { return _Validated; } }

        /// <summary>Event selector.</summary>
        public static ParentChangedEvent ParentChanged { get { return _ParentChanged; } }

        /// <summary>Event selector.</summary>
        public static ImeModeChangedEvent ImeModeChanged { get { return _ImeModeChanged; } }

        /// <summary>Event selector.</summary>
        public static DisposedEvent Disposed { get { return _Disposed; } }

        #endregion

        #region Property selectors
        /// <summary>
        /// Each selector field is created once, before its static property first reads it, and that
        /// property hands out the same instance on every read. The instance carries no data. A
        /// fresh new UserControl.AutoSizeProperty() would pick the same indexer overload, because
        /// only the type matters. This one is read by both size shortcuts to turn auto sizing off.
        /// </summary>
        private static AutoSizeProperty _AutoSize = new AutoSizeProperty();
        /// <summary>AutoSize wrapper property selector.</summary>
        public class AutoSizeProperty {}

        /// <summary>
        /// Selects the setter that takes an AutoSizeMode value. It is a separate type from the
        /// AutoSize selector, so the two never bind to each other's indexer.
        /// </summary>
        private static AutoSizeModeProperty _AutoSizeMode = new AutoSizeModeProperty();
        /// <summary>AutoSizeMode wrapper property selector.</summary>
        public class AutoSizeModeProperty {}

        /// <summary>
        /// Selects the setter that takes an AutoValidate enum value.
        /// </summary>
        private static AutoValidateProperty _AutoValidate = new AutoValidateProperty();
        /// <summary>AutoValidate wrapper property selector.</summary>
        public class AutoValidateProperty {}

        /// <summary>
        /// Selects the setter that takes a System.Windows.Forms.BorderStyle value.
        /// </summary>
        private static BorderStyleProperty _BorderStyle = new BorderStyleProperty();
        /// <summary>BorderStyle wrapper property selector.</summary>
        public class BorderStyleProperty {}

        /// <summary>
        /// The static Text property that returns this field is declared in this class. Code here
        /// and in subclasses that writes Text therefore means the selector, and an inherited member
        /// of that name has to be reached through base. The same holds for every selector property
        /// name.
        /// </summary>
        private static TextProperty _Text = new TextProperty();
        /// <summary>Text wrapper property selector.</summary>
        public class TextProperty {}

        /// <summary>
        /// Pairs with a System.Drawing.SizeF value, the only floating-point size among the setters.
        /// </summary>
        private static AutoScaleDimensionsProperty _AutoScaleDimensions = new AutoScaleDimensionsProperty();
        /// <summary>AutoScaleDimensions wrapper property selector.</summary>
        public class AutoScaleDimensionsProperty {}

        /// <summary>
        /// AutoScaleModeProperty is not sealed, so an instance of a class derived from it also
        /// converts to the selector parameter and selects the same overload. The same holds for
        /// every selector class here.
        /// </summary>
        private static AutoScaleModeProperty _AutoScaleMode = new AutoScaleModeProperty();
        /// <summary>AutoScaleMode wrapper property selector.</summary>
        public class AutoScaleModeProperty {}

        /// <summary>
        /// Pairs with a BindingContext value.
        /// </summary>
        private static BindingContextProperty _BindingContext = new BindingContextProperty();
        /// <summary>BindingContext wrapper property selector.</summary>
        public class BindingContextProperty {}

        /// <summary>
        /// Pairs with a Control value, like the Parent selector.
        /// </summary>
        private static ActiveControlProperty _ActiveControl = new ActiveControlProperty();
        /// <summary>ActiveControl wrapper property selector.</summary>
        public class ActiveControlProperty {}

        /// <summary>
        /// One of the bool-valued selectors.
        /// </summary>
        private static AutoScrollProperty _AutoScroll = new AutoScrollProperty();
        /// <summary>AutoScroll wrapper property selector.</summary>
        public class AutoScrollProperty {}

        /// <summary>
        /// Pairs with a System.Drawing.Size value, like AutoScrollMinSize, ClientSize, MaximumSize,
        /// MinimumSize and Size.
        /// </summary>
        private static AutoScrollMarginProperty _AutoScrollMargin = new AutoScrollMarginProperty();
        /// <summary>AutoScrollMargin wrapper property selector.</summary>
        public class AutoScrollMarginProperty {}

        /// <summary>
        /// Pairs with a Point value.
        /// </summary>
        private static AutoScrollPositionProperty _AutoScrollPosition = new AutoScrollPositionProperty();
        /// <summary>AutoScrollPosition wrapper property selector.</summary>
        public class AutoScrollPositionProperty {}

        private static AutoScrollMinSizeProperty _AutoScrollMinSize = new AutoScrollMinSizeProperty();
        /// <summary>AutoScrollMinSize wrapper property selector.</summary>
        public class AutoScrollMinSizeProperty {}

        /// <summary>
        /// This and the following two selectors pick string-valued setters.
        /// </summary>
        private static AccessibleDefaultActionDescriptionProperty _AccessibleDefaultActionDescription = new AccessibleDefaultActionDescriptionProperty();
        /// <summary>AccessibleDefaultActionDescription wrapper property selector.</summary>
        public class AccessibleDefaultActionDescriptionProperty {}

        private static AccessibleDescriptionProperty _AccessibleDescription = new AccessibleDescriptionProperty();
        /// <summary>AccessibleDescription wrapper property selector.</summary>
        public class AccessibleDescriptionProperty {}

        private static AccessibleNameProperty _AccessibleName = new AccessibleNameProperty();
        /// <summary>AccessibleName wrapper property selector.</summary>
        public class AccessibleNameProperty {}

        /// <summary>
        /// Pairs with an AccessibleRole enum value.
        /// </summary>
        private static AccessibleRoleProperty _AccessibleRole = new AccessibleRoleProperty();
        /// <summary>AccessibleRole wrapper property selector.</summary>
        public class AccessibleRoleProperty {}

        /// <summary>
        /// Another bool-valued selector.
        /// </summary>
        private static AllowDropProperty _AllowDrop = new AllowDropProperty();
        /// <summary>AllowDrop wrapper property selector.</summary>
        public class AllowDropProperty {}

        /// <summary>
        /// Pairs with AnchorStyles, whose members can be combined.
        /// </summary>
        private static AnchorProperty _Anchor = new AnchorProperty();
        /// <summary>Anchor wrapper property selector.</summary>
        public class AnchorProperty {}

        /// <summary>
        /// Pairs with a Point value, like AutoScrollPosition and Location.
        /// </summary>
        private static AutoScrollOffsetProperty _AutoScrollOffset = new AutoScrollOffsetProperty();
        /// <summary>AutoScrollOffset wrapper property selector.</summary>
        public class AutoScrollOffsetProperty {}

        /// <summary>
        /// Pairs with a Color value, like ForeColor.
        /// </summary>
        private static BackColorProperty _BackColor = new BackColorProperty();
        /// <summary>BackColor wrapper property selector.</summary>
        public class BackColorProperty {}

        /// <summary>
        /// Pairs with a System.Drawing.Image value.
        /// </summary>
        private static BackgroundImageProperty _BackgroundImage = new BackgroundImageProperty();
        /// <summary>BackgroundImage wrapper property selector.</summary>
        public class BackgroundImageProperty {}

        /// <summary>
        /// Pairs with an ImageLayout enum value.
        /// </summary>
        private static BackgroundImageLayoutProperty _BackgroundImageLayout = new BackgroundImageLayoutProperty();
        /// <summary>BackgroundImageLayout wrapper property selector.</summary>
        public class BackgroundImageLayoutProperty {}

        /// <summary>
        /// Pairs with a Rectangle value. It is not used by the bounds shortcut, which goes through
        /// Location and Size.
        /// </summary>
        private static BoundsProperty _Bounds = new BoundsProperty();
        /// <summary>Bounds wrapper property selector.</summary>
        public class BoundsProperty {}

        /// <summary>
        /// Another bool-valued selector.
        /// </summary>
        private static CaptureProperty _Capture = new CaptureProperty();
        /// <summary>Capture wrapper property selector.</summary>
        public class CaptureProperty {}

        private static CausesValidationProperty _CausesValidation = new CausesValidationProperty();
        /// <summary>CausesValidation wrapper property selector.</summary>
        public class CausesValidationProperty {}

        /// <summary>
        /// Pairs with a Size value.
        /// </summary>
        private static ClientSizeProperty _ClientSize = new ClientSizeProperty();
        /// <summary>ClientSize wrapper property selector.</summary>
        public class ClientSizeProperty {}

        /// <summary>
        /// Pairs with a ContextMenu value.
        /// </summary>
        private static ContextMenuProperty _ContextMenu = new ContextMenuProperty();
        /// <summary>ContextMenu wrapper property selector.</summary>
        public class ContextMenuProperty {}

        /// <summary>
        /// Pairs with a ContextMenuStrip value.
        /// </summary>
        private static ContextMenuStripProperty _ContextMenuStrip = new ContextMenuStripProperty();
        /// <summary>ContextMenuStrip wrapper property selector.</summary>
        public class ContextMenuStripProperty {}

        /// <summary>
        /// Pairs with a Cursor value.
        /// </summary>
        private static CursorProperty _Cursor = new CursorProperty();
        /// <summary>Cursor wrapper property selector.</summary>
        public class CursorProperty {}

        /// <summary>
        /// Read by both size shortcuts to set docking to DockStyle.None.
        /// </summary>
        private static DockProperty _Dock = new DockProperty();
        /// <summary>Dock wrapper property selector.</summary>
        public class DockProperty {}

        /// <summary>
        /// Another bool-valued selector.
        /// </summary>
        private static EnabledProperty _Enabled = new EnabledProperty();
        /// <summary>Enabled wrapper property selector.</summary>
        public class EnabledProperty {}

        /// <summary>
        /// Pairs with a System.Drawing.Font value.
        /// </summary>
        private static FontProperty _Font = new FontProperty();
        /// <summary>Font wrapper property selector.</summary>
        public class FontProperty {}

        private static ForeColorProperty _ForeColor = new ForeColorProperty();
        /// <summary>ForeColor wrapper property selector.</summary>
        public class ForeColorProperty {}

        /// <summary>
        /// Pairs with an int, like Left, TabIndex, Top and Width.
        /// </summary>
        private static HeightProperty _Height = new HeightProperty();
        /// <summary>Height wrapper property selector.</summary>
        public class HeightProperty {}

        private static IsAccessibleProperty _IsAccessible = new IsAccessibleProperty();
        /// <summary>IsAccessible wrapper property selector.</summary>
        public class IsAccessibleProperty {}

        /// <summary>
        /// Pairs with an int.
        /// </summary>
        private static LeftProperty _Left = new LeftProperty();
        /// <summary>Left wrapper property selector.</summary>
        public class LeftProperty {}

        /// <summary>
        /// Read by the bounds shortcut, which passes new Point(x, y).
        /// </summary>
        private static LocationProperty _Location = new LocationProperty();
        /// <summary>Location wrapper property selector.</summary>
        public class LocationProperty {}

        /// <summary>
        /// Pairs with a Padding value, the same type the Padding selector uses.
        /// </summary>
        private static MarginProperty _Margin = new MarginProperty();
        /// <summary>Margin wrapper property selector.</summary>
        public class MarginProperty {}

        private static MaximumSizeProperty _MaximumSize = new MaximumSizeProperty();
        /// <summary>MaximumSize wrapper property selector.</summary>
        public class MaximumSizeProperty {}

        private static MinimumSizeProperty _MinimumSize = new MinimumSizeProperty();
        /// <summary>MinimumSize wrapper property selector.</summary>
        public class MinimumSizeProperty {}

        /// <summary>
        /// Pairs with a string.
        /// </summary>
        private static NameProperty _Name = new NameProperty();
        /// <summary>Name wrapper property selector.</summary>
        public class NameProperty {}

        /// <summary>
        /// Pairs with a Control value.
        /// </summary>
        private static ParentProperty _Parent = new ParentProperty();
        /// <summary>Parent wrapper property selector.</summary>
        public class ParentProperty {}

        /// <summary>
        /// Pairs with a System.Drawing.Region value.
        /// </summary>
        private static RegionProperty _Region = new RegionProperty();
        /// <summary>Region wrapper property selector.</summary>
        public class RegionProperty {}

        /// <summary>
        /// Pairs with the Windows Forms RightToLeft enum.
        /// </summary>
        private static RightToLeftProperty _RightToLeft = new RightToLeftProperty();
        /// <summary>RightToLeft wrapper property selector.</summary>
        public class RightToLeftProperty {}

        /// <summary>
        /// Pairs with an ISite from System.ComponentModel.
        /// </summary>
        private static SiteProperty _Site = new SiteProperty();
        /// <summary>Site wrapper property selector.</summary>
        public class SiteProperty {}

        /// <summary>
        /// Read by both size shortcuts as their final step, with new Size(width, height).
        /// </summary>
        private static SizeProperty _Size = new SizeProperty();
        /// <summary>Size wrapper property selector.</summary>
        public class SizeProperty {}

        private static TabIndexProperty _TabIndex = new TabIndexProperty();
        /// <summary>TabIndex wrapper property selector.</summary>
        public class TabIndexProperty {}

        private static TabStopProperty _TabStop = new TabStopProperty();
        /// <summary>TabStop wrapper property selector.</summary>
        public class TabStopProperty {}

        /// <summary>
        /// Pairs with an object value, the widest value type among the setters.
        /// </summary>
        private static TagProperty _Tag = new TagProperty();
        /// <summary>Tag wrapper property selector.</summary>
        public class TagProperty {}

        private static TopProperty _Top = new TopProperty();
        /// <summary>Top wrapper property selector.</summary>
        public class TopProperty {}

        /// <summary>
        /// Another bool-valued selector.
        /// </summary>
        private static UseWaitCursorProperty _UseWaitCursor = new UseWaitCursorProperty();
        /// <summary>UseWaitCursor wrapper property selector.</summary>
        public class UseWaitCursorProperty {}

        /// <summary>
        /// Another bool-valued selector.
        /// </summary>
        private static VisibleProperty _Visible = new VisibleProperty();
        /// <summary>Visible wrapper property selector.</summary>
        public class VisibleProperty {}

        /// <summary>
        /// Pairs with an int.
        /// </summary>
        private static WidthProperty _Width = new WidthProperty();
        /// <summary>Width wrapper property selector.</summary>
        public class WidthProperty {}

        /// <summary>
        /// Pairs with an IWindowTarget.
        /// </summary>
        private static WindowTargetProperty _WindowTarget = new WindowTargetProperty();
        /// <summary>WindowTarget wrapper property selector.</summary>
        public class WindowTargetProperty {}

        /// <summary>
        /// Pairs with a Padding value, like Margin.
        /// </summary>
        private static PaddingProperty _Padding = new PaddingProperty();
        /// <summary>Padding wrapper property selector.</summary>
        public class PaddingProperty {}

        /// <summary>
        /// Last property selector. It pairs with an ImeMode enum value.
        /// </summary>
        private static ImeModeProperty _ImeMode = new ImeModeProperty();
        /// <summary>ImeMode wrapper property selector.</summary>
        public class ImeModeProperty {}

        #endregion

        #region Event selectors
        /// <summary>
        /// Event selectors mirror the property selectors: one shared instance per empty class, read
        /// through a static property, used only to pick the overload whose value is the matching
        /// delegate type.
        /// </summary>
        private static AutoSizeChangedEvent _AutoSizeChanged = new AutoSizeChangedEvent();
        /// <summary>AutoSizeChanged wrapper event selector.</summary>
        public class AutoSizeChangedEvent {}

        private static AutoValidateChangedEvent _AutoValidateChanged = new AutoValidateChangedEvent();
        /// <summary>AutoValidateChanged wrapper event selector.</summary>
        public class AutoValidateChangedEvent {}

        /// <summary>
        /// Selects the setter taking a plain EventHandler.
        /// </summary>
        private static LoadEvent _Load = new LoadEvent();
        /// <summary>Load wrapper event selector.</summary>
        public class LoadEvent {}

        private static TextChangedEvent _TextChanged = new TextChangedEvent();
        /// <summary>TextChanged wrapper event selector.</summary>
        public class TextChangedEvent {}

        /// <summary>
        /// Selects the setter taking a ScrollEventHandler.
        /// </summary>
        private static ScrollEvent _Scroll = new ScrollEvent();
        /// <summary>Scroll wrapper event selector.</summary>
        public class ScrollEvent {}

        private static BackColorChangedEvent _BackColorChanged = new BackColorChangedEvent();
        /// <summary>BackColorChanged wrapper event selector.</summary>
        public class BackColorChangedEvent {}

        private static BackgroundImageChangedEvent _BackgroundImageChanged = new BackgroundImageChangedEvent();
        /// <summary>BackgroundImageChanged wrapper event selector.</summary>
        public class BackgroundImageChangedEvent {}

        private static BackgroundImageLayoutChangedEvent _BackgroundImageLayoutChanged = new BackgroundImageLayoutChangedEvent();
        /// <summary>BackgroundImageLayoutChanged wrapper event selector.</summary>
        public class BackgroundImageLayoutChangedEvent {}

        private static BindingContextChangedEvent _BindingContextChanged = new BindingContextChangedEvent();
        /// <summary>BindingContextChanged wrapper event selector.</summary>
        public class BindingContextChangedEvent {}

        private static CausesValidationChangedEvent _CausesValidationChanged = new CausesValidationChangedEvent();
        /// <summary>CausesValidationChanged wrapper event selector.</summary>
        public class CausesValidationChangedEvent {}

        /// <summary>
        /// Selects a plain EventHandler setter.
        /// </summary>
        private static ClientSizeChangedEvent _ClientSizeChanged = new ClientSizeChangedEvent();
        /// <summary>ClientSizeChanged wrapper event selector.</summary>
        public class ClientSizeChangedEvent {}

        private static ContextMenuChangedEvent _ContextMenuChanged = new ContextMenuChangedEvent();
        /// <summary>ContextMenuChanged wrapper event selector.</summary>
        public class ContextMenuChangedEvent {}

        private static ContextMenuStripChangedEvent _ContextMenuStripChanged = new ContextMenuStripChangedEvent();
        /// <summary>ContextMenuStripChanged wrapper event selector.</summary>
        public class ContextMenuStripChangedEvent {}

        private static CursorChangedEvent _CursorChanged = new CursorChangedEvent();
        /// <summary>CursorChanged wrapper event selector.</summary>
        public class CursorChangedEvent {}

        /// <summary>
        /// Selects a plain EventHandler setter.
        /// </summary>
        private static DockChangedEvent _DockChanged = new DockChangedEvent();
        /// <summary>DockChanged wrapper event selector.</summary>
        public class DockChangedEvent {}

        private static EnabledChangedEvent _EnabledChanged = new EnabledChangedEvent();
        /// <summary>EnabledChanged wrapper event selector.</summary>
        public class EnabledChangedEvent {}

        private static FontChangedEvent _FontChanged = new FontChangedEvent();
        /// <summary>FontChanged wrapper event selector.</summary>
        public class FontChangedEvent {}

        private static ForeColorChangedEvent _ForeColorChanged = new ForeColorChangedEvent();
        /// <summary>ForeColorChanged wrapper event selector.</summary>
        public class ForeColorChangedEvent {}

        private static LocationChangedEvent _LocationChanged = new LocationChangedEvent();
        /// <summary>LocationChanged wrapper event selector.</summary>
        public class LocationChangedEvent {}

        private static MarginChangedEvent _MarginChanged = new MarginChangedEvent();
        /// <summary>MarginChanged wrapper event selector.</summary>
        public class MarginChangedEvent {}

        private static RegionChangedEvent _RegionChanged = new RegionChangedEvent();
        /// <summary>RegionChanged wrapper event selector.</summary>
        public class RegionChangedEvent {}

        private static RightToLeftChangedEvent _RightToLeftChanged = new RightToLeftChangedEvent();
        /// <summary>RightToLeftChanged wrapper event selector.</summary>
        public class RightToLeftChangedEvent {}

        /// <summary>
        /// Selects a plain EventHandler setter.
        /// </summary>
        private static SizeChangedEvent _SizeChanged = new SizeChangedEvent();
        /// <summary>SizeChanged wrapper event selector.</summary>
        public class SizeChangedEvent {}

        private static TabIndexChangedEvent _TabIndexChanged = new TabIndexChangedEvent();
        /// <summary>TabIndexChanged wrapper event selector.</summary>
        public class TabIndexChangedEvent {}

        private static TabStopChangedEvent _TabStopChanged = new TabStopChangedEvent();
        /// <summary>TabStopChanged wrapper event selector.</summary>
        public class TabStopChangedEvent {}

        private static VisibleChangedEvent _VisibleChanged = new VisibleChangedEvent();
        /// <summary>VisibleChanged wrapper event selector.</summary>
        public class VisibleChangedEvent {}

        /// <summary>
        /// Selects the setter taking a plain EventHandler, not a MouseEventHandler.
        /// </summary>
        private static ClickEvent _Click = new ClickEvent();
        /// <summary>Click wrapper event selector.</summary>
        public class ClickEvent {}

        /// <summary>
        /// Selects a ControlEventHandler setter, shared in type with ControlRemoved.
        /// </summary>
        private static ControlAddedEvent _ControlAdded = new ControlAddedEvent();
        /// <summary>ControlAdded wrapper event selector.</summary>
        public class ControlAddedEvent {}

        private static ControlRemovedEvent _ControlRemoved = new ControlRemovedEvent();
        /// <summary>ControlRemoved wrapper event selector.</summary>
        public class ControlRemovedEvent {}

        /// <summary>
        /// Selects a DragEventHandler setter.
        /// </summary>
        private static DragDropEvent _DragDrop = new DragDropEvent();
        /// <summary>DragDrop wrapper event selector.</summary>
        public class DragDropEvent {}

        private static DragEnterEvent _DragEnter = new DragEnterEvent();
        /// <summary>DragEnter wrapper event selector.</summary>
        public class DragEnterEvent {}

        private static DragOverEvent _DragOver = new DragOverEvent();
        /// <summary>DragOver wrapper event selector.</summary>
        public class DragOverEvent {}

        private static DragLeaveEvent _DragLeave = new DragLeaveEvent();
        /// <summary>DragLeave wrapper event selector.</summary>
        public class DragLeaveEvent {}

        /// <summary>
        /// Selects a GiveFeedbackEventHandler setter.
        /// </summary>
        private static GiveFeedbackEvent _GiveFeedback = new GiveFeedbackEvent();
        /// <summary>GiveFeedback wrapper event selector.</summary>
        public class GiveFeedbackEvent {}

        private static HandleCreatedEvent _HandleCreated = new HandleCreatedEvent();
        /// <summary>HandleCreated wrapper event selector.</summary>
        public class HandleCreatedEvent {}

        private static HandleDestroyedEvent _HandleDestroyed = new HandleDestroyedEvent();
        /// <summary>HandleDestroyed wrapper event selector.</summary>
        public class HandleDestroyedEvent {}

        /// <summary>
        /// Selects a HelpEventHandler setter.
        /// </summary>
        private static HelpRequestedEvent _HelpRequested = new HelpRequestedEvent();
        /// <summary>HelpRequested wrapper event selector.</summary>
        public class HelpRequestedEvent {}

        /// <summary>
        /// Selects an InvalidateEventHandler setter.
        /// </summary>
        private static InvalidatedEvent _Invalidated = new InvalidatedEvent();
        /// <summary>Invalidated wrapper event selector.</summary>
        public class InvalidatedEvent {}

        private static PaddingChangedEvent _PaddingChanged = new PaddingChangedEvent();
        /// <summary>PaddingChanged wrapper event selector.</summary>
        public class PaddingChangedEvent {}

        /// <summary>
        /// Read by the paint shortcut as UserControl.Paint. Inside this class the qualified form
        /// and the simple name Paint both resolve to the static property returning this field.
        /// </summary>
        private static PaintEvent _Paint = new PaintEvent();
        /// <summary>Paint wrapper event selector.</summary>
        public class PaintEvent {}

        /// <summary>
        /// Selects a QueryContinueDragEventHandler setter.
        /// </summary>
        private static QueryContinueDragEvent _QueryContinueDrag = new QueryContinueDragEvent();
        /// <summary>QueryContinueDrag wrapper event selector.</summary>
        public class QueryContinueDragEvent {}

        /// <summary>
        /// Selects a QueryAccessibilityHelpEventHandler setter.
        /// </summary>
        private static QueryAccessibilityHelpEvent _QueryAccessibilityHelp = new QueryAccessibilityHelpEvent();
        /// <summary>QueryAccessibilityHelp wrapper event selector.</summary>
        public class QueryAccessibilityHelpEvent {}

        private static DoubleClickEvent _DoubleClick = new DoubleClickEvent();
        /// <summary>DoubleClick wrapper event selector.</summary>
        public class DoubleClickEvent {}

        private static EnterEvent _Enter = new EnterEvent();
        /// <summary>Enter wrapper event selector.</summary>
        public class EnterEvent {}

        private static GotFocusEvent _GotFocus = new GotFocusEvent();
        /// <summary>GotFocus wrapper event selector.</summary>
        public class GotFocusEvent {}

        /// <summary>
        /// Selects a KeyEventHandler setter, shared in type with KeyUp.
        /// </summary>
        private static KeyDownEvent _KeyDown = new KeyDownEvent();
        /// <summary>KeyDown wrapper event selector.</summary>
        public class KeyDownEvent {}

        /// <summary>
        /// Selects a KeyPressEventHandler setter.
        /// </summary>
        private static KeyPressEvent _KeyPress = new KeyPressEvent();
        /// <summary>KeyPress wrapper event selector.</summary>
        public class KeyPressEvent {}

        private static KeyUpEvent _KeyUp = new KeyUpEvent();
        /// <summary>KeyUp wrapper event selector.</summary>
        public class KeyUpEvent {}

        /// <summary>
        /// Selects a LayoutEventHandler setter.
        /// </summary>
        private static LayoutEvent _Layout = new LayoutEvent();
        /// <summary>Layout wrapper event selector.</summary>
        public class LayoutEvent {}

        private static LeaveEvent _Leave = new LeaveEvent();
        /// <summary>Leave wrapper event selector.</summary>
        public class LeaveEvent {}

        private static LostFocusEvent _LostFocus = new LostFocusEvent();
        /// <summary>LostFocus wrapper event selector.</summary>
        public class LostFocusEvent {}

        /// <summary>
        /// Selects a MouseEventHandler setter.
        /// </summary>
        private static MouseClickEvent _MouseClick = new MouseClickEvent();
        /// <summary>MouseClick wrapper event selector.</summary>
        public class MouseClickEvent {}

        private static MouseDoubleClickEvent _MouseDoubleClick = new MouseDoubleClickEvent();
        /// <summary>MouseDoubleClick wrapper event selector.</summary>
        public class MouseDoubleClickEvent {}

        private static MouseCaptureChangedEvent _MouseCaptureChanged = new MouseCaptureChangedEvent();
        /// <summary>MouseCaptureChanged wrapper event selector.</summary>
        public class MouseCaptureChangedEvent {}

        private static MouseDownEvent _MouseDown = new MouseDownEvent();
        /// <summary>MouseDown wrapper event selector.</summary>
        public class MouseDownEvent {}

        private static MouseEnterEvent _MouseEnter = new MouseEnterEvent();
        /// <summary>MouseEnter wrapper event selector.</summary>
        public class MouseEnterEvent {}

        private static MouseLeaveEvent _MouseLeave = new MouseLeaveEvent();
        /// <summary>MouseLeave wrapper event selector.</summary>
        public class MouseLeaveEvent {}

        private static MouseHoverEvent _MouseHover = new MouseHoverEvent();
        /// <summary>MouseHover wrapper event selector.</summary>
        public class MouseHoverEvent {}

        private static MouseMoveEvent _MouseMove = new MouseMoveEvent();
        /// <summary>MouseMove wrapper event selector.</summary>
        public class MouseMoveEvent {}

        private static MouseUpEvent _MouseUp = new MouseUpEvent();
        /// <summary>MouseUp wrapper event selector.</summary>
        public class MouseUpEvent {}

        /// <summary>
        /// Selects a MouseEventHandler setter.
        /// </summary>
        private static MouseWheelEvent _MouseWheel = new MouseWheelEvent();
        /// <summary>MouseWheel wrapper event selector.</summary>
        public class MouseWheelEvent {}

        private static MoveEvent _Move = new MoveEvent();
        /// <summary>Move wrapper event selector.</summary>
        public class MoveEvent {}

        /// <summary>
        /// Selects a PreviewKeyDownEventHandler setter.
        /// </summary>
        private static PreviewKeyDownEvent _PreviewKeyDown = new PreviewKeyDownEvent();
        /// <summary>PreviewKeyDown wrapper event selector.</summary>
        public class PreviewKeyDownEvent {}

        private static ResizeEvent _Resize = new ResizeEvent();
        /// <summary>Resize wrapper event selector.</summary>
        public class ResizeEvent {}

        /// <summary>
        /// Selects a UICuesEventHandler setter.
        /// </summary>
        private static ChangeUICuesEvent _ChangeUICues = new ChangeUICuesEvent();
        /// <summary>ChangeUICues wrapper event selector.</summary>
        public class ChangeUICuesEvent {}

        private static StyleChangedEvent _StyleChanged = new StyleChangedEvent();
        /// <summary>StyleChanged wrapper event selector.</summary>
        public class StyleChangedEvent {}

        private static SystemColorsChangedEvent _SystemColorsChanged = new SystemColorsChangedEvent();
        /// <summary>SystemColorsChanged wrapper event selector.</summary>
        public class SystemColorsChangedEvent {}

        /// <summary>
        /// Selects a CancelEventHandler setter.
        /// </summary>
        private static ValidatingEvent _Validating = new ValidatingEvent();
        /// <summary>Validating wrapper event selector.</summary>
        public class ValidatingEvent {}

        private static ValidatedEvent _Validated = new ValidatedEvent();
        /// <summary>Validated wrapper event selector.</summary>
        public class ValidatedEvent {}

        private static ParentChangedEvent _ParentChanged = new ParentChangedEvent();
        /// <summary>ParentChanged wrapper event selector.</summary>
        public class ParentChangedEvent {}

        private static ImeModeChangedEvent _ImeModeChanged = new ImeModeChangedEvent();
        /// <summary>ImeModeChanged wrapper event selector.</summary>
        public class ImeModeChangedEvent {}

        /// <summary>
        /// Last selector. Disposed pairs with a plain EventHandler.
        /// </summary>
        private static DisposedEvent _Disposed = new DisposedEvent();
        /// <summary>Disposed wrapper event selector.</summary>
        public class DisposedEvent {}

        #endregion

    }
}
