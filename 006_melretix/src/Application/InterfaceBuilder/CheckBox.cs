/*
 * Provides a chainable way to configure a check box. Every indexer is read-only and returns a
 * CheckBox, so settings can be strung together in one expression such as box[Text,
 * "Agree"][Checked, true]. Most settings are abstract overloads that pair a static selector object
 * with a value. The selector's type alone picks the overload, and a concrete subclass decides what
 * each one does. Three indexers have bodies here: a width-and-height shortcut that runs through
 * the AutoSize and Size overloads, and two that pass an input value or a change handler to members
 * inherited from the base type.
 */
using melretix.Application.InterfaceBuilder;

namespace melretix.Application.InterfaceBuilder {
	/// <summary>
	/// Abstract, so a concrete subclass must implement every selector indexer below. The class
	/// declares no instance fields; every field it declares is a static selector shared by all
	/// check boxes.
	/// </summary>
	public abstract class CheckBox: Control {
		/// <summary>
		/// Sizing shortcut. this[120, 24] becomes this[AutoSize, false][Size, new
		/// System.Drawing.Size(120, 24)], so width comes first and height second. It is virtual, so
		/// a subclass may change this route. No range check is made here; zero or negative numbers
		/// go straight into the Size value.
		/// </summary>
		public virtual CheckBox this[int width, int height] {
			get {
				// AutoSize is switched off in the chain before Size is applied, so the explicit
				// dimensions are not left to automatic sizing. The Size overload runs on whatever
				// the AutoSize overload returned, and that second result is what the caller gets
				// back. System.Drawing is not imported, so the Size type is written out in full.
				return this[AutoSize, false][Size, new System.Drawing.Size(width, height)];
			}
		}

		/// <summary>
		/// Hands a BooleanValue to the inherited AddInputValue and returns this instance. Like
		/// every indexer here it is get-only, so C# rejects it as a bare statement; the result has
		/// to be used, for example by assigning it or chaining onto it.
		/// </summary>
		public virtual CheckBox this[BooleanValue inputValue] {
			get {
				// Runs on every read. Using this indexer twice in one chain calls AddInputValue
				// twice, and AddInputValue decides whether that adds, replaces or rejects. A
				// debugger that evaluates this getter also makes the call.
				AddInputValue(inputValue);
				// Returns this instance rather than a new object, so later settings in the chain
				// apply to the same check box.
				return this;
			}
		}

		/// <summary>
		/// Stores a parameterless callback in the inherited InputValueChangedHandler and returns
		/// this instance so the chain can continue.
		/// </summary>
		public virtual CheckBox this[ParameterlessEventHandler inputValueChanged] {
			get {
				// Plain assignment rather than +=: the member receives this one handler, not a
				// combination with any earlier one, and a null argument is passed through
				// unchanged.
				InputValueChangedHandler = inputValueChanged;
				return this;
			}
		}

		#region Attributes
		/// <summary>
		/// Selector for the Appearance setting. The static property returns one instance, created
		/// when the type is initialized and shared by every CheckBox. The instance carries no data;
		/// only its compile-time type matters when an indexer overload is chosen.
		/// </summary>
		public static CheckBox.AppearanceProperty Appearance { get { return _Appearance; } } private static CheckBox.AppearanceProperty _Appearance = new CheckBox.AppearanceProperty();
		/// <summary>
		/// Empty marker class. Its only role is to give the Appearance overload a parameter type
		/// that no other overload uses. It is public with the default constructor, so other code
		/// can create more instances, and they reach the same overload because selection happens by
		/// type at compile time.
		/// </summary>
		public class AppearanceProperty {}

		/// <summary>
		/// Abstract setter for Appearance, taking the WinForms Appearance enum. The file imports no
		/// System namespaces, so every framework type in these signatures is written with its full
		/// namespace.
		/// </summary>
		public abstract CheckBox this[AppearanceProperty selector, System.Windows.Forms.Appearance value] {get;}

		/// <summary>
		/// Every later selector repeats the same three-part shape: a static property over a private
		/// static instance, an empty nested class, and an abstract indexer that pairs that class
		/// with one value type.
		/// </summary>
		public static CheckBox.AutoCheckProperty AutoCheck { get { return _AutoCheck; } } private static CheckBox.AutoCheckProperty _AutoCheck = new CheckBox.AutoCheckProperty();
		public class AutoCheckProperty {}

		public abstract CheckBox this[AutoCheckProperty selector, bool value] {get;}

		public static CheckBox.CheckAlignProperty CheckAlign { get { return _CheckAlign; } } private static CheckBox.CheckAlignProperty _CheckAlign = new CheckBox.CheckAlignProperty();
		public class CheckAlignProperty {}

		/// <summary>
		/// CheckAlign and TextAlign both take System.Drawing.ContentAlignment; only the selector
		/// keeps them apart. box[TextAlign, ContentAlignment.MiddleLeft] resolves to the TextAlign
		/// overload and never to this one, because a TextAlignProperty does not convert to
		/// CheckAlignProperty.
		/// </summary>
		public abstract CheckBox this[CheckAlignProperty selector, System.Drawing.ContentAlignment value] {get;}

		public static CheckBox.CheckedProperty Checked { get { return _Checked; } } private static CheckBox.CheckedProperty _Checked = new CheckBox.CheckedProperty();
		public class CheckedProperty {}

		/// <summary>
		/// Checked and CheckState are separate overloads with different value types. Each goes to
		/// its own implementation, and nothing in this class links the two, so a chain that sets
		/// both leaves the final result to the implementations.
		/// </summary>
		public abstract CheckBox this[CheckedProperty selector, bool value] {get;}

		public static CheckBox.CheckStateProperty CheckState { get { return _CheckState; } } private static CheckBox.CheckStateProperty _CheckState = new CheckBox.CheckStateProperty();
		public class CheckStateProperty {}

		/// <summary>
		/// Takes the WinForms CheckState enum, which has three members (Unchecked, Checked,
		/// Indeterminate) where the bool of the Checked overload has two values. The implementation
		/// decides how the third value is treated.
		/// </summary>
		public abstract CheckBox this[CheckStateProperty selector, System.Windows.Forms.CheckState value] {get;}

		public static CheckBox.TextAlignProperty TextAlign { get { return _TextAlign; } } private static CheckBox.TextAlignProperty _TextAlign = new CheckBox.TextAlignProperty();
		public class TextAlignProperty {}

		public abstract CheckBox this[TextAlignProperty selector, System.Drawing.ContentAlignment value] {get;}

		public static CheckBox.ThreeStateProperty ThreeState { get { return _ThreeState; } } private static CheckBox.ThreeStateProperty _ThreeState = new CheckBox.ThreeStateProperty();
		public class ThreeStateProperty {}

		/// <summary>
		/// One of many bool overloads. Passing null as the selector with a bool value, as in
		/// this[null, true], matches all of them equally, so the compiler reports an ambiguity. A
		/// real selector object is needed.
		/// </summary>
		public abstract CheckBox this[ThreeStateProperty selector, bool value] {get;}

		public static CheckBox.AutoEllipsisProperty AutoEllipsis { get { return _AutoEllipsis; } } private static CheckBox.AutoEllipsisProperty _AutoEllipsis = new CheckBox.AutoEllipsisProperty();
		public class AutoEllipsisProperty {}

		/// <summary>
		/// Another bool setting, told apart from its neighbours only by the AutoEllipsisProperty
		/// selector. Swapping the selector, not the value, changes which setting a call targets.
		/// </summary>
		public abstract CheckBox this[AutoEllipsisProperty selector, bool value] {get;}

		public static CheckBox.AutoSizeProperty AutoSize { get { return _AutoSize; } } private static CheckBox.AutoSizeProperty _AutoSize = new CheckBox.AutoSizeProperty();
		public class AutoSizeProperty {}

		/// <summary>
		/// This AutoSize overload is also the first step of the width-and-height shortcut at the
		/// top, which calls it with false. An override here therefore changes what the shortcut
		/// does as well.
		/// </summary>
		public abstract CheckBox this[AutoSizeProperty selector, bool value] {get;}

		public static CheckBox.BackColorProperty BackColor { get { return _BackColor; } } private static CheckBox.BackColorProperty _BackColor = new CheckBox.BackColorProperty();
		public class BackColorProperty {}

		/// <summary>
		/// BackColor and ForeColor both take System.Drawing.Color, another pair distinguished only
		/// by selector.
		/// </summary>
		public abstract CheckBox this[BackColorProperty selector, System.Drawing.Color value] {get;}

		public static CheckBox.FlatStyleProperty FlatStyle { get { return _FlatStyle; } } private static CheckBox.FlatStyleProperty _FlatStyle = new CheckBox.FlatStyleProperty();
		public class FlatStyleProperty {}

		public abstract CheckBox this[FlatStyleProperty selector, System.Windows.Forms.FlatStyle value] {get;}

		public static CheckBox.ImageProperty Image { get { return _Image; } } private static CheckBox.ImageProperty _Image = new CheckBox.ImageProperty();
		public class ImageProperty {}

		/// <summary>
		/// Image and BackgroundImage share the System.Drawing.Image value type. Null matches the
		/// signature, and the implementation decides what it means.
		/// </summary>
		public abstract CheckBox this[ImageProperty selector, System.Drawing.Image value] {get;}

		public static CheckBox.ImageAlignProperty ImageAlign { get { return _ImageAlign; } } private static CheckBox.ImageAlignProperty _ImageAlign = new CheckBox.ImageAlignProperty();
		public class ImageAlignProperty {}

		public abstract CheckBox this[ImageAlignProperty selector, System.Drawing.ContentAlignment value] {get;}

		public static CheckBox.ImageIndexProperty ImageIndex { get { return _ImageIndex; } } private static CheckBox.ImageIndexProperty _ImageIndex = new CheckBox.ImageIndexProperty();
		public class ImageIndexProperty {}

		/// <summary>
		/// ImageIndex, Height, Left, TabIndex, Top and Width all take int. A bare integer pair such
		/// as this[5, 10] never reaches them: with no selector in front, it matches the
		/// width-and-height indexer instead.
		/// </summary>
		public abstract CheckBox this[ImageIndexProperty selector, int value] {get;}

		public static CheckBox.ImageKeyProperty ImageKey { get { return _ImageKey; } } private static CheckBox.ImageKeyProperty _ImageKey = new CheckBox.ImageKeyProperty();
		public class ImageKeyProperty {}

		/// <summary>
		/// The string settings (ImageKey, Text, Name and the three accessibility strings) also
		/// differ only by selector. This class does not filter the string; null matches the
		/// signature.
		/// </summary>
		public abstract CheckBox this[ImageKeyProperty selector, string value] {get;}

		public static CheckBox.ImageListProperty ImageList { get { return _ImageList; } } private static CheckBox.ImageListProperty _ImageList = new CheckBox.ImageListProperty();
		public class ImageListProperty {}

		/// <summary>
		/// Takes a WinForms ImageList object. Nothing in this class links it to the ImageIndex or
		/// ImageKey overloads, so the implementation decides how they combine.
		/// </summary>
		public abstract CheckBox this[ImageListProperty selector, System.Windows.Forms.ImageList value] {get;}

		public static CheckBox.ImeModeProperty ImeMode { get { return _ImeMode; } } private static CheckBox.ImeModeProperty _ImeMode = new CheckBox.ImeModeProperty();
		public class ImeModeProperty {}

		public abstract CheckBox this[ImeModeProperty selector, System.Windows.Forms.ImeMode value] {get;}

		public static CheckBox.TextProperty Text { get { return _Text; } } private static CheckBox.TextProperty _Text = new CheckBox.TextProperty();
		public class TextProperty {}

		/// <summary>
		/// Text setting. Inside CheckBox, a bare Text in an expression names the static selector
		/// declared just above.
		/// </summary>
		public abstract CheckBox this[TextProperty selector, string value] {get;}

		public static CheckBox.TextImageRelationProperty TextImageRelation { get { return _TextImageRelation; } } private static CheckBox.TextImageRelationProperty _TextImageRelation = new CheckBox.TextImageRelationProperty();
		public class TextImageRelationProperty {}

		/// <summary>
		/// Takes the WinForms TextImageRelation enum, a value type no other overload uses. Even so,
		/// the TextImageRelationProperty selector is still required to reach it.
		/// </summary>
		public abstract CheckBox this[TextImageRelationProperty selector, System.Windows.Forms.TextImageRelation value] {get;}

		public static CheckBox.UseMnemonicProperty UseMnemonic { get { return _UseMnemonic; } } private static CheckBox.UseMnemonicProperty _UseMnemonic = new CheckBox.UseMnemonicProperty();
		public class UseMnemonicProperty {}

		public abstract CheckBox this[UseMnemonicProperty selector, bool value] {get;}

		public static CheckBox.UseCompatibleTextRenderingProperty UseCompatibleTextRendering { get { return _UseCompatibleTextRendering; } } private static CheckBox.UseCompatibleTextRenderingProperty _UseCompatibleTextRendering = new CheckBox.UseCompatibleTextRenderingProperty();
		public class UseCompatibleTextRenderingProperty {}

		public abstract CheckBox this[UseCompatibleTextRenderingProperty selector, bool value] {get;}

		public static CheckBox.UseVisualStyleBackColorProperty UseVisualStyleBackColor { get { return _UseVisualStyleBackColor; } } private static CheckBox.UseVisualStyleBackColorProperty _UseVisualStyleBackColor = new CheckBox.UseVisualStyleBackColorProperty();
		public class UseVisualStyleBackColorProperty {}

		public abstract CheckBox this[UseVisualStyleBackColorProperty selector, bool value] {get;}

		public static CheckBox.AccessibleDefaultActionDescriptionProperty AccessibleDefaultActionDescription { get { return _AccessibleDefaultActionDescription; } } private static CheckBox.AccessibleDefaultActionDescriptionProperty _AccessibleDefaultActionDescription = new CheckBox.AccessibleDefaultActionDescriptionProperty();
		public class AccessibleDefaultActionDescriptionProperty {}

		/// <summary>
		/// One of three accessibility string settings (default action description, description,
		/// name). Each has its own selector class, so mixing them up is caught only if the selector
		/// is wrong, never by the value.
		/// </summary>
		public abstract CheckBox this[AccessibleDefaultActionDescriptionProperty selector, string value] {get;}

		public static CheckBox.AccessibleDescriptionProperty AccessibleDescription { get { return _AccessibleDescription; } } private static CheckBox.AccessibleDescriptionProperty _AccessibleDescription = new CheckBox.AccessibleDescriptionProperty();
		public class AccessibleDescriptionProperty {}

		public abstract CheckBox this[AccessibleDescriptionProperty selector, string value] {get;}

		public static CheckBox.AccessibleNameProperty AccessibleName { get { return _AccessibleName; } } private static CheckBox.AccessibleNameProperty _AccessibleName = new CheckBox.AccessibleNameProperty();
		public class AccessibleNameProperty {}

		public abstract CheckBox this[AccessibleNameProperty selector, string value] {get;}

		public static CheckBox.AccessibleRoleProperty AccessibleRole { get { return _AccessibleRole; } } private static CheckBox.AccessibleRoleProperty _AccessibleRole = new CheckBox.AccessibleRoleProperty();
		public class AccessibleRoleProperty {}

		/// <summary>
		/// Takes the WinForms AccessibleRole enum. The selector property and the enum share a name;
		/// the full namespace on the value type keeps them visibly apart.
		/// </summary>
		public abstract CheckBox this[AccessibleRoleProperty selector, System.Windows.Forms.AccessibleRole value] {get;}

		public static CheckBox.AllowDropProperty AllowDrop { get { return _AllowDrop; } } private static CheckBox.AllowDropProperty _AllowDrop = new CheckBox.AllowDropProperty();
		public class AllowDropProperty {}

		public abstract CheckBox this[AllowDropProperty selector, bool value] {get;}

		public static CheckBox.AnchorProperty Anchor { get { return _Anchor; } } private static CheckBox.AnchorProperty _Anchor = new CheckBox.AnchorProperty();
		public class AnchorProperty {}

		/// <summary>
		/// AnchorStyles is a flags enum, so one call can pass a combination such as
		/// AnchorStyles.Top | AnchorStyles.Left. The combination arrives as a single argument in
		/// one implementation call.
		/// </summary>
		public abstract CheckBox this[AnchorProperty selector, System.Windows.Forms.AnchorStyles value] {get;}

		public static CheckBox.AutoScrollOffsetProperty AutoScrollOffset { get { return _AutoScrollOffset; } } private static CheckBox.AutoScrollOffsetProperty _AutoScrollOffset = new CheckBox.AutoScrollOffsetProperty();
		public class AutoScrollOffsetProperty {}

		public abstract CheckBox this[AutoScrollOffsetProperty selector, System.Drawing.Point value] {get;}

		public static CheckBox.BackgroundImageProperty BackgroundImage { get { return _BackgroundImage; } } private static CheckBox.BackgroundImageProperty _BackgroundImage = new CheckBox.BackgroundImageProperty();
		public class BackgroundImageProperty {}

		public abstract CheckBox this[BackgroundImageProperty selector, System.Drawing.Image value] {get;}

		public static CheckBox.BackgroundImageLayoutProperty BackgroundImageLayout { get { return _BackgroundImageLayout; } } private static CheckBox.BackgroundImageLayoutProperty _BackgroundImageLayout = new CheckBox.BackgroundImageLayoutProperty();
		public class BackgroundImageLayoutProperty {}

		public abstract CheckBox this[BackgroundImageLayoutProperty selector, System.Windows.Forms.ImageLayout value] {get;}

		public static CheckBox.BindingContextProperty BindingContext { get { return _BindingContext; } } private static CheckBox.BindingContextProperty _BindingContext = new CheckBox.BindingContextProperty();
		public class BindingContextProperty {}

		public abstract CheckBox this[BindingContextProperty selector, System.Windows.Forms.BindingContext value] {get;}

		public static CheckBox.BoundsProperty Bounds { get { return _Bounds; } } private static CheckBox.BoundsProperty _Bounds = new CheckBox.BoundsProperty();
		public class BoundsProperty {}

		/// <summary>
		/// Bounds takes a whole Rectangle, while Location, Size, Left, Top, Width and Height take
		/// their own values. This class does not reconcile them. In a chain, the calls run left to
		/// right, each on the previous call's result, so the implementation receives them in
		/// written order.
		/// </summary>
		public abstract CheckBox this[BoundsProperty selector, System.Drawing.Rectangle value] {get;}

		public static CheckBox.CaptureProperty Capture { get { return _Capture; } } private static CheckBox.CaptureProperty _Capture = new CheckBox.CaptureProperty();
		public class CaptureProperty {}

		public abstract CheckBox this[CaptureProperty selector, bool value] {get;}

		public static CheckBox.CausesValidationProperty CausesValidation { get { return _CausesValidation; } } private static CheckBox.CausesValidationProperty _CausesValidation = new CheckBox.CausesValidationProperty();
		public class CausesValidationProperty {}

		public abstract CheckBox this[CausesValidationProperty selector, bool value] {get;}

		public static CheckBox.ClientSizeProperty ClientSize { get { return _ClientSize; } } private static CheckBox.ClientSizeProperty _ClientSize = new CheckBox.ClientSizeProperty();
		public class ClientSizeProperty {}

		/// <summary>
		/// ClientSize and Size both take System.Drawing.Size. The width-and-height shortcut goes
		/// through Size, not this overload.
		/// </summary>
		public abstract CheckBox this[ClientSizeProperty selector, System.Drawing.Size value] {get;}

		public static CheckBox.ContextMenuProperty ContextMenu { get { return _ContextMenu; } } private static CheckBox.ContextMenuProperty _ContextMenu = new CheckBox.ContextMenuProperty();
		public class ContextMenuProperty {}

		/// <summary>
		/// ContextMenu and ContextMenuStrip each have their own overload and value type. Nothing
		/// here prevents both from being set in one chain.
		/// </summary>
		public abstract CheckBox this[ContextMenuProperty selector, System.Windows.Forms.ContextMenu value] {get;}

		public static CheckBox.ContextMenuStripProperty ContextMenuStrip { get { return _ContextMenuStrip; } } private static CheckBox.ContextMenuStripProperty _ContextMenuStrip = new CheckBox.ContextMenuStripProperty();
		public class ContextMenuStripProperty {}

		public abstract CheckBox this[ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value] {get;}

		public static CheckBox.CursorProperty Cursor { get { return _Cursor; } } private static CheckBox.CursorProperty _Cursor = new CheckBox.CursorProperty();
		public class CursorProperty {}

		public abstract CheckBox this[CursorProperty selector, System.Windows.Forms.Cursor value] {get;}

		public static CheckBox.DockProperty Dock { get { return _Dock; } } private static CheckBox.DockProperty _Dock = new CheckBox.DockProperty();
		public class DockProperty {}

		public abstract CheckBox this[DockProperty selector, System.Windows.Forms.DockStyle value] {get;}

		public static CheckBox.EnabledProperty Enabled { get { return _Enabled; } } private static CheckBox.EnabledProperty _Enabled = new CheckBox.EnabledProperty();
		public class EnabledProperty {}

		/// <summary>
		/// Enabled is a plain bool setting. Like the others, it returns a CheckBox, so it can sit
		/// anywhere in a chain.
		/// </summary>
		public abstract CheckBox this[EnabledProperty selector, bool value] {get;}

		public static CheckBox.FontProperty Font { get { return _Font; } } private static CheckBox.FontProperty _Font = new CheckBox.FontProperty();
		public class FontProperty {}

		public abstract CheckBox this[FontProperty selector, System.Drawing.Font value] {get;}

		public static CheckBox.ForeColorProperty ForeColor { get { return _ForeColor; } } private static CheckBox.ForeColorProperty _ForeColor = new CheckBox.ForeColorProperty();
		public class ForeColorProperty {}

		public abstract CheckBox this[ForeColorProperty selector, System.Drawing.Color value] {get;}

		public static CheckBox.HeightProperty Height { get { return _Height; } } private static CheckBox.HeightProperty _Height = new CheckBox.HeightProperty();
		public class HeightProperty {}

		/// <summary>
		/// Height and Width exist as single-int selectors beside the shortcut. this[Width, 120]
		/// passes only a width value, while the shortcut as written here always sends a full Size
		/// together with AutoSize false.
		/// </summary>
		public abstract CheckBox this[HeightProperty selector, int value] {get;}

		public static CheckBox.IsAccessibleProperty IsAccessible { get { return _IsAccessible; } } private static CheckBox.IsAccessibleProperty _IsAccessible = new CheckBox.IsAccessibleProperty();
		public class IsAccessibleProperty {}

		public abstract CheckBox this[IsAccessibleProperty selector, bool value] {get;}

		public static CheckBox.LeftProperty Left { get { return _Left; } } private static CheckBox.LeftProperty _Left = new CheckBox.LeftProperty();
		public class LeftProperty {}

		public abstract CheckBox this[LeftProperty selector, int value] {get;}

		public static CheckBox.LocationProperty Location { get { return _Location; } } private static CheckBox.LocationProperty _Location = new CheckBox.LocationProperty();
		public class LocationProperty {}

		/// <summary>
		/// Takes a System.Drawing.Point. Left and Top have their own separate int overloads.
		/// </summary>
		public abstract CheckBox this[LocationProperty selector, System.Drawing.Point value] {get;}

		public static CheckBox.MarginProperty Margin { get { return _Margin; } } private static CheckBox.MarginProperty _Margin = new CheckBox.MarginProperty();
		public class MarginProperty {}

		/// <summary>
		/// Margin and Padding both take System.Windows.Forms.Padding. In expressions inside this
		/// class, a bare Padding names the Padding selector property, not the type.
		/// </summary>
		public abstract CheckBox this[MarginProperty selector, System.Windows.Forms.Padding value] {get;}

		public static CheckBox.MaximumSizeProperty MaximumSize { get { return _MaximumSize; } } private static CheckBox.MaximumSizeProperty _MaximumSize = new CheckBox.MaximumSizeProperty();
		public class MaximumSizeProperty {}

		/// <summary>
		/// MaximumSize and MinimumSize are independent overloads. This class does not check that
		/// the minimum stays below the maximum, or that a later Size falls between them.
		/// </summary>
		public abstract CheckBox this[MaximumSizeProperty selector, System.Drawing.Size value] {get;}

		public static CheckBox.MinimumSizeProperty MinimumSize { get { return _MinimumSize; } } private static CheckBox.MinimumSizeProperty _MinimumSize = new CheckBox.MinimumSizeProperty();
		public class MinimumSizeProperty {}

		public abstract CheckBox this[MinimumSizeProperty selector, System.Drawing.Size value] {get;}

		public static CheckBox.NameProperty Name { get { return _Name; } } private static CheckBox.NameProperty _Name = new CheckBox.NameProperty();
		public class NameProperty {}

		public abstract CheckBox this[NameProperty selector, string value] {get;}

		public static CheckBox.ParentProperty Parent { get { return _Parent; } } private static CheckBox.ParentProperty _Parent = new CheckBox.ParentProperty();
		public class ParentProperty {}

		/// <summary>
		/// The value is the WinForms Control, written in full. An unqualified Control in this
		/// namespace names the type this class derives from.
		/// </summary>
		public abstract CheckBox this[ParentProperty selector, System.Windows.Forms.Control value] {get;}

		public static CheckBox.RegionProperty Region { get { return _Region; } } private static CheckBox.RegionProperty _Region = new CheckBox.RegionProperty();
		public class RegionProperty {}

		public abstract CheckBox this[RegionProperty selector, System.Drawing.Region value] {get;}

		public static CheckBox.RightToLeftProperty RightToLeft { get { return _RightToLeft; } } private static CheckBox.RightToLeftProperty _RightToLeft = new CheckBox.RightToLeftProperty();
		public class RightToLeftProperty {}

		public abstract CheckBox this[RightToLeftProperty selector, System.Windows.Forms.RightToLeft value] {get;}

		public static CheckBox.SiteProperty Site { get { return _Site; } } private static CheckBox.SiteProperty _Site = new CheckBox.SiteProperty();
		public class SiteProperty {}

		/// <summary>
		/// Takes the System.ComponentModel.ISite interface, so any object implementing it fits the
		/// signature.
		/// </summary>
		public abstract CheckBox this[SiteProperty selector, System.ComponentModel.ISite value] {get;}

		public static CheckBox.SizeProperty Size { get { return _Size; } } private static CheckBox.SizeProperty _Size = new CheckBox.SizeProperty();
		public class SizeProperty {}

		/// <summary>
		/// The second step of the width-and-height shortcut. Within CheckBox, a bare Size in an
		/// expression names this static selector; the shortcut builds its value with the fully
		/// qualified System.Drawing.Size.
		/// </summary>
		public abstract CheckBox this[SizeProperty selector, System.Drawing.Size value] {get;}

		public static CheckBox.TabIndexProperty TabIndex { get { return _TabIndex; } } private static CheckBox.TabIndexProperty _TabIndex = new CheckBox.TabIndexProperty();
		public class TabIndexProperty {}

		public abstract CheckBox this[TabIndexProperty selector, int value] {get;}

		public static CheckBox.TabStopProperty TabStop { get { return _TabStop; } } private static CheckBox.TabStopProperty _TabStop = new CheckBox.TabStopProperty();
		public class TabStopProperty {}

		public abstract CheckBox this[TabStopProperty selector, bool value] {get;}

		public static CheckBox.TagProperty Tag { get { return _Tag; } } private static CheckBox.TagProperty _Tag = new CheckBox.TagProperty();
		public class TagProperty {}

		/// <summary>
		/// Tag takes object, the widest value type here, so any value fits. Only a TagProperty
		/// selector reaches it, though, so a mismatched pair such as this[Text, 5] fails at compile
		/// time instead of falling through to Tag.
		/// </summary>
		public abstract CheckBox this[TagProperty selector, object value] {get;}

		public static CheckBox.TopProperty Top { get { return _Top; } } private static CheckBox.TopProperty _Top = new CheckBox.TopProperty();
		public class TopProperty {}

		public abstract CheckBox this[TopProperty selector, int value] {get;}

		public static CheckBox.UseWaitCursorProperty UseWaitCursor { get { return _UseWaitCursor; } } private static CheckBox.UseWaitCursorProperty _UseWaitCursor = new CheckBox.UseWaitCursorProperty();
		public class UseWaitCursorProperty {}

		public abstract CheckBox this[UseWaitCursorProperty selector, bool value] {get;}

		public static CheckBox.VisibleProperty Visible { get { return _Visible; } } private static CheckBox.VisibleProperty _Visible = new CheckBox.VisibleProperty();
		public class VisibleProperty {}

		public abstract CheckBox this[VisibleProperty selector, bool value] {get;}

		public static CheckBox.WidthProperty Width { get { return _Width; } } private static CheckBox.WidthProperty _Width = new CheckBox.WidthProperty();
		public class WidthProperty {}

		public abstract CheckBox this[WidthProperty selector, int value] {get;}

		public static CheckBox.WindowTargetProperty WindowTarget { get { return _WindowTarget; } } private static CheckBox.WindowTargetProperty _WindowTarget = new CheckBox.WindowTargetProperty();
		public class WindowTargetProperty {}

		/// <summary>
		/// Takes the WinForms IWindowTarget interface. It is the last of the attribute overloads
		/// before the events.
		/// </summary>
		public abstract CheckBox this[WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value] {get;}

		public static CheckBox.PaddingProperty Padding { get { return _Padding; } } private static CheckBox.PaddingProperty _Padding = new CheckBox.PaddingProperty();
		public class PaddingProperty {}

		public abstract CheckBox this[PaddingProperty selector, System.Windows.Forms.Padding value] {get;}

		#endregion

		#region Events
		/// <summary>
		/// Event selectors follow the same shape as the attribute ones, but the value is a
		/// delegate. Their nested classes end in Event rather than Property, so a setting and its
		/// related event, such as Appearance and AppearanceChanged, never share a selector type.
		/// </summary>
		public static CheckBox.AppearanceChangedEvent AppearanceChanged { get { return _AppearanceChanged; } } private static CheckBox.AppearanceChangedEvent _AppearanceChanged = new CheckBox.AppearanceChangedEvent();
		public class AppearanceChangedEvent {}

		/// <summary>
		/// Takes a System.EventHandler. Whether the implementation attaches with += or replaces an
		/// earlier handler is not fixed here. A chain that passes AppearanceChanged twice may
		/// therefore end with one handler or two.
		/// </summary>
		public abstract CheckBox this[AppearanceChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.DoubleClickEvent DoubleClick { get { return _DoubleClick; } } private static CheckBox.DoubleClickEvent _DoubleClick = new CheckBox.DoubleClickEvent();
		public class DoubleClickEvent {}

		public abstract CheckBox this[DoubleClickEvent selector, System.EventHandler value] {get;}

		public static CheckBox.MouseDoubleClickEvent MouseDoubleClick { get { return _MouseDoubleClick; } } private static CheckBox.MouseDoubleClickEvent _MouseDoubleClick = new CheckBox.MouseDoubleClickEvent();
		public class MouseDoubleClickEvent {}

		/// <summary>
		/// MouseDoubleClick takes a MouseEventHandler, while DoubleClick above takes a plain
		/// EventHandler. A method group passed here needs the (object, MouseEventArgs) shape; one
		/// written for EventHandler fits DoubleClick instead.
		/// </summary>
		public abstract CheckBox this[MouseDoubleClickEvent selector, System.Windows.Forms.MouseEventHandler value] {get;}

		public static CheckBox.CheckedChangedEvent CheckedChanged { get { return _CheckedChanged; } } private static CheckBox.CheckedChangedEvent _CheckedChanged = new CheckBox.CheckedChangedEvent();
		public class CheckedChangedEvent {}

		/// <summary>
		/// CheckedChanged and CheckStateChanged are separate EventHandler overloads. They are
		/// independent of the InputValueChangedHandler set by the parameterless-handler indexer
		/// near the top; this class does not connect the two routes.
		/// </summary>
		public abstract CheckBox this[CheckedChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.CheckStateChangedEvent CheckStateChanged { get { return _CheckStateChanged; } } private static CheckBox.CheckStateChangedEvent _CheckStateChanged = new CheckBox.CheckStateChangedEvent();
		public class CheckStateChangedEvent {}

		public abstract CheckBox this[CheckStateChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.AutoSizeChangedEvent AutoSizeChanged { get { return _AutoSizeChanged; } } private static CheckBox.AutoSizeChangedEvent _AutoSizeChanged = new CheckBox.AutoSizeChangedEvent();
		public class AutoSizeChangedEvent {}

		public abstract CheckBox this[AutoSizeChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.ImeModeChangedEvent ImeModeChanged { get { return _ImeModeChanged; } } private static CheckBox.ImeModeChangedEvent _ImeModeChanged = new CheckBox.ImeModeChangedEvent();
		public class ImeModeChangedEvent {}

		public abstract CheckBox this[ImeModeChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.BackColorChangedEvent BackColorChanged { get { return _BackColorChanged; } } private static CheckBox.BackColorChangedEvent _BackColorChanged = new CheckBox.BackColorChangedEvent();
		public class BackColorChangedEvent {}

		public abstract CheckBox this[BackColorChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.BackgroundImageChangedEvent BackgroundImageChanged { get { return _BackgroundImageChanged; } } private static CheckBox.BackgroundImageChangedEvent _BackgroundImageChanged = new CheckBox.BackgroundImageChangedEvent();
		public class BackgroundImageChangedEvent {}

		public abstract CheckBox this[BackgroundImageChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.BackgroundImageLayoutChangedEvent BackgroundImageLayoutChanged { get { return _BackgroundImageLayoutChanged; } } private static CheckBox.BackgroundImageLayoutChangedEvent _BackgroundImageLayoutChanged = new CheckBox.BackgroundImageLayoutChangedEvent();
		public class BackgroundImageLayoutChangedEvent {}

		public abstract CheckBox this[BackgroundImageLayoutChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.BindingContextChangedEvent BindingContextChanged { get { return _BindingContextChanged; } } private static CheckBox.BindingContextChangedEvent _BindingContextChanged = new CheckBox.BindingContextChangedEvent();
		public class BindingContextChangedEvent {}

		public abstract CheckBox this[BindingContextChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.CausesValidationChangedEvent CausesValidationChanged { get { return _CausesValidationChanged; } } private static CheckBox.CausesValidationChangedEvent _CausesValidationChanged = new CheckBox.CausesValidationChangedEvent();
		public class CausesValidationChangedEvent {}

		public abstract CheckBox this[CausesValidationChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.ClientSizeChangedEvent ClientSizeChanged { get { return _ClientSizeChanged; } } private static CheckBox.ClientSizeChangedEvent _ClientSizeChanged = new CheckBox.ClientSizeChangedEvent();
		public class ClientSizeChangedEvent {}

		public abstract CheckBox this[ClientSizeChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.ContextMenuChangedEvent ContextMenuChanged { get { return _ContextMenuChanged; } } private static CheckBox.ContextMenuChangedEvent _ContextMenuChanged = new CheckBox.ContextMenuChangedEvent();
		public class ContextMenuChangedEvent {}

		public abstract CheckBox this[ContextMenuChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.ContextMenuStripChangedEvent ContextMenuStripChanged { get { return _ContextMenuStripChanged; } } private static CheckBox.ContextMenuStripChangedEvent _ContextMenuStripChanged = new CheckBox.ContextMenuStripChangedEvent();
		public class ContextMenuStripChangedEvent {}

		public abstract CheckBox this[ContextMenuStripChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.CursorChangedEvent CursorChanged { get { return _CursorChanged; } } private static CheckBox.CursorChangedEvent _CursorChanged = new CheckBox.CursorChangedEvent();
		public class CursorChangedEvent {}

		public abstract CheckBox this[CursorChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.DockChangedEvent DockChanged { get { return _DockChanged; } } private static CheckBox.DockChangedEvent _DockChanged = new CheckBox.DockChangedEvent();
		public class DockChangedEvent {}

		public abstract CheckBox this[DockChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.EnabledChangedEvent EnabledChanged { get { return _EnabledChanged; } } private static CheckBox.EnabledChangedEvent _EnabledChanged = new CheckBox.EnabledChangedEvent();
		public class EnabledChangedEvent {}

		public abstract CheckBox this[EnabledChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.FontChangedEvent FontChanged { get { return _FontChanged; } } private static CheckBox.FontChangedEvent _FontChanged = new CheckBox.FontChangedEvent();
		public class FontChangedEvent {}

		public abstract CheckBox this[FontChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.ForeColorChangedEvent ForeColorChanged { get { return _ForeColorChanged; } } private static CheckBox.ForeColorChangedEvent _ForeColorChanged = new CheckBox.ForeColorChangedEvent();
		public class ForeColorChangedEvent {}

		public abstract CheckBox this[ForeColorChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.LocationChangedEvent LocationChanged { get { return _LocationChanged; } } private static CheckBox.LocationChangedEvent _LocationChanged = new CheckBox.LocationChangedEvent();
		public class LocationChangedEvent {}

		public abstract CheckBox this[LocationChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.MarginChangedEvent MarginChanged { get { return _MarginChanged; } } private static CheckBox.MarginChangedEvent _MarginChanged = new CheckBox.MarginChangedEvent();
		public class MarginChangedEvent {}

		public abstract CheckBox this[MarginChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.RegionChangedEvent RegionChanged { get { return _RegionChanged; } } private static CheckBox.RegionChangedEvent _RegionChanged = new CheckBox.RegionChangedEvent();
		public class RegionChangedEvent {}

		public abstract CheckBox this[RegionChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.RightToLeftChangedEvent RightToLeftChanged { get { return _RightToLeftChanged; } } private static CheckBox.RightToLeftChangedEvent _RightToLeftChanged = new CheckBox.RightToLeftChangedEvent();
		public class RightToLeftChangedEvent {}

		public abstract CheckBox this[RightToLeftChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.SizeChangedEvent SizeChanged { get { return _SizeChanged; } } private static CheckBox.SizeChangedEvent _SizeChanged = new CheckBox.SizeChangedEvent();
		public class SizeChangedEvent {}

		public abstract CheckBox this[SizeChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.TabIndexChangedEvent TabIndexChanged { get { return _TabIndexChanged; } } private static CheckBox.TabIndexChangedEvent _TabIndexChanged = new CheckBox.TabIndexChangedEvent();
		public class TabIndexChangedEvent {}

		public abstract CheckBox this[TabIndexChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.TabStopChangedEvent TabStopChanged { get { return _TabStopChanged; } } private static CheckBox.TabStopChangedEvent _TabStopChanged = new CheckBox.TabStopChangedEvent();
		public class TabStopChangedEvent {}

		public abstract CheckBox this[TabStopChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.TextChangedEvent TextChanged { get { return _TextChanged; } } private static CheckBox.TextChangedEvent _TextChanged = new CheckBox.TextChangedEvent();
		public class TextChangedEvent {}

		public abstract CheckBox this[TextChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.VisibleChangedEvent VisibleChanged { get { return _VisibleChanged; } } private static CheckBox.VisibleChangedEvent _VisibleChanged = new CheckBox.VisibleChangedEvent();
		public class VisibleChangedEvent {}

		public abstract CheckBox this[VisibleChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.ClickEvent Click { get { return _Click; } } private static CheckBox.ClickEvent _Click = new CheckBox.ClickEvent();
		public class ClickEvent {}

		/// <summary>
		/// Most event overloads share System.EventHandler, so a lambda like (s, e) =&gt; ...
		/// type-checks against any of them. The selector alone decides which event it is bound to.
		/// </summary>
		public abstract CheckBox this[ClickEvent selector, System.EventHandler value] {get;}

		public static CheckBox.ControlAddedEvent ControlAdded { get { return _ControlAdded; } } private static CheckBox.ControlAddedEvent _ControlAdded = new CheckBox.ControlAddedEvent();
		public class ControlAddedEvent {}

		/// <summary>
		/// ControlAdded and ControlRemoved share ControlEventHandler and differ only by selector.
		/// </summary>
		public abstract CheckBox this[ControlAddedEvent selector, System.Windows.Forms.ControlEventHandler value] {get;}

		public static CheckBox.ControlRemovedEvent ControlRemoved { get { return _ControlRemoved; } } private static CheckBox.ControlRemovedEvent _ControlRemoved = new CheckBox.ControlRemovedEvent();
		public class ControlRemovedEvent {}

		public abstract CheckBox this[ControlRemovedEvent selector, System.Windows.Forms.ControlEventHandler value] {get;}

		public static CheckBox.DragDropEvent DragDrop { get { return _DragDrop; } } private static CheckBox.DragDropEvent _DragDrop = new CheckBox.DragDropEvent();
		public class DragDropEvent {}

		/// <summary>
		/// DragDrop, DragEnter and DragOver take DragEventHandler, but DragLeave below takes a
		/// plain EventHandler. A handler written for one of the first three does not fit DragLeave.
		/// </summary>
		public abstract CheckBox this[DragDropEvent selector, System.Windows.Forms.DragEventHandler value] {get;}

		public static CheckBox.DragEnterEvent DragEnter { get { return _DragEnter; } } private static CheckBox.DragEnterEvent _DragEnter = new CheckBox.DragEnterEvent();
		public class DragEnterEvent {}

		public abstract CheckBox this[DragEnterEvent selector, System.Windows.Forms.DragEventHandler value] {get;}

		public static CheckBox.DragOverEvent DragOver { get { return _DragOver; } } private static CheckBox.DragOverEvent _DragOver = new CheckBox.DragOverEvent();
		public class DragOverEvent {}

		public abstract CheckBox this[DragOverEvent selector, System.Windows.Forms.DragEventHandler value] {get;}

		public static CheckBox.DragLeaveEvent DragLeave { get { return _DragLeave; } } private static CheckBox.DragLeaveEvent _DragLeave = new CheckBox.DragLeaveEvent();
		public class DragLeaveEvent {}

		public abstract CheckBox this[DragLeaveEvent selector, System.EventHandler value] {get;}

		public static CheckBox.GiveFeedbackEvent GiveFeedback { get { return _GiveFeedback; } } private static CheckBox.GiveFeedbackEvent _GiveFeedback = new CheckBox.GiveFeedbackEvent();
		public class GiveFeedbackEvent {}

		public abstract CheckBox this[GiveFeedbackEvent selector, System.Windows.Forms.GiveFeedbackEventHandler value] {get;}

		public static CheckBox.HandleCreatedEvent HandleCreated { get { return _HandleCreated; } } private static CheckBox.HandleCreatedEvent _HandleCreated = new CheckBox.HandleCreatedEvent();
		public class HandleCreatedEvent {}

		public abstract CheckBox this[HandleCreatedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.HandleDestroyedEvent HandleDestroyed { get { return _HandleDestroyed; } } private static CheckBox.HandleDestroyedEvent _HandleDestroyed = new CheckBox.HandleDestroyedEvent();
		public class HandleDestroyedEvent {}

		public abstract CheckBox this[HandleDestroyedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.HelpRequestedEvent HelpRequested { get { return _HelpRequested; } } private static CheckBox.HelpRequestedEvent _HelpRequested = new CheckBox.HelpRequestedEvent();
		public class HelpRequestedEvent {}

		public abstract CheckBox this[HelpRequestedEvent selector, System.Windows.Forms.HelpEventHandler value] {get;}

		public static CheckBox.InvalidatedEvent Invalidated { get { return _Invalidated; } } private static CheckBox.InvalidatedEvent _Invalidated = new CheckBox.InvalidatedEvent();
		public class InvalidatedEvent {}

		public abstract CheckBox this[InvalidatedEvent selector, System.Windows.Forms.InvalidateEventHandler value] {get;}

		public static CheckBox.PaddingChangedEvent PaddingChanged { get { return _PaddingChanged; } } private static CheckBox.PaddingChangedEvent _PaddingChanged = new CheckBox.PaddingChangedEvent();
		public class PaddingChangedEvent {}

		public abstract CheckBox this[PaddingChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.PaintEvent Paint { get { return _Paint; } } private static CheckBox.PaintEvent _Paint = new CheckBox.PaintEvent();
		public class PaintEvent {}

		/// <summary>
		/// Takes a PaintEventHandler. The delegate is passed on as a value; this class never
		/// invokes it.
		/// </summary>
		public abstract CheckBox this[PaintEvent selector, System.Windows.Forms.PaintEventHandler value] {get;}

		public static CheckBox.QueryContinueDragEvent QueryContinueDrag { get { return _QueryContinueDrag; } } private static CheckBox.QueryContinueDragEvent _QueryContinueDrag = new CheckBox.QueryContinueDragEvent();
		public class QueryContinueDragEvent {}

		public abstract CheckBox this[QueryContinueDragEvent selector, System.Windows.Forms.QueryContinueDragEventHandler value] {get;}

		public static CheckBox.QueryAccessibilityHelpEvent QueryAccessibilityHelp { get { return _QueryAccessibilityHelp; } } private static CheckBox.QueryAccessibilityHelpEvent _QueryAccessibilityHelp = new CheckBox.QueryAccessibilityHelpEvent();
		public class QueryAccessibilityHelpEvent {}

		public abstract CheckBox this[QueryAccessibilityHelpEvent selector, System.Windows.Forms.QueryAccessibilityHelpEventHandler value] {get;}

		public static CheckBox.EnterEvent Enter { get { return _Enter; } } private static CheckBox.EnterEvent _Enter = new CheckBox.EnterEvent();
		public class EnterEvent {}

		public abstract CheckBox this[EnterEvent selector, System.EventHandler value] {get;}

		public static CheckBox.GotFocusEvent GotFocus { get { return _GotFocus; } } private static CheckBox.GotFocusEvent _GotFocus = new CheckBox.GotFocusEvent();
		public class GotFocusEvent {}

		public abstract CheckBox this[GotFocusEvent selector, System.EventHandler value] {get;}

		public static CheckBox.KeyDownEvent KeyDown { get { return _KeyDown; } } private static CheckBox.KeyDownEvent _KeyDown = new CheckBox.KeyDownEvent();
		public class KeyDownEvent {}

		public abstract CheckBox this[KeyDownEvent selector, System.Windows.Forms.KeyEventHandler value] {get;}

		public static CheckBox.KeyPressEvent KeyPress { get { return _KeyPress; } } private static CheckBox.KeyPressEvent _KeyPress = new CheckBox.KeyPressEvent();
		public class KeyPressEvent {}

		/// <summary>
		/// KeyDown and KeyUp take KeyEventHandler, while KeyPress takes KeyPressEventHandler, so
		/// the three key events do not accept the same method group.
		/// </summary>
		public abstract CheckBox this[KeyPressEvent selector, System.Windows.Forms.KeyPressEventHandler value] {get;}

		public static CheckBox.KeyUpEvent KeyUp { get { return _KeyUp; } } private static CheckBox.KeyUpEvent _KeyUp = new CheckBox.KeyUpEvent();
		public class KeyUpEvent {}

		public abstract CheckBox this[KeyUpEvent selector, System.Windows.Forms.KeyEventHandler value] {get;}

		public static CheckBox.LayoutEvent Layout { get { return _Layout; } } private static CheckBox.LayoutEvent _Layout = new CheckBox.LayoutEvent();
		public class LayoutEvent {}

		/// <summary>
		/// Takes a LayoutEventHandler, a delegate type used by no other overload. The Layout
		/// selector is still needed to reach it.
		/// </summary>
		public abstract CheckBox this[LayoutEvent selector, System.Windows.Forms.LayoutEventHandler value] {get;}

		public static CheckBox.LeaveEvent Leave { get { return _Leave; } } private static CheckBox.LeaveEvent _Leave = new CheckBox.LeaveEvent();
		public class LeaveEvent {}

		public abstract CheckBox this[LeaveEvent selector, System.EventHandler value] {get;}

		public static CheckBox.LostFocusEvent LostFocus { get { return _LostFocus; } } private static CheckBox.LostFocusEvent _LostFocus = new CheckBox.LostFocusEvent();
		public class LostFocusEvent {}

		public abstract CheckBox this[LostFocusEvent selector, System.EventHandler value] {get;}

		public static CheckBox.MouseClickEvent MouseClick { get { return _MouseClick; } } private static CheckBox.MouseClickEvent _MouseClick = new CheckBox.MouseClickEvent();
		public class MouseClickEvent {}

		/// <summary>
		/// MouseClick, MouseDown, MouseMove, MouseUp and MouseWheel all take MouseEventHandler,
		/// while MouseEnter, MouseLeave and MouseHover take plain EventHandler. The selector
		/// decides which one a given handler lands on.
		/// </summary>
		public abstract CheckBox this[MouseClickEvent selector, System.Windows.Forms.MouseEventHandler value] {get;}

		public static CheckBox.MouseCaptureChangedEvent MouseCaptureChanged { get { return _MouseCaptureChanged; } } private static CheckBox.MouseCaptureChangedEvent _MouseCaptureChanged = new CheckBox.MouseCaptureChangedEvent();
		public class MouseCaptureChangedEvent {}

		public abstract CheckBox this[MouseCaptureChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.MouseDownEvent MouseDown { get { return _MouseDown; } } private static CheckBox.MouseDownEvent _MouseDown = new CheckBox.MouseDownEvent();
		public class MouseDownEvent {}

		public abstract CheckBox this[MouseDownEvent selector, System.Windows.Forms.MouseEventHandler value] {get;}

		public static CheckBox.MouseEnterEvent MouseEnter { get { return _MouseEnter; } } private static CheckBox.MouseEnterEvent _MouseEnter = new CheckBox.MouseEnterEvent();
		public class MouseEnterEvent {}

		public abstract CheckBox this[MouseEnterEvent selector, System.EventHandler value] {get;}

		public static CheckBox.MouseLeaveEvent MouseLeave { get { return _MouseLeave; } } private static CheckBox.MouseLeaveEvent _MouseLeave = new CheckBox.MouseLeaveEvent();
		public class MouseLeaveEvent {}

		public abstract CheckBox this[MouseLeaveEvent selector, System.EventHandler value] {get;}

		public static CheckBox.MouseHoverEvent MouseHover { get { return _MouseHover; } } private static CheckBox.MouseHoverEvent _MouseHover = new CheckBox.MouseHoverEvent();
		public class MouseHoverEvent {}

		public abstract CheckBox this[MouseHoverEvent selector, System.EventHandler value] {get;}

		public static CheckBox.MouseMoveEvent MouseMove { get { return _MouseMove; } } private static CheckBox.MouseMoveEvent _MouseMove = new CheckBox.MouseMoveEvent();
		public class MouseMoveEvent {}

		public abstract CheckBox this[MouseMoveEvent selector, System.Windows.Forms.MouseEventHandler value] {get;}

		public static CheckBox.MouseUpEvent MouseUp { get { return _MouseUp; } } private static CheckBox.MouseUpEvent _MouseUp = new CheckBox.MouseUpEvent();
		public class MouseUpEvent {}

		public abstract CheckBox this[MouseUpEvent selector, System.Windows.Forms.MouseEventHandler value] {get;}

		public static CheckBox.MouseWheelEvent MouseWheel { get { return _MouseWheel; } } private static CheckBox.MouseWheelEvent _MouseWheel = new CheckBox.MouseWheelEvent();
		public class MouseWheelEvent {}

		public abstract CheckBox this[MouseWheelEvent selector, System.Windows.Forms.MouseEventHandler value] {get;}

		public static CheckBox.MoveEvent Move { get { return _Move; } } private static CheckBox.MoveEvent _Move = new CheckBox.MoveEvent();
		public class MoveEvent {}

		public abstract CheckBox this[MoveEvent selector, System.EventHandler value] {get;}

		public static CheckBox.PreviewKeyDownEvent PreviewKeyDown { get { return _PreviewKeyDown; } } private static CheckBox.PreviewKeyDownEvent _PreviewKeyDown = new CheckBox.PreviewKeyDownEvent();
		public class PreviewKeyDownEvent {}

		public abstract CheckBox this[PreviewKeyDownEvent selector, System.Windows.Forms.PreviewKeyDownEventHandler value] {get;}

		public static CheckBox.ResizeEvent Resize { get { return _Resize; } } private static CheckBox.ResizeEvent _Resize = new CheckBox.ResizeEvent();
		public class ResizeEvent {}

		public abstract CheckBox this[ResizeEvent selector, System.EventHandler value] {get;}

		public static CheckBox.ChangeUICuesEvent ChangeUICues { get { return _ChangeUICues; } } private static CheckBox.ChangeUICuesEvent _ChangeUICues = new CheckBox.ChangeUICuesEvent();
		public class ChangeUICuesEvent {}

		public abstract CheckBox this[ChangeUICuesEvent selector, System.Windows.Forms.UICuesEventHandler value] {get;}

		public static CheckBox.StyleChangedEvent StyleChanged { get { return _StyleChanged; } } private static CheckBox.StyleChangedEvent _StyleChanged = new CheckBox.StyleChangedEvent();
		public class StyleChangedEvent {}

		public abstract CheckBox this[StyleChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.SystemColorsChangedEvent SystemColorsChanged { get { return _SystemColorsChanged; } } private static CheckBox.SystemColorsChangedEvent _SystemColorsChanged = new CheckBox.SystemColorsChangedEvent();
		public class SystemColorsChangedEvent {}

		public abstract CheckBox this[SystemColorsChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.ValidatingEvent Validating { get { return _Validating; } } private static CheckBox.ValidatingEvent _Validating = new CheckBox.ValidatingEvent();
		public class ValidatingEvent {}

		/// <summary>
		/// This is the only overload here typed with System.ComponentModel.CancelEventHandler. Its
		/// event argument carries a Cancel flag, unlike the plain EventHandler of Validated below.
		/// </summary>
		public abstract CheckBox this[ValidatingEvent selector, System.ComponentModel.CancelEventHandler value] {get;}

		public static CheckBox.ValidatedEvent Validated { get { return _Validated; } } private static CheckBox.ValidatedEvent _Validated = new CheckBox.ValidatedEvent();
		public class ValidatedEvent {}

		public abstract CheckBox this[ValidatedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.ParentChangedEvent ParentChanged { get { return _ParentChanged; } } private static CheckBox.ParentChangedEvent _ParentChanged = new CheckBox.ParentChangedEvent();
		public class ParentChangedEvent {}

		public abstract CheckBox this[ParentChangedEvent selector, System.EventHandler value] {get;}

		public static CheckBox.DisposedEvent Disposed { get { return _Disposed; } } private static CheckBox.DisposedEvent _Disposed = new CheckBox.DisposedEvent();
		public class DisposedEvent {}

		/// <summary>
		/// Last overload in the class. A new setting or event needs all three parts added together:
		/// static property, empty nested class and abstract indexer. Every concrete subclass must
		/// then implement the new indexer, or it will not compile.
		/// </summary>
		public abstract CheckBox this[DisposedEvent selector, System.EventHandler value] {get;}
		#endregion
	}
}
