/*
 * Declares a fluent, indexer-based builder contract for a flow layout panel: each setting is named
 * by a static selector object passed as the first index argument, the value goes in as the second,
 * and every indexer returns a FlowLayoutPanel<CF> so calls chain, as in panel[Text, "Title"][Dock,
 * DockStyle.Fill]. Selectors are empty nested marker classes, each reached through one static
 * read-only property holding a single instance. The selector's static type alone picks the indexer
 * overload, and with it the value or delegate type the compiler will accept. Derived classes must
 * implement every abstract indexer, so how a value is applied and which builder comes back is
 * decided there. The two positional size indexers are the only members with a body, and they only
 * chain abstract indexers in a fixed order.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Contexts;

namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// CF must derive from ControlFactory of itself and have a public parameterless constructor,
    /// and it is handed unchanged to InterfaceBuilder&lt;CF&gt;. Because the class is generic,
    /// every nested selector class is really FlowLayoutPanel&lt;CF&gt;.SomethingProperty. Builders
    /// closed over two different CF types therefore have distinct selector types and separate
    /// static instances, and a selector taken from one closed type does not compile as an argument
    /// to the other's indexers.
    /// </summary>
    public abstract class FlowLayoutPanel<CF> : InterfaceBuilder<CF>
      where CF : ControlFactory<CF>, new()
    {
        /// <summary>
        /// The static initializer creates this backing field once per closed generic type, and it
        /// is never reassigned, so the FlowDirection property hands back the same object on every
        /// read. The same trio of private field, public static getter and empty nested class
        /// repeats for every property and event selector in the file.
        /// </summary>
        private static FlowDirectionProperty _FlowDirection = new FlowDirectionProperty();
        /// <summary>
        /// Exposed as a static property so that callers write this[FlowDirection, value] with a
        /// name that reads like the setting. In a type position, such as the value parameter of the
        /// matching indexer, the same name still resolves to the Windows Forms FlowDirection enum,
        /// because C# type-name lookup skips members that are not types.
        /// </summary>
        public static FlowDirectionProperty FlowDirection { get { return _FlowDirection; } }
        /// <summary>
        /// Holds no data or behaviour; it exists only so that overload resolution can tell the
        /// indexers apart. For picking an overload only the static argument type counts, so a fresh
        /// new FlowDirectionProperty() would select the same indexer as the shared instance.
        /// </summary>
        public class FlowDirectionProperty { }

        /// <summary>
        /// Pairs with a bool value. WrapContents, AutoSize, TabStop, AutoScroll, AllowDrop,
        /// Capture, CausesValidation, Enabled, IsAccessible, UseWaitCursor and Visible all take
        /// bool, so for these eleven settings the selector, not the value, is what separates the
        /// overloads.
        /// </summary>
        private static WrapContentsProperty _WrapContents = new WrapContentsProperty();
        public static WrapContentsProperty WrapContents { get { return _WrapContents; } }
        public class WrapContentsProperty { }

        /// <summary>
        /// Both positional size indexers pass false through this selector before anything else, so
        /// the size they then set is not replaced by content-based sizing.
        /// </summary>
        private static AutoSizeProperty _AutoSize = new AutoSizeProperty();
        public static AutoSizeProperty AutoSize { get { return _AutoSize; } }
        public class AutoSizeProperty { }

        /// <summary>
        /// Its indexer takes the Windows Forms AutoSizeMode enum. The static property of the same
        /// name does not collide with that enum in the parameter list, since only types are looked
        /// up there.
        /// </summary>
        private static AutoSizeModeProperty _AutoSizeMode = new AutoSizeModeProperty();
        public static AutoSizeModeProperty AutoSizeMode { get { return _AutoSizeMode; } }
        public class AutoSizeModeProperty { }

        /// <summary>
        /// Several selectors share a name with a framework type: AutoSizeMode, BorderStyle,
        /// AccessibleRole, BindingContext, ContextMenu, ContextMenuStrip, Cursor, Font, Padding,
        /// Region, RightToLeft, Size and ImeMode. In each case an expression position sees this
        /// static property, and a type position such as a parameter or a new expression sees the
        /// framework type.
        /// </summary>
        private static BorderStyleProperty _BorderStyle = new BorderStyleProperty();
        public static BorderStyleProperty BorderStyle { get { return _BorderStyle; } }
        public class BorderStyleProperty { }

        private static TabStopProperty _TabStop = new TabStopProperty();
        public static TabStopProperty TabStop { get { return _TabStop; } }
        public class TabStopProperty { }

        /// <summary>
        /// Pairs with a string value. Text, Name and the three Accessible string selectors are the
        /// string-valued settings, again told apart only by selector type.
        /// </summary>
        private static TextProperty _Text = new TextProperty();
        public static TextProperty Text { get { return _Text; } }
        public class TextProperty { }

        private static AutoScrollProperty _AutoScroll = new AutoScrollProperty();
        public static AutoScrollProperty AutoScroll { get { return _AutoScroll; } }
        public class AutoScrollProperty { }

        /// <summary>
        /// AutoScrollMargin and AutoScrollMinSize take a System.Drawing.Size, while
        /// AutoScrollPosition and AutoScrollOffset take a Point. A size value handed to a position
        /// selector, or the reverse, is rejected at compile time instead of being converted.
        /// </summary>
        private static AutoScrollMarginProperty _AutoScrollMargin = new AutoScrollMarginProperty();
        public static AutoScrollMarginProperty AutoScrollMargin { get { return _AutoScrollMargin; } }
        public class AutoScrollMarginProperty { }

        private static AutoScrollPositionProperty _AutoScrollPosition = new AutoScrollPositionProperty();
        public static AutoScrollPositionProperty AutoScrollPosition { get { return _AutoScrollPosition; } }
        public class AutoScrollPositionProperty { }

        private static AutoScrollMinSizeProperty _AutoScrollMinSize = new AutoScrollMinSizeProperty();
        public static AutoScrollMinSizeProperty AutoScrollMinSize { get { return _AutoScrollMinSize; } }
        public class AutoScrollMinSizeProperty { }

        /// <summary>
        /// First of the accessibility selectors. The description and name variants take strings,
        /// while AccessibleRole takes the Windows Forms AccessibleRole enum.
        /// </summary>
        private static AccessibleDefaultActionDescriptionProperty _AccessibleDefaultActionDescription = new AccessibleDefaultActionDescriptionProperty();
        public static AccessibleDefaultActionDescriptionProperty AccessibleDefaultActionDescription { get { return _AccessibleDefaultActionDescription; } }
        public class AccessibleDefaultActionDescriptionProperty { }

        private static AccessibleDescriptionProperty _AccessibleDescription = new AccessibleDescriptionProperty();
        public static AccessibleDescriptionProperty AccessibleDescription { get { return _AccessibleDescription; } }
        public class AccessibleDescriptionProperty { }

        private static AccessibleNameProperty _AccessibleName = new AccessibleNameProperty();
        public static AccessibleNameProperty AccessibleName { get { return _AccessibleName; } }
        public class AccessibleNameProperty { }

        private static AccessibleRoleProperty _AccessibleRole = new AccessibleRoleProperty();
        public static AccessibleRoleProperty AccessibleRole { get { return _AccessibleRole; } }
        public class AccessibleRoleProperty { }

        /// <summary>
        /// Enables or disables dropping onto the panel. It is a separate setting from the drag
        /// event selectors, which only pair handlers with the drag events.
        /// </summary>
        private static AllowDropProperty _AllowDrop = new AllowDropProperty();
        public static AllowDropProperty AllowDrop { get { return _AllowDrop; } }
        public class AllowDropProperty { }

        private static AnchorProperty _Anchor = new AnchorProperty();
        public static AnchorProperty Anchor { get { return _Anchor; } }
        public class AnchorProperty { }

        private static AutoScrollOffsetProperty _AutoScrollOffset = new AutoScrollOffsetProperty();
        public static AutoScrollOffsetProperty AutoScrollOffset { get { return _AutoScrollOffset; } }
        public class AutoScrollOffsetProperty { }

        /// <summary>
        /// BackColor and ForeColor both take a System.Drawing.Color. BackgroundImage takes an Image
        /// and BackgroundImageLayout the ImageLayout enum.
        /// </summary>
        private static BackColorProperty _BackColor = new BackColorProperty();
        public static BackColorProperty BackColor { get { return _BackColor; } }
        public class BackColorProperty { }

        private static BackgroundImageProperty _BackgroundImage = new BackgroundImageProperty();
        public static BackgroundImageProperty BackgroundImage { get { return _BackgroundImage; } }
        public class BackgroundImageProperty { }

        private static BackgroundImageLayoutProperty _BackgroundImageLayout = new BackgroundImageLayoutProperty();
        public static BackgroundImageLayoutProperty BackgroundImageLayout { get { return _BackgroundImageLayout; } }
        public class BackgroundImageLayoutProperty { }

        /// <summary>
        /// Its indexer parameter is the Windows Forms BindingContext class; the static property
        /// here only shares its name.
        /// </summary>
        private static BindingContextProperty _BindingContext = new BindingContextProperty();
        public static BindingContextProperty BindingContext { get { return _BindingContext; } }
        public class BindingContextProperty { }

        /// <summary>
        /// Bounds takes a Rectangle and overlaps Location, Size, ClientSize, Left, Top, Width and
        /// Height. When several of these are chained, each is a separate indexer call made in the
        /// order written, so what remains depends on that order and on the derived implementations.
        /// </summary>
        private static BoundsProperty _Bounds = new BoundsProperty();
        public static BoundsProperty Bounds { get { return _Bounds; } }
        public class BoundsProperty { }

        private static CaptureProperty _Capture = new CaptureProperty();
        public static CaptureProperty Capture { get { return _Capture; } }
        public class CaptureProperty { }

        private static CausesValidationProperty _CausesValidation = new CausesValidationProperty();
        public static CausesValidationProperty CausesValidation { get { return _CausesValidation; } }
        public class CausesValidationProperty { }

        private static ClientSizeProperty _ClientSize = new ClientSizeProperty();
        public static ClientSizeProperty ClientSize { get { return _ClientSize; } }
        public class ClientSizeProperty { }

        /// <summary>
        /// ContextMenu and ContextMenuStrip are distinct selectors paired with the two distinct
        /// Windows Forms menu classes of the same names.
        /// </summary>
        private static ContextMenuProperty _ContextMenu = new ContextMenuProperty();
        public static ContextMenuProperty ContextMenu { get { return _ContextMenu; } }
        public class ContextMenuProperty { }

        private static ContextMenuStripProperty _ContextMenuStrip = new ContextMenuStripProperty();
        public static ContextMenuStripProperty ContextMenuStrip { get { return _ContextMenuStrip; } }
        public class ContextMenuStripProperty { }

        private static CursorProperty _Cursor = new CursorProperty();
        public static CursorProperty Cursor { get { return _Cursor; } }
        public class CursorProperty { }

        /// <summary>
        /// Both positional size indexers set this to DockStyle.None before they set location or
        /// size, so an earlier docking choice no longer governs the bounds.
        /// </summary>
        private static DockProperty _Dock = new DockProperty();
        public static DockProperty Dock { get { return _Dock; } }
        public class DockProperty { }

        private static EnabledProperty _Enabled = new EnabledProperty();
        public static EnabledProperty Enabled { get { return _Enabled; } }
        public class EnabledProperty { }

        private static FontProperty _Font = new FontProperty();
        public static FontProperty Font { get { return _Font; } }
        public class FontProperty { }

        private static ForeColorProperty _ForeColor = new ForeColorProperty();
        public static ForeColorProperty ForeColor { get { return _ForeColor; } }
        public class ForeColorProperty { }

        /// <summary>
        /// Height, Left, Top, Width and TabIndex all take a plain int, so here too only the
        /// selector's type picks the overload.
        /// </summary>
        private static HeightProperty _Height = new HeightProperty();
        public static HeightProperty Height { get { return _Height; } }
        public class HeightProperty { }

        private static IsAccessibleProperty _IsAccessible = new IsAccessibleProperty();
        public static IsAccessibleProperty IsAccessible { get { return _IsAccessible; } }
        public class IsAccessibleProperty { }

        private static LeftProperty _Left = new LeftProperty();
        public static LeftProperty Left { get { return _Left; } }
        public class LeftProperty { }

        private static LocationProperty _Location = new LocationProperty();
        public static LocationProperty Location { get { return _Location; } }
        public class LocationProperty { }

        /// <summary>
        /// Margin and Padding both take the Windows Forms Padding struct. In those parameter lists
        /// the name Padding is the struct, while as an expression it is the Padding selector
        /// property.
        /// </summary>
        private static MarginProperty _Margin = new MarginProperty();
        public static MarginProperty Margin { get { return _Margin; } }
        public class MarginProperty { }

        private static MaximumSizeProperty _MaximumSize = new MaximumSizeProperty();
        public static MaximumSizeProperty MaximumSize { get { return _MaximumSize; } }
        public class MaximumSizeProperty { }

        private static MinimumSizeProperty _MinimumSize = new MinimumSizeProperty();
        public static MinimumSizeProperty MinimumSize { get { return _MinimumSize; } }
        public class MinimumSizeProperty { }

        private static NameProperty _Name = new NameProperty();
        public static NameProperty Name { get { return _Name; } }
        public class NameProperty { }

        /// <summary>
        /// Its indexer takes a System.Windows.Forms.Control, written fully qualified in the
        /// parameter list.
        /// </summary>
        private static ParentProperty _Parent = new ParentProperty();
        public static ParentProperty Parent { get { return _Parent; } }
        public class ParentProperty { }

        private static RegionProperty _Region = new RegionProperty();
        public static RegionProperty Region { get { return _Region; } }
        public class RegionProperty { }

        private static RightToLeftProperty _RightToLeft = new RightToLeftProperty();
        public static RightToLeftProperty RightToLeft { get { return _RightToLeft; } }
        public class RightToLeftProperty { }

        /// <summary>
        /// Paired with a System.ComponentModel.ISite value, also written fully qualified in its
        /// indexer.
        /// </summary>
        private static SiteProperty _Site = new SiteProperty();
        public static SiteProperty Site { get { return _Site; } }
        public class SiteProperty { }

        /// <summary>
        /// Used as an expression inside both positional size indexers, where it is the last setting
        /// in their chains. Inside those same chains, new Size(...) builds the System.Drawing
        /// struct.
        /// </summary>
        private static SizeProperty _Size = new SizeProperty();
        public static SizeProperty Size { get { return _Size; } }
        public class SizeProperty { }

        private static TabIndexProperty _TabIndex = new TabIndexProperty();
        public static TabIndexProperty TabIndex { get { return _TabIndex; } }
        public class TabIndexProperty { }

        /// <summary>
        /// Its indexer takes object, so any value fits, with value types boxed.
        /// </summary>
        private static TagProperty _Tag = new TagProperty();
        public static TagProperty Tag { get { return _Tag; } }
        public class TagProperty { }

        private static TopProperty _Top = new TopProperty();
        public static TopProperty Top { get { return _Top; } }
        public class TopProperty { }

        private static UseWaitCursorProperty _UseWaitCursor = new UseWaitCursorProperty();
        public static UseWaitCursorProperty UseWaitCursor { get { return _UseWaitCursor; } }
        public class UseWaitCursorProperty { }

        private static VisibleProperty _Visible = new VisibleProperty();
        public static VisibleProperty Visible { get { return _Visible; } }
        public class VisibleProperty { }

        private static WidthProperty _Width = new WidthProperty();
        public static WidthProperty Width { get { return _Width; } }
        public class WidthProperty { }

        /// <summary>
        /// Paired with the Windows Forms IWindowTarget interface.
        /// </summary>
        private static WindowTargetProperty _WindowTarget = new WindowTargetProperty();
        public static WindowTargetProperty WindowTarget { get { return _WindowTarget; } }
        public class WindowTargetProperty { }

        /// <summary>
        /// Padding, like Margin, is given a Windows Forms Padding struct.
        /// </summary>
        private static PaddingProperty _Padding = new PaddingProperty();
        public static PaddingProperty Padding { get { return _Padding; } }
        public class PaddingProperty { }

        /// <summary>
        /// Last property selector. ImeMode takes the Windows Forms ImeMode enum.
        /// </summary>
        private static ImeModeProperty _ImeMode = new ImeModeProperty();
        public static ImeModeProperty ImeMode { get { return _ImeMode; } }
        public class ImeModeProperty { }
        #region events

        /// <summary>
        /// Event selectors follow the same singleton marker pattern as the property selectors, with
        /// an Event suffix instead of Property. Their indexers take a handler of the delegate type
        /// that matches the event rather than a plain value.
        /// </summary>
        private static AutoSizeChangedEvent _AutoSizeChanged = new AutoSizeChangedEvent();
        public static AutoSizeChangedEvent AutoSizeChanged { get { return _AutoSizeChanged; } }
        public class AutoSizeChangedEvent { }

        /// <summary>
        /// KeyUp and KeyDown pair with KeyEventHandler, while KeyPress pairs with
        /// KeyPressEventHandler. The selector therefore decides which event-args type a handler
        /// lambda receives.
        /// </summary>
        private static KeyUpEvent _KeyUp = new KeyUpEvent();
        public static KeyUpEvent KeyUp { get { return _KeyUp; } }
        public class KeyUpEvent { }

        private static KeyDownEvent _KeyDown = new KeyDownEvent();
        public static KeyDownEvent KeyDown { get { return _KeyDown; } }
        public class KeyDownEvent { }

        private static KeyPressEvent _KeyPress = new KeyPressEvent();
        public static KeyPressEvent KeyPress { get { return _KeyPress; } }
        public class KeyPressEvent { }

        private static TextChangedEvent _TextChanged = new TextChangedEvent();
        public static TextChangedEvent TextChanged { get { return _TextChanged; } }
        public class TextChangedEvent { }

        /// <summary>
        /// Pairs with ScrollEventHandler, whose args carry the scroll details, unlike the plain
        /// EventHandler used by the ...Changed selectors that follow.
        /// </summary>
        private static ScrollEvent _Scroll = new ScrollEvent();
        public static ScrollEvent Scroll { get { return _Scroll; } }
        public class ScrollEvent { }

        /// <summary>
        /// The ...Changed selectors from here through VisibleChanged all pair with plain
        /// EventHandler delegates.
        /// </summary>
        private static BackColorChangedEvent _BackColorChanged = new BackColorChangedEvent();
        public static BackColorChangedEvent BackColorChanged { get { return _BackColorChanged; } }
        public class BackColorChangedEvent { }

        private static BackgroundImageChangedEvent _BackgroundImageChanged = new BackgroundImageChangedEvent();
        public static BackgroundImageChangedEvent BackgroundImageChanged { get { return _BackgroundImageChanged; } }
        public class BackgroundImageChangedEvent { }

        private static BackgroundImageLayoutChangedEvent _BackgroundImageLayoutChanged = new BackgroundImageLayoutChangedEvent();
        public static BackgroundImageLayoutChangedEvent BackgroundImageLayoutChanged { get { return _BackgroundImageLayoutChanged; } }
        public class BackgroundImageLayoutChangedEvent { }

        private static BindingContextChangedEvent _BindingContextChanged = new BindingContextChangedEvent();
        public static BindingContextChangedEvent BindingContextChanged { get { return _BindingContextChanged; } }
        public class BindingContextChangedEvent { }

        private static CausesValidationChangedEvent _CausesValidationChanged = new CausesValidationChangedEvent();
        public static CausesValidationChangedEvent CausesValidationChanged { get { return _CausesValidationChanged; } }
        public class CausesValidationChangedEvent { }

        private static ClientSizeChangedEvent _ClientSizeChanged = new ClientSizeChangedEvent();
        public static ClientSizeChangedEvent ClientSizeChanged { get { return _ClientSizeChanged; } }
        public class ClientSizeChangedEvent { }

        private static ContextMenuChangedEvent _ContextMenuChanged = new ContextMenuChangedEvent();
        public static ContextMenuChangedEvent ContextMenuChanged { get { return _ContextMenuChanged; } }
        public class ContextMenuChangedEvent { }

        private static ContextMenuStripChangedEvent _ContextMenuStripChanged = new ContextMenuStripChangedEvent();
        public static ContextMenuStripChangedEvent ContextMenuStripChanged { get { return _ContextMenuStripChanged; } }
        public class ContextMenuStripChangedEvent { }

        private static CursorChangedEvent _CursorChanged = new CursorChangedEvent();
        public static CursorChangedEvent CursorChanged { get { return _CursorChanged; } }
        public class CursorChangedEvent { }

        private static DockChangedEvent _DockChanged = new DockChangedEvent();
        public static DockChangedEvent DockChanged { get { return _DockChanged; } }
        public class DockChangedEvent { }

        private static EnabledChangedEvent _EnabledChanged = new EnabledChangedEvent();
        public static EnabledChangedEvent EnabledChanged { get { return _EnabledChanged; } }
        public class EnabledChangedEvent { }

        private static FontChangedEvent _FontChanged = new FontChangedEvent();
        public static FontChangedEvent FontChanged { get { return _FontChanged; } }
        public class FontChangedEvent { }

        private static ForeColorChangedEvent _ForeColorChanged = new ForeColorChangedEvent();
        public static ForeColorChangedEvent ForeColorChanged { get { return _ForeColorChanged; } }
        public class ForeColorChangedEvent { }

        private static LocationChangedEvent _LocationChanged = new LocationChangedEvent();
        public static LocationChangedEvent LocationChanged { get { return _LocationChanged; } }
        public class LocationChangedEvent { }

        private static MarginChangedEvent _MarginChanged = new MarginChangedEvent();
        public static MarginChangedEvent MarginChanged { get { return _MarginChanged; } }
        public class MarginChangedEvent { }

        private static RegionChangedEvent _RegionChanged = new RegionChangedEvent();
        public static RegionChangedEvent RegionChanged { get { return _RegionChanged; } }
        public class RegionChangedEvent { }

        private static RightToLeftChangedEvent _RightToLeftChanged = new RightToLeftChangedEvent();
        public static RightToLeftChangedEvent RightToLeftChanged { get { return _RightToLeftChanged; } }
        public class RightToLeftChangedEvent { }

        private static SizeChangedEvent _SizeChanged = new SizeChangedEvent();
        public static SizeChangedEvent SizeChanged { get { return _SizeChanged; } }
        public class SizeChangedEvent { }

        private static TabIndexChangedEvent _TabIndexChanged = new TabIndexChangedEvent();
        public static TabIndexChangedEvent TabIndexChanged { get { return _TabIndexChanged; } }
        public class TabIndexChangedEvent { }

        private static TabStopChangedEvent _TabStopChanged = new TabStopChangedEvent();
        public static TabStopChangedEvent TabStopChanged { get { return _TabStopChanged; } }
        public class TabStopChangedEvent { }

        private static VisibleChangedEvent _VisibleChanged = new VisibleChangedEvent();
        public static VisibleChangedEvent VisibleChanged { get { return _VisibleChanged; } }
        public class VisibleChangedEvent { }

        private static ClickEvent _Click = new ClickEvent();
        public static ClickEvent Click { get { return _Click; } }
        public class ClickEvent { }

        /// <summary>
        /// ControlAdded and ControlRemoved pair with ControlEventHandler, so a handler receives the
        /// added or removed control through its args.
        /// </summary>
        private static ControlAddedEvent _ControlAdded = new ControlAddedEvent();
        public static ControlAddedEvent ControlAdded { get { return _ControlAdded; } }
        public class ControlAddedEvent { }

        private static ControlRemovedEvent _ControlRemoved = new ControlRemovedEvent();
        public static ControlRemovedEvent ControlRemoved { get { return _ControlRemoved; } }
        public class ControlRemovedEvent { }

        /// <summary>
        /// DragDrop, DragEnter and DragOver pair with DragEventHandler, whereas DragLeave pairs
        /// with plain EventHandler, following the Windows Forms event signatures.
        /// </summary>
        private static DragDropEvent _DragDrop = new DragDropEvent();
        public static DragDropEvent DragDrop { get { return _DragDrop; } }
        public class DragDropEvent { }

        private static DragEnterEvent _DragEnter = new DragEnterEvent();
        public static DragEnterEvent DragEnter { get { return _DragEnter; } }
        public class DragEnterEvent { }

        private static DragOverEvent _DragOver = new DragOverEvent();
        public static DragOverEvent DragOver { get { return _DragOver; } }
        public class DragOverEvent { }

        private static DragLeaveEvent _DragLeave = new DragLeaveEvent();
        public static DragLeaveEvent DragLeave { get { return _DragLeave; } }
        public class DragLeaveEvent { }

        /// <summary>
        /// GiveFeedback and QueryContinueDrag each have their own handler types and take part in
        /// drag operations alongside the drag selectors.
        /// </summary>
        private static GiveFeedbackEvent _GiveFeedback = new GiveFeedbackEvent();
        public static GiveFeedbackEvent GiveFeedback { get { return _GiveFeedback; } }
        public class GiveFeedbackEvent { }

        private static HandleCreatedEvent _HandleCreated = new HandleCreatedEvent();
        public static HandleCreatedEvent HandleCreated { get { return _HandleCreated; } }
        public class HandleCreatedEvent { }

        private static HandleDestroyedEvent _HandleDestroyed = new HandleDestroyedEvent();
        public static HandleDestroyedEvent HandleDestroyed { get { return _HandleDestroyed; } }
        public class HandleDestroyedEvent { }

        /// <summary>
        /// HelpRequested pairs with HelpEventHandler, and Invalidated pairs with
        /// InvalidateEventHandler.
        /// </summary>
        private static HelpRequestedEvent _HelpRequested = new HelpRequestedEvent();
        public static HelpRequestedEvent HelpRequested { get { return _HelpRequested; } }
        public class HelpRequestedEvent { }

        private static InvalidatedEvent _Invalidated = new InvalidatedEvent();
        public static InvalidatedEvent Invalidated { get { return _Invalidated; } }
        public class InvalidatedEvent { }

        private static PaddingChangedEvent _PaddingChanged = new PaddingChangedEvent();
        public static PaddingChangedEvent PaddingChanged { get { return _PaddingChanged; } }
        public class PaddingChangedEvent { }

        /// <summary>
        /// Pairs with PaintEventHandler, whose args give the handler a Graphics to draw with.
        /// </summary>
        private static PaintEvent _Paint = new PaintEvent();
        public static PaintEvent Paint { get { return _Paint; } }
        public class PaintEvent { }

        private static QueryContinueDragEvent _QueryContinueDrag = new QueryContinueDragEvent();
        public static QueryContinueDragEvent QueryContinueDrag { get { return _QueryContinueDrag; } }
        public class QueryContinueDragEvent { }

        private static QueryAccessibilityHelpEvent _QueryAccessibilityHelp = new QueryAccessibilityHelpEvent();
        public static QueryAccessibilityHelpEvent QueryAccessibilityHelp { get { return _QueryAccessibilityHelp; } }
        public class QueryAccessibilityHelpEvent { }

        private static DoubleClickEvent _DoubleClick = new DoubleClickEvent();
        public static DoubleClickEvent DoubleClick { get { return _DoubleClick; } }
        public class DoubleClickEvent { }

        private static EnterEvent _Enter = new EnterEvent();
        public static EnterEvent Enter { get { return _Enter; } }
        public class EnterEvent { }

        private static GotFocusEvent _GotFocus = new GotFocusEvent();
        public static GotFocusEvent GotFocus { get { return _GotFocus; } }
        public class GotFocusEvent { }

        /// <summary>
        /// Pairs with LayoutEventHandler, whereas Enter, GotFocus, Leave and LostFocus around it
        /// use plain EventHandler.
        /// </summary>
        private static LayoutEvent _Layout = new LayoutEvent();
        public static LayoutEvent Layout { get { return _Layout; } }
        public class LayoutEvent { }

        private static LeaveEvent _Leave = new LeaveEvent();
        public static LeaveEvent Leave { get { return _Leave; } }
        public class LeaveEvent { }

        private static LostFocusEvent _LostFocus = new LostFocusEvent();
        public static LostFocusEvent LostFocus { get { return _LostFocus; } }
        public class LostFocusEvent { }

        /// <summary>
        /// MouseClick, MouseDoubleClick, MouseDown, MouseMove, MouseUp and MouseWheel pair with
        /// MouseEventHandler. MouseEnter, MouseLeave, MouseHover and MouseCaptureChanged take plain
        /// EventHandler and get no mouse position.
        /// </summary>
        private static MouseClickEvent _MouseClick = new MouseClickEvent();
        public static MouseClickEvent MouseClick { get { return _MouseClick; } }
        public class MouseClickEvent { }

        private static MouseDoubleClickEvent _MouseDoubleClick = new MouseDoubleClickEvent();
        public static MouseDoubleClickEvent MouseDoubleClick { get { return _MouseDoubleClick; } }
        public class MouseDoubleClickEvent { }

        private static MouseCaptureChangedEvent _MouseCaptureChanged = new MouseCaptureChangedEvent();
        public static MouseCaptureChangedEvent MouseCaptureChanged { get { return _MouseCaptureChanged; } }
        public class MouseCaptureChangedEvent { }

        private static MouseDownEvent _MouseDown = new MouseDownEvent();
        public static MouseDownEvent MouseDown { get { return _MouseDown; } }
        public class MouseDownEvent { }

        private static MouseEnterEvent _MouseEnter = new MouseEnterEvent();
        public static MouseEnterEvent MouseEnter { get { return _MouseEnter; } }
        public class MouseEnterEvent { }

        private static MouseLeaveEvent _MouseLeave = new MouseLeaveEvent();
        public static MouseLeaveEvent MouseLeave { get { return _MouseLeave; } }
        public class MouseLeaveEvent { }

        private static MouseHoverEvent _MouseHover = new MouseHoverEvent();
        public static MouseHoverEvent MouseHover { get { return _MouseHover; } }
        public class MouseHoverEvent { }

        private static MouseMoveEvent _MouseMove = new MouseMoveEvent();
        public static MouseMoveEvent MouseMove { get { return _MouseMove; } }
        public class MouseMoveEvent { }

        private static MouseUpEvent _MouseUp = new MouseUpEvent();
        public static MouseUpEvent MouseUp { get { return _MouseUp; } }
        public class MouseUpEvent { }

        private static MouseWheelEvent _MouseWheel = new MouseWheelEvent();
        public static MouseWheelEvent MouseWheel { get { return _MouseWheel; } }
        public class MouseWheelEvent { }

        private static MoveEvent _Move = new MoveEvent();
        public static MoveEvent Move { get { return _Move; } }
        public class MoveEvent { }

        /// <summary>
        /// Pairs with PreviewKeyDownEventHandler, separate from the KeyDown selector.
        /// </summary>
        private static PreviewKeyDownEvent _PreviewKeyDown = new PreviewKeyDownEvent();
        public static PreviewKeyDownEvent PreviewKeyDown { get { return _PreviewKeyDown; } }
        public class PreviewKeyDownEvent { }

        private static ResizeEvent _Resize = new ResizeEvent();
        public static ResizeEvent Resize { get { return _Resize; } }
        public class ResizeEvent { }

        /// <summary>
        /// Pairs with UICuesEventHandler. StyleChanged and SystemColorsChanged, which follow, use
        /// plain EventHandler.
        /// </summary>
        private static ChangeUICuesEvent _ChangeUICues = new ChangeUICuesEvent();
        public static ChangeUICuesEvent ChangeUICues { get { return _ChangeUICues; } }
        public class ChangeUICuesEvent { }

        private static StyleChangedEvent _StyleChanged = new StyleChangedEvent();
        public static StyleChangedEvent StyleChanged { get { return _StyleChanged; } }
        public class StyleChangedEvent { }

        private static SystemColorsChangedEvent _SystemColorsChanged = new SystemColorsChangedEvent();
        public static SystemColorsChangedEvent SystemColorsChanged { get { return _SystemColorsChanged; } }
        public class SystemColorsChangedEvent { }

        /// <summary>
        /// Validating pairs with CancelEventHandler, whose args expose Cancel, while Validated
        /// pairs with plain EventHandler.
        /// </summary>
        private static ValidatingEvent _Validating = new ValidatingEvent();
        public static ValidatingEvent Validating { get { return _Validating; } }
        public class ValidatingEvent { }

        private static ValidatedEvent _Validated = new ValidatedEvent();
        public static ValidatedEvent Validated { get { return _Validated; } }
        public class ValidatedEvent { }

        private static ParentChangedEvent _ParentChanged = new ParentChangedEvent();
        public static ParentChangedEvent ParentChanged { get { return _ParentChanged; } }
        public class ParentChangedEvent { }

        private static ImeModeChangedEvent _ImeModeChanged = new ImeModeChangedEvent();
        public static ImeModeChangedEvent ImeModeChanged { get { return _ImeModeChanged; } }
        public class ImeModeChangedEvent { }

        /// <summary>
        /// Last event selector. Disposed pairs with a plain EventHandler.
        /// </summary>
        private static DisposedEvent _Disposed = new DisposedEvent();
        public static DisposedEvent Disposed { get { return _Disposed; } }
        public class DisposedEvent { }
        #endregion events
        #region properties

        /// <summary>
        /// Every property indexer has only a get accessor: the value travels as the second index
        /// argument and the getter returns the builder for the next step. The abstract signature
        /// lets a derived class return any FlowLayoutPanel&lt;CF&gt;, so a chain continues on
        /// whatever each step returns.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[FlowDirectionProperty selector, FlowDirection value] { get; }
        /// <summary>
        /// WrapContents, AutoSize, TabStop and the other bool settings are separate overloads with
        /// the same value type, so passing a bool under the wrong selector still compiles and sets
        /// that other setting.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[WrapContentsProperty selector, bool value] { get; }
        public abstract FlowLayoutPanel<CF> this[AutoSizeProperty selector, bool value] { get; }
        public abstract FlowLayoutPanel<CF> this[AutoSizeModeProperty selector, AutoSizeMode value] { get; }
        public abstract FlowLayoutPanel<CF> this[BorderStyleProperty selector, BorderStyle value] { get; }
        public abstract FlowLayoutPanel<CF> this[TabStopProperty selector, bool value] { get; }
        /// <summary>
        /// Text and the other string settings accept any string. What an empty string or null does
        /// is left to the derived implementation.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[TextProperty selector, string value] { get; }
        public abstract FlowLayoutPanel<CF> this[AutoScrollProperty selector, bool value] { get; }
        public abstract FlowLayoutPanel<CF> this[AutoScrollMarginProperty selector, Size value] { get; }
        public abstract FlowLayoutPanel<CF> this[AutoScrollPositionProperty selector, Point value] { get; }
        public abstract FlowLayoutPanel<CF> this[AutoScrollMinSizeProperty selector, Size value] { get; }
        public abstract FlowLayoutPanel<CF> this[AccessibleDefaultActionDescriptionProperty selector, string value] { get; }
        public abstract FlowLayoutPanel<CF> this[AccessibleDescriptionProperty selector, string value] { get; }
        public abstract FlowLayoutPanel<CF> this[AccessibleNameProperty selector, string value] { get; }
        public abstract FlowLayoutPanel<CF> this[AccessibleRoleProperty selector, AccessibleRole value] { get; }
        public abstract FlowLayoutPanel<CF> this[AllowDropProperty selector, bool value] { get; }
        public abstract FlowLayoutPanel<CF> this[AnchorProperty selector, AnchorStyles value] { get; }
        public abstract FlowLayoutPanel<CF> this[AutoScrollOffsetProperty selector, Point value] { get; }
        public abstract FlowLayoutPanel<CF> this[BackColorProperty selector, Color value] { get; }
        public abstract FlowLayoutPanel<CF> this[BackgroundImageProperty selector, Image value] { get; }
        public abstract FlowLayoutPanel<CF> this[BackgroundImageLayoutProperty selector, ImageLayout value] { get; }
        public abstract FlowLayoutPanel<CF> this[BindingContextProperty selector, BindingContext value] { get; }
        public abstract FlowLayoutPanel<CF> this[BoundsProperty selector, Rectangle value] { get; }
        public abstract FlowLayoutPanel<CF> this[CaptureProperty selector, bool value] { get; }
        public abstract FlowLayoutPanel<CF> this[CausesValidationProperty selector, bool value] { get; }
        public abstract FlowLayoutPanel<CF> this[ClientSizeProperty selector, Size value] { get; }
        public abstract FlowLayoutPanel<CF> this[ContextMenuProperty selector, ContextMenu value] { get; }
        public abstract FlowLayoutPanel<CF> this[ContextMenuStripProperty selector, ContextMenuStrip value] { get; }
        public abstract FlowLayoutPanel<CF> this[CursorProperty selector, Cursor value] { get; }
        public abstract FlowLayoutPanel<CF> this[DockProperty selector, DockStyle value] { get; }
        /// <summary>
        /// For panel[200, 100], the chain runs panel[AutoSize, false], then [Dock, DockStyle.None]
        /// on whatever that returned, then [Size, new Size(200, 100)] on the next result, and it
        /// returns the last builder. Clearing auto-sizing and docking first keeps either of them
        /// from deciding the bounds instead of the requested 200 by 100. The indexer is virtual, so
        /// a derived class may replace this sequence; otherwise the result rests entirely on the
        /// abstract indexers' implementations.
        /// </summary>
        public virtual FlowLayoutPanel<CF> this[int width, int height] { get { return this[AutoSize, false][Dock, DockStyle.None][Size, new Size(width, height)]; } }
        /// <summary>
        /// For panel[10, 20, 300, 150], the same two resets run, then Location becomes new
        /// Point(10, 20) and finally Size becomes new Size(300, 150). The four ints go through
        /// unchanged. This overload differs from the two-int one only in arity, so overload
        /// resolution never mixes them up.
        /// </summary>
        public virtual FlowLayoutPanel<CF> this[int x, int y, int width, int height] { get { return this[AutoSize, false][Dock, DockStyle.None][Location, new Point(x, y)][Size, new Size(width, height)]; } }
        public abstract FlowLayoutPanel<CF> this[EnabledProperty selector, bool value] { get; }
        public abstract FlowLayoutPanel<CF> this[FontProperty selector, Font value] { get; }
        public abstract FlowLayoutPanel<CF> this[ForeColorProperty selector, Color value] { get; }
        /// <summary>
        /// Height, Left, Top, Width and TabIndex each take an int, so the selector alone decides
        /// which geometry or tab value is set.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[HeightProperty selector, int value] { get; }
        public abstract FlowLayoutPanel<CF> this[IsAccessibleProperty selector, bool value] { get; }
        public abstract FlowLayoutPanel<CF> this[LeftProperty selector, int value] { get; }
        public abstract FlowLayoutPanel<CF> this[LocationProperty selector, Point value] { get; }
        public abstract FlowLayoutPanel<CF> this[MarginProperty selector, Padding value] { get; }
        public abstract FlowLayoutPanel<CF> this[MaximumSizeProperty selector, Size value] { get; }
        public abstract FlowLayoutPanel<CF> this[MinimumSizeProperty selector, Size value] { get; }
        public abstract FlowLayoutPanel<CF> this[NameProperty selector, string value] { get; }
        /// <summary>
        /// Control is written fully qualified so the parameter type is unambiguously the Windows
        /// Forms control class.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[ParentProperty selector, System.Windows.Forms.Control value] { get; }
        public abstract FlowLayoutPanel<CF> this[RegionProperty selector, Region value] { get; }
        public abstract FlowLayoutPanel<CF> this[RightToLeftProperty selector, RightToLeft value] { get; }
        public abstract FlowLayoutPanel<CF> this[SiteProperty selector, System.ComponentModel.ISite value] { get; }
        public abstract FlowLayoutPanel<CF> this[SizeProperty selector, Size value] { get; }
        public abstract FlowLayoutPanel<CF> this[TabIndexProperty selector, int value] { get; }
        /// <summary>
        /// Accepts any object as the tag value; value types arrive boxed.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[TagProperty selector, object value] { get; }
        public abstract FlowLayoutPanel<CF> this[TopProperty selector, int value] { get; }
        public abstract FlowLayoutPanel<CF> this[UseWaitCursorProperty selector, bool value] { get; }
        public abstract FlowLayoutPanel<CF> this[VisibleProperty selector, bool value] { get; }
        public abstract FlowLayoutPanel<CF> this[WidthProperty selector, int value] { get; }
        /// <summary>
        /// Takes the Windows Forms IWindowTarget interface as its value type.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[WindowTargetProperty selector, IWindowTarget value] { get; }
        public abstract FlowLayoutPanel<CF> this[PaddingProperty selector, Padding value] { get; }
        /// <summary>
        /// Last property indexer. The event indexers below keep the same getter-only,
        /// chain-returning shape.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[ImeModeProperty selector, ImeMode value] { get; }
        #endregion properties

        #region events

        /// <summary>
        /// For events, a lambda converts to whichever delegate type the selector's overload names.
        /// For example, panel[Click, (s, e) =&gt; ...] yields an EventHandler, while
        /// panel[MouseClick, (s, e) =&gt; ...] yields a MouseEventHandler with e typed as
        /// MouseEventArgs.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[AutoSizeChangedEvent selector, EventHandler value] { get; }
        /// <summary>
        /// KeyUp and KeyDown take KeyEventHandler, so a handler reads KeyEventArgs; KeyPress on the
        /// next lines takes KeyPressEventHandler instead.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[KeyUpEvent selector, KeyEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[KeyDownEvent selector, KeyEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[KeyPressEvent selector, KeyPressEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[TextChangedEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Takes ScrollEventHandler, so a handler gets ScrollEventArgs rather than plain EventArgs.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[ScrollEvent selector, ScrollEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[BackColorChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[BackgroundImageChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[BackgroundImageLayoutChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[BindingContextChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[CausesValidationChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[ClientSizeChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[ContextMenuChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[ContextMenuStripChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[CursorChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[DockChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[EnabledChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[FontChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[ForeColorChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[LocationChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[MarginChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[RegionChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[RightToLeftChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[SizeChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[TabIndexChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[TabStopChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[VisibleChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[ClickEvent selector, EventHandler value] { get; }
        /// <summary>
        /// ControlAdded and ControlRemoved take ControlEventHandler, whose args carry the affected
        /// child control.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[ControlAddedEvent selector, ControlEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[ControlRemovedEvent selector, ControlEventHandler value] { get; }
        /// <summary>
        /// DragDrop, DragEnter and DragOver take DragEventHandler, whose DragEventArgs expose the
        /// dragged data and the drop effect.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[DragDropEvent selector, DragEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[DragEnterEvent selector, DragEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[DragOverEvent selector, DragEventHandler value] { get; }
        /// <summary>
        /// DragLeave takes plain EventHandler, unlike the three drag indexers before it, so its
        /// handler gets no drag data.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[DragLeaveEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[GiveFeedbackEvent selector, GiveFeedbackEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[HandleCreatedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[HandleDestroyedEvent selector, EventHandler value] { get; }
        /// <summary>
        /// HelpRequested takes HelpEventHandler, and Invalidated takes InvalidateEventHandler, each
        /// with its own args type.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[HelpRequestedEvent selector, HelpEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[InvalidatedEvent selector, InvalidateEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[PaddingChangedEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Takes PaintEventHandler, so a handler lambda receives PaintEventArgs.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[PaintEvent selector, PaintEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[QueryContinueDragEvent selector, QueryContinueDragEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[QueryAccessibilityHelpEvent selector, QueryAccessibilityHelpEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[DoubleClickEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[EnterEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[GotFocusEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Layout takes LayoutEventHandler, while the focus and enter/leave indexers around it take
        /// plain EventHandler.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[LayoutEvent selector, LayoutEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[LeaveEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[LostFocusEvent selector, EventHandler value] { get; }
        /// <summary>
        /// The click, down, move, up and wheel mouse indexers take MouseEventHandler, giving
        /// handlers MouseEventArgs with button and position.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[MouseClickEvent selector, MouseEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[MouseDoubleClickEvent selector, MouseEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[MouseCaptureChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[MouseDownEvent selector, MouseEventHandler value] { get; }
        /// <summary>
        /// MouseEnter, MouseLeave and MouseHover take plain EventHandler, so their handlers see
        /// only EventArgs.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[MouseEnterEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[MouseLeaveEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[MouseHoverEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[MouseMoveEvent selector, MouseEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[MouseUpEvent selector, MouseEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[MouseWheelEvent selector, MouseEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[MoveEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Takes PreviewKeyDownEventHandler, distinct from the KeyEventHandler used by KeyDown.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[PreviewKeyDownEvent selector, PreviewKeyDownEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[ResizeEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Takes UICuesEventHandler; the StyleChanged and SystemColorsChanged indexers after it use
        /// plain EventHandler.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[ChangeUICuesEvent selector, UICuesEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[StyleChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[SystemColorsChangedEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Takes System.ComponentModel.CancelEventHandler, written fully qualified, so a handler
        /// can set Cancel on its CancelEventArgs.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[ValidatingEvent selector, System.ComponentModel.CancelEventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[ValidatedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[ParentChangedEvent selector, EventHandler value] { get; }
        public abstract FlowLayoutPanel<CF> this[ImeModeChangedEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Last event indexer. Disposed takes a plain EventHandler, like the other indexers without
        /// specialised args.
        /// </summary>
        public abstract FlowLayoutPanel<CF> this[DisposedEvent selector, EventHandler value] { get; }
        #endregion events
    }
}
