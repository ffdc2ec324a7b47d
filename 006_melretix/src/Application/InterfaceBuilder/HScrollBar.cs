/*
 * Declares an abstract, chainable configuration surface over a Windows Forms Control. Each
 * settable property or event gets an empty marker class, one shared static instance of it, and an
 * abstract get-only indexer that takes that marker plus a value and returns an HScrollBar. A call
 * such as bar[HScrollBar.BackColor, Color.Red][HScrollBar.Enabled, false] evaluates left to right,
 * and each step works on the object the previous step returned. The marker's compile-time type
 * alone decides which overload runs. The only concrete logic is the width-and-height indexer,
 * which composes two of the abstract indexers; everything else is supplied by a subclass.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// Inside this namespace the name HScrollBar binds to this abstract class, not
    /// System.Windows.Forms.HScrollBar, because types in the enclosing namespace win over names
    /// imported by using directives. It derives from Control rather than the WinForms ScrollBar, so
    /// Value, Minimum, Maximum, SmallChange, LargeChange, Scroll and ValueChanged exist here only
    /// as selectors, with whatever meaning a subclass gives them. Many selectors share a name with
    /// a Control member and hide it. Subclass code therefore reaches the real Control members
    /// through base or a cast to Control.
    /// </summary>
    public abstract class HScrollBar : Control
    {
        #region DualOwnerMan

        /// <summary>
        /// Concrete sizing shortcut. For example, bar[200, 17] evaluates this[AutoSize, false],
        /// then applies [Size, new Size(200, 17)] to whatever that call returned, and returns the
        /// second result. Both steps are abstract, so the actual effect belongs to the subclass.
        /// Since the indexer is virtual, a subclass may override it and change the order or drop
        /// the AutoSize step. Callers that depend on auto-sizing being switched off must not assume
        /// it after an override.
        /// </summary>
        public new virtual HScrollBar this[int width, int height]
        {
            get
            {
                // Here AutoSize and the first Size are expressions, so they bind to the static
                // selector properties declared in this class. The Size after new is a type context
                // and binds to System.Drawing.Size, because a property is not a type. The Size
                // struct does no checking, so zero or negative width and height pass straight
                // through to the Size indexer's implementation. Reversing the two steps would
                // apply the explicit size before auto-sizing is turned off.
                return this[AutoSize, false][Size, new Size(width, height)];
            }
        }

        #region Properties
        
        #region AutoSize
        /// <summary>
        /// Marker type with no fields or behaviour; it exists so that an indexer overload can be
        /// chosen by the type of its first argument. The public constructor lets callers make more
        /// instances. Overload resolution treats those the same as the shared one, and any identity
        /// comparison would have to be made by the subclass.
        /// </summary>
        public class AutoSizeProperty
        {
            public AutoSizeProperty() { }
        }
        /// <summary>
        /// Created once by the static field initializer before it is first read. It is shared by
        /// every HScrollBar and subclass, since static fields exist once per type and not once per
        /// control. Nothing in this class assigns it again.
        /// </summary>
        private static AutoSizeProperty _AutoSize = new AutoSizeProperty();
        /// <summary>
        /// Read from outside as HScrollBar.AutoSize. Because this static member hides
        /// Control.AutoSize, bar.AutoSize on an HScrollBar-typed variable does not compile. Reading
        /// the control's actual flag needs a Control-typed reference.
        /// </summary>
        public static AutoSizeProperty AutoSize
        {
            get { return _AutoSize; }
        }
        /// <summary>
        /// Get-only: the form bar[HScrollBar.AutoSize, true] = x does not compile, so a setting is
        /// applied only by reading the indexer. The returned HScrollBar is what the next link in a
        /// chain acts on. This indexer is also the first step of the width-and-height shortcut.
        /// </summary>
        public abstract HScrollBar this[AutoSizeProperty selector, bool value] { get; }
        #endregion
        #region BackColor
        public class BackColorProperty
        {
            public BackColorProperty() { }
        }
        /// <summary>
        /// Like the other selector fields, this is private, and callers reach it only through the
        /// static property below, which returns this same instance on every call.
        /// </summary>
        private static BackColorProperty _BackColor = new BackColorProperty();
        public static BackColorProperty BackColor
        {
            get { return _BackColor; }
        }
        /// <summary>
        /// Color is a struct, so this overload can never receive null. Color.Empty arrives as an
        /// ordinary value, and its meaning is left to the implementation.
        /// </summary>
        public abstract HScrollBar this[BackColorProperty selector, Color value] { get; }
        #endregion
        #region BackgroundImage
        public class BackgroundImageProperty
        {
            public BackgroundImageProperty() { }
        }
        private static BackgroundImageProperty _BackgroundImage = new BackgroundImageProperty();
        public static BackgroundImageProperty BackgroundImage
        {
            get { return _BackgroundImage; }
        }
        /// <summary>
        /// Image is a reference type, so null can be passed. Whether null clears the image, throws
        /// or is ignored is decided by the subclass; nothing here checks it.
        /// </summary>
        public abstract HScrollBar this[BackgroundImageProperty selector, Image value] { get; }
        #endregion
        #region BackgroundImageLayout
        public class BackgroundImageLayoutProperty
        {
            public BackgroundImageLayoutProperty() { }
        }
        private static BackgroundImageLayoutProperty _BackgroundImageLayout = new BackgroundImageLayoutProperty();
        public static BackgroundImageLayoutProperty BackgroundImageLayout
        {
            get { return _BackgroundImageLayout; }
        }
        /// <summary>
        /// ImageLayout is a plain enum. An out-of-range value cast from an int still compiles and
        /// is passed through unchecked.
        /// </summary>
        public abstract HScrollBar this[BackgroundImageLayoutProperty selector, ImageLayout value] { get; }
        #endregion
        #region ForeColor
        public class ForeColorProperty
        {
            public ForeColorProperty() { }
        }
        private static ForeColorProperty _ForeColor = new ForeColorProperty();
        public static ForeColorProperty ForeColor
        {
            get { return _ForeColor; }
        }
        /// <summary>
        /// BackColor and ForeColor both take a Color. Only their distinct selector types let
        /// overload resolution tell the two apart, which is the reason each setting has its own
        /// marker class.
        /// </summary>
        public abstract HScrollBar this[ForeColorProperty selector, Color value] { get; }
        #endregion
        #region Font
        public class FontProperty
        {
            public FontProperty() { }
        }
        private static FontProperty _Font = new FontProperty();
        /// <summary>
        /// The static Font selector hides Control.Font, so code holding an HScrollBar reference
        /// must go through a Control-typed reference to read the current font.
        /// </summary>
        public static FontProperty Font
        {
            get { return _Font; }
        }
        /// <summary>
        /// Font appears twice here with two meanings. In the parameter position it is a type
        /// context, so it binds to System.Drawing.Font, not to the static Font selector property
        /// above.
        /// </summary>
        public abstract HScrollBar this[FontProperty selector, Font value] { get; }
        #endregion
        #region ImeMode
        public class ImeModeProperty
        {
            public ImeModeProperty() { }
        }
        private static ImeModeProperty _ImeMode = new ImeModeProperty();
        public static ImeModeProperty ImeMode
        {
            get { return _ImeMode; }
        }
        /// <summary>
        /// The parameter type resolves to the System.Windows.Forms.ImeMode enum even though a
        /// static selector property of the same name is declared in this class.
        /// </summary>
        public abstract HScrollBar this[ImeModeProperty selector, ImeMode value] { get; }
        #endregion
        #region LargeChange
        public class LargeChangeProperty
        {
            public LargeChangeProperty() { }
        }
        private static LargeChangeProperty _LargeChange = new LargeChangeProperty();
        /// <summary>
        /// LargeChange, Maximum, Minimum, SmallChange and Value all carry an int, so their
        /// selectors are the only thing distinguishing their overloads.
        /// </summary>
        public static LargeChangeProperty LargeChange
        {
            get { return _LargeChange; }
        }
        /// <summary>
        /// No range checks exist at this level. For example, LargeChange 0 or a negative number
        /// reaches the implementation unchanged.
        /// </summary>
        public abstract HScrollBar this[LargeChangeProperty selector, int value] { get; }
        #endregion
        #region Maximum
        public class MaximumProperty
        {
            public MaximumProperty() { }
        }
        private static MaximumProperty _Maximum = new MaximumProperty();
        public static MaximumProperty Maximum
        {
            get { return _Maximum; }
        }
        /// <summary>
        /// Maximum and Minimum are independent calls. Nothing keeps Minimum at or below Maximum, so
        /// chaining [Minimum, 50][Maximum, 10] hands both values to the implementation as given.
        /// </summary>
        public abstract HScrollBar this[MaximumProperty selector, int value] { get; }
        #endregion
        #region Minimum
        public class MinimumProperty
        {
            public MinimumProperty() { }
        }
        private static MinimumProperty _Minimum = new MinimumProperty();
        public static MinimumProperty Minimum
        {
            get { return _Minimum; }
        }
        /// <summary>
        /// In a chain, whichever of Minimum, Maximum or Value comes later is applied later. Any
        /// clamping that an implementation does therefore depends on the order the caller chose.
        /// </summary>
        public abstract HScrollBar this[MinimumProperty selector, int value] { get; }
        #endregion
        #region SmallChange
        public class SmallChangeProperty
        {
            public SmallChangeProperty() { }
        }
        private static SmallChangeProperty _SmallChange = new SmallChangeProperty();
        public static SmallChangeProperty SmallChange
        {
            get { return _SmallChange; }
        }
        /// <summary>
        /// SmallChange is an int like LargeChange. Nothing here relates the two, so a SmallChange
        /// larger than LargeChange passes through.
        /// </summary>
        public abstract HScrollBar this[SmallChangeProperty selector, int value] { get; }
        #endregion
        #region TabStop
        public class TabStopProperty
        {
            public TabStopProperty() { }
        }
        private static TabStopProperty _TabStop = new TabStopProperty();
        public static TabStopProperty TabStop
        {
            get { return _TabStop; }
        }
        /// <summary>
        /// A bool selector. Its only link to Control.TabStop is the name; the implementation
        /// decides what it sets.
        /// </summary>
        public abstract HScrollBar this[TabStopProperty selector, bool value] { get; }
        #endregion
        #region Text
        public class TextProperty
        {
            public TextProperty() { }
        }
        private static TextProperty _Text = new TextProperty();
        /// <summary>
        /// Static Text hides Control.Text. bar.Text through an HScrollBar-typed variable does not
        /// compile, and subclasses read the real text with base.Text.
        /// </summary>
        public static TextProperty Text
        {
            get { return _Text; }
        }
        /// <summary>
        /// string is a reference type, so null and the empty string are both possible values. How
        /// each is treated is up to the implementation.
        /// </summary>
        public abstract HScrollBar this[TextProperty selector, string value] { get; }
        #endregion
        #region Value
        public class ValueProperty
        {
            public ValueProperty() { }
        }
        private static ValueProperty _Value = new ValueProperty();
        public static ValueProperty Value
        {
            get { return _Value; }
        }
        /// <summary>
        /// Value is not a Control member, so there is no inherited property behind it. For example,
        /// Value 150 with Maximum 100 reaches the implementation as 150, with no clamping here.
        /// </summary>
        public abstract HScrollBar this[ValueProperty selector, int value] { get; }
        #endregion
        #region AccessibleDefaultActionDescription
        public class AccessibleDefaultActionDescriptionProperty
        {
            public AccessibleDefaultActionDescriptionProperty() { }
        }
        private static AccessibleDefaultActionDescriptionProperty _AccessibleDefaultActionDescription = new AccessibleDefaultActionDescriptionProperty();
        public static AccessibleDefaultActionDescriptionProperty AccessibleDefaultActionDescription
        {
            get { return _AccessibleDefaultActionDescription; }
        }
        /// <summary>
        /// The three Accessible string selectors share the string parameter type and are told apart
        /// only by their marker classes.
        /// </summary>
        public abstract HScrollBar this[AccessibleDefaultActionDescriptionProperty selector, string value] { get; }
        #endregion
        #region AccessibleDescription
        public class AccessibleDescriptionProperty
        {
            public AccessibleDescriptionProperty() { }
        }
        private static AccessibleDescriptionProperty _AccessibleDescription = new AccessibleDescriptionProperty();
        public static AccessibleDescriptionProperty AccessibleDescription
        {
            get { return _AccessibleDescription; }
        }
        public abstract HScrollBar this[AccessibleDescriptionProperty selector, string value] { get; }
        #endregion
        #region AccessibleName
        public class AccessibleNameProperty
        {
            public AccessibleNameProperty() { }
        }
        private static AccessibleNameProperty _AccessibleName = new AccessibleNameProperty();
        public static AccessibleNameProperty AccessibleName
        {
            get { return _AccessibleName; }
        }
        /// <summary>
        /// AccessibleName hides the Control property of the same name for HScrollBar-typed
        /// references, like the other selectors named after Control members.
        /// </summary>
        public abstract HScrollBar this[AccessibleNameProperty selector, string value] { get; }
        #endregion
        #region AccessibleRole
        public class AccessibleRoleProperty
        {
            public AccessibleRoleProperty() { }
        }
        private static AccessibleRoleProperty _AccessibleRole = new AccessibleRoleProperty();
        public static AccessibleRoleProperty AccessibleRole
        {
            get { return _AccessibleRole; }
        }
        /// <summary>
        /// The parameter type binds to the System.Windows.Forms.AccessibleRole enum, not to the
        /// static selector property that shares its name.
        /// </summary>
        public abstract HScrollBar this[AccessibleRoleProperty selector, AccessibleRole value] { get; }
        #endregion
        #region AllowDrop
        public class AllowDropProperty
        {
            public AllowDropProperty() { }
        }
        private static AllowDropProperty _AllowDrop = new AllowDropProperty();
        public static AllowDropProperty AllowDrop
        {
            get { return _AllowDrop; }
        }
        /// <summary>
        /// AllowDrop is a plain bool. Drop handling itself would go through the DragDrop,
        /// DragEnter, DragOver and DragLeave event selectors further down.
        /// </summary>
        public abstract HScrollBar this[AllowDropProperty selector, bool value] { get; }
        #endregion
        #region Anchor
        public class AnchorProperty
        {
            public AnchorProperty() { }
        }
        private static AnchorProperty _Anchor = new AnchorProperty();
        public static AnchorProperty Anchor
        {
            get { return _Anchor; }
        }
        /// <summary>
        /// AnchorStyles is a flags enum, so sides combine with |. For example, AnchorStyles.Left |
        /// AnchorStyles.Right | AnchorStyles.Bottom is one value passed in a single call.
        /// </summary>
        public abstract HScrollBar this[AnchorProperty selector, AnchorStyles value] { get; }
        #endregion
        #region AutoScrollOffset
        public class AutoScrollOffsetProperty
        {
            public AutoScrollOffsetProperty() { }
        }
        private static AutoScrollOffsetProperty _AutoScrollOffset = new AutoScrollOffsetProperty();
        public static AutoScrollOffsetProperty AutoScrollOffset
        {
            get { return _AutoScrollOffset; }
        }
        /// <summary>
        /// Point is a struct, so there is no null case here. Point.Empty is simply the value (0,
        /// 0).
        /// </summary>
        public abstract HScrollBar this[AutoScrollOffsetProperty selector, Point value] { get; }
        #endregion
        #region BindingContext
        public class BindingContextProperty
        {
            public BindingContextProperty() { }
        }
        private static BindingContextProperty _BindingContext = new BindingContextProperty();
        public static BindingContextProperty BindingContext
        {
            get { return _BindingContext; }
        }
        /// <summary>
        /// As with Font, BindingContext in the parameter position is the WinForms BindingContext
        /// class, not the static selector. Null is possible, since it is a reference type.
        /// </summary>
        public abstract HScrollBar this[BindingContextProperty selector, BindingContext value] { get; }
        #endregion
        #region Bounds
        public class BoundsProperty
        {
            public BoundsProperty() { }
        }
        private static BoundsProperty _Bounds = new BoundsProperty();
        public static BoundsProperty Bounds
        {
            get { return _Bounds; }
        }
        /// <summary>
        /// Rectangle covers what Location plus Size, or Left, Top, Width and Height, also set. When
        /// several of these appear in one chain, the one applied last is the one nearest the end of
        /// the chain.
        /// </summary>
        public abstract HScrollBar this[BoundsProperty selector, Rectangle value] { get; }
        #endregion
        #region Capture
        public class CaptureProperty
        {
            public CaptureProperty() { }
        }
        private static CaptureProperty _Capture = new CaptureProperty();
        public static CaptureProperty Capture
        {
            get { return _Capture; }
        }
        /// <summary>
        /// Capture is also the name of a Control property, which this selector hides for
        /// HScrollBar-typed references.
        /// </summary>
        public abstract HScrollBar this[CaptureProperty selector, bool value] { get; }
        #endregion
        #region CausesValidation
        public class CausesValidationProperty
        {
            public CausesValidationProperty() { }
        }
        private static CausesValidationProperty _CausesValidation = new CausesValidationProperty();
        public static CausesValidationProperty CausesValidation
        {
            get { return _CausesValidation; }
        }
        public abstract HScrollBar this[CausesValidationProperty selector, bool value] { get; }
        #endregion
        #region ClientSize
        public class ClientSizeProperty
        {
            public ClientSizeProperty() { }
        }
        private static ClientSizeProperty _ClientSize = new ClientSizeProperty();
        public static ClientSizeProperty ClientSize
        {
            get { return _ClientSize; }
        }
        /// <summary>
        /// ClientSize takes the same System.Drawing.Size struct as the Size selector. Only the
        /// marker type separates the two overloads.
        /// </summary>
        public abstract HScrollBar this[ClientSizeProperty selector, Size value] { get; }
        #endregion
        #region ContextMenu
        public class ContextMenuProperty
        {
            public ContextMenuProperty() { }
        }
        private static ContextMenuProperty _ContextMenu = new ContextMenuProperty();
        public static ContextMenuProperty ContextMenu
        {
            get { return _ContextMenu; }
        }
        /// <summary>
        /// Takes the classic ContextMenu type; ContextMenuStrip below has its own selector and
        /// parameter type, and the two indexers are independent.
        /// </summary>
        public abstract HScrollBar this[ContextMenuProperty selector, ContextMenu value] { get; }
        #endregion
        #region ContextMenuStrip
        public class ContextMenuStripProperty
        {
            public ContextMenuStripProperty() { }
        }
        private static ContextMenuStripProperty _ContextMenuStrip = new ContextMenuStripProperty();
        public static ContextMenuStripProperty ContextMenuStrip
        {
            get { return _ContextMenuStrip; }
        }
        /// <summary>
        /// ContextMenuStrip is a reference type, so null can be passed; its handling is up to the
        /// subclass.
        /// </summary>
        public abstract HScrollBar this[ContextMenuStripProperty selector, ContextMenuStrip value] { get; }
        #endregion
        #region Cursor
        public class CursorProperty
        {
            public CursorProperty() { }
        }
        private static CursorProperty _Cursor = new CursorProperty();
        public static CursorProperty Cursor
        {
            get { return _Cursor; }
        }
        /// <summary>
        /// The parameter binds to the WinForms Cursor class. Null is possible and is left to the
        /// implementation to accept or reject.
        /// </summary>
        public abstract HScrollBar this[CursorProperty selector, Cursor value] { get; }
        #endregion
        #region Dock
        public class DockProperty
        {
            public DockProperty() { }
        }
        private static DockProperty _Dock = new DockProperty();
        public static DockProperty Dock
        {
            get { return _Dock; }
        }
        /// <summary>
        /// DockStyle is a plain enum. Any interplay with Anchor comes only from the implementation,
        /// since nothing here links the two selectors.
        /// </summary>
        public abstract HScrollBar this[DockProperty selector, DockStyle value] { get; }
        #endregion
        #region Enabled
        public class EnabledProperty
        {
            public EnabledProperty() { }
        }
        private static EnabledProperty _Enabled = new EnabledProperty();
        public static EnabledProperty Enabled
        {
            get { return _Enabled; }
        }
        /// <summary>
        /// Enabled hides Control.Enabled for HScrollBar-typed references. Subclasses that need the
        /// live state read base.Enabled.
        /// </summary>
        public abstract HScrollBar this[EnabledProperty selector, bool value] { get; }
        #endregion
        #region Height
        public class HeightProperty
        {
            public HeightProperty() { }
        }
        private static HeightProperty _Height = new HeightProperty();
        public static HeightProperty Height
        {
            get { return _Height; }
        }
        /// <summary>
        /// Height, Left, Top and Width each take a single int coordinate or extent, with no bounds
        /// checks at this level.
        /// </summary>
        public abstract HScrollBar this[HeightProperty selector, int value] { get; }
        #endregion
        #region IsAccessible
        public class IsAccessibleProperty
        {
            public IsAccessibleProperty() { }
        }
        private static IsAccessibleProperty _IsAccessible = new IsAccessibleProperty();
        public static IsAccessibleProperty IsAccessible
        {
            get { return _IsAccessible; }
        }
        public abstract HScrollBar this[IsAccessibleProperty selector, bool value] { get; }
        #endregion
        #region Left
        public class LeftProperty
        {
            public LeftProperty() { }
        }
        private static LeftProperty _Left = new LeftProperty();
        public static LeftProperty Left
        {
            get { return _Left; }
        }
        /// <summary>
        /// Left hides the inherited Control.Left. Inside subclasses, an unqualified Left means this
        /// selector, not the control's position.
        /// </summary>
        public abstract HScrollBar this[LeftProperty selector, int value] { get; }
        #endregion
        #region Location
        public class LocationProperty
        {
            public LocationProperty() { }
        }
        private static LocationProperty _Location = new LocationProperty();
        public static LocationProperty Location
        {
            get { return _Location; }
        }
        /// <summary>
        /// Location carries both coordinates at once, overlapping with the separate Left and Top
        /// selectors.
        /// </summary>
        public abstract HScrollBar this[LocationProperty selector, Point value] { get; }
        #endregion
        #region Margin
        public class MarginProperty
        {
            public MarginProperty() { }
        }
        private static MarginProperty _Margin = new MarginProperty();
        public static MarginProperty Margin
        {
            get { return _Margin; }
        }
        /// <summary>
        /// The parameter type binds to System.Windows.Forms.Padding even though a static selector
        /// property named Padding is declared further down in this class.
        /// </summary>
        public abstract HScrollBar this[MarginProperty selector, Padding value] { get; }
        #endregion
        #region MaximumSize
        public class MaximumSizeProperty
        {
            public MaximumSizeProperty() { }
        }
        private static MaximumSizeProperty _MaximumSize = new MaximumSizeProperty();
        public static MaximumSizeProperty MaximumSize
        {
            get { return _MaximumSize; }
        }
        /// <summary>
        /// MaximumSize and MinimumSize are set independently. For example, a minimum of 300x20 and
        /// a maximum of 100x20 both pass through unchecked.
        /// </summary>
        public abstract HScrollBar this[MaximumSizeProperty selector, Size value] { get; }
        #endregion
        #region MinimumSize
        public class MinimumSizeProperty
        {
            public MinimumSizeProperty() { }
        }
        private static MinimumSizeProperty _MinimumSize = new MinimumSizeProperty();
        public static MinimumSizeProperty MinimumSize
        {
            get { return _MinimumSize; }
        }
        public abstract HScrollBar this[MinimumSizeProperty selector, Size value] { get; }
        #endregion
        #region Name
        public class NameProperty
        {
            public NameProperty() { }
        }
        private static NameProperty _Name = new NameProperty();
        public static NameProperty Name
        {
            get { return _Name; }
        }
        /// <summary>
        /// Name hides the inherited Control.Name for HScrollBar-typed references. A null or
        /// duplicate name is not checked here.
        /// </summary>
        public abstract HScrollBar this[NameProperty selector, string value] { get; }
        #endregion
        #region Parent
        public class ParentProperty
        {
            public ParentProperty() { }
        }
        private static ParentProperty _Parent = new ParentProperty();
        public static ParentProperty Parent
        {
            get { return _Parent; }
        }
        /// <summary>
        /// Takes any Control, including another HScrollBar, since this class derives from Control.
        /// Null is a possible value and is left to the implementation.
        /// </summary>
        public abstract HScrollBar this[ParentProperty selector, System.Windows.Forms.Control value] { get; }
        #endregion
        #region Region
        public class RegionProperty
        {
            public RegionProperty() { }
        }
        private static RegionProperty _Region = new RegionProperty();
        public static RegionProperty Region
        {
            get { return _Region; }
        }
        /// <summary>
        /// Region is a reference type from System.Drawing. The parameter binds to that class rather
        /// than the static selector of the same name.
        /// </summary>
        public abstract HScrollBar this[RegionProperty selector, Region value] { get; }
        #endregion
        #region RightToLeft
        public class RightToLeftProperty
        {
            public RightToLeftProperty() { }
        }
        private static RightToLeftProperty _RightToLeft = new RightToLeftProperty();
        public static RightToLeftProperty RightToLeft
        {
            get { return _RightToLeft; }
        }
        /// <summary>
        /// The parameter binds to the System.Windows.Forms.RightToLeft enum, even though the
        /// selector property shares its name.
        /// </summary>
        public abstract HScrollBar this[RightToLeftProperty selector, RightToLeft value] { get; }
        #endregion
        #region Site
        public class SiteProperty
        {
            public SiteProperty() { }
        }
        private static SiteProperty _Site = new SiteProperty();
        public static SiteProperty Site
        {
            get { return _Site; }
        }
        /// <summary>
        /// Takes a System.ComponentModel.ISite. The static Site selector hides the inherited
        /// Component.Site for HScrollBar-typed references.
        /// </summary>
        public abstract HScrollBar this[SiteProperty selector, System.ComponentModel.ISite value] { get; }
        #endregion
        #region Size
        public class SizeProperty
        {
            public SizeProperty() { }
        }
        private static SizeProperty _Size = new SizeProperty();
        public static SizeProperty Size
        {
            get { return _Size; }
        }
        /// <summary>
        /// Size is the selector the width-and-height shortcut uses for its second step, so changing
        /// how this overload is implemented also changes what bar[width, height] does.
        /// </summary>
        public abstract HScrollBar this[SizeProperty selector, Size value] { get; }
        #endregion
        #region TabIndex
        public class TabIndexProperty
        {
            public TabIndexProperty() { }
        }
        private static TabIndexProperty _TabIndex = new TabIndexProperty();
        public static TabIndexProperty TabIndex
        {
            get { return _TabIndex; }
        }
        /// <summary>
        /// TabIndex is an int with no range check here; negative values pass through to the
        /// implementation.
        /// </summary>
        public abstract HScrollBar this[TabIndexProperty selector, int value] { get; }
        #endregion
        #region Tag
        public class TagProperty
        {
            public TagProperty() { }
        }
        private static TagProperty _Tag = new TagProperty();
        public static TagProperty Tag
        {
            get { return _Tag; }
        }
        /// <summary>
        /// Takes object, so any value fits, including null and boxed value types such as an int.
        /// </summary>
        public abstract HScrollBar this[TagProperty selector, object value] { get; }
        #endregion
        #region Top
        public class TopProperty
        {
            public TopProperty() { }
        }
        private static TopProperty _Top = new TopProperty();
        public static TopProperty Top
        {
            get { return _Top; }
        }
        /// <summary>
        /// Top hides the inherited Control.Top, the same way Left, Width and Height hide their
        /// Control counterparts.
        /// </summary>
        public abstract HScrollBar this[TopProperty selector, int value] { get; }
        #endregion
        #region UseWaitCursor
        public class UseWaitCursorProperty
        {
            public UseWaitCursorProperty() { }
        }
        private static UseWaitCursorProperty _UseWaitCursor = new UseWaitCursorProperty();
        public static UseWaitCursorProperty UseWaitCursor
        {
            get { return _UseWaitCursor; }
        }
        public abstract HScrollBar this[UseWaitCursorProperty selector, bool value] { get; }
        #endregion
        #region Visible
        public class VisibleProperty
        {
            public VisibleProperty() { }
        }
        private static VisibleProperty _Visible = new VisibleProperty();
        public static VisibleProperty Visible
        {
            get { return _Visible; }
        }
        /// <summary>
        /// Visible is a plain bool. Static Visible hides Control.Visible, so the current visibility
        /// is read through a Control-typed reference.
        /// </summary>
        public abstract HScrollBar this[VisibleProperty selector, bool value] { get; }
        #endregion
        #region Width
        public class WidthProperty
        {
            public WidthProperty() { }
        }
        private static WidthProperty _Width = new WidthProperty();
        public static WidthProperty Width
        {
            get { return _Width; }
        }
        /// <summary>
        /// Width overlaps with Size, ClientSize and Bounds. Within one chain, whichever of these is
        /// applied last is the one that reaches the implementation last.
        /// </summary>
        public abstract HScrollBar this[WidthProperty selector, int value] { get; }
        #endregion
        #region WindowTarget
        public class WindowTargetProperty
        {
            public WindowTargetProperty() { }
        }
        private static WindowTargetProperty _WindowTarget = new WindowTargetProperty();
        public static WindowTargetProperty WindowTarget
        {
            get { return _WindowTarget; }
        }
        /// <summary>
        /// Takes an IWindowTarget, a reference type, so null is possible and is handled, or not, by
        /// the subclass.
        /// </summary>
        public abstract HScrollBar this[WindowTargetProperty selector, IWindowTarget value] { get; }
        #endregion
        #region Padding
        public class PaddingProperty
        {
            public PaddingProperty() { }
        }
        private static PaddingProperty _Padding = new PaddingProperty();
        public static PaddingProperty Padding
        {
            get { return _Padding; }
        }
        /// <summary>
        /// Padding takes the same Padding struct as Margin. Only the selector type separates the
        /// two overloads.
        /// </summary>
        public abstract HScrollBar this[PaddingProperty selector, Padding value] { get; }
        #endregion
        #endregion

        #region Events

        #region AutoSizeChanged
        /// <summary>
        /// Event selectors follow the same pattern as the property selectors. The Event suffix
        /// keeps these marker class names apart from the Property ones, and the indexer's second
        /// parameter is a delegate of the event's handler type.
        /// </summary>
        public class AutoSizeChangedEvent
        {
            public AutoSizeChangedEvent() { }
        }
        private static AutoSizeChangedEvent _AutoSizeChanged = new AutoSizeChangedEvent();
        public static AutoSizeChangedEvent AutoSizeChanged
        {
            get { return _AutoSizeChanged; }
        }
        /// <summary>
        /// Whether a handler is added alongside earlier ones or replaces them, and whether null is
        /// accepted, is decided by the implementation; nothing in this class records handlers. The
        /// returned HScrollBar allows further chaining, as with the property selectors.
        /// </summary>
        public abstract HScrollBar this[AutoSizeChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region BackColorChanged
        public class BackColorChangedEvent
        {
            public BackColorChangedEvent() { }
        }
        private static BackColorChangedEvent _BackColorChanged = new BackColorChangedEvent();
        public static BackColorChangedEvent BackColorChanged
        {
            get { return _BackColorChanged; }
        }
        public abstract HScrollBar this[BackColorChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region BackgroundImageChanged
        public class BackgroundImageChangedEvent
        {
            public BackgroundImageChangedEvent() { }
        }
        private static BackgroundImageChangedEvent _BackgroundImageChanged = new BackgroundImageChangedEvent();
        public static BackgroundImageChangedEvent BackgroundImageChanged
        {
            get { return _BackgroundImageChanged; }
        }
        public abstract HScrollBar this[BackgroundImageChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region BackgroundImageLayoutChanged
        public class BackgroundImageLayoutChangedEvent
        {
            public BackgroundImageLayoutChangedEvent() { }
        }
        private static BackgroundImageLayoutChangedEvent _BackgroundImageLayoutChanged = new BackgroundImageLayoutChangedEvent();
        public static BackgroundImageLayoutChangedEvent BackgroundImageLayoutChanged
        {
            get { return _BackgroundImageLayoutChanged; }
        }
        public abstract HScrollBar this[BackgroundImageLayoutChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region ForeColorChanged
        public class ForeColorChangedEvent
        {
            public ForeColorChangedEvent() { }
        }
        private static ForeColorChangedEvent _ForeColorChanged = new ForeColorChangedEvent();
        public static ForeColorChangedEvent ForeColorChanged
        {
            get { return _ForeColorChanged; }
        }
        public abstract HScrollBar this[ForeColorChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region FontChanged
        public class FontChangedEvent
        {
            public FontChangedEvent() { }
        }
        private static FontChangedEvent _FontChanged = new FontChangedEvent();
        public static FontChangedEvent FontChanged
        {
            get { return _FontChanged; }
        }
        public abstract HScrollBar this[FontChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region ImeModeChanged
        public class ImeModeChangedEvent
        {
            public ImeModeChangedEvent() { }
        }
        private static ImeModeChangedEvent _ImeModeChanged = new ImeModeChangedEvent();
        public static ImeModeChangedEvent ImeModeChanged
        {
            get { return _ImeModeChanged; }
        }
        public abstract HScrollBar this[ImeModeChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region TextChanged
        public class TextChangedEvent
        {
            public TextChangedEvent() { }
        }
        private static TextChangedEvent _TextChanged = new TextChangedEvent();
        public static TextChangedEvent TextChanged
        {
            get { return _TextChanged; }
        }
        /// <summary>
        /// TextChanged carries a plain EventHandler, like most of the change-notification selectors
        /// in this region.
        /// </summary>
        public abstract HScrollBar this[TextChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region Click
        public class ClickEvent
        {
            public ClickEvent() { }
        }
        private static ClickEvent _Click = new ClickEvent();
        /// <summary>
        /// Static Click hides the inherited Click event. bar.Click += h on an HScrollBar-typed
        /// variable does not compile, so handlers go through this indexer or a Control-typed
        /// reference.
        /// </summary>
        public static ClickEvent Click
        {
            get { return _Click; }
        }
        public abstract HScrollBar this[ClickEvent selector, EventHandler value] { get; }
        #endregion
        #region Paint
        public class PaintEvent
        {
            public PaintEvent() { }
        }
        private static PaintEvent _Paint = new PaintEvent();
        public static PaintEvent Paint
        {
            get { return _Paint; }
        }
        /// <summary>
        /// Uses PaintEventHandler, whose arguments include the Graphics to draw with. This is
        /// unlike the plain EventHandler of most selectors here.
        /// </summary>
        public abstract HScrollBar this[PaintEvent selector, PaintEventHandler value] { get; }
        #endregion
        #region DoubleClick
        public class DoubleClickEvent
        {
            public DoubleClickEvent() { }
        }
        private static DoubleClickEvent _DoubleClick = new DoubleClickEvent();
        public static DoubleClickEvent DoubleClick
        {
            get { return _DoubleClick; }
        }
        public abstract HScrollBar this[DoubleClickEvent selector, EventHandler value] { get; }
        #endregion
        #region MouseClick
        public class MouseClickEvent
        {
            public MouseClickEvent() { }
        }
        private static MouseClickEvent _MouseClick = new MouseClickEvent();
        public static MouseClickEvent MouseClick
        {
            get { return _MouseClick; }
        }
        /// <summary>
        /// The mouse selectors take MouseEventHandler, whose arguments report the buttons, click
        /// count, position and wheel delta.
        /// </summary>
        public abstract HScrollBar this[MouseClickEvent selector, MouseEventHandler value] { get; }
        #endregion
        #region MouseDoubleClick
        public class MouseDoubleClickEvent
        {
            public MouseDoubleClickEvent() { }
        }
        private static MouseDoubleClickEvent _MouseDoubleClick = new MouseDoubleClickEvent();
        public static MouseDoubleClickEvent MouseDoubleClick
        {
            get { return _MouseDoubleClick; }
        }
        public abstract HScrollBar this[MouseDoubleClickEvent selector, MouseEventHandler value] { get; }
        #endregion
        #region MouseDown
        public class MouseDownEvent
        {
            public MouseDownEvent() { }
        }
        private static MouseDownEvent _MouseDown = new MouseDownEvent();
        public static MouseDownEvent MouseDown
        {
            get { return _MouseDown; }
        }
        public abstract HScrollBar this[MouseDownEvent selector, MouseEventHandler value] { get; }
        #endregion
        #region MouseUp
        public class MouseUpEvent
        {
            public MouseUpEvent() { }
        }
        private static MouseUpEvent _MouseUp = new MouseUpEvent();
        public static MouseUpEvent MouseUp
        {
            get { return _MouseUp; }
        }
        public abstract HScrollBar this[MouseUpEvent selector, MouseEventHandler value] { get; }
        #endregion
        #region MouseMove
        public class MouseMoveEvent
        {
            public MouseMoveEvent() { }
        }
        private static MouseMoveEvent _MouseMove = new MouseMoveEvent();
        public static MouseMoveEvent MouseMove
        {
            get { return _MouseMove; }
        }
        public abstract HScrollBar this[MouseMoveEvent selector, MouseEventHandler value] { get; }
        #endregion
        #region Scroll
        public class ScrollEvent
        {
            public ScrollEvent() { }
        }
        private static ScrollEvent _Scroll = new ScrollEvent();
        public static ScrollEvent Scroll
        {
            get { return _Scroll; }
        }
        /// <summary>
        /// Uses ScrollEventHandler. Control itself has no Scroll event, so what this selector does
        /// is defined entirely by the subclass.
        /// </summary>
        public abstract HScrollBar this[ScrollEvent selector, ScrollEventHandler value] { get; }
        #endregion
        #region ValueChanged
        public class ValueChangedEvent
        {
            public ValueChangedEvent() { }
        }
        private static ValueChangedEvent _ValueChanged = new ValueChangedEvent();
        public static ValueChangedEvent ValueChanged
        {
            get { return _ValueChanged; }
        }
        /// <summary>
        /// Like Value, ValueChanged has no Control counterpart. The implementation alone decides
        /// when, or whether, the handler is ever raised.
        /// </summary>
        public abstract HScrollBar this[ValueChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region BindingContextChanged
        public class BindingContextChangedEvent
        {
            public BindingContextChangedEvent() { }
        }
        private static BindingContextChangedEvent _BindingContextChanged = new BindingContextChangedEvent();
        public static BindingContextChangedEvent BindingContextChanged
        {
            get { return _BindingContextChanged; }
        }
        public abstract HScrollBar this[BindingContextChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region CausesValidationChanged
        public class CausesValidationChangedEvent
        {
            public CausesValidationChangedEvent() { }
        }
        private static CausesValidationChangedEvent _CausesValidationChanged = new CausesValidationChangedEvent();
        public static CausesValidationChangedEvent CausesValidationChanged
        {
            get { return _CausesValidationChanged; }
        }
        public abstract HScrollBar this[CausesValidationChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region ClientSizeChanged
        public class ClientSizeChangedEvent
        {
            public ClientSizeChangedEvent() { }
        }
        private static ClientSizeChangedEvent _ClientSizeChanged = new ClientSizeChangedEvent();
        public static ClientSizeChangedEvent ClientSizeChanged
        {
            get { return _ClientSizeChanged; }
        }
        public abstract HScrollBar this[ClientSizeChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region ContextMenuChanged
        public class ContextMenuChangedEvent
        {
            public ContextMenuChangedEvent() { }
        }
        private static ContextMenuChangedEvent _ContextMenuChanged = new ContextMenuChangedEvent();
        public static ContextMenuChangedEvent ContextMenuChanged
        {
            get { return _ContextMenuChanged; }
        }
        public abstract HScrollBar this[ContextMenuChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region ContextMenuStripChanged
        public class ContextMenuStripChangedEvent
        {
            public ContextMenuStripChangedEvent() { }
        }
        private static ContextMenuStripChangedEvent _ContextMenuStripChanged = new ContextMenuStripChangedEvent();
        public static ContextMenuStripChangedEvent ContextMenuStripChanged
        {
            get { return _ContextMenuStripChanged; }
        }
        public abstract HScrollBar this[ContextMenuStripChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region CursorChanged
        public class CursorChangedEvent
        {
            public CursorChangedEvent() { }
        }
        private static CursorChangedEvent _CursorChanged = new CursorChangedEvent();
        public static CursorChangedEvent CursorChanged
        {
            get { return _CursorChanged; }
        }
        public abstract HScrollBar this[CursorChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region DockChanged
        public class DockChangedEvent
        {
            public DockChangedEvent() { }
        }
        private static DockChangedEvent _DockChanged = new DockChangedEvent();
        public static DockChangedEvent DockChanged
        {
            get { return _DockChanged; }
        }
        public abstract HScrollBar this[DockChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region EnabledChanged
        public class EnabledChangedEvent
        {
            public EnabledChangedEvent() { }
        }
        private static EnabledChangedEvent _EnabledChanged = new EnabledChangedEvent();
        public static EnabledChangedEvent EnabledChanged
        {
            get { return _EnabledChanged; }
        }
        public abstract HScrollBar this[EnabledChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region LocationChanged
        public class LocationChangedEvent
        {
            public LocationChangedEvent() { }
        }
        private static LocationChangedEvent _LocationChanged = new LocationChangedEvent();
        public static LocationChangedEvent LocationChanged
        {
            get { return _LocationChanged; }
        }
        public abstract HScrollBar this[LocationChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region MarginChanged
        public class MarginChangedEvent
        {
            public MarginChangedEvent() { }
        }
        private static MarginChangedEvent _MarginChanged = new MarginChangedEvent();
        public static MarginChangedEvent MarginChanged
        {
            get { return _MarginChanged; }
        }
        public abstract HScrollBar this[MarginChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region RegionChanged
        public class RegionChangedEvent
        {
            public RegionChangedEvent() { }
        }
        private static RegionChangedEvent _RegionChanged = new RegionChangedEvent();
        public static RegionChangedEvent RegionChanged
        {
            get { return _RegionChanged; }
        }
        public abstract HScrollBar this[RegionChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region RightToLeftChanged
        public class RightToLeftChangedEvent
        {
            public RightToLeftChangedEvent() { }
        }
        private static RightToLeftChangedEvent _RightToLeftChanged = new RightToLeftChangedEvent();
        public static RightToLeftChangedEvent RightToLeftChanged
        {
            get { return _RightToLeftChanged; }
        }
        public abstract HScrollBar this[RightToLeftChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region SizeChanged
        public class SizeChangedEvent
        {
            public SizeChangedEvent() { }
        }
        private static SizeChangedEvent _SizeChanged = new SizeChangedEvent();
        public static SizeChangedEvent SizeChanged
        {
            get { return _SizeChanged; }
        }
        public abstract HScrollBar this[SizeChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region TabIndexChanged
        public class TabIndexChangedEvent
        {
            public TabIndexChangedEvent() { }
        }
        private static TabIndexChangedEvent _TabIndexChanged = new TabIndexChangedEvent();
        public static TabIndexChangedEvent TabIndexChanged
        {
            get { return _TabIndexChanged; }
        }
        public abstract HScrollBar this[TabIndexChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region TabStopChanged
        public class TabStopChangedEvent
        {
            public TabStopChangedEvent() { }
        }
        private static TabStopChangedEvent _TabStopChanged = new TabStopChangedEvent();
        public static TabStopChangedEvent TabStopChanged
        {
            get { return _TabStopChanged; }
        }
        public abstract HScrollBar this[TabStopChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region VisibleChanged
        public class VisibleChangedEvent
        {
            public VisibleChangedEvent() { }
        }
        private static VisibleChangedEvent _VisibleChanged = new VisibleChangedEvent();
        public static VisibleChangedEvent VisibleChanged
        {
            get { return _VisibleChanged; }
        }
        public abstract HScrollBar this[VisibleChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region ControlAdded
        public class ControlAddedEvent
        {
            public ControlAddedEvent() { }
        }
        private static ControlAddedEvent _ControlAdded = new ControlAddedEvent();
        public static ControlAddedEvent ControlAdded
        {
            get { return _ControlAdded; }
        }
        /// <summary>
        /// ControlAdded and ControlRemoved take ControlEventHandler, whose arguments identify the
        /// child control involved.
        /// </summary>
        public abstract HScrollBar this[ControlAddedEvent selector, ControlEventHandler value] { get; }
        #endregion
        #region ControlRemoved
        public class ControlRemovedEvent
        {
            public ControlRemovedEvent() { }
        }
        private static ControlRemovedEvent _ControlRemoved = new ControlRemovedEvent();
        public static ControlRemovedEvent ControlRemoved
        {
            get { return _ControlRemoved; }
        }
        public abstract HScrollBar this[ControlRemovedEvent selector, ControlEventHandler value] { get; }
        #endregion
        #region DragDrop
        public class DragDropEvent
        {
            public DragDropEvent() { }
        }
        private static DragDropEvent _DragDrop = new DragDropEvent();
        public static DragDropEvent DragDrop
        {
            get { return _DragDrop; }
        }
        /// <summary>
        /// The drag selectors share DragEventHandler, except DragLeave, which uses a plain
        /// EventHandler because it carries no drag data.
        /// </summary>
        public abstract HScrollBar this[DragDropEvent selector, DragEventHandler value] { get; }
        #endregion
        #region DragEnter
        public class DragEnterEvent
        {
            public DragEnterEvent() { }
        }
        private static DragEnterEvent _DragEnter = new DragEnterEvent();
        public static DragEnterEvent DragEnter
        {
            get { return _DragEnter; }
        }
        public abstract HScrollBar this[DragEnterEvent selector, DragEventHandler value] { get; }
        #endregion
        #region DragOver
        public class DragOverEvent
        {
            public DragOverEvent() { }
        }
        private static DragOverEvent _DragOver = new DragOverEvent();
        public static DragOverEvent DragOver
        {
            get { return _DragOver; }
        }
        public abstract HScrollBar this[DragOverEvent selector, DragEventHandler value] { get; }
        #endregion
        #region DragLeave
        public class DragLeaveEvent
        {
            public DragLeaveEvent() { }
        }
        private static DragLeaveEvent _DragLeave = new DragLeaveEvent();
        public static DragLeaveEvent DragLeave
        {
            get { return _DragLeave; }
        }
        public abstract HScrollBar this[DragLeaveEvent selector, EventHandler value] { get; }
        #endregion
        #region GiveFeedback
        public class GiveFeedbackEvent
        {
            public GiveFeedbackEvent() { }
        }
        private static GiveFeedbackEvent _GiveFeedback = new GiveFeedbackEvent();
        public static GiveFeedbackEvent GiveFeedback
        {
            get { return _GiveFeedback; }
        }
        /// <summary>
        /// GiveFeedbackEventHandler is separate from the drag handlers. Its arguments expose the
        /// drop effect and whether default cursors are used.
        /// </summary>
        public abstract HScrollBar this[GiveFeedbackEvent selector, GiveFeedbackEventHandler value] { get; }
        #endregion
        #region HandleCreated
        public class HandleCreatedEvent
        {
            public HandleCreatedEvent() { }
        }
        private static HandleCreatedEvent _HandleCreated = new HandleCreatedEvent();
        public static HandleCreatedEvent HandleCreated
        {
            get { return _HandleCreated; }
        }
        /// <summary>
        /// HandleCreated and HandleDestroyed use plain EventHandler. When they fire depends on the
        /// window handle's life, not on this class.
        /// </summary>
        public abstract HScrollBar this[HandleCreatedEvent selector, EventHandler value] { get; }
        #endregion
        #region HandleDestroyed
        public class HandleDestroyedEvent
        {
            public HandleDestroyedEvent() { }
        }
        private static HandleDestroyedEvent _HandleDestroyed = new HandleDestroyedEvent();
        public static HandleDestroyedEvent HandleDestroyed
        {
            get { return _HandleDestroyed; }
        }
        public abstract HScrollBar this[HandleDestroyedEvent selector, EventHandler value] { get; }
        #endregion
        #region HelpRequested
        public class HelpRequestedEvent
        {
            public HelpRequestedEvent() { }
        }
        private static HelpRequestedEvent _HelpRequested = new HelpRequestedEvent();
        public static HelpRequestedEvent HelpRequested
        {
            get { return _HelpRequested; }
        }
        /// <summary>
        /// Uses HelpEventHandler, whose arguments let a handler mark the help request as handled.
        /// </summary>
        public abstract HScrollBar this[HelpRequestedEvent selector, HelpEventHandler value] { get; }
        #endregion
        #region Invalidated
        public class InvalidatedEvent
        {
            public InvalidatedEvent() { }
        }
        private static InvalidatedEvent _Invalidated = new InvalidatedEvent();
        public static InvalidatedEvent Invalidated
        {
            get { return _Invalidated; }
        }
        /// <summary>
        /// Uses InvalidateEventHandler, whose arguments carry the invalidated rectangle.
        /// </summary>
        public abstract HScrollBar this[InvalidatedEvent selector, InvalidateEventHandler value] { get; }
        #endregion
        #region PaddingChanged
        public class PaddingChangedEvent
        {
            public PaddingChangedEvent() { }
        }
        private static PaddingChangedEvent _PaddingChanged = new PaddingChangedEvent();
        public static PaddingChangedEvent PaddingChanged
        {
            get { return _PaddingChanged; }
        }
        public abstract HScrollBar this[PaddingChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region QueryContinueDrag
        public class QueryContinueDragEvent
        {
            public QueryContinueDragEvent() { }
        }
        private static QueryContinueDragEvent _QueryContinueDrag = new QueryContinueDragEvent();
        public static QueryContinueDragEvent QueryContinueDrag
        {
            get { return _QueryContinueDrag; }
        }
        /// <summary>
        /// QueryContinueDragEventHandler arguments let a handler choose whether a drag continues,
        /// is dropped or is cancelled.
        /// </summary>
        public abstract HScrollBar this[QueryContinueDragEvent selector, QueryContinueDragEventHandler value] { get; }
        #endregion
        #region QueryAccessibilityHelp
        public class QueryAccessibilityHelpEvent
        {
            public QueryAccessibilityHelpEvent() { }
        }
        private static QueryAccessibilityHelpEvent _QueryAccessibilityHelp = new QueryAccessibilityHelpEvent();
        public static QueryAccessibilityHelpEvent QueryAccessibilityHelp
        {
            get { return _QueryAccessibilityHelp; }
        }
        /// <summary>
        /// QueryAccessibilityHelpEventHandler is one of the few accessibility-related handler types
        /// here; the rest of the accessibility settings are the string and enum property selectors.
        /// </summary>
        public abstract HScrollBar this[QueryAccessibilityHelpEvent selector, QueryAccessibilityHelpEventHandler value] { get; }
        #endregion
        #region Enter
        public class EnterEvent
        {
            public EnterEvent() { }
        }
        private static EnterEvent _Enter = new EnterEvent();
        public static EnterEvent Enter
        {
            get { return _Enter; }
        }
        /// <summary>
        /// Enter and Leave hide the inherited events of the same names. Subclass code subscribes to
        /// the real ones through base or a Control-typed reference.
        /// </summary>
        public abstract HScrollBar this[EnterEvent selector, EventHandler value] { get; }
        #endregion
        #region GotFocus
        public class GotFocusEvent
        {
            public GotFocusEvent() { }
        }
        private static GotFocusEvent _GotFocus = new GotFocusEvent();
        public static GotFocusEvent GotFocus
        {
            get { return _GotFocus; }
        }
        public abstract HScrollBar this[GotFocusEvent selector, EventHandler value] { get; }
        #endregion
        #region KeyDown
        public class KeyDownEvent
        {
            public KeyDownEvent() { }
        }
        private static KeyDownEvent _KeyDown = new KeyDownEvent();
        public static KeyDownEvent KeyDown
        {
            get { return _KeyDown; }
        }
        /// <summary>
        /// KeyDown and KeyUp share KeyEventHandler. KeyPress below takes KeyPressEventHandler
        /// instead, so the selector type and delegate type must match for the call to compile.
        /// </summary>
        public abstract HScrollBar this[KeyDownEvent selector, KeyEventHandler value] { get; }
        #endregion
        #region KeyPress
        public class KeyPressEvent
        {
            public KeyPressEvent() { }
        }
        private static KeyPressEvent _KeyPress = new KeyPressEvent();
        public static KeyPressEvent KeyPress
        {
            get { return _KeyPress; }
        }
        public abstract HScrollBar this[KeyPressEvent selector, KeyPressEventHandler value] { get; }
        #endregion
        #region KeyUp
        public class KeyUpEvent
        {
            public KeyUpEvent() { }
        }
        private static KeyUpEvent _KeyUp = new KeyUpEvent();
        public static KeyUpEvent KeyUp
        {
            get { return _KeyUp; }
        }
        public abstract HScrollBar this[KeyUpEvent selector, KeyEventHandler value] { get; }
        #endregion
        #region Layout
        public class LayoutEvent
        {
            public LayoutEvent() { }
        }
        private static LayoutEvent _Layout = new LayoutEvent();
        public static LayoutEvent Layout
        {
            get { return _Layout; }
        }
        /// <summary>
        /// Static Layout hides Control.Layout. The delegate is LayoutEventHandler, whose arguments
        /// name the affected control and property.
        /// </summary>
        public abstract HScrollBar this[LayoutEvent selector, LayoutEventHandler value] { get; }
        #endregion
        #region Leave
        public class LeaveEvent
        {
            public LeaveEvent() { }
        }
        private static LeaveEvent _Leave = new LeaveEvent();
        public static LeaveEvent Leave
        {
            get { return _Leave; }
        }
        public abstract HScrollBar this[LeaveEvent selector, EventHandler value] { get; }
        #endregion
        #region LostFocus
        public class LostFocusEvent
        {
            public LostFocusEvent() { }
        }
        private static LostFocusEvent _LostFocus = new LostFocusEvent();
        public static LostFocusEvent LostFocus
        {
            get { return _LostFocus; }
        }
        public abstract HScrollBar this[LostFocusEvent selector, EventHandler value] { get; }
        #endregion
        #region MouseCaptureChanged
        public class MouseCaptureChangedEvent
        {
            public MouseCaptureChangedEvent() { }
        }
        private static MouseCaptureChangedEvent _MouseCaptureChanged = new MouseCaptureChangedEvent();
        public static MouseCaptureChangedEvent MouseCaptureChanged
        {
            get { return _MouseCaptureChanged; }
        }
        public abstract HScrollBar this[MouseCaptureChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region MouseEnter
        public class MouseEnterEvent
        {
            public MouseEnterEvent() { }
        }
        private static MouseEnterEvent _MouseEnter = new MouseEnterEvent();
        public static MouseEnterEvent MouseEnter
        {
            get { return _MouseEnter; }
        }
        public abstract HScrollBar this[MouseEnterEvent selector, EventHandler value] { get; }
        #endregion
        #region MouseLeave
        public class MouseLeaveEvent
        {
            public MouseLeaveEvent() { }
        }
        private static MouseLeaveEvent _MouseLeave = new MouseLeaveEvent();
        public static MouseLeaveEvent MouseLeave
        {
            get { return _MouseLeave; }
        }
        public abstract HScrollBar this[MouseLeaveEvent selector, EventHandler value] { get; }
        #endregion
        #region MouseHover
        public class MouseHoverEvent
        {
            public MouseHoverEvent() { }
        }
        private static MouseHoverEvent _MouseHover = new MouseHoverEvent();
        public static MouseHoverEvent MouseHover
        {
            get { return _MouseHover; }
        }
        public abstract HScrollBar this[MouseHoverEvent selector, EventHandler value] { get; }
        #endregion
        #region MouseWheel
        public class MouseWheelEvent
        {
            public MouseWheelEvent() { }
        }
        private static MouseWheelEvent _MouseWheel = new MouseWheelEvent();
        public static MouseWheelEvent MouseWheel
        {
            get { return _MouseWheel; }
        }
        /// <summary>
        /// MouseWheel reuses MouseEventHandler. The wheel movement comes in the Delta of its
        /// arguments rather than through a separate delegate type.
        /// </summary>
        public abstract HScrollBar this[MouseWheelEvent selector, MouseEventHandler value] { get; }
        #endregion
        #region Move
        public class MoveEvent
        {
            public MoveEvent() { }
        }
        private static MoveEvent _Move = new MoveEvent();
        public static MoveEvent Move
        {
            get { return _Move; }
        }
        /// <summary>
        /// Static Move hides the inherited Move event. As with Click, bar.Move += h on an
        /// HScrollBar-typed variable does not compile.
        /// </summary>
        public abstract HScrollBar this[MoveEvent selector, EventHandler value] { get; }
        #endregion
        #region PreviewKeyDown
        public class PreviewKeyDownEvent
        {
            public PreviewKeyDownEvent() { }
        }
        private static PreviewKeyDownEvent _PreviewKeyDown = new PreviewKeyDownEvent();
        public static PreviewKeyDownEvent PreviewKeyDown
        {
            get { return _PreviewKeyDown; }
        }
        /// <summary>
        /// Uses PreviewKeyDownEventHandler, whose arguments let a handler mark a key as an input
        /// key.
        /// </summary>
        public abstract HScrollBar this[PreviewKeyDownEvent selector, PreviewKeyDownEventHandler value] { get; }
        #endregion
        #region Resize
        public class ResizeEvent
        {
            public ResizeEvent() { }
        }
        private static ResizeEvent _Resize = new ResizeEvent();
        public static ResizeEvent Resize
        {
            get { return _Resize; }
        }
        public abstract HScrollBar this[ResizeEvent selector, EventHandler value] { get; }
        #endregion
        #region ChangeUICues
        public class ChangeUICuesEvent
        {
            public ChangeUICuesEvent() { }
        }
        private static ChangeUICuesEvent _ChangeUICues = new ChangeUICuesEvent();
        public static ChangeUICuesEvent ChangeUICues
        {
            get { return _ChangeUICues; }
        }
        /// <summary>
        /// Uses UICuesEventHandler, whose arguments describe which focus or keyboard cues changed.
        /// </summary>
        public abstract HScrollBar this[ChangeUICuesEvent selector, UICuesEventHandler value] { get; }
        #endregion
        #region StyleChanged
        public class StyleChangedEvent
        {
            public StyleChangedEvent() { }
        }
        private static StyleChangedEvent _StyleChanged = new StyleChangedEvent();
        public static StyleChangedEvent StyleChanged
        {
            get { return _StyleChanged; }
        }
        public abstract HScrollBar this[StyleChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region SystemColorsChanged
        public class SystemColorsChangedEvent
        {
            public SystemColorsChangedEvent() { }
        }
        private static SystemColorsChangedEvent _SystemColorsChanged = new SystemColorsChangedEvent();
        public static SystemColorsChangedEvent SystemColorsChanged
        {
            get { return _SystemColorsChanged; }
        }
        public abstract HScrollBar this[SystemColorsChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region Validating
        public class ValidatingEvent
        {
            public ValidatingEvent() { }
        }
        private static ValidatingEvent _Validating = new ValidatingEvent();
        public static ValidatingEvent Validating
        {
            get { return _Validating; }
        }
        /// <summary>
        /// Takes a CancelEventHandler. A handler can set Cancel on its arguments, and acting on
        /// that flag is up to whatever raises the event.
        /// </summary>
        public abstract HScrollBar this[ValidatingEvent selector, System.ComponentModel.CancelEventHandler value] { get; }
        #endregion
        #region Validated
        public class ValidatedEvent
        {
            public ValidatedEvent() { }
        }
        private static ValidatedEvent _Validated = new ValidatedEvent();
        public static ValidatedEvent Validated
        {
            get { return _Validated; }
        }
        public abstract HScrollBar this[ValidatedEvent selector, EventHandler value] { get; }
        #endregion
        #region ParentChanged
        public class ParentChangedEvent
        {
            public ParentChangedEvent() { }
        }
        private static ParentChangedEvent _ParentChanged = new ParentChangedEvent();
        public static ParentChangedEvent ParentChanged
        {
            get { return _ParentChanged; }
        }
        /// <summary>
        /// ParentChanged pairs with the Parent property selector, but nothing here connects the
        /// two; any link comes from the implementation.
        /// </summary>
        public abstract HScrollBar this[ParentChangedEvent selector, EventHandler value] { get; }
        #endregion
        #region Disposed
        public class DisposedEvent
        {
            public DisposedEvent() { }
        }
        private static DisposedEvent _Disposed = new DisposedEvent();
        public static DisposedEvent Disposed
        {
            get { return _Disposed; }
        }
        /// <summary>
        /// Static Disposed hides the Disposed event that Control inherits from Component. Subclass
        /// code reaches the real event through base or a Component-typed reference.
        /// </summary>
        public abstract HScrollBar this[DisposedEvent selector, EventHandler value] { get; }
        #endregion

        #endregion
      
        #endregion   
    }
}
