/*
 * Declares an abstract text-box builder whose members are get-only indexers. Each indexer takes a
 * selector object and a value and returns a TextBox, so settings and handlers can be chained in
 * one expression, such as box[TextBox.Text, "Name"][TextBox.Width, 120][TextBox.TextChanged,
 * onChanged]. Each selector is an empty nested class with one shared static instance, exposed
 * through a static property named after the setting or event. Only the selector's type matters: it
 * steers overload resolution to the indexer for that setting or event. Subclasses supply every
 * abstract indexer, and the virtual shortcut indexers at the end are built on top of them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder
{
	/// <summary>
	/// Abstract, so callers always work with a subclass through the selector-indexer surface. Every
	/// setter here is an indexer getter, so a lone expression like box[TextBox.Visible, false]; is
	/// not a legal C# statement. Its result has to be used, for example by chaining another index
	/// onto it, assigning it or passing it as an argument, which fits the chained form.
	/// </summary>
	public abstract class TextBox : Control
	{
        /// <summary>
        /// Protected and empty, so only subclasses can run it and it sets no state. A subclass's
        /// own constructor has to set up whatever its indexer getters rely on before they are
        /// called.
        /// </summary>
        protected TextBox() { }

        #region Native Properties

        /// <summary>
        /// Each indexer in this block pairs a selector type with the value type of the like-named
        /// Windows Forms text-box setting, and the compiler picks the overload from both argument
        /// types. For example, box[TextBox.Multiline, true] binds to the MultilineProperty
        /// overload, not this one, even though both take a bool, because the selector's static type
        /// differs. A wrongly typed value such as box[TextBox.MaxLength, "10"] has no matching
        /// overload, so it fails at compile time rather than at run time.
        /// </summary>
        public abstract TextBox this[AcceptsReturnProperty selector, bool value] { get; }
        public abstract TextBox this[AutoCompleteModeProperty selector, AutoCompleteMode value] { get; }
        public abstract TextBox this[AutoCompleteSourceProperty selector, AutoCompleteSource value] { get; }
        /// <summary>
        /// The value is a collection object passed by reference. What the implementation does with
        /// it, and whether later changes to the collection are seen, is decided in the subclass's
        /// getter.
        /// </summary>
        public abstract TextBox this[AutoCompleteCustomSourceProperty selector, AutoCompleteStringCollection value] { get; }
        public abstract TextBox this[CharacterCasingProperty selector, CharacterCasing value] { get; }
        public abstract TextBox this[MultilineProperty selector, bool value] { get; }
        public abstract TextBox this[PasswordCharProperty selector, char value] { get; }
        public abstract TextBox this[ScrollBarsProperty selector, ScrollBars value] { get; }
        /// <summary>
        /// Text and Lines are separate overloads with different value types, string versus
        /// string[]. The one-argument shortcut this[string] near the end routes only through this
        /// overload.
        /// </summary>
        public abstract TextBox this[TextProperty selector, string value] { get; }
        public abstract TextBox this[TextAlignProperty selector, HorizontalAlignment value] { get; }
        /// <summary>
        /// UseSystemPasswordChar and PasswordChar are independent overloads, and this class does
        /// not settle which one prevails when both are set. The order in which a chain issues them
        /// is the only sequencing it provides.
        /// </summary>
        public abstract TextBox this[UseSystemPasswordCharProperty selector, bool value] { get; }
        public abstract TextBox this[AcceptsTabProperty selector, bool value] { get; }
        public abstract TextBox this[ShortcutsEnabledProperty selector, bool value] { get; }
        /// <summary>
        /// AutoSize is also set to false by both size shortcuts at the end of the class, before
        /// they apply a Size.
        /// </summary>
        public abstract TextBox this[AutoSizeProperty selector, bool value] { get; }
        public abstract TextBox this[BackColorProperty selector, Color value] { get; }
        public abstract TextBox this[BackgroundImageProperty selector, Image value] { get; }
        public abstract TextBox this[BackgroundImageLayoutProperty selector, ImageLayout value] { get; }
        public abstract TextBox this[BorderStyleProperty selector, BorderStyle value] { get; }
        public abstract TextBox this[ForeColorProperty selector, Color value] { get; }
        public abstract TextBox this[HideSelectionProperty selector, bool value] { get; }
        /// <summary>
        /// Takes a whole string array in one call. This signature offers no way to change a single
        /// line, so editing one line means building and passing a complete new array.
        /// </summary>
        public abstract TextBox this[LinesProperty selector, string[] value] { get; }
        public abstract TextBox this[MaxLengthProperty selector, int value] { get; }
        public abstract TextBox this[ModifiedProperty selector, bool value] { get; }
        public abstract TextBox this[PaddingProperty selector, Padding value] { get; }
        public abstract TextBox this[ReadOnlyProperty selector, bool value] { get; }
        /// <summary>
        /// SelectedText, SelectionLength and SelectionStart are separate calls, so a chain applies
        /// them in the order written. For example, [TextBox.SelectionStart,
        /// 2][TextBox.SelectionLength, 3] issues the start before the length. No range check on
        /// these values happens in this class; any bounds are enforced, if at all, by the
        /// implementation.
        /// </summary>
        public abstract TextBox this[SelectedTextProperty selector, string value] { get; }
        public abstract TextBox this[SelectionLengthProperty selector, int value] { get; }
        public abstract TextBox this[SelectionStartProperty selector, int value] { get; }
        public abstract TextBox this[WordWrapProperty selector, bool value] { get; }


        /// <summary>
        /// From here the overloads cover settings shared by Windows Forms controls in general, such
        /// as accessibility, layout, focus and drag-and-drop, rather than ones specific to text
        /// boxes. They still return TextBox, so after one of them the chain can go on to
        /// text-box-specific overloads without a cast.
        /// </summary>
        public abstract TextBox this[AccessibleDefaultActionDescriptionProperty selector, string value] { get; }
        public abstract TextBox this[AccessibleDescriptionProperty selector, string value] { get; }
        public abstract TextBox this[AccessibleNameProperty selector, string value] { get; }
        public abstract TextBox this[AccessibleRoleProperty selector, AccessibleRole value] { get; }
        public abstract TextBox this[AllowDropProperty selector, bool value] { get; }
        public abstract TextBox this[AnchorProperty selector, AnchorStyles value] { get; }
        public abstract TextBox this[AutoScrollOffsetProperty selector, Point value] { get; }
        public abstract TextBox this[BindingContextProperty selector, BindingContext value] { get; }
        /// <summary>
        /// Bounds takes a Rectangle carrying position and size together, while Location, Size,
        /// Left, Top, Width, Height and ClientSize each carry a part. Mixing them in one chain
        /// issues every call in order. For example, [TextBox.Bounds, r][TextBox.Width, 50] applies
        /// the rectangle first and the width second.
        /// </summary>
        public abstract TextBox this[BoundsProperty selector, Rectangle value] { get; }
        public abstract TextBox this[CaptureProperty selector, bool value] { get; }
        public abstract TextBox this[CausesValidationProperty selector, bool value] { get; }
        public abstract TextBox this[ClientSizeProperty selector, Size value] { get; }
        public abstract TextBox this[ContextMenuProperty selector, ContextMenu value] { get; }
        public abstract TextBox this[ContextMenuStripProperty selector, ContextMenuStrip value] { get; }
        public abstract TextBox this[CursorProperty selector, Cursor value] { get; }
        /// <summary>
        /// Dock is set to DockStyle.None by both size shortcuts at the end, so using a shortcut
        /// after docking undoes the docking.
        /// </summary>
        public abstract TextBox this[DockProperty selector, DockStyle value] { get; }
        public abstract TextBox this[EnabledProperty selector, bool value] { get; }
        public abstract TextBox this[FontProperty selector, Font value] { get; }
        public abstract TextBox this[HeightProperty selector, int value] { get; }
        public abstract TextBox this[IsAccessibleProperty selector, bool value] { get; }
        public abstract TextBox this[LeftProperty selector, int value] { get; }
        public abstract TextBox this[LocationProperty selector, Point value] { get; }
        public abstract TextBox this[MarginProperty selector, Padding value] { get; }
        public abstract TextBox this[MaximumSizeProperty selector, Size value] { get; }
        public abstract TextBox this[MinimumSizeProperty selector, Size value] { get; }
        public abstract TextBox this[NameProperty selector, string value] { get; }
        /// <summary>
        /// The full name pins this parameter to the Windows Forms control type, whatever the bare
        /// name Control, used for the base class, resolves to in this namespace.
        /// </summary>
        public abstract TextBox this[ParentProperty selector, System.Windows.Forms.Control value] { get; }
        public abstract TextBox this[RegionProperty selector, Region value] { get; }
        public abstract TextBox this[RightToLeftProperty selector, RightToLeft value] { get; }
        public abstract TextBox this[SiteProperty selector, System.ComponentModel.ISite value] { get; }
        public abstract TextBox this[SizeProperty selector, Size value] { get; }
        public abstract TextBox this[TabIndexProperty selector, int value] { get; }
        public abstract TextBox this[TabStopProperty selector, bool value] { get; }
        /// <summary>
        /// Tag's value type is object, so any argument converts to it, including null and boxed
        /// value types. Unlike the typed overloads, this one cannot reject a mistyped value at
        /// compile time.
        /// </summary>
        public abstract TextBox this[TagProperty selector, object value] { get; }
        public abstract TextBox this[TopProperty selector, int value] { get; }
        public abstract TextBox this[UseWaitCursorProperty selector, bool value] { get; }
        public abstract TextBox this[VisibleProperty selector, bool value] { get; }
        public abstract TextBox this[WidthProperty selector, int value] { get; }
        public abstract TextBox this[WindowTargetProperty selector, IWindowTarget value] { get; }
        public abstract TextBox this[ImeModeProperty selector, ImeMode value] { get; }

        /// <summary>
        /// Static accessors hand out the shared selector instances that callers pass as the first
        /// index, for example TextBox.AcceptsReturn. Each getter only returns its backing field, so
        /// repeated reads give the same object. The selector carries no data of its own; it only
        /// names which overload to call.
        /// </summary>
        public static AcceptsReturnProperty AcceptsReturn { get { return _AcceptsReturn; } }
        public static AutoCompleteModeProperty AutoCompleteMode { get { return _AutoCompleteMode; } }
        public static AutoCompleteSourceProperty AutoCompleteSource { get { return _AutoCompleteSource; } }
        public static AutoCompleteCustomSourceProperty AutoCompleteCustomSource { get { return _AutoCompleteCustomSource; } }
        public static CharacterCasingProperty CharacterCasing { get { return _CharacterCasing; } }
        public static MultilineProperty Multiline { get { return _Multiline; } }
        public static PasswordCharProperty PasswordChar { get { return _PasswordChar; } }
        public static ScrollBarsProperty ScrollBars { get { return _ScrollBars; } }
        /// <summary>
        /// Inside this class the simple name Text finds this static selector. That lookup is what
        /// lets the shortcut indexer this[string] below write this[Text, text] and reach the
        /// TextProperty overload.
        /// </summary>
        public static TextProperty Text { get { return _Text; } }
        public static TextAlignProperty TextAlign { get { return _TextAlign; } }
        public static UseSystemPasswordCharProperty UseSystemPasswordChar { get { return _UseSystemPasswordChar; } }
        public static AcceptsTabProperty AcceptsTab { get { return _AcceptsTab; } }
        public static ShortcutsEnabledProperty ShortcutsEnabled { get { return _ShortcutsEnabled; } }
        public static AutoSizeProperty AutoSize { get { return _AutoSize; } }
        public static BackColorProperty BackColor { get { return _BackColor; } }
        public static BackgroundImageProperty BackgroundImage { get { return _BackgroundImage; } }
        public static BackgroundImageLayoutProperty BackgroundImageLayout { get { return _BackgroundImageLayout; } }
        public static BorderStyleProperty BorderStyle { get { return _BorderStyle; } }
        public static ForeColorProperty ForeColor { get { return _ForeColor; } }
        public static HideSelectionProperty HideSelection { get { return _HideSelection; } }
        public static LinesProperty Lines { get { return _Lines; } }
        public static MaxLengthProperty MaxLength { get { return _MaxLength; } }
        public static ModifiedProperty Modified { get { return _Modified; } }
        public static PaddingProperty Padding { get { return _Padding; } }
        public static ReadOnlyProperty ReadOnly { get { return _ReadOnly; } }
        public static SelectedTextProperty SelectedText { get { return _SelectedText; } }
        public static SelectionLengthProperty SelectionLength { get { return _SelectionLength; } }
        public static SelectionStartProperty SelectionStart { get { return _SelectionStart; } }
        public static WordWrapProperty WordWrap { get { return _WordWrap; } }



        /// <summary>
        /// The general-control selectors follow the same accessor-over-private-field pattern. Each
        /// one is meant as the first index of its matching overload in the general-settings indexer
        /// block above.
        /// </summary>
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
        public static FontProperty Font { get { return _Font; } }
        public static HeightProperty Height { get { return _Height; } }
        public static IsAccessibleProperty IsAccessible { get { return _IsAccessible; } }
        public static LeftProperty Left { get { return _Left; } }
        public static LocationProperty Location { get { return _Location; } }
        public static MarginProperty Margin { get { return _Margin; } }
        public static MaximumSizeProperty MaximumSize { get { return _MaximumSize; } }
        public static MinimumSizeProperty MinimumSize { get { return _MinimumSize; } }
        public static NameProperty Name { get { return _Name; } }
        public static ParentProperty Parent { get { return _Parent; } }
        public static RegionProperty Region { get { return _Region; } }
        public static RightToLeftProperty RightToLeft { get { return _RightToLeft; } }
        public static SiteProperty Site { get { return _Site; } }
        public static SizeProperty Size { get { return _Size; } }
        public static TabIndexProperty TabIndex { get { return _TabIndex; } }
        public static TabStopProperty TabStop { get { return _TabStop; } }
        public static TagProperty Tag { get { return _Tag; } }
        public static TopProperty Top { get { return _Top; } }
        public static UseWaitCursorProperty UseWaitCursor { get { return _UseWaitCursor; } }
        public static VisibleProperty Visible { get { return _Visible; } }
        public static WidthProperty Width { get { return _Width; } }
        public static WindowTargetProperty WindowTarget { get { return _WindowTarget; } }
        public static ImeModeProperty ImeMode { get { return _ImeMode; } }

        /// <summary>
        /// Backing instances for the property selectors, created by static field initializers. The
        /// class has no static constructor, so the runtime runs these initializers in textual order
        /// before the first static field is read, and an accessor therefore never returns an
        /// uninitialized field. No member of the class assigns them again, so each selector stays a
        /// single object for the life of the program.
        /// </summary>
        private static AcceptsReturnProperty _AcceptsReturn = new AcceptsReturnProperty();
        private static AutoCompleteModeProperty _AutoCompleteMode = new AutoCompleteModeProperty();
        private static AutoCompleteSourceProperty _AutoCompleteSource = new AutoCompleteSourceProperty();
        private static AutoCompleteCustomSourceProperty _AutoCompleteCustomSource = new AutoCompleteCustomSourceProperty();
        private static CharacterCasingProperty _CharacterCasing = new CharacterCasingProperty();
        private static MultilineProperty _Multiline = new MultilineProperty();
        private static PasswordCharProperty _PasswordChar = new PasswordCharProperty();
        private static ScrollBarsProperty _ScrollBars = new ScrollBarsProperty();
        private static TextProperty _Text = new TextProperty();
        private static TextAlignProperty _TextAlign = new TextAlignProperty();
        private static UseSystemPasswordCharProperty _UseSystemPasswordChar = new UseSystemPasswordCharProperty();
        private static AcceptsTabProperty _AcceptsTab = new AcceptsTabProperty();
        private static ShortcutsEnabledProperty _ShortcutsEnabled = new ShortcutsEnabledProperty();
        private static AutoSizeProperty _AutoSize = new AutoSizeProperty();
        private static BackColorProperty _BackColor = new BackColorProperty();
        private static BackgroundImageProperty _BackgroundImage = new BackgroundImageProperty();
        private static BackgroundImageLayoutProperty _BackgroundImageLayout = new BackgroundImageLayoutProperty();
        private static BorderStyleProperty _BorderStyle = new BorderStyleProperty();
        private static ForeColorProperty _ForeColor = new ForeColorProperty();
        private static HideSelectionProperty _HideSelection = new HideSelectionProperty();
        private static LinesProperty _Lines = new LinesProperty();
        private static MaxLengthProperty _MaxLength = new MaxLengthProperty();
        private static ModifiedProperty _Modified = new ModifiedProperty();
        private static PaddingProperty _Padding = new PaddingProperty();
        private static ReadOnlyProperty _ReadOnly = new ReadOnlyProperty();
        private static SelectedTextProperty _SelectedText = new SelectedTextProperty();
        private static SelectionLengthProperty _SelectionLength = new SelectionLengthProperty();
        private static SelectionStartProperty _SelectionStart = new SelectionStartProperty();
        private static WordWrapProperty _WordWrap = new WordWrapProperty();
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
        private static FontProperty _Font = new FontProperty();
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
        private static RightToLeftProperty _RightToLeft = new RightToLeftProperty();
        private static SiteProperty _Site = new SiteProperty();
        private static SizeProperty _Size = new SizeProperty();
        private static TabIndexProperty _TabIndex = new TabIndexProperty();
        private static TabStopProperty _TabStop = new TabStopProperty();
        private static TagProperty _Tag = new TagProperty();
        private static TopProperty _Top = new TopProperty();
        private static UseWaitCursorProperty _UseWaitCursor = new UseWaitCursorProperty();
        private static VisibleProperty _Visible = new VisibleProperty();
        private static WidthProperty _Width = new WidthProperty();
        private static WindowTargetProperty _WindowTarget = new WindowTargetProperty();
        private static ImeModeProperty _ImeMode = new ImeModeProperty();

        /// <summary>
        /// Empty marker classes with no fields or behaviour; they exist as distinct types so that
        /// every indexer overload has a unique first parameter type. They are public with public
        /// default constructors, so extra instances can be created. Binding looks only at the type,
        /// so such an instance selects the same overload as the shared one.
        /// </summary>
        public class AcceptsReturnProperty { }
        public class AutoCompleteModeProperty { }
        public class AutoCompleteSourceProperty { }
        public class AutoCompleteCustomSourceProperty { }
        public class CharacterCasingProperty { }
        public class MultilineProperty { }
        public class PasswordCharProperty { }
        public class ScrollBarsProperty { }
        /// <summary>
        /// Passing a bare null as the selector does not compile, because null converts to every one
        /// of these marker classes and the call becomes ambiguous. A typed null such as
        /// (TextProperty)null does compile and binds to the Text overload.
        /// </summary>
        public class TextProperty { }
        public class TextAlignProperty { }
        public class UseSystemPasswordCharProperty { }
        public class AcceptsTabProperty { }
        public class ShortcutsEnabledProperty { }
        public class AutoSizeProperty { }
        public class BackColorProperty { }
        public class BackgroundImageProperty { }
        public class BackgroundImageLayoutProperty { }
        public class BorderStyleProperty { }
        public class ForeColorProperty { }
        public class HideSelectionProperty { }
        public class LinesProperty { }
        public class MaxLengthProperty { }
        public class ModifiedProperty { }
        public class PaddingProperty { }
        public class ReadOnlyProperty { }
        public class SelectedTextProperty { }
        public class SelectionLengthProperty { }
        public class SelectionStartProperty { }
        public class WordWrapProperty { }
        public class AccessibleDefaultActionDescriptionProperty { }
        public class AccessibleDescriptionProperty { }
        public class AccessibleNameProperty { }
        public class AccessibleRoleProperty { }
        public class AllowDropProperty { }
        public class AnchorProperty { }
        public class AutoScrollOffsetProperty { }
        public class BindingContextProperty { }
        public class BoundsProperty { }
        public class CaptureProperty { }
        public class CausesValidationProperty { }
        public class ClientSizeProperty { }
        public class ContextMenuProperty { }
        public class ContextMenuStripProperty { }
        public class CursorProperty { }
        public class DockProperty { }
        public class EnabledProperty { }
        public class FontProperty { }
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
        public class ImeModeProperty { }

		#endregion


		#region Native Events

        #region Control

        /// <summary>
        /// Event overloads follow the property pattern, but the value is a delegate whose type
        /// matches the corresponding Windows Forms event, so a handler with the wrong signature is
        /// rejected at compile time. For example, box[TextBox.KeyPress, (s, e) =&gt; ...] infers e
        /// as KeyPressEventArgs from KeyPressEventHandler. Whether a call adds to or replaces
        /// earlier handlers is decided in the subclass's getter.
        /// </summary>
        public abstract TextBox this[TextAlignChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[AcceptsTabChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[AutoSizeChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[BackgroundImageChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[BackgroundImageLayoutChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[BorderStyleChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[ClickEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Click and MouseClick are separate overloads. Click takes a plain EventHandler, while
        /// MouseClick takes a MouseEventHandler, whose MouseEventArgs carries the button and the
        /// pointer position.
        /// </summary>
        public abstract TextBox this[MouseClickEvent selector, MouseEventHandler value] { get; }
        public abstract TextBox this[HideSelectionChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[ModifiedChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[MultilineChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[PaddingChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[ReadOnlyChangedEvent selector, EventHandler value] { get; }
        /// <summary>
        /// PaintEventHandler hands the handler a PaintEventArgs with the Graphics to draw on and
        /// the clip rectangle.
        /// </summary>
        public abstract TextBox this[PaintEvent selector, PaintEventHandler value] { get; }
        public abstract TextBox this[BackColorChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[BindingContextChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[CausesValidationChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[ClientSizeChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[ContextMenuChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[ContextMenuStripChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[CursorChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[DockChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[EnabledChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[FontChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[ForeColorChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[LocationChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[MarginChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[RegionChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[RightToLeftChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[SizeChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[TabIndexChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[TabStopChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[TextChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[VisibleChangedEvent selector, EventHandler value] { get; }
        /// <summary>
        /// ControlAdded and ControlRemoved take ControlEventHandler, whose ControlEventArgs exposes
        /// the child control that was added or removed.
        /// </summary>
        public abstract TextBox this[ControlAddedEvent selector, ControlEventHandler value] { get; }
        public abstract TextBox this[ControlRemovedEvent selector, ControlEventHandler value] { get; }
        /// <summary>
        /// DragDrop, DragEnter and DragOver take DragEventHandler, while DragLeave below takes a
        /// plain EventHandler, matching the Windows Forms events. A handler written for one of the
        /// first three does not bind to DragLeave.
        /// </summary>
        public abstract TextBox this[DragDropEvent selector, DragEventHandler value] { get; }
        public abstract TextBox this[DragEnterEvent selector, DragEventHandler value] { get; }
        public abstract TextBox this[DragOverEvent selector, DragEventHandler value] { get; }
        public abstract TextBox this[DragLeaveEvent selector, EventHandler value] { get; }
        public abstract TextBox this[GiveFeedbackEvent selector, GiveFeedbackEventHandler value] { get; }
        public abstract TextBox this[HandleCreatedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[HandleDestroyedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[HelpRequestedEvent selector, HelpEventHandler value] { get; }
        public abstract TextBox this[InvalidatedEvent selector, InvalidateEventHandler value] { get; }
        public abstract TextBox this[QueryContinueDragEvent selector, QueryContinueDragEventHandler value] { get; }
        public abstract TextBox this[QueryAccessibilityHelpEvent selector, QueryAccessibilityHelpEventHandler value] { get; }
        public abstract TextBox this[DoubleClickEvent selector, EventHandler value] { get; }
        public abstract TextBox this[EnterEvent selector, EventHandler value] { get; }
        public abstract TextBox this[GotFocusEvent selector, EventHandler value] { get; }
        /// <summary>
        /// KeyDown and KeyUp share KeyEventHandler, so one method can serve both. KeyPress needs
        /// KeyPressEventHandler, and PreviewKeyDown further down needs PreviewKeyDownEventHandler.
        /// </summary>
        public abstract TextBox this[KeyDownEvent selector, KeyEventHandler value] { get; }
        public abstract TextBox this[KeyPressEvent selector, KeyPressEventHandler value] { get; }
        public abstract TextBox this[KeyUpEvent selector, KeyEventHandler value] { get; }
        public abstract TextBox this[LayoutEvent selector, LayoutEventHandler value] { get; }
        public abstract TextBox this[LeaveEvent selector, EventHandler value] { get; }
        public abstract TextBox this[LostFocusEvent selector, EventHandler value] { get; }
        public abstract TextBox this[MouseDoubleClickEvent selector, MouseEventHandler value] { get; }
        public abstract TextBox this[MouseCaptureChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[MouseDownEvent selector, MouseEventHandler value] { get; }
        public abstract TextBox this[MouseEnterEvent selector, EventHandler value] { get; }
        public abstract TextBox this[MouseLeaveEvent selector, EventHandler value] { get; }
        public abstract TextBox this[MouseHoverEvent selector, EventHandler value] { get; }
        public abstract TextBox this[MouseMoveEvent selector, MouseEventHandler value] { get; }
        public abstract TextBox this[MouseUpEvent selector, MouseEventHandler value] { get; }
        public abstract TextBox this[MouseWheelEvent selector, MouseEventHandler value] { get; }
        public abstract TextBox this[MoveEvent selector, EventHandler value] { get; }
        public abstract TextBox this[PreviewKeyDownEvent selector, PreviewKeyDownEventHandler value] { get; }
        public abstract TextBox this[ResizeEvent selector, EventHandler value] { get; }
        public abstract TextBox this[ChangeUICuesEvent selector, UICuesEventHandler value] { get; }
        public abstract TextBox this[StyleChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[SystemColorsChangedEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Validating takes System.ComponentModel.CancelEventHandler, written in full because that
        /// namespace has no using directive here. Its CancelEventArgs has a Cancel flag; Validated,
        /// next, takes a plain EventHandler with no such flag.
        /// </summary>
        public abstract TextBox this[ValidatingEvent selector, System.ComponentModel.CancelEventHandler value] { get; }
        public abstract TextBox this[ValidatedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[ParentChangedEvent selector, EventHandler value] { get; }
        public abstract TextBox this[ImeModeChangedEvent selector, EventHandler value] { get; }

        /// <summary>
        /// Event selectors are read the same way as the property ones, as in box[TextBox.Click,
        /// handler]. Here names such as Click or Resize denote these static selector objects, not
        /// events, and they serve only to pick the matching indexer overload.
        /// </summary>
        public static TextAlignChangedEvent TextAlignChanged { get { return _TextAlignChanged; } }
        public static AcceptsTabChangedEvent AcceptsTabChanged { get { return _AcceptsTabChanged; } }
        public static AutoSizeChangedEvent AutoSizeChanged { get { return _AutoSizeChanged; } }
        public static BackgroundImageChangedEvent BackgroundImageChanged { get { return _BackgroundImageChanged; } }
        public static BackgroundImageLayoutChangedEvent BackgroundImageLayoutChanged { get { return _BackgroundImageLayoutChanged; } }
        public static BorderStyleChangedEvent BorderStyleChanged { get { return _BorderStyleChanged; } }
        public static ClickEvent Click { get { return _Click; } }
        public static MouseClickEvent MouseClick { get { return _MouseClick; } }
        public static HideSelectionChangedEvent HideSelectionChanged { get { return _HideSelectionChanged; } }
        public static ModifiedChangedEvent ModifiedChanged { get { return _ModifiedChanged; } }
        public static MultilineChangedEvent MultilineChanged { get { return _MultilineChanged; } }
        public static PaddingChangedEvent PaddingChanged { get { return _PaddingChanged; } }
        public static ReadOnlyChangedEvent ReadOnlyChanged { get { return _ReadOnlyChanged; } }
        public static PaintEvent Paint { get { return _Paint; } }
        public static BackColorChangedEvent BackColorChanged { get { return _BackColorChanged; } }
        public static BindingContextChangedEvent BindingContextChanged { get { return _BindingContextChanged; } }
        public static CausesValidationChangedEvent CausesValidationChanged { get { return _CausesValidationChanged; } }
        public static ClientSizeChangedEvent ClientSizeChanged { get { return _ClientSizeChanged; } }
        public static ContextMenuChangedEvent ContextMenuChanged { get { return _ContextMenuChanged; } }
        public static ContextMenuStripChangedEvent ContextMenuStripChanged { get { return _ContextMenuStripChanged; } }
        public static CursorChangedEvent CursorChanged { get { return _CursorChanged; } }
        public static DockChangedEvent DockChanged { get { return _DockChanged; } }
        public static EnabledChangedEvent EnabledChanged { get { return _EnabledChanged; } }
        public static FontChangedEvent FontChanged { get { return _FontChanged; } }
        public static ForeColorChangedEvent ForeColorChanged { get { return _ForeColorChanged; } }
        public static LocationChangedEvent LocationChanged { get { return _LocationChanged; } }
        public static MarginChangedEvent MarginChanged { get { return _MarginChanged; } }
        public static RegionChangedEvent RegionChanged { get { return _RegionChanged; } }
        public static RightToLeftChangedEvent RightToLeftChanged { get { return _RightToLeftChanged; } }
        public static SizeChangedEvent SizeChanged { get { return _SizeChanged; } }
        public static TabIndexChangedEvent TabIndexChanged { get { return _TabIndexChanged; } }
        public static TabStopChangedEvent TabStopChanged { get { return _TabStopChanged; } }
        public static TextChangedEvent TextChanged { get { return _TextChanged; } }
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
        public static QueryContinueDragEvent QueryContinueDrag { get { return _QueryContinueDrag; } }
        public static QueryAccessibilityHelpEvent QueryAccessibilityHelp { get { return _QueryAccessibilityHelp; } }
        public static DoubleClickEvent DoubleClick { get { return _DoubleClick; } }
        public static EnterEvent Enter { get { return _Enter; } }
        public static GotFocusEvent GotFocus { get { return _GotFocus; } }
        public static KeyDownEvent KeyDown { get { return _KeyDown; } }
        public static KeyPressEvent KeyPress { get { return _KeyPress; } }
        public static KeyUpEvent KeyUp { get { return _KeyUp; } }
        public static LayoutEvent Layout { get { return _Layout; } }
        public static LeaveEvent Leave { get { return _Leave; } }
        public static LostFocusEvent LostFocus { get { return _LostFocus; } }
        public static MouseDoubleClickEvent MouseDoubleClick { get { return _MouseDoubleClick; } }
        public static MouseCaptureChangedEvent MouseCaptureChanged { get { return _MouseCaptureChanged; } }
        public static MouseDownEvent MouseDown { get { return _MouseDown; } }
        public static MouseEnterEvent MouseEnter { get { return _MouseEnter; } }
        public static MouseLeaveEvent MouseLeave { get { return _MouseLeave; } }
        public static MouseHoverEvent MouseHover { get { return _MouseHover; } }
        public static MouseMoveEvent MouseMove { get { return _MouseMove; } }
        public static MouseUpEvent MouseUp { get { return _MouseUp; } }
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
        public static ImeModeChangedEvent ImeModeChanged { get { return _ImeModeChanged; } }

        /// <summary>
        /// Event selector instances, created under the same static field initialization rules as
        /// the property selectors above, and likewise never reassigned.
        /// </summary>
        private static TextAlignChangedEvent _TextAlignChanged = new TextAlignChangedEvent();
        private static AcceptsTabChangedEvent _AcceptsTabChanged = new AcceptsTabChangedEvent();
        private static AutoSizeChangedEvent _AutoSizeChanged = new AutoSizeChangedEvent();
        private static BackgroundImageChangedEvent _BackgroundImageChanged = new BackgroundImageChangedEvent();
        private static BackgroundImageLayoutChangedEvent _BackgroundImageLayoutChanged = new BackgroundImageLayoutChangedEvent();
        private static BorderStyleChangedEvent _BorderStyleChanged = new BorderStyleChangedEvent();
        private static ClickEvent _Click = new ClickEvent();
        private static MouseClickEvent _MouseClick = new MouseClickEvent();
        private static HideSelectionChangedEvent _HideSelectionChanged = new HideSelectionChangedEvent();
        private static ModifiedChangedEvent _ModifiedChanged = new ModifiedChangedEvent();
        private static MultilineChangedEvent _MultilineChanged = new MultilineChangedEvent();
        private static PaddingChangedEvent _PaddingChanged = new PaddingChangedEvent();
        private static ReadOnlyChangedEvent _ReadOnlyChanged = new ReadOnlyChangedEvent();
        private static PaintEvent _Paint = new PaintEvent();
        private static BackColorChangedEvent _BackColorChanged = new BackColorChangedEvent();
        private static BindingContextChangedEvent _BindingContextChanged = new BindingContextChangedEvent();
        private static CausesValidationChangedEvent _CausesValidationChanged = new CausesValidationChangedEvent();
        private static ClientSizeChangedEvent _ClientSizeChanged = new ClientSizeChangedEvent();
        private static ContextMenuChangedEvent _ContextMenuChanged = new ContextMenuChangedEvent();
        private static ContextMenuStripChangedEvent _ContextMenuStripChanged = new ContextMenuStripChangedEvent();
        private static CursorChangedEvent _CursorChanged = new CursorChangedEvent();
        private static DockChangedEvent _DockChanged = new DockChangedEvent();
        private static EnabledChangedEvent _EnabledChanged = new EnabledChangedEvent();
        private static FontChangedEvent _FontChanged = new FontChangedEvent();
        private static ForeColorChangedEvent _ForeColorChanged = new ForeColorChangedEvent();
        private static LocationChangedEvent _LocationChanged = new LocationChangedEvent();
        private static MarginChangedEvent _MarginChanged = new MarginChangedEvent();
        private static RegionChangedEvent _RegionChanged = new RegionChangedEvent();
        private static RightToLeftChangedEvent _RightToLeftChanged = new RightToLeftChangedEvent();
        private static SizeChangedEvent _SizeChanged = new SizeChangedEvent();
        private static TabIndexChangedEvent _TabIndexChanged = new TabIndexChangedEvent();
        private static TabStopChangedEvent _TabStopChanged = new TabStopChangedEvent();
        private static TextChangedEvent _TextChanged = new TextChangedEvent();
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
        private static QueryContinueDragEvent _QueryContinueDrag = new QueryContinueDragEvent();
        private static QueryAccessibilityHelpEvent _QueryAccessibilityHelp = new QueryAccessibilityHelpEvent();
        private static DoubleClickEvent _DoubleClick = new DoubleClickEvent();
        private static EnterEvent _Enter = new EnterEvent();
        private static GotFocusEvent _GotFocus = new GotFocusEvent();
        private static KeyDownEvent _KeyDown = new KeyDownEvent();
        private static KeyPressEvent _KeyPress = new KeyPressEvent();
        private static KeyUpEvent _KeyUp = new KeyUpEvent();
        private static LayoutEvent _Layout = new LayoutEvent();
        private static LeaveEvent _Leave = new LeaveEvent();
        private static LostFocusEvent _LostFocus = new LostFocusEvent();
        private static MouseDoubleClickEvent _MouseDoubleClick = new MouseDoubleClickEvent();
        private static MouseCaptureChangedEvent _MouseCaptureChanged = new MouseCaptureChangedEvent();
        private static MouseDownEvent _MouseDown = new MouseDownEvent();
        private static MouseEnterEvent _MouseEnter = new MouseEnterEvent();
        private static MouseLeaveEvent _MouseLeave = new MouseLeaveEvent();
        private static MouseHoverEvent _MouseHover = new MouseHoverEvent();
        private static MouseMoveEvent _MouseMove = new MouseMoveEvent();
        private static MouseUpEvent _MouseUp = new MouseUpEvent();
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
        private static ImeModeChangedEvent _ImeModeChanged = new ImeModeChangedEvent();

        /// <summary>
        /// Empty event marker types. Like the property markers, they exist only to give each event
        /// overload a distinct first parameter type. Their names end in Event because a nested type
        /// and a static property with the same name in one class would clash, and the accessors
        /// already use the bare event names.
        /// </summary>
        public class TextAlignChangedEvent { }
        public class AcceptsTabChangedEvent { }
        public class AutoSizeChangedEvent { }
        public class BackgroundImageChangedEvent { }
        public class BackgroundImageLayoutChangedEvent { }
        public class BorderStyleChangedEvent { }
        public class ClickEvent { }
        public class MouseClickEvent { }
        public class HideSelectionChangedEvent { }
        public class ModifiedChangedEvent { }
        public class MultilineChangedEvent { }
        public class PaddingChangedEvent { }
        public class ReadOnlyChangedEvent { }
        public class PaintEvent { }
        public class BackColorChangedEvent { }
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
        public class QueryContinueDragEvent { }
        public class QueryAccessibilityHelpEvent { }
        public class DoubleClickEvent { }
        public class EnterEvent { }
        public class GotFocusEvent { }
        public class KeyDownEvent { }
        public class KeyPressEvent { }
        public class KeyUpEvent { }
        public class LayoutEvent { }
        public class LeaveEvent { }
        public class LostFocusEvent { }
        public class MouseDoubleClickEvent { }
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
        public class ImeModeChangedEvent { }

        #endregion

        #region Component

        /// <summary>
        /// Disposed is a Component event rather than a Control one in Windows Forms, so it has its
        /// own region. Its overload, accessor, backing field and marker type follow the same
        /// four-part pattern as every other selector.
        /// </summary>
        public abstract TextBox this[DisposedEvent selector, EventHandler value] { get; }
        public static DisposedEvent Disposed { get { return _Disposed; } }

        private static DisposedEvent _Disposed = new DisposedEvent();

        public class DisposedEvent { }

        #endregion

		#endregion


        #region Predefined "Properties"

        /// <summary>
        /// Shorthand for setting the text: box["Name"] makes the same call as box[TextBox.Text,
        /// "Name"] through the abstract overload, so an implementation of that overload also shapes
        /// this one. It has one parameter, so C# tells it apart from the two-parameter overloads by
        /// parameter count.
        /// </summary>
        public virtual TextBox this[string text] { get { return this[Text, text]; } }
        /// <summary>
        /// Sets a size without touching position. It sets AutoSize to false and Dock to
        /// DockStyle.None before Size, because in Windows Forms an auto-sized single-line text box
        /// picks its own height and a docked control is sized by its container, and either could
        /// override the requested size. For example, box[300, 24] issues AutoSize false, Dock None,
        /// then Size 300 by 24, each step applied to whatever the previous indexer returned.
        /// </summary>
        public virtual TextBox this[int width, int height] { get { return this[AutoSize, false][Dock, DockStyle.None][Size, new Size(width, height)]; } }
        /// <summary>
        /// Like the two-number form, but it also places the control. For example, box[8, 40, 300,
        /// 24] issues AutoSize false, Dock None, Location (8, 40), then Size 300 by 24. The
        /// arguments are x, y, width and height in that order; all four are int, so swapping two of
        /// them still compiles. Anchor and margins are left unchanged.
        /// </summary>
        public virtual TextBox this[int x, int y, int width, int height] { get { return this[AutoSize, false][Dock, DockStyle.None][Location, new Point(x, y)][Size, new Size(width, height)]; } }

        /// <summary>
        /// Unlike the other shortcuts, this one does not go through an abstract indexer. It passes
        /// the value to AddInputValue and then returns this same instance, so the chain continues
        /// on the object itself. The work happens inside a getter, so just evaluating box[value]
        /// performs the call, and evaluating it twice calls AddInputValue twice.
        /// </summary>
        public virtual TextBox this[InputValue inputValue] { get { AddInputValue(inputValue); return this; } }
        /// <summary>
        /// Stores the delegate in InputValueChangedHandler by plain assignment and returns this
        /// instance. Because it assigns rather than adds with +=, what a second call does to an
        /// earlier delegate depends on that member. If the member is a plain stored field or
        /// auto-property, the later delegate takes the earlier one's place.
        /// </summary>
        public virtual TextBox this[ParameterlessEventHandler inputValueChanged] { get { InputValueChangedHandler = inputValueChanged; return this; } }

        #endregion
	}
}
