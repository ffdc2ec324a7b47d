//auto-generated
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder
{
	public abstract partial class ListBox
	{
		/// <summary>
		/// One shared selector object per setting: the nested class holds no state, so a single
		/// static instance serves every ListBox and only supplies a value of type BackColorProperty
		/// to pass as the first index.
		/// </summary>
		private static ListBox.BackColorProperty _BackColor = new ListBox.BackColorProperty();
		/// <summary>
		/// Read as ListBox.BackColor, or as bare BackColor inside the class, where this static
		/// member is found first. An instance built with new ListBox.BackColorProperty() selects
		/// the same overload, because only the type matters.
		/// </summary>
		public static ListBox.BackColorProperty BackColor
		{
			get
			{
				return ListBox._BackColor;
			}
		}

		/// <summary>
		/// Abstract, so each concrete ListBox decides how the Color is applied. Implementations
		/// return a ListBox so calls chain, e.g. box[ListBox.BackColor, c][ListBox.ForeColor, d].
		/// ForeColor also takes a Color, so only the selector type tells the two apart.
		/// </summary>
		public abstract ListBox this[ListBox.BackColorProperty selector, System.Drawing.Color value]
		{
			get;
		}

		private static ListBox.BackgroundImageProperty _BackgroundImage = new ListBox.BackgroundImageProperty();
		public static ListBox.BackgroundImageProperty BackgroundImage
		{
			get
			{
				return ListBox._BackgroundImage;
			}
		}

		/// <summary>
		/// Takes a System.Drawing.Image. BackgroundImageProperty is the only selector paired with
		/// an Image value, and the result is again a ListBox for chaining.
		/// </summary>
		public abstract ListBox this[ListBox.BackgroundImageProperty selector, System.Drawing.Image value]
		{
			get;
		}

		private static ListBox.BackgroundImageLayoutProperty _BackgroundImageLayout = new ListBox.BackgroundImageLayoutProperty();
		public static ListBox.BackgroundImageLayoutProperty BackgroundImageLayout
		{
			get
			{
				return ListBox._BackgroundImageLayout;
			}
		}

		/// <summary>
		/// ImageLayout here is the System.Windows.Forms enum. No member of this class has that
		/// short name, so nothing competes with it.
		/// </summary>
		public abstract ListBox this[ListBox.BackgroundImageLayoutProperty selector, ImageLayout value]
		{
			get;
		}

		private static ListBox.BorderStyleProperty _BorderStyle = new ListBox.BorderStyleProperty();
		public static ListBox.BorderStyleProperty BorderStyle
		{
			get
			{
				return ListBox._BorderStyle;
			}
		}

		/// <summary>
		/// In this parameter position BorderStyle resolves to the System.Windows.Forms enum, not to
		/// the static selector of the same name, because only types are looked up where a type is
		/// expected.
		/// </summary>
		public abstract ListBox this[ListBox.BorderStyleProperty selector, BorderStyle value]
		{
			get;
		}

		private static ListBox.ColumnWidthProperty _ColumnWidth = new ListBox.ColumnWidthProperty();
		public static ListBox.ColumnWidthProperty ColumnWidth
		{
			get
			{
				return ListBox._ColumnWidth;
			}
		}

		/// <summary>
		/// One of ten int-valued indexers, with HorizontalExtent, ItemHeight, SelectedIndex,
		/// TopIndex, Height, Left, TabIndex, Top and Width. The ColumnWidthProperty selector type
		/// alone picks this overload.
		/// </summary>
		public abstract ListBox this[ListBox.ColumnWidthProperty selector, int value]
		{
			get;
		}

		private static ListBox.UseCustomTabOffsetsProperty _UseCustomTabOffsets = new ListBox.UseCustomTabOffsetsProperty();
		public static ListBox.UseCustomTabOffsetsProperty UseCustomTabOffsets
		{
			get
			{
				return ListBox._UseCustomTabOffsets;
			}
		}

		/// <summary>
		/// One of seventeen bool-valued indexers. Passing the wrong selector still compiles and
		/// sets a different flag, so the selector must match the intended setting.
		/// </summary>
		public abstract ListBox this[ListBox.UseCustomTabOffsetsProperty selector, bool value]
		{
			get;
		}

		private static ListBox.DrawModeProperty _DrawMode = new ListBox.DrawModeProperty();
		public static ListBox.DrawModeProperty DrawMode
		{
			get
			{
				return ListBox._DrawMode;
			}
		}

		/// <summary>
		/// As with BorderStyle, DrawMode as a parameter type is the WinForms enum. The static
		/// DrawMode selector is only found where an expression is expected.
		/// </summary>
		public abstract ListBox this[ListBox.DrawModeProperty selector, DrawMode value]
		{
			get;
		}

		private static ListBox.FontProperty _Font = new ListBox.FontProperty();
		public static ListBox.FontProperty Font
		{
			get
			{
				return ListBox._Font;
			}
		}

		/// <summary>
		/// Takes a System.Drawing.Font. The selector argument is the static ListBox.Font, which is
		/// a FontProperty, not a font.
		/// </summary>
		public abstract ListBox this[ListBox.FontProperty selector, System.Drawing.Font value]
		{
			get;
		}

		private static ListBox.ForeColorProperty _ForeColor = new ListBox.ForeColorProperty();
		public static ListBox.ForeColorProperty ForeColor
		{
			get
			{
				return ListBox._ForeColor;
			}
		}

		/// <summary>
		/// Shares the Color value type with the BackColor overload, so swapping the two selectors
		/// swaps which colour is set.
		/// </summary>
		public abstract ListBox this[ListBox.ForeColorProperty selector, System.Drawing.Color value]
		{
			get;
		}

		private static ListBox.HorizontalExtentProperty _HorizontalExtent = new ListBox.HorizontalExtentProperty();
		public static ListBox.HorizontalExtentProperty HorizontalExtent
		{
			get
			{
				return ListBox._HorizontalExtent;
			}
		}

		/// <summary>
		/// Another int overload. box[ListBox.HorizontalExtent, 300] reaches this indexer only
		/// because the first argument's type is HorizontalExtentProperty.
		/// </summary>
		public abstract ListBox this[ListBox.HorizontalExtentProperty selector, int value]
		{
			get;
		}

		private static ListBox.HorizontalScrollbarProperty _HorizontalScrollbar = new ListBox.HorizontalScrollbarProperty();
		public static ListBox.HorizontalScrollbarProperty HorizontalScrollbar
		{
			get
			{
				return ListBox._HorizontalScrollbar;
			}
		}

		/// <summary>
		/// bool-valued. It is chosen by HorizontalScrollbarProperty, not by the value, which every
		/// bool overload shares.
		/// </summary>
		public abstract ListBox this[ListBox.HorizontalScrollbarProperty selector, bool value]
		{
			get;
		}

		private static ListBox.IntegralHeightProperty _IntegralHeight = new ListBox.IntegralHeightProperty();
		public static ListBox.IntegralHeightProperty IntegralHeight
		{
			get
			{
				return ListBox._IntegralHeight;
			}
		}

		/// <summary>
		/// bool flag selected by IntegralHeightProperty. The separate Height selector leads to an
		/// int overload instead.
		/// </summary>
		public abstract ListBox this[ListBox.IntegralHeightProperty selector, bool value]
		{
			get;
		}

		private static ListBox.ItemHeightProperty _ItemHeight = new ListBox.ItemHeightProperty();
		public static ListBox.ItemHeightProperty ItemHeight
		{
			get
			{
				return ListBox._ItemHeight;
			}
		}

		/// <summary>
		/// int-valued, chosen through ItemHeightProperty. Like every indexer here it has only a
		/// getter, so it appears in expressions and can never be the target of an assignment.
		/// </summary>
		public abstract ListBox this[ListBox.ItemHeightProperty selector, int value]
		{
			get;
		}

		private static ListBox.MultiColumnProperty _MultiColumn = new ListBox.MultiColumnProperty();
		public static ListBox.MultiColumnProperty MultiColumn
		{
			get
			{
				return ListBox._MultiColumn;
			}
		}

		/// <summary>
		/// bool-valued. Reading the indexer is what applies a setting, so its result must be used,
		/// e.g. stored or discarded with _ =, because a bare indexer access is not a valid C#
		/// statement.
		/// </summary>
		public abstract ListBox this[ListBox.MultiColumnProperty selector, bool value]
		{
			get;
		}

		private static ListBox.RightToLeftProperty _RightToLeft = new ListBox.RightToLeftProperty();
		public static ListBox.RightToLeftProperty RightToLeft
		{
			get
			{
				return ListBox._RightToLeft;
			}
		}

		/// <summary>
		/// RightToLeft as a parameter type is the WinForms enum. It is resolved as a type even
		/// though the class also declares a static RightToLeft selector.
		/// </summary>
		public abstract ListBox this[ListBox.RightToLeftProperty selector, RightToLeft value]
		{
			get;
		}

		private static ListBox.ScrollAlwaysVisibleProperty _ScrollAlwaysVisible = new ListBox.ScrollAlwaysVisibleProperty();
		public static ListBox.ScrollAlwaysVisibleProperty ScrollAlwaysVisible
		{
			get
			{
				return ListBox._ScrollAlwaysVisible;
			}
		}

		/// <summary>
		/// bool flag behind ScrollAlwaysVisibleProperty.
		/// </summary>
		public abstract ListBox this[ListBox.ScrollAlwaysVisibleProperty selector, bool value]
		{
			get;
		}

		private static ListBox.SelectedIndexProperty _SelectedIndex = new ListBox.SelectedIndexProperty();
		public static ListBox.SelectedIndexProperty SelectedIndex
		{
			get
			{
				return ListBox._SelectedIndex;
			}
		}

		/// <summary>
		/// int-valued. The base declares no body, so what an out-of-range or negative index does is
		/// left to the concrete implementation.
		/// </summary>
		public abstract ListBox this[ListBox.SelectedIndexProperty selector, int value]
		{
			get;
		}

		private static ListBox.SelectedItemProperty _SelectedItem = new ListBox.SelectedItemProperty();
		public static ListBox.SelectedItemProperty SelectedItem
		{
			get
			{
				return ListBox._SelectedItem;
			}
		}

		/// <summary>
		/// object-valued, like DataSource, SelectedValue and Tag. Any argument converts to object,
		/// with value types boxed, so the selector type is the only compile-time check.
		/// </summary>
		public abstract ListBox this[ListBox.SelectedItemProperty selector, object value]
		{
			get;
		}

		private static ListBox.SelectionModeProperty _SelectionMode = new ListBox.SelectionModeProperty();
		public static ListBox.SelectionModeProperty SelectionMode
		{
			get
			{
				return ListBox._SelectionMode;
			}
		}

		/// <summary>
		/// SelectionMode here is the WinForms enum type. The like-named static member is the
		/// selector.
		/// </summary>
		public abstract ListBox this[ListBox.SelectionModeProperty selector, SelectionMode value]
		{
			get;
		}

		private static ListBox.SortedProperty _Sorted = new ListBox.SortedProperty();
		public static ListBox.SortedProperty Sorted
		{
			get
			{
				return ListBox._Sorted;
			}
		}

		/// <summary>
		/// bool flag chosen by SortedProperty.
		/// </summary>
		public abstract ListBox this[ListBox.SortedProperty selector, bool value]
		{
			get;
		}

		private static ListBox.TextProperty _Text = new ListBox.TextProperty();
		public static ListBox.TextProperty Text
		{
			get
			{
				return ListBox._Text;
			}
		}

		/// <summary>
		/// One of eight string-valued indexers, with DisplayMember, FormatString, ValueMember, Name
		/// and the three Accessible text selectors. Nothing here checks the string, so null reaches
		/// the implementation as given.
		/// </summary>
		public abstract ListBox this[ListBox.TextProperty selector, string value]
		{
			get;
		}

		private static ListBox.TopIndexProperty _TopIndex = new ListBox.TopIndexProperty();
		public static ListBox.TopIndexProperty TopIndex
		{
			get
			{
				return ListBox._TopIndex;
			}
		}

		/// <summary>
		/// int overload behind TopIndexProperty, distinct from SelectedIndex only by selector.
		/// </summary>
		public abstract ListBox this[ListBox.TopIndexProperty selector, int value]
		{
			get;
		}

		private static ListBox.UseTabStopsProperty _UseTabStops = new ListBox.UseTabStopsProperty();
		public static ListBox.UseTabStopsProperty UseTabStops
		{
			get
			{
				return ListBox._UseTabStops;
			}
		}

		/// <summary>
		/// bool flag. UseCustomTabOffsets is a separate bool overload with its own selector.
		/// </summary>
		public abstract ListBox this[ListBox.UseTabStopsProperty selector, bool value]
		{
			get;
		}

		private static ListBox.PaddingProperty _Padding = new ListBox.PaddingProperty();
		public static ListBox.PaddingProperty Padding
		{
			get
			{
				return ListBox._Padding;
			}
		}

		/// <summary>
		/// Takes a System.Windows.Forms.Padding. Margin takes the same type, so PaddingProperty
		/// versus MarginProperty decides which one is set.
		/// </summary>
		public abstract ListBox this[ListBox.PaddingProperty selector, System.Windows.Forms.Padding value]
		{
			get;
		}

		private static ListBox.DataSourceProperty _DataSource = new ListBox.DataSourceProperty();
		public static ListBox.DataSourceProperty DataSource
		{
			get
			{
				return ListBox._DataSource;
			}
		}

		/// <summary>
		/// object-valued. The DataSource selector, not the runtime type of the value, picks this
		/// overload.
		/// </summary>
		public abstract ListBox this[ListBox.DataSourceProperty selector, object value]
		{
			get;
		}

		private static ListBox.DisplayMemberProperty _DisplayMember = new ListBox.DisplayMemberProperty();
		public static ListBox.DisplayMemberProperty DisplayMember
		{
			get
			{
				return ListBox._DisplayMember;
			}
		}

		/// <summary>
		/// string-valued, selected by DisplayMemberProperty.
		/// </summary>
		public abstract ListBox this[ListBox.DisplayMemberProperty selector, string value]
		{
			get;
		}

		private static ListBox.FormatInfoProperty _FormatInfo = new ListBox.FormatInfoProperty();
		public static ListBox.FormatInfoProperty FormatInfo
		{
			get
			{
				return ListBox._FormatInfo;
			}
		}

		/// <summary>
		/// Takes an IFormatProvider. FormatInfoProperty is the only selector paired with that type.
		/// </summary>
		public abstract ListBox this[ListBox.FormatInfoProperty selector, System.IFormatProvider value]
		{
			get;
		}

		private static ListBox.FormatStringProperty _FormatString = new ListBox.FormatStringProperty();
		public static ListBox.FormatStringProperty FormatString
		{
			get
			{
				return ListBox._FormatString;
			}
		}

		/// <summary>
		/// string-valued, selected by FormatStringProperty.
		/// </summary>
		public abstract ListBox this[ListBox.FormatStringProperty selector, string value]
		{
			get;
		}

		private static ListBox.FormattingEnabledProperty _FormattingEnabled = new ListBox.FormattingEnabledProperty();
		public static ListBox.FormattingEnabledProperty FormattingEnabled
		{
			get
			{
				return ListBox._FormattingEnabled;
			}
		}

		/// <summary>
		/// bool flag. The FormattingEnabledChanged event selector further down leads to a different
		/// overload, one that takes an EventHandler.
		/// </summary>
		public abstract ListBox this[ListBox.FormattingEnabledProperty selector, bool value]
		{
			get;
		}

		private static ListBox.ValueMemberProperty _ValueMember = new ListBox.ValueMemberProperty();
		public static ListBox.ValueMemberProperty ValueMember
		{
			get
			{
				return ListBox._ValueMember;
			}
		}

		/// <summary>
		/// string-valued, chosen by ValueMemberProperty.
		/// </summary>
		public abstract ListBox this[ListBox.ValueMemberProperty selector, string value]
		{
			get;
		}

		private static ListBox.SelectedValueProperty _SelectedValue = new ListBox.SelectedValueProperty();
		public static ListBox.SelectedValueProperty SelectedValue
		{
			get
			{
				return ListBox._SelectedValue;
			}
		}

		/// <summary>
		/// object-valued like SelectedItem; the two overloads differ only in selector type.
		/// </summary>
		public abstract ListBox this[ListBox.SelectedValueProperty selector, object value]
		{
			get;
		}

		private static ListBox.AccessibleDefaultActionDescriptionProperty _AccessibleDefaultActionDescription = new ListBox.AccessibleDefaultActionDescriptionProperty();
		public static ListBox.AccessibleDefaultActionDescriptionProperty AccessibleDefaultActionDescription
		{
			get
			{
				return ListBox._AccessibleDefaultActionDescription;
			}
		}

		/// <summary>
		/// string-valued accessibility text, chosen by AccessibleDefaultActionDescriptionProperty.
		/// </summary>
		public abstract ListBox this[ListBox.AccessibleDefaultActionDescriptionProperty selector, string value]
		{
			get;
		}

		private static ListBox.AccessibleDescriptionProperty _AccessibleDescription = new ListBox.AccessibleDescriptionProperty();
		public static ListBox.AccessibleDescriptionProperty AccessibleDescription
		{
			get
			{
				return ListBox._AccessibleDescription;
			}
		}

		/// <summary>
		/// string-valued, selected by AccessibleDescriptionProperty.
		/// </summary>
		public abstract ListBox this[ListBox.AccessibleDescriptionProperty selector, string value]
		{
			get;
		}

		private static ListBox.AccessibleNameProperty _AccessibleName = new ListBox.AccessibleNameProperty();
		public static ListBox.AccessibleNameProperty AccessibleName
		{
			get
			{
				return ListBox._AccessibleName;
			}
		}

		/// <summary>
		/// string-valued, selected by AccessibleNameProperty and separate from the Name overload
		/// below.
		/// </summary>
		public abstract ListBox this[ListBox.AccessibleNameProperty selector, string value]
		{
			get;
		}

		private static ListBox.AccessibleRoleProperty _AccessibleRole = new ListBox.AccessibleRoleProperty();
		public static ListBox.AccessibleRoleProperty AccessibleRole
		{
			get
			{
				return ListBox._AccessibleRole;
			}
		}

		/// <summary>
		/// AccessibleRole as a parameter type is the WinForms enum. The static AccessibleRole
		/// member is the selector.
		/// </summary>
		public abstract ListBox this[ListBox.AccessibleRoleProperty selector, AccessibleRole value]
		{
			get;
		}

		private static ListBox.AllowDropProperty _AllowDrop = new ListBox.AllowDropProperty();
		public static ListBox.AllowDropProperty AllowDrop
		{
			get
			{
				return ListBox._AllowDrop;
			}
		}

		/// <summary>
		/// bool flag behind AllowDropProperty.
		/// </summary>
		public abstract ListBox this[ListBox.AllowDropProperty selector, bool value]
		{
			get;
		}

		private static ListBox.AnchorProperty _Anchor = new ListBox.AnchorProperty();
		public static ListBox.AnchorProperty Anchor
		{
			get
			{
				return ListBox._Anchor;
			}
		}

		/// <summary>
		/// Takes AnchorStyles, a flags enum, so a combined value such as AnchorStyles.Top |
		/// AnchorStyles.Left passes as one argument.
		/// </summary>
		public abstract ListBox this[ListBox.AnchorProperty selector, AnchorStyles value]
		{
			get;
		}

		private static ListBox.AutoSizeProperty _AutoSize = new ListBox.AutoSizeProperty();
		public static ListBox.AutoSizeProperty AutoSize
		{
			get
			{
				return ListBox._AutoSize;
			}
		}

		/// <summary>
		/// bool flag. The [width, height] and [x, y, width, height] indexers call this with false
		/// first and chain on its result, so a null return would make them throw
		/// NullReferenceException.
		/// </summary>
		public abstract ListBox this[ListBox.AutoSizeProperty selector, bool value]
		{
			get;
		}

		private static ListBox.AutoScrollOffsetProperty _AutoScrollOffset = new ListBox.AutoScrollOffsetProperty();
		public static ListBox.AutoScrollOffsetProperty AutoScrollOffset
		{
			get
			{
				return ListBox._AutoScrollOffset;
			}
		}

		/// <summary>
		/// Takes a Point, as Location does; the selector type keeps the two apart.
		/// </summary>
		public abstract ListBox this[ListBox.AutoScrollOffsetProperty selector, System.Drawing.Point value]
		{
			get;
		}

		private static ListBox.BindingContextProperty _BindingContext = new ListBox.BindingContextProperty();
		public static ListBox.BindingContextProperty BindingContext
		{
			get
			{
				return ListBox._BindingContext;
			}
		}

		/// <summary>
		/// Takes a System.Windows.Forms.BindingContext instance. The static selector with the same
		/// short name is a BindingContextProperty, not a binding context.
		/// </summary>
		public abstract ListBox this[ListBox.BindingContextProperty selector, System.Windows.Forms.BindingContext value]
		{
			get;
		}

		private static ListBox.BoundsProperty _Bounds = new ListBox.BoundsProperty();
		public static ListBox.BoundsProperty Bounds
		{
			get
			{
				return ListBox._Bounds;
			}
		}

		/// <summary>
		/// Takes a Rectangle; this is the only overload with that value type.
		/// </summary>
		public abstract ListBox this[ListBox.BoundsProperty selector, System.Drawing.Rectangle value]
		{
			get;
		}

		private static ListBox.CaptureProperty _Capture = new ListBox.CaptureProperty();
		public static ListBox.CaptureProperty Capture
		{
			get
			{
				return ListBox._Capture;
			}
		}

		/// <summary>
		/// bool flag behind CaptureProperty.
		/// </summary>
		public abstract ListBox this[ListBox.CaptureProperty selector, bool value]
		{
			get;
		}

		private static ListBox.CausesValidationProperty _CausesValidation = new ListBox.CausesValidationProperty();
		public static ListBox.CausesValidationProperty CausesValidation
		{
			get
			{
				return ListBox._CausesValidation;
			}
		}

		/// <summary>
		/// bool flag. CausesValidationChanged below is a separate, handler-valued overload.
		/// </summary>
		public abstract ListBox this[ListBox.CausesValidationProperty selector, bool value]
		{
			get;
		}

		private static ListBox.ClientSizeProperty _ClientSize = new ListBox.ClientSizeProperty();
		public static ListBox.ClientSizeProperty ClientSize
		{
			get
			{
				return ListBox._ClientSize;
			}
		}

		/// <summary>
		/// One of four Size-valued overloads, with MaximumSize, MinimumSize and Size.
		/// </summary>
		public abstract ListBox this[ListBox.ClientSizeProperty selector, System.Drawing.Size value]
		{
			get;
		}

		private static ListBox.ContextMenuProperty _ContextMenu = new ListBox.ContextMenuProperty();
		public static ListBox.ContextMenuProperty ContextMenu
		{
			get
			{
				return ListBox._ContextMenu;
			}
		}

		/// <summary>
		/// Takes a System.Windows.Forms.ContextMenu. ContextMenuStrip is a separate overload with
		/// its own value type.
		/// </summary>
		public abstract ListBox this[ListBox.ContextMenuProperty selector, System.Windows.Forms.ContextMenu value]
		{
			get;
		}

		private static ListBox.ContextMenuStripProperty _ContextMenuStrip = new ListBox.ContextMenuStripProperty();
		public static ListBox.ContextMenuStripProperty ContextMenuStrip
		{
			get
			{
				return ListBox._ContextMenuStrip;
			}
		}

		/// <summary>
		/// Takes a ContextMenuStrip, selected by ContextMenuStripProperty.
		/// </summary>
		public abstract ListBox this[ListBox.ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value]
		{
			get;
		}

		private static ListBox.CursorProperty _Cursor = new ListBox.CursorProperty();
		public static ListBox.CursorProperty Cursor
		{
			get
			{
				return ListBox._Cursor;
			}
		}

		/// <summary>
		/// Takes a System.Windows.Forms.Cursor, selected by CursorProperty. UseWaitCursor is an
		/// unrelated bool overload.
		/// </summary>
		public abstract ListBox this[ListBox.CursorProperty selector, System.Windows.Forms.Cursor value]
		{
			get;
		}

		private static ListBox.DockProperty _Dock = new ListBox.DockProperty();
		public static ListBox.DockProperty Dock
		{
			get
			{
				return ListBox._Dock;
			}
		}

		/// <summary>
		/// Takes a DockStyle. The size helper indexers pass DockStyle.None here before setting
		/// Location or Size, and they need the returned ListBox to continue the chain.
		/// </summary>
		public abstract ListBox this[ListBox.DockProperty selector, DockStyle value]
		{
			get;
		}

		private static ListBox.EnabledProperty _Enabled = new ListBox.EnabledProperty();
		public static ListBox.EnabledProperty Enabled
		{
			get
			{
				return ListBox._Enabled;
			}
		}

		/// <summary>
		/// bool flag behind EnabledProperty.
		/// </summary>
		public abstract ListBox this[ListBox.EnabledProperty selector, bool value]
		{
			get;
		}

		private static ListBox.HeightProperty _Height = new ListBox.HeightProperty();
		public static ListBox.HeightProperty Height
		{
			get
			{
				return ListBox._Height;
			}
		}

		/// <summary>
		/// int-valued. Width, Left and Top are separate int overloads for the other edges of the
		/// bounds.
		/// </summary>
		public abstract ListBox this[ListBox.HeightProperty selector, int value]
		{
			get;
		}

		private static ListBox.IsAccessibleProperty _IsAccessible = new ListBox.IsAccessibleProperty();
		public static ListBox.IsAccessibleProperty IsAccessible
		{
			get
			{
				return ListBox._IsAccessible;
			}
		}

		/// <summary>
		/// bool flag behind IsAccessibleProperty.
		/// </summary>
		public abstract ListBox this[ListBox.IsAccessibleProperty selector, bool value]
		{
			get;
		}

		private static ListBox.LeftProperty _Left = new ListBox.LeftProperty();
		public static ListBox.LeftProperty Left
		{
			get
			{
				return ListBox._Left;
			}
		}

		/// <summary>
		/// int overload chosen by LeftProperty.
		/// </summary>
		public abstract ListBox this[ListBox.LeftProperty selector, int value]
		{
			get;
		}

		private static ListBox.LocationProperty _Location = new ListBox.LocationProperty();
		public static ListBox.LocationProperty Location
		{
			get
			{
				return ListBox._Location;
			}
		}

		/// <summary>
		/// Point-valued. The four-argument helper indexer calls it between the Dock step and the
		/// Size step, e.g. box[10, 20, 200, 100] passes new Point(10, 20).
		/// </summary>
		public abstract ListBox this[ListBox.LocationProperty selector, System.Drawing.Point value]
		{
			get;
		}

		private static ListBox.MarginProperty _Margin = new ListBox.MarginProperty();
		public static ListBox.MarginProperty Margin
		{
			get
			{
				return ListBox._Margin;
			}
		}

		/// <summary>
		/// Padding-valued like the Padding overload; MarginProperty selects this one.
		/// </summary>
		public abstract ListBox this[ListBox.MarginProperty selector, System.Windows.Forms.Padding value]
		{
			get;
		}

		private static ListBox.MaximumSizeProperty _MaximumSize = new ListBox.MaximumSizeProperty();
		public static ListBox.MaximumSizeProperty MaximumSize
		{
			get
			{
				return ListBox._MaximumSize;
			}
		}

		/// <summary>
		/// Size-valued, selected by MaximumSizeProperty.
		/// </summary>
		public abstract ListBox this[ListBox.MaximumSizeProperty selector, System.Drawing.Size value]
		{
			get;
		}

		private static ListBox.MinimumSizeProperty _MinimumSize = new ListBox.MinimumSizeProperty();
		public static ListBox.MinimumSizeProperty MinimumSize
		{
			get
			{
				return ListBox._MinimumSize;
			}
		}

		/// <summary>
		/// Size-valued, selected by MinimumSizeProperty.
		/// </summary>
		public abstract ListBox this[ListBox.MinimumSizeProperty selector, System.Drawing.Size value]
		{
			get;
		}

		private static ListBox.NameProperty _Name = new ListBox.NameProperty();
		public static ListBox.NameProperty Name
		{
			get
			{
				return ListBox._Name;
			}
		}

		/// <summary>
		/// string-valued. An empty string or null is handed to the implementation unchanged.
		/// </summary>
		public abstract ListBox this[ListBox.NameProperty selector, string value]
		{
			get;
		}

		private static ListBox.ParentProperty _Parent = new ListBox.ParentProperty();
		public static ListBox.ParentProperty Parent
		{
			get
			{
				return ListBox._Parent;
			}
		}

		/// <summary>
		/// Takes a System.Windows.Forms.Control, written fully qualified, as the new parent.
		/// </summary>
		public abstract ListBox this[ListBox.ParentProperty selector, System.Windows.Forms.Control value]
		{
			get;
		}

		private static ListBox.RegionProperty _Region = new ListBox.RegionProperty();
		public static ListBox.RegionProperty Region
		{
			get
			{
				return ListBox._Region;
			}
		}

		/// <summary>
		/// Takes a System.Drawing.Region; this is the only Region-valued overload.
		/// </summary>
		public abstract ListBox this[ListBox.RegionProperty selector, System.Drawing.Region value]
		{
			get;
		}

		private static ListBox.SiteProperty _Site = new ListBox.SiteProperty();
		public static ListBox.SiteProperty Site
		{
			get
			{
				return ListBox._Site;
			}
		}

		/// <summary>
		/// Takes a System.ComponentModel.ISite, selected by SiteProperty.
		/// </summary>
		public abstract ListBox this[ListBox.SiteProperty selector, System.ComponentModel.ISite value]
		{
			get;
		}

		private static ListBox.SizeProperty _Size = new ListBox.SizeProperty();
		public static ListBox.SizeProperty Size
		{
			get
			{
				return ListBox._Size;
			}
		}

		/// <summary>
		/// Size-valued. It is the last link in both helper indexers, applied after AutoSize, Dock
		/// and any Location; box[200, 100] ends by calling it with new Size(200, 100).
		/// </summary>
		public abstract ListBox this[ListBox.SizeProperty selector, System.Drawing.Size value]
		{
			get;
		}

		private static ListBox.TabIndexProperty _TabIndex = new ListBox.TabIndexProperty();
		public static ListBox.TabIndexProperty TabIndex
		{
			get
			{
				return ListBox._TabIndex;
			}
		}

		/// <summary>
		/// int overload chosen by TabIndexProperty.
		/// </summary>
		public abstract ListBox this[ListBox.TabIndexProperty selector, int value]
		{
			get;
		}

		private static ListBox.TabStopProperty _TabStop = new ListBox.TabStopProperty();
		public static ListBox.TabStopProperty TabStop
		{
			get
			{
				return ListBox._TabStop;
			}
		}

		/// <summary>
		/// bool flag; TabIndex above is the separate int overload.
		/// </summary>
		public abstract ListBox this[ListBox.TabStopProperty selector, bool value]
		{
			get;
		}

		private static ListBox.TagProperty _Tag = new ListBox.TagProperty();
		public static ListBox.TagProperty Tag
		{
			get
			{
				return ListBox._Tag;
			}
		}

		/// <summary>
		/// object-valued like SelectedItem, so any value can be passed as the tag.
		/// </summary>
		public abstract ListBox this[ListBox.TagProperty selector, object value]
		{
			get;
		}

		private static ListBox.TopProperty _Top = new ListBox.TopProperty();
		public static ListBox.TopProperty Top
		{
			get
			{
				return ListBox._Top;
			}
		}

		/// <summary>
		/// int overload chosen by TopProperty. TopIndex is a different int overload.
		/// </summary>
		public abstract ListBox this[ListBox.TopProperty selector, int value]
		{
			get;
		}

		private static ListBox.UseWaitCursorProperty _UseWaitCursor = new ListBox.UseWaitCursorProperty();
		public static ListBox.UseWaitCursorProperty UseWaitCursor
		{
			get
			{
				return ListBox._UseWaitCursor;
			}
		}

		/// <summary>
		/// bool flag behind UseWaitCursorProperty.
		/// </summary>
		public abstract ListBox this[ListBox.UseWaitCursorProperty selector, bool value]
		{
			get;
		}

		private static ListBox.VisibleProperty _Visible = new ListBox.VisibleProperty();
		public static ListBox.VisibleProperty Visible
		{
			get
			{
				return ListBox._Visible;
			}
		}

		/// <summary>
		/// bool flag; VisibleChanged below is the separate handler overload.
		/// </summary>
		public abstract ListBox this[ListBox.VisibleProperty selector, bool value]
		{
			get;
		}

		private static ListBox.WidthProperty _Width = new ListBox.WidthProperty();
		public static ListBox.WidthProperty Width
		{
			get
			{
				return ListBox._Width;
			}
		}

		/// <summary>
		/// int overload chosen by WidthProperty.
		/// </summary>
		public abstract ListBox this[ListBox.WidthProperty selector, int value]
		{
			get;
		}

		private static ListBox.WindowTargetProperty _WindowTarget = new ListBox.WindowTargetProperty();
		public static ListBox.WindowTargetProperty WindowTarget
		{
			get
			{
				return ListBox._WindowTarget;
			}
		}

		/// <summary>
		/// Takes an IWindowTarget, the only overload with that type.
		/// </summary>
		public abstract ListBox this[ListBox.WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value]
		{
			get;
		}

		private static ListBox.ImeModeProperty _ImeMode = new ListBox.ImeModeProperty();
		public static ListBox.ImeModeProperty ImeMode
		{
			get
			{
				return ListBox._ImeMode;
			}
		}

		/// <summary>
		/// ImeMode as a parameter type is the WinForms enum. The static ImeMode member is the
		/// selector.
		/// </summary>
		public abstract ListBox this[ListBox.ImeModeProperty selector, ImeMode value]
		{
			get;
		}

		/// <summary>
		/// Event selectors follow the same scheme as the property ones: a shared, stateless
		/// instance whose type picks an overload that takes a handler instead of a value.
		/// </summary>
		private static ListBox.BackgroundImageChangedEvent _BackgroundImageChanged = new ListBox.BackgroundImageChangedEvent();
		public static ListBox.BackgroundImageChangedEvent BackgroundImageChanged
		{
			get
			{
				return ListBox._BackgroundImageChanged;
			}
		}

		/// <summary>
		/// The base gives no body, so whether a handler is added to earlier ones or replaces them
		/// is up to each implementation.
		/// </summary>
		public abstract ListBox this[ListBox.BackgroundImageChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.BackgroundImageLayoutChangedEvent _BackgroundImageLayoutChanged = new ListBox.BackgroundImageLayoutChangedEvent();
		public static ListBox.BackgroundImageLayoutChangedEvent BackgroundImageLayoutChanged
		{
			get
			{
				return ListBox._BackgroundImageLayoutChanged;
			}
		}

		/// <summary>
		/// EventHandler-valued like most event overloads here. Only the selector type separates it
		/// from TextChanged, Click and the others.
		/// </summary>
		public abstract ListBox this[ListBox.BackgroundImageLayoutChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.TextChangedEvent _TextChanged = new ListBox.TextChangedEvent();
		public static ListBox.TextChangedEvent TextChanged
		{
			get
			{
				return ListBox._TextChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by TextChangedEvent. The Text property overload sets the
		/// value instead.
		/// </summary>
		public abstract ListBox this[ListBox.TextChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.ClickEvent _Click = new ListBox.ClickEvent();
		public static ListBox.ClickEvent Click
		{
			get
			{
				return ListBox._Click;
			}
		}

		/// <summary>
		/// Takes a plain EventHandler. MouseClick below takes a MouseEventHandler and has its own
		/// selector.
		/// </summary>
		public abstract ListBox this[ListBox.ClickEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.MouseClickEvent _MouseClick = new ListBox.MouseClickEvent();
		public static ListBox.MouseClickEvent MouseClick
		{
			get
			{
				return ListBox._MouseClick;
			}
		}

		/// <summary>
		/// One of six MouseEventHandler overloads, with MouseDoubleClick, MouseDown, MouseMove,
		/// MouseUp and MouseWheel.
		/// </summary>
		public abstract ListBox this[ListBox.MouseClickEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get;
		}

		private static ListBox.PaddingChangedEvent _PaddingChanged = new ListBox.PaddingChangedEvent();
		public static ListBox.PaddingChangedEvent PaddingChanged
		{
			get
			{
				return ListBox._PaddingChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by PaddingChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.PaddingChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.PaintEvent _Paint = new ListBox.PaintEvent();
		public static ListBox.PaintEvent Paint
		{
			get
			{
				return ListBox._Paint;
			}
		}

		/// <summary>
		/// Takes a PaintEventHandler; this is the only overload of that delegate type.
		/// </summary>
		public abstract ListBox this[ListBox.PaintEvent selector, System.Windows.Forms.PaintEventHandler value]
		{
			get;
		}

		private static ListBox.DrawItemEvent _DrawItem = new ListBox.DrawItemEvent();
		public static ListBox.DrawItemEvent DrawItem
		{
			get
			{
				return ListBox._DrawItem;
			}
		}

		/// <summary>
		/// Takes a DrawItemEventHandler; this is the only overload of that delegate type.
		/// </summary>
		public abstract ListBox this[ListBox.DrawItemEvent selector, System.Windows.Forms.DrawItemEventHandler value]
		{
			get;
		}

		private static ListBox.MeasureItemEvent _MeasureItem = new ListBox.MeasureItemEvent();
		public static ListBox.MeasureItemEvent MeasureItem
		{
			get
			{
				return ListBox._MeasureItem;
			}
		}

		/// <summary>
		/// Takes a MeasureItemEventHandler, selected by MeasureItemEvent.
		/// </summary>
		public abstract ListBox this[ListBox.MeasureItemEvent selector, System.Windows.Forms.MeasureItemEventHandler value]
		{
			get;
		}

		private static ListBox.SelectedIndexChangedEvent _SelectedIndexChanged = new ListBox.SelectedIndexChangedEvent();
		public static ListBox.SelectedIndexChangedEvent SelectedIndexChanged
		{
			get
			{
				return ListBox._SelectedIndexChanged;
			}
		}

		/// <summary>
		/// EventHandler overload. The SelectedIndex value overload is separate.
		/// </summary>
		public abstract ListBox this[ListBox.SelectedIndexChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.DataSourceChangedEvent _DataSourceChanged = new ListBox.DataSourceChangedEvent();
		public static ListBox.DataSourceChangedEvent DataSourceChanged
		{
			get
			{
				return ListBox._DataSourceChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by DataSourceChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.DataSourceChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.DisplayMemberChangedEvent _DisplayMemberChanged = new ListBox.DisplayMemberChangedEvent();
		public static ListBox.DisplayMemberChangedEvent DisplayMemberChanged
		{
			get
			{
				return ListBox._DisplayMemberChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by DisplayMemberChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.DisplayMemberChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.FormatEvent _Format = new ListBox.FormatEvent();
		public static ListBox.FormatEvent Format
		{
			get
			{
				return ListBox._Format;
			}
		}

		/// <summary>
		/// Takes a ListControlConvertEventHandler; this is the only overload using that delegate.
		/// </summary>
		public abstract ListBox this[ListBox.FormatEvent selector, System.Windows.Forms.ListControlConvertEventHandler value]
		{
			get;
		}

		private static ListBox.FormatInfoChangedEvent _FormatInfoChanged = new ListBox.FormatInfoChangedEvent();
		public static ListBox.FormatInfoChangedEvent FormatInfoChanged
		{
			get
			{
				return ListBox._FormatInfoChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by FormatInfoChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.FormatInfoChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.FormatStringChangedEvent _FormatStringChanged = new ListBox.FormatStringChangedEvent();
		public static ListBox.FormatStringChangedEvent FormatStringChanged
		{
			get
			{
				return ListBox._FormatStringChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by FormatStringChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.FormatStringChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.FormattingEnabledChangedEvent _FormattingEnabledChanged = new ListBox.FormattingEnabledChangedEvent();
		public static ListBox.FormattingEnabledChangedEvent FormattingEnabledChanged
		{
			get
			{
				return ListBox._FormattingEnabledChanged;
			}
		}

		/// <summary>
		/// EventHandler overload; its selector type differs from the bool FormattingEnabled one.
		/// </summary>
		public abstract ListBox this[ListBox.FormattingEnabledChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.ValueMemberChangedEvent _ValueMemberChanged = new ListBox.ValueMemberChangedEvent();
		public static ListBox.ValueMemberChangedEvent ValueMemberChanged
		{
			get
			{
				return ListBox._ValueMemberChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by ValueMemberChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.ValueMemberChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.SelectedValueChangedEvent _SelectedValueChanged = new ListBox.SelectedValueChangedEvent();
		public static ListBox.SelectedValueChangedEvent SelectedValueChanged
		{
			get
			{
				return ListBox._SelectedValueChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by SelectedValueChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.SelectedValueChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.AutoSizeChangedEvent _AutoSizeChanged = new ListBox.AutoSizeChangedEvent();
		public static ListBox.AutoSizeChangedEvent AutoSizeChanged
		{
			get
			{
				return ListBox._AutoSizeChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by AutoSizeChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.AutoSizeChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.BackColorChangedEvent _BackColorChanged = new ListBox.BackColorChangedEvent();
		public static ListBox.BackColorChangedEvent BackColorChanged
		{
			get
			{
				return ListBox._BackColorChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by BackColorChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.BackColorChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.BindingContextChangedEvent _BindingContextChanged = new ListBox.BindingContextChangedEvent();
		public static ListBox.BindingContextChangedEvent BindingContextChanged
		{
			get
			{
				return ListBox._BindingContextChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by BindingContextChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.BindingContextChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.CausesValidationChangedEvent _CausesValidationChanged = new ListBox.CausesValidationChangedEvent();
		public static ListBox.CausesValidationChangedEvent CausesValidationChanged
		{
			get
			{
				return ListBox._CausesValidationChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by CausesValidationChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.CausesValidationChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.ClientSizeChangedEvent _ClientSizeChanged = new ListBox.ClientSizeChangedEvent();
		public static ListBox.ClientSizeChangedEvent ClientSizeChanged
		{
			get
			{
				return ListBox._ClientSizeChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by ClientSizeChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.ClientSizeChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.ContextMenuChangedEvent _ContextMenuChanged = new ListBox.ContextMenuChangedEvent();
		public static ListBox.ContextMenuChangedEvent ContextMenuChanged
		{
			get
			{
				return ListBox._ContextMenuChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by ContextMenuChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.ContextMenuChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.ContextMenuStripChangedEvent _ContextMenuStripChanged = new ListBox.ContextMenuStripChangedEvent();
		public static ListBox.ContextMenuStripChangedEvent ContextMenuStripChanged
		{
			get
			{
				return ListBox._ContextMenuStripChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by ContextMenuStripChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.ContextMenuStripChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.CursorChangedEvent _CursorChanged = new ListBox.CursorChangedEvent();
		public static ListBox.CursorChangedEvent CursorChanged
		{
			get
			{
				return ListBox._CursorChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by CursorChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.CursorChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.DockChangedEvent _DockChanged = new ListBox.DockChangedEvent();
		public static ListBox.DockChangedEvent DockChanged
		{
			get
			{
				return ListBox._DockChanged;
			}
		}

		/// <summary>
		/// EventHandler overload. The helper size indexers set Dock through the value overload, not
		/// through this one.
		/// </summary>
		public abstract ListBox this[ListBox.DockChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.EnabledChangedEvent _EnabledChanged = new ListBox.EnabledChangedEvent();
		public static ListBox.EnabledChangedEvent EnabledChanged
		{
			get
			{
				return ListBox._EnabledChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by EnabledChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.EnabledChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.FontChangedEvent _FontChanged = new ListBox.FontChangedEvent();
		public static ListBox.FontChangedEvent FontChanged
		{
			get
			{
				return ListBox._FontChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by FontChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.FontChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.ForeColorChangedEvent _ForeColorChanged = new ListBox.ForeColorChangedEvent();
		public static ListBox.ForeColorChangedEvent ForeColorChanged
		{
			get
			{
				return ListBox._ForeColorChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by ForeColorChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.ForeColorChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.LocationChangedEvent _LocationChanged = new ListBox.LocationChangedEvent();
		public static ListBox.LocationChangedEvent LocationChanged
		{
			get
			{
				return ListBox._LocationChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by LocationChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.LocationChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.MarginChangedEvent _MarginChanged = new ListBox.MarginChangedEvent();
		public static ListBox.MarginChangedEvent MarginChanged
		{
			get
			{
				return ListBox._MarginChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by MarginChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.MarginChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.RegionChangedEvent _RegionChanged = new ListBox.RegionChangedEvent();
		public static ListBox.RegionChangedEvent RegionChanged
		{
			get
			{
				return ListBox._RegionChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by RegionChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.RegionChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.RightToLeftChangedEvent _RightToLeftChanged = new ListBox.RightToLeftChangedEvent();
		public static ListBox.RightToLeftChangedEvent RightToLeftChanged
		{
			get
			{
				return ListBox._RightToLeftChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by RightToLeftChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.RightToLeftChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.SizeChangedEvent _SizeChanged = new ListBox.SizeChangedEvent();
		public static ListBox.SizeChangedEvent SizeChanged
		{
			get
			{
				return ListBox._SizeChanged;
			}
		}

		/// <summary>
		/// EventHandler overload. The Size value overload above takes a value, while this one only
		/// takes a handler.
		/// </summary>
		public abstract ListBox this[ListBox.SizeChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.TabIndexChangedEvent _TabIndexChanged = new ListBox.TabIndexChangedEvent();
		public static ListBox.TabIndexChangedEvent TabIndexChanged
		{
			get
			{
				return ListBox._TabIndexChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by TabIndexChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.TabIndexChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.TabStopChangedEvent _TabStopChanged = new ListBox.TabStopChangedEvent();
		public static ListBox.TabStopChangedEvent TabStopChanged
		{
			get
			{
				return ListBox._TabStopChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by TabStopChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.TabStopChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.VisibleChangedEvent _VisibleChanged = new ListBox.VisibleChangedEvent();
		public static ListBox.VisibleChangedEvent VisibleChanged
		{
			get
			{
				return ListBox._VisibleChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by VisibleChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.VisibleChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.ControlAddedEvent _ControlAdded = new ListBox.ControlAddedEvent();
		public static ListBox.ControlAddedEvent ControlAdded
		{
			get
			{
				return ListBox._ControlAdded;
			}
		}

		/// <summary>
		/// Takes a ControlEventHandler, a delegate type shared with ControlRemoved.
		/// </summary>
		public abstract ListBox this[ListBox.ControlAddedEvent selector, System.Windows.Forms.ControlEventHandler value]
		{
			get;
		}

		private static ListBox.ControlRemovedEvent _ControlRemoved = new ListBox.ControlRemovedEvent();
		public static ListBox.ControlRemovedEvent ControlRemoved
		{
			get
			{
				return ListBox._ControlRemoved;
			}
		}

		/// <summary>
		/// ControlEventHandler overload selected by ControlRemovedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.ControlRemovedEvent selector, System.Windows.Forms.ControlEventHandler value]
		{
			get;
		}

		private static ListBox.DragDropEvent _DragDrop = new ListBox.DragDropEvent();
		public static ListBox.DragDropEvent DragDrop
		{
			get
			{
				return ListBox._DragDrop;
			}
		}

		/// <summary>
		/// One of three DragEventHandler overloads, with DragEnter and DragOver. DragLeave takes a
		/// plain EventHandler.
		/// </summary>
		public abstract ListBox this[ListBox.DragDropEvent selector, System.Windows.Forms.DragEventHandler value]
		{
			get;
		}

		private static ListBox.DragEnterEvent _DragEnter = new ListBox.DragEnterEvent();
		public static ListBox.DragEnterEvent DragEnter
		{
			get
			{
				return ListBox._DragEnter;
			}
		}

		/// <summary>
		/// DragEventHandler overload selected by DragEnterEvent.
		/// </summary>
		public abstract ListBox this[ListBox.DragEnterEvent selector, System.Windows.Forms.DragEventHandler value]
		{
			get;
		}

		private static ListBox.DragOverEvent _DragOver = new ListBox.DragOverEvent();
		public static ListBox.DragOverEvent DragOver
		{
			get
			{
				return ListBox._DragOver;
			}
		}

		/// <summary>
		/// DragEventHandler overload selected by DragOverEvent.
		/// </summary>
		public abstract ListBox this[ListBox.DragOverEvent selector, System.Windows.Forms.DragEventHandler value]
		{
			get;
		}

		private static ListBox.DragLeaveEvent _DragLeave = new ListBox.DragLeaveEvent();
		public static ListBox.DragLeaveEvent DragLeave
		{
			get
			{
				return ListBox._DragLeave;
			}
		}

		/// <summary>
		/// Plain EventHandler, unlike the other drag selectors.
		/// </summary>
		public abstract ListBox this[ListBox.DragLeaveEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.GiveFeedbackEvent _GiveFeedback = new ListBox.GiveFeedbackEvent();
		public static ListBox.GiveFeedbackEvent GiveFeedback
		{
			get
			{
				return ListBox._GiveFeedback;
			}
		}

		/// <summary>
		/// Takes a GiveFeedbackEventHandler; this is the only overload of that type.
		/// </summary>
		public abstract ListBox this[ListBox.GiveFeedbackEvent selector, System.Windows.Forms.GiveFeedbackEventHandler value]
		{
			get;
		}

		private static ListBox.HandleCreatedEvent _HandleCreated = new ListBox.HandleCreatedEvent();
		public static ListBox.HandleCreatedEvent HandleCreated
		{
			get
			{
				return ListBox._HandleCreated;
			}
		}

		/// <summary>
		/// EventHandler overload selected by HandleCreatedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.HandleCreatedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.HandleDestroyedEvent _HandleDestroyed = new ListBox.HandleDestroyedEvent();
		public static ListBox.HandleDestroyedEvent HandleDestroyed
		{
			get
			{
				return ListBox._HandleDestroyed;
			}
		}

		/// <summary>
		/// EventHandler overload selected by HandleDestroyedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.HandleDestroyedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.HelpRequestedEvent _HelpRequested = new ListBox.HelpRequestedEvent();
		public static ListBox.HelpRequestedEvent HelpRequested
		{
			get
			{
				return ListBox._HelpRequested;
			}
		}

		/// <summary>
		/// Takes a HelpEventHandler; this is the only overload of that type.
		/// </summary>
		public abstract ListBox this[ListBox.HelpRequestedEvent selector, System.Windows.Forms.HelpEventHandler value]
		{
			get;
		}

		private static ListBox.InvalidatedEvent _Invalidated = new ListBox.InvalidatedEvent();
		public static ListBox.InvalidatedEvent Invalidated
		{
			get
			{
				return ListBox._Invalidated;
			}
		}

		/// <summary>
		/// Takes an InvalidateEventHandler; this is the only overload of that type.
		/// </summary>
		public abstract ListBox this[ListBox.InvalidatedEvent selector, System.Windows.Forms.InvalidateEventHandler value]
		{
			get;
		}

		private static ListBox.QueryContinueDragEvent _QueryContinueDrag = new ListBox.QueryContinueDragEvent();
		public static ListBox.QueryContinueDragEvent QueryContinueDrag
		{
			get
			{
				return ListBox._QueryContinueDrag;
			}
		}

		/// <summary>
		/// Takes a QueryContinueDragEventHandler, selected by QueryContinueDragEvent.
		/// </summary>
		public abstract ListBox this[ListBox.QueryContinueDragEvent selector, System.Windows.Forms.QueryContinueDragEventHandler value]
		{
			get;
		}

		private static ListBox.QueryAccessibilityHelpEvent _QueryAccessibilityHelp = new ListBox.QueryAccessibilityHelpEvent();
		public static ListBox.QueryAccessibilityHelpEvent QueryAccessibilityHelp
		{
			get
			{
				return ListBox._QueryAccessibilityHelp;
			}
		}

		/// <summary>
		/// Takes a QueryAccessibilityHelpEventHandler, selected by QueryAccessibilityHelpEvent.
		/// </summary>
		public abstract ListBox this[ListBox.QueryAccessibilityHelpEvent selector, System.Windows.Forms.QueryAccessibilityHelpEventHandler value]
		{
			get;
		}

		private static ListBox.DoubleClickEvent _DoubleClick = new ListBox.DoubleClickEvent();
		public static ListBox.DoubleClickEvent DoubleClick
		{
			get
			{
				return ListBox._DoubleClick;
			}
		}

		/// <summary>
		/// Plain EventHandler. MouseDoubleClick is the MouseEventHandler variant.
		/// </summary>
		public abstract ListBox this[ListBox.DoubleClickEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.EnterEvent _Enter = new ListBox.EnterEvent();
		public static ListBox.EnterEvent Enter
		{
			get
			{
				return ListBox._Enter;
			}
		}

		/// <summary>
		/// EventHandler overload selected by EnterEvent.
		/// </summary>
		public abstract ListBox this[ListBox.EnterEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.GotFocusEvent _GotFocus = new ListBox.GotFocusEvent();
		public static ListBox.GotFocusEvent GotFocus
		{
			get
			{
				return ListBox._GotFocus;
			}
		}

		/// <summary>
		/// EventHandler overload selected by GotFocusEvent.
		/// </summary>
		public abstract ListBox this[ListBox.GotFocusEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.KeyDownEvent _KeyDown = new ListBox.KeyDownEvent();
		public static ListBox.KeyDownEvent KeyDown
		{
			get
			{
				return ListBox._KeyDown;
			}
		}

		/// <summary>
		/// Takes a KeyEventHandler, shared with KeyUp. KeyPress uses KeyPressEventHandler instead.
		/// </summary>
		public abstract ListBox this[ListBox.KeyDownEvent selector, System.Windows.Forms.KeyEventHandler value]
		{
			get;
		}

		private static ListBox.KeyPressEvent _KeyPress = new ListBox.KeyPressEvent();
		public static ListBox.KeyPressEvent KeyPress
		{
			get
			{
				return ListBox._KeyPress;
			}
		}

		/// <summary>
		/// Takes a KeyPressEventHandler; this is the only overload of that type.
		/// </summary>
		public abstract ListBox this[ListBox.KeyPressEvent selector, System.Windows.Forms.KeyPressEventHandler value]
		{
			get;
		}

		private static ListBox.KeyUpEvent _KeyUp = new ListBox.KeyUpEvent();
		public static ListBox.KeyUpEvent KeyUp
		{
			get
			{
				return ListBox._KeyUp;
			}
		}

		/// <summary>
		/// KeyEventHandler overload selected by KeyUpEvent.
		/// </summary>
		public abstract ListBox this[ListBox.KeyUpEvent selector, System.Windows.Forms.KeyEventHandler value]
		{
			get;
		}

		private static ListBox.LayoutEvent _Layout = new ListBox.LayoutEvent();
		public static ListBox.LayoutEvent Layout
		{
			get
			{
				return ListBox._Layout;
			}
		}

		/// <summary>
		/// Takes a LayoutEventHandler; this is the only overload of that type.
		/// </summary>
		public abstract ListBox this[ListBox.LayoutEvent selector, System.Windows.Forms.LayoutEventHandler value]
		{
			get;
		}

		private static ListBox.LeaveEvent _Leave = new ListBox.LeaveEvent();
		public static ListBox.LeaveEvent Leave
		{
			get
			{
				return ListBox._Leave;
			}
		}

		/// <summary>
		/// EventHandler overload selected by LeaveEvent.
		/// </summary>
		public abstract ListBox this[ListBox.LeaveEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.LostFocusEvent _LostFocus = new ListBox.LostFocusEvent();
		public static ListBox.LostFocusEvent LostFocus
		{
			get
			{
				return ListBox._LostFocus;
			}
		}

		/// <summary>
		/// EventHandler overload selected by LostFocusEvent.
		/// </summary>
		public abstract ListBox this[ListBox.LostFocusEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.MouseDoubleClickEvent _MouseDoubleClick = new ListBox.MouseDoubleClickEvent();
		public static ListBox.MouseDoubleClickEvent MouseDoubleClick
		{
			get
			{
				return ListBox._MouseDoubleClick;
			}
		}

		/// <summary>
		/// MouseEventHandler overload selected by MouseDoubleClickEvent.
		/// </summary>
		public abstract ListBox this[ListBox.MouseDoubleClickEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get;
		}

		private static ListBox.MouseCaptureChangedEvent _MouseCaptureChanged = new ListBox.MouseCaptureChangedEvent();
		public static ListBox.MouseCaptureChangedEvent MouseCaptureChanged
		{
			get
			{
				return ListBox._MouseCaptureChanged;
			}
		}

		/// <summary>
		/// Plain EventHandler, unlike most other mouse selectors.
		/// </summary>
		public abstract ListBox this[ListBox.MouseCaptureChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.MouseDownEvent _MouseDown = new ListBox.MouseDownEvent();
		public static ListBox.MouseDownEvent MouseDown
		{
			get
			{
				return ListBox._MouseDown;
			}
		}

		/// <summary>
		/// MouseEventHandler overload selected by MouseDownEvent.
		/// </summary>
		public abstract ListBox this[ListBox.MouseDownEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get;
		}

		private static ListBox.MouseEnterEvent _MouseEnter = new ListBox.MouseEnterEvent();
		public static ListBox.MouseEnterEvent MouseEnter
		{
			get
			{
				return ListBox._MouseEnter;
			}
		}

		/// <summary>
		/// Plain EventHandler selected by MouseEnterEvent.
		/// </summary>
		public abstract ListBox this[ListBox.MouseEnterEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.MouseLeaveEvent _MouseLeave = new ListBox.MouseLeaveEvent();
		public static ListBox.MouseLeaveEvent MouseLeave
		{
			get
			{
				return ListBox._MouseLeave;
			}
		}

		/// <summary>
		/// Plain EventHandler selected by MouseLeaveEvent.
		/// </summary>
		public abstract ListBox this[ListBox.MouseLeaveEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.MouseHoverEvent _MouseHover = new ListBox.MouseHoverEvent();
		public static ListBox.MouseHoverEvent MouseHover
		{
			get
			{
				return ListBox._MouseHover;
			}
		}

		/// <summary>
		/// Plain EventHandler selected by MouseHoverEvent.
		/// </summary>
		public abstract ListBox this[ListBox.MouseHoverEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.MouseMoveEvent _MouseMove = new ListBox.MouseMoveEvent();
		public static ListBox.MouseMoveEvent MouseMove
		{
			get
			{
				return ListBox._MouseMove;
			}
		}

		/// <summary>
		/// MouseEventHandler overload selected by MouseMoveEvent.
		/// </summary>
		public abstract ListBox this[ListBox.MouseMoveEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get;
		}

		private static ListBox.MouseUpEvent _MouseUp = new ListBox.MouseUpEvent();
		public static ListBox.MouseUpEvent MouseUp
		{
			get
			{
				return ListBox._MouseUp;
			}
		}

		/// <summary>
		/// MouseEventHandler overload selected by MouseUpEvent.
		/// </summary>
		public abstract ListBox this[ListBox.MouseUpEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get;
		}

		private static ListBox.MouseWheelEvent _MouseWheel = new ListBox.MouseWheelEvent();
		public static ListBox.MouseWheelEvent MouseWheel
		{
			get
			{
				return ListBox._MouseWheel;
			}
		}

		/// <summary>
		/// MouseEventHandler overload selected by MouseWheelEvent.
		/// </summary>
		public abstract ListBox this[ListBox.MouseWheelEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get;
		}

		private static ListBox.MoveEvent _Move = new ListBox.MoveEvent();
		public static ListBox.MoveEvent Move
		{
			get
			{
				return ListBox._Move;
			}
		}

		/// <summary>
		/// EventHandler overload selected by MoveEvent.
		/// </summary>
		public abstract ListBox this[ListBox.MoveEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.PreviewKeyDownEvent _PreviewKeyDown = new ListBox.PreviewKeyDownEvent();
		public static ListBox.PreviewKeyDownEvent PreviewKeyDown
		{
			get
			{
				return ListBox._PreviewKeyDown;
			}
		}

		/// <summary>
		/// Takes a PreviewKeyDownEventHandler; this is the only overload of that type.
		/// </summary>
		public abstract ListBox this[ListBox.PreviewKeyDownEvent selector, System.Windows.Forms.PreviewKeyDownEventHandler value]
		{
			get;
		}

		private static ListBox.ResizeEvent _Resize = new ListBox.ResizeEvent();
		public static ListBox.ResizeEvent Resize
		{
			get
			{
				return ListBox._Resize;
			}
		}

		/// <summary>
		/// EventHandler overload selected by ResizeEvent.
		/// </summary>
		public abstract ListBox this[ListBox.ResizeEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.ChangeUICuesEvent _ChangeUICues = new ListBox.ChangeUICuesEvent();
		public static ListBox.ChangeUICuesEvent ChangeUICues
		{
			get
			{
				return ListBox._ChangeUICues;
			}
		}

		/// <summary>
		/// Takes a UICuesEventHandler; this is the only overload of that type.
		/// </summary>
		public abstract ListBox this[ListBox.ChangeUICuesEvent selector, System.Windows.Forms.UICuesEventHandler value]
		{
			get;
		}

		private static ListBox.StyleChangedEvent _StyleChanged = new ListBox.StyleChangedEvent();
		public static ListBox.StyleChangedEvent StyleChanged
		{
			get
			{
				return ListBox._StyleChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by StyleChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.StyleChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.SystemColorsChangedEvent _SystemColorsChanged = new ListBox.SystemColorsChangedEvent();
		public static ListBox.SystemColorsChangedEvent SystemColorsChanged
		{
			get
			{
				return ListBox._SystemColorsChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by SystemColorsChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.SystemColorsChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.ValidatingEvent _Validating = new ListBox.ValidatingEvent();
		public static ListBox.ValidatingEvent Validating
		{
			get
			{
				return ListBox._Validating;
			}
		}

		/// <summary>
		/// Takes a System.ComponentModel.CancelEventHandler; this is the only overload of that
		/// type.
		/// </summary>
		public abstract ListBox this[ListBox.ValidatingEvent selector, System.ComponentModel.CancelEventHandler value]
		{
			get;
		}

		private static ListBox.ValidatedEvent _Validated = new ListBox.ValidatedEvent();
		public static ListBox.ValidatedEvent Validated
		{
			get
			{
				return ListBox._Validated;
			}
		}

		/// <summary>
		/// EventHandler overload selected by ValidatedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.ValidatedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.ParentChangedEvent _ParentChanged = new ListBox.ParentChangedEvent();
		public static ListBox.ParentChangedEvent ParentChanged
		{
			get
			{
				return ListBox._ParentChanged;
			}
		}

		/// <summary>
		/// EventHandler overload; the Parent value overload is separate.
		/// </summary>
		public abstract ListBox this[ListBox.ParentChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.ImeModeChangedEvent _ImeModeChanged = new ListBox.ImeModeChangedEvent();
		public static ListBox.ImeModeChangedEvent ImeModeChanged
		{
			get
			{
				return ListBox._ImeModeChanged;
			}
		}

		/// <summary>
		/// EventHandler overload selected by ImeModeChangedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.ImeModeChangedEvent selector, System.EventHandler value]
		{
			get;
		}

		private static ListBox.DisposedEvent _Disposed = new ListBox.DisposedEvent();
		public static ListBox.DisposedEvent Disposed
		{
			get
			{
				return ListBox._Disposed;
			}
		}

		/// <summary>
		/// EventHandler overload selected by DisposedEvent.
		/// </summary>
		public abstract ListBox this[ListBox.DisposedEvent selector, System.EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Empty marker type. It carries no data and exists so the BackColor indexer has a
		/// signature distinct from ForeColor's, which also takes a Color; merging such types would
		/// make those overloads collide at compile time.
		/// </summary>
		public class BackColorProperty
		{
		}

		public class BackgroundImageProperty
		{
		}

		public class BackgroundImageLayoutProperty
		{
		}

		public class BorderStyleProperty
		{
		}

		/// <summary>
		/// Marker for an int overload. The ten int-valued indexers each need their own type to
		/// coexist.
		/// </summary>
		public class ColumnWidthProperty
		{
		}

		/// <summary>
		/// Marker for a bool overload. With seventeen bool indexers, each needs its own empty type
		/// to stay distinct.
		/// </summary>
		public class UseCustomTabOffsetsProperty
		{
		}

		public class DrawModeProperty
		{
		}

		public class FontProperty
		{
		}

		public class ForeColorProperty
		{
		}

		public class HorizontalExtentProperty
		{
		}

		public class HorizontalScrollbarProperty
		{
		}

		public class IntegralHeightProperty
		{
		}

		public class ItemHeightProperty
		{
		}

		public class MultiColumnProperty
		{
		}

		public class RightToLeftProperty
		{
		}

		public class ScrollAlwaysVisibleProperty
		{
		}

		public class SelectedIndexProperty
		{
		}

		public class SelectedItemProperty
		{
		}

		public class SelectionModeProperty
		{
		}

		public class SortedProperty
		{
		}

		/// <summary>
		/// Marker for one of the eight string-valued overloads.
		/// </summary>
		public class TextProperty
		{
		}

		public class TopIndexProperty
		{
		}

		public class UseTabStopsProperty
		{
		}

		public class PaddingProperty
		{
		}

		/// <summary>
		/// Marker for one of the four object-valued overloads, where the value accepts anything.
		/// </summary>
		public class DataSourceProperty
		{
		}

		public class DisplayMemberProperty
		{
		}

		public class FormatInfoProperty
		{
		}

		public class FormatStringProperty
		{
		}

		public class FormattingEnabledProperty
		{
		}

		public class ValueMemberProperty
		{
		}

		public class SelectedValueProperty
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

		public class AllowDropProperty
		{
		}

		public class AnchorProperty
		{
		}

		public class AutoSizeProperty
		{
		}

		public class AutoScrollOffsetProperty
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

		public class SiteProperty
		{
		}

		public class SizeProperty
		{
		}

		public class TabIndexProperty
		{
		}

		public class TabStopProperty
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

		public class ImeModeProperty
		{
		}

		/// <summary>
		/// Event marker types work the same way. Most event indexers take System.EventHandler, so
		/// without distinct types they could not exist side by side as overloads.
		/// </summary>
		public class BackgroundImageChangedEvent
		{
		}

		public class BackgroundImageLayoutChangedEvent
		{
		}

		public class TextChangedEvent
		{
		}

		public class ClickEvent
		{
		}

		public class MouseClickEvent
		{
		}

		public class PaddingChangedEvent
		{
		}

		public class PaintEvent
		{
		}

		public class DrawItemEvent
		{
		}

		public class MeasureItemEvent
		{
		}

		public class SelectedIndexChangedEvent
		{
		}

		public class DataSourceChangedEvent
		{
		}

		public class DisplayMemberChangedEvent
		{
		}

		public class FormatEvent
		{
		}

		public class FormatInfoChangedEvent
		{
		}

		public class FormatStringChangedEvent
		{
		}

		public class FormattingEnabledChangedEvent
		{
		}

		public class ValueMemberChangedEvent
		{
		}

		public class SelectedValueChangedEvent
		{
		}

		public class AutoSizeChangedEvent
		{
		}

		public class BackColorChangedEvent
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

		public class TabStopChangedEvent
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

		/// <summary>
		/// Marker whose overload takes a plain EventHandler, unlike the other drag markers.
		/// </summary>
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

		public class QueryContinueDragEvent
		{
		}

		public class QueryAccessibilityHelpEvent
		{
		}

		public class DoubleClickEvent
		{
		}

		public class EnterEvent
		{
		}

		public class GotFocusEvent
		{
		}

		public class KeyDownEvent
		{
		}

		public class KeyPressEvent
		{
		}

		public class KeyUpEvent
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

		public class MouseDoubleClickEvent
		{
		}

		public class MouseCaptureChangedEvent
		{
		}

		public class MouseDownEvent
		{
		}

		public class MouseEnterEvent
		{
		}

		public class MouseLeaveEvent
		{
		}

		public class MouseHoverEvent
		{
		}

		public class MouseMoveEvent
		{
		}

		public class MouseUpEvent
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

		/// <summary>
		/// Last marker. A new setting needs a marker class, a static instance with its getter, and
		/// an abstract indexer, and every concrete subclass must then implement that indexer or
		/// fail to compile.
		/// </summary>
		public class DisposedEvent
		{
		}
	}
}
