/*
 * Declares an abstract fluent builder for a Windows Forms group box, generic over a factory type
 * `CF` that must derive from `ControlFactory<CF>` and have a parameterless constructor. Each
 * setting is an indexer that takes a selector and a value, and returns a `GroupBox<CF>`, so calls
 * chain in one expression. The selectors are instances of empty nested classes, held in static
 * read-only properties; they carry no data, and their type only picks the matching abstract
 * indexer overload. Derived classes implement those indexers, and the few concrete indexers here
 * are shortcuts built from them. Static fields of a generic class exist once per closed type, so
 * each distinct `CF` gets its own selector instances.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder
{
	#region class GroupBox

	/// <summary>
	/// The control that represents the class <see cref="System.Windows.Forms.GroupBox"/>
	/// </summary>
	public abstract class GroupBox<CF>: InterfaceBuilder<CF>
		where CF: ControlFactory<CF>, new()
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GroupBox{CF}"/> class.
		/// </summary>
		protected GroupBox()
		{
		}

		#region setters

		public virtual GroupBox<CF> this[int width, int height]
		{
			// The getter is read-only and builds its result by calling other indexers. Any effect
			// comes from the derived implementations of the abstract `AutoSize`, `Dock` and `Size`
			// indexers.
			get
			{
				// Chains three abstract indexers, and each one runs on whatever object the
				// previous one returned, which need not be this instance. Auto-sizing is turned
				// off and docking cleared before the size is given, since in Windows Forms either
				// of those would otherwise govern the control's size. For example, `g[200, 100]`
				// becomes `g[AutoSize, false][Dock, DockStyle.None][Size, new Size(200, 100)]`.
				// Here `Size` as the first argument is the static `SizeProperty` selector, not the
				// drawing struct. Width and height reach the struct unchecked, so zero or negative
				// values pass through unchanged.
				return this[AutoSize, false][Dock, DockStyle.None][Size, new System.Drawing.Size(width, height)];
			}
		}

		public virtual GroupBox<CF> this[int x, int y, int width, int height]
		{
			// This is the four-integer form, which sets position as well as size. It is told apart
			// from the two-integer form only by its argument count.
			get
			{
				// Uses the same chain as the width/height form, with the location step placed
				// between clearing `Dock` and setting `Size`. For example, `g[10, 20, 200, 100]`
				// gives `Location (10, 20)` and `Size (200, 100)`, with auto-size off and dock set
				// to None. The first pair of arguments is the position and the second pair the
				// dimensions, so swapping them silently places a 10×20 box at (200, 100).
				return this[AutoSize, false][Dock, DockStyle.None][Location, new System.Drawing.Point(x, y)][Size, new System.Drawing.Size(width, height)];
			}
		}

		public virtual GroupBox<CF> this[bool autoSize]
		{
			// The only indexer that takes a single `bool`, so an expression such as `g[true]`
			// always binds here.
			get
			{
				// Forwards to the abstract `AutoSize` indexer with the given flag and leaves
				// `Dock`, `Location` and `Size` untouched. Passing true after a call to `g[w, h]`
				// lets the later auto-size setting govern the control's size in place of the size
				// given earlier.
				return this[AutoSize, autoSize];
			}
		}

		public abstract GroupBox<CF> this[AllowDropProperty selector, bool value] { get; }
		public abstract GroupBox<CF> this[AutoSizeProperty selector, bool value] { get; }
		public abstract GroupBox<CF> this[AutoSizeModeProperty selector, AutoSizeMode value] { get; }
		public abstract GroupBox<CF> this[FlatStyleProperty selector, FlatStyle value] { get; }
		public abstract GroupBox<CF> this[TabStopProperty selector, bool value] { get; }
		public abstract GroupBox<CF> this[TextProperty selector, string value] { get; }
		public abstract GroupBox<CF> this[UseCompatibleTextRenderingProperty selector, bool value] { get; }
		public abstract GroupBox<CF> this[AccessibleDefaultActionDescriptionProperty selector, string value] { get; }
		public abstract GroupBox<CF> this[AccessibleDescriptionProperty selector, string value] { get; }
		public abstract GroupBox<CF> this[AccessibleNameProperty selector, string value] { get; }
		public abstract GroupBox<CF> this[AccessibleRoleProperty selector, AccessibleRole value] { get; }
		public abstract GroupBox<CF> this[AnchorProperty selector, AnchorStyles value] { get; }
		public abstract GroupBox<CF> this[AutoScrollOffsetProperty selector, Point value] { get; }
		public abstract GroupBox<CF> this[BackColorProperty selector, Color value] { get; }
		public abstract GroupBox<CF> this[BackgroundImageProperty selector, Image value] { get; }
		public abstract GroupBox<CF> this[BackgroundImageLayoutProperty selector, ImageLayout value] { get; }
		public abstract GroupBox<CF> this[BindingContextProperty selector, BindingContext value] { get; }
		public abstract GroupBox<CF> this[BoundsProperty selector, Rectangle value] { get; }
		public abstract GroupBox<CF> this[CaptureProperty selector, bool value] { get; }
		public abstract GroupBox<CF> this[CausesValidationProperty selector, bool value] { get; }
		public abstract GroupBox<CF> this[ClientSizeProperty selector, Size value] { get; }
		public abstract GroupBox<CF> this[ContextMenuProperty selector, ContextMenu value] { get; }
		public abstract GroupBox<CF> this[ContextMenuStripProperty selector, ContextMenuStrip value] { get; }
		public abstract GroupBox<CF> this[CursorProperty selector, Cursor value] { get; }
		public abstract GroupBox<CF> this[DockProperty selector, DockStyle value] { get; }
		public abstract GroupBox<CF> this[EnabledProperty selector, bool value] { get; }
		public abstract GroupBox<CF> this[FontProperty selector, Font value] { get; }
		public abstract GroupBox<CF> this[ForeColorProperty selector, Color value] { get; }
		public abstract GroupBox<CF> this[HeightProperty selector, int value] { get; }
		public abstract GroupBox<CF> this[IsAccessibleProperty selector, bool value] { get; }
		public abstract GroupBox<CF> this[LeftProperty selector, int value] { get; }
		public abstract GroupBox<CF> this[LocationProperty selector, Point value] { get; }
		public abstract GroupBox<CF> this[MarginProperty selector, Padding value] { get; }
		public abstract GroupBox<CF> this[MaximumSizeProperty selector, Size value] { get; }
		public abstract GroupBox<CF> this[MinimumSizeProperty selector, Size value] { get; }
		public abstract GroupBox<CF> this[NameProperty selector, string value] { get; }
		public abstract GroupBox<CF> this[ParentProperty selector, System.Windows.Forms.Control value] { get; }
		public abstract GroupBox<CF> this[RegionProperty selector, Region value] { get; }
		public abstract GroupBox<CF> this[RightToLeftProperty selector, RightToLeft value] { get; }
		public abstract GroupBox<CF> this[SiteProperty selector, ISite value] { get; }
		public abstract GroupBox<CF> this[SizeProperty selector, Size value] { get; }
		public abstract GroupBox<CF> this[TabIndexProperty selector, int value] { get; }
		public abstract GroupBox<CF> this[TagProperty selector, object value] { get; }
		public abstract GroupBox<CF> this[TopProperty selector, int value] { get; }
		public abstract GroupBox<CF> this[UseWaitCursorProperty selector, bool value] { get; }
		public abstract GroupBox<CF> this[VisibleProperty selector, bool value] { get; }
		public abstract GroupBox<CF> this[WidthProperty selector, int value] { get; }
		public abstract GroupBox<CF> this[WindowTargetProperty selector, IWindowTarget value] { get; }
		public abstract GroupBox<CF> this[PaddingProperty selector, Padding value] { get; }
		public abstract GroupBox<CF> this[ImeModeProperty selector, ImeMode value] { get; }
		public abstract GroupBox<CF> this[AutoSizeChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[TabStopChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[ClickEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[MouseClickEvent selector, MouseEventHandler value] { get; }
		public abstract GroupBox<CF> this[DoubleClickEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[MouseDoubleClickEvent selector, MouseEventHandler value] { get; }
		public abstract GroupBox<CF> this[KeyUpEvent selector, KeyEventHandler value] { get; }
		public abstract GroupBox<CF> this[KeyDownEvent selector, KeyEventHandler value] { get; }
		public abstract GroupBox<CF> this[KeyPressEvent selector, KeyPressEventHandler value] { get; }
		public abstract GroupBox<CF> this[MouseDownEvent selector, MouseEventHandler value] { get; }
		public abstract GroupBox<CF> this[MouseUpEvent selector, MouseEventHandler value] { get; }
		public abstract GroupBox<CF> this[MouseMoveEvent selector, MouseEventHandler value] { get; }
		public abstract GroupBox<CF> this[MouseEnterEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[MouseLeaveEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[BackColorChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[BackgroundImageChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[BackgroundImageLayoutChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[BindingContextChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[CausesValidationChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[ClientSizeChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[ContextMenuChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[ContextMenuStripChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[CursorChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[DockChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[EnabledChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[FontChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[ForeColorChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[LocationChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[MarginChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[RegionChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[RightToLeftChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[SizeChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[TabIndexChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[TextChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[VisibleChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[ControlAddedEvent selector, ControlEventHandler value] { get; }
		public abstract GroupBox<CF> this[ControlRemovedEvent selector, ControlEventHandler value] { get; }
		public abstract GroupBox<CF> this[DragDropEvent selector, DragEventHandler value] { get; }
		public abstract GroupBox<CF> this[DragEnterEvent selector, DragEventHandler value] { get; }
		public abstract GroupBox<CF> this[DragOverEvent selector, DragEventHandler value] { get; }
		public abstract GroupBox<CF> this[DragLeaveEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[GiveFeedbackEvent selector, GiveFeedbackEventHandler value] { get; }
		public abstract GroupBox<CF> this[HandleCreatedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[HandleDestroyedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[HelpRequestedEvent selector, HelpEventHandler value] { get; }
		public abstract GroupBox<CF> this[InvalidatedEvent selector, InvalidateEventHandler value] { get; }
		public abstract GroupBox<CF> this[PaddingChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[PaintEvent selector, PaintEventHandler value] { get; }
		public abstract GroupBox<CF> this[QueryContinueDragEvent selector, QueryContinueDragEventHandler value] { get; }
		public abstract GroupBox<CF> this[QueryAccessibilityHelpEvent selector, QueryAccessibilityHelpEventHandler value] { get; }
		public abstract GroupBox<CF> this[EnterEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[GotFocusEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[LayoutEvent selector, LayoutEventHandler value] { get; }
		public abstract GroupBox<CF> this[LeaveEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[LostFocusEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[MouseCaptureChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[MouseHoverEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[MouseWheelEvent selector, MouseEventHandler value] { get; }
		public abstract GroupBox<CF> this[MoveEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[PreviewKeyDownEvent selector, PreviewKeyDownEventHandler value] { get; }
		public abstract GroupBox<CF> this[ResizeEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[ChangeUICuesEvent selector, UICuesEventHandler value] { get; }
		public abstract GroupBox<CF> this[StyleChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[SystemColorsChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[ValidatingEvent selector, System.ComponentModel.CancelEventHandler value] { get; }
		public abstract GroupBox<CF> this[ValidatedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[ParentChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[ImeModeChangedEvent selector, EventHandler value] { get; }
		public abstract GroupBox<CF> this[DisposedEvent selector, EventHandler value] { get; }

		#endregion

		#region selectors
		#region Property selectors
		public static AllowDropProperty AllowDrop { get { return _AllowDrop; } }
		private static AllowDropProperty _AllowDrop = new AllowDropProperty();

		public static AutoSizeProperty AutoSize { get { return _AutoSize; } }
		private static AutoSizeProperty _AutoSize = new AutoSizeProperty();

		public static AutoSizeModeProperty AutoSizeMode { get { return _AutoSizeMode; } }
		private static AutoSizeModeProperty _AutoSizeMode = new AutoSizeModeProperty();

		public static FlatStyleProperty FlatStyle { get { return _FlatStyle; } }
		private static FlatStyleProperty _FlatStyle = new FlatStyleProperty();

		public static TabStopProperty TabStop { get { return _TabStop; } }
		private static TabStopProperty _TabStop = new TabStopProperty();

		public static TextProperty Text { get { return _Text; } }
		private static TextProperty _Text = new TextProperty();

		public static UseCompatibleTextRenderingProperty UseCompatibleTextRendering { get { return _UseCompatibleTextRendering; } }
		private static UseCompatibleTextRenderingProperty _UseCompatibleTextRendering = new UseCompatibleTextRenderingProperty();

		public static AccessibleDefaultActionDescriptionProperty AccessibleDefaultActionDescription { get { return _AccessibleDefaultActionDescription; } }
		private static AccessibleDefaultActionDescriptionProperty _AccessibleDefaultActionDescription = new AccessibleDefaultActionDescriptionProperty();

		public static AccessibleDescriptionProperty AccessibleDescription { get { return _AccessibleDescription; } }
		private static AccessibleDescriptionProperty _AccessibleDescription = new AccessibleDescriptionProperty();

		public static AccessibleNameProperty AccessibleName { get { return _AccessibleName; } }
		private static AccessibleNameProperty _AccessibleName = new AccessibleNameProperty();

		public static AccessibleRoleProperty AccessibleRole { get { return _AccessibleRole; } }
		private static AccessibleRoleProperty _AccessibleRole = new AccessibleRoleProperty();

		public static AnchorProperty Anchor { get { return _Anchor; } }
		private static AnchorProperty _Anchor = new AnchorProperty();

		public static AutoScrollOffsetProperty AutoScrollOffset { get { return _AutoScrollOffset; } }
		private static AutoScrollOffsetProperty _AutoScrollOffset = new AutoScrollOffsetProperty();

		public static BackColorProperty BackColor { get { return _BackColor; } }
		private static BackColorProperty _BackColor = new BackColorProperty();

		public static BackgroundImageProperty BackgroundImage { get { return _BackgroundImage; } }
		private static BackgroundImageProperty _BackgroundImage = new BackgroundImageProperty();

		public static BackgroundImageLayoutProperty BackgroundImageLayout { get { return _BackgroundImageLayout; } }
		private static BackgroundImageLayoutProperty _BackgroundImageLayout = new BackgroundImageLayoutProperty();

		public static BindingContextProperty BindingContext { get { return _BindingContext; } }
		private static BindingContextProperty _BindingContext = new BindingContextProperty();

		public static BoundsProperty Bounds { get { return _Bounds; } }
		private static BoundsProperty _Bounds = new BoundsProperty();

		public static CaptureProperty Capture { get { return _Capture; } }
		private static CaptureProperty _Capture = new CaptureProperty();

		public static CausesValidationProperty CausesValidation { get { return _CausesValidation; } }
		private static CausesValidationProperty _CausesValidation = new CausesValidationProperty();

		public static ClientSizeProperty ClientSize { get { return _ClientSize; } }
		private static ClientSizeProperty _ClientSize = new ClientSizeProperty();

		public static ContextMenuProperty ContextMenu { get { return _ContextMenu; } }
		private static ContextMenuProperty _ContextMenu = new ContextMenuProperty();

		public static ContextMenuStripProperty ContextMenuStrip { get { return _ContextMenuStrip; } }
		private static ContextMenuStripProperty _ContextMenuStrip = new ContextMenuStripProperty();

		public static CursorProperty Cursor { get { return _Cursor; } }
		private static CursorProperty _Cursor = new CursorProperty();

		public static DockProperty Dock { get { return _Dock; } }
		private static DockProperty _Dock = new DockProperty();

		public static EnabledProperty Enabled { get { return _Enabled; } }
		private static EnabledProperty _Enabled = new EnabledProperty();

		public static FontProperty Font { get { return _Font; } }
		private static FontProperty _Font = new FontProperty();

		public static ForeColorProperty ForeColor { get { return _ForeColor; } }
		private static ForeColorProperty _ForeColor = new ForeColorProperty();

		public static HeightProperty Height { get { return _Height; } }
		private static HeightProperty _Height = new HeightProperty();

		public static IsAccessibleProperty IsAccessible { get { return _IsAccessible; } }
		private static IsAccessibleProperty _IsAccessible = new IsAccessibleProperty();

		public static LeftProperty Left { get { return _Left; } }
		private static LeftProperty _Left = new LeftProperty();

		public static LocationProperty Location { get { return _Location; } }
		private static LocationProperty _Location = new LocationProperty();

		public static MarginProperty Margin { get { return _Margin; } }
		private static MarginProperty _Margin = new MarginProperty();

		public static MaximumSizeProperty MaximumSize { get { return _MaximumSize; } }
		private static MaximumSizeProperty _MaximumSize = new MaximumSizeProperty();

		public static MinimumSizeProperty MinimumSize { get { return _MinimumSize; } }
		private static MinimumSizeProperty _MinimumSize = new MinimumSizeProperty();

		public static NameProperty Name { get { return _Name; } }
		private static NameProperty _Name = new NameProperty();

		public static ParentProperty Parent { get { return _Parent; } }
		private static ParentProperty _Parent = new ParentProperty();

		public static RegionProperty Region { get { return _Region; } }
		private static RegionProperty _Region = new RegionProperty();

		public static RightToLeftProperty RightToLeft { get { return _RightToLeft; } }
		private static RightToLeftProperty _RightToLeft = new RightToLeftProperty();

		public static SiteProperty Site { get { return _Site; } }
		private static SiteProperty _Site = new SiteProperty();

		public static SizeProperty Size { get { return _Size; } }
		private static SizeProperty _Size = new SizeProperty();

		public static TabIndexProperty TabIndex { get { return _TabIndex; } }
		private static TabIndexProperty _TabIndex = new TabIndexProperty();

		public static TagProperty Tag { get { return _Tag; } }
		private static TagProperty _Tag = new TagProperty();

		public static TopProperty Top { get { return _Top; } }
		private static TopProperty _Top = new TopProperty();

		public static UseWaitCursorProperty UseWaitCursor { get { return _UseWaitCursor; } }
		private static UseWaitCursorProperty _UseWaitCursor = new UseWaitCursorProperty();

		public static VisibleProperty Visible { get { return _Visible; } }
		private static VisibleProperty _Visible = new VisibleProperty();

		public static WidthProperty Width { get { return _Width; } }
		private static WidthProperty _Width = new WidthProperty();

		public static WindowTargetProperty WindowTarget { get { return _WindowTarget; } }
		private static WindowTargetProperty _WindowTarget = new WindowTargetProperty();

		public static PaddingProperty Padding { get { return _Padding; } }
		private static PaddingProperty _Padding = new PaddingProperty();

		public static ImeModeProperty ImeMode { get { return _ImeMode; } }
		private static ImeModeProperty _ImeMode = new ImeModeProperty();

		public class AllowDropProperty
		{
		}

		public class AutoSizeProperty
		{
		}

		public class AutoSizeModeProperty
		{
		}

		public class FlatStyleProperty
		{
		}

		public class TabStopProperty
		{
		}

		public class TextProperty
		{
		}

		public class UseCompatibleTextRenderingProperty
		{
		}

		public class AccessibleDefaultActionDescriptionProperty
		{
		}

		public class AccessibleDescriptionProperty
		{
		}

		public class AccessibleNameProperty
		{
		}

		public class AccessibleRoleProperty
		{
		}

		public class AnchorProperty
		{
		}

		public class AutoScrollOffsetProperty
		{
		}

		public class BackColorProperty
		{
		}

		public class BackgroundImageProperty
		{
		}

		public class BackgroundImageLayoutProperty
		{
		}

		public class BindingContextProperty
		{
		}

		public class BoundsProperty
		{
		}

		public class CaptureProperty
		{
		}

		public class CausesValidationProperty
		{
		}

		public class ClientSizeProperty
		{
		}

		public class ContextMenuProperty
		{
		}

		public class ContextMenuStripProperty
		{
		}

		public class CursorProperty
		{
		}

		public class DockProperty
		{
		}

		public class EnabledProperty
		{
		}

		public class FontProperty
		{
		}

		public class ForeColorProperty
		{
		}

		public class HeightProperty
		{
		}

		public class IsAccessibleProperty
		{
		}

		public class LeftProperty
		{
		}

		public class LocationProperty
		{
		}

		public class MarginProperty
		{
		}

		public class MaximumSizeProperty
		{
		}

		public class MinimumSizeProperty
		{
		}

		public class NameProperty
		{
		}

		public class ParentProperty
		{
		}

		public class RegionProperty
		{
		}

		public class RightToLeftProperty
		{
		}

		public class SiteProperty
		{
		}

		public class SizeProperty
		{
		}

		public class TabIndexProperty
		{
		}

		public class TagProperty
		{
		}

		public class TopProperty
		{
		}

		public class UseWaitCursorProperty
		{
		}

		public class VisibleProperty
		{
		}

		public class WidthProperty
		{
		}

		public class WindowTargetProperty
		{
		}

		public class PaddingProperty
		{
		}

		public class ImeModeProperty
		{
		}
		#endregion

		#region Event selectors
		public static AutoSizeChangedEvent AutoSizeChanged { get { return _AutoSizeChanged; } }
		private static AutoSizeChangedEvent _AutoSizeChanged = new AutoSizeChangedEvent();

		public static TabStopChangedEvent TabStopChanged { get { return _TabStopChanged; } }
		private static TabStopChangedEvent _TabStopChanged = new TabStopChangedEvent();

		public static ClickEvent Click { get { return _Click; } }
		private static ClickEvent _Click = new ClickEvent();

		public static MouseClickEvent MouseClick { get { return _MouseClick; } }
		private static MouseClickEvent _MouseClick = new MouseClickEvent();

		public static DoubleClickEvent DoubleClick { get { return _DoubleClick; } }
		private static DoubleClickEvent _DoubleClick = new DoubleClickEvent();

		public static MouseDoubleClickEvent MouseDoubleClick { get { return _MouseDoubleClick; } }
		private static MouseDoubleClickEvent _MouseDoubleClick = new MouseDoubleClickEvent();

		public static KeyUpEvent KeyUp { get { return _KeyUp; } }
		private static KeyUpEvent _KeyUp = new KeyUpEvent();

		public static KeyDownEvent KeyDown { get { return _KeyDown; } }
		private static KeyDownEvent _KeyDown = new KeyDownEvent();

		public static KeyPressEvent KeyPress { get { return _KeyPress; } }
		private static KeyPressEvent _KeyPress = new KeyPressEvent();

		public static MouseDownEvent MouseDown { get { return _MouseDown; } }
		private static MouseDownEvent _MouseDown = new MouseDownEvent();

		public static MouseUpEvent MouseUp { get { return _MouseUp; } }
		private static MouseUpEvent _MouseUp = new MouseUpEvent();

		public static MouseMoveEvent MouseMove { get { return _MouseMove; } }
		private static MouseMoveEvent _MouseMove = new MouseMoveEvent();

		public static MouseEnterEvent MouseEnter { get { return _MouseEnter; } }
		private static MouseEnterEvent _MouseEnter = new MouseEnterEvent();

		public static MouseLeaveEvent MouseLeave { get { return _MouseLeave; } }
		private static MouseLeaveEvent _MouseLeave = new MouseLeaveEvent();

		public static BackColorChangedEvent BackColorChanged { get { return _BackColorChanged; } }
		private static BackColorChangedEvent _BackColorChanged = new BackColorChangedEvent();

		public static BackgroundImageChangedEvent BackgroundImageChanged { get { return _BackgroundImageChanged; } }
		private static BackgroundImageChangedEvent _BackgroundImageChanged = new BackgroundImageChangedEvent();

		public static BackgroundImageLayoutChangedEvent BackgroundImageLayoutChanged { get { return _BackgroundImageLayoutChanged; } }
		private static BackgroundImageLayoutChangedEvent _BackgroundImageLayoutChanged = new BackgroundImageLayoutChangedEvent();

		public static BindingContextChangedEvent BindingContextChanged { get { return _BindingContextChanged; } }
		private static BindingContextChangedEvent _BindingContextChanged = new BindingContextChangedEvent();

		public static CausesValidationChangedEvent CausesValidationChanged { get { return _CausesValidationChanged; } }
		private static CausesValidationChangedEvent _CausesValidationChanged = new CausesValidationChangedEvent();

		public static ClientSizeChangedEvent ClientSizeChanged { get { return _ClientSizeChanged; } }
		private static ClientSizeChangedEvent _ClientSizeChanged = new ClientSizeChangedEvent();

		public static ContextMenuChangedEvent ContextMenuChanged { get { return _ContextMenuChanged; } }
		private static ContextMenuChangedEvent _ContextMenuChanged = new ContextMenuChangedEvent();

		public static ContextMenuStripChangedEvent ContextMenuStripChanged { get { return _ContextMenuStripChanged; } }
		private static ContextMenuStripChangedEvent _ContextMenuStripChanged = new ContextMenuStripChangedEvent();

		public static CursorChangedEvent CursorChanged { get { return _CursorChanged; } }
		private static CursorChangedEvent _CursorChanged = new CursorChangedEvent();

		public static DockChangedEvent DockChanged { get { return _DockChanged; } }
		private static DockChangedEvent _DockChanged = new DockChangedEvent();

		public static EnabledChangedEvent EnabledChanged { get { return _EnabledChanged; } }
		private static EnabledChangedEvent _EnabledChanged = new EnabledChangedEvent();

		public static FontChangedEvent FontChanged { get { return _FontChanged; } }
		private static FontChangedEvent _FontChanged = new FontChangedEvent();

		public static ForeColorChangedEvent ForeColorChanged { get { return _ForeColorChanged; } }
		private static ForeColorChangedEvent _ForeColorChanged = new ForeColorChangedEvent();

		public static LocationChangedEvent LocationChanged { get { return _LocationChanged; } }
		private static LocationChangedEvent _LocationChanged = new LocationChangedEvent();

		public static MarginChangedEvent MarginChanged { get { return _MarginChanged; } }
		private static MarginChangedEvent _MarginChanged = new MarginChangedEvent();

		public static RegionChangedEvent RegionChanged { get { return _RegionChanged; } }
		private static RegionChangedEvent _RegionChanged = new RegionChangedEvent();

		public static RightToLeftChangedEvent RightToLeftChanged { get { return _RightToLeftChanged; } }
		private static RightToLeftChangedEvent _RightToLeftChanged = new RightToLeftChangedEvent();

		public static SizeChangedEvent SizeChanged { get { return _SizeChanged; } }
		private static SizeChangedEvent _SizeChanged = new SizeChangedEvent();

		public static TabIndexChangedEvent TabIndexChanged { get { return _TabIndexChanged; } }
		private static TabIndexChangedEvent _TabIndexChanged = new TabIndexChangedEvent();

		public static TextChangedEvent TextChanged { get { return _TextChanged; } }
		private static TextChangedEvent _TextChanged = new TextChangedEvent();

		public static VisibleChangedEvent VisibleChanged { get { return _VisibleChanged; } }
		private static VisibleChangedEvent _VisibleChanged = new VisibleChangedEvent();

		public static ControlAddedEvent ControlAdded { get { return _ControlAdded; } }
		private static ControlAddedEvent _ControlAdded = new ControlAddedEvent();

		public static ControlRemovedEvent ControlRemoved { get { return _ControlRemoved; } }
		private static ControlRemovedEvent _ControlRemoved = new ControlRemovedEvent();

		public static DragDropEvent DragDrop { get { return _DragDrop; } }
		private static DragDropEvent _DragDrop = new DragDropEvent();

		public static DragEnterEvent DragEnter { get { return _DragEnter; } }
		private static DragEnterEvent _DragEnter = new DragEnterEvent();

		public static DragOverEvent DragOver { get { return _DragOver; } }
		private static DragOverEvent _DragOver = new DragOverEvent();

		public static DragLeaveEvent DragLeave { get { return _DragLeave; } }
		private static DragLeaveEvent _DragLeave = new DragLeaveEvent();

		public static GiveFeedbackEvent GiveFeedback { get { return _GiveFeedback; } }
		private static GiveFeedbackEvent _GiveFeedback = new GiveFeedbackEvent();

		public static HandleCreatedEvent HandleCreated { get { return _HandleCreated; } }
		private static HandleCreatedEvent _HandleCreated = new HandleCreatedEvent();

		public static HandleDestroyedEvent HandleDestroyed { get { return _HandleDestroyed; } }
		private static HandleDestroyedEvent _HandleDestroyed = new HandleDestroyedEvent();

		public static HelpRequestedEvent HelpRequested { get { return _HelpRequested; } }
		private static HelpRequestedEvent _HelpRequested = new HelpRequestedEvent();

		public static InvalidatedEvent Invalidated { get { return _Invalidated; } }
		private static InvalidatedEvent _Invalidated = new InvalidatedEvent();

		public static PaddingChangedEvent PaddingChanged { get { return _PaddingChanged; } }
		private static PaddingChangedEvent _PaddingChanged = new PaddingChangedEvent();

		public static PaintEvent Paint { get { return _Paint; } }
		private static PaintEvent _Paint = new PaintEvent();

		public static QueryContinueDragEvent QueryContinueDrag { get { return _QueryContinueDrag; } }
		private static QueryContinueDragEvent _QueryContinueDrag = new QueryContinueDragEvent();

		public static QueryAccessibilityHelpEvent QueryAccessibilityHelp { get { return _QueryAccessibilityHelp; } }
		private static QueryAccessibilityHelpEvent _QueryAccessibilityHelp = new QueryAccessibilityHelpEvent();

		public static EnterEvent Enter { get { return _Enter; } }
		private static EnterEvent _Enter = new EnterEvent();

		public static GotFocusEvent GotFocus { get { return _GotFocus; } }
		private static GotFocusEvent _GotFocus = new GotFocusEvent();

		public static LayoutEvent Layout { get { return _Layout; } }
		private static LayoutEvent _Layout = new LayoutEvent();

		public static LeaveEvent Leave { get { return _Leave; } }
		private static LeaveEvent _Leave = new LeaveEvent();

		public static LostFocusEvent LostFocus { get { return _LostFocus; } }
		private static LostFocusEvent _LostFocus = new LostFocusEvent();

		public static MouseCaptureChangedEvent MouseCaptureChanged { get { return _MouseCaptureChanged; } }
		private static MouseCaptureChangedEvent _MouseCaptureChanged = new MouseCaptureChangedEvent();

		public static MouseHoverEvent MouseHover { get { return _MouseHover; } }
		private static MouseHoverEvent _MouseHover = new MouseHoverEvent();

		public static MouseWheelEvent MouseWheel { get { return _MouseWheel; } }
		private static MouseWheelEvent _MouseWheel = new MouseWheelEvent();

		public static MoveEvent Move { get { return _Move; } }
		private static MoveEvent _Move = new MoveEvent();

		public static PreviewKeyDownEvent PreviewKeyDown { get { return _PreviewKeyDown; } }
		private static PreviewKeyDownEvent _PreviewKeyDown = new PreviewKeyDownEvent();

		public static ResizeEvent Resize { get { return _Resize; } }
		private static ResizeEvent _Resize = new ResizeEvent();

		public static ChangeUICuesEvent ChangeUICues { get { return _ChangeUICues; } }
		private static ChangeUICuesEvent _ChangeUICues = new ChangeUICuesEvent();

		public static StyleChangedEvent StyleChanged { get { return _StyleChanged; } }
		private static StyleChangedEvent _StyleChanged = new StyleChangedEvent();

		public static SystemColorsChangedEvent SystemColorsChanged { get { return _SystemColorsChanged; } }
		private static SystemColorsChangedEvent _SystemColorsChanged = new SystemColorsChangedEvent();

		public static ValidatingEvent Validating { get { return _Validating; } }
		private static ValidatingEvent _Validating = new ValidatingEvent();

		public static ValidatedEvent Validated { get { return _Validated; } }
		private static ValidatedEvent _Validated = new ValidatedEvent();

		public static ParentChangedEvent ParentChanged { get { return _ParentChanged; } }
		private static ParentChangedEvent _ParentChanged = new ParentChangedEvent();

		public static ImeModeChangedEvent ImeModeChanged { get { return _ImeModeChanged; } }
		private static ImeModeChangedEvent _ImeModeChanged = new ImeModeChangedEvent();

		public static DisposedEvent Disposed { get { return _Disposed; } }
		private static DisposedEvent _Disposed = new DisposedEvent();

		public class AutoSizeChangedEvent
		{
		}

		public class TabStopChangedEvent
		{
		}

		public class ClickEvent
		{
		}

		public class MouseClickEvent
		{
		}

		public class DoubleClickEvent
		{
		}

		public class MouseDoubleClickEvent
		{
		}

		public class KeyUpEvent
		{
		}

		public class KeyDownEvent
		{
		}

		public class KeyPressEvent
		{
		}

		public class MouseDownEvent
		{
		}

		public class MouseUpEvent
		{
		}

		public class MouseMoveEvent
		{
		}

		public class MouseEnterEvent
		{
		}

		public class MouseLeaveEvent
		{
		}

		public class BackColorChangedEvent
		{
		}

		public class BackgroundImageChangedEvent
		{
		}

		public class BackgroundImageLayoutChangedEvent
		{
		}

		public class BindingContextChangedEvent
		{
		}

		public class CausesValidationChangedEvent
		{
		}

		public class ClientSizeChangedEvent
		{
		}

		public class ContextMenuChangedEvent
		{
		}

		public class ContextMenuStripChangedEvent
		{
		}

		public class CursorChangedEvent
		{
		}

		public class DockChangedEvent
		{
		}

		public class EnabledChangedEvent
		{
		}

		public class FontChangedEvent
		{
		}

		public class ForeColorChangedEvent
		{
		}

		public class LocationChangedEvent
		{
		}

		public class MarginChangedEvent
		{
		}

		public class RegionChangedEvent
		{
		}

		public class RightToLeftChangedEvent
		{
		}

		public class SizeChangedEvent
		{
		}

		public class TabIndexChangedEvent
		{
		}

		public class TextChangedEvent
		{
		}

		public class VisibleChangedEvent
		{
		}

		public class ControlAddedEvent
		{
		}

		public class ControlRemovedEvent
		{
		}

		public class DragDropEvent
		{
		}

		public class DragEnterEvent
		{
		}

		public class DragOverEvent
		{
		}

		public class DragLeaveEvent
		{
		}

		public class GiveFeedbackEvent
		{
		}

		public class HandleCreatedEvent
		{
		}

		public class HandleDestroyedEvent
		{
		}

		public class HelpRequestedEvent
		{
		}

		public class InvalidatedEvent
		{
		}

		public class PaddingChangedEvent
		{
		}

		public class PaintEvent
		{
		}

		public class QueryContinueDragEvent
		{
		}

		public class QueryAccessibilityHelpEvent
		{
		}

		public class EnterEvent
		{
		}

		public class GotFocusEvent
		{
		}

		public class LayoutEvent
		{
		}

		public class LeaveEvent
		{
		}

		public class LostFocusEvent
		{
		}

		public class MouseCaptureChangedEvent
		{
		}

		public class MouseHoverEvent
		{
		}

		public class MouseWheelEvent
		{
		}

		public class MoveEvent
		{
		}

		public class PreviewKeyDownEvent
		{
		}

		public class ResizeEvent
		{
		}

		public class ChangeUICuesEvent
		{
		}

		public class StyleChangedEvent
		{
		}

		public class SystemColorsChangedEvent
		{
		}

		public class ValidatingEvent
		{
		}

		public class ValidatedEvent
		{
		}

		public class ParentChangedEvent
		{
		}

		public class ImeModeChangedEvent
		{
		}

		public class DisposedEvent
		{
		}
		#endregion
		#endregion
	}
	#endregion
}
