/*
 * Declares an abstract, chainable builder for setting up a Windows Forms form. Each form property
 * and event gets an empty nested marker class and one shared static instance of it. That instance
 * is passed as the first indexer argument, so overload resolution picks the indexer whose second
 * parameter has the right value type. Every such indexer is get-only and returns a Form<CF>, so
 * calls chain, as in form[Text, "Main"][Size, new Size(640, 480)], each bracket acting on the
 * previous bracket's result. Concrete subclasses supply the abstract indexers. Two virtual
 * indexers turn plain integers into AutoSize, Location and Size steps.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection.Emit;

namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// Generic over CF, which must be a ControlFactory&lt;CF&gt; with a public parameterless
    /// constructor, as the base InterfaceBuilder&lt;CF&gt; also takes. Because the class is
    /// generic, each closed type such as Form&lt;A&gt; has its own nested marker types and its own
    /// static instances. So Form&lt;A&gt;.TextProperty and Form&lt;B&gt;.TextProperty are different
    /// types and cannot be swapped. A concrete subclass must override every abstract indexer below
    /// before it can be instantiated. The two integer indexers at the end are virtual and have
    /// working bodies.
    /// </summary>
    public abstract class Form<CF> : InterfaceBuilder<CF>
        where CF : ControlFactory<CF>, new()
    {
        /// <summary>
        /// Marker classes from here to the event section carry no fields and no behaviour; only
        /// their type matters. When a marker is the first indexer argument, the compiler picks the
        /// one indexer declared for that marker, and that indexer fixes the type of the value
        /// argument. So form[AcceptButton, someButton] compiles only if someButton is an
        /// IButtonControl.
        /// </summary>
        public class AcceptButtonProperty
        {
            /// <summary>
            /// The public parameterless constructor lets a caller write form[new
            /// AcceptButtonProperty(), b] instead of using the shared instance. Overload choice
            /// depends only on the argument's static type, so both forms select the same indexer.
            /// </summary>
            public AcceptButtonProperty() { }
        }
        public class AllowTransparencyProperty
        {
            public AllowTransparencyProperty() { }
        }
        public class AutoScaleProperty
        {
            public AutoScaleProperty() { }
        }
        public class AutoScaleBaseSizeProperty
        {
            public AutoScaleBaseSizeProperty() { }
        }
        public class AutoScrollProperty
        {
            public AutoScrollProperty() { }
        }
        public class AutoSizeProperty
        {
            public AutoSizeProperty() { }
        }
        public class AutoSizeModeProperty
        {
            public AutoSizeModeProperty() { }
        }
        public class AutoValidateProperty
        {
            public AutoValidateProperty() { }
        }
        public class BackColorProperty
        {
            public BackColorProperty() { }
        }
        /// <summary>
        /// The marker name ends in Property and differs from the enum name, but its static getter
        /// below is named FormBorderStyle, like the WinForms enum. In a type position, such as the
        /// indexer's value parameter, C# looks only for types, so the getter does not hide the enum
        /// there.
        /// </summary>
        public class FormBorderStyleProperty
        {
            public FormBorderStyleProperty() { }
        }
        public class CancelButtonProperty
        {
            public CancelButtonProperty() { }
        }
        /// <summary>
        /// Its indexer takes a System.Drawing.Size, like SizeProperty's, so form[ClientSize, new
        /// Size(400, 300)] and form[Size, new Size(400, 300)] differ only in the selector. The
        /// overriding class decides what each one sets.
        /// </summary>
        public class ClientSizeProperty
        {
            public ClientSizeProperty() { }
        }
        public class ControlBoxProperty
        {
            public ControlBoxProperty() { }
        }
        /// <summary>
        /// Its indexer takes a Rectangle, the same value type as BoundsProperty's.
        /// DesktopLocationProperty, next, takes a Point, as LocationProperty does.
        /// </summary>
        public class DesktopBoundsProperty
        {
            public DesktopBoundsProperty() { }
        }
        public class DesktopLocationProperty
        {
            public DesktopLocationProperty() { }
        }
        /// <summary>
        /// Its indexer takes a System.Windows.Forms.DialogResult. The static getter named
        /// DialogResult does not hide that enum in type positions, because type lookup ignores
        /// properties.
        /// </summary>
        public class DialogResultProperty
        {
            public DialogResultProperty() { }
        }
        public class HelpButtonProperty
        {
            public HelpButtonProperty() { }
        }
        /// <summary>
        /// Its indexer takes a System.Drawing.Icon. The static getter is also named Icon, and type
        /// lookup ignores it in the parameter declaration.
        /// </summary>
        public class IconProperty
        {
            public IconProperty() { }
        }
        public class IsMdiContainerProperty
        {
            public IsMdiContainerProperty() { }
        }
        public class KeyPreviewProperty
        {
            public KeyPreviewProperty() { }
        }
        public class LocationProperty
        {
            public LocationProperty() { }
        }
        public class MaximumSizeProperty
        {
            public MaximumSizeProperty() { }
        }
        /// <summary>
        /// Two menu selectors exist with different value types. MainMenuStripProperty takes a
        /// MenuStrip, and MenuProperty, below, takes a MainMenu. Passing a MenuStrip with the Menu
        /// selector fails to compile.
        /// </summary>
        public class MainMenuStripProperty
        {
            public MainMenuStripProperty() { }
        }
        /// <summary>
        /// Its indexer takes a Padding struct, the same value type as PaddingProperty's near the
        /// end of this list.
        /// </summary>
        public class MarginProperty
        {
            public MarginProperty() { }
        }
        public class MenuProperty
        {
            public MenuProperty() { }
        }
        public class MinimumSizeProperty
        {
            public MinimumSizeProperty() { }
        }
        public class MaximizeBoxProperty
        {
            public MaximizeBoxProperty() { }
        }
        /// <summary>
        /// Its indexer, like OwnerProperty's, takes a value typed by the bare name Form. A name
        /// without type arguments cannot refer to the generic Form&lt;CF&gt;, so that parameter is
        /// never this builder type.
        /// </summary>
        public class MdiParentProperty
        {
            public MdiParentProperty() { }
        }
        public class MinimizeBoxProperty
        {
            public MinimizeBoxProperty() { }
        }
        /// <summary>
        /// Its indexer takes a double. An int argument converts implicitly, so form[Opacity, 1]
        /// selects this indexer with 1.0.
        /// </summary>
        public class OpacityProperty
        {
            public OpacityProperty() { }
        }
        public class OwnerProperty
        {
            public OwnerProperty() { }
        }
        public class RightToLeftLayoutProperty
        {
            public RightToLeftLayoutProperty() { }
        }
        public class ShowInTaskbarProperty
        {
            public ShowInTaskbarProperty() { }
        }
        public class ShowIconProperty
        {
            public ShowIconProperty() { }
        }
        public class SizeProperty
        {
            public SizeProperty() { }
        }
        public class SizeGripStyleProperty
        {
            public SizeGripStyleProperty() { }
        }
        public class StartPositionProperty
        {
            public StartPositionProperty() { }
        }
        /// <summary>
        /// Its indexer takes System.Int32, which is the same type as int. form[TabIndex, 3]
        /// therefore selects it directly, with no conversion.
        /// </summary>
        public class TabIndexProperty
        {
            public TabIndexProperty() { }
        }
        public class TabStopProperty
        {
            public TabStopProperty() { }
        }
        public class TextProperty
        {
            public TextProperty() { }
        }
        public class TopLevelProperty
        {
            public TopLevelProperty() { }
        }
        public class TopMostProperty
        {
            public TopMostProperty() { }
        }
        /// <summary>
        /// Its indexer takes a Color, as BackColorProperty and ForeColorProperty do. Only the
        /// selector tells the three apart.
        /// </summary>
        public class TransparencyKeyProperty
        {
            public TransparencyKeyProperty() { }
        }
        public class WindowStateProperty
        {
            public WindowStateProperty() { }
        }
        /// <summary>
        /// Its indexer takes a SizeF, not a Size. A Size argument still works, because
        /// System.Drawing defines an implicit conversion from Size to SizeF.
        /// </summary>
        public class AutoScaleDimensionsProperty
        {
            public AutoScaleDimensionsProperty() { }
        }
        public class AutoScaleModeProperty
        {
            public AutoScaleModeProperty() { }
        }
        public class BindingContextProperty
        {
            public BindingContextProperty() { }
        }
        /// <summary>
        /// Markers from here on cover members that Form inherits from its control base classes.
        /// ActiveControl and Parent take a value written as System.Windows.Forms.Control in full,
        /// so any other type named Control in scope does not change their meaning.
        /// </summary>
        public class ActiveControlProperty
        {
            public ActiveControlProperty() { }
        }
        public class AutoScrollMarginProperty
        {
            public AutoScrollMarginProperty() { }
        }
        public class AutoScrollPositionProperty
        {
            public AutoScrollPositionProperty() { }
        }
        public class AutoScrollMinSizeProperty
        {
            public AutoScrollMinSizeProperty() { }
        }
        /// <summary>
        /// These three accessibility selectors, AccessibleDefaultActionDescription,
        /// AccessibleDescription and AccessibleName, all take a string. A null string still
        /// resolves, because each marker has exactly one indexer.
        /// </summary>
        public class AccessibleDefaultActionDescriptionProperty
        {
            public AccessibleDefaultActionDescriptionProperty() { }
        }
        public class AccessibleDescriptionProperty
        {
            public AccessibleDescriptionProperty() { }
        }
        public class AccessibleNameProperty
        {
            public AccessibleNameProperty() { }
        }
        public class AccessibleRoleProperty
        {
            public AccessibleRoleProperty() { }
        }
        public class AllowDropProperty
        {
            public AllowDropProperty() { }
        }
        /// <summary>
        /// Its indexer takes AnchorStyles, a flags enum, so a combined value such as
        /// AnchorStyles.Top | AnchorStyles.Left passes as one argument.
        /// </summary>
        public class AnchorProperty
        {
            public AnchorProperty() { }
        }
        public class AutoScrollOffsetProperty
        {
            public AutoScrollOffsetProperty() { }
        }
        public class BackgroundImageProperty
        {
            public BackgroundImageProperty() { }
        }
        public class BackgroundImageLayoutProperty
        {
            public BackgroundImageLayoutProperty() { }
        }
        /// <summary>
        /// Its indexer takes a Rectangle with position and size together. The four-int indexer at
        /// the end sets Location and Size as two separate steps instead.
        /// </summary>
        public class BoundsProperty
        {
            public BoundsProperty() { }
        }
        public class CaptureProperty
        {
            public CaptureProperty() { }
        }
        public class CausesValidationProperty
        {
            public CausesValidationProperty() { }
        }
        /// <summary>
        /// ContextMenuProperty takes a ContextMenu, and ContextMenuStripProperty, next, takes a
        /// ContextMenuStrip. The same split between the two menu models appears as for Menu and
        /// MainMenuStrip.
        /// </summary>
        public class ContextMenuProperty
        {
            public ContextMenuProperty() { }
        }
        public class ContextMenuStripProperty
        {
            public ContextMenuStripProperty() { }
        }
        public class CursorProperty
        {
            public CursorProperty() { }
        }
        public class DockProperty
        {
            public DockProperty() { }
        }
        public class EnabledProperty
        {
            public EnabledProperty() { }
        }
        public class FontProperty
        {
            public FontProperty() { }
        }
        public class ForeColorProperty
        {
            public ForeColorProperty() { }
        }
        /// <summary>
        /// Height, Left, Top and Width each take a single int, so form[Width, 300] sets one
        /// dimension. The two-int indexer at the end needs both numbers and has no selector.
        /// </summary>
        public class HeightProperty
        {
            public HeightProperty() { }
        }
        public class IsAccessibleProperty
        {
            public IsAccessibleProperty() { }
        }
        public class LeftProperty
        {
            public LeftProperty() { }
        }
        public class NameProperty
        {
            public NameProperty() { }
        }
        public class ParentProperty
        {
            public ParentProperty() { }
        }
        public class RegionProperty
        {
            public RegionProperty() { }
        }
        public class RightToLeftProperty
        {
            public RightToLeftProperty() { }
        }
        /// <summary>
        /// Its indexer takes an ISite, from System.ComponentModel, which is imported for this and
        /// for CancelEventHandler.
        /// </summary>
        public class SiteProperty
        {
            public SiteProperty() { }
        }
        /// <summary>
        /// Its indexer takes object, so any value fits. A value type such as form[Tag, 5] is boxed
        /// when it is passed.
        /// </summary>
        public class TagProperty
        {
            public TagProperty() { }
        }
        public class TopProperty
        {
            public TopProperty() { }
        }
        public class UseWaitCursorProperty
        {
            public UseWaitCursorProperty() { }
        }
        public class VisibleProperty
        {
            public VisibleProperty() { }
        }
        public class WidthProperty
        {
            public WidthProperty() { }
        }
        /// <summary>
        /// Its indexer takes an IWindowTarget.
        /// </summary>
        public class WindowTargetProperty
        {
            public WindowTargetProperty() { }
        }
        /// <summary>
        /// Its static getter is named Padding, as the System.Windows.Forms.Padding struct is. In
        /// form[Padding, new Padding(4)], the first Padding is an expression and finds the static
        /// getter. The one after new is in a type position and finds the struct.
        /// </summary>
        public class PaddingProperty
        {
            public PaddingProperty() { }
        }
        public class ImeModeProperty
        {
            public ImeModeProperty() { }
        }


        /// <summary>
        /// Event markers follow the same pattern as property markers, with an Event suffix. This
        /// keeps a property and its change notification apart, for example SizeProperty, whose
        /// getter is Size, and SizeChangedEvent, whose getter is SizeChanged. The second indexer
        /// argument for these is a delegate, not a value.
        /// </summary>
        public class AutoSizeChangedEvent
        {
            public AutoSizeChangedEvent() { }
        }
        public class AutoValidateChangedEvent
        {
            public AutoValidateChangedEvent() { }
        }
        /// <summary>
        /// Its indexer takes a CancelEventHandler, not a plain EventHandler. A handler for it
        /// receives CancelEventArgs and can set Cancel.
        /// </summary>
        public class HelpButtonClickedEvent
        {
            public HelpButtonClickedEvent() { }
        }
        public class MaximizedBoundsChangedEvent
        {
            public MaximizedBoundsChangedEvent() { }
        }
        public class MaximumSizeChangedEvent
        {
            public MaximumSizeChangedEvent() { }
        }
        public class MarginChangedEvent
        {
            public MarginChangedEvent() { }
        }
        public class MinimumSizeChangedEvent
        {
            public MinimumSizeChangedEvent() { }
        }
        public class TabIndexChangedEvent
        {
            public TabIndexChangedEvent() { }
        }
        public class TabStopChangedEvent
        {
            public TabStopChangedEvent() { }
        }
        public class ActivatedEvent
        {
            public ActivatedEvent() { }
        }
        /// <summary>
        /// ClosingEvent and ClosedEvent sit beside FormClosingEvent and FormClosedEvent, with
        /// different handler types. Closing takes CancelEventHandler and Closed takes EventHandler.
        /// FormClosing and FormClosed take their own FormClosingEventHandler and
        /// FormClosedEventHandler.
        /// </summary>
        public class ClosingEvent
        {
            public ClosingEvent() { }
        }
        public class ClosedEvent
        {
            public ClosedEvent() { }
        }
        public class DeactivateEvent
        {
            public DeactivateEvent() { }
        }
        public class FormClosingEvent
        {
            public FormClosingEvent() { }
        }
        public class FormClosedEvent
        {
            public FormClosedEvent() { }
        }
        public class LoadEvent
        {
            public LoadEvent() { }
        }
        public class MdiChildActivateEvent
        {
            public MdiChildActivateEvent() { }
        }
        public class MenuCompleteEvent
        {
            public MenuCompleteEvent() { }
        }
        public class MenuStartEvent
        {
            public MenuStartEvent() { }
        }
        /// <summary>
        /// InputLanguageChanged and InputLanguageChanging take two different delegate types. A
        /// handler written for one does not convert to the other, so a mismatched selector fails at
        /// compile time.
        /// </summary>
        public class InputLanguageChangedEvent
        {
            public InputLanguageChangedEvent() { }
        }
        public class InputLanguageChangingEvent
        {
            public InputLanguageChangingEvent() { }
        }
        public class RightToLeftLayoutChangedEvent
        {
            public RightToLeftLayoutChangedEvent() { }
        }
        public class ShownEvent
        {
            public ShownEvent() { }
        }
        public class ResizeBeginEvent
        {
            public ResizeBeginEvent() { }
        }
        public class ResizeEndEvent
        {
            public ResizeEndEvent() { }
        }
        /// <summary>
        /// Its indexer takes a ScrollEventHandler, whose arguments carry scroll details, not the
        /// plain EventHandler used by most change events here.
        /// </summary>
        public class ScrollEvent
        {
            public ScrollEvent() { }
        }
        public class BackColorChangedEvent
        {
            public BackColorChangedEvent() { }
        }
        public class BackgroundImageChangedEvent
        {
            public BackgroundImageChangedEvent() { }
        }
        public class BackgroundImageLayoutChangedEvent
        {
            public BackgroundImageLayoutChangedEvent() { }
        }
        public class BindingContextChangedEvent
        {
            public BindingContextChangedEvent() { }
        }
        public class CausesValidationChangedEvent
        {
            public CausesValidationChangedEvent() { }
        }
        public class ClientSizeChangedEvent
        {
            public ClientSizeChangedEvent() { }
        }
        public class ContextMenuChangedEvent
        {
            public ContextMenuChangedEvent() { }
        }
        public class ContextMenuStripChangedEvent
        {
            public ContextMenuStripChangedEvent() { }
        }
        public class CursorChangedEvent
        {
            public CursorChangedEvent() { }
        }
        public class DockChangedEvent
        {
            public DockChangedEvent() { }
        }
        public class EnabledChangedEvent
        {
            public EnabledChangedEvent() { }
        }
        public class FontChangedEvent
        {
            public FontChangedEvent() { }
        }
        public class ForeColorChangedEvent
        {
            public ForeColorChangedEvent() { }
        }
        public class LocationChangedEvent
        {
            public LocationChangedEvent() { }
        }
        public class RegionChangedEvent
        {
            public RegionChangedEvent() { }
        }
        public class RightToLeftChangedEvent
        {
            public RightToLeftChangedEvent() { }
        }
        public class SizeChangedEvent
        {
            public SizeChangedEvent() { }
        }
        public class TextChangedEvent
        {
            public TextChangedEvent() { }
        }
        public class VisibleChangedEvent
        {
            public VisibleChangedEvent() { }
        }
        /// <summary>
        /// From here the events are ones Form shares with Control. Click and DoubleClick take a
        /// plain EventHandler, while MouseClick and MouseDoubleClick take a MouseEventHandler.
        /// </summary>
        public class ClickEvent
        {
            public ClickEvent() { }
        }
        /// <summary>
        /// ControlAdded and ControlRemoved both take a ControlEventHandler, so one handler method
        /// can be passed with either selector.
        /// </summary>
        public class ControlAddedEvent
        {
            public ControlAddedEvent() { }
        }
        public class ControlRemovedEvent
        {
            public ControlRemovedEvent() { }
        }
        /// <summary>
        /// DragDrop, DragEnter and DragOver take a DragEventHandler, but DragLeave takes a plain
        /// EventHandler. A DragEventHandler passed with DragLeave does not compile.
        /// </summary>
        public class DragDropEvent
        {
            public DragDropEvent() { }
        }
        public class DragEnterEvent
        {
            public DragEnterEvent() { }
        }
        public class DragOverEvent
        {
            public DragOverEvent() { }
        }
        public class DragLeaveEvent
        {
            public DragLeaveEvent() { }
        }
        public class GiveFeedbackEvent
        {
            public GiveFeedbackEvent() { }
        }
        public class HandleCreatedEvent
        {
            public HandleCreatedEvent() { }
        }
        public class HandleDestroyedEvent
        {
            public HandleDestroyedEvent() { }
        }
        public class HelpRequestedEvent
        {
            public HelpRequestedEvent() { }
        }
        public class InvalidatedEvent
        {
            public InvalidatedEvent() { }
        }
        public class PaddingChangedEvent
        {
            public PaddingChangedEvent() { }
        }
        /// <summary>
        /// Its indexer takes a PaintEventHandler, whose arguments supply the Graphics to draw with.
        /// </summary>
        public class PaintEvent
        {
            public PaintEvent() { }
        }
        public class QueryContinueDragEvent
        {
            public QueryContinueDragEvent() { }
        }
        public class QueryAccessibilityHelpEvent
        {
            public QueryAccessibilityHelpEvent() { }
        }
        public class DoubleClickEvent
        {
            public DoubleClickEvent() { }
        }
        public class EnterEvent
        {
            public EnterEvent() { }
        }
        public class GotFocusEvent
        {
            public GotFocusEvent() { }
        }
        /// <summary>
        /// KeyDown and KeyUp take a KeyEventHandler, while KeyPress takes a KeyPressEventHandler
        /// that carries a character rather than a key code.
        /// </summary>
        public class KeyDownEvent
        {
            public KeyDownEvent() { }
        }
        public class KeyPressEvent
        {
            public KeyPressEvent() { }
        }
        public class KeyUpEvent
        {
            public KeyUpEvent() { }
        }
        public class LayoutEvent
        {
            public LayoutEvent() { }
        }
        public class LeaveEvent
        {
            public LeaveEvent() { }
        }
        public class LostFocusEvent
        {
            public LostFocusEvent() { }
        }
        /// <summary>
        /// The mouse selectors split by handler type. MouseClick, MouseDoubleClick, MouseDown,
        /// MouseMove, MouseUp and MouseWheel take a MouseEventHandler. MouseCaptureChanged,
        /// MouseEnter, MouseLeave and MouseHover take a plain EventHandler.
        /// </summary>
        public class MouseClickEvent
        {
            public MouseClickEvent() { }
        }
        public class MouseDoubleClickEvent
        {
            public MouseDoubleClickEvent() { }
        }
        public class MouseCaptureChangedEvent
        {
            public MouseCaptureChangedEvent() { }
        }
        public class MouseDownEvent
        {
            public MouseDownEvent() { }
        }
        public class MouseEnterEvent
        {
            public MouseEnterEvent() { }
        }
        public class MouseLeaveEvent
        {
            public MouseLeaveEvent() { }
        }
        public class MouseHoverEvent
        {
            public MouseHoverEvent() { }
        }
        public class MouseMoveEvent
        {
            public MouseMoveEvent() { }
        }
        public class MouseUpEvent
        {
            public MouseUpEvent() { }
        }
        public class MouseWheelEvent
        {
            public MouseWheelEvent() { }
        }
        public class MoveEvent
        {
            public MoveEvent() { }
        }
        /// <summary>
        /// Its indexer takes a PreviewKeyDownEventHandler, distinct from the KeyEventHandler that
        /// KeyDown uses.
        /// </summary>
        public class PreviewKeyDownEvent
        {
            public PreviewKeyDownEvent() { }
        }
        public class ResizeEvent
        {
            public ResizeEvent() { }
        }
        public class ChangeUICuesEvent
        {
            public ChangeUICuesEvent() { }
        }
        public class StyleChangedEvent
        {
            public StyleChangedEvent() { }
        }
        public class SystemColorsChangedEvent
        {
            public SystemColorsChangedEvent() { }
        }
        /// <summary>
        /// Validating takes a CancelEventHandler so a handler can cancel, and Validated takes a
        /// plain EventHandler.
        /// </summary>
        public class ValidatingEvent
        {
            public ValidatingEvent() { }
        }
        public class ValidatedEvent
        {
            public ValidatedEvent() { }
        }
        public class ParentChangedEvent
        {
            public ParentChangedEvent() { }
        }
        public class ImeModeChangedEvent
        {
            public ImeModeChangedEvent() { }
        }
        /// <summary>
        /// Last event marker. The shared static instances follow.
        /// </summary>
        public class DisposedEvent
        {
            public DisposedEvent() { }
        }

        /// <summary>
        /// One shared instance per marker class, created by the static field initializers of each
        /// closed Form&lt;CF&gt; type, in text order, before that type's statics are first used.
        /// Nothing shown writes these fields again, so each getter returns the same object for the
        /// life of the closed type.
        /// </summary>
        private static AcceptButtonProperty _AcceptButton = new AcceptButtonProperty();
        private static AllowTransparencyProperty _AllowTransparency = new AllowTransparencyProperty();
        private static AutoScaleProperty _AutoScale = new AutoScaleProperty();
        private static AutoScaleBaseSizeProperty _AutoScaleBaseSize = new AutoScaleBaseSizeProperty();
        private static AutoScrollProperty _AutoScroll = new AutoScrollProperty();
        private static AutoSizeProperty _AutoSize = new AutoSizeProperty();
        private static AutoSizeModeProperty _AutoSizeMode = new AutoSizeModeProperty();
        private static AutoValidateProperty _AutoValidate = new AutoValidateProperty();
        private static BackColorProperty _BackColor = new BackColorProperty();
        private static FormBorderStyleProperty _FormBorderStyle = new FormBorderStyleProperty();
        private static CancelButtonProperty _CancelButton = new CancelButtonProperty();
        private static ClientSizeProperty _ClientSize = new ClientSizeProperty();
        private static ControlBoxProperty _ControlBox = new ControlBoxProperty();
        private static DesktopBoundsProperty _DesktopBounds = new DesktopBoundsProperty();
        private static DesktopLocationProperty _DesktopLocation = new DesktopLocationProperty();
        private static DialogResultProperty _DialogResult = new DialogResultProperty();
        private static HelpButtonProperty _HelpButton = new HelpButtonProperty();
        private static IconProperty _Icon = new IconProperty();
        private static IsMdiContainerProperty _IsMdiContainer = new IsMdiContainerProperty();
        private static KeyPreviewProperty _KeyPreview = new KeyPreviewProperty();
        private static LocationProperty _Location = new LocationProperty();
        private static MaximumSizeProperty _MaximumSize = new MaximumSizeProperty();
        private static MainMenuStripProperty _MainMenuStrip = new MainMenuStripProperty();
        private static MarginProperty _Margin = new MarginProperty();
        private static MenuProperty _Menu = new MenuProperty();
        private static MinimumSizeProperty _MinimumSize = new MinimumSizeProperty();
        private static MaximizeBoxProperty _MaximizeBox = new MaximizeBoxProperty();
        private static MdiParentProperty _MdiParent = new MdiParentProperty();
        private static MinimizeBoxProperty _MinimizeBox = new MinimizeBoxProperty();
        private static OpacityProperty _Opacity = new OpacityProperty();
        private static OwnerProperty _Owner = new OwnerProperty();
        private static RightToLeftLayoutProperty _RightToLeftLayout = new RightToLeftLayoutProperty();
        private static ShowInTaskbarProperty _ShowInTaskbar = new ShowInTaskbarProperty();
        private static ShowIconProperty _ShowIcon = new ShowIconProperty();
        private static SizeProperty _Size = new SizeProperty();
        private static SizeGripStyleProperty _SizeGripStyle = new SizeGripStyleProperty();
        private static StartPositionProperty _StartPosition = new StartPositionProperty();
        private static TabIndexProperty _TabIndex = new TabIndexProperty();
        private static TabStopProperty _TabStop = new TabStopProperty();
        private static TextProperty _Text = new TextProperty();
        private static TopLevelProperty _TopLevel = new TopLevelProperty();
        private static TopMostProperty _TopMost = new TopMostProperty();
        private static TransparencyKeyProperty _TransparencyKey = new TransparencyKeyProperty();
        private static WindowStateProperty _WindowState = new WindowStateProperty();
        private static AutoScaleDimensionsProperty _AutoScaleDimensions = new AutoScaleDimensionsProperty();
        private static AutoScaleModeProperty _AutoScaleMode = new AutoScaleModeProperty();
        private static BindingContextProperty _BindingContext = new BindingContextProperty();
        private static ActiveControlProperty _ActiveControl = new ActiveControlProperty();
        private static AutoScrollMarginProperty _AutoScrollMargin = new AutoScrollMarginProperty();
        private static AutoScrollPositionProperty _AutoScrollPosition = new AutoScrollPositionProperty();
        private static AutoScrollMinSizeProperty _AutoScrollMinSize = new AutoScrollMinSizeProperty();
        private static AccessibleDefaultActionDescriptionProperty _AccessibleDefaultActionDescription = new AccessibleDefaultActionDescriptionProperty();
        private static AccessibleDescriptionProperty _AccessibleDescription = new AccessibleDescriptionProperty();
        private static AccessibleNameProperty _AccessibleName = new AccessibleNameProperty();
        private static AccessibleRoleProperty _AccessibleRole = new AccessibleRoleProperty();
        private static AllowDropProperty _AllowDrop = new AllowDropProperty();
        private static AnchorProperty _Anchor = new AnchorProperty();
        private static AutoScrollOffsetProperty _AutoScrollOffset = new AutoScrollOffsetProperty();
        private static BackgroundImageProperty _BackgroundImage = new BackgroundImageProperty();
        private static BackgroundImageLayoutProperty _BackgroundImageLayout = new BackgroundImageLayoutProperty();
        private static BoundsProperty _Bounds = new BoundsProperty();
        private static CaptureProperty _Capture = new CaptureProperty();
        private static CausesValidationProperty _CausesValidation = new CausesValidationProperty();
        private static ContextMenuProperty _ContextMenu = new ContextMenuProperty();
        private static ContextMenuStripProperty _ContextMenuStrip = new ContextMenuStripProperty();
        private static CursorProperty _Cursor = new CursorProperty();
        private static DockProperty _Dock = new DockProperty();
        private static EnabledProperty _Enabled = new EnabledProperty();
        private static FontProperty _Font = new FontProperty();
        private static ForeColorProperty _ForeColor = new ForeColorProperty();
        private static HeightProperty _Height = new HeightProperty();
        private static IsAccessibleProperty _IsAccessible = new IsAccessibleProperty();
        private static LeftProperty _Left = new LeftProperty();
        private static NameProperty _Name = new NameProperty();
        private static ParentProperty _Parent = new ParentProperty();
        private static RegionProperty _Region = new RegionProperty();
        private static RightToLeftProperty _RightToLeft = new RightToLeftProperty();
        private static SiteProperty _Site = new SiteProperty();
        private static TagProperty _Tag = new TagProperty();
        private static TopProperty _Top = new TopProperty();
        private static UseWaitCursorProperty _UseWaitCursor = new UseWaitCursorProperty();
        private static VisibleProperty _Visible = new VisibleProperty();
        private static WidthProperty _Width = new WidthProperty();
        private static WindowTargetProperty _WindowTarget = new WindowTargetProperty();
        private static PaddingProperty _Padding = new PaddingProperty();
        private static ImeModeProperty _ImeMode = new ImeModeProperty();
        /// <summary>
        /// Event marker instances start here and follow the same one-instance-per-closed-type rule
        /// as the property markers above.
        /// </summary>
        private static AutoSizeChangedEvent _AutoSizeChanged = new AutoSizeChangedEvent();
        private static AutoValidateChangedEvent _AutoValidateChanged = new AutoValidateChangedEvent();
        private static HelpButtonClickedEvent _HelpButtonClicked = new HelpButtonClickedEvent();
        private static MaximizedBoundsChangedEvent _MaximizedBoundsChanged = new MaximizedBoundsChangedEvent();
        private static MaximumSizeChangedEvent _MaximumSizeChanged = new MaximumSizeChangedEvent();
        private static MarginChangedEvent _MarginChanged = new MarginChangedEvent();
        private static MinimumSizeChangedEvent _MinimumSizeChanged = new MinimumSizeChangedEvent();
        private static TabIndexChangedEvent _TabIndexChanged = new TabIndexChangedEvent();
        private static TabStopChangedEvent _TabStopChanged = new TabStopChangedEvent();
        private static ActivatedEvent _Activated = new ActivatedEvent();
        private static ClosingEvent _Closing = new ClosingEvent();
        private static ClosedEvent _Closed = new ClosedEvent();
        private static DeactivateEvent _Deactivate = new DeactivateEvent();
        private static FormClosingEvent _FormClosing = new FormClosingEvent();
        private static FormClosedEvent _FormClosed = new FormClosedEvent();
        private static LoadEvent _Load = new LoadEvent();
        private static MdiChildActivateEvent _MdiChildActivate = new MdiChildActivateEvent();
        private static MenuCompleteEvent _MenuComplete = new MenuCompleteEvent();
        private static MenuStartEvent _MenuStart = new MenuStartEvent();
        private static InputLanguageChangedEvent _InputLanguageChanged = new InputLanguageChangedEvent();
        private static InputLanguageChangingEvent _InputLanguageChanging = new InputLanguageChangingEvent();
        private static RightToLeftLayoutChangedEvent _RightToLeftLayoutChanged = new RightToLeftLayoutChangedEvent();
        private static ShownEvent _Shown = new ShownEvent();
        private static ResizeBeginEvent _ResizeBegin = new ResizeBeginEvent();
        private static ResizeEndEvent _ResizeEnd = new ResizeEndEvent();
        private static ScrollEvent _Scroll = new ScrollEvent();
        private static BackColorChangedEvent _BackColorChanged = new BackColorChangedEvent();
        private static BackgroundImageChangedEvent _BackgroundImageChanged = new BackgroundImageChangedEvent();
        private static BackgroundImageLayoutChangedEvent _BackgroundImageLayoutChanged = new BackgroundImageLayoutChangedEvent();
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
        private static RegionChangedEvent _RegionChanged = new RegionChangedEvent();
        private static RightToLeftChangedEvent _RightToLeftChanged = new RightToLeftChangedEvent();
        private static SizeChangedEvent _SizeChanged = new SizeChangedEvent();
        private static TextChangedEvent _TextChanged = new TextChangedEvent();
        private static VisibleChangedEvent _VisibleChanged = new VisibleChangedEvent();
        private static ClickEvent _Click = new ClickEvent();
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
        private static PaintEvent _Paint = new PaintEvent();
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
        private static MouseClickEvent _MouseClick = new MouseClickEvent();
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
        /// Last shared instance. Only the public static getters below expose these fields.
        /// </summary>
        private static DisposedEvent _Disposed = new DisposedEvent();


        /// <summary>
        /// Each public static getter returns its shared instance, so Form&lt;X&gt;.AcceptButton
        /// returns the same reference on every call. Inside the class or a subclass, the bare name
        /// is enough, so this[AcceptButton, b] needs no qualifier.
        /// </summary>
        public static AcceptButtonProperty AcceptButton { get { return _AcceptButton; } }
        public static AllowTransparencyProperty AllowTransparency { get { return _AllowTransparency; } }
        public static AutoScaleProperty AutoScale { get { return _AutoScale; } }
        public static AutoScaleBaseSizeProperty AutoScaleBaseSize { get { return _AutoScaleBaseSize; } }
        public static AutoScrollProperty AutoScroll { get { return _AutoScroll; } }
        public static AutoSizeProperty AutoSize { get { return _AutoSize; } }
        public static AutoSizeModeProperty AutoSizeMode { get { return _AutoSizeMode; } }
        public static AutoValidateProperty AutoValidate { get { return _AutoValidate; } }
        public static BackColorProperty BackColor { get { return _BackColor; } }
        public static FormBorderStyleProperty FormBorderStyle { get { return _FormBorderStyle; } }
        public static CancelButtonProperty CancelButton { get { return _CancelButton; } }
        public static ClientSizeProperty ClientSize { get { return _ClientSize; } }
        public static ControlBoxProperty ControlBox { get { return _ControlBox; } }
        public static DesktopBoundsProperty DesktopBounds { get { return _DesktopBounds; } }
        public static DesktopLocationProperty DesktopLocation { get { return _DesktopLocation; } }
        public static DialogResultProperty DialogResult { get { return _DialogResult; } }
        public static HelpButtonProperty HelpButton { get { return _HelpButton; } }
        /// <summary>
        /// The getter's name matches the System.Drawing.Icon type. In an expression it finds this
        /// static property, and in a type position it finds the Icon class.
        /// </summary>
        public static IconProperty Icon { get { return _Icon; } }
        public static IsMdiContainerProperty IsMdiContainer { get { return _IsMdiContainer; } }
        public static KeyPreviewProperty KeyPreview { get { return _KeyPreview; } }
        public static LocationProperty Location { get { return _Location; } }
        public static MaximumSizeProperty MaximumSize { get { return _MaximumSize; } }
        public static MainMenuStripProperty MainMenuStrip { get { return _MainMenuStrip; } }
        public static MarginProperty Margin { get { return _Margin; } }
        public static MenuProperty Menu { get { return _Menu; } }
        public static MinimumSizeProperty MinimumSize { get { return _MinimumSize; } }
        public static MaximizeBoxProperty MaximizeBox { get { return _MaximizeBox; } }
        public static MdiParentProperty MdiParent { get { return _MdiParent; } }
        public static MinimizeBoxProperty MinimizeBox { get { return _MinimizeBox; } }
        public static OpacityProperty Opacity { get { return _Opacity; } }
        public static OwnerProperty Owner { get { return _Owner; } }
        public static RightToLeftLayoutProperty RightToLeftLayout { get { return _RightToLeftLayout; } }
        public static ShowInTaskbarProperty ShowInTaskbar { get { return _ShowInTaskbar; } }
        public static ShowIconProperty ShowIcon { get { return _ShowIcon; } }
        /// <summary>
        /// This getter is what Size means in expressions inside this class, as in the integer
        /// indexers at the end. There, new Size(width, height) still builds a System.Drawing.Size,
        /// because the name after new is looked up as a type.
        /// </summary>
        public static SizeProperty Size { get { return _Size; } }
        public static SizeGripStyleProperty SizeGripStyle { get { return _SizeGripStyle; } }
        public static StartPositionProperty StartPosition { get { return _StartPosition; } }
        public static TabIndexProperty TabIndex { get { return _TabIndex; } }
        public static TabStopProperty TabStop { get { return _TabStop; } }
        /// <summary>
        /// Returns the Text selector. form[Text, "Main"] chooses the string indexer, and form[Text,
        /// 5] fails to compile because no Text indexer takes an int.
        /// </summary>
        public static TextProperty Text { get { return _Text; } }
        public static TopLevelProperty TopLevel { get { return _TopLevel; } }
        public static TopMostProperty TopMost { get { return _TopMost; } }
        public static TransparencyKeyProperty TransparencyKey { get { return _TransparencyKey; } }
        public static WindowStateProperty WindowState { get { return _WindowState; } }
        public static AutoScaleDimensionsProperty AutoScaleDimensions { get { return _AutoScaleDimensions; } }
        public static AutoScaleModeProperty AutoScaleMode { get { return _AutoScaleMode; } }
        public static BindingContextProperty BindingContext { get { return _BindingContext; } }
        public static ActiveControlProperty ActiveControl { get { return _ActiveControl; } }
        public static AutoScrollMarginProperty AutoScrollMargin { get { return _AutoScrollMargin; } }
        public static AutoScrollPositionProperty AutoScrollPosition { get { return _AutoScrollPosition; } }
        public static AutoScrollMinSizeProperty AutoScrollMinSize { get { return _AutoScrollMinSize; } }
        public static AccessibleDefaultActionDescriptionProperty AccessibleDefaultActionDescription { get { return _AccessibleDefaultActionDescription; } }
        public static AccessibleDescriptionProperty AccessibleDescription { get { return _AccessibleDescription; } }
        public static AccessibleNameProperty AccessibleName { get { return _AccessibleName; } }
        public static AccessibleRoleProperty AccessibleRole { get { return _AccessibleRole; } }
        public static AllowDropProperty AllowDrop { get { return _AllowDrop; } }
        public static AnchorProperty Anchor { get { return _Anchor; } }
        public static AutoScrollOffsetProperty AutoScrollOffset { get { return _AutoScrollOffset; } }
        public static BackgroundImageProperty BackgroundImage { get { return _BackgroundImage; } }
        public static BackgroundImageLayoutProperty BackgroundImageLayout { get { return _BackgroundImageLayout; } }
        public static BoundsProperty Bounds { get { return _Bounds; } }
        public static CaptureProperty Capture { get { return _Capture; } }
        public static CausesValidationProperty CausesValidation { get { return _CausesValidation; } }
        public static ContextMenuProperty ContextMenu { get { return _ContextMenu; } }
        public static ContextMenuStripProperty ContextMenuStrip { get { return _ContextMenuStrip; } }
        public static CursorProperty Cursor { get { return _Cursor; } }
        public static DockProperty Dock { get { return _Dock; } }
        public static EnabledProperty Enabled { get { return _Enabled; } }
        public static FontProperty Font { get { return _Font; } }
        public static ForeColorProperty ForeColor { get { return _ForeColor; } }
        public static HeightProperty Height { get { return _Height; } }
        public static IsAccessibleProperty IsAccessible { get { return _IsAccessible; } }
        public static LeftProperty Left { get { return _Left; } }
        public static NameProperty Name { get { return _Name; } }
        public static ParentProperty Parent { get { return _Parent; } }
        public static RegionProperty Region { get { return _Region; } }
        public static RightToLeftProperty RightToLeft { get { return _RightToLeft; } }
        public static SiteProperty Site { get { return _Site; } }
        public static TagProperty Tag { get { return _Tag; } }
        public static TopProperty Top { get { return _Top; } }
        public static UseWaitCursorProperty UseWaitCursor { get { return _UseWaitCursor; } }
        public static VisibleProperty Visible { get { return _Visible; } }
        public static WidthProperty Width { get { return _Width; } }
        public static WindowTargetProperty WindowTarget { get { return _WindowTarget; } }
        public static PaddingProperty Padding { get { return _Padding; } }
        public static ImeModeProperty ImeMode { get { return _ImeMode; } }

        /// <summary>
        /// Event selector getters start here. Passing one with a lambda, as in form[Click, (s, e)
        /// =&gt; DoIt()], works because the selector fixes the overload first. The lambda's
        /// parameter types then come from that overload's delegate type.
        /// </summary>
        public static AutoSizeChangedEvent AutoSizeChanged { get { return _AutoSizeChanged; } }
        public static AutoValidateChangedEvent AutoValidateChanged { get { return _AutoValidateChanged; } }
        public static HelpButtonClickedEvent HelpButtonClicked { get { return _HelpButtonClicked; } }
        public static MaximizedBoundsChangedEvent MaximizedBoundsChanged { get { return _MaximizedBoundsChanged; } }
        public static MaximumSizeChangedEvent MaximumSizeChanged { get { return _MaximumSizeChanged; } }
        public static MarginChangedEvent MarginChanged { get { return _MarginChanged; } }
        public static MinimumSizeChangedEvent MinimumSizeChanged { get { return _MinimumSizeChanged; } }
        public static TabIndexChangedEvent TabIndexChanged { get { return _TabIndexChanged; } }
        public static TabStopChangedEvent TabStopChanged { get { return _TabStopChanged; } }
        public static ActivatedEvent Activated { get { return _Activated; } }
        public static ClosingEvent Closing { get { return _Closing; } }
        public static ClosedEvent Closed { get { return _Closed; } }
        public static DeactivateEvent Deactivate { get { return _Deactivate; } }
        public static FormClosingEvent FormClosing { get { return _FormClosing; } }
        public static FormClosedEvent FormClosed { get { return _FormClosed; } }
        public static LoadEvent Load { get { return _Load; } }
        public static MdiChildActivateEvent MdiChildActivate { get { return _MdiChildActivate; } }
        public static MenuCompleteEvent MenuComplete { get { return _MenuComplete; } }
        public static MenuStartEvent MenuStart { get { return _MenuStart; } }
        public static InputLanguageChangedEvent InputLanguageChanged { get { return _InputLanguageChanged; } }
        public static InputLanguageChangingEvent InputLanguageChanging { get { return _InputLanguageChanging; } }
        public static RightToLeftLayoutChangedEvent RightToLeftLayoutChanged { get { return _RightToLeftLayoutChanged; } }
        public static ShownEvent Shown { get { return _Shown; } }
        public static ResizeBeginEvent ResizeBegin { get { return _ResizeBegin; } }
        public static ResizeEndEvent ResizeEnd { get { return _ResizeEnd; } }
        public static ScrollEvent Scroll { get { return _Scroll; } }
        public static BackColorChangedEvent BackColorChanged { get { return _BackColorChanged; } }
        public static BackgroundImageChangedEvent BackgroundImageChanged { get { return _BackgroundImageChanged; } }
        public static BackgroundImageLayoutChangedEvent BackgroundImageLayoutChanged { get { return _BackgroundImageLayoutChanged; } }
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
        public static RegionChangedEvent RegionChanged { get { return _RegionChanged; } }
        public static RightToLeftChangedEvent RightToLeftChanged { get { return _RightToLeftChanged; } }
        public static SizeChangedEvent SizeChanged { get { return _SizeChanged; } }
        public static TextChangedEvent TextChanged { get { return _TextChanged; } }
        public static VisibleChangedEvent VisibleChanged { get { return _VisibleChanged; } }
        public static ClickEvent Click { get { return _Click; } }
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
        public static PaintEvent Paint { get { return _Paint; } }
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
        public static MouseClickEvent MouseClick { get { return _MouseClick; } }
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
        public static DisposedEvent Disposed { get { return _Disposed; } }


        /// <summary>
        /// Each abstract indexer is get-only and returns a Form&lt;CF&gt;, so the next bracket
        /// applies to whatever the override returns. Each marker class has exactly one indexer, so
        /// the value argument may be null, or may need an implicit conversion, without ambiguity. A
        /// null selector, as in this[null, true], is a compile error, because it matches every
        /// indexer with a bool value.
        /// </summary>
        public abstract Form<CF> this[AcceptButtonProperty selector, IButtonControl value] { get; }
        public abstract Form<CF> this[AllowTransparencyProperty selector, bool value] { get; }
        public abstract Form<CF> this[AutoScaleProperty selector, bool value] { get; }
        /// <summary>
        /// Takes a System.Drawing.Size. The type name resolves past the static getter named Size,
        /// because parameter types are looked up among types only.
        /// </summary>
        public abstract Form<CF> this[AutoScaleBaseSizeProperty selector, Size value] { get; }
        public abstract Form<CF> this[AutoScrollProperty selector, bool value] { get; }
        public abstract Form<CF> this[AutoSizeProperty selector, bool value] { get; }
        public abstract Form<CF> this[AutoSizeModeProperty selector, AutoSizeMode value] { get; }
        public abstract Form<CF> this[AutoValidateProperty selector, AutoValidate value] { get; }
        public abstract Form<CF> this[BackColorProperty selector, Color value] { get; }
        /// <summary>
        /// The parameter type FormBorderStyle resolves to the enum, not to the static getter of the
        /// same name.
        /// </summary>
        public abstract Form<CF> this[FormBorderStyleProperty selector, FormBorderStyle value] { get; }
        /// <summary>
        /// AcceptButton and CancelButton both take an IButtonControl, so the same button object
        /// type works with either selector.
        /// </summary>
        public abstract Form<CF> this[CancelButtonProperty selector, IButtonControl value] { get; }
        public abstract Form<CF> this[ClientSizeProperty selector, Size value] { get; }
        public abstract Form<CF> this[ControlBoxProperty selector, bool value] { get; }
        public abstract Form<CF> this[DesktopBoundsProperty selector, Rectangle value] { get; }
        public abstract Form<CF> this[DesktopLocationProperty selector, Point value] { get; }
        public abstract Form<CF> this[DialogResultProperty selector, DialogResult value] { get; }
        public abstract Form<CF> this[HelpButtonProperty selector, bool value] { get; }
        public abstract Form<CF> this[IconProperty selector, Icon value] { get; }
        public abstract Form<CF> this[IsMdiContainerProperty selector, bool value] { get; }
        public abstract Form<CF> this[KeyPreviewProperty selector, bool value] { get; }
        /// <summary>
        /// Takes a Point. The four-int indexer at the end builds one from its x and y arguments and
        /// passes it here.
        /// </summary>
        public abstract Form<CF> this[LocationProperty selector, Point value] { get; }
        public abstract Form<CF> this[MaximumSizeProperty selector, Size value] { get; }
        public abstract Form<CF> this[MainMenuStripProperty selector, MenuStrip value] { get; }
        public abstract Form<CF> this[MarginProperty selector, Padding value] { get; }
        /// <summary>
        /// Takes the older MainMenu type, unlike MainMenuStrip's MenuStrip. Each selector accepts
        /// only its own menu type.
        /// </summary>
        public abstract Form<CF> this[MenuProperty selector, MainMenu value] { get; }
        public abstract Form<CF> this[MinimumSizeProperty selector, Size value] { get; }
        public abstract Form<CF> this[MaximizeBoxProperty selector, bool value] { get; }
        /// <summary>
        /// Takes a value of the non-generic type named Form. That name cannot mean this generic
        /// Form&lt;CF&gt;, which needs a type argument.
        /// </summary>
        public abstract Form<CF> this[MdiParentProperty selector, Form value] { get; }
        public abstract Form<CF> this[MinimizeBoxProperty selector, bool value] { get; }
        /// <summary>
        /// System.Double is the same type as double. An int literal converts, and a decimal does
        /// not, because C# has no implicit conversion from decimal to double.
        /// </summary>
        public abstract Form<CF> this[OpacityProperty selector, System.Double value] { get; }
        /// <summary>
        /// Takes a Form value, as MdiParent does, so the same form object type fits either
        /// selector.
        /// </summary>
        public abstract Form<CF> this[OwnerProperty selector, Form value] { get; }
        public abstract Form<CF> this[RightToLeftLayoutProperty selector, bool value] { get; }
        public abstract Form<CF> this[ShowInTaskbarProperty selector, bool value] { get; }
        public abstract Form<CF> this[ShowIconProperty selector, bool value] { get; }
        public abstract Form<CF> this[SizeProperty selector, Size value] { get; }
        public abstract Form<CF> this[SizeGripStyleProperty selector, SizeGripStyle value] { get; }
        public abstract Form<CF> this[StartPositionProperty selector, FormStartPosition value] { get; }
        /// <summary>
        /// TabIndex takes an int, so form[TabIndex, 0] compiles. A long such as 0L does not,
        /// because long has no implicit conversion to int.
        /// </summary>
        public abstract Form<CF> this[TabIndexProperty selector, System.Int32 value] { get; }
        public abstract Form<CF> this[TabStopProperty selector, bool value] { get; }
        /// <summary>
        /// The only string-valued indexer reached through the Text selector. A null string resolves
        /// here, since TextProperty has no other overload.
        /// </summary>
        public abstract Form<CF> this[TextProperty selector, string value] { get; }
        public abstract Form<CF> this[TopLevelProperty selector, bool value] { get; }
        public abstract Form<CF> this[TopMostProperty selector, bool value] { get; }
        public abstract Form<CF> this[TransparencyKeyProperty selector, Color value] { get; }
        public abstract Form<CF> this[WindowStateProperty selector, FormWindowState value] { get; }
        /// <summary>
        /// Accepts a SizeF. A Size value is also accepted through its implicit conversion to SizeF.
        /// </summary>
        public abstract Form<CF> this[AutoScaleDimensionsProperty selector, SizeF value] { get; }
        public abstract Form<CF> this[AutoScaleModeProperty selector, AutoScaleMode value] { get; }
        public abstract Form<CF> this[BindingContextProperty selector, BindingContext value] { get; }
        /// <summary>
        /// The fully qualified parameter type pins the WinForms Control class.
        /// </summary>
        public abstract Form<CF> this[ActiveControlProperty selector, System.Windows.Forms.Control value] { get; }
        public abstract Form<CF> this[AutoScrollMarginProperty selector, Size value] { get; }
        public abstract Form<CF> this[AutoScrollPositionProperty selector, Point value] { get; }
        public abstract Form<CF> this[AutoScrollMinSizeProperty selector, Size value] { get; }
        public abstract Form<CF> this[AccessibleDefaultActionDescriptionProperty selector, string value] { get; }
        public abstract Form<CF> this[AccessibleDescriptionProperty selector, string value] { get; }
        public abstract Form<CF> this[AccessibleNameProperty selector, string value] { get; }
        public abstract Form<CF> this[AccessibleRoleProperty selector, AccessibleRole value] { get; }
        public abstract Form<CF> this[AllowDropProperty selector, bool value] { get; }
        /// <summary>
        /// Flags can be combined with | before passing, as in AnchorStyles.Top |
        /// AnchorStyles.Bottom.
        /// </summary>
        public abstract Form<CF> this[AnchorProperty selector, AnchorStyles value] { get; }
        public abstract Form<CF> this[AutoScrollOffsetProperty selector, Point value] { get; }
        public abstract Form<CF> this[BackgroundImageProperty selector, Image value] { get; }
        public abstract Form<CF> this[BackgroundImageLayoutProperty selector, ImageLayout value] { get; }
        /// <summary>
        /// Takes a Rectangle, so position and size go in one argument, as in new Rectangle(10, 20,
        /// 300, 200).
        /// </summary>
        public abstract Form<CF> this[BoundsProperty selector, Rectangle value] { get; }
        public abstract Form<CF> this[CaptureProperty selector, bool value] { get; }
        public abstract Form<CF> this[CausesValidationProperty selector, bool value] { get; }
        public abstract Form<CF> this[ContextMenuProperty selector, ContextMenu value] { get; }
        public abstract Form<CF> this[ContextMenuStripProperty selector, ContextMenuStrip value] { get; }
        public abstract Form<CF> this[CursorProperty selector, Cursor value] { get; }
        public abstract Form<CF> this[DockProperty selector, DockStyle value] { get; }
        public abstract Form<CF> this[EnabledProperty selector, bool value] { get; }
        public abstract Form<CF> this[FontProperty selector, Font value] { get; }
        public abstract Form<CF> this[ForeColorProperty selector, Color value] { get; }
        /// <summary>
        /// Height, Left, Top and Width take System.Int32, so single-dimension edits need one
        /// selector each.
        /// </summary>
        public abstract Form<CF> this[HeightProperty selector, System.Int32 value] { get; }
        public abstract Form<CF> this[IsAccessibleProperty selector, bool value] { get; }
        public abstract Form<CF> this[LeftProperty selector, System.Int32 value] { get; }
        public abstract Form<CF> this[NameProperty selector, string value] { get; }
        /// <summary>
        /// Fully qualified, as ActiveControl's is.
        /// </summary>
        public abstract Form<CF> this[ParentProperty selector, System.Windows.Forms.Control value] { get; }
        public abstract Form<CF> this[RegionProperty selector, Region value] { get; }
        public abstract Form<CF> this[RightToLeftProperty selector, RightToLeft value] { get; }
        public abstract Form<CF> this[SiteProperty selector, ISite value] { get; }
        /// <summary>
        /// Takes object, so an int, a string or null all resolve here. Value types are boxed on the
        /// way in.
        /// </summary>
        public abstract Form<CF> this[TagProperty selector, object value] { get; }
        public abstract Form<CF> this[TopProperty selector, System.Int32 value] { get; }
        public abstract Form<CF> this[UseWaitCursorProperty selector, bool value] { get; }
        public abstract Form<CF> this[VisibleProperty selector, bool value] { get; }
        public abstract Form<CF> this[WidthProperty selector, System.Int32 value] { get; }
        public abstract Form<CF> this[WindowTargetProperty selector, IWindowTarget value] { get; }
        /// <summary>
        /// Takes the Padding struct, the same type Margin takes, so one Padding value can be reused
        /// with either selector.
        /// </summary>
        public abstract Form<CF> this[PaddingProperty selector, Padding value] { get; }
        public abstract Form<CF> this[ImeModeProperty selector, ImeMode value] { get; }

        /// <summary>
        /// Event indexers take the delegate type listed for each event. Whether a repeated call
        /// adds a second handler or replaces the first, and what a null handler does, is decided by
        /// the overriding class.
        /// </summary>
        public abstract Form<CF> this[AutoSizeChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[AutoValidateChangedEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Takes a CancelEventHandler, the same delegate type as Closing and Validating.
        /// </summary>
        public abstract Form<CF> this[HelpButtonClickedEvent selector, CancelEventHandler value] { get; }
        public abstract Form<CF> this[MaximizedBoundsChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[MaximumSizeChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[MarginChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[MinimumSizeChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[TabIndexChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[TabStopChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[ActivatedEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Takes a CancelEventHandler, and Closed, next, takes a plain EventHandler.
        /// </summary>
        public abstract Form<CF> this[ClosingEvent selector, CancelEventHandler value] { get; }
        public abstract Form<CF> this[ClosedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[DeactivateEvent selector, EventHandler value] { get; }
        /// <summary>
        /// FormClosing takes a FormClosingEventHandler, whose arguments also carry a CloseReason.
        /// FormClosed takes the matching FormClosedEventHandler.
        /// </summary>
        public abstract Form<CF> this[FormClosingEvent selector, FormClosingEventHandler value] { get; }
        public abstract Form<CF> this[FormClosedEvent selector, FormClosedEventHandler value] { get; }
        public abstract Form<CF> this[LoadEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[MdiChildActivateEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[MenuCompleteEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[MenuStartEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[InputLanguageChangedEvent selector, InputLanguageChangedEventHandler value] { get; }
        public abstract Form<CF> this[InputLanguageChangingEvent selector, InputLanguageChangingEventHandler value] { get; }
        public abstract Form<CF> this[RightToLeftLayoutChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[ShownEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[ResizeBeginEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[ResizeEndEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Takes a ScrollEventHandler.
        /// </summary>
        public abstract Form<CF> this[ScrollEvent selector, ScrollEventHandler value] { get; }
        public abstract Form<CF> this[BackColorChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[BackgroundImageChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[BackgroundImageLayoutChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[BindingContextChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[CausesValidationChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[ClientSizeChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[ContextMenuChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[ContextMenuStripChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[CursorChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[DockChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[EnabledChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[FontChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[ForeColorChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[LocationChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[RegionChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[RightToLeftChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[SizeChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[TextChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[VisibleChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[ClickEvent selector, EventHandler value] { get; }
        /// <summary>
        /// ControlAdded and ControlRemoved share the ControlEventHandler type.
        /// </summary>
        public abstract Form<CF> this[ControlAddedEvent selector, ControlEventHandler value] { get; }
        public abstract Form<CF> this[ControlRemovedEvent selector, ControlEventHandler value] { get; }
        /// <summary>
        /// The three drag events with data take a DragEventHandler. DragLeave, three entries below,
        /// takes a plain EventHandler.
        /// </summary>
        public abstract Form<CF> this[DragDropEvent selector, DragEventHandler value] { get; }
        public abstract Form<CF> this[DragEnterEvent selector, DragEventHandler value] { get; }
        public abstract Form<CF> this[DragOverEvent selector, DragEventHandler value] { get; }
        public abstract Form<CF> this[DragLeaveEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[GiveFeedbackEvent selector, GiveFeedbackEventHandler value] { get; }
        public abstract Form<CF> this[HandleCreatedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[HandleDestroyedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[HelpRequestedEvent selector, HelpEventHandler value] { get; }
        /// <summary>
        /// Takes an InvalidateEventHandler, whose arguments carry the invalidated rectangle.
        /// </summary>
        public abstract Form<CF> this[InvalidatedEvent selector, InvalidateEventHandler value] { get; }
        public abstract Form<CF> this[PaddingChangedEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Takes a PaintEventHandler.
        /// </summary>
        public abstract Form<CF> this[PaintEvent selector, PaintEventHandler value] { get; }
        public abstract Form<CF> this[QueryContinueDragEvent selector, QueryContinueDragEventHandler value] { get; }
        public abstract Form<CF> this[QueryAccessibilityHelpEvent selector, QueryAccessibilityHelpEventHandler value] { get; }
        public abstract Form<CF> this[DoubleClickEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[EnterEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[GotFocusEvent selector, EventHandler value] { get; }
        /// <summary>
        /// KeyDown and KeyUp take a KeyEventHandler, and KeyPress, between them, takes a
        /// KeyPressEventHandler.
        /// </summary>
        public abstract Form<CF> this[KeyDownEvent selector, KeyEventHandler value] { get; }
        public abstract Form<CF> this[KeyPressEvent selector, KeyPressEventHandler value] { get; }
        public abstract Form<CF> this[KeyUpEvent selector, KeyEventHandler value] { get; }
        public abstract Form<CF> this[LayoutEvent selector, LayoutEventHandler value] { get; }
        public abstract Form<CF> this[LeaveEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[LostFocusEvent selector, EventHandler value] { get; }
        /// <summary>
        /// MouseEventHandler selectors and plain EventHandler selectors are mixed in this run. A
        /// MouseEventHandler given with MouseEnter does not compile.
        /// </summary>
        public abstract Form<CF> this[MouseClickEvent selector, MouseEventHandler value] { get; }
        public abstract Form<CF> this[MouseDoubleClickEvent selector, MouseEventHandler value] { get; }
        public abstract Form<CF> this[MouseCaptureChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[MouseDownEvent selector, MouseEventHandler value] { get; }
        public abstract Form<CF> this[MouseEnterEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[MouseLeaveEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[MouseHoverEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[MouseMoveEvent selector, MouseEventHandler value] { get; }
        public abstract Form<CF> this[MouseUpEvent selector, MouseEventHandler value] { get; }
        public abstract Form<CF> this[MouseWheelEvent selector, MouseEventHandler value] { get; }
        public abstract Form<CF> this[MoveEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Takes a PreviewKeyDownEventHandler.
        /// </summary>
        public abstract Form<CF> this[PreviewKeyDownEvent selector, PreviewKeyDownEventHandler value] { get; }
        public abstract Form<CF> this[ResizeEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Takes a UICuesEventHandler.
        /// </summary>
        public abstract Form<CF> this[ChangeUICuesEvent selector, UICuesEventHandler value] { get; }
        public abstract Form<CF> this[StyleChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[SystemColorsChangedEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Takes a CancelEventHandler, so a handler can set Cancel.
        /// </summary>
        public abstract Form<CF> this[ValidatingEvent selector, CancelEventHandler value] { get; }
        public abstract Form<CF> this[ValidatedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[ParentChangedEvent selector, EventHandler value] { get; }
        public abstract Form<CF> this[ImeModeChangedEvent selector, EventHandler value] { get; }
        /// <summary>
        /// Last abstract indexer. The two virtual indexers below are built on the AutoSize,
        /// Location and Size indexers above.
        /// </summary>
        public abstract Form<CF> this[DisposedEvent selector, EventHandler value] { get; }


        /// <summary>
        /// Resizes the form from two plain integers with no selector. Its body is virtual, so a
        /// subclass may replace it. It has two int parameters and no marker, so it never clashes
        /// with the selector indexers such as this[Width, 300], whose first parameter is a marker
        /// class.
        /// </summary>
        public virtual Form<CF> this[int width, int height]
        {
            get
            {
                // Two steps, left to right: AutoSize is turned off first, and the Size indexer
                // then runs on the result of that step. For this[640, 480] the calls are
                // this[AutoSize, false], then [Size, new Size(640, 480)] on what that returned.
                // Neither number is checked, so negative or zero values go into the Size as given.
                return this
                [AutoSize, false]
                [Size, new Size(width, height)];
            }
        }
        /// <summary>
        /// Places and sizes the form from four plain integers in the order x, y, width, height.
        /// Four int parameters separate it from the two-int indexer, so the argument count alone
        /// picks the overload.
        /// </summary>
        public virtual Form<CF> this[int x, int y, int width, int height]
        {
            get
            {
                // Three chained steps: AutoSize off, then Location, then Size, each on the
                // previous result. For this[10, 20, 300, 200] the calls are [AutoSize, false],
                // [Location, new Point(10, 20)] and [Size, new Size(300, 200)]. Swapping width and
                // height with x and y in a call moves the form instead of resizing it, because
                // nothing here checks the values.
                return this
                [AutoSize, false]
                [Location, new Point(x, y)]
                [Size, new Size(width, height)];
            }
        }

    }
}
