/*
 * Declares a fluent, strongly typed builder for label settings. Each settable property and each
 * event gets a static marker object and a matching abstract two-argument indexer, so callers can
 * write chains such as label[Label.Text, "Name:"][Label.Width, 80][Label.Click, handler]. The
 * compiler picks the indexer overload from the marker's compile-time type, and then checks the
 * second argument's type against the setting it names, so a string cannot be passed where a Color
 * is expected. Each indexer returns a Label, which is what lets the next bracket follow. The class
 * only declares this shape; the concrete subclass decides how each setting is stored or applied,
 * and the one implemented member is a width-and-height shortcut built on two of the abstract
 * indexers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using melretix;
using melretix.Application;

namespace melretix.Application.InterfaceBuilder
{
	/// <summary>
	/// strongly typed builder for System.Windows.Forms.Label
	/// </summary>
	
	public abstract class Label : Control
	{
		/// <summary>
		/// Shortcut for a fixed size: label[120, 24] gives the same result as label[Label.AutoSize,
		/// false][Label.Size, new System.Drawing.Size(120, 24)]. It is virtual, so a subclass may
		/// replace this expansion. It has no setter; like every indexer here, its value is the
		/// Label on which the chain continues.
		/// </summary>
		public virtual Label this[int width, int height]
      {
         // Width and height are not checked here. Zero or negative numbers go into the Size struct
         // unchanged, and their meaning is left to the implementing indexers.
         get
         {
            // AutoSize is switched off before the size is given. On a WinForms label, AutoSize
            // true makes the control take its size from its content, so a size set while it is on
            // may not stay. Chains are evaluated left to right, and the second bracket runs on
            // whatever Label the first one returned. If an implementation returns a new object
            // rather than this, the size lands on that new object. The drawing struct is named in
            // full so it is not confused with the static Size marker used as the first index.
            return this[AutoSize,false][Size, new System.Drawing.Size(width,height)];
         }
      }
		/// <summary>
		/// Each setting below repeats this marker pattern. A read-only static property exposes one
		/// shared instance, held in a static field that is initialized once with the type. The
		/// instance carries no data; only its type matters, because the compiler uses it to choose
		/// the indexer overload. Any number of builders can share it.
		/// </summary>
		public static AutoSizeProperty AutoSize { get { return _AutoSize; } } static AutoSizeProperty _AutoSize = new AutoSizeProperty();
		/// <summary>
		/// Has no members and serves only as a distinct type. One class per setting is needed
		/// because settings with the same value type, such as AutoSize and TabStop (both bool),
		/// could not otherwise be told apart by overload resolution.
		/// </summary>
		public class AutoSizeProperty {}
    /// <summary>
    /// Setting indexers take the marker first and the new value second, and return a Label so
    /// another bracket can follow. There is no setter, so a value is applied through the getter, by
    /// whatever the subclass puts there. Overloads are chosen by the static type of the first
    /// argument, so even a null of this marker type still selects this overload.
    /// </summary>
    public abstract Label this[AutoSizeProperty selector, bool value] {get;}
    
		public static AutoEllipsisProperty AutoEllipsis { get { return _AutoEllipsis; } } static AutoEllipsisProperty _AutoEllipsis = new AutoEllipsisProperty();
		public class AutoEllipsisProperty {}
    /// <summary>
    /// Shares the bool value type with AutoSize, TabStop, UseMnemonic, Enabled, Visible and others.
    /// Only the marker keeps these overloads apart, so passing the wrong marker still compiles and
    /// changes a different flag.
    /// </summary>
    public abstract Label this[AutoEllipsisProperty selector, bool value] {get;}
    
		public static BackgroundImageProperty BackgroundImage { get { return _BackgroundImage; } } static BackgroundImageProperty _BackgroundImage = new BackgroundImageProperty();
		public class BackgroundImageProperty {}
    /// <summary>
    /// Takes the same System.Drawing.Image type as the Image setting further down, and the compiler
    /// accepts either marker with it. This class holds no instance fields, so keeping and disposing
    /// the image is up to the implementation.
    /// </summary>
    public abstract Label this[BackgroundImageProperty selector, System.Drawing.Image value] {get;}
    
		public static BackgroundImageLayoutProperty BackgroundImageLayout { get { return _BackgroundImageLayout; } } static BackgroundImageLayoutProperty _BackgroundImageLayout = new BackgroundImageLayoutProperty();
		public class BackgroundImageLayoutProperty {}
    /// <summary>
    /// The value is the WinForms ImageLayout enum, which says how the background image is placed:
    /// tiled, centred, stretched or zoomed.
    /// </summary>
    public abstract Label this[BackgroundImageLayoutProperty selector, ImageLayout value] {get;}
    
		public static BorderStyleProperty BorderStyle { get { return _BorderStyle; } } static BorderStyleProperty _BorderStyle = new BorderStyleProperty();
		public class BorderStyleProperty {}
    /// <summary>
    /// In a parameter-type position, BorderStyle resolves to the WinForms enum and not to the
    /// static marker property of the same name, because that position looks up types only. The same
    /// holds for FlatStyle, ImeMode, AccessibleRole and RightToLeft below.
    /// </summary>
    public abstract Label this[BorderStyleProperty selector, BorderStyle value] {get;}
    
		public static FlatStyleProperty FlatStyle { get { return _FlatStyle; } } static FlatStyleProperty _FlatStyle = new FlatStyleProperty();
		public class FlatStyleProperty {}
    /// <summary>
    /// FlatStyle here is the WinForms enum type. The marker is reached through the static property
    /// Label.FlatStyle of the same name.
    /// </summary>
    public abstract Label this[FlatStyleProperty selector, FlatStyle value] {get;}
    
		public static ImageProperty Image { get { return _Image; } } static ImageProperty _Image = new ImageProperty();
		public class ImageProperty {}
    /// <summary>
    /// The foreground image, as distinct from BackgroundImage above. The value type is the same, so
    /// the marker alone decides which one is set.
    /// </summary>
    public abstract Label this[ImageProperty selector, System.Drawing.Image value] {get;}
    
		public static ImageIndexProperty ImageIndex { get { return _ImageIndex; } } static ImageIndexProperty _ImageIndex = new ImageIndexProperty();
		public class ImageIndexProperty {}
    /// <summary>
    /// On a WinForms label, ImageIndex and ImageKey are two ways of picking an entry from
    /// ImageList, by position or by key. Setting one clears the other, so when both are applied in
    /// a chain, the later bracket decides.
    /// </summary>
    public abstract Label this[ImageIndexProperty selector, int value] {get;}
    
		public static ImageKeyProperty ImageKey { get { return _ImageKey; } } static ImageKeyProperty _ImageKey = new ImageKeyProperty();
		public class ImageKeyProperty {}
    /// <summary>
    /// The key-based form of image selection. A null or empty string is passed on unchanged.
    /// </summary>
    public abstract Label this[ImageKeyProperty selector, string value] {get;}
    
		public static ImageListProperty ImageList { get { return _ImageList; } } static ImageListProperty _ImageList = new ImageListProperty();
		public class ImageListProperty {}
    /// <summary>
    /// Supplies the list that ImageIndex and ImageKey select from. Those two settings only have an
    /// image to point at once a list is present.
    /// </summary>
    public abstract Label this[ImageListProperty selector, System.Windows.Forms.ImageList value] {get;}
    
		public static ImageAlignProperty ImageAlign { get { return _ImageAlign; } } static ImageAlignProperty _ImageAlign = new ImageAlignProperty();
		public class ImageAlignProperty {}
    /// <summary>
    /// Takes ContentAlignment, the same type as TextAlign below. Image and text can be aligned
    /// separately, and a swapped marker still compiles.
    /// </summary>
    public abstract Label this[ImageAlignProperty selector, ContentAlignment value] {get;}
    
		public static ImeModeProperty ImeMode { get { return _ImeMode; } } static ImeModeProperty _ImeMode = new ImeModeProperty();
		public class ImeModeProperty {}
    /// <summary>
    /// The value is the WinForms ImeMode enum, which controls the input method editor state while
    /// the control has focus.
    /// </summary>
    public abstract Label this[ImeModeProperty selector, ImeMode value] {get;}
    
		public static TabStopProperty TabStop { get { return _TabStop; } } static TabStopProperty _TabStop = new TabStopProperty();
		public class TabStopProperty {}
    /// <summary>
    /// Another bool setting. On a WinForms label, TabStop governs keyboard tab navigation, and
    /// TabIndex further down sets its order.
    /// </summary>
    public abstract Label this[TabStopProperty selector, bool value] {get;}
    
		public static TextAlignProperty TextAlign { get { return _TextAlign; } } static TextAlignProperty _TextAlign = new TextAlignProperty();
		public class TextAlignProperty {}
    /// <summary>
    /// Alignment of the text within the label's bounds, using the same ContentAlignment values as
    /// ImageAlign.
    /// </summary>
    public abstract Label this[TextAlignProperty selector, ContentAlignment value] {get;}
    
		public static TextProperty Text { get { return _Text; } } static TextProperty _Text = new TextProperty();
		public class TextProperty {}
    /// <summary>
    /// A null or empty string is passed on unchanged. How an ampersand inside the text is shown
    /// depends on UseMnemonic below.
    /// </summary>
    public abstract Label this[TextProperty selector, string value] {get;}
    
		public static UseCompatibleTextRenderingProperty UseCompatibleTextRendering { get { return _UseCompatibleTextRendering; } } static UseCompatibleTextRenderingProperty _UseCompatibleTextRendering = new UseCompatibleTextRenderingProperty();
		public class UseCompatibleTextRenderingProperty {}
    /// <summary>
    /// Chooses between the two WinForms text-rendering paths. On a WinForms label, a change can
    /// alter measured text width and so the size AutoSize produces.
    /// </summary>
    public abstract Label this[UseCompatibleTextRenderingProperty selector, bool value] {get;}
    
		public static UseMnemonicProperty UseMnemonic { get { return _UseMnemonic; } } static UseMnemonicProperty _UseMnemonic = new UseMnemonicProperty();
		public class UseMnemonicProperty {}
    /// <summary>
    /// When true on a WinForms label, "&amp;Name" underlines N as an access key instead of showing
    /// the ampersand. When false, the ampersand is printed literally.
    /// </summary>
    public abstract Label this[UseMnemonicProperty selector, bool value] {get;}
    
		/// <summary>
		/// The accessibility settings begin here. The three string ones share their value type with
		/// Text and Name, so again only the marker keeps them apart.
		/// </summary>
		public static AccessibleDefaultActionDescriptionProperty AccessibleDefaultActionDescription { get { return _AccessibleDefaultActionDescription; } } static AccessibleDefaultActionDescriptionProperty _AccessibleDefaultActionDescription = new AccessibleDefaultActionDescriptionProperty();
		public class AccessibleDefaultActionDescriptionProperty {}
    public abstract Label this[AccessibleDefaultActionDescriptionProperty selector, string value] {get;}
    
		public static AccessibleDescriptionProperty AccessibleDescription { get { return _AccessibleDescription; } } static AccessibleDescriptionProperty _AccessibleDescription = new AccessibleDescriptionProperty();
		public class AccessibleDescriptionProperty {}
    public abstract Label this[AccessibleDescriptionProperty selector, string value] {get;}
    
		public static AccessibleNameProperty AccessibleName { get { return _AccessibleName; } } static AccessibleNameProperty _AccessibleName = new AccessibleNameProperty();
		public class AccessibleNameProperty {}
    /// <summary>
    /// The name reported to accessibility clients. It is independent of the Name setting further
    /// down, which identifies the control in code.
    /// </summary>
    public abstract Label this[AccessibleNameProperty selector, string value] {get;}
    
		public static AccessibleRoleProperty AccessibleRole { get { return _AccessibleRole; } } static AccessibleRoleProperty _AccessibleRole = new AccessibleRoleProperty();
		public class AccessibleRoleProperty {}
    /// <summary>
    /// AccessibleRole here is the WinForms enum, resolved as a type despite the static marker
    /// property of the same name.
    /// </summary>
    public abstract Label this[AccessibleRoleProperty selector, AccessibleRole value] {get;}
    
		public static AllowDropProperty AllowDrop { get { return _AllowDrop; } } static AllowDropProperty _AllowDrop = new AllowDropProperty();
		public class AllowDropProperty {}
    /// <summary>
    /// On a WinForms control, this must be true before the DragDrop, DragEnter and DragOver events
    /// registered further down are raised for drops onto the control.
    /// </summary>
    public abstract Label this[AllowDropProperty selector, bool value] {get;}
    
		public static AnchorProperty Anchor { get { return _Anchor; } } static AnchorProperty _Anchor = new AnchorProperty();
		public class AnchorProperty {}
    /// <summary>
    /// AnchorStyles is a flags enum, so several edges are combined with |, for example
    /// AnchorStyles.Top | AnchorStyles.Left. When Dock is also set on a WinForms control, docking
    /// takes precedence.
    /// </summary>
    public abstract Label this[AnchorProperty selector, AnchorStyles value] {get;}
    
		public static AutoScrollOffsetProperty AutoScrollOffset { get { return _AutoScrollOffset; } } static AutoScrollOffsetProperty _AutoScrollOffset = new AutoScrollOffsetProperty();
		public class AutoScrollOffsetProperty {}
    /// <summary>
    /// A System.Drawing.Point offset passed on unchanged. Negative coordinates are not rejected
    /// here.
    /// </summary>
    public abstract Label this[AutoScrollOffsetProperty selector, System.Drawing.Point value] {get;}
    
		public static BackColorProperty BackColor { get { return _BackColor; } } static BackColorProperty _BackColor = new BackColorProperty();
		public class BackColorProperty {}
    public abstract Label this[BackColorProperty selector, System.Drawing.Color value] {get;}
    
		public static BindingContextProperty BindingContext { get { return _BindingContext; } } static BindingContextProperty _BindingContext = new BindingContextProperty();
		public class BindingContextProperty {}
    /// <summary>
    /// Takes a WinForms BindingContext object, which a WinForms control otherwise inherits from its
    /// parent.
    /// </summary>
    public abstract Label this[BindingContextProperty selector, System.Windows.Forms.BindingContext value] {get;}
    
		public static BoundsProperty Bounds { get { return _Bounds; } } static BoundsProperty _Bounds = new BoundsProperty();
		public class BoundsProperty {}
    /// <summary>
    /// Bounds covers location and size together, so it overlaps Location, Size, Left, Top, Width
    /// and Height. Brackets run left to right, so where settings overlap, the later one in a chain
    /// is applied last.
    /// </summary>
    public abstract Label this[BoundsProperty selector, System.Drawing.Rectangle value] {get;}
    
		public static CaptureProperty Capture { get { return _Capture; } } static CaptureProperty _Capture = new CaptureProperty();
		public class CaptureProperty {}
    public abstract Label this[CaptureProperty selector, bool value] {get;}
    
		public static CausesValidationProperty CausesValidation { get { return _CausesValidation; } } static CausesValidationProperty _CausesValidation = new CausesValidationProperty();
		public class CausesValidationProperty {}
    /// <summary>
    /// On WinForms, this flag decides whether moving focus onto the control raises Validating and
    /// Validated on the control that is losing focus. It pairs with the two validation events at
    /// the end of this class.
    /// </summary>
    public abstract Label this[CausesValidationProperty selector, bool value] {get;}
    
		public static ClientSizeProperty ClientSize { get { return _ClientSize; } } static ClientSizeProperty _ClientSize = new ClientSizeProperty();
		public class ClientSizeProperty {}
    /// <summary>
    /// ClientSize excludes the border area, while Size includes it. When both appear in one chain,
    /// the one applied last decides.
    /// </summary>
    public abstract Label this[ClientSizeProperty selector, System.Drawing.Size value] {get;}
    
		public static ContextMenuProperty ContextMenu { get { return _ContextMenu; } } static ContextMenuProperty _ContextMenu = new ContextMenuProperty();
		public class ContextMenuProperty {}
    /// <summary>
    /// Takes the older WinForms ContextMenu type. ContextMenuStrip below takes the strip-based
    /// menu, and each has its own marker and indexer.
    /// </summary>
    public abstract Label this[ContextMenuProperty selector, System.Windows.Forms.ContextMenu value] {get;}
    
		public static ContextMenuStripProperty ContextMenuStrip { get { return _ContextMenuStrip; } } static ContextMenuStripProperty _ContextMenuStrip = new ContextMenuStripProperty();
		public class ContextMenuStripProperty {}
    public abstract Label this[ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value] {get;}
    
		public static CursorProperty Cursor { get { return _Cursor; } } static CursorProperty _Cursor = new CursorProperty();
		public class CursorProperty {}
    public abstract Label this[CursorProperty selector, System.Windows.Forms.Cursor value] {get;}
    
		public static DockProperty Dock { get { return _Dock; } } static DockProperty _Dock = new DockProperty();
		public class DockProperty {}
    /// <summary>
    /// DockStyle attaches the control to an edge of its parent or fills it. On a WinForms control,
    /// docking overrides Anchor and any explicit location or size along the docked axis.
    /// </summary>
    public abstract Label this[DockProperty selector, DockStyle value] {get;}
    
		public static EnabledProperty Enabled { get { return _Enabled; } } static EnabledProperty _Enabled = new EnabledProperty();
		public class EnabledProperty {}
    public abstract Label this[EnabledProperty selector, bool value] {get;}
    
		public static FontProperty Font { get { return _Font; } } static FontProperty _Font = new FontProperty();
		public class FontProperty {}
    /// <summary>
    /// The System.Drawing.Font is passed as a reference. Reusing one font across builders means
    /// they share the same object.
    /// </summary>
    public abstract Label this[FontProperty selector, System.Drawing.Font value] {get;}
    
		public static ForeColorProperty ForeColor { get { return _ForeColor; } } static ForeColorProperty _ForeColor = new ForeColorProperty();
		public class ForeColorProperty {}
    public abstract Label this[ForeColorProperty selector, System.Drawing.Color value] {get;}
    
		public static HeightProperty Height { get { return _Height; } } static HeightProperty _Height = new HeightProperty();
		public class HeightProperty {}
    /// <summary>
    /// Height, Width, Left and Top each set a single component of Bounds. Combining them with Size
    /// or Location in one chain follows the left-to-right order noted above.
    /// </summary>
    public abstract Label this[HeightProperty selector, int value] {get;}
    
		public static IsAccessibleProperty IsAccessible { get { return _IsAccessible; } } static IsAccessibleProperty _IsAccessible = new IsAccessibleProperty();
		public class IsAccessibleProperty {}
    public abstract Label this[IsAccessibleProperty selector, bool value] {get;}
    
		public static LeftProperty Left { get { return _Left; } } static LeftProperty _Left = new LeftProperty();
		public class LeftProperty {}
    public abstract Label this[LeftProperty selector, int value] {get;}
    
		public static LocationProperty Location { get { return _Location; } } static LocationProperty _Location = new LocationProperty();
		public class LocationProperty {}
    /// <summary>
    /// Sets the top-left corner in the parent's coordinates. Left and Top set the same point one
    /// axis at a time.
    /// </summary>
    public abstract Label this[LocationProperty selector, System.Drawing.Point value] {get;}
    
		public static MarginProperty Margin { get { return _Margin; } } static MarginProperty _Margin = new MarginProperty();
		public class MarginProperty {}
    /// <summary>
    /// Margin and Padding both take the WinForms Padding struct. Margin is the space outside the
    /// control, Padding the space inside it, and only the marker tells them apart.
    /// </summary>
    public abstract Label this[MarginProperty selector, System.Windows.Forms.Padding value] {get;}
    
		public static MaximumSizeProperty MaximumSize { get { return _MaximumSize; } } static MaximumSizeProperty _MaximumSize = new MaximumSizeProperty();
		public class MaximumSizeProperty {}
    public abstract Label this[MaximumSizeProperty selector, System.Drawing.Size value] {get;}
    
		public static MinimumSizeProperty MinimumSize { get { return _MinimumSize; } } static MinimumSizeProperty _MinimumSize = new MinimumSizeProperty();
		public class MinimumSizeProperty {}
    /// <summary>
    /// MinimumSize and MaximumSize bound whatever Size, Bounds or AutoSize later produce on a
    /// WinForms control. A zero component in either means no limit on that axis.
    /// </summary>
    public abstract Label this[MinimumSizeProperty selector, System.Drawing.Size value] {get;}
    
		public static NameProperty Name { get { return _Name; } } static NameProperty _Name = new NameProperty();
		public class NameProperty {}
    /// <summary>
    /// The control's name, which is separate from AccessibleName and from the displayed Text.
    /// </summary>
    public abstract Label this[NameProperty selector, string value] {get;}
    
		public static ParentProperty Parent { get { return _Parent; } } static ParentProperty _Parent = new ParentProperty();
		public class ParentProperty {}
    /// <summary>
    /// The parameter is the WinForms Control type, named in full so it is not read as this
    /// builder's own base class. Only a real control can be passed here, not a builder.
    /// </summary>
    public abstract Label this[ParentProperty selector, System.Windows.Forms.Control value] {get;}
    
		public static RegionProperty Region { get { return _Region; } } static RegionProperty _Region = new RegionProperty();
		public class RegionProperty {}
    public abstract Label this[RegionProperty selector, System.Drawing.Region value] {get;}
    
		public static RightToLeftProperty RightToLeft { get { return _RightToLeft; } } static RightToLeftProperty _RightToLeft = new RightToLeftProperty();
		public class RightToLeftProperty {}
    /// <summary>
    /// RightToLeft here is the WinForms tri-state enum (Yes, No, Inherit), resolved as a type
    /// rather than as the marker property.
    /// </summary>
    public abstract Label this[RightToLeftProperty selector, RightToLeft value] {get;}
    
		public static SiteProperty Site { get { return _Site; } } static SiteProperty _Site = new SiteProperty();
		public class SiteProperty {}
    public abstract Label this[SiteProperty selector, System.ComponentModel.ISite value] {get;}
    
		public static SizeProperty Size { get { return _Size; } } static SizeProperty _Size = new SizeProperty();
		public class SizeProperty {}
    /// <summary>
    /// This is the overload the width-and-height shortcut at the top of the class calls second,
    /// after switching AutoSize off.
    /// </summary>
    public abstract Label this[SizeProperty selector, System.Drawing.Size value] {get;}
    
		public static TabIndexProperty TabIndex { get { return _TabIndex; } } static TabIndexProperty _TabIndex = new TabIndexProperty();
		public class TabIndexProperty {}
    /// <summary>
    /// An int order used for tab navigation among sibling controls. Duplicate or negative values
    /// are passed through without any check here.
    /// </summary>
    public abstract Label this[TabIndexProperty selector, int value] {get;}
    
		public static TagProperty Tag { get { return _Tag; } } static TagProperty _Tag = new TagProperty();
		public class TagProperty {}
    /// <summary>
    /// Accepts any object, including null and value types, which are boxed. The builder keeps no
    /// state, so what happens to the object is left to the implementation.
    /// </summary>
    public abstract Label this[TagProperty selector, Object value] {get;}
    
		public static TopProperty Top { get { return _Top; } } static TopProperty _Top = new TopProperty();
		public class TopProperty {}
    public abstract Label this[TopProperty selector, int value] {get;}
    
		public static UseWaitCursorProperty UseWaitCursor { get { return _UseWaitCursor; } } static UseWaitCursorProperty _UseWaitCursor = new UseWaitCursorProperty();
		public class UseWaitCursorProperty {}
    public abstract Label this[UseWaitCursorProperty selector, bool value] {get;}
    
		public static VisibleProperty Visible { get { return _Visible; } } static VisibleProperty _Visible = new VisibleProperty();
		public class VisibleProperty {}
    /// <summary>
    /// On a WinForms control, false hides the control without removing it from its parent's
    /// controls.
    /// </summary>
    public abstract Label this[VisibleProperty selector, bool value] {get;}
    
		public static WidthProperty Width { get { return _Width; } } static WidthProperty _Width = new WidthProperty();
		public class WidthProperty {}
    public abstract Label this[WidthProperty selector, int value] {get;}
    
		public static WindowTargetProperty WindowTarget { get { return _WindowTarget; } } static WindowTargetProperty _WindowTarget = new WindowTargetProperty();
		public class WindowTargetProperty {}
    public abstract Label this[WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value] {get;}
    
		public static PaddingProperty Padding { get { return _Padding; } } static PaddingProperty _Padding = new PaddingProperty();
		public class PaddingProperty {}
    /// <summary>
    /// Inner spacing between the border and the content. On a WinForms label with AutoSize on, it
    /// is added to the measured size.
    /// </summary>
    public abstract Label this[PaddingProperty selector, System.Windows.Forms.Padding value] {get;}
    
		/// <summary>
		/// Event registrations start here. These indexers take a delegate instead of a value, and
		/// the delegate type checks the handler's signature at compile time. Whether a second
		/// registration for the same event adds to or replaces the first is decided by the
		/// implementation.
		/// </summary>
		public static AutoSizeChangedEvent AutoSizeChanged { get { return _AutoSizeChanged; } } static AutoSizeChangedEvent _AutoSizeChanged = new AutoSizeChangedEvent();
		/// <summary>
		/// Event markers carry the Event suffix, while settings carry Property. This keeps names
		/// such as TextChangedEvent and TextProperty apart.
		/// </summary>
		public class AutoSizeChangedEvent {}
    public abstract Label this[AutoSizeChangedEvent selector, System.EventHandler value] {get;}
    
		public static BackgroundImageChangedEvent BackgroundImageChanged { get { return _BackgroundImageChanged; } } static BackgroundImageChangedEvent _BackgroundImageChanged = new BackgroundImageChangedEvent();
		public class BackgroundImageChangedEvent {}
    public abstract Label this[BackgroundImageChangedEvent selector, System.EventHandler value] {get;}
    
		public static BackgroundImageLayoutChangedEvent BackgroundImageLayoutChanged { get { return _BackgroundImageLayoutChanged; } } static BackgroundImageLayoutChangedEvent _BackgroundImageLayoutChanged = new BackgroundImageLayoutChangedEvent();
		public class BackgroundImageLayoutChangedEvent {}
    public abstract Label this[BackgroundImageLayoutChangedEvent selector, System.EventHandler value] {get;}
    
		public static ImeModeChangedEvent ImeModeChanged { get { return _ImeModeChanged; } } static ImeModeChangedEvent _ImeModeChanged = new ImeModeChangedEvent();
		public class ImeModeChangedEvent {}
    public abstract Label this[ImeModeChangedEvent selector, System.EventHandler value] {get;}
    
		public static KeyUpEvent KeyUp { get { return _KeyUp; } } static KeyUpEvent _KeyUp = new KeyUpEvent();
		public class KeyUpEvent {}
    /// <summary>
    /// KeyUp and KeyDown take KeyEventHandler. A method written for KeyEventArgs cannot be passed
    /// where a plain EventHandler is expected, so the overload guards against mismatched handlers.
    /// </summary>
    public abstract Label this[KeyUpEvent selector, System.Windows.Forms.KeyEventHandler value] {get;}
    
		public static KeyDownEvent KeyDown { get { return _KeyDown; } } static KeyDownEvent _KeyDown = new KeyDownEvent();
		public class KeyDownEvent {}
    public abstract Label this[KeyDownEvent selector, System.Windows.Forms.KeyEventHandler value] {get;}
    
		public static KeyPressEvent KeyPress { get { return _KeyPress; } } static KeyPressEvent _KeyPress = new KeyPressEvent();
		public class KeyPressEvent {}
    /// <summary>
    /// KeyPress uses its own handler type, whose arguments carry the typed character rather than
    /// the key code.
    /// </summary>
    public abstract Label this[KeyPressEvent selector, System.Windows.Forms.KeyPressEventHandler value] {get;}
    
		public static TabStopChangedEvent TabStopChanged { get { return _TabStopChanged; } } static TabStopChangedEvent _TabStopChanged = new TabStopChangedEvent();
		public class TabStopChangedEvent {}
    public abstract Label this[TabStopChangedEvent selector, System.EventHandler value] {get;}
    
		public static TextAlignChangedEvent TextAlignChanged { get { return _TextAlignChanged; } } static TextAlignChangedEvent _TextAlignChanged = new TextAlignChangedEvent();
		public class TextAlignChangedEvent {}
    public abstract Label this[TextAlignChangedEvent selector, System.EventHandler value] {get;}
    
		public static BackColorChangedEvent BackColorChanged { get { return _BackColorChanged; } } static BackColorChangedEvent _BackColorChanged = new BackColorChangedEvent();
		public class BackColorChangedEvent {}
    /// <summary>
    /// The ...Changed handlers from here on all use the plain EventHandler signature, so one
    /// (object, EventArgs) method can serve any of them.
    /// </summary>
    public abstract Label this[BackColorChangedEvent selector, System.EventHandler value] {get;}
    
		public static BindingContextChangedEvent BindingContextChanged { get { return _BindingContextChanged; } } static BindingContextChangedEvent _BindingContextChanged = new BindingContextChangedEvent();
		public class BindingContextChangedEvent {}
    public abstract Label this[BindingContextChangedEvent selector, System.EventHandler value] {get;}
    
		public static CausesValidationChangedEvent CausesValidationChanged { get { return _CausesValidationChanged; } } static CausesValidationChangedEvent _CausesValidationChanged = new CausesValidationChangedEvent();
		public class CausesValidationChangedEvent {}
    public abstract Label this[CausesValidationChangedEvent selector, System.EventHandler value] {get;}
    
		public static ClientSizeChangedEvent ClientSizeChanged { get { return _ClientSizeChanged; } } static ClientSizeChangedEvent _ClientSizeChanged = new ClientSizeChangedEvent();
		public class ClientSizeChangedEvent {}
    public abstract Label this[ClientSizeChangedEvent selector, System.EventHandler value] {get;}
    
		public static ContextMenuChangedEvent ContextMenuChanged { get { return _ContextMenuChanged; } } static ContextMenuChangedEvent _ContextMenuChanged = new ContextMenuChangedEvent();
		public class ContextMenuChangedEvent {}
    public abstract Label this[ContextMenuChangedEvent selector, System.EventHandler value] {get;}
    
		public static ContextMenuStripChangedEvent ContextMenuStripChanged { get { return _ContextMenuStripChanged; } } static ContextMenuStripChangedEvent _ContextMenuStripChanged = new ContextMenuStripChangedEvent();
		public class ContextMenuStripChangedEvent {}
    public abstract Label this[ContextMenuStripChangedEvent selector, System.EventHandler value] {get;}
    
		public static CursorChangedEvent CursorChanged { get { return _CursorChanged; } } static CursorChangedEvent _CursorChanged = new CursorChangedEvent();
		public class CursorChangedEvent {}
    public abstract Label this[CursorChangedEvent selector, System.EventHandler value] {get;}
    
		public static DockChangedEvent DockChanged { get { return _DockChanged; } } static DockChangedEvent _DockChanged = new DockChangedEvent();
		public class DockChangedEvent {}
    public abstract Label this[DockChangedEvent selector, System.EventHandler value] {get;}
    
		public static EnabledChangedEvent EnabledChanged { get { return _EnabledChanged; } } static EnabledChangedEvent _EnabledChanged = new EnabledChangedEvent();
		public class EnabledChangedEvent {}
    public abstract Label this[EnabledChangedEvent selector, System.EventHandler value] {get;}
    
		public static FontChangedEvent FontChanged { get { return _FontChanged; } } static FontChangedEvent _FontChanged = new FontChangedEvent();
		public class FontChangedEvent {}
    public abstract Label this[FontChangedEvent selector, System.EventHandler value] {get;}
    
		public static ForeColorChangedEvent ForeColorChanged { get { return _ForeColorChanged; } } static ForeColorChangedEvent _ForeColorChanged = new ForeColorChangedEvent();
		public class ForeColorChangedEvent {}
    public abstract Label this[ForeColorChangedEvent selector, System.EventHandler value] {get;}
    
		public static LocationChangedEvent LocationChanged { get { return _LocationChanged; } } static LocationChangedEvent _LocationChanged = new LocationChangedEvent();
		public class LocationChangedEvent {}
    public abstract Label this[LocationChangedEvent selector, System.EventHandler value] {get;}
    
		public static MarginChangedEvent MarginChanged { get { return _MarginChanged; } } static MarginChangedEvent _MarginChanged = new MarginChangedEvent();
		public class MarginChangedEvent {}
    public abstract Label this[MarginChangedEvent selector, System.EventHandler value] {get;}
    
		public static RegionChangedEvent RegionChanged { get { return _RegionChanged; } } static RegionChangedEvent _RegionChanged = new RegionChangedEvent();
		public class RegionChangedEvent {}
    public abstract Label this[RegionChangedEvent selector, System.EventHandler value] {get;}
    
		public static RightToLeftChangedEvent RightToLeftChanged { get { return _RightToLeftChanged; } } static RightToLeftChangedEvent _RightToLeftChanged = new RightToLeftChangedEvent();
		public class RightToLeftChangedEvent {}
    public abstract Label this[RightToLeftChangedEvent selector, System.EventHandler value] {get;}
    
		public static SizeChangedEvent SizeChanged { get { return _SizeChanged; } } static SizeChangedEvent _SizeChanged = new SizeChangedEvent();
		public class SizeChangedEvent {}
    public abstract Label this[SizeChangedEvent selector, System.EventHandler value] {get;}
    
		public static TabIndexChangedEvent TabIndexChanged { get { return _TabIndexChanged; } } static TabIndexChangedEvent _TabIndexChanged = new TabIndexChangedEvent();
		public class TabIndexChangedEvent {}
    public abstract Label this[TabIndexChangedEvent selector, System.EventHandler value] {get;}
    
		public static TextChangedEvent TextChanged { get { return _TextChanged; } } static TextChangedEvent _TextChanged = new TextChangedEvent();
		public class TextChangedEvent {}
    public abstract Label this[TextChangedEvent selector, System.EventHandler value] {get;}
    
		public static VisibleChangedEvent VisibleChanged { get { return _VisibleChanged; } } static VisibleChangedEvent _VisibleChanged = new VisibleChangedEvent();
		public class VisibleChangedEvent {}
    public abstract Label this[VisibleChangedEvent selector, System.EventHandler value] {get;}
    
		public static ClickEvent Click { get { return _Click; } } static ClickEvent _Click = new ClickEvent();
		public class ClickEvent {}
    public abstract Label this[ClickEvent selector, System.EventHandler value] {get;}
    
		public static ControlAddedEvent ControlAdded { get { return _ControlAdded; } } static ControlAddedEvent _ControlAdded = new ControlAddedEvent();
		public class ControlAddedEvent {}
    /// <summary>
    /// ControlAdded and ControlRemoved take ControlEventHandler, whose arguments identify the child
    /// control that was added or removed.
    /// </summary>
    public abstract Label this[ControlAddedEvent selector, System.Windows.Forms.ControlEventHandler value] {get;}
    
		public static ControlRemovedEvent ControlRemoved { get { return _ControlRemoved; } } static ControlRemovedEvent _ControlRemoved = new ControlRemovedEvent();
		public class ControlRemovedEvent {}
    public abstract Label this[ControlRemovedEvent selector, System.Windows.Forms.ControlEventHandler value] {get;}
    
		public static DragDropEvent DragDrop { get { return _DragDrop; } } static DragDropEvent _DragDrop = new DragDropEvent();
		public class DragDropEvent {}
    /// <summary>
    /// DragDrop, DragEnter and DragOver take DragEventHandler. They are only raised on a WinForms
    /// control when AllowDrop is true.
    /// </summary>
    public abstract Label this[DragDropEvent selector, System.Windows.Forms.DragEventHandler value] {get;}
    
		public static DragEnterEvent DragEnter { get { return _DragEnter; } } static DragEnterEvent _DragEnter = new DragEnterEvent();
		public class DragEnterEvent {}
    public abstract Label this[DragEnterEvent selector, System.Windows.Forms.DragEventHandler value] {get;}
    
		public static DragOverEvent DragOver { get { return _DragOver; } } static DragOverEvent _DragOver = new DragOverEvent();
		public class DragOverEvent {}
    public abstract Label this[DragOverEvent selector, System.Windows.Forms.DragEventHandler value] {get;}
    
		public static DragLeaveEvent DragLeave { get { return _DragLeave; } } static DragLeaveEvent _DragLeave = new DragLeaveEvent();
		public class DragLeaveEvent {}
    /// <summary>
    /// Unlike the other three drag events, DragLeave uses the plain EventHandler signature, because
    /// its arguments carry no drag data.
    /// </summary>
    public abstract Label this[DragLeaveEvent selector, System.EventHandler value] {get;}
    
		public static GiveFeedbackEvent GiveFeedback { get { return _GiveFeedback; } } static GiveFeedbackEvent _GiveFeedback = new GiveFeedbackEvent();
		public class GiveFeedbackEvent {}
    /// <summary>
    /// GiveFeedback is raised on the drag source, not the drop target, and takes its own handler
    /// type.
    /// </summary>
    public abstract Label this[GiveFeedbackEvent selector, System.Windows.Forms.GiveFeedbackEventHandler value] {get;}
    
		public static HandleCreatedEvent HandleCreated { get { return _HandleCreated; } } static HandleCreatedEvent _HandleCreated = new HandleCreatedEvent();
		public class HandleCreatedEvent {}
    public abstract Label this[HandleCreatedEvent selector, System.EventHandler value] {get;}
    
		public static HandleDestroyedEvent HandleDestroyed { get { return _HandleDestroyed; } } static HandleDestroyedEvent _HandleDestroyed = new HandleDestroyedEvent();
		public class HandleDestroyedEvent {}
    public abstract Label this[HandleDestroyedEvent selector, System.EventHandler value] {get;}
    
		public static HelpRequestedEvent HelpRequested { get { return _HelpRequested; } } static HelpRequestedEvent _HelpRequested = new HelpRequestedEvent();
		public class HelpRequestedEvent {}
    public abstract Label this[HelpRequestedEvent selector, System.Windows.Forms.HelpEventHandler value] {get;}
    
		public static InvalidatedEvent Invalidated { get { return _Invalidated; } } static InvalidatedEvent _Invalidated = new InvalidatedEvent();
		public class InvalidatedEvent {}
    /// <summary>
    /// Invalidated passes the region that needs repainting. Paint, next, is where the drawing
    /// happens.
    /// </summary>
    public abstract Label this[InvalidatedEvent selector, System.Windows.Forms.InvalidateEventHandler value] {get;}
    
		public static PaddingChangedEvent PaddingChanged { get { return _PaddingChanged; } } static PaddingChangedEvent _PaddingChanged = new PaddingChangedEvent();
		public class PaddingChangedEvent {}
    public abstract Label this[PaddingChangedEvent selector, System.EventHandler value] {get;}
    
		public static PaintEvent Paint { get { return _Paint; } } static PaintEvent _Paint = new PaintEvent();
		public class PaintEvent {}
    /// <summary>
    /// A PaintEventHandler receives the Graphics object for the repaint. Drawing done outside this
    /// event is not kept across repaints.
    /// </summary>
    public abstract Label this[PaintEvent selector, System.Windows.Forms.PaintEventHandler value] {get;}
    
		public static QueryContinueDragEvent QueryContinueDrag { get { return _QueryContinueDrag; } } static QueryContinueDragEvent _QueryContinueDrag = new QueryContinueDragEvent();
		public class QueryContinueDragEvent {}
    public abstract Label this[QueryContinueDragEvent selector, System.Windows.Forms.QueryContinueDragEventHandler value] {get;}
    
		public static QueryAccessibilityHelpEvent QueryAccessibilityHelp { get { return _QueryAccessibilityHelp; } } static QueryAccessibilityHelpEvent _QueryAccessibilityHelp = new QueryAccessibilityHelpEvent();
		public class QueryAccessibilityHelpEvent {}
    public abstract Label this[QueryAccessibilityHelpEvent selector, System.Windows.Forms.QueryAccessibilityHelpEventHandler value] {get;}
    
		public static DoubleClickEvent DoubleClick { get { return _DoubleClick; } } static DoubleClickEvent _DoubleClick = new DoubleClickEvent();
		public class DoubleClickEvent {}
    /// <summary>
    /// DoubleClick takes the plain EventHandler, while MouseDoubleClick below takes
    /// MouseEventHandler with button and position data.
    /// </summary>
    public abstract Label this[DoubleClickEvent selector, System.EventHandler value] {get;}
    
		public static EnterEvent Enter { get { return _Enter; } } static EnterEvent _Enter = new EnterEvent();
		public class EnterEvent {}
    public abstract Label this[EnterEvent selector, System.EventHandler value] {get;}
    
		public static GotFocusEvent GotFocus { get { return _GotFocus; } } static GotFocusEvent _GotFocus = new GotFocusEvent();
		public class GotFocusEvent {}
    public abstract Label this[GotFocusEvent selector, System.EventHandler value] {get;}
    
		public static LayoutEvent Layout { get { return _Layout; } } static LayoutEvent _Layout = new LayoutEvent();
		public class LayoutEvent {}
    /// <summary>
    /// Layout takes LayoutEventHandler, whose arguments name the control and property that caused
    /// the layout pass.
    /// </summary>
    public abstract Label this[LayoutEvent selector, System.Windows.Forms.LayoutEventHandler value] {get;}
    
		public static LeaveEvent Leave { get { return _Leave; } } static LeaveEvent _Leave = new LeaveEvent();
		public class LeaveEvent {}
    public abstract Label this[LeaveEvent selector, System.EventHandler value] {get;}
    
		public static LostFocusEvent LostFocus { get { return _LostFocus; } } static LostFocusEvent _LostFocus = new LostFocusEvent();
		public class LostFocusEvent {}
    public abstract Label this[LostFocusEvent selector, System.EventHandler value] {get;}
    
		public static MouseClickEvent MouseClick { get { return _MouseClick; } } static MouseClickEvent _MouseClick = new MouseClickEvent();
		public class MouseClickEvent {}
    /// <summary>
    /// MouseClick, MouseDoubleClick, MouseDown, MouseMove, MouseUp and MouseWheel take
    /// MouseEventHandler. MouseEnter, MouseLeave and MouseHover take the plain EventHandler,
    /// because no button or position is passed for them.
    /// </summary>
    public abstract Label this[MouseClickEvent selector, System.Windows.Forms.MouseEventHandler value] {get;}
    
		public static MouseDoubleClickEvent MouseDoubleClick { get { return _MouseDoubleClick; } } static MouseDoubleClickEvent _MouseDoubleClick = new MouseDoubleClickEvent();
		public class MouseDoubleClickEvent {}
    public abstract Label this[MouseDoubleClickEvent selector, System.Windows.Forms.MouseEventHandler value] {get;}
    
		public static MouseCaptureChangedEvent MouseCaptureChanged { get { return _MouseCaptureChanged; } } static MouseCaptureChangedEvent _MouseCaptureChanged = new MouseCaptureChangedEvent();
		public class MouseCaptureChangedEvent {}
    public abstract Label this[MouseCaptureChangedEvent selector, System.EventHandler value] {get;}
    
		public static MouseDownEvent MouseDown { get { return _MouseDown; } } static MouseDownEvent _MouseDown = new MouseDownEvent();
		public class MouseDownEvent {}
    public abstract Label this[MouseDownEvent selector, System.Windows.Forms.MouseEventHandler value] {get;}
    
		public static MouseEnterEvent MouseEnter { get { return _MouseEnter; } } static MouseEnterEvent _MouseEnter = new MouseEnterEvent();
		public class MouseEnterEvent {}
    public abstract Label this[MouseEnterEvent selector, System.EventHandler value] {get;}
    
		public static MouseLeaveEvent MouseLeave { get { return _MouseLeave; } } static MouseLeaveEvent _MouseLeave = new MouseLeaveEvent();
		public class MouseLeaveEvent {}
    public abstract Label this[MouseLeaveEvent selector, System.EventHandler value] {get;}
    
		public static MouseHoverEvent MouseHover { get { return _MouseHover; } } static MouseHoverEvent _MouseHover = new MouseHoverEvent();
		public class MouseHoverEvent {}
    public abstract Label this[MouseHoverEvent selector, System.EventHandler value] {get;}
    
		public static MouseMoveEvent MouseMove { get { return _MouseMove; } } static MouseMoveEvent _MouseMove = new MouseMoveEvent();
		public class MouseMoveEvent {}
    public abstract Label this[MouseMoveEvent selector, System.Windows.Forms.MouseEventHandler value] {get;}
    
		public static MouseUpEvent MouseUp { get { return _MouseUp; } } static MouseUpEvent _MouseUp = new MouseUpEvent();
		public class MouseUpEvent {}
    public abstract Label this[MouseUpEvent selector, System.Windows.Forms.MouseEventHandler value] {get;}
    
		public static MouseWheelEvent MouseWheel { get { return _MouseWheel; } } static MouseWheelEvent _MouseWheel = new MouseWheelEvent();
		public class MouseWheelEvent {}
    /// <summary>
    /// MouseWheel shares MouseEventHandler with the other pointer events. The wheel movement
    /// arrives in the delta field of its arguments.
    /// </summary>
    public abstract Label this[MouseWheelEvent selector, System.Windows.Forms.MouseEventHandler value] {get;}
    
		public static MoveEvent Move { get { return _Move; } } static MoveEvent _Move = new MoveEvent();
		public class MoveEvent {}
    public abstract Label this[MoveEvent selector, System.EventHandler value] {get;}
    
		public static PreviewKeyDownEvent PreviewKeyDown { get { return _PreviewKeyDown; } } static PreviewKeyDownEvent _PreviewKeyDown = new PreviewKeyDownEvent();
		public class PreviewKeyDownEvent {}
    /// <summary>
    /// PreviewKeyDown is raised before KeyDown and uses its own handler type.
    /// </summary>
    public abstract Label this[PreviewKeyDownEvent selector, System.Windows.Forms.PreviewKeyDownEventHandler value] {get;}
    
		public static ResizeEvent Resize { get { return _Resize; } } static ResizeEvent _Resize = new ResizeEvent();
		public class ResizeEvent {}
    public abstract Label this[ResizeEvent selector, System.EventHandler value] {get;}
    
		public static ChangeUICuesEvent ChangeUICues { get { return _ChangeUICues; } } static ChangeUICuesEvent _ChangeUICues = new ChangeUICuesEvent();
		public class ChangeUICuesEvent {}
    /// <summary>
    /// ChangeUICues takes UICuesEventHandler, which reports changes to focus-rectangle and
    /// keyboard-cue display.
    /// </summary>
    public abstract Label this[ChangeUICuesEvent selector, System.Windows.Forms.UICuesEventHandler value] {get;}
    
		public static StyleChangedEvent StyleChanged { get { return _StyleChanged; } } static StyleChangedEvent _StyleChanged = new StyleChangedEvent();
		public class StyleChangedEvent {}
    public abstract Label this[StyleChangedEvent selector, System.EventHandler value] {get;}
    
		public static SystemColorsChangedEvent SystemColorsChanged { get { return _SystemColorsChanged; } } static SystemColorsChangedEvent _SystemColorsChanged = new SystemColorsChangedEvent();
		public class SystemColorsChangedEvent {}
    public abstract Label this[SystemColorsChangedEvent selector, System.EventHandler value] {get;}
    
		public static ValidatingEvent Validating { get { return _Validating; } } static ValidatingEvent _Validating = new ValidatingEvent();
		public class ValidatingEvent {}
    /// <summary>
    /// Validating takes CancelEventHandler, so a handler can set Cancel to stop validation from
    /// completing. On WinForms, whether it is raised depends on the CausesValidation setting above.
    /// </summary>
    public abstract Label this[ValidatingEvent selector, System.ComponentModel.CancelEventHandler value] {get;}
    
		public static ValidatedEvent Validated { get { return _Validated; } } static ValidatedEvent _Validated = new ValidatedEvent();
		public class ValidatedEvent {}
    /// <summary>
    /// Validated is raised after Validating when that step was not cancelled, and it uses the plain
    /// EventHandler signature.
    /// </summary>
    public abstract Label this[ValidatedEvent selector, System.EventHandler value] {get;}
    
		public static ParentChangedEvent ParentChanged { get { return _ParentChanged; } } static ParentChangedEvent _ParentChanged = new ParentChangedEvent();
		public class ParentChangedEvent {}
    public abstract Label this[ParentChangedEvent selector, System.EventHandler value] {get;}
    
		public static DisposedEvent Disposed { get { return _Disposed; } } static DisposedEvent _Disposed = new DisposedEvent();
		public class DisposedEvent {}
    /// <summary>
    /// The last overload. Adding a setting means adding a marker property, a tag class and an
    /// abstract indexer, and each concrete subclass must then implement the new indexer before it
    /// compiles again.
    /// </summary>
    public abstract Label this[DisposedEvent selector, System.EventHandler value] {get;}
	}
}
