/*
 * Adapts a project-level list element to a real System.Windows.Forms.ListBox held in one private
 * field. Property settings, event subscriptions and the IsEnabled and IsVisible state are
 * forwarded to that inner list, and the Control property exposes it so it can be placed in a form.
 * UpdateItems copies the base's Items into the inner list. Selection flows both ways: a user
 * selection is reported to the base as the selected index in string form, and an integer input
 * value pushed from the base selects the matching row. Configuration uses chained indexers, each
 * of which applies one setting as a side effect of being read and returns the same object for the
 * next call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MagicLibrary = System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder {
    /// <summary>
    /// The base ListBox here is not the WinForms class, which has no nested selector types such as
    /// BackColorProperty. It supplies Items, UpdateInputValues and the overridable members this
    /// class fills in, while IWFControl is met by the Control, IsEnabled and IsVisible members.
    /// </summary>
    internal class WFListBox : ListBox, IWFControl {
        #region Data Members

        /// <summary>
        /// Created with the object and never reassigned anywhere in this class, so settings and
        /// handlers applied through the indexers stay attached to the same WinForms list for the
        /// object's lifetime.
        /// </summary>
        private System.Windows.Forms.ListBox _WFListBox = new System.Windows.Forms.ListBox();

        #endregion Data Members

        #region Construction

        /// <summary>
        /// Sets layout defaults before any indexer can run, so later AutoSize, Dock or Margin
        /// indexer calls override them. Padding takes left, top, right and bottom, so the list gets
        /// a 3-pixel margin on three sides and 4 pixels on top. Dock Fill makes it take the whole
        /// client area of whatever container it is added to.
        /// </summary>
        public WFListBox() {
            _WFListBox.AutoSize = true;
            _WFListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            // Subscribed before any caller can add handlers through the SelectedIndexChanged
            // indexer. Delegates run in subscription order, so this handler runs before those and
            // updates the base first.
            _WFListBox.SelectedIndexChanged += new EventHandler(ListBox_SelectedIndexChanged);
            _WFListBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
        }

        /// <summary>
        /// Reports the new selection to the base as text: row 2 is sent as "2" and a cleared
        /// selection as "-1". In the multi-select modes SelectedIndex is the lowest selected index,
        /// so only that one reaches the base.
        /// </summary>
        private void ListBox_SelectedIndexChanged(object sender, EventArgs e) {
            UpdateInputValues(_WFListBox.SelectedIndex.ToString());
        }

        #endregion Construction

        #region Methods

        /// <summary>
        /// Applies a value pushed from the base to the visible list. The base implementation runs
        /// first, then the value is read as an IntegerValue and used as a row only when it lies in
        /// 0..Count-1. With three items, 0, 1 and 2 select a row, while -1 or 3 leave the current
        /// selection as it was rather than clearing it or throwing.
        /// </summary>
        protected override void UpdateControlFromInputValue(InputValue inputValue) {
            base.UpdateControlFromInputValue(inputValue);

            IntegerValue index = (IntegerValue)inputValue;
            if (index >= 0 && index < _WFListBox.Items.Count) {
                // If the row actually changes, assigning SelectedIndex raises
                // SelectedIndexChanged, so ListBox_SelectedIndexChanged sends the same index
                // straight back through UpdateInputValues.
                _WFListBox.SelectedIndex = (IntegerValue)inputValue;
            }
        }

        /// <summary>
        /// Rebuilds the inner list from the base's Items in their order, discarding whatever the
        /// inner list held before. While DataSource is set on the inner list, WinForms refuses
        /// changes to its Items, so this method needs DataSource to be null.
        /// </summary>
        public override void UpdateItems() {
            // Layout logic the rebuild would trigger is deferred until ResumeLayout.
            _WFListBox.SuspendLayout();
            _WFListBox.Items.Clear();
            // Items is the inherited collection, not _WFListBox.Items, and the two are brought
            // into step only by calling this method. If the Sorted indexer has turned sorting on,
            // the added items land in sort order, so inner row numbers, and the indexes reported
            // to the base, can differ from positions in Items.
            for (int i = 0;  i < Items.Count;  ++i) {
                _WFListBox.Items.Add(Items[i]);
            }
            _WFListBox.ResumeLayout();
        }
        #endregion Methods

        #region IWFControl Properties

        /// <summary>
        /// Reads and writes the inner control's Enabled, the same property the EnabledProperty
        /// indexer sets.
        /// </summary>
        public override bool IsEnabled {
            get { return Control.Enabled; }
            set { Control.Enabled = value; }
        }

        /// <summary>
        /// WinForms reports Visible as false while any parent is hidden, so reading this can return
        /// false even after true was assigned.
        /// </summary>
        public override bool IsVisible {
            get { return Control.Visible; }
            set { Control.Visible = value; }
        }

        /// <summary>
        /// A container hosts this element by adding the returned instance to its Controls, and
        /// every indexer below acts on that same instance.
        /// </summary>
        public System.Windows.Forms.Control Control {
            get { return _WFListBox; }
        }

        #endregion IWFControl Properties

        #region Properties

        /// <summary>
        /// Each indexer below is a setter reached through a getter. The selector argument is never
        /// read and only picks the overload; the getter assigns value to the inner list and returns
        /// this. Chaining a BackColorProperty selector with Color.White and then a
        /// ForeColorProperty selector with Color.Black therefore sets both colors on one list.
        /// Nothing is applied unless the indexer is actually evaluated.
        /// </summary>
        public override ListBox this[ListBox.BackColorProperty selector, Color value] {
            get { 
                _WFListBox.BackColor = value;
                return this;
            }
        }

        public override ListBox this[ListBox.BackgroundImageProperty selector, System.Drawing.Image value] {
            get {
                _WFListBox.BackgroundImage = value;
                return this;
            }
        }

        /// <summary>
        /// MagicLibrary is an alias for System.Windows.Forms, so MagicLibrary.ImageLayout is the
        /// WinForms enum itself.
        /// </summary>
        public override ListBox this[ListBox.BackgroundImageLayoutProperty selector, MagicLibrary.ImageLayout value] {
            get { 
                // The cast converts an enum to its own type, so the value is unchanged; the same
                // holds for each enum cast below.
                _WFListBox.BackgroundImageLayout = (System.Windows.Forms.ImageLayout) value;
                return this;
            }
        }

        public override ListBox this[ListBox.BorderStyleProperty selector, MagicLibrary.BorderStyle value] {
            get {
                _WFListBox.BorderStyle = (System.Windows.Forms.BorderStyle) value;
                return this;
            }
        }

        /// <summary>
        /// Column width in pixels used when MultiColumn is true. WinForms rejects negative widths
        /// with ArgumentOutOfRangeException, and 0 means a default width.
        /// </summary>
        public override ListBox this[ListBox.ColumnWidthProperty selector, int value] {
            get {
                _WFListBox.ColumnWidth = value;
                return this;
            }
        }

        /// <summary>
        /// Takes effect only together with UseTabStops; the offsets themselves come from the inner
        /// list's CustomTabOffsets collection.
        /// </summary>
        public override ListBox this[ListBox.UseCustomTabOffsetsProperty selector, bool value] {
            get {
                _WFListBox.UseCustomTabOffsets = value;
                return this;
            }
        }

        /// <summary>
        /// In OwnerDrawFixed or OwnerDrawVariable mode the list no longer draws item text itself.
        /// Items are painted only by handlers added through the DrawItemEvent indexer, and
        /// OwnerDrawVariable also asks MeasureItemEvent handlers for each row's height.
        /// </summary>
        public override ListBox this[ListBox.DrawModeProperty selector, MagicLibrary.DrawMode value] {
            get {
                _WFListBox.DrawMode = (System.Windows.Forms.DrawMode) value;
                return this;
            }
        }

        public override ListBox this[ListBox.FontProperty selector, System.Drawing.Font value] {
            get {
                _WFListBox.Font = value;
                return this;
            }
        }

        public override ListBox this[ListBox.ForeColorProperty selector, Color value] {
            get {
                _WFListBox.ForeColor = value;
                return this;
            }
        }

        /// <summary>
        /// Width in pixels that the horizontal scrollbar scrolls across; it has an effect only
        /// while HorizontalScrollbar is true.
        /// </summary>
        public override ListBox this[ListBox.HorizontalExtentProperty selector, int value] {
            get {
                _WFListBox.HorizontalExtent = value;
                return this;
            }
        }

        public override ListBox this[ListBox.HorizontalScrollbarProperty selector, bool value] {
            get {
                _WFListBox.HorizontalScrollbar = value;
                return this;
            }
        }

        /// <summary>
        /// When true, WinForms trims the list's height to a whole number of rows, so a Height set
        /// through the HeightProperty indexer may not be kept exactly.
        /// </summary>
        public override ListBox this[ListBox.IntegralHeightProperty selector, bool value] {
            get {
                _WFListBox.IntegralHeight = value;
                return this;
            }
        }

        /// <summary>
        /// Row height used in Normal and OwnerDrawFixed modes. WinForms throws
        /// ArgumentOutOfRangeException for values outside 1..255.
        /// </summary>
        public override ListBox this[ListBox.ItemHeightProperty selector, int value] {
            get {
                _WFListBox.ItemHeight = value;
                return this;
            }
        }

        /// <summary>
        /// When true, rows wrap into columns of ColumnWidth and the list scrolls sideways instead
        /// of down.
        /// </summary>
        public override ListBox this[ListBox.MultiColumnProperty selector, bool value] {
            get {
                _WFListBox.MultiColumn = value;
                return this;
            }
        }

        public override ListBox this[ListBox.RightToLeftProperty selector, MagicLibrary.RightToLeft value] {
            get {
                _WFListBox.RightToLeft = (System.Windows.Forms.RightToLeft) value;
                return this;
            }
        }

        /// <summary>
        /// Shows the vertical scrollbar even when all rows fit.
        /// </summary>
        public override ListBox this[ListBox.ScrollAlwaysVisibleProperty selector, bool value] {
            get {
                _WFListBox.ScrollAlwaysVisible = value;
                return this;
            }
        }

        /// <summary>
        /// Unlike UpdateControlFromInputValue, this makes no range check. -1 clears the selection
        /// and 0..Count-1 selects a row; any other value makes WinForms throw
        /// ArgumentOutOfRangeException. Under SelectionMode.None the assignment throws
        /// ArgumentException. A successful change is reported to the base through
        /// ListBox_SelectedIndexChanged.
        /// </summary>
        public override ListBox this[ListBox.SelectedIndexProperty selector, int value] {
            get {
                _WFListBox.SelectedIndex = value;
                return this;
            }
        }

        public override ListBox this[ListBox.SelectedItemProperty selector, object value] {
            get {
                _WFListBox.SelectedItem = value;
                return this;
            }
        }

        /// <summary>
        /// Apply None before any SelectedIndex or SelectedItem indexer call, since selecting under
        /// None throws.
        /// </summary>
        public override ListBox this[ListBox.SelectionModeProperty selector, MagicLibrary.SelectionMode value] {
            get {
                _WFListBox.SelectionMode = (System.Windows.Forms.SelectionMode) value;
                return this;
            }
        }

        /// <summary>
        /// Turning sorting on reorders the inner items at once and keeps later additions in order.
        /// The base's Items keep their own order.
        /// </summary>
        public override ListBox this[ListBox.SortedProperty selector, bool value] {
            get {
                _WFListBox.Sorted = value;
                return this;
            }
        }

        /// <summary>
        /// For a list box, assigning Text selects the item whose display text matches exactly, when
        /// one exists, and that selection change reaches the base like a user's.
        /// </summary>
        public override ListBox this[ListBox.TextProperty selector, string value] {
            get {
                _WFListBox.Text = value;
                return this;
            }
        }

        /// <summary>
        /// Index of the first visible row; setting it scrolls the list without changing the
        /// selection.
        /// </summary>
        public override ListBox this[ListBox.TopIndexProperty selector, int value] {
            get {
                _WFListBox.TopIndex = value;
                return this;
            }
        }

        /// <summary>
        /// When true, tab characters in item text expand to tab stops: default spacing, or
        /// CustomTabOffsets when UseCustomTabOffsets is set.
        /// </summary>
        public override ListBox this[ListBox.UseTabStopsProperty selector, bool value] {
            get {
                _WFListBox.UseTabStops = value;
                return this;
            }
        }

        public override ListBox this[ListBox.PaddingProperty selector, System.Windows.Forms.Padding value] {
            get {
                _WFListBox.Padding = value;
                return this;
            }
        }

        /// <summary>
        /// Binding a data source makes WinForms fill the inner list from it, and while it is
        /// non-null UpdateItems cannot modify Items. DisplayMember and ValueMember name the member
        /// of each bound item used for row text and for SelectedValue.
        /// </summary>
        public override ListBox this[ListBox.DataSourceProperty selector, object value] {
            get {
                _WFListBox.DataSource = value;
                return this;
            }
        }

        public override ListBox this[ListBox.DisplayMemberProperty selector, string value] {
            get {
                _WFListBox.DisplayMember = value;
                return this;
            }
        }

        public override ListBox this[ListBox.FormatInfoProperty selector, IFormatProvider value] {
            get {
                _WFListBox.FormatInfo = value;
                return this;
            }
        }

        /// <summary>
        /// A .NET format string such as "C2", applied to items that implement IFormattable, and
        /// only while FormattingEnabled is true.
        /// </summary>
        public override ListBox this[ListBox.FormatStringProperty selector, string value] {
            get {
                _WFListBox.FormatString = value;
                return this;
            }
        }

        /// <summary>
        /// FormatString, FormatInfo and handlers added through the FormatEvent indexer affect item
        /// text only while this is true.
        /// </summary>
        public override ListBox this[ListBox.FormattingEnabledProperty selector, bool value] {
            get {
                _WFListBox.FormattingEnabled = value;
                return this;
            }
        }

        /// <summary>
        /// Needed before the SelectedValue indexer is used.
        /// </summary>
        public override ListBox this[ListBox.ValueMemberProperty selector, string value] {
            get {
                _WFListBox.ValueMember = value;
                return this;
            }
        }

        /// <summary>
        /// Selects the row whose ValueMember value equals value. With an empty ValueMember,
        /// WinForms throws InvalidOperationException, so the ValueMember indexer has to be applied
        /// first.
        /// </summary>
        public override ListBox this[ListBox.SelectedValueProperty selector, object value] {
            get {
                _WFListBox.SelectedValue = value;
                return this;
            }
        }

        public override ListBox this[ListBox.AccessibleDefaultActionDescriptionProperty selector, string value] {
            get {
                _WFListBox.AccessibleDefaultActionDescription = value;
                return this;
            }
        }

        public override ListBox this[ListBox.AccessibleDescriptionProperty selector, string value] {
            get {
                _WFListBox.AccessibleDescription = value;
                return this;
            }
        }

        public override ListBox this[ListBox.AccessibleNameProperty selector, string value] {
            get {
                _WFListBox.AccessibleName = value;
                return this;
            }
        }

        public override ListBox this[ListBox.AccessibleRoleProperty selector, MagicLibrary.AccessibleRole value] {
            get {
                _WFListBox.AccessibleRole = (System.Windows.Forms.AccessibleRole) value;
                return this;
            }
        }

        public override ListBox this[ListBox.AllowDropProperty selector, bool value] {
            get {
                _WFListBox.AllowDrop = value;
                return this;
            }
        }

        /// <summary>
        /// Anchor and Dock exclude each other in WinForms. Setting an anchor clears the
        /// constructor's Dock Fill, and a later Dock assignment resets the anchor, so whichever is
        /// applied last wins.
        /// </summary>
        public override ListBox this[ListBox.AnchorProperty selector, MagicLibrary.AnchorStyles value] {
            get { 
                _WFListBox.Anchor = (System.Windows.Forms.AnchorStyles) value;
                return this;
            }
        }

        public override ListBox this[ListBox.AutoSizeProperty selector, bool value] {
            get {
                _WFListBox.AutoSize = value;
                return this;
            }
        }

        public override ListBox this[ListBox.AutoScrollOffsetProperty selector, Point value] {
            get {
                _WFListBox.AutoScrollOffset = value;
                return this;
            }
        }

        public override ListBox this[ListBox.BindingContextProperty selector, System.Windows.Forms.BindingContext value] {
            get {
                _WFListBox.BindingContext = value;
                return this;
            }
        }

        /// <summary>
        /// While Dock is Fill, as the constructor leaves it, the parent's layout positions and
        /// sizes the list. Bounds, Location, Left, Top, Size, Width and Height set through these
        /// indexers are then replaced on the next layout pass.
        /// </summary>
        public override ListBox this[ListBox.BoundsProperty selector, System.Drawing.Rectangle value] {
            get {
                _WFListBox.Bounds = value;
                return this;
            }
        }

        /// <summary>
        /// True routes mouse input to the inner list until capture is released.
        /// </summary>
        public override ListBox this[ListBox.CaptureProperty selector, bool value] {
            get {
                _WFListBox.Capture = value;
                return this;
            }
        }

        public override ListBox this[ListBox.CausesValidationProperty selector, bool value] {
            get {
                _WFListBox.CausesValidation = value;
                return this;
            }
        }

        public override ListBox this[ListBox.ClientSizeProperty selector, System.Drawing.Size value] {
            get {
                _WFListBox.ClientSize = value;
                return this;
            }
        }

        public override ListBox this[ListBox.ContextMenuProperty selector, System.Windows.Forms.ContextMenu value] {
            get {
                _WFListBox.ContextMenu = value;
                return this;
            }
        }

        public override ListBox this[ListBox.ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value] {
            get {
                _WFListBox.ContextMenuStrip = value;
                return this;
            }
        }

        public override ListBox this[ListBox.CursorProperty selector, System.Windows.Forms.Cursor value] {
            get {
                _WFListBox.Cursor = value;
                return this;
            }
        }

        /// <summary>
        /// Replaces the constructor's DockStyle.Fill; see the Anchor indexer for how the two
        /// interact.
        /// </summary>
        public override ListBox this[ListBox.DockProperty selector, MagicLibrary.DockStyle value] {
            get {
                _WFListBox.Dock = (System.Windows.Forms.DockStyle) value;
                return this;
            }
        }

        /// <summary>
        /// Same effect as assigning IsEnabled. While disabled, the user cannot change the
        /// selection, so nothing reaches UpdateInputValues from the mouse or keyboard.
        /// </summary>
        public override ListBox this[ListBox.EnabledProperty selector, bool value] {
            get {
                _WFListBox.Enabled = value;
                return this;
            }
        }

        public override ListBox this[ListBox.HeightProperty selector, int value] {
            get {
                _WFListBox.Height = value;
                return this;
            }
        }

        public override ListBox this[ListBox.IsAccessibleProperty selector, bool value] {
            get {
                _WFListBox.IsAccessible = value;
                return this;
            }
        }

        public override ListBox this[ListBox.LeftProperty selector, int value] {
            get {
                _WFListBox.Left = value;
                return this;
            }
        }

        public override ListBox this[ListBox.LocationProperty selector, System.Drawing.Point value] {
            get {
                _WFListBox.Location = value;
                return this;
            }
        }

        /// <summary>
        /// Replaces the constructor's (3, 4, 3, 3) margin. Margins matter only in containers whose
        /// layout reads them, such as flow or table layout panels.
        /// </summary>
        public override ListBox this[ListBox.MarginProperty selector, System.Windows.Forms.Padding value] {
            get {
                _WFListBox.Margin = value;
                return this;
            }
        }

        /// <summary>
        /// A zero width or height means no limit in that dimension.
        /// </summary>
        public override ListBox this[ListBox.MaximumSizeProperty selector, System.Drawing.Size value] {
            get {
                _WFListBox.MaximumSize = value;
                return this;
            }
        }

        public override ListBox this[ListBox.MinimumSizeProperty selector, System.Drawing.Size value] {
            get {
                _WFListBox.MinimumSize = value;
                return this;
            }
        }

        /// <summary>
        /// Names the inner control, so name lookups in a container's Controls find it under this
        /// value.
        /// </summary>
        public override ListBox this[ListBox.NameProperty selector, string value] {
            get {
                _WFListBox.Name = value;
                return this;
            }
        }

        /// <summary>
        /// Assigning a container adds the inner list to that container's Controls and removes it
        /// from any previous parent; null detaches it. This is an alternative to adding Control to
        /// a container directly.
        /// </summary>
        public override ListBox this[ListBox.ParentProperty selector, System.Windows.Forms.Control value] {
            get {
                _WFListBox.Parent = value;
                return this;
            }
        }

        public override ListBox this[ListBox.RegionProperty selector, System.Drawing.Region value] {
            get {
                _WFListBox.Region = value;
                return this;
            }
        }

        public override ListBox this[ListBox.SiteProperty selector, System.ComponentModel.ISite value] {
            get {
                _WFListBox.Site = value;
                return this;
            }
        }

        public override ListBox this[ListBox.SizeProperty selector, System.Drawing.Size value] {
            get {
                _WFListBox.Size = value;
                return this;
            }
        }

        public override ListBox this[ListBox.TabIndexProperty selector, int value] {
            get {
                _WFListBox.TabIndex = value;
                return this;
            }
        }

        public override ListBox this[ListBox.TabStopProperty selector, bool value] {
            get {
                _WFListBox.TabStop = value;
                return this;
            }
        }

        /// <summary>
        /// Stored on the inner list, so it is read back from Control.Tag.
        /// </summary>
        public override ListBox this[ListBox.TagProperty selector, object value] {
            get {
                _WFListBox.Tag = value;
                return this;
            }
        }

        public override ListBox this[ListBox.TopProperty selector, int value] {
            get {
                _WFListBox.Top = value;
                return this;
            }
        }

        public override ListBox this[ListBox.UseWaitCursorProperty selector, bool value] {
            get {
                _WFListBox.UseWaitCursor = value;
                return this;
            }
        }

        /// <summary>
        /// Same effect as assigning IsVisible.
        /// </summary>
        public override ListBox this[ListBox.VisibleProperty selector, bool value] {
            get {
                _WFListBox.Visible = value;
                return this;
            }
        }

        public override ListBox this[ListBox.WidthProperty selector, int value] {
            get {
                _WFListBox.Width = value;
                return this;
            }
        }

        public override ListBox this[ListBox.WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value] {
            get {
                _WFListBox.WindowTarget = value;
                return this;
            }
        }

        public override ListBox this[ListBox.ImeModeProperty selector, MagicLibrary.ImeMode value] {
            get {
                _WFListBox.ImeMode = (System.Windows.Forms.ImeMode) value;
                return this;
            }
        }

        /// <summary>
        /// The event indexers follow the same chaining pattern but subscribe instead of assigning.
        /// A null handler is skipped, and none of them can unsubscribe. Each read adds the handler
        /// again, so evaluating the same indexer twice with one delegate makes it run twice per
        /// event. Handlers receive the inner WinForms list as sender, not this object.
        /// </summary>
        public override ListBox this[ListBox.BackgroundImageChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.BackgroundImageChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.BackgroundImageLayoutChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.BackgroundImageLayoutChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.TextChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.TextChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.ClickEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.Click += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.MouseClickEvent selector, MouseEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.MouseClick += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.PaddingChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.PaddingChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.PaintEvent selector, PaintEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.Paint += value;
                }
                return this;
            }
        }

        /// <summary>
        /// Raised only in the owner-draw modes set through the DrawModeProperty indexer. The
        /// handler paints row e.Index within e.Bounds, and e.Index may be -1.
        /// </summary>
        public override ListBox this[ListBox.DrawItemEvent selector, DrawItemEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.DrawItem += value;
                }
                return this;
            }
        }

        /// <summary>
        /// Raised for each item only when DrawMode is OwnerDrawVariable; handlers set e.ItemHeight
        /// for row e.Index.
        /// </summary>
        public override ListBox this[ListBox.MeasureItemEvent selector, MeasureItemEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.MeasureItem += value;
                }
                return this;
            }
        }

        /// <summary>
        /// Handlers added here run after the constructor's own handler, so by the time they run the
        /// base has already received the new index through UpdateInputValues.
        /// </summary>
        public override ListBox this[ListBox.SelectedIndexChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.SelectedIndexChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.DataSourceChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.DataSourceChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.DisplayMemberChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.DisplayMemberChanged += value;
                }
                return this;
            }
        }

        /// <summary>
        /// Raised for each item's display text while FormattingEnabled is true; a handler replaces
        /// e.Value to change what the row shows.
        /// </summary>
        public override ListBox this[ListBox.FormatEvent selector, ListControlConvertEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.Format += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.FormatInfoChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.FormatInfoChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.FormatStringChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.FormatStringChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.FormattingEnabledChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.FormattingEnabledChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.ValueMemberChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.ValueMemberChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.SelectedValueChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.SelectedValueChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.AutoSizeChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.AutoSizeChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.BackColorChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.BackColorChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.BindingContextChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.BindingContextChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.CausesValidationChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.CausesValidationChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.ClientSizeChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.ClientSizeChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.ContextMenuChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.ContextMenuChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.ContextMenuStripChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.ContextMenuStripChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.CursorChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.CursorChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.DockChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.DockChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.EnabledChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.EnabledChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.FontChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.FontChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.ForeColorChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.ForeColorChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.LocationChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.LocationChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.MarginChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.MarginChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.RegionChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.RegionChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.RightToLeftChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.RightToLeftChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.SizeChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.SizeChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.TabIndexChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.TabIndexChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.TabStopChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.TabStopChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.VisibleChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.VisibleChanged += value;
                }
                return this;
            }
        }

        /// <summary>
        /// Refers to child controls added to the inner list's own Controls collection, not to list
        /// items.
        /// </summary>
        public override ListBox this[ListBox.ControlAddedEvent selector, ControlEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.ControlAdded += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.ControlRemovedEvent selector, ControlEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.ControlRemoved += value;
                }
                return this;
            }
        }

        /// <summary>
        /// DragEnter, DragOver, DragDrop and DragLeave are raised only after AllowDrop has been set
        /// to true through the AllowDropProperty indexer.
        /// </summary>
        public override ListBox this[ListBox.DragDropEvent selector, DragEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.DragDrop += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.DragEnterEvent selector, DragEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.DragEnter += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.DragOverEvent selector, DragEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.DragOver += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.DragLeaveEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.DragLeave += value;
                }
                return this;
            }
        }

        /// <summary>
        /// Raised on the source of a drag started from the inner list, unlike the four drop-target
        /// events above.
        /// </summary>
        public override ListBox this[ListBox.GiveFeedbackEvent selector, GiveFeedbackEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.GiveFeedback += value;
                }
                return this;
            }
        }

        /// <summary>
        /// The handle is created the first time the list needs one, usually when it is shown. A
        /// handler added after that is not called for the existing handle.
        /// </summary>
        public override ListBox this[ListBox.HandleCreatedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.HandleCreated += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.HandleDestroyedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.HandleDestroyed += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.HelpRequestedEvent selector, HelpEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.HelpRequested += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.InvalidatedEvent selector, InvalidateEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.Invalidated += value;
                }
                return this;
            }
        }

        /// <summary>
        /// Raised on the drag source while a drag runs; e.Action decides whether the drag
        /// continues, drops or is cancelled.
        /// </summary>
        public override ListBox this[ListBox.QueryContinueDragEvent selector, QueryContinueDragEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.QueryContinueDrag += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.QueryAccessibilityHelpEvent selector, QueryAccessibilityHelpEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.QueryAccessibilityHelp += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.DoubleClickEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.DoubleClick += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.EnterEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.Enter += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.GotFocusEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.GotFocus += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.KeyDownEvent selector, KeyEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.KeyDown += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.KeyPressEvent selector, KeyPressEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.KeyPress += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.KeyUpEvent selector, KeyEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.KeyUp += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.LayoutEvent selector, LayoutEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.Layout += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.LeaveEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.Leave += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.LostFocusEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.LostFocus += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.MouseDoubleClickEvent selector, MouseEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.MouseDoubleClick += value;
                }
                return this;
            }
        }

        /// <summary>
        /// Raised when the inner list loses mouse capture, including capture taken through the
        /// CaptureProperty indexer.
        /// </summary>
        public override ListBox this[ListBox.MouseCaptureChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.MouseCaptureChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.MouseDownEvent selector, MouseEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.MouseDown += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.MouseEnterEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.MouseEnter += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.MouseLeaveEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.MouseLeave += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.MouseHoverEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.MouseHover += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.MouseMoveEvent selector, MouseEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.MouseMove += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.MouseUpEvent selector, MouseEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.MouseUp += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.MouseWheelEvent selector, MouseEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.MouseWheel += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.MoveEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.Move += value;
                }
                return this;
            }
        }

        /// <summary>
        /// Runs before KeyDown. Setting e.IsInputKey to true makes keys such as Tab reach KeyDown
        /// instead of being used for focus navigation.
        /// </summary>
        public override ListBox this[ListBox.PreviewKeyDownEvent selector, PreviewKeyDownEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.PreviewKeyDown += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.ResizeEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.Resize += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.ChangeUICuesEvent selector, UICuesEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.ChangeUICues += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.StyleChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.StyleChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.SystemColorsChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.SystemColorsChanged += value;
                }
                return this;
            }
        }

        /// <summary>
        /// Setting e.Cancel to true in a handler keeps focus on the list and prevents Validated
        /// from being raised.
        /// </summary>
        public override ListBox this[ListBox.ValidatingEvent selector, System.ComponentModel.CancelEventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.Validating += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.ValidatedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.Validated += value;
                }
                return this;
            }
        }

        /// <summary>
        /// Raised when the ParentProperty indexer or a container's Controls.Add moves the inner
        /// list.
        /// </summary>
        public override ListBox this[ListBox.ParentChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.ParentChanged += value;
                }
                return this;
            }
        }

        public override ListBox this[ListBox.ImeModeChangedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.ImeModeChanged += value;
                }
                return this;
            }
        }

        /// <summary>
        /// Tracks disposal of the inner list, which happens when its container disposes its
        /// controls or when Control.Dispose is called. It reports nothing about this wrapper
        /// object.
        /// </summary>
        public override ListBox this[ListBox.DisposedEvent selector, EventHandler value] {
            get {
                if (value != null) {
                    _WFListBox.Disposed += value;
                }
                return this;
            }
        }

        #endregion Properties
    }
}
