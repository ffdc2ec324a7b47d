/*
 * Declares an abstract, chainable builder API for configuring a Windows Forms control by pairing a
 * static marker object with a value inside an indexer, as in builder[Dock,
 * DockStyle.Fill][BackColor, Color.White]. Each marker class is empty, so the compiler chooses the
 * indexer overload from the marker's static type and the marker instance itself carries no data.
 * Every indexer returns a Panel<CF>, so each step in a chain runs on whatever the previous step
 * returned. All per-property and per-event indexers are abstract, so how values are stored and
 * applied is left to the concrete subclass. The two positional shortcuts are built only by
 * chaining those abstract indexers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace melretix.Application.InterfaceBuilder {


   /// <summary>
   /// The constraint means CF must be a non-abstract class with a public parameterless constructor
   /// that derives from ControlFactory&lt;CF&gt; closed over itself. Because Panel&lt;CF&gt; is
   /// generic, each closed type such as Panel&lt;A&gt; gets its own set of static marker fields and
   /// its own nested marker classes. A Panel&lt;A&gt;.SizeProperty therefore cannot be passed to a
   /// Panel&lt;B&gt; indexer.
   /// </summary>
   public abstract class Panel<CF>: InterfaceBuilder<CF>
      where CF: ControlFactory<CF>, new() {


      /// <summary>
      /// Fixed-size shortcut, for example builder[300, 200]. It turns off AutoSize and resets Dock
      /// to None before applying the size, because Windows Forms layout can recompute the size of
      /// an auto-sized or docked control and override the requested one. Location is left
      /// untouched, so the control keeps whatever position earlier steps gave it.
      /// </summary>
      public virtual Panel<CF> this[int width, int height] {
         // Inside this class the bare names AutoSize, Dock and Size bind to the static marker
         // properties below. The Size in new Size(...) is resolved in a type position, where only
         // types are considered, so it binds to System.Drawing.Size. Each bracket is applied to
         // the result of the one before it, from left to right.
         get { return this[AutoSize, false][Dock, DockStyle.None][Size, new Size(width, height)]; }
      }


      /// <summary>
      /// Positional shortcut taking x and y before width and height. Tracing builder[10, 20, 200,
      /// 100]: AutoSize false, Dock None, Location (10, 20), Size (200, 100). The control's right
      /// edge then falls at x = 210 and its bottom edge at y = 120 in parent coordinates.
      /// </summary>
      public virtual Panel<CF> this[int x, int y, int width, int height] {
         // This repeats the three steps of the two-argument shortcut and inserts Location before
         // Size. Both shortcuts are virtual, so a subclass may replace the whole chain, not only
         // the abstract steps it calls.
         get { return this[AutoSize, false][Dock, DockStyle.None][Location, new Point(x, y)][Size, new Size(width, height)]; }
      }



      #region PROPERTIES


      #region Generic

      /// <summary>
      /// Backing field for the AutoSize marker, created once per closed Panel&lt;CF&gt; when the
      /// type is initialized. It is private and assigned only by this initializer. Every field in
      /// the rest of the file follows the same pattern.
      /// </summary>
      private static AutoSizeProperty _AutoSize = new AutoSizeProperty();
      /// <summary>
      /// Returns the same marker instance on every read. Subclasses and code inside this class can
      /// write it unqualified as the first indexer argument, while outside code reaches it through
      /// the closed type name.
      /// </summary>
      public static AutoSizeProperty AutoSize { get { return _AutoSize; } }
      /// <summary>
      /// Empty on purpose: only the type matters, because it selects one indexer overload. A null
      /// cast to AutoSizeProperty would select the same overload, and the shown code never inspects
      /// the instance.
      /// </summary>
      public class AutoSizeProperty { }
      /// <summary>
      /// Contract shared by every abstract indexer in the file: it is get-only and returns a
      /// Panel&lt;CF&gt; so calls can keep chaining. Because it is an element access rather than a
      /// call or an assignment, a bare statement like builder[AutoSize, true]; does not compile.
      /// Its result must be used, for example assigned or indexed again. Whether the subclass
      /// returns itself or a new builder is not fixed here.
      /// </summary>
      public abstract Panel<CF> this[AutoSizeProperty selector, bool value] { get; }

      private static AutoSizeModeProperty _AutoSizeMode = new AutoSizeModeProperty();
      public static AutoSizeModeProperty AutoSizeMode { get { return _AutoSizeMode; } }
      public class AutoSizeModeProperty { }
      /// <summary>
      /// In this parameter position AutoSizeMode is a type, so it resolves to the
      /// System.Windows.Forms.AutoSizeMode enum (GrowOnly or GrowAndShrink) rather than to the
      /// static marker property with the same name.
      /// </summary>
      public abstract Panel<CF> this[AutoSizeModeProperty selector, AutoSizeMode value] { get; }

      private static BorderStyleProperty _BorderStyle = new BorderStyleProperty();
      public static BorderStyleProperty BorderStyle { get { return _BorderStyle; } }
      public class BorderStyleProperty { }
      /// <summary>
      /// Takes the System.Windows.Forms.BorderStyle enum: None, FixedSingle or Fixed3D.
      /// </summary>
      public abstract Panel<CF> this[BorderStyleProperty selector, BorderStyle value] { get; }

      private static TabStopProperty _TabStop = new TabStopProperty();
      public static TabStopProperty TabStop { get { return _TabStop; } }
      public class TabStopProperty { }
      /// <summary>
      /// Many selectors take a bool, including AutoSize, TabStop, AutoScroll, AllowDrop, Capture,
      /// CausesValidation, Enabled, IsAccessible, UseWaitCursor and Visible. The marker is the only
      /// thing that tells these overloads apart, so passing the wrong marker compiles without error
      /// and just sets the other setting.
      /// </summary>
      public abstract Panel<CF> this[TabStopProperty selector, bool value] { get; }

      private static TextProperty _Text = new TextProperty();
      public static TextProperty Text { get { return _Text; } }
      public class TextProperty { }
      /// <summary>
      /// Takes a string. A null argument reaches the override unchanged, so any handling of null is
      /// up to the subclass.
      /// </summary>
      public abstract Panel<CF> this[TextProperty selector, string value] { get; }

      private static AutoScrollProperty _AutoScroll = new AutoScrollProperty();
      public static AutoScrollProperty AutoScroll { get { return _AutoScroll; } }
      public class AutoScrollProperty { }
      /// <summary>
      /// Turns automatic scrolling on or off. The three AutoScroll selectors that follow are its
      /// related settings: margin, position and minimum scrollable size.
      /// </summary>
      public abstract Panel<CF> this[AutoScrollProperty selector, bool value] { get; }

      private static AutoScrollMarginProperty _AutoScrollMargin = new AutoScrollMarginProperty();
      public static AutoScrollMarginProperty AutoScrollMargin { get { return _AutoScrollMargin; } }
      public class AutoScrollMarginProperty { }
      /// <summary>
      /// Takes a Size used as a margin around child controls when the scrollable area is computed;
      /// its Width applies horizontally and its Height vertically.
      /// </summary>
      public abstract Panel<CF> this[AutoScrollMarginProperty selector, Size value] { get; }

      private static AutoScrollPositionProperty _AutoScrollPosition = new AutoScrollPositionProperty();
      public static AutoScrollPositionProperty AutoScrollPosition { get { return _AutoScrollPosition; } }
      public class AutoScrollPositionProperty { }
      /// <summary>
      /// Takes a Point giving the scroll offset. Its X and Y are horizontal and vertical offsets,
      /// not a location in parent coordinates.
      /// </summary>
      public abstract Panel<CF> this[AutoScrollPositionProperty selector, Point value] { get; }

      private static AutoScrollMinSizeProperty _AutoScrollMinSize = new AutoScrollMinSizeProperty();
      public static AutoScrollMinSizeProperty AutoScrollMinSize { get { return _AutoScrollMinSize; } }
      public class AutoScrollMinSizeProperty { }
      /// <summary>
      /// Takes a Size giving the minimum extent of the scrollable area. For example, new Size(800,
      /// 600) on a 300-by-200 control leaves content that scrolls both horizontally and vertically.
      /// </summary>
      public abstract Panel<CF> this[AutoScrollMinSizeProperty selector, Size value] { get; }

      private static AccessibleDefaultActionDescriptionProperty _AccessibleDefaultActionDescription = new AccessibleDefaultActionDescriptionProperty();
      public static AccessibleDefaultActionDescriptionProperty AccessibleDefaultActionDescription { get { return _AccessibleDefaultActionDescription; } }
      public class AccessibleDefaultActionDescriptionProperty { }
      /// <summary>
      /// The four accessibility selectors from here on take plain strings for the default action
      /// description, description and name, and the AccessibleRole enum for the role. These values
      /// are exposed to accessibility clients, not drawn on screen.
      /// </summary>
      public abstract Panel<CF> this[AccessibleDefaultActionDescriptionProperty selector, string value] { get; }

      private static AccessibleDescriptionProperty _AccessibleDescription = new AccessibleDescriptionProperty();
      public static AccessibleDescriptionProperty AccessibleDescription { get { return _AccessibleDescription; } }
      public class AccessibleDescriptionProperty { }
      public abstract Panel<CF> this[AccessibleDescriptionProperty selector, string value] { get; }

      private static AccessibleNameProperty _AccessibleName = new AccessibleNameProperty();
      public static AccessibleNameProperty AccessibleName { get { return _AccessibleName; } }
      public class AccessibleNameProperty { }
      public abstract Panel<CF> this[AccessibleNameProperty selector, string value] { get; }

      private static AccessibleRoleProperty _AccessibleRole = new AccessibleRoleProperty();
      public static AccessibleRoleProperty AccessibleRole { get { return _AccessibleRole; } }
      public class AccessibleRoleProperty { }
      public abstract Panel<CF> this[AccessibleRoleProperty selector, AccessibleRole value] { get; }

      private static AllowDropProperty _AllowDrop = new AllowDropProperty();
      public static AllowDropProperty AllowDrop { get { return _AllowDrop; } }
      public class AllowDropProperty { }
      /// <summary>
      /// A bool controlling whether the control accepts data dragged onto it. The DragDrop,
      /// DragEnter and DragOver selectors further down attach handlers for the drop itself.
      /// </summary>
      public abstract Panel<CF> this[AllowDropProperty selector, bool value] { get; }

      private static AnchorProperty _Anchor = new AnchorProperty();
      public static AnchorProperty Anchor { get { return _Anchor; } }
      public class AnchorProperty { }
      /// <summary>
      /// AnchorStyles is a flags enum, so several edges combine with |. For example,
      /// AnchorStyles.Top | AnchorStyles.Right keeps the control a fixed distance from its parent's
      /// top and right edges while the parent resizes.
      /// </summary>
      public abstract Panel<CF> this[AnchorProperty selector, AnchorStyles value] { get; }

      private static AutoScrollOffsetProperty _AutoScrollOffset = new AutoScrollOffsetProperty();
      public static AutoScrollOffsetProperty AutoScrollOffset { get { return _AutoScrollOffset; } }
      public class AutoScrollOffsetProperty { }
      /// <summary>
      /// Takes a Point, unrelated to the AutoScrollPosition selector above even though both take a
      /// Point.
      /// </summary>
      public abstract Panel<CF> this[AutoScrollOffsetProperty selector, Point value] { get; }

      private static BackColorProperty _BackColor = new BackColorProperty();
      public static BackColorProperty BackColor { get { return _BackColor; } }
      public class BackColorProperty { }
      /// <summary>
      /// Both BackColor and ForeColor take System.Drawing.Color. The static property BackColor and
      /// the Color type do not clash, because the parameter sits in a type position.
      /// </summary>
      public abstract Panel<CF> this[BackColorProperty selector, Color value] { get; }

      private static BackgroundImageProperty _BackgroundImage = new BackgroundImageProperty();
      public static BackgroundImageProperty BackgroundImage { get { return _BackgroundImage; } }
      public class BackgroundImageProperty { }
      /// <summary>
      /// Takes an Image reference. The builder receives the reference itself, so who disposes the
      /// image is decided outside this class.
      /// </summary>
      public abstract Panel<CF> this[BackgroundImageProperty selector, Image value] { get; }

      private static BackgroundImageLayoutProperty _BackgroundImageLayout = new BackgroundImageLayoutProperty();
      public static BackgroundImageLayoutProperty BackgroundImageLayout { get { return _BackgroundImageLayout; } }
      public class BackgroundImageLayoutProperty { }
      /// <summary>
      /// Takes the ImageLayout enum (None, Tile, Center, Stretch or Zoom), which sets how the
      /// background image fills the control.
      /// </summary>
      public abstract Panel<CF> this[BackgroundImageLayoutProperty selector, ImageLayout value] { get; }

      private static BindingContextProperty _BindingContext = new BindingContextProperty();
      public static BindingContextProperty BindingContext { get { return _BindingContext; } }
      public class BindingContextProperty { }
      /// <summary>
      /// Takes a System.Windows.Forms.BindingContext object, written with its full namespace in
      /// this parameter.
      /// </summary>
      public abstract Panel<CF> this[BindingContextProperty selector, System.Windows.Forms.BindingContext value] { get; }

      private static BoundsProperty _Bounds = new BoundsProperty();
      public static BoundsProperty Bounds { get { return _Bounds; } }
      public class BoundsProperty { }
      /// <summary>
      /// A Rectangle carries position and size together. new Rectangle(10, 20, 200, 100) holds the
      /// same four numbers that the x, y, width, height shortcut takes, but it travels as one value
      /// through one overload, and that overload does not touch AutoSize or Dock.
      /// </summary>
      public abstract Panel<CF> this[BoundsProperty selector, Rectangle value] { get; }

      private static CaptureProperty _Capture = new CaptureProperty();
      public static CaptureProperty Capture { get { return _Capture; } }
      public class CaptureProperty { }
      /// <summary>
      /// A bool tied to mouse capture; the MouseCaptureChanged event selector lower down reports
      /// changes to it.
      /// </summary>
      public abstract Panel<CF> this[CaptureProperty selector, bool value] { get; }

      private static CausesValidationProperty _CausesValidation = new CausesValidationProperty();
      public static CausesValidationProperty CausesValidation { get { return _CausesValidation; } }
      public class CausesValidationProperty { }
      /// <summary>
      /// A bool; CausesValidationChanged, Validating and Validated below are the related event
      /// selectors.
      /// </summary>
      public abstract Panel<CF> this[CausesValidationProperty selector, bool value] { get; }

      private static ClientSizeProperty _ClientSize = new ClientSizeProperty();
      public static ClientSizeProperty ClientSize { get { return _ClientSize; } }
      public class ClientSizeProperty { }
      /// <summary>
      /// ClientSize excludes borders and other non-client areas, while Size includes them. For a
      /// control with a border, the same numbers passed to the two selectors give different outer
      /// dimensions.
      /// </summary>
      public abstract Panel<CF> this[ClientSizeProperty selector, Size value] { get; }

      private static ContextMenuProperty _ContextMenu = new ContextMenuProperty();
      public static ContextMenuProperty ContextMenu { get { return _ContextMenu; } }
      public class ContextMenuProperty { }
      /// <summary>
      /// ContextMenu and ContextMenuStrip are separate selectors taking different menu types, each
      /// written with its full namespace, so one chain can set either or both.
      /// </summary>
      public abstract Panel<CF> this[ContextMenuProperty selector, System.Windows.Forms.ContextMenu value] { get; }

      private static ContextMenuStripProperty _ContextMenuStrip = new ContextMenuStripProperty();
      public static ContextMenuStripProperty ContextMenuStrip { get { return _ContextMenuStrip; } }
      public class ContextMenuStripProperty { }
      public abstract Panel<CF> this[ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value] { get; }

      private static CursorProperty _Cursor = new CursorProperty();
      public static CursorProperty Cursor { get { return _Cursor; } }
      public class CursorProperty { }
      /// <summary>
      /// Takes a System.Windows.Forms.Cursor object, written with its full namespace; UseWaitCursor
      /// below is a separate bool selector.
      /// </summary>
      public abstract Panel<CF> this[CursorProperty selector, System.Windows.Forms.Cursor value] { get; }

      private static DockProperty _Dock = new DockProperty();
      public static DockProperty Dock { get { return _Dock; } }
      public class DockProperty { }
      /// <summary>
      /// Takes DockStyle: None, Top, Bottom, Left, Right or Fill. The two positional shortcuts at
      /// the top pass None so that docking does not override the size they set.
      /// </summary>
      public abstract Panel<CF> this[DockProperty selector, DockStyle value] { get; }

      private static EnabledProperty _Enabled = new EnabledProperty();
      public static EnabledProperty Enabled { get { return _Enabled; } }
      public class EnabledProperty { }
      public abstract Panel<CF> this[EnabledProperty selector, bool value] { get; }

      private static FontProperty _Font = new FontProperty();
      public static FontProperty Font { get { return _Font; } }
      public class FontProperty { }
      /// <summary>
      /// Takes a System.Drawing.Font object; the parameter type resolves to the Font class, not to
      /// the static marker property with the same name.
      /// </summary>
      public abstract Panel<CF> this[FontProperty selector, Font value] { get; }

      private static ForeColorProperty _ForeColor = new ForeColorProperty();
      public static ForeColorProperty ForeColor { get { return _ForeColor; } }
      public class ForeColorProperty { }
      public abstract Panel<CF> this[ForeColorProperty selector, Color value] { get; }

      private static HeightProperty _Height = new HeightProperty();
      public static HeightProperty Height { get { return _Height; } }
      public class HeightProperty { }
      /// <summary>
      /// Height, Left, Top, Width and TabIndex all take an int. Only the marker decides which one
      /// is set, so [Width, 50] and [Height, 50] differ only in their first argument.
      /// </summary>
      public abstract Panel<CF> this[HeightProperty selector, int value] { get; }

      private static IsAccessibleProperty _IsAccessible = new IsAccessibleProperty();
      public static IsAccessibleProperty IsAccessible { get { return _IsAccessible; } }
      public class IsAccessibleProperty { }
      public abstract Panel<CF> this[IsAccessibleProperty selector, bool value] { get; }

      private static LeftProperty _Left = new LeftProperty();
      public static LeftProperty Left { get { return _Left; } }
      public class LeftProperty { }
      /// <summary>
      /// Left and Top each carry one coordinate of the Location point, so a chain can set a
      /// position as a whole or one axis at a time.
      /// </summary>
      public abstract Panel<CF> this[LeftProperty selector, int value] { get; }

      private static LocationProperty _Location = new LocationProperty();
      public static LocationProperty Location { get { return _Location; } }
      public class LocationProperty { }
      public abstract Panel<CF> this[LocationProperty selector, Point value] { get; }

      private static MarginProperty _Margin = new MarginProperty();
      public static MarginProperty Margin { get { return _Margin; } }
      public class MarginProperty { }
      /// <summary>
      /// Takes the Windows Forms Padding struct: new Padding(4) means 4 on all sides, and new
      /// Padding(1, 2, 3, 4) means left 1, top 2, right 3, bottom 4.
      /// </summary>
      public abstract Panel<CF> this[MarginProperty selector, System.Windows.Forms.Padding value] { get; }

      private static MaximumSizeProperty _MaximumSize = new MaximumSizeProperty();
      public static MaximumSizeProperty MaximumSize { get { return _MaximumSize; } }
      public class MaximumSizeProperty { }
      /// <summary>
      /// MaximumSize and MinimumSize both take a Size, just like Size, AutoScrollMargin,
      /// AutoScrollMinSize and ClientSize, so the marker is again the only thing that tells them
      /// apart.
      /// </summary>
      public abstract Panel<CF> this[MaximumSizeProperty selector, Size value] { get; }

      private static MinimumSizeProperty _MinimumSize = new MinimumSizeProperty();
      public static MinimumSizeProperty MinimumSize { get { return _MinimumSize; } }
      public class MinimumSizeProperty { }
      public abstract Panel<CF> this[MinimumSizeProperty selector, Size value] { get; }

      private static NameProperty _Name = new NameProperty();
      public static NameProperty Name { get { return _Name; } }
      public class NameProperty { }
      public abstract Panel<CF> this[NameProperty selector, string value] { get; }

      private static ParentProperty _Parent = new ParentProperty();
      public static ParentProperty Parent { get { return _Parent; } }
      public class ParentProperty { }
      /// <summary>
      /// Takes a Control reference. null is passed through to the override like any other value.
      /// </summary>
      public abstract Panel<CF> this[ParentProperty selector, System.Windows.Forms.Control value] { get; }

      private static RegionProperty _Region = new RegionProperty();
      public static RegionProperty Region { get { return _Region; } }
      public class RegionProperty { }
      /// <summary>
      /// Takes a System.Drawing.Region object, written with its full namespace; the RegionChanged
      /// event selector lower down reports changes to it.
      /// </summary>
      public abstract Panel<CF> this[RegionProperty selector, System.Drawing.Region value] { get; }

      private static RightToLeftProperty _RightToLeft = new RightToLeftProperty();
      public static RightToLeftProperty RightToLeft { get { return _RightToLeft; } }
      public class RightToLeftProperty { }
      /// <summary>
      /// Takes the RightToLeft enum: No, Yes or Inherit.
      /// </summary>
      public abstract Panel<CF> this[RightToLeftProperty selector, RightToLeft value] { get; }

      private static SiteProperty _Site = new SiteProperty();
      public static SiteProperty Site { get { return _Site; } }
      public class SiteProperty { }
      /// <summary>
      /// Takes a System.ComponentModel.ISite, the interface for a component's site.
      /// </summary>
      public abstract Panel<CF> this[SiteProperty selector, System.ComponentModel.ISite value] { get; }

      private static SizeProperty _Size = new SizeProperty();
      public static SizeProperty Size { get { return _Size; } }
      public class SizeProperty { }
      public abstract Panel<CF> this[SizeProperty selector, Size value] { get; }

      private static TabIndexProperty _TabIndex = new TabIndexProperty();
      public static TabIndexProperty TabIndex { get { return _TabIndex; } }
      public class TabIndexProperty { }
      public abstract Panel<CF> this[TabIndexProperty selector, int value] { get; }

      private static TagProperty _Tag = new TagProperty();
      public static TagProperty Tag { get { return _Tag; } }
      public class TagProperty { }
      /// <summary>
      /// Takes object, so any value fits, including value types, which are boxed when passed.
      /// </summary>
      public abstract Panel<CF> this[TagProperty selector, object value] { get; }

      private static TopProperty _Top = new TopProperty();
      public static TopProperty Top { get { return _Top; } }
      public class TopProperty { }
      public abstract Panel<CF> this[TopProperty selector, int value] { get; }

      private static UseWaitCursorProperty _UseWaitCursor = new UseWaitCursorProperty();
      public static UseWaitCursorProperty UseWaitCursor { get { return _UseWaitCursor; } }
      public class UseWaitCursorProperty { }
      public abstract Panel<CF> this[UseWaitCursorProperty selector, bool value] { get; }

      private static VisibleProperty _Visible = new VisibleProperty();
      public static VisibleProperty Visible { get { return _Visible; } }
      public class VisibleProperty { }
      public abstract Panel<CF> this[VisibleProperty selector, bool value] { get; }

      private static WidthProperty _Width = new WidthProperty();
      public static WidthProperty Width { get { return _Width; } }
      public class WidthProperty { }
      public abstract Panel<CF> this[WidthProperty selector, int value] { get; }

      private static WindowTargetProperty _WindowTarget = new WindowTargetProperty();
      public static WindowTargetProperty WindowTarget { get { return _WindowTarget; } }
      public class WindowTargetProperty { }
      /// <summary>
      /// Takes an IWindowTarget, written with its full namespace.
      /// </summary>
      public abstract Panel<CF> this[WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value] { get; }
      #endregion // Generic


      #region ControlBase

      private static PaddingProperty _Padding = new PaddingProperty();
      public static PaddingProperty Padding { get { return _Padding; } }
      public class PaddingProperty { }
      /// <summary>
      /// Padding uses the same struct as Margin. These two overloads differ only in marker type, so
      /// swapping the markers compiles and sets the other spacing.
      /// </summary>
      public abstract Panel<CF> this[PaddingProperty selector, System.Windows.Forms.Padding value] { get; }

      private static ImeModeProperty _ImeMode = new ImeModeProperty();
      public static ImeModeProperty ImeMode { get { return _ImeMode; } }
      public class ImeModeProperty { }
      /// <summary>
      /// Takes the ImeMode enum, which selects the input method editor mode for text input.
      /// </summary>
      public abstract Panel<CF> this[ImeModeProperty selector, ImeMode value] { get; }
      #endregion // ControlBase



      #endregion // PROPERTIES



      #region EVENTS

      #region ScrollableControl

      /// <summary>
      /// Event selectors follow the same marker pattern, but the value is a delegate. Because the
      /// marker narrows the choice to a single overload, a lambda such as (s, e) =&gt; ... gets its
      /// delegate type, and with it the type of e, from that overload. Whether the override adds
      /// the handler or replaces an earlier one is up to the subclass.
      /// </summary>
      private static AutoSizeChangedEvent _AutoSizeChanged = new AutoSizeChangedEvent();
      public static AutoSizeChangedEvent AutoSizeChanged { get { return _AutoSizeChanged; } }
      public class AutoSizeChangedEvent { }
      public abstract Panel<CF> this[AutoSizeChangedEvent selector, System.EventHandler value] { get; }

      #endregion // ScrollableControl

      #region Control

      private static KeyUpEvent _KeyUp = new KeyUpEvent();
      public static KeyUpEvent KeyUp { get { return _KeyUp; } }
      public class KeyUpEvent { }
      /// <summary>
      /// KeyUp and KeyDown both take KeyEventHandler; KeyEventArgs supplies KeyCode, Modifiers and
      /// a settable Handled flag.
      /// </summary>
      public abstract Panel<CF> this[KeyUpEvent selector, System.Windows.Forms.KeyEventHandler value] { get; }

      private static KeyDownEvent _KeyDown = new KeyDownEvent();
      public static KeyDownEvent KeyDown { get { return _KeyDown; } }
      public class KeyDownEvent { }
      public abstract Panel<CF> this[KeyDownEvent selector, System.Windows.Forms.KeyEventHandler value] { get; }

      private static KeyPressEvent _KeyPress = new KeyPressEvent();
      public static KeyPressEvent KeyPress { get { return _KeyPress; } }
      public class KeyPressEvent { }
      /// <summary>
      /// KeyPressEventHandler receives KeyPressEventArgs, whose KeyChar is the character produced
      /// rather than the physical key.
      /// </summary>
      public abstract Panel<CF> this[KeyPressEvent selector, System.Windows.Forms.KeyPressEventHandler value] { get; }

      private static TextChangedEvent _TextChanged = new TextChangedEvent();
      public static TextChangedEvent TextChanged { get { return _TextChanged; } }
      public class TextChangedEvent { }
      public abstract Panel<CF> this[TextChangedEvent selector, System.EventHandler value] { get; }

      private static ScrollEvent _Scroll = new ScrollEvent();
      public static ScrollEvent Scroll { get { return _Scroll; } }
      public class ScrollEvent { }
      /// <summary>
      /// ScrollEventArgs reports OldValue, NewValue, the ScrollEventType and the ScrollOrientation.
      /// </summary>
      public abstract Panel<CF> this[ScrollEvent selector, System.Windows.Forms.ScrollEventHandler value] { get; }

      private static BackColorChangedEvent _BackColorChanged = new BackColorChangedEvent();
      public static BackColorChangedEvent BackColorChanged { get { return _BackColorChanged; } }
      public class BackColorChangedEvent { }
      /// <summary>
      /// The ...Changed selectors from here through VisibleChanged all take a plain EventHandler,
      /// so their handlers get only a sender and an EventArgs with no details about the new value.
      /// </summary>
      public abstract Panel<CF> this[BackColorChangedEvent selector, System.EventHandler value] { get; }

      private static BackgroundImageChangedEvent _BackgroundImageChanged = new BackgroundImageChangedEvent();
      public static BackgroundImageChangedEvent BackgroundImageChanged { get { return _BackgroundImageChanged; } }
      public class BackgroundImageChangedEvent { }
      public abstract Panel<CF> this[BackgroundImageChangedEvent selector, System.EventHandler value] { get; }

      private static BackgroundImageLayoutChangedEvent _BackgroundImageLayoutChanged = new BackgroundImageLayoutChangedEvent();
      public static BackgroundImageLayoutChangedEvent BackgroundImageLayoutChanged { get { return _BackgroundImageLayoutChanged; } }
      public class BackgroundImageLayoutChangedEvent { }
      public abstract Panel<CF> this[BackgroundImageLayoutChangedEvent selector, System.EventHandler value] { get; }

      private static BindingContextChangedEvent _BindingContextChanged = new BindingContextChangedEvent();
      public static BindingContextChangedEvent BindingContextChanged { get { return _BindingContextChanged; } }
      public class BindingContextChangedEvent { }
      public abstract Panel<CF> this[BindingContextChangedEvent selector, System.EventHandler value] { get; }

      private static CausesValidationChangedEvent _CausesValidationChanged = new CausesValidationChangedEvent();
      public static CausesValidationChangedEvent CausesValidationChanged { get { return _CausesValidationChanged; } }
      public class CausesValidationChangedEvent { }
      public abstract Panel<CF> this[CausesValidationChangedEvent selector, System.EventHandler value] { get; }

      private static ClientSizeChangedEvent _ClientSizeChanged = new ClientSizeChangedEvent();
      public static ClientSizeChangedEvent ClientSizeChanged { get { return _ClientSizeChanged; } }
      public class ClientSizeChangedEvent { }
      public abstract Panel<CF> this[ClientSizeChangedEvent selector, System.EventHandler value] { get; }

      private static ContextMenuChangedEvent _ContextMenuChanged = new ContextMenuChangedEvent();
      public static ContextMenuChangedEvent ContextMenuChanged { get { return _ContextMenuChanged; } }
      public class ContextMenuChangedEvent { }
      public abstract Panel<CF> this[ContextMenuChangedEvent selector, System.EventHandler value] { get; }

      private static ContextMenuStripChangedEvent _ContextMenuStripChanged = new ContextMenuStripChangedEvent();
      public static ContextMenuStripChangedEvent ContextMenuStripChanged { get { return _ContextMenuStripChanged; } }
      public class ContextMenuStripChangedEvent { }
      public abstract Panel<CF> this[ContextMenuStripChangedEvent selector, System.EventHandler value] { get; }

      private static CursorChangedEvent _CursorChanged = new CursorChangedEvent();
      public static CursorChangedEvent CursorChanged { get { return _CursorChanged; } }
      public class CursorChangedEvent { }
      public abstract Panel<CF> this[CursorChangedEvent selector, System.EventHandler value] { get; }

      private static DockChangedEvent _DockChanged = new DockChangedEvent();
      public static DockChangedEvent DockChanged { get { return _DockChanged; } }
      public class DockChangedEvent { }
      public abstract Panel<CF> this[DockChangedEvent selector, System.EventHandler value] { get; }

      private static EnabledChangedEvent _EnabledChanged = new EnabledChangedEvent();
      public static EnabledChangedEvent EnabledChanged { get { return _EnabledChanged; } }
      public class EnabledChangedEvent { }
      public abstract Panel<CF> this[EnabledChangedEvent selector, System.EventHandler value] { get; }

      private static FontChangedEvent _FontChanged = new FontChangedEvent();
      public static FontChangedEvent FontChanged { get { return _FontChanged; } }
      public class FontChangedEvent { }
      public abstract Panel<CF> this[FontChangedEvent selector, System.EventHandler value] { get; }

      private static ForeColorChangedEvent _ForeColorChanged = new ForeColorChangedEvent();
      public static ForeColorChangedEvent ForeColorChanged { get { return _ForeColorChanged; } }
      public class ForeColorChangedEvent { }
      public abstract Panel<CF> this[ForeColorChangedEvent selector, System.EventHandler value] { get; }

      private static LocationChangedEvent _LocationChanged = new LocationChangedEvent();
      public static LocationChangedEvent LocationChanged { get { return _LocationChanged; } }
      public class LocationChangedEvent { }
      public abstract Panel<CF> this[LocationChangedEvent selector, System.EventHandler value] { get; }

      private static MarginChangedEvent _MarginChanged = new MarginChangedEvent();
      public static MarginChangedEvent MarginChanged { get { return _MarginChanged; } }
      public class MarginChangedEvent { }
      public abstract Panel<CF> this[MarginChangedEvent selector, System.EventHandler value] { get; }

      private static RegionChangedEvent _RegionChanged = new RegionChangedEvent();
      public static RegionChangedEvent RegionChanged { get { return _RegionChanged; } }
      public class RegionChangedEvent { }
      public abstract Panel<CF> this[RegionChangedEvent selector, System.EventHandler value] { get; }

      private static RightToLeftChangedEvent _RightToLeftChanged = new RightToLeftChangedEvent();
      public static RightToLeftChangedEvent RightToLeftChanged { get { return _RightToLeftChanged; } }
      public class RightToLeftChangedEvent { }
      public abstract Panel<CF> this[RightToLeftChangedEvent selector, System.EventHandler value] { get; }

      private static SizeChangedEvent _SizeChanged = new SizeChangedEvent();
      public static SizeChangedEvent SizeChanged { get { return _SizeChanged; } }
      public class SizeChangedEvent { }
      public abstract Panel<CF> this[SizeChangedEvent selector, System.EventHandler value] { get; }

      private static TabIndexChangedEvent _TabIndexChanged = new TabIndexChangedEvent();
      public static TabIndexChangedEvent TabIndexChanged { get { return _TabIndexChanged; } }
      public class TabIndexChangedEvent { }
      public abstract Panel<CF> this[TabIndexChangedEvent selector, System.EventHandler value] { get; }

      private static TabStopChangedEvent _TabStopChanged = new TabStopChangedEvent();
      public static TabStopChangedEvent TabStopChanged { get { return _TabStopChanged; } }
      public class TabStopChangedEvent { }
      public abstract Panel<CF> this[TabStopChangedEvent selector, System.EventHandler value] { get; }

      private static VisibleChangedEvent _VisibleChanged = new VisibleChangedEvent();
      public static VisibleChangedEvent VisibleChanged { get { return _VisibleChanged; } }
      public class VisibleChangedEvent { }
      public abstract Panel<CF> this[VisibleChangedEvent selector, System.EventHandler value] { get; }

      private static ClickEvent _Click = new ClickEvent();
      public static ClickEvent Click { get { return _Click; } }
      public class ClickEvent { }
      /// <summary>
      /// Click takes a plain EventHandler with no mouse data; use the MouseClick selector further
      /// down when the button or position is needed.
      /// </summary>
      public abstract Panel<CF> this[ClickEvent selector, System.EventHandler value] { get; }

      private static ControlAddedEvent _ControlAdded = new ControlAddedEvent();
      public static ControlAddedEvent ControlAdded { get { return _ControlAdded; } }
      public class ControlAddedEvent { }
      /// <summary>
      /// ControlAdded and ControlRemoved take ControlEventHandler; ControlEventArgs.Control is the
      /// child control added or removed.
      /// </summary>
      public abstract Panel<CF> this[ControlAddedEvent selector, System.Windows.Forms.ControlEventHandler value] { get; }

      private static ControlRemovedEvent _ControlRemoved = new ControlRemovedEvent();
      public static ControlRemovedEvent ControlRemoved { get { return _ControlRemoved; } }
      public class ControlRemovedEvent { }
      public abstract Panel<CF> this[ControlRemovedEvent selector, System.Windows.Forms.ControlEventHandler value] { get; }

      private static DragDropEvent _DragDrop = new DragDropEvent();
      public static DragDropEvent DragDrop { get { return _DragDrop; } }
      public class DragDropEvent { }
      /// <summary>
      /// DragDrop, DragEnter and DragOver take DragEventHandler; DragEventArgs exposes the dragged
      /// Data and a settable Effect.
      /// </summary>
      public abstract Panel<CF> this[DragDropEvent selector, System.Windows.Forms.DragEventHandler value] { get; }

      private static DragEnterEvent _DragEnter = new DragEnterEvent();
      public static DragEnterEvent DragEnter { get { return _DragEnter; } }
      public class DragEnterEvent { }
      public abstract Panel<CF> this[DragEnterEvent selector, System.Windows.Forms.DragEventHandler value] { get; }

      private static DragOverEvent _DragOver = new DragOverEvent();
      public static DragOverEvent DragOver { get { return _DragOver; } }
      public class DragOverEvent { }
      public abstract Panel<CF> this[DragOverEvent selector, System.Windows.Forms.DragEventHandler value] { get; }

      private static DragLeaveEvent _DragLeave = new DragLeaveEvent();
      public static DragLeaveEvent DragLeave { get { return _DragLeave; } }
      public class DragLeaveEvent { }
      /// <summary>
      /// DragLeave, unlike the three drag selectors above, takes a plain EventHandler, so its
      /// handler gets no drag data.
      /// </summary>
      public abstract Panel<CF> this[DragLeaveEvent selector, System.EventHandler value] { get; }

      private static GiveFeedbackEvent _GiveFeedback = new GiveFeedbackEvent();
      public static GiveFeedbackEvent GiveFeedback { get { return _GiveFeedback; } }
      public class GiveFeedbackEvent { }
      /// <summary>
      /// GiveFeedbackEventArgs carries the current drag Effect and a UseDefaultCursors flag.
      /// </summary>
      public abstract Panel<CF> this[GiveFeedbackEvent selector, System.Windows.Forms.GiveFeedbackEventHandler value] { get; }

      private static HandleCreatedEvent _HandleCreated = new HandleCreatedEvent();
      public static HandleCreatedEvent HandleCreated { get { return _HandleCreated; } }
      public class HandleCreatedEvent { }
      /// <summary>
      /// HandleCreated and HandleDestroyed take plain EventHandler delegates and report the
      /// creation and destruction of the control's window handle.
      /// </summary>
      public abstract Panel<CF> this[HandleCreatedEvent selector, System.EventHandler value] { get; }

      private static HandleDestroyedEvent _HandleDestroyed = new HandleDestroyedEvent();
      public static HandleDestroyedEvent HandleDestroyed { get { return _HandleDestroyed; } }
      public class HandleDestroyedEvent { }
      public abstract Panel<CF> this[HandleDestroyedEvent selector, System.EventHandler value] { get; }

      private static HelpRequestedEvent _HelpRequested = new HelpRequestedEvent();
      public static HelpRequestedEvent HelpRequested { get { return _HelpRequested; } }
      public class HelpRequestedEvent { }
      /// <summary>
      /// HelpEventArgs supplies MousePos and a settable Handled flag.
      /// </summary>
      public abstract Panel<CF> this[HelpRequestedEvent selector, System.Windows.Forms.HelpEventHandler value] { get; }

      private static InvalidatedEvent _Invalidated = new InvalidatedEvent();
      public static InvalidatedEvent Invalidated { get { return _Invalidated; } }
      public class InvalidatedEvent { }
      /// <summary>
      /// InvalidateEventArgs.InvalidRect is the area that was marked for repainting.
      /// </summary>
      public abstract Panel<CF> this[InvalidatedEvent selector, System.Windows.Forms.InvalidateEventHandler value] { get; }

      private static PaddingChangedEvent _PaddingChanged = new PaddingChangedEvent();
      public static PaddingChangedEvent PaddingChanged { get { return _PaddingChanged; } }
      public class PaddingChangedEvent { }
      public abstract Panel<CF> this[PaddingChangedEvent selector, System.EventHandler value] { get; }

      private static PaintEvent _Paint = new PaintEvent();
      public static PaintEvent Paint { get { return _Paint; } }
      public class PaintEvent { }
      /// <summary>
      /// PaintEventArgs supplies the Graphics to draw with and the ClipRectangle that needs
      /// repainting.
      /// </summary>
      public abstract Panel<CF> this[PaintEvent selector, System.Windows.Forms.PaintEventHandler value] { get; }

      private static QueryContinueDragEvent _QueryContinueDrag = new QueryContinueDragEvent();
      public static QueryContinueDragEvent QueryContinueDrag { get { return _QueryContinueDrag; } }
      public class QueryContinueDragEvent { }
      /// <summary>
      /// QueryContinueDragEventArgs has a settable Action that decides whether the drag continues,
      /// drops or cancels.
      /// </summary>
      public abstract Panel<CF> this[QueryContinueDragEvent selector, System.Windows.Forms.QueryContinueDragEventHandler value] { get; }

      private static QueryAccessibilityHelpEvent _QueryAccessibilityHelp = new QueryAccessibilityHelpEvent();
      public static QueryAccessibilityHelpEvent QueryAccessibilityHelp { get { return _QueryAccessibilityHelp; } }
      public class QueryAccessibilityHelpEvent { }
      /// <summary>
      /// Takes QueryAccessibilityHelpEventHandler, whose event arguments carry accessibility help
      /// details.
      /// </summary>
      public abstract Panel<CF> this[QueryAccessibilityHelpEvent selector, System.Windows.Forms.QueryAccessibilityHelpEventHandler value] { get; }

      private static DoubleClickEvent _DoubleClick = new DoubleClickEvent();
      public static DoubleClickEvent DoubleClick { get { return _DoubleClick; } }
      public class DoubleClickEvent { }
      public abstract Panel<CF> this[DoubleClickEvent selector, System.EventHandler value] { get; }

      private static EnterEvent _Enter = new EnterEvent();
      public static EnterEvent Enter { get { return _Enter; } }
      public class EnterEvent { }
      public abstract Panel<CF> this[EnterEvent selector, System.EventHandler value] { get; }

      private static GotFocusEvent _GotFocus = new GotFocusEvent();
      public static GotFocusEvent GotFocus { get { return _GotFocus; } }
      public class GotFocusEvent { }
      public abstract Panel<CF> this[GotFocusEvent selector, System.EventHandler value] { get; }

      private static LayoutEvent _Layout = new LayoutEvent();
      public static LayoutEvent Layout { get { return _Layout; } }
      public class LayoutEvent { }
      /// <summary>
      /// LayoutEventArgs names the AffectedControl and the AffectedProperty that caused the layout
      /// pass.
      /// </summary>
      public abstract Panel<CF> this[LayoutEvent selector, System.Windows.Forms.LayoutEventHandler value] { get; }

      private static LeaveEvent _Leave = new LeaveEvent();
      public static LeaveEvent Leave { get { return _Leave; } }
      public class LeaveEvent { }
      public abstract Panel<CF> this[LeaveEvent selector, System.EventHandler value] { get; }

      private static LostFocusEvent _LostFocus = new LostFocusEvent();
      public static LostFocusEvent LostFocus { get { return _LostFocus; } }
      public class LostFocusEvent { }
      public abstract Panel<CF> this[LostFocusEvent selector, System.EventHandler value] { get; }

      private static MouseClickEvent _MouseClick = new MouseClickEvent();
      public static MouseClickEvent MouseClick { get { return _MouseClick; } }
      public class MouseClickEvent { }
      /// <summary>
      /// The mouse selectors that take MouseEventHandler (MouseClick, MouseDoubleClick, MouseDown,
      /// MouseMove, MouseUp, MouseWheel) receive Button, X, Y, Clicks and Delta. MouseEnter,
      /// MouseLeave and MouseHover take a plain EventHandler with no position.
      /// </summary>
      public abstract Panel<CF> this[MouseClickEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }

      private static MouseDoubleClickEvent _MouseDoubleClick = new MouseDoubleClickEvent();
      public static MouseDoubleClickEvent MouseDoubleClick { get { return _MouseDoubleClick; } }
      public class MouseDoubleClickEvent { }
      public abstract Panel<CF> this[MouseDoubleClickEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }

      private static MouseCaptureChangedEvent _MouseCaptureChanged = new MouseCaptureChangedEvent();
      public static MouseCaptureChangedEvent MouseCaptureChanged { get { return _MouseCaptureChanged; } }
      public class MouseCaptureChangedEvent { }
      public abstract Panel<CF> this[MouseCaptureChangedEvent selector, System.EventHandler value] { get; }

      private static MouseDownEvent _MouseDown = new MouseDownEvent();
      public static MouseDownEvent MouseDown { get { return _MouseDown; } }
      public class MouseDownEvent { }
      public abstract Panel<CF> this[MouseDownEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }

      private static MouseEnterEvent _MouseEnter = new MouseEnterEvent();
      public static MouseEnterEvent MouseEnter { get { return _MouseEnter; } }
      public class MouseEnterEvent { }
      public abstract Panel<CF> this[MouseEnterEvent selector, System.EventHandler value] { get; }

      private static MouseLeaveEvent _MouseLeave = new MouseLeaveEvent();
      public static MouseLeaveEvent MouseLeave { get { return _MouseLeave; } }
      public class MouseLeaveEvent { }
      public abstract Panel<CF> this[MouseLeaveEvent selector, System.EventHandler value] { get; }

      private static MouseHoverEvent _MouseHover = new MouseHoverEvent();
      public static MouseHoverEvent MouseHover { get { return _MouseHover; } }
      public class MouseHoverEvent { }
      public abstract Panel<CF> this[MouseHoverEvent selector, System.EventHandler value] { get; }

      private static MouseMoveEvent _MouseMove = new MouseMoveEvent();
      public static MouseMoveEvent MouseMove { get { return _MouseMove; } }
      public class MouseMoveEvent { }
      public abstract Panel<CF> this[MouseMoveEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }

      private static MouseUpEvent _MouseUp = new MouseUpEvent();
      public static MouseUpEvent MouseUp { get { return _MouseUp; } }
      public class MouseUpEvent { }
      public abstract Panel<CF> this[MouseUpEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }

      private static MouseWheelEvent _MouseWheel = new MouseWheelEvent();
      public static MouseWheelEvent MouseWheel { get { return _MouseWheel; } }
      public class MouseWheelEvent { }
      /// <summary>
      /// For the wheel, MouseEventArgs.Delta is signed and moves in steps of 120 per detent, so two
      /// detents in one event give 240 or -240.
      /// </summary>
      public abstract Panel<CF> this[MouseWheelEvent selector, System.Windows.Forms.MouseEventHandler value] { get; }

      private static MoveEvent _Move = new MoveEvent();
      public static MoveEvent Move { get { return _Move; } }
      public class MoveEvent { }
      public abstract Panel<CF> this[MoveEvent selector, System.EventHandler value] { get; }

      private static PreviewKeyDownEvent _PreviewKeyDown = new PreviewKeyDownEvent();
      public static PreviewKeyDownEvent PreviewKeyDown { get { return _PreviewKeyDown; } }
      public class PreviewKeyDownEvent { }
      /// <summary>
      /// PreviewKeyDownEventArgs has a settable IsInputKey flag.
      /// </summary>
      public abstract Panel<CF> this[PreviewKeyDownEvent selector, System.Windows.Forms.PreviewKeyDownEventHandler value] { get; }

      private static ResizeEvent _Resize = new ResizeEvent();
      public static ResizeEvent Resize { get { return _Resize; } }
      public class ResizeEvent { }
      public abstract Panel<CF> this[ResizeEvent selector, System.EventHandler value] { get; }

      private static ChangeUICuesEvent _ChangeUICues = new ChangeUICuesEvent();
      public static ChangeUICuesEvent ChangeUICues { get { return _ChangeUICues; } }
      public class ChangeUICuesEvent { }
      /// <summary>
      /// UICuesEventArgs reports which keyboard cues, such as focus rectangles or mnemonic
      /// underlines, changed.
      /// </summary>
      public abstract Panel<CF> this[ChangeUICuesEvent selector, System.Windows.Forms.UICuesEventHandler value] { get; }

      private static StyleChangedEvent _StyleChanged = new StyleChangedEvent();
      public static StyleChangedEvent StyleChanged { get { return _StyleChanged; } }
      public class StyleChangedEvent { }
      public abstract Panel<CF> this[StyleChangedEvent selector, System.EventHandler value] { get; }

      private static SystemColorsChangedEvent _SystemColorsChanged = new SystemColorsChangedEvent();
      public static SystemColorsChangedEvent SystemColorsChanged { get { return _SystemColorsChanged; } }
      public class SystemColorsChangedEvent { }
      public abstract Panel<CF> this[SystemColorsChangedEvent selector, System.EventHandler value] { get; }

      private static ValidatingEvent _Validating = new ValidatingEvent();
      public static ValidatingEvent Validating { get { return _Validating; } }
      public class ValidatingEvent { }
      /// <summary>
      /// Validating takes CancelEventHandler from System.ComponentModel; CancelEventArgs has a
      /// settable Cancel flag, while Validated below takes a plain EventHandler.
      /// </summary>
      public abstract Panel<CF> this[ValidatingEvent selector, System.ComponentModel.CancelEventHandler value] { get; }

      private static ValidatedEvent _Validated = new ValidatedEvent();
      public static ValidatedEvent Validated { get { return _Validated; } }
      public class ValidatedEvent { }
      public abstract Panel<CF> this[ValidatedEvent selector, System.EventHandler value] { get; }
      #endregion // Control


      #region Control

      private static ParentChangedEvent _ParentChanged = new ParentChangedEvent();
      public static ParentChangedEvent ParentChanged { get { return _ParentChanged; } }
      public class ParentChangedEvent { }
      /// <summary>
      /// Takes a plain EventHandler; the Parent selector above is the matching property.
      /// </summary>
      public abstract Panel<CF> this[ParentChangedEvent selector, System.EventHandler value] { get; }
      #endregion // Control

      #region Control

      private static ImeModeChangedEvent _ImeModeChanged = new ImeModeChangedEvent();
      public static ImeModeChangedEvent ImeModeChanged { get { return _ImeModeChanged; } }
      public class ImeModeChangedEvent { }
      /// <summary>
      /// Takes a plain EventHandler; the ImeMode selector above is the matching property.
      /// </summary>
      public abstract Panel<CF> this[ImeModeChangedEvent selector, System.EventHandler value] { get; }
      #endregion // Control

      #region Component

      private static DisposedEvent _Disposed = new DisposedEvent();
      public static DisposedEvent Disposed { get { return _Disposed; } }
      public class DisposedEvent { }
      /// <summary>
      /// Disposed takes a plain EventHandler; its handler receives the disposed component as the
      /// sender.
      /// </summary>
      public abstract Panel<CF> this[DisposedEvent selector, System.EventHandler value] { get; }

      #endregion // Component
      #endregion EVENTS

   }

}
