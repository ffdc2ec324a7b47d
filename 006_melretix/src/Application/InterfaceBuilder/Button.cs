/*
 * Declares an abstract fluent configuration surface for a button. Each listed control property and
 * event gets three things: an empty marker class, one shared static instance of that class, and an
 * abstract get-only indexer that takes the marker plus a value and returns a Button. Because every
 * marker is its own type, the compiler picks the indexer overload from the marker's static type,
 * so properties that share a value type (Left, Top, Width and Height all take int) still get
 * separate overloads. Callers chain indexers, for example b[Button.Text, "OK"][Button.Width, 80],
 * and a concrete subclass decides what each one does with its value. The class declares no
 * instance fields; its only shared state is the set of static marker instances. Two virtual
 * indexers at the end are built only from the abstract ones.
 */
using System;

using System.Drawing;
using System.Drawing.Design;

using System.ComponentModel;

using System.Windows.Forms;


namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// DescriptionAttribute from System.ComponentModel gives this type the description text
    /// "Button" for anything that reads component metadata through TypeDescriptor. The class is
    /// abstract and every per-property and per-event indexer has no body, so a subclass must
    /// implement all of them before a Button can be instantiated. Inside this namespace a bare
    /// Button means this class, not System.Windows.Forms.Button, because types in the enclosing
    /// namespace win over types brought in by a using directive.
    /// </summary>
    [Description("Button")]
    public abstract class Button : Control
    {

        #region Selector Classes

        /// <summary>
        /// Marker type with no members. Its only job is to be a distinct parameter type so that
        /// overload resolution can pick the matching indexer. It pairs with the static AutoSizeMode
        /// selector below and with the first property indexer. The later Property classes follow
        /// the same one-to-one pattern, in the same order.
        /// </summary>
        public class AutoSizeModeProperty { }
        public class DialogResultProperty { }
        public class AutoEllipsisProperty { }
        /// <summary>
        /// AutoEllipsis and AutoSize both take bool values, so they can only coexist as separate
        /// indexer overloads because each has its own marker type.
        /// </summary>
        public class AutoSizeProperty { }
        public class BackColorProperty { }
        public class FlatStyleProperty { }
        public class ImageProperty { }
        public class ImageAlignProperty { }
        public class ImageIndexProperty { }
        public class ImageKeyProperty { }
        public class ImageListProperty { }
        public class ImeModeProperty { }
        /// <summary>
        /// The static selector built from this type is named Text. Inside Button and classes
        /// derived from it, a bare Text in an expression therefore resolves to that selector.
        /// </summary>
        public class TextProperty { }
        public class TextAlignProperty { }
        public class TextImageRelationProperty { }
        public class UseMnemonicProperty { }
        public class UseCompatibleTextRenderingProperty { }
        public class UseVisualStyleBackColorProperty { }
        public class AccessibleDefaultActionDescriptionProperty { }
        public class AccessibleDescriptionProperty { }
        public class AccessibleNameProperty { }
        public class AccessibleRoleProperty { }
        public class AllowDropProperty { }
        public class AnchorProperty { }
        public class AutoScrollOffsetProperty { }
        public class BackgroundImageProperty { }
        public class BackgroundImageLayoutProperty { }
        public class BindingContextProperty { }
        /// <summary>
        /// Bounds, Location, Size and the four edge or dimension selectors all describe the same
        /// geometry, each through its own marker.
        /// </summary>
        public class BoundsProperty { }
        public class CaptureProperty { }
        public class CausesValidationProperty { }
        public class ClientSizeProperty { }
        /// <summary>
        /// ContextMenu and ContextMenuStrip are separate markers whose indexers take the two
        /// distinct WinForms menu types.
        /// </summary>
        public class ContextMenuProperty { }
        public class ContextMenuStripProperty { }
        public class CursorProperty { }
        public class DockProperty { }
        public class EnabledProperty { }
        public class FontProperty { }
        public class ForeColorProperty { }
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
        public class RightToLeftProperty { }
        /// <summary>
        /// Site pairs with an indexer taking System.ComponentModel.ISite, the interface that links
        /// a component to its container.
        /// </summary>
        public class SiteProperty { }
        public class SizeProperty { }
        public class TabIndexProperty { }
        public class TabStopProperty { }
        public class TagProperty { }
        public class TopProperty { }
        public class UseWaitCursorProperty { }
        public class VisibleProperty { }
        public class WidthProperty { }
        public class WindowTargetProperty { }
        /// <summary>
        /// Padding is the last property marker, matching the last property selector and the last
        /// property indexer.
        /// </summary>
        public class PaddingProperty { }

        #endregion

        #region Selectors

        /// <summary>
        /// Each selector is a private static field holding the one shared instance of its marker
        /// type. The field is created when the Button type is initialized and exposed through a
        /// get-only static property, so callers write Button.AutoSizeMode instead of constructing a
        /// marker. The instance carries no data; only its static type matters when an indexer
        /// overload is chosen.
        /// </summary>
        private static AutoSizeModeProperty _AutoSizeMode = new AutoSizeModeProperty();
        /// <summary>
        /// Returns the same instance on every call. With no setter, callers cannot replace the
        /// selector.
        /// </summary>
        public static AutoSizeModeProperty AutoSizeMode { get { return _AutoSizeMode; } }

        private static DialogResultProperty _DialogResult = new DialogResultProperty();
        public static DialogResultProperty DialogResult { get { return _DialogResult; } }

        private static AutoEllipsisProperty _AutoEllipsis = new AutoEllipsisProperty();
        public static AutoEllipsisProperty AutoEllipsis { get { return _AutoEllipsis; } }

        private static AutoSizeProperty _AutoSize = new AutoSizeProperty();
        /// <summary>
        /// The width-and-height indexer near the end reads this selector to switch automatic sizing
        /// off before it applies a size.
        /// </summary>
        public static AutoSizeProperty AutoSize { get { return _AutoSize; } }

        private static BackColorProperty _BackColor = new BackColorProperty();
        public static BackColorProperty BackColor { get { return _BackColor; } }

        private static FlatStyleProperty _FlatStyle = new FlatStyleProperty();
        public static FlatStyleProperty FlatStyle { get { return _FlatStyle; } }

        private static ImageProperty _Image = new ImageProperty();
        public static ImageProperty Image { get { return _Image; } }

        private static ImageAlignProperty _ImageAlign = new ImageAlignProperty();
        public static ImageAlignProperty ImageAlign { get { return _ImageAlign; } }

        private static ImageIndexProperty _ImageIndex = new ImageIndexProperty();
        public static ImageIndexProperty ImageIndex { get { return _ImageIndex; } }

        private static ImageKeyProperty _ImageKey = new ImageKeyProperty();
        public static ImageKeyProperty ImageKey { get { return _ImageKey; } }

        private static ImageListProperty _ImageList = new ImageListProperty();
        public static ImageListProperty ImageList { get { return _ImageList; } }

        private static ImeModeProperty _ImeMode = new ImeModeProperty();
        public static ImeModeProperty ImeMode { get { return _ImeMode; } }

        private static TextProperty _Text = new TextProperty();
        /// <summary>
        /// Text, Name, ImageKey and the three Accessible string selectors all lead to indexers
        /// whose value is a string. The differing selector types are what keep those six overloads
        /// from colliding.
        /// </summary>
        public static TextProperty Text { get { return _Text; } }

        private static TextAlignProperty _TextAlign = new TextAlignProperty();
        public static TextAlignProperty TextAlign { get { return _TextAlign; } }

        private static TextImageRelationProperty _TextImageRelation = new TextImageRelationProperty();
        public static TextImageRelationProperty TextImageRelation { get { return _TextImageRelation; } }

        private static UseMnemonicProperty _UseMnemonic = new UseMnemonicProperty();
        public static UseMnemonicProperty UseMnemonic { get { return _UseMnemonic; } }

        private static UseCompatibleTextRenderingProperty _UseCompatibleTextRendering = new UseCompatibleTextRenderingProperty();
        public static UseCompatibleTextRenderingProperty UseCompatibleTextRendering { get { return _UseCompatibleTextRendering; } }

        private static UseVisualStyleBackColorProperty _UseVisualStyleBackColor = new UseVisualStyleBackColorProperty();
        public static UseVisualStyleBackColorProperty UseVisualStyleBackColor { get { return _UseVisualStyleBackColor; } }

        private static AccessibleDefaultActionDescriptionProperty _AccessibleDefaultActionDescription = new AccessibleDefaultActionDescriptionProperty();
        public static AccessibleDefaultActionDescriptionProperty AccessibleDefaultActionDescription { get { return _AccessibleDefaultActionDescription; } }

        private static AccessibleDescriptionProperty _AccessibleDescription = new AccessibleDescriptionProperty();
        public static AccessibleDescriptionProperty AccessibleDescription { get { return _AccessibleDescription; } }

        private static AccessibleNameProperty _AccessibleName = new AccessibleNameProperty();
        public static AccessibleNameProperty AccessibleName { get { return _AccessibleName; } }

        private static AccessibleRoleProperty _AccessibleRole = new AccessibleRoleProperty();
        public static AccessibleRoleProperty AccessibleRole { get { return _AccessibleRole; } }

        private static AllowDropProperty _AllowDrop = new AllowDropProperty();
        public static AllowDropProperty AllowDrop { get { return _AllowDrop; } }

        private static AnchorProperty _Anchor = new AnchorProperty();
        public static AnchorProperty Anchor { get { return _Anchor; } }

        private static AutoScrollOffsetProperty _AutoScrollOffset = new AutoScrollOffsetProperty();
        public static AutoScrollOffsetProperty AutoScrollOffset { get { return _AutoScrollOffset; } }

        private static BackgroundImageProperty _BackgroundImage = new BackgroundImageProperty();
        public static BackgroundImageProperty BackgroundImage { get { return _BackgroundImage; } }

        private static BackgroundImageLayoutProperty _BackgroundImageLayout = new BackgroundImageLayoutProperty();
        public static BackgroundImageLayoutProperty BackgroundImageLayout { get { return _BackgroundImageLayout; } }

        private static BindingContextProperty _BindingContext = new BindingContextProperty();
        public static BindingContextProperty BindingContext { get { return _BindingContext; } }

        private static BoundsProperty _Bounds = new BoundsProperty();
        public static BoundsProperty Bounds { get { return _Bounds; } }

        private static CaptureProperty _Capture = new CaptureProperty();
        public static CaptureProperty Capture { get { return _Capture; } }

        private static CausesValidationProperty _CausesValidation = new CausesValidationProperty();
        public static CausesValidationProperty CausesValidation { get { return _CausesValidation; } }

        private static ClientSizeProperty _ClientSize = new ClientSizeProperty();
        public static ClientSizeProperty ClientSize { get { return _ClientSize; } }

        private static ContextMenuProperty _ContextMenu = new ContextMenuProperty();
        public static ContextMenuProperty ContextMenu { get { return _ContextMenu; } }

        private static ContextMenuStripProperty _ContextMenuStrip = new ContextMenuStripProperty();
        public static ContextMenuStripProperty ContextMenuStrip { get { return _ContextMenuStrip; } }

        private static CursorProperty _Cursor = new CursorProperty();
        public static CursorProperty Cursor { get { return _Cursor; } }

        private static DockProperty _Dock = new DockProperty();
        public static DockProperty Dock { get { return _Dock; } }

        private static EnabledProperty _Enabled = new EnabledProperty();
        public static EnabledProperty Enabled { get { return _Enabled; } }

        private static FontProperty _Font = new FontProperty();
        public static FontProperty Font { get { return _Font; } }

        private static ForeColorProperty _ForeColor = new ForeColorProperty();
        public static ForeColorProperty ForeColor { get { return _ForeColor; } }

        private static HeightProperty _Height = new HeightProperty();
        /// <summary>
        /// Height, Left, Top, Width, TabIndex and ImageIndex all take int values. Without separate
        /// selector types those six indexers would have identical signatures.
        /// </summary>
        public static HeightProperty Height { get { return _Height; } }

        private static IsAccessibleProperty _IsAccessible = new IsAccessibleProperty();
        public static IsAccessibleProperty IsAccessible { get { return _IsAccessible; } }

        private static LeftProperty _Left = new LeftProperty();
        public static LeftProperty Left { get { return _Left; } }

        private static LocationProperty _Location = new LocationProperty();
        public static LocationProperty Location { get { return _Location; } }

        private static MarginProperty _Margin = new MarginProperty();
        public static MarginProperty Margin { get { return _Margin; } }

        private static MaximumSizeProperty _MaximumSize = new MaximumSizeProperty();
        public static MaximumSizeProperty MaximumSize { get { return _MaximumSize; } }

        private static MinimumSizeProperty _MinimumSize = new MinimumSizeProperty();
        public static MinimumSizeProperty MinimumSize { get { return _MinimumSize; } }

        private static NameProperty _Name = new NameProperty();
        public static NameProperty Name { get { return _Name; } }

        private static ParentProperty _Parent = new ParentProperty();
        public static ParentProperty Parent { get { return _Parent; } }

        private static RegionProperty _Region = new RegionProperty();
        public static RegionProperty Region { get { return _Region; } }

        private static RightToLeftProperty _RightToLeft = new RightToLeftProperty();
        public static RightToLeftProperty RightToLeft { get { return _RightToLeft; } }

        private static SiteProperty _Site = new SiteProperty();
        public static SiteProperty Site { get { return _Site; } }

        private static SizeProperty _Size = new SizeProperty();
        /// <summary>
        /// The width-and-height indexer near the end also reads this selector, after AutoSize has
        /// been set to false.
        /// </summary>
        public static SizeProperty Size { get { return _Size; } }

        private static TabIndexProperty _TabIndex = new TabIndexProperty();
        public static TabIndexProperty TabIndex { get { return _TabIndex; } }

        private static TabStopProperty _TabStop = new TabStopProperty();
        public static TabStopProperty TabStop { get { return _TabStop; } }

        private static TagProperty _Tag = new TagProperty();
        public static TagProperty Tag { get { return _Tag; } }

        private static TopProperty _Top = new TopProperty();
        public static TopProperty Top { get { return _Top; } }

        private static UseWaitCursorProperty _UseWaitCursor = new UseWaitCursorProperty();
        public static UseWaitCursorProperty UseWaitCursor { get { return _UseWaitCursor; } }

        private static VisibleProperty _Visible = new VisibleProperty();
        public static VisibleProperty Visible { get { return _Visible; } }

        private static WidthProperty _Width = new WidthProperty();
        public static WidthProperty Width { get { return _Width; } }

        private static WindowTargetProperty _WindowTarget = new WindowTargetProperty();
        public static WindowTargetProperty WindowTarget { get { return _WindowTarget; } }

        private static PaddingProperty _Padding = new PaddingProperty();
        public static PaddingProperty Padding { get { return _Padding; } }

        #endregion

        #region Selector Return Methods

        /// <summary>
        /// Property indexers take a selector plus a value of the type that property uses, and
        /// return a Button so calls chain left to right. They are get-only, so they are used as
        /// expressions and never as assignment targets. The returned Button may or may not be this
        /// same instance; that choice belongs to the implementation, so callers should keep using
        /// the returned reference. The value type AutoSizeMode here names the System.Windows.Forms
        /// enum, because lookup in a type position only considers types and the static AutoSizeMode
        /// is a property.
        /// </summary>
        public abstract Button this[Button.AutoSizeModeProperty selector, AutoSizeMode value] { get; }
        /// <summary>
        /// In expressions inside Button and its subclasses, simple names are looked up among
        /// members first. A bare DialogResult, AutoSizeMode, FlatStyle, ImeMode, AccessibleRole or
        /// RightToLeft therefore means the static selector, not the enum. Enum members such as
        /// DialogResult.OK have to be written with their namespace there.
        /// </summary>
        public abstract Button this[Button.DialogResultProperty selector, DialogResult value] { get; }
        /// <summary>
        /// Counting this one, thirteen property indexers take a bool. The selector's static type,
        /// not the value, decides which one runs. A null literal as the selector does not compile
        /// against these, because null converts to every selector type and the call becomes
        /// ambiguous. A typed null such as (Button.AutoEllipsisProperty)null does compile, and the
        /// implementation then receives null.
        /// </summary>
        public abstract Button this[Button.AutoEllipsisProperty selector, bool value] { get; }
        public abstract Button this[Button.AutoSizeProperty selector, bool value] { get; }
        /// <summary>
        /// BackColor and ForeColor both take System.Drawing.Color, a struct, so the caller's value
        /// is passed as a copy and cannot be null.
        /// </summary>
        public abstract Button this[Button.BackColorProperty selector, System.Drawing.Color value] { get; }
        public abstract Button this[Button.FlatStyleProperty selector, FlatStyle value] { get; }
        /// <summary>
        /// Image and BackgroundImage share System.Drawing.Image as their value type. Since Image is
        /// a class, a null value compiles, and what null means is left to the implementing
        /// subclass.
        /// </summary>
        public abstract Button this[Button.ImageProperty selector, System.Drawing.Image value] { get; }
        public abstract Button this[Button.ImageAlignProperty selector, ContentAlignment value] { get; }
        /// <summary>
        /// ImageIndex and ImageKey are independent overloads here, one taking an int position and
        /// the other a string key. Nothing in this class relates them to each other or to the
        /// ImageList value.
        /// </summary>
        public abstract Button this[Button.ImageIndexProperty selector, int value] { get; }
        public abstract Button this[Button.ImageKeyProperty selector, string value] { get; }
        public abstract Button this[Button.ImageListProperty selector, System.Windows.Forms.ImageList value] { get; }
        public abstract Button this[Button.ImeModeProperty selector, ImeMode value] { get; }
        /// <summary>
        /// The value here is the text itself. The TextProperty type only selects the overload, so
        /// b[Button.Text, "OK"] and b[Button.Name, "OK"] reach different indexers with the same
        /// string.
        /// </summary>
        public abstract Button this[Button.TextProperty selector, string value] { get; }
        public abstract Button this[Button.TextAlignProperty selector, ContentAlignment value] { get; }
        public abstract Button this[Button.TextImageRelationProperty selector, TextImageRelation value] { get; }
        public abstract Button this[Button.UseMnemonicProperty selector, bool value] { get; }
        public abstract Button this[Button.UseCompatibleTextRenderingProperty selector, bool value] { get; }
        public abstract Button this[Button.UseVisualStyleBackColorProperty selector, bool value] { get; }
        public abstract Button this[Button.AccessibleDefaultActionDescriptionProperty selector, string value] { get; }
        public abstract Button this[Button.AccessibleDescriptionProperty selector, string value] { get; }
        public abstract Button this[Button.AccessibleNameProperty selector, string value] { get; }
        /// <summary>
        /// AccessibleRole in this position is the System.Windows.Forms enum type. In an expression
        /// inside this class, a bare AccessibleRole would instead name the static selector.
        /// </summary>
        public abstract Button this[Button.AccessibleRoleProperty selector, AccessibleRole value] { get; }
        public abstract Button this[Button.AllowDropProperty selector, bool value] { get; }
        /// <summary>
        /// AnchorStyles is a flags enum, so a combined value such as AnchorStyles.Top |
        /// AnchorStyles.Left arrives as one argument to a single call.
        /// </summary>
        public abstract Button this[Button.AnchorProperty selector, AnchorStyles value] { get; }
        public abstract Button this[Button.AutoScrollOffsetProperty selector, System.Drawing.Point value] { get; }
        public abstract Button this[Button.BackgroundImageProperty selector, System.Drawing.Image value] { get; }
        public abstract Button this[Button.BackgroundImageLayoutProperty selector, System.Windows.Forms.ImageLayout value] { get; }
        public abstract Button this[Button.BindingContextProperty selector, System.Windows.Forms.BindingContext value] { get; }
        /// <summary>
        /// A chain is evaluated left to right, each indexer running on the Button the previous one
        /// returned. So b[Button.Bounds, r][Button.Width, 50] runs the Bounds indexer first and the
        /// Width indexer second. How overlapping geometry settings combine is decided by the
        /// implementation.
        /// </summary>
        public abstract Button this[Button.BoundsProperty selector, System.Drawing.Rectangle value] { get; }
        public abstract Button this[Button.CaptureProperty selector, bool value] { get; }
        public abstract Button this[Button.CausesValidationProperty selector, bool value] { get; }
        /// <summary>
        /// Four overloads take a System.Drawing.Size: ClientSize, MaximumSize, MinimumSize and
        /// Size. They differ only by selector type.
        /// </summary>
        public abstract Button this[Button.ClientSizeProperty selector, System.Drawing.Size value] { get; }
        /// <summary>
        /// ContextMenu and ContextMenuStrip take two different WinForms menu classes. A value of
        /// one type cannot be passed with the other's selector.
        /// </summary>
        public abstract Button this[Button.ContextMenuProperty selector, System.Windows.Forms.ContextMenu value] { get; }
        public abstract Button this[Button.ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value] { get; }
        public abstract Button this[Button.CursorProperty selector, System.Windows.Forms.Cursor value] { get; }
        public abstract Button this[Button.DockProperty selector, DockStyle value] { get; }
        public abstract Button this[Button.EnabledProperty selector, bool value] { get; }
        public abstract Button this[Button.FontProperty selector, System.Drawing.Font value] { get; }
        public abstract Button this[Button.ForeColorProperty selector, System.Drawing.Color value] { get; }
        public abstract Button this[Button.HeightProperty selector, int value] { get; }
        public abstract Button this[Button.IsAccessibleProperty selector, bool value] { get; }
        public abstract Button this[Button.LeftProperty selector, int value] { get; }
        public abstract Button this[Button.LocationProperty selector, System.Drawing.Point value] { get; }
        /// <summary>
        /// Margin and Padding both take System.Windows.Forms.Padding and are told apart only by
        /// their selectors.
        /// </summary>
        public abstract Button this[Button.MarginProperty selector, System.Windows.Forms.Padding value] { get; }
        public abstract Button this[Button.MaximumSizeProperty selector, System.Drawing.Size value] { get; }
        public abstract Button this[Button.MinimumSizeProperty selector, System.Drawing.Size value] { get; }
        public abstract Button this[Button.NameProperty selector, string value] { get; }
        /// <summary>
        /// Parent takes a System.Windows.Forms.Control, so any WinForms control, or null, can be
        /// passed as the value.
        /// </summary>
        public abstract Button this[Button.ParentProperty selector, System.Windows.Forms.Control value] { get; }
        public abstract Button this[Button.RegionProperty selector, System.Drawing.Region value] { get; }
        public abstract Button this[Button.RightToLeftProperty selector, RightToLeft value] { get; }
        /// <summary>
        /// ISite comes from System.ComponentModel, which is imported above.
        /// </summary>
        public abstract Button this[Button.SiteProperty selector, System.ComponentModel.ISite value] { get; }
        public abstract Button this[Button.SizeProperty selector, System.Drawing.Size value] { get; }
        public abstract Button this[Button.TabIndexProperty selector, int value] { get; }
        public abstract Button this[Button.TabStopProperty selector, bool value] { get; }
        /// <summary>
        /// Tag takes object, so any value converts to it, including null or a boxed struct. The
        /// TagProperty selector is what restricts this overload to Tag calls; without it, an object
        /// parameter would accept every other property's value too.
        /// </summary>
        public abstract Button this[Button.TagProperty selector, object value] { get; }
        public abstract Button this[Button.TopProperty selector, int value] { get; }
        public abstract Button this[Button.UseWaitCursorProperty selector, bool value] { get; }
        public abstract Button this[Button.VisibleProperty selector, bool value] { get; }
        public abstract Button this[Button.WidthProperty selector, int value] { get; }
        /// <summary>
        /// WindowTarget takes System.Windows.Forms.IWindowTarget, an interface type, so any
        /// implementing object or null can be passed.
        /// </summary>
        public abstract Button this[Button.WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value] { get; }
        /// <summary>
        /// Padding is the last property indexer; the event indexers follow with the same
        /// selector-plus-value shape.
        /// </summary>
        public abstract Button this[Button.PaddingProperty selector, System.Windows.Forms.Padding value] { get; }

        /// <summary>
        /// Event indexers pair an event selector with a handler whose delegate type fits that
        /// event, for example EventHandler for plain notifications or MouseEventHandler for mouse
        /// input. Each returns a Button so handler registrations can chain with property settings
        /// in one expression. They refer to marker classes declared further down, which C# allows
        /// for nested types.
        /// </summary>
        public abstract Button this[Button.DoubleClickEvent selector, EventHandler value] { get; }
        /// <summary>
        /// DoubleClick takes EventHandler, while MouseDoubleClick takes MouseEventHandler. A lambda
        /// such as (s, e) =&gt; ... converts to the delegate of whichever overload the selector
        /// chooses, so e has EventArgs in the first case and MouseEventArgs in the second.
        /// </summary>
        public abstract Button this[Button.MouseDoubleClickEvent selector, MouseEventHandler value] { get; }
        public abstract Button this[Button.AutoSizeChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.ImeModeChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.BackColorChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.BackgroundImageChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.BackgroundImageLayoutChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.BindingContextChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.CausesValidationChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.ClientSizeChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.ContextMenuChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.ContextMenuStripChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.CursorChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.DockChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.EnabledChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.FontChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.ForeColorChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.LocationChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.MarginChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.RegionChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.RightToLeftChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.SizeChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.TabIndexChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.TabStopChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.TextChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.VisibleChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.ClickEvent selector, EventHandler value] { get; }
        /// <summary>
        /// ControlAdded and ControlRemoved take ControlEventHandler, whose arguments carry the
        /// child control involved.
        /// </summary>
        public abstract Button this[Button.ControlAddedEvent selector, ControlEventHandler value] { get; }
        public abstract Button this[Button.ControlRemovedEvent selector, ControlEventHandler value] { get; }
        /// <summary>
        /// DragDrop, DragEnter and DragOver take DragEventHandler, but DragLeave, three lines down,
        /// takes plain EventHandler. A handler written for one cannot be reused for the other
        /// without changing its signature.
        /// </summary>
        public abstract Button this[Button.DragDropEvent selector, DragEventHandler value] { get; }
        public abstract Button this[Button.DragEnterEvent selector, DragEventHandler value] { get; }
        public abstract Button this[Button.DragOverEvent selector, DragEventHandler value] { get; }
        public abstract Button this[Button.DragLeaveEvent selector, EventHandler value] { get; }
        /// <summary>
        /// GiveFeedback and QueryContinueDrag have their own WinForms delegate types, so their
        /// handlers receive the drag-specific argument classes.
        /// </summary>
        public abstract Button this[Button.GiveFeedbackEvent selector, GiveFeedbackEventHandler value] { get; }
        public abstract Button this[Button.HandleCreatedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.HandleDestroyedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.HelpRequestedEvent selector, HelpEventHandler value] { get; }
        /// <summary>
        /// Invalidated takes InvalidateEventHandler, not EventHandler, so its handlers receive
        /// InvalidateEventArgs.
        /// </summary>
        public abstract Button this[Button.InvalidatedEvent selector, InvalidateEventHandler value] { get; }
        public abstract Button this[Button.PaddingChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.PaintEvent selector, PaintEventHandler value] { get; }
        public abstract Button this[Button.QueryContinueDragEvent selector, QueryContinueDragEventHandler value] { get; }
        /// <summary>
        /// QueryAccessibilityHelp takes QueryAccessibilityHelpEventHandler; the matching marker is
        /// QueryAccessibilityHelpEvent further down.
        /// </summary>
        public abstract Button this[Button.QueryAccessibilityHelpEvent selector, QueryAccessibilityHelpEventHandler value] { get; }
        public abstract Button this[Button.EnterEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.GotFocusEvent selector, EventHandler value] { get; }
        /// <summary>
        /// KeyDown and KeyUp share KeyEventHandler, while KeyPress, next, takes
        /// KeyPressEventHandler. Each overload is still chosen by its own marker.
        /// </summary>
        public abstract Button this[Button.KeyDownEvent selector, KeyEventHandler value] { get; }
        public abstract Button this[Button.KeyPressEvent selector, KeyPressEventHandler value] { get; }
        public abstract Button this[Button.KeyUpEvent selector, KeyEventHandler value] { get; }
        public abstract Button this[Button.LayoutEvent selector, LayoutEventHandler value] { get; }
        public abstract Button this[Button.LeaveEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.LostFocusEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.MouseClickEvent selector, MouseEventHandler value] { get; }
        public abstract Button this[Button.MouseCaptureChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.MouseDownEvent selector, MouseEventHandler value] { get; }
        public abstract Button this[Button.MouseEnterEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.MouseLeaveEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.MouseHoverEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.MouseMoveEvent selector, MouseEventHandler value] { get; }
        public abstract Button this[Button.MouseUpEvent selector, MouseEventHandler value] { get; }
        public abstract Button this[Button.MouseWheelEvent selector, MouseEventHandler value] { get; }
        public abstract Button this[Button.MoveEvent selector, EventHandler value] { get; }
        /// <summary>
        /// PreviewKeyDown takes PreviewKeyDownEventHandler, a delegate type distinct from
        /// KeyEventHandler.
        /// </summary>
        public abstract Button this[Button.PreviewKeyDownEvent selector, PreviewKeyDownEventHandler value] { get; }
        public abstract Button this[Button.ResizeEvent selector, EventHandler value] { get; }
        /// <summary>
        /// ChangeUICues takes UICuesEventHandler, which the WinForms namespace imported above
        /// provides.
        /// </summary>
        public abstract Button this[Button.ChangeUICuesEvent selector, UICuesEventHandler value] { get; }
        public abstract Button this[Button.StyleChangedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.SystemColorsChangedEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Validating takes CancelEventHandler from System.ComponentModel, whose arguments carry a
        /// Cancel flag a handler can set. Validated, next, takes plain EventHandler.
        /// </summary>
        public abstract Button this[Button.ValidatingEvent selector, CancelEventHandler value] { get; }
        public abstract Button this[Button.ValidatedEvent selector, EventHandler value] { get; }
        public abstract Button this[Button.ParentChangedEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Disposed is the last event indexer; its marker DisposedEvent closes the list of event
        /// marker classes.
        /// </summary>
        public abstract Button this[Button.DisposedEvent selector, EventHandler value] { get; }

        /// <summary>
        /// Event marker types, empty like the property markers and used only to select an indexer
        /// overload. Each one has a single shared instance in the Event Selectors region.
        /// </summary>
        public class DoubleClickEvent { }
        public class MouseDoubleClickEvent { }
        public class AutoSizeChangedEvent { }
        public class ImeModeChangedEvent { }
        public class BackColorChangedEvent { }
        public class BackgroundImageChangedEvent { }
        public class BackgroundImageLayoutChangedEvent { }
        public class BindingContextChangedEvent { }
        public class CausesValidationChangedEvent { }
        public class ClientSizeChangedEvent { }
        public class ContextMenuChangedEvent { }
        public class ContextMenuStripChangedEvent { }
        public class CursorChangedEvent { }
        public class DockChangedEvent { }
        public class EnabledChangedEvent { }
        public class FontChangedEvent { }
        public class ForeColorChangedEvent { }
        public class LocationChangedEvent { }
        public class MarginChangedEvent { }
        public class RegionChangedEvent { }
        public class RightToLeftChangedEvent { }
        public class SizeChangedEvent { }
        public class TabIndexChangedEvent { }
        public class TabStopChangedEvent { }
        public class TextChangedEvent { }
        public class VisibleChangedEvent { }
        /// <summary>
        /// ClickEvent is the marker type behind the Click selector, which the
        /// parameterless-callback indexer at the end passes.
        /// </summary>
        public class ClickEvent { }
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
        /// <summary>
        /// PaintEvent selects the indexer taking PaintEventHandler.
        /// </summary>
        public class PaintEvent { }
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
        public class MouseClickEvent { }
        public class MouseCaptureChangedEvent { }
        public class MouseDownEvent { }
        public class MouseEnterEvent { }
        public class MouseLeaveEvent { }
        public class MouseHoverEvent { }
        public class MouseMoveEvent { }
        public class MouseUpEvent { }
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

        #endregion

        #region Event Selectors

        /// <summary>
        /// Event selectors follow the same pattern as the property selectors: a private static
        /// field created during type initialization, plus a get-only static property that returns
        /// that one instance.
        /// </summary>
        private static DoubleClickEvent _DoubleClick = new DoubleClickEvent();
        public static DoubleClickEvent DoubleClick { get { return _DoubleClick; } }

        private static MouseDoubleClickEvent _MouseDoubleClick = new MouseDoubleClickEvent();
        public static MouseDoubleClickEvent MouseDoubleClick { get { return _MouseDoubleClick; } }

        private static AutoSizeChangedEvent _AutoSizeChanged = new AutoSizeChangedEvent();
        public static AutoSizeChangedEvent AutoSizeChanged { get { return _AutoSizeChanged; } }

        private static ImeModeChangedEvent _ImeModeChanged = new ImeModeChangedEvent();
        public static ImeModeChangedEvent ImeModeChanged { get { return _ImeModeChanged; } }

        private static BackColorChangedEvent _BackColorChanged = new BackColorChangedEvent();
        public static BackColorChangedEvent BackColorChanged { get { return _BackColorChanged; } }

        private static BackgroundImageChangedEvent _BackgroundImageChanged = new BackgroundImageChangedEvent();
        public static BackgroundImageChangedEvent BackgroundImageChanged { get { return _BackgroundImageChanged; } }

        private static BackgroundImageLayoutChangedEvent _BackgroundImageLayoutChanged = new BackgroundImageLayoutChangedEvent();
        public static BackgroundImageLayoutChangedEvent BackgroundImageLayoutChanged { get { return _BackgroundImageLayoutChanged; } }

        private static BindingContextChangedEvent _BindingContextChanged = new BindingContextChangedEvent();
        public static BindingContextChangedEvent BindingContextChanged { get { return _BindingContextChanged; } }

        private static CausesValidationChangedEvent _CausesValidationChanged = new CausesValidationChangedEvent();
        public static CausesValidationChangedEvent CausesValidationChanged { get { return _CausesValidationChanged; } }

        private static ClientSizeChangedEvent _ClientSizeChanged = new ClientSizeChangedEvent();
        public static ClientSizeChangedEvent ClientSizeChanged { get { return _ClientSizeChanged; } }

        private static ContextMenuChangedEvent _ContextMenuChanged = new ContextMenuChangedEvent();
        public static ContextMenuChangedEvent ContextMenuChanged { get { return _ContextMenuChanged; } }

        private static ContextMenuStripChangedEvent _ContextMenuStripChanged = new ContextMenuStripChangedEvent();
        public static ContextMenuStripChangedEvent ContextMenuStripChanged { get { return _ContextMenuStripChanged; } }

        private static CursorChangedEvent _CursorChanged = new CursorChangedEvent();
        public static CursorChangedEvent CursorChanged { get { return _CursorChanged; } }

        private static DockChangedEvent _DockChanged = new DockChangedEvent();
        public static DockChangedEvent DockChanged { get { return _DockChanged; } }

        private static EnabledChangedEvent _EnabledChanged = new EnabledChangedEvent();
        public static EnabledChangedEvent EnabledChanged { get { return _EnabledChanged; } }

        private static FontChangedEvent _FontChanged = new FontChangedEvent();
        public static FontChangedEvent FontChanged { get { return _FontChanged; } }

        private static ForeColorChangedEvent _ForeColorChanged = new ForeColorChangedEvent();
        public static ForeColorChangedEvent ForeColorChanged { get { return _ForeColorChanged; } }

        private static LocationChangedEvent _LocationChanged = new LocationChangedEvent();
        public static LocationChangedEvent LocationChanged { get { return _LocationChanged; } }

        private static MarginChangedEvent _MarginChanged = new MarginChangedEvent();
        public static MarginChangedEvent MarginChanged { get { return _MarginChanged; } }

        private static RegionChangedEvent _RegionChanged = new RegionChangedEvent();
        public static RegionChangedEvent RegionChanged { get { return _RegionChanged; } }

        private static RightToLeftChangedEvent _RightToLeftChanged = new RightToLeftChangedEvent();
        public static RightToLeftChangedEvent RightToLeftChanged { get { return _RightToLeftChanged; } }

        private static SizeChangedEvent _SizeChanged = new SizeChangedEvent();
        public static SizeChangedEvent SizeChanged { get { return _SizeChanged; } }

        private static TabIndexChangedEvent _TabIndexChanged = new TabIndexChangedEvent();
        public static TabIndexChangedEvent TabIndexChanged { get { return _TabIndexChanged; } }

        private static TabStopChangedEvent _TabStopChanged = new TabStopChangedEvent();
        public static TabStopChangedEvent TabStopChanged { get { return _TabStopChanged; } }

        private static TextChangedEvent _TextChanged = new TextChangedEvent();
        public static TextChangedEvent TextChanged { get { return _TextChanged; } }

        private static VisibleChangedEvent _VisibleChanged = new VisibleChangedEvent();
        public static VisibleChangedEvent VisibleChanged { get { return _VisibleChanged; } }

        /// <summary>
        /// Inside this class a bare Click resolves to this static property. That is how the
        /// callback indexer at the end reaches the ClickEvent overload without qualifying the name.
        /// </summary>
        private static ClickEvent _Click = new ClickEvent();
        public static ClickEvent Click { get { return _Click; } }

        private static ControlAddedEvent _ControlAdded = new ControlAddedEvent();
        public static ControlAddedEvent ControlAdded { get { return _ControlAdded; } }

        private static ControlRemovedEvent _ControlRemoved = new ControlRemovedEvent();
        public static ControlRemovedEvent ControlRemoved { get { return _ControlRemoved; } }

        private static DragDropEvent _DragDrop = new DragDropEvent();
        public static DragDropEvent DragDrop { get { return _DragDrop; } }

        private static DragEnterEvent _DragEnter = new DragEnterEvent();
        public static DragEnterEvent DragEnter { get { return _DragEnter; } }

        private static DragOverEvent _DragOver = new DragOverEvent();
        public static DragOverEvent DragOver { get { return _DragOver; } }

        private static DragLeaveEvent _DragLeave = new DragLeaveEvent();
        public static DragLeaveEvent DragLeave { get { return _DragLeave; } }

        private static GiveFeedbackEvent _GiveFeedback = new GiveFeedbackEvent();
        public static GiveFeedbackEvent GiveFeedback { get { return _GiveFeedback; } }

        private static HandleCreatedEvent _HandleCreated = new HandleCreatedEvent();
        public static HandleCreatedEvent HandleCreated { get { return _HandleCreated; } }

        private static HandleDestroyedEvent _HandleDestroyed = new HandleDestroyedEvent();
        public static HandleDestroyedEvent HandleDestroyed { get { return _HandleDestroyed; } }

        private static HelpRequestedEvent _HelpRequested = new HelpRequestedEvent();
        public static HelpRequestedEvent HelpRequested { get { return _HelpRequested; } }

        private static InvalidatedEvent _Invalidated = new InvalidatedEvent();
        public static InvalidatedEvent Invalidated { get { return _Invalidated; } }

        private static PaddingChangedEvent _PaddingChanged = new PaddingChangedEvent();
        public static PaddingChangedEvent PaddingChanged { get { return _PaddingChanged; } }

        private static PaintEvent _Paint = new PaintEvent();
        public static PaintEvent Paint { get { return _Paint; } }

        private static QueryContinueDragEvent _QueryContinueDrag = new QueryContinueDragEvent();
        public static QueryContinueDragEvent QueryContinueDrag { get { return _QueryContinueDrag; } }

        private static QueryAccessibilityHelpEvent _QueryAccessibilityHelp = new QueryAccessibilityHelpEvent();
        public static QueryAccessibilityHelpEvent QueryAccessibilityHelp { get { return _QueryAccessibilityHelp; } }

        private static EnterEvent _Enter = new EnterEvent();
        public static EnterEvent Enter { get { return _Enter; } }

        private static GotFocusEvent _GotFocus = new GotFocusEvent();
        public static GotFocusEvent GotFocus { get { return _GotFocus; } }

        private static KeyDownEvent _KeyDown = new KeyDownEvent();
        public static KeyDownEvent KeyDown { get { return _KeyDown; } }

        private static KeyPressEvent _KeyPress = new KeyPressEvent();
        public static KeyPressEvent KeyPress { get { return _KeyPress; } }

        private static KeyUpEvent _KeyUp = new KeyUpEvent();
        public static KeyUpEvent KeyUp { get { return _KeyUp; } }

        /// <summary>
        /// Inside Button and its subclasses, a bare Layout in an expression means this selector.
        /// </summary>
        private static LayoutEvent _Layout = new LayoutEvent();
        public static LayoutEvent Layout { get { return _Layout; } }

        private static LeaveEvent _Leave = new LeaveEvent();
        public static LeaveEvent Leave { get { return _Leave; } }

        private static LostFocusEvent _LostFocus = new LostFocusEvent();
        public static LostFocusEvent LostFocus { get { return _LostFocus; } }

        private static MouseClickEvent _MouseClick = new MouseClickEvent();
        public static MouseClickEvent MouseClick { get { return _MouseClick; } }

        private static MouseCaptureChangedEvent _MouseCaptureChanged = new MouseCaptureChangedEvent();
        public static MouseCaptureChangedEvent MouseCaptureChanged { get { return _MouseCaptureChanged; } }

        private static MouseDownEvent _MouseDown = new MouseDownEvent();
        public static MouseDownEvent MouseDown { get { return _MouseDown; } }

        private static MouseEnterEvent _MouseEnter = new MouseEnterEvent();
        public static MouseEnterEvent MouseEnter { get { return _MouseEnter; } }

        private static MouseLeaveEvent _MouseLeave = new MouseLeaveEvent();
        public static MouseLeaveEvent MouseLeave { get { return _MouseLeave; } }

        private static MouseHoverEvent _MouseHover = new MouseHoverEvent();
        public static MouseHoverEvent MouseHover { get { return _MouseHover; } }

        private static MouseMoveEvent _MouseMove = new MouseMoveEvent();
        public static MouseMoveEvent MouseMove { get { return _MouseMove; } }

        private static MouseUpEvent _MouseUp = new MouseUpEvent();
        public static MouseUpEvent MouseUp { get { return _MouseUp; } }

        private static MouseWheelEvent _MouseWheel = new MouseWheelEvent();
        public static MouseWheelEvent MouseWheel { get { return _MouseWheel; } }

        private static MoveEvent _Move = new MoveEvent();
        /// <summary>
        /// Like the other static selectors, Move hides nothing at the type level; it only matters
        /// where simple names are looked up inside this class or a subclass.
        /// </summary>
        public static MoveEvent Move { get { return _Move; } }

        private static PreviewKeyDownEvent _PreviewKeyDown = new PreviewKeyDownEvent();
        public static PreviewKeyDownEvent PreviewKeyDown { get { return _PreviewKeyDown; } }

        private static ResizeEvent _Resize = new ResizeEvent();
        public static ResizeEvent Resize { get { return _Resize; } }

        private static ChangeUICuesEvent _ChangeUICues = new ChangeUICuesEvent();
        public static ChangeUICuesEvent ChangeUICues { get { return _ChangeUICues; } }

        private static StyleChangedEvent _StyleChanged = new StyleChangedEvent();
        public static StyleChangedEvent StyleChanged { get { return _StyleChanged; } }

        private static SystemColorsChangedEvent _SystemColorsChanged = new SystemColorsChangedEvent();
        public static SystemColorsChangedEvent SystemColorsChanged { get { return _SystemColorsChanged; } }

        private static ValidatingEvent _Validating = new ValidatingEvent();
        public static ValidatingEvent Validating { get { return _Validating; } }

        private static ValidatedEvent _Validated = new ValidatedEvent();
        public static ValidatedEvent Validated { get { return _Validated; } }

        private static ParentChangedEvent _ParentChanged = new ParentChangedEvent();
        public static ParentChangedEvent ParentChanged { get { return _ParentChanged; } }

        private static DisposedEvent _Disposed = new DisposedEvent();
        /// <summary>
        /// Disposed is the last event selector, matching DisposedEvent and the last event indexer.
        /// </summary>
        public static DisposedEvent Disposed { get { return _Disposed; } }

        #endregion

        #region Checks

        /// <summary>
        /// Sets an explicit size in one call. It first applies false through the AutoSize selector,
        /// then applies a Size built from the two arguments to the Button that the first indexer
        /// returned. The AutoSize step comes first because an auto-sized WinForms button can resize
        /// itself to fit its content, which would undo a fixed size. For example, this[80, 24] runs
        /// this[Button.AutoSize, false] and then [Button.Size, new Size(80, 24)], and returns what
        /// that second indexer returns. Neither int is checked here, so zero or negative values
        /// reach the Size indexer unchanged. The indexer is virtual, so a subclass may replace the
        /// sequence.
        /// </summary>
        public virtual Button this[int width, int height] { get { return this[Button.AutoSize, false][Button.Size, new System.Drawing.Size(width, height)]; } }

        /// <summary>
        /// Registers a callback that takes no arguments as a Click handler. It wraps clicked in an
        /// EventHandler lambda that ignores sender and e, then passes that lambda with the Click
        /// selector to the abstract event indexer and returns its result. The lambda captures the
        /// clicked variable rather than calling it immediately. A null clicked is therefore
        /// accepted here, and since invoking a null delegate throws NullReferenceException, the
        /// failure appears only if the handler is later raised. This lets b[() =&gt; Save()] stand
        /// in for b[Button.Click, (s, e) =&gt; Save()].
        /// </summary>
        public virtual Button this[ParameterlessEventHandler clicked] 
        { get { return this[Click, (object sender, EventArgs e) => { clicked(); } ]; } }

        #endregion
    }
}
