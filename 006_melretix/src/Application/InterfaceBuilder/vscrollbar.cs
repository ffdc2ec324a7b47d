/*
 * Declares an abstract fluent builder for a vertical scroll bar control. Each property or event
 * the builder can set gets three things: an empty marker type, one shared static instance of it,
 * and a get-only indexer keyed by that marker plus the value or handler to apply. A caller writes
 * chains such as bar[VScrollBar.Maximum, 100][VScrollBar.Value, 10]. The static type of the marker
 * decides which indexer runs, and each step returns a VScrollBar that the next step indexes into.
 * The two-integer indexer is the only indexer with a body, and it is built from the AutoSize and
 * Size indexers, so all real behaviour comes from concrete subclasses.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// Derives from Control directly, not from the Windows Forms scroll bar type of the same name.
    /// Inside this namespace, the bare name VScrollBar resolves to this class rather than to the
    /// imported one. The class is abstract and its constructor is protected, so an instance exists
    /// only through a subclass that implements every selector indexer below.
    /// </summary>
    public abstract class VScrollBar : Control
    {
        /// <summary>
        /// Marker types for properties, one for each property this builder can set. Each is empty
        /// and carries no data. Its only job is to be a distinct compile-time type, which steers
        /// overload resolution to the matching indexer further down. Selection happens on the
        /// static type, so a freshly constructed RightToLeftProperty, or a null cast to it, reaches
        /// the same overload as the shared instance exposed by the static RightToLeft member.
        /// </summary>
        public class RightToLeftProperty { }
        public class AutoSizeProperty { }
        public class BackColorProperty { }
        public class BackgroundImageProperty { }
        public class BackgroundImageLayoutProperty { }
        public class ForeColorProperty { }
        public class FontProperty { }
        public class ImeModeProperty { }
        /// <summary>
        /// LargeChange, Maximum, Minimum, SmallChange and Value are the scroll-range settings.
        /// Their indexers all take a plain int, and nothing in this class relates them to each
        /// other. For example, no check here keeps Minimum at or below Maximum, or Value between
        /// the two.
        /// </summary>
        public class LargeChangeProperty { }
        public class MaximumProperty { }
        public class MinimumProperty { }
        public class SmallChangeProperty { }
        public class TabStopProperty { }
        public class TextProperty { }
        public class ValueProperty { }
        /// <summary>
        /// The four accessibility markers select indexers taking three strings and one enum. The
        /// distinct marker types are what let three indexers with an identical string parameter
        /// coexist as separate overloads.
        /// </summary>
        public class AccessibleDefaultActionDescriptionProperty { }
        public class AccessibleDescriptionProperty { }
        public class AccessibleNameProperty { }
        public class AccessibleRoleProperty { }
        public class AllowDropProperty { }
        public class AnchorProperty { }
        public class AutoScrollOffsetProperty { }
        public class BindingContextProperty { }
        /// <summary>
        /// Bounds, Height, Left, Location, Size, Top, Width and ClientSize all describe overlapping
        /// geometry. A chain that sets more than one of them leaves the final outcome to the order
        /// of the chain and to the subclass.
        /// </summary>
        public class BoundsProperty { }
        public class CaptureProperty { }
        public class CausesValidationProperty { }
        public class ClientSizeProperty { }
        public class ContextMenuProperty { }
        public class ContextMenuStripProperty { }
        public class CursorProperty { }
        public class DockProperty { }
        public class EnabledProperty { }
        public class HeightProperty { }
        public class IsAccessibleProperty { }
        public class LeftProperty { }
        public class LocationProperty { }
        public class MarginProperty { }
        public class MaximumSizeProperty { }
        public class MinimumSizeProperty { }
        public class NameProperty { }
        public class ParentProperty { }
        public class RegionProperty { }
        public class SiteProperty { }
        public class SizeProperty { }
        public class TabIndexProperty { }
        public class TagProperty { }
        public class TopProperty { }
        public class UseWaitCursorProperty { }
        public class VisibleProperty { }
        public class WidthProperty { }
        public class WindowTargetProperty { }
        public class PaddingProperty { }
        /// <summary>
        /// Marker types for events, one for each event the builder can wire. Like the property
        /// markers they are empty and exist only to pick an indexer. For these indexers the second
        /// argument is a handler delegate rather than a value.
        /// </summary>
        public class RightToLeftChangedEvent { }
        public class AutoSizeChangedEvent { }
        public class BackColorChangedEvent { }
        public class BackgroundImageChangedEvent { }
        public class BackgroundImageLayoutChangedEvent { }
        public class ForeColorChangedEvent { }
        public class FontChangedEvent { }
        public class ImeModeChangedEvent { }
        public class TextChangedEvent { }
        public class ClickEvent { }
        public class PaintEvent { }
        public class DoubleClickEvent { }
        public class MouseClickEvent { }
        public class MouseDoubleClickEvent { }
        public class MouseDownEvent { }
        public class MouseUpEvent { }
        public class MouseMoveEvent { }
        /// <summary>
        /// ScrollEvent and ValueChangedEvent are the only event markers for events that a plain
        /// Control does not declare. The remaining event markers mirror members every Control
        /// exposes.
        /// </summary>
        public class ScrollEvent { }
        public class ValueChangedEvent { }
        public class BindingContextChangedEvent { }
        public class CausesValidationChangedEvent { }
        public class ClientSizeChangedEvent { }
        public class ContextMenuChangedEvent { }
        public class ContextMenuStripChangedEvent { }
        public class CursorChangedEvent { }
        public class DockChangedEvent { }
        public class EnabledChangedEvent { }
        public class LocationChangedEvent { }
        public class MarginChangedEvent { }
        public class RegionChangedEvent { }
        public class SizeChangedEvent { }
        public class TabIndexChangedEvent { }
        public class TabStopChangedEvent { }
        public class VisibleChangedEvent { }
        public class ControlAddedEvent { }
        public class ControlRemovedEvent { }
        public class DragDropEvent { }
        public class DragEnterEvent { }
        public class DragOverEvent { }
        public class DragLeaveEvent { }
        public class GiveFeedbackEvent { }
        public class HandleCreatedEvent { }
        public class HandleDestroyedEvent { }
        public class HelpRequestedEvent { }
        public class InvalidatedEvent { }
        public class PaddingChangedEvent { }
        public class QueryContinueDragEvent { }
        public class QueryAccessibilityHelpEvent { }
        public class EnterEvent { }
        public class GotFocusEvent { }
        public class KeyDownEvent { }
        public class KeyPressEvent { }
        public class KeyUpEvent { }
        public class LayoutEvent { }
        public class LeaveEvent { }
        public class LostFocusEvent { }
        public class MouseCaptureChangedEvent { }
        public class MouseEnterEvent { }
        public class MouseLeaveEvent { }
        public class MouseHoverEvent { }
        public class MouseWheelEvent { }
        public class MoveEvent { }
        public class PreviewKeyDownEvent { }
        public class ResizeEvent { }
        public class ChangeUICuesEvent { }
        public class StyleChangedEvent { }
        public class SystemColorsChangedEvent { }
        public class ValidatingEvent { }
        public class ValidatedEvent { }
        public class ParentChangedEvent { }
        public class DisposedEvent { }
        /// <summary>
        /// Empty because each marker singleton is static and needs no per-instance setup. Any state
        /// a built control carries lives in the Control base or in the subclass.
        /// </summary>
        protected VScrollBar() { }
        /// <summary>
        /// One shared instance of each property marker. The static field initializers create them
        /// the first time the class is used, and every VScrollBar and every subclass then shares
        /// them. The markers hold no fields, so sharing them across instances or threads passes no
        /// state between callers.
        /// </summary>
        private static RightToLeftProperty _RightToLeft = new RightToLeftProperty();
        private static AutoSizeProperty _AutoSize = new AutoSizeProperty();
        private static BackColorProperty _BackColor = new BackColorProperty();
        private static BackgroundImageProperty _BackgroundImage = new BackgroundImageProperty();
        private static BackgroundImageLayoutProperty _BackgroundImageLayout = new BackgroundImageLayoutProperty();
        private static ForeColorProperty _ForeColor = new ForeColorProperty();
        private static FontProperty _Font = new FontProperty();
        private static ImeModeProperty _ImeMode = new ImeModeProperty();
        /// <summary>
        /// The scroll-range markers are ordinary singletons like the rest. Their declaration order
        /// has no effect, because each initializer depends only on its own parameterless
        /// constructor.
        /// </summary>
        private static LargeChangeProperty _LargeChange = new LargeChangeProperty();
        private static MaximumProperty _Maximum = new MaximumProperty();
        private static MinimumProperty _Minimum = new MinimumProperty();
        private static SmallChangeProperty _SmallChange = new SmallChangeProperty();
        private static TabStopProperty _TabStop = new TabStopProperty();
        private static TextProperty _Text = new TextProperty();
        private static ValueProperty _Value = new ValueProperty();
        private static AccessibleDefaultActionDescriptionProperty _AccessibleDefaultActionDescription = new AccessibleDefaultActionDescriptionProperty();
        private static AccessibleDescriptionProperty _AccessibleDescription = new AccessibleDescriptionProperty();
        private static AccessibleNameProperty _AccessibleName = new AccessibleNameProperty();
        private static AccessibleRoleProperty _AccessibleRole = new AccessibleRoleProperty();
        private static AllowDropProperty _AllowDrop = new AllowDropProperty();
        private static AnchorProperty _Anchor = new AnchorProperty();
        private static AutoScrollOffsetProperty _AutoScrollOffset = new AutoScrollOffsetProperty();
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
        private static SiteProperty _Site = new SiteProperty();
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
        /// Event marker singletons follow the same pattern as the property ones above. Each is
        /// referenced only through its matching static accessor further down.
        /// </summary>
        private static RightToLeftChangedEvent _RightToLeftChanged = new RightToLeftChangedEvent();
        private static AutoSizeChangedEvent _AutoSizeChanged = new AutoSizeChangedEvent();
        private static BackColorChangedEvent _BackColorChanged = new BackColorChangedEvent();
        private static BackgroundImageChangedEvent _BackgroundImageChanged = new BackgroundImageChangedEvent();
        private static BackgroundImageLayoutChangedEvent _BackgroundImageLayoutChanged = new BackgroundImageLayoutChangedEvent();
        private static ForeColorChangedEvent _ForeColorChanged = new ForeColorChangedEvent();
        private static FontChangedEvent _FontChanged = new FontChangedEvent();
        private static ImeModeChangedEvent _ImeModeChanged = new ImeModeChangedEvent();
        private static TextChangedEvent _TextChanged = new TextChangedEvent();
        private static ClickEvent _Click = new ClickEvent();
        private static PaintEvent _Paint = new PaintEvent();
        private static DoubleClickEvent _DoubleClick = new DoubleClickEvent();
        private static MouseClickEvent _MouseClick = new MouseClickEvent();
        private static MouseDoubleClickEvent _MouseDoubleClick = new MouseDoubleClickEvent();
        private static MouseDownEvent _MouseDown = new MouseDownEvent();
        private static MouseUpEvent _MouseUp = new MouseUpEvent();
        private static MouseMoveEvent _MouseMove = new MouseMoveEvent();
        /// <summary>
        /// The Scroll and ValueChanged singletons sit among the others with nothing special about
        /// their creation. Only the delegate types of their indexers set them apart.
        /// </summary>
        private static ScrollEvent _Scroll = new ScrollEvent();
        private static ValueChangedEvent _ValueChanged = new ValueChangedEvent();
        private static BindingContextChangedEvent _BindingContextChanged = new BindingContextChangedEvent();
        private static CausesValidationChangedEvent _CausesValidationChanged = new CausesValidationChangedEvent();
        private static ClientSizeChangedEvent _ClientSizeChanged = new ClientSizeChangedEvent();
        private static ContextMenuChangedEvent _ContextMenuChanged = new ContextMenuChangedEvent();
        private static ContextMenuStripChangedEvent _ContextMenuStripChanged = new ContextMenuStripChangedEvent();
        private static CursorChangedEvent _CursorChanged = new CursorChangedEvent();
        private static DockChangedEvent _DockChanged = new DockChangedEvent();
        private static EnabledChangedEvent _EnabledChanged = new EnabledChangedEvent();
        private static LocationChangedEvent _LocationChanged = new LocationChangedEvent();
        private static MarginChangedEvent _MarginChanged = new MarginChangedEvent();
        private static RegionChangedEvent _RegionChanged = new RegionChangedEvent();
        private static SizeChangedEvent _SizeChanged = new SizeChangedEvent();
        private static TabIndexChangedEvent _TabIndexChanged = new TabIndexChangedEvent();
        private static TabStopChangedEvent _TabStopChanged = new TabStopChangedEvent();
        private static VisibleChangedEvent _VisibleChanged = new VisibleChangedEvent();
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
        private static MouseCaptureChangedEvent _MouseCaptureChanged = new MouseCaptureChangedEvent();
        private static MouseEnterEvent _MouseEnter = new MouseEnterEvent();
        private static MouseLeaveEvent _MouseLeave = new MouseLeaveEvent();
        private static MouseHoverEvent _MouseHover = new MouseHoverEvent();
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
        private static DisposedEvent _Disposed = new DisposedEvent();
        /// <summary>
        /// Static read-only accessors that hand out the shared markers. Each reuses the name of an
        /// inherited Control member, and a static member hides an inherited instance member of the
        /// same name. Inside this class and its subclasses, a bare Size, Text or Enabled therefore
        /// means the marker, not the control's current value. Reaching the real property needs
        /// base.Size or a reference typed as Control.
        /// </summary>
        public static RightToLeftProperty RightToLeft { get { return _RightToLeft; } }
        public static AutoSizeProperty AutoSize { get { return _AutoSize; } }
        public static BackColorProperty BackColor { get { return _BackColor; } }
        public static BackgroundImageProperty BackgroundImage { get { return _BackgroundImage; } }
        public static BackgroundImageLayoutProperty BackgroundImageLayout { get { return _BackgroundImageLayout; } }
        public static ForeColorProperty ForeColor { get { return _ForeColor; } }
        /// <summary>
        /// Font here names the marker. In type positions, such as the Font parameter of the indexer
        /// below, the name still resolves to System.Drawing.Font, because type-name lookup skips
        /// properties.
        /// </summary>
        public static FontProperty Font { get { return _Font; } }
        public static ImeModeProperty ImeMode { get { return _ImeMode; } }
        public static LargeChangeProperty LargeChange { get { return _LargeChange; } }
        public static MaximumProperty Maximum { get { return _Maximum; } }
        public static MinimumProperty Minimum { get { return _Minimum; } }
        public static SmallChangeProperty SmallChange { get { return _SmallChange; } }
        public static TabStopProperty TabStop { get { return _TabStop; } }
        /// <summary>
        /// Text is an example of the hiding effect. Control's own code still sees its string Text,
        /// but code written in a subclass that says Text gets this marker object.
        /// </summary>
        public static TextProperty Text { get { return _Text; } }
        public static ValueProperty Value { get { return _Value; } }
        public static AccessibleDefaultActionDescriptionProperty AccessibleDefaultActionDescription { get { return _AccessibleDefaultActionDescription; } }
        public static AccessibleDescriptionProperty AccessibleDescription { get { return _AccessibleDescription; } }
        public static AccessibleNameProperty AccessibleName { get { return _AccessibleName; } }
        public static AccessibleRoleProperty AccessibleRole { get { return _AccessibleRole; } }
        public static AllowDropProperty AllowDrop { get { return _AllowDrop; } }
        public static AnchorProperty Anchor { get { return _Anchor; } }
        public static AutoScrollOffsetProperty AutoScrollOffset { get { return _AutoScrollOffset; } }
        public static BindingContextProperty BindingContext { get { return _BindingContext; } }
        public static BoundsProperty Bounds { get { return _Bounds; } }
        public static CaptureProperty Capture { get { return _Capture; } }
        public static CausesValidationProperty CausesValidation { get { return _CausesValidation; } }
        public static ClientSizeProperty ClientSize { get { return _ClientSize; } }
        public static ContextMenuProperty ContextMenu { get { return _ContextMenu; } }
        public static ContextMenuStripProperty ContextMenuStrip { get { return _ContextMenuStrip; } }
        public static CursorProperty Cursor { get { return _Cursor; } }
        public static DockProperty Dock { get { return _Dock; } }
        public static EnabledProperty Enabled { get { return _Enabled; } }
        public static HeightProperty Height { get { return _Height; } }
        public static IsAccessibleProperty IsAccessible { get { return _IsAccessible; } }
        public static LeftProperty Left { get { return _Left; } }
        public static LocationProperty Location { get { return _Location; } }
        public static MarginProperty Margin { get { return _Margin; } }
        public static MaximumSizeProperty MaximumSize { get { return _MaximumSize; } }
        public static MinimumSizeProperty MinimumSize { get { return _MinimumSize; } }
        /// <summary>
        /// Name and Tag hide the Control properties of the same names, so a subclass reading its
        /// own name or tag must qualify the access with base.
        /// </summary>
        public static NameProperty Name { get { return _Name; } }
        public static ParentProperty Parent { get { return _Parent; } }
        public static RegionProperty Region { get { return _Region; } }
        public static SiteProperty Site { get { return _Site; } }
        public static SizeProperty Size { get { return _Size; } }
        public static TabIndexProperty TabIndex { get { return _TabIndex; } }
        public static TagProperty Tag { get { return _Tag; } }
        public static TopProperty Top { get { return _Top; } }
        public static UseWaitCursorProperty UseWaitCursor { get { return _UseWaitCursor; } }
        public static VisibleProperty Visible { get { return _Visible; } }
        public static WidthProperty Width { get { return _Width; } }
        public static WindowTargetProperty WindowTarget { get { return _WindowTarget; } }
        public static PaddingProperty Padding { get { return _Padding; } }
        /// <summary>
        /// Event selectors exposed under the names of Control's events, and these static properties
        /// hide the inherited events too. In a subclass, writing Click += handler resolves to this
        /// get-only marker property and does not compile, so subscribing directly needs base.Click
        /// instead.
        /// </summary>
        public static RightToLeftChangedEvent RightToLeftChanged { get { return _RightToLeftChanged; } }
        public static AutoSizeChangedEvent AutoSizeChanged { get { return _AutoSizeChanged; } }
        public static BackColorChangedEvent BackColorChanged { get { return _BackColorChanged; } }
        public static BackgroundImageChangedEvent BackgroundImageChanged { get { return _BackgroundImageChanged; } }
        public static BackgroundImageLayoutChangedEvent BackgroundImageLayoutChanged { get { return _BackgroundImageLayoutChanged; } }
        public static ForeColorChangedEvent ForeColorChanged { get { return _ForeColorChanged; } }
        public static FontChangedEvent FontChanged { get { return _FontChanged; } }
        public static ImeModeChangedEvent ImeModeChanged { get { return _ImeModeChanged; } }
        public static TextChangedEvent TextChanged { get { return _TextChanged; } }
        public static ClickEvent Click { get { return _Click; } }
        public static PaintEvent Paint { get { return _Paint; } }
        public static DoubleClickEvent DoubleClick { get { return _DoubleClick; } }
        public static MouseClickEvent MouseClick { get { return _MouseClick; } }
        public static MouseDoubleClickEvent MouseDoubleClick { get { return _MouseDoubleClick; } }
        public static MouseDownEvent MouseDown { get { return _MouseDown; } }
        public static MouseUpEvent MouseUp { get { return _MouseUp; } }
        public static MouseMoveEvent MouseMove { get { return _MouseMove; } }
        /// <summary>
        /// Scroll and ValueChanged are exposed the same way as the inherited events, even though
        /// neither one exists on Control for them to hide.
        /// </summary>
        public static ScrollEvent Scroll { get { return _Scroll; } }
        public static ValueChangedEvent ValueChanged { get { return _ValueChanged; } }
        public static BindingContextChangedEvent BindingContextChanged { get { return _BindingContextChanged; } }
        public static CausesValidationChangedEvent CausesValidationChanged { get { return _CausesValidationChanged; } }
        public static ClientSizeChangedEvent ClientSizeChanged { get { return _ClientSizeChanged; } }
        public static ContextMenuChangedEvent ContextMenuChanged { get { return _ContextMenuChanged; } }
        public static ContextMenuStripChangedEvent ContextMenuStripChanged { get { return _ContextMenuStripChanged; } }
        public static CursorChangedEvent CursorChanged { get { return _CursorChanged; } }
        public static DockChangedEvent DockChanged { get { return _DockChanged; } }
        public static EnabledChangedEvent EnabledChanged { get { return _EnabledChanged; } }
        public static LocationChangedEvent LocationChanged { get { return _LocationChanged; } }
        public static MarginChangedEvent MarginChanged { get { return _MarginChanged; } }
        public static RegionChangedEvent RegionChanged { get { return _RegionChanged; } }
        public static SizeChangedEvent SizeChanged { get { return _SizeChanged; } }
        public static TabIndexChangedEvent TabIndexChanged { get { return _TabIndexChanged; } }
        public static TabStopChangedEvent TabStopChanged { get { return _TabStopChanged; } }
        public static VisibleChangedEvent VisibleChanged { get { return _VisibleChanged; } }
        public static ControlAddedEvent ControlAdded { get { return _ControlAdded; } }
        public static ControlRemovedEvent ControlRemoved { get { return _ControlRemoved; } }
        public static DragDropEvent DragDrop { get { return _DragDrop; } }
        public static DragEnterEvent DragEnter { get { return _DragEnter; } }
        public static DragOverEvent DragOver { get { return _DragOver; } }
        public static DragLeaveEvent DragLeave { get { return _DragLeave; } }
        public static GiveFeedbackEvent GiveFeedback { get { return _GiveFeedback; } }
        public static HandleCreatedEvent HandleCreated { get { return _HandleCreated; } }
        public static HandleDestroyedEvent HandleDestroyed { get { return _HandleDestroyed; } }
        public static HelpRequestedEvent HelpRequested { get { return _HelpRequested; } }
        public static InvalidatedEvent Invalidated { get { return _Invalidated; } }
        public static PaddingChangedEvent PaddingChanged { get { return _PaddingChanged; } }
        public static QueryContinueDragEvent QueryContinueDrag { get { return _QueryContinueDrag; } }
        public static QueryAccessibilityHelpEvent QueryAccessibilityHelp { get { return _QueryAccessibilityHelp; } }
        /// <summary>
        /// Enter, Leave, Move, Resize and Layout hide Control members that subclasses commonly
        /// touch. A bare reference in a subclass body yields the marker, not the event.
        /// </summary>
        public static EnterEvent Enter { get { return _Enter; } }
        public static GotFocusEvent GotFocus { get { return _GotFocus; } }
        public static KeyDownEvent KeyDown { get { return _KeyDown; } }
        public static KeyPressEvent KeyPress { get { return _KeyPress; } }
        public static KeyUpEvent KeyUp { get { return _KeyUp; } }
        public static LayoutEvent Layout { get { return _Layout; } }
        public static LeaveEvent Leave { get { return _Leave; } }
        public static LostFocusEvent LostFocus { get { return _LostFocus; } }
        public static MouseCaptureChangedEvent MouseCaptureChanged { get { return _MouseCaptureChanged; } }
        public static MouseEnterEvent MouseEnter { get { return _MouseEnter; } }
        public static MouseLeaveEvent MouseLeave { get { return _MouseLeave; } }
        public static MouseHoverEvent MouseHover { get { return _MouseHover; } }
        public static MouseWheelEvent MouseWheel { get { return _MouseWheel; } }
        public static MoveEvent Move { get { return _Move; } }
        public static PreviewKeyDownEvent PreviewKeyDown { get { return _PreviewKeyDown; } }
        public static ResizeEvent Resize { get { return _Resize; } }
        public static ChangeUICuesEvent ChangeUICues { get { return _ChangeUICues; } }
        public static StyleChangedEvent StyleChanged { get { return _StyleChanged; } }
        public static SystemColorsChangedEvent SystemColorsChanged { get { return _SystemColorsChanged; } }
        public static ValidatingEvent Validating { get { return _Validating; } }
        public static ValidatedEvent Validated { get { return _Validated; } }
        public static ParentChangedEvent ParentChanged { get { return _ParentChanged; } }
        public static DisposedEvent Disposed { get { return _Disposed; } }
        /// <summary>
        /// Shorthand for a fixed size. It applies AutoSize false, then applies Size to whatever
        /// VScrollBar that first call returned, and returns the result of the second call. For
        /// bar[17, 250] the chain is bar[AutoSize, false][Size, new Size(17, 250)], giving width 17
        /// and height 250. AutoSize comes first so the explicit size is the last of the two
        /// settings applied. No bounds are checked, so zero or negative numbers go straight into
        /// the Size struct. It is virtual, so a subclass may replace the pair.
        /// </summary>
        public virtual VScrollBar this[int width, int height] { get { return this[AutoSize, false][Size, new Size(width, height)]; } }
        /// <summary>
        /// Each marker below has one get-only indexer. Reading it is the whole operation, so
        /// bar[VScrollBar.RightToLeft, RightToLeft.Yes] is an expression whose returned VScrollBar
        /// is what the next step of a chain indexes into. The parameter type RightToLeft is the
        /// Windows Forms enum, because type positions never resolve to the static marker property.
        /// What each getter does with the value, and which instance it returns, is left to the
        /// subclass.
        /// </summary>
        public abstract VScrollBar this[RightToLeftProperty selector, RightToLeft value] { get; }
        /// <summary>
        /// The AutoSize indexer is the one the two-integer shorthand above calls first, so every
        /// subclass implementation is reached through that shorthand as well as directly.
        /// </summary>
        public abstract VScrollBar this[AutoSizeProperty selector, bool value] { get; }
        /// <summary>
        /// BackColor and ForeColor both take a Color. Only their different marker types let the two
        /// indexers exist side by side; with the value type alone they would be the same signature.
        /// </summary>
        public abstract VScrollBar this[BackColorProperty selector, Color value] { get; }
        public abstract VScrollBar this[BackgroundImageProperty selector, Image value] { get; }
        public abstract VScrollBar this[BackgroundImageLayoutProperty selector, ImageLayout value] { get; }
        public abstract VScrollBar this[ForeColorProperty selector, Color value] { get; }
        /// <summary>
        /// The parameter type here is System.Drawing.Font even though Font also names a static
        /// marker property in this class. A null font is allowed by the signature.
        /// </summary>
        public abstract VScrollBar this[FontProperty selector, Font value] { get; }
        public abstract VScrollBar this[ImeModeProperty selector, ImeMode value] { get; }
        /// <summary>
        /// The five scroll-range indexers take int and differ only by marker. The shared int
        /// signature means the compiler cannot catch a marker swapped for another, such as Minimum
        /// written where Maximum was meant.
        /// </summary>
        public abstract VScrollBar this[LargeChangeProperty selector, int value] { get; }
        public abstract VScrollBar this[MaximumProperty selector, int value] { get; }
        public abstract VScrollBar this[MinimumProperty selector, int value] { get; }
        public abstract VScrollBar this[SmallChangeProperty selector, int value] { get; }
        public abstract VScrollBar this[TabStopProperty selector, bool value] { get; }
        /// <summary>
        /// Takes any string, and the signature also accepts null. Whether an empty or null text is
        /// stored or rejected is up to the subclass.
        /// </summary>
        public abstract VScrollBar this[TextProperty selector, string value] { get; }
        public abstract VScrollBar this[ValueProperty selector, int value] { get; }
        public abstract VScrollBar this[AccessibleDefaultActionDescriptionProperty selector, string value] { get; }
        public abstract VScrollBar this[AccessibleDescriptionProperty selector, string value] { get; }
        public abstract VScrollBar this[AccessibleNameProperty selector, string value] { get; }
        /// <summary>
        /// AccessibleRole in the parameter type resolves to the Windows Forms enum, not to the
        /// marker property of the same name.
        /// </summary>
        public abstract VScrollBar this[AccessibleRoleProperty selector, AccessibleRole value] { get; }
        public abstract VScrollBar this[AllowDropProperty selector, bool value] { get; }
        public abstract VScrollBar this[AnchorProperty selector, AnchorStyles value] { get; }
        public abstract VScrollBar this[AutoScrollOffsetProperty selector, Point value] { get; }
        public abstract VScrollBar this[BindingContextProperty selector, System.Windows.Forms.BindingContext value] { get; }
        /// <summary>
        /// Bounds takes a whole Rectangle and so overlaps with Location and Size. Setting it after
        /// either of those in a chain can override their effect, depending on the subclass.
        /// </summary>
        public abstract VScrollBar this[BoundsProperty selector, Rectangle value] { get; }
        public abstract VScrollBar this[CaptureProperty selector, bool value] { get; }
        public abstract VScrollBar this[CausesValidationProperty selector, bool value] { get; }
        public abstract VScrollBar this[ClientSizeProperty selector, Size value] { get; }
        public abstract VScrollBar this[ContextMenuProperty selector, System.Windows.Forms.ContextMenu value] { get; }
        public abstract VScrollBar this[ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value] { get; }
        public abstract VScrollBar this[CursorProperty selector, System.Windows.Forms.Cursor value] { get; }
        public abstract VScrollBar this[DockProperty selector, DockStyle value] { get; }
        public abstract VScrollBar this[EnabledProperty selector, bool value] { get; }
        /// <summary>
        /// Height, Left, Top and Width take bare ints that are not validated here. They cover the
        /// same ground as Size, Location and Bounds.
        /// </summary>
        public abstract VScrollBar this[HeightProperty selector, int value] { get; }
        public abstract VScrollBar this[IsAccessibleProperty selector, bool value] { get; }
        public abstract VScrollBar this[LeftProperty selector, int value] { get; }
        public abstract VScrollBar this[LocationProperty selector, Point value] { get; }
        /// <summary>
        /// Margin and Padding both take the Windows Forms Padding struct. Their distinct markers
        /// are what keep the two indexers apart.
        /// </summary>
        public abstract VScrollBar this[MarginProperty selector, Padding value] { get; }
        public abstract VScrollBar this[MaximumSizeProperty selector, Size value] { get; }
        public abstract VScrollBar this[MinimumSizeProperty selector, Size value] { get; }
        public abstract VScrollBar this[NameProperty selector, string value] { get; }
        /// <summary>
        /// Takes any Control as the new parent, and the signature also accepts null. The meaning of
        /// a null parent is decided by the subclass.
        /// </summary>
        public abstract VScrollBar this[ParentProperty selector, System.Windows.Forms.Control value] { get; }
        public abstract VScrollBar this[RegionProperty selector, System.Drawing.Region value] { get; }
        /// <summary>
        /// Takes an ISite. The Site name here is the marker, which hides Control's own Site within
        /// subclasses.
        /// </summary>
        public abstract VScrollBar this[SiteProperty selector, System.ComponentModel.ISite value] { get; }
        /// <summary>
        /// The Size indexer is the second call made by the two-integer shorthand. It receives the
        /// Size struct that the shorthand built from its width and height.
        /// </summary>
        public abstract VScrollBar this[SizeProperty selector, Size value] { get; }
        public abstract VScrollBar this[TabIndexProperty selector, int value] { get; }
        /// <summary>
        /// Accepts any object, including null, so any value can be attached through the chain.
        /// </summary>
        public abstract VScrollBar this[TagProperty selector, object value] { get; }
        public abstract VScrollBar this[TopProperty selector, int value] { get; }
        public abstract VScrollBar this[UseWaitCursorProperty selector, bool value] { get; }
        public abstract VScrollBar this[VisibleProperty selector, bool value] { get; }
        public abstract VScrollBar this[WidthProperty selector, int value] { get; }
        /// <summary>
        /// Takes an IWindowTarget. Like the other selectors, only the marker type distinguishes
        /// this overload.
        /// </summary>
        public abstract VScrollBar this[WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value] { get; }
        /// <summary>
        /// Padding in the parameter type is the Windows Forms struct, shared with the Margin
        /// indexer above.
        /// </summary>
        public abstract VScrollBar this[PaddingProperty selector, Padding value] { get; }
        /// <summary>
        /// From here on, the second argument is a handler delegate of the type the same-named
        /// Control event uses, and most of them are plain EventHandler. As with values, the
        /// subclass decides whether to attach, replace or ignore the handler. The signatures also
        /// accept a null delegate.
        /// </summary>
        public abstract VScrollBar this[RightToLeftChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[AutoSizeChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[BackColorChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[BackgroundImageChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[BackgroundImageLayoutChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[ForeColorChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[FontChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[ImeModeChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[TextChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[ClickEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// Paint takes a PaintEventHandler rather than EventHandler, matching the handler type
        /// Control uses for painting.
        /// </summary>
        public abstract VScrollBar this[PaintEvent selector, System.Windows.Forms.PaintEventHandler value] { get; }
        public abstract VScrollBar this[DoubleClickEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// All five mouse-button and mouse-move markers share MouseEventHandler. Each needs its own
        /// marker type so that the five indexers are distinct overloads.
        /// </summary>
        public abstract VScrollBar this[MouseClickEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        public abstract VScrollBar this[MouseDoubleClickEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        public abstract VScrollBar this[MouseDownEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        public abstract VScrollBar this[MouseUpEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        public abstract VScrollBar this[MouseMoveEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        /// <summary>
        /// Takes a ScrollEventHandler. This is one of the two scroll-bar-specific events, and the
        /// other, ValueChanged, uses a plain EventHandler.
        /// </summary>
        public abstract VScrollBar this[ScrollEvent selector, System.Windows.Forms.ScrollEventHandler value] { get; }
        public abstract VScrollBar this[ValueChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[BindingContextChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[CausesValidationChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[ClientSizeChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[ContextMenuChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[ContextMenuStripChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[CursorChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[DockChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[EnabledChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[LocationChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[MarginChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[RegionChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[SizeChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[TabIndexChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[TabStopChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[VisibleChangedEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// ControlAdded and ControlRemoved both take ControlEventHandler and are told apart only by
        /// their markers.
        /// </summary>
        public abstract VScrollBar this[ControlAddedEvent selector, System.Windows.Forms.ControlEventHandler value] { get; }
        public abstract VScrollBar this[ControlRemovedEvent selector, System.Windows.Forms.ControlEventHandler value] { get; }
        /// <summary>
        /// DragDrop, DragEnter and DragOver take DragEventHandler, while DragLeave just below takes
        /// a plain EventHandler, matching the delegate types of the corresponding Control events.
        /// </summary>
        public abstract VScrollBar this[DragDropEvent selector, System.Windows.Forms.DragEventHandler value] { get; }
        public abstract VScrollBar this[DragEnterEvent selector, System.Windows.Forms.DragEventHandler value] { get; }
        public abstract VScrollBar this[DragOverEvent selector, System.Windows.Forms.DragEventHandler value] { get; }
        public abstract VScrollBar this[DragLeaveEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[GiveFeedbackEvent selector, System.Windows.Forms.GiveFeedbackEventHandler value] { get; }
        public abstract VScrollBar this[HandleCreatedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[HandleDestroyedEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// HelpRequested and Invalidated each take their own specialised handler delegate, so the
        /// wrong kind of handler cannot be passed to either.
        /// </summary>
        public abstract VScrollBar this[HelpRequestedEvent selector, System.Windows.Forms.HelpEventHandler value] { get; }
        public abstract VScrollBar this[InvalidatedEvent selector, System.Windows.Forms.InvalidateEventHandler value] { get; }
        public abstract VScrollBar this[PaddingChangedEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// QueryContinueDrag and QueryAccessibilityHelp take their own handler types, which hand
        /// the handler an argument object it can fill in.
        /// </summary>
        public abstract VScrollBar this[QueryContinueDragEvent selector, System.Windows.Forms.QueryContinueDragEventHandler value] { get; }
        public abstract VScrollBar this[QueryAccessibilityHelpEvent selector, System.Windows.Forms.QueryAccessibilityHelpEventHandler value] { get; }
        public abstract VScrollBar this[EnterEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[GotFocusEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// KeyDown and KeyUp share KeyEventHandler, while KeyPress takes KeyPressEventHandler, so
        /// mixing a key-down handler into KeyPress is caught at compile time.
        /// </summary>
        public abstract VScrollBar this[KeyDownEvent selector, System.Windows.Forms.KeyEventHandler value] { get; }
        public abstract VScrollBar this[KeyPressEvent selector, System.Windows.Forms.KeyPressEventHandler value] { get; }
        public abstract VScrollBar this[KeyUpEvent selector, System.Windows.Forms.KeyEventHandler value] { get; }
        public abstract VScrollBar this[LayoutEvent selector, System.Windows.Forms.LayoutEventHandler value] { get; }
        public abstract VScrollBar this[LeaveEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[LostFocusEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[MouseCaptureChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[MouseEnterEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[MouseLeaveEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[MouseHoverEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// MouseWheel reuses MouseEventHandler like the button events above and is separated from
        /// them only by its marker.
        /// </summary>
        public abstract VScrollBar this[MouseWheelEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }
        public abstract VScrollBar this[MoveEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// PreviewKeyDown and ChangeUICues each take their own handler types, matching the Control
        /// events of the same names.
        /// </summary>
        public abstract VScrollBar this[PreviewKeyDownEvent selector, System.Windows.Forms.PreviewKeyDownEventHandler value] { get; }
        public abstract VScrollBar this[ResizeEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[ChangeUICuesEvent selector, System.Windows.Forms.UICuesEventHandler value] { get; }
        public abstract VScrollBar this[StyleChangedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[SystemColorsChangedEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// Validating takes a CancelEventHandler, whose argument lets the handler ask for
        /// validation to be cancelled. Validated, just below, takes a plain EventHandler.
        /// </summary>
        public abstract VScrollBar this[ValidatingEvent selector, System.ComponentModel.CancelEventHandler value] { get; }
        public abstract VScrollBar this[ValidatedEvent selector, System.EventHandler value] { get; }
        public abstract VScrollBar this[ParentChangedEvent selector, System.EventHandler value] { get; }
        /// <summary>
        /// The last selector, for Disposed, takes a plain EventHandler like most of the lifecycle
        /// selectors above it.
        /// </summary>
        public abstract VScrollBar this[DisposedEvent selector, System.EventHandler value] { get; }
    }
}
