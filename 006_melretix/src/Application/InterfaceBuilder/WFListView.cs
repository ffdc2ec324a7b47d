/*
 * Wraps one native Windows Forms list view behind the project's ListView base type. It copies base
 * data into native rows and passes the user's selection back as an input value. UpdateItems
 * rebuilds the native columns from Header and the rows from base.Items. The selection handler
 * sends the first selected row's index as text to UpdateInputValues, and
 * UpdateControlFromInputValue does the reverse by selecting the row whose index arrives. The many
 * indexers below each set one native property or attach one native event handler, then return this
 * so settings can be chained. All visible state lives in the single native control held in
 * _WFListView, which Control exposes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// Each override forwards to the private native control. Native Windows Forms types are written
    /// with their full namespace to keep them apart from the unqualified base type ListView, whose
    /// members these overrides implement.
    /// </summary>
    class WFListView:ListView,IWFControl
    {
        #region Internal Control
        /// <summary>
        /// Holds the columns, rows, selection, and every property and handler set through the
        /// indexers. It is created with the wrapper and never reassigned in this class, so the
        /// reference that Control returns stays the same for the wrapper's whole life.
        /// </summary>
        private System.Windows.Forms.ListView _WFListView = new System.Windows.Forms.ListView();
        #endregion

        #region Construction
        /// <summary>
        /// Configures the native control before anything else touches it. The selection hook
        /// attached here is what later carries user picks to base.UpdateInputValues. Because it is
        /// attached before any handler added through the SelectedIndexChangedEvent indexer, it runs
        /// ahead of those handlers.
        /// </summary>
        public WFListView()
        {
            this._WFListView.AutoSize = true;
            // With Fill, the parent's layout decides position and size. Values set later through
            // the Location, Bounds, Size, Width or Height indexers can therefore be replaced on
            // the next layout pass unless Dock is changed first.
            this._WFListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._WFListView.SelectedIndexChanged += new System.EventHandler(this.ListView_SelectedIndexChanged);
            // Padding's constructor takes left, top, right, bottom, so this gives 3 pixels on
            // every side except 4 on top.
            this._WFListView.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            // Single selection matches the handler, which reports only SelectedIndices[0]. If
            // MultiSelect is turned on through its indexer, any further selected rows are not
            // passed on.
            this._WFListView.MultiSelect = false;
            
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Sends the user's pick as text: the index of the first selected row in native row order,
        /// converted with ToString. For example, selecting the third row sends "2". When the event
        /// fires with nothing selected, as can happen while a selection moves from one row to
        /// another or while the rows are cleared, nothing is sent for that moment.
        /// </summary>
        private void ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this._WFListView.SelectedIndices.Count > 0)
                base.UpdateInputValues(this._WFListView.SelectedIndices[0].ToString());
        }
        #endregion

        #region Base class overrides

        /// <summary>
        /// Works in the opposite direction to the selection handler: it takes an index from the
        /// input side and selects that native row. The base implementation runs first. An index
        /// outside the current rows leaves the selection as it was. With 3 rows, 2 selects the last
        /// row, while 3 or -1 does nothing.
        /// </summary>
        protected override void UpdateControlFromInputValue(InputValue inputValue)
        {
            base.UpdateControlFromInputValue(inputValue);            
            IntegerValue inputIndex = (IntegerValue)inputValue;
            // The bound is the native Items count, so the value must be a position among the rows
            // built by the last UpdateItems. Before any UpdateItems call there are no rows, and
            // every index is ignored.
            if ((int)inputIndex >= 0 && (int)inputIndex < this._WFListView.Items.Count)
            {
                // Clearing first makes the incoming index the only selected row, even if
                // MultiSelect has been switched on. Once the native handle exists, these selection
                // changes can raise SelectedIndexChanged, which runs the handler above and sends
                // the same index back to UpdateInputValues.
                this._WFListView.SelectedIndices.Clear();
                this._WFListView.SelectedIndices.Add((int)inputIndex);
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Rebuilds the native list from the base data: header columns first, then every row with
        /// its sub-items and styles. All native rows are replaced on each call, so earlier
        /// selection, check marks and references to native items are lost. Native rows change only
        /// when this runs again, so changes to base.Items or Header show up only after another
        /// call.
        /// </summary>
        public override void UpdateItems()
        {
            // Create header columns
            if (this.Header != null)
            {
                // A non-null Header forces Details view with non-clickable headers. This overrides
                // any View or HeaderStyle set earlier through the indexers, so a different value
                // must be set after this call to last.
                this._WFListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
                this._WFListView.View = System.Windows.Forms.View.Details;
                // Columns are rebuilt from scratch so a shorter Header leaves no extra columns
                // behind. When Header is null, this whole block is skipped and the previous
                // columns, view and header style stay as they were.
                this._WFListView.Columns.Clear();
                for (int i = 0; i < this.Header.Columns.Count; i++)
                {
                    // Column i is added before the next line reads Columns[i], so that index
                    // always names the column just added. A header column whose Width has no value
                    // keeps the default width Windows Forms gives new columns.
                    this._WFListView.Columns.Add(this.Header.Columns[i].Name);
                    if (this.Header.Columns[i].Width.HasValue)
                        this._WFListView.Columns[i].Width = this.Header.Columns[i].Width.Value;
                }
            }

            // Insert items
            this._WFListView.SuspendLayout();
            // Removes every native row and the selection that went with it. The dropped native
            // items are not reused; each pass builds new ones.
            this._WFListView.Items.Clear();
            // Native rows are added in base.Items order, so row i matches base.Items[i]. If
            // Sorting or a ListViewItemSorter set through the indexers is active, the rows are
            // reordered, and the indices the selection handler reports then follow native order
            // rather than base order.
            for (int i = 0; i < base.Items.Count; i++)
            {
                ListViewItem item = base.Items[i];
                // Only the text goes in with Add; styles are copied afterwards and only when set.
                // An unset colour (Color.Empty) or a null font leaves the native row on the list
                // view's own colours and font.
                System.Windows.Forms.ListViewItem nativeItem = this._WFListView.Items.Add(item.Text);
                if (item.ForeColor != System.Drawing.Color.Empty)
                    nativeItem.ForeColor = item.ForeColor;
                if (item.BackColor != System.Drawing.Color.Empty)
                    nativeItem.BackColor = item.BackColor;
                if (item.Font != null)
                    nativeItem.Font = item.Font;
                // nativeItem.SubItems already holds the row's own text as entry 0, so each added
                // entry follows it. Base sub-item j becomes native entry j+1 and shows under
                // column j+1 in Details view. For example, text "A" with sub-items "B" and "C"
                // fills columns 0, 1 and 2.
                for (int j = 0; j < item.SubItems.Count; j++)
                {
                    ListViewItem.ListViewSubItem subItem = item.SubItems[j];
                    System.Windows.Forms.ListViewItem.ListViewSubItem nativeSubItem = nativeItem.SubItems.Add(subItem.Text);
                    // Starts true for each sub-item and turns false as soon as that sub-item has a
                    // colour or font of its own. The three checks are independent, so one styled
                    // property is enough.
                    bool customStyle = true;
                    if (subItem.ForeColor != System.Drawing.Color.Empty)
                    {
                        nativeSubItem.ForeColor = subItem.ForeColor;
                        customStyle = false;
                    }
                    if (subItem.BackColor != System.Drawing.Color.Empty)
                    {
                        nativeSubItem.BackColor = subItem.BackColor;
                        customStyle = false;
                    }
                    // Once any sub-item in the row is styled, UseItemStyleForSubItems is turned
                    // off for the row, and nothing in the loop turns it back on. While it is on,
                    // Windows Forms draws every sub-item with the row's colours and font, and the
                    // styles copied here would not show.
                    if (subItem.Font != null)
                    {
                        nativeSubItem.Font = subItem.Font;
                        customStyle = false;
                    }
                    // Update sub items style
                    if (!customStyle)
                        nativeItem.UseItemStyleForSubItems = false;
                }
            }
            // Pairs with the SuspendLayout before the row loop. The header block runs before that
            // call and is not covered by the suspension.
            this._WFListView.ResumeLayout();
        }

        /// <summary>
        /// Reads and writes go straight to the native Enabled, so this always matches what the
        /// EnabledProperty indexer sets.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return this.Control.Enabled;              
            }
            set
            {
                this.Control.Enabled = value;                
            }
        }

        /// <summary>
        /// Forwards to the native Visible in the same way as IsEnabled. Windows Forms reports
        /// Visible as false while a parent is hidden, even after true was written here.
        /// </summary>
        public override bool IsVisible
        {
            get
            {
                return this.Control.Visible;
            }
            set
            {
                this.Control.Visible = value;
            }
        }

        #endregion


        #region Control
        /// <summary>
        /// Returns the wrapped native list view itself, not this wrapper. IsEnabled, IsVisible and
        /// any caller of Control therefore act on the same instance that the indexers configure.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get { return this._WFListView; }           
        }
        #endregion

        #region Active properties

        /// <summary>
        /// Every property indexer below follows this pattern. The selector argument only picks the
        /// overload and is never read. The getter writes value into the native property and returns
        /// this, so settings chain: reading [activationSelector, a] and then [gridLinesSelector,
        /// true] on the result sets Activation and then GridLines.
        /// </summary>
        public override ListView this[ActivationProperty selector, ItemActivation value]
        { get { this._WFListView.Activation = (System.Windows.Forms.ItemActivation)value; return this; } }

        /// <summary>
        /// Casting from the base library's enum to the Windows Forms enum goes by underlying
        /// number, so both enums must keep matching member values. A number with no Windows Forms
        /// member is passed through, and the native setter decides whether to accept or reject it.
        /// </summary>
        public override ListView this[AlignmentProperty selector, ListViewAlignment value]
        { get { this._WFListView.Alignment = (System.Windows.Forms.ListViewAlignment)value; return this; } }

        public override ListView this[AllowColumnReorderProperty selector, bool value]
        { get { this._WFListView.AllowColumnReorder = value; return this; } }

        public override ListView this[AutoArrangeProperty selector, bool value]
        { get { this._WFListView.AutoArrange = value; return this; } }

        /// <summary>
        /// This is the colour that native rows fall back to when their base item's BackColor is
        /// Color.Empty, because UpdateItems gives those rows no colour of their own.
        /// </summary>
        public override ListView this[BackColorProperty selector, System.Drawing.Color value]
        { get { this._WFListView.BackColor = value; return this; } }

        public override ListView this[BackgroundImageLayoutProperty selector, ImageLayout value]
        { get { this._WFListView.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)value; return this; } }

        public override ListView this[BackgroundImageTiledProperty selector, bool value]
        { get { this._WFListView.BackgroundImageTiled = value; return this; } }

        public override ListView this[BorderStyleProperty selector, BorderStyle value]
        { get { this._WFListView.BorderStyle = (System.Windows.Forms.BorderStyle)value; return this; } }

        /// <summary>
        /// Pairs with the ItemCheck and ItemChecked event indexers. Check marks belong to native
        /// rows, and UpdateItems replaces every row with new, unchecked ones.
        /// </summary>
        public override ListView this[CheckBoxesProperty selector, bool value]
        { get { this._WFListView.CheckBoxes = value; return this; } }

        /// <summary>
        /// Takes a native item, which must come from this list's current Items. UpdateItems
        /// recreates every row, so an item obtained before a rebuild no longer belongs to the list.
        /// </summary>
        public override ListView this[FocusedItemProperty selector, System.Windows.Forms.ListViewItem value]
        { get { this._WFListView.FocusedItem = value; return this; } }

        public override ListView this[ForeColorProperty selector, System.Drawing.Color value]
        { get { this._WFListView.ForeColor = value; return this; } }

        public override ListView this[FullRowSelectProperty selector, bool value]
        { get { this._WFListView.FullRowSelect = value; return this; } }

        public override ListView this[GridLinesProperty selector, bool value]
        { get { this._WFListView.GridLines = value; return this; } }

        public override ListView this[HeaderStyleProperty selector, ColumnHeaderStyle value]
        { get { this._WFListView.HeaderStyle = (System.Windows.Forms.ColumnHeaderStyle)value; return this; } }

        public override ListView this[HideSelectionProperty selector, bool value]
        { get { this._WFListView.HideSelection = value; return this; } }

        public override ListView this[HotTrackingProperty selector, bool value]
        { get { this._WFListView.HotTracking = value; return this; } }

        public override ListView this[HoverSelectionProperty selector, bool value]
        { get { this._WFListView.HoverSelection = value; return this; } }

        public override ListView this[LabelEditProperty selector, bool value]
        { get { this._WFListView.LabelEdit = value; return this; } }

        public override ListView this[LabelWrapProperty selector, bool value]
        { get { this._WFListView.LabelWrap = value; return this; } }

        /// <summary>
        /// Image lists only affect rows that name an image. UpdateItems copies only text, colours
        /// and fonts, so the rows it builds show no image from this list.
        /// </summary>
        public override ListView this[LargeImageListProperty selector, System.Windows.Forms.ImageList value]
        { get { this._WFListView.LargeImageList = value; return this; } }

        /// <summary>
        /// Assigning a comparer sorts the existing native rows. From then on, native indices stop
        /// lining up with base.Items, as described in the UpdateItems row loop.
        /// </summary>
        public override ListView this[ListViewItemSorterProperty selector, System.Collections.IComparer value]
        { get { this._WFListView.ListViewItemSorter = value; return this; } }

        /// <summary>
        /// Even with this on, UpdateControlFromInputValue still leaves exactly one selected row,
        /// because it clears the selection before adding.
        /// </summary>
        public override ListView this[MultiSelectProperty selector, bool value]
        { get { this._WFListView.MultiSelect = value; return this; } }

        /// <summary>
        /// With owner drawing on, rows and headers are painted by handlers attached through the
        /// DrawItem, DrawSubItem and DrawColumnHeader indexers. The colours and fonts UpdateItems
        /// copies show only if those handlers use them or ask for default drawing.
        /// </summary>
        public override ListView this[OwnerDrawProperty selector, bool value]
        { get { this._WFListView.OwnerDraw = value; return this; } }

        public override ListView this[RightToLeftLayoutProperty selector, bool value]
        { get { this._WFListView.RightToLeftLayout = value; return this; } }

        public override ListView this[ScrollableProperty selector, bool value]
        { get { this._WFListView.Scrollable = value; return this; } }

        /// <summary>
        /// UpdateItems assigns no group to the rows it builds, whatever this is set to.
        /// </summary>
        public override ListView this[ShowGroupsProperty selector, bool value]
        { get { this._WFListView.ShowGroups = value; return this; } }

        public override ListView this[SmallImageListProperty selector, System.Windows.Forms.ImageList value]
        { get { this._WFListView.SmallImageList = value; return this; } }

        public override ListView this[ShowItemToolTipsProperty selector, bool value]
        { get { this._WFListView.ShowItemToolTips = value; return this; } }

        /// <summary>
        /// Any order other than None also makes Windows Forms sort the rows as UpdateItems inserts
        /// them.
        /// </summary>
        public override ListView this[SortingProperty selector, SortOrder value]
        { get { this._WFListView.Sorting = (System.Windows.Forms.SortOrder)value; return this; } }

        public override ListView this[StateImageListProperty selector, System.Windows.Forms.ImageList value]
        { get { this._WFListView.StateImageList = value; return this; } }

        public override ListView this[TextProperty selector, string value]
        { get { this._WFListView.Text = value; return this; } }

        public override ListView this[TileSizeProperty selector, System.Drawing.Size value]
        { get { this._WFListView.TileSize = value; return this; } }

        /// <summary>
        /// The same rule applies as for FocusedItem: only a row from the current native Items fits
        /// here, and a rebuild by UpdateItems makes earlier references stale.
        /// </summary>
        public override ListView this[TopItemProperty selector, System.Windows.Forms.ListViewItem value]
        { get { this._WFListView.TopItem = value; return this; } }

        public override ListView this[UseCompatibleStateImageBehaviorProperty selector, bool value]
        { get { this._WFListView.UseCompatibleStateImageBehavior = value; return this; } }

        /// <summary>
        /// UpdateItems resets View to Details whenever Header is non-null, so a view chosen here
        /// lasts only until the next rebuild that has a header.
        /// </summary>
        public override ListView this[ViewProperty selector, View value]
        { get { this._WFListView.View = (System.Windows.Forms.View)value; return this; } }

        public override ListView this[VirtualListSizeProperty selector, int value]
        { get { this._WFListView.VirtualListSize = value; return this; } }

        /// <summary>
        /// Virtual mode gets its rows from VirtualListSize and a RetrieveVirtualItem handler.
        /// Windows Forms rejects Items.Clear and Items.Add in this mode, and UpdateItems uses both,
        /// so UpdateItems only works while this is off.
        /// </summary>
        public override ListView this[VirtualModeProperty selector, bool value]
        { get { this._WFListView.VirtualMode = value; return this; } }

        public override ListView this[PaddingProperty selector, System.Windows.Forms.Padding value]
        { get { this._WFListView.Padding = value; return this; } }

        public override ListView this[AccessibleDefaultActionDescriptionProperty selector, string value]
        { get { this._WFListView.AccessibleDefaultActionDescription = value; return this; } }

        public override ListView this[AccessibleDescriptionProperty selector, string value]
        { get { this._WFListView.AccessibleDescription = value; return this; } }

        public override ListView this[AccessibleNameProperty selector, string value]
        { get { this._WFListView.AccessibleName = value; return this; } }

        public override ListView this[AccessibleRoleProperty selector, AccessibleRole value]
        { get { this._WFListView.AccessibleRole = (System.Windows.Forms.AccessibleRole)value; return this; } }

        public override ListView this[AllowDropProperty selector, bool value]
        { get { this._WFListView.AllowDrop = value; return this; } }

        /// <summary>
        /// Anchor and Dock exclude each other in Windows Forms. Setting an anchor clears the Fill
        /// dock from the constructor, and setting Dock later resets the anchor.
        /// </summary>
        public override ListView this[AnchorProperty selector, AnchorStyles value]
        { get { this._WFListView.Anchor = (System.Windows.Forms.AnchorStyles)value; return this; } }

        public override ListView this[AutoSizeProperty selector, bool value]
        { get { this._WFListView.AutoSize = value; return this; } }

        public override ListView this[AutoScrollOffsetProperty selector, System.Drawing.Point value]
        { get { this._WFListView.AutoScrollOffset = value; return this; } }

        public override ListView this[BackgroundImageProperty selector, System.Drawing.Image value]
        { get { this._WFListView.BackgroundImage = value; return this; } }

        public override ListView this[BindingContextProperty selector, System.Windows.Forms.BindingContext value]
        { get { this._WFListView.BindingContext = value; return this; } }

        public override ListView this[BoundsProperty selector, System.Drawing.Rectangle value]
        { get { this._WFListView.Bounds = value; return this; } }

        public override ListView this[CaptureProperty selector, bool value]
        { get { this._WFListView.Capture = value; return this; } }

        public override ListView this[CausesValidationProperty selector, bool value]
        { get { this._WFListView.CausesValidation = value; return this; } }

        public override ListView this[ClientSizeProperty selector, System.Drawing.Size value]
        { get { this._WFListView.ClientSize = value; return this; } }

        public override ListView this[ContextMenuProperty selector, System.Windows.Forms.ContextMenu value]
        { get { this._WFListView.ContextMenu = value; return this; } }

        public override ListView this[ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value]
        { get { this._WFListView.ContextMenuStrip = value; return this; } }

        public override ListView this[CursorProperty selector, System.Windows.Forms.Cursor value]
        { get { this._WFListView.Cursor = value; return this; } }

        /// <summary>
        /// Replaces the Fill set in the constructor. With None, positions and sizes given through
        /// Location, Size or Bounds are no longer overridden by the parent's docking layout.
        /// </summary>
        public override ListView this[DockProperty selector, DockStyle value]
        { get { this._WFListView.Dock = (System.Windows.Forms.DockStyle)value; return this; } }

        /// <summary>
        /// Sets the same native property that IsEnabled forwards to, so either route leaves the
        /// control in the same state.
        /// </summary>
        public override ListView this[EnabledProperty selector, bool value]
        { get { this._WFListView.Enabled = value; return this; } }

        public override ListView this[FontProperty selector, System.Drawing.Font value]
        { get { this._WFListView.Font = value; return this; } }

        public override ListView this[HeightProperty selector, int value]
        { get { this._WFListView.Height = value; return this; } }

        public override ListView this[IsAccessibleProperty selector, bool value]
        { get { this._WFListView.IsAccessible = value; return this; } }

        public override ListView this[LeftProperty selector, int value]
        { get { this._WFListView.Left = value; return this; } }

        public override ListView this[LocationProperty selector, System.Drawing.Point value]
        { get { this._WFListView.Location = value; return this; } }

        public override ListView this[MarginProperty selector, System.Windows.Forms.Padding value]
        { get { this._WFListView.Margin = value; return this; } }

        public override ListView this[MaximumSizeProperty selector, System.Drawing.Size value]
        { get { this._WFListView.MaximumSize = value; return this; } }

        public override ListView this[MinimumSizeProperty selector, System.Drawing.Size value]
        { get { this._WFListView.MinimumSize = value; return this; } }

        public override ListView this[NameProperty selector, string value]
        { get { this._WFListView.Name = value; return this; } }

        /// <summary>
        /// Assigning a parent adds the native control, not this wrapper, to that parent's Controls
        /// collection.
        /// </summary>
        public override ListView this[ParentProperty selector, System.Windows.Forms.Control value]
        { get { this._WFListView.Parent = value; return this; } }

        public override ListView this[RegionProperty selector, System.Drawing.Region value]
        { get { this._WFListView.Region = value; return this; } }

        public override ListView this[RightToLeftProperty selector, RightToLeft value]
        { get { this._WFListView.RightToLeft = (System.Windows.Forms.RightToLeft)value; return this; } }

        public override ListView this[SiteProperty selector, System.ComponentModel.ISite value]
        { get { this._WFListView.Site = value; return this; } }
        
        public override ListView this[SizeProperty selector, System.Drawing.Size value]
        { get { this._WFListView.Size = value; return this; } }

        public override ListView this[TabIndexProperty selector, int value]
        { get { this._WFListView.TabIndex = value; return this; } }

        public override ListView this[TabStopProperty selector, bool value]
        { get { this._WFListView.TabStop = value; return this; } }

        /// <summary>
        /// The tag is stored on the native control, not on this wrapper. Handlers attached below
        /// receive the native control as sender and can read the tag from there.
        /// </summary>
        public override ListView this[TagProperty selector, object value]
        { get { this._WFListView.Tag = value; return this; } }

        public override ListView this[TopProperty selector, int value]
        { get { this._WFListView.Top = value; return this; } }

        public override ListView this[UseWaitCursorProperty selector, bool value]
        { get { this._WFListView.UseWaitCursor = value; return this; } }

        public override ListView this[VisibleProperty selector, bool value]
        { get { this._WFListView.Visible = value; return this; } }

        public override ListView this[WidthProperty selector, int value]
        { get { this._WFListView.Width = value; return this; } }

        public override ListView this[WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value]
        { get { this._WFListView.WindowTarget = value; return this; } }

        public override ListView this[ImeModeProperty selector, ImeMode value]
        { get { this._WFListView.ImeMode = (System.Windows.Forms.ImeMode)value; return this; } }
    

        #endregion

        #region Event properties

        /// <summary>
        /// Every event indexer below follows this pattern. A null handler is ignored. Each access
        /// adds one more subscription, so reading the same indexer twice with one handler makes it
        /// run twice per event, and nothing in this class removes a handler. The sender these
        /// handlers receive is the native list view, not this wrapper.
        /// </summary>
        public override ListView this[BackgroundImageLayoutChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.BackgroundImageLayoutChanged += value;
                return this;
            }
        }

        public override ListView this[RightToLeftLayoutChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.RightToLeftLayoutChanged += value;
                return this;
            }
        }

        public override ListView this[TextChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.TextChanged += value;
                return this;
            }
        }

        /// <summary>
        /// Label edits change only the native row's text. UpdateItems reads from base.Items, so a
        /// rebuild restores the base text unless a handler here copies the edit back.
        /// </summary>
        public override ListView this[AfterLabelEditEvent selector, System.Windows.Forms.LabelEditEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.AfterLabelEdit += value;
                return this;
            }
        }

        public override ListView this[BeforeLabelEditEvent selector, System.Windows.Forms.LabelEditEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.BeforeLabelEdit += value;
                return this;
            }
        }

        /// <summary>
        /// Raised only in virtual mode; see the VirtualModeProperty indexer.
        /// </summary>
        public override ListView this[CacheVirtualItemsEvent selector, System.Windows.Forms.CacheVirtualItemsEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.CacheVirtualItems += value;
                return this;
            }
        }

        /// <summary>
        /// e.Column is a native column index. With columns built from Header, column 0 holds the
        /// row text and column j+1 holds base sub-item j.
        /// </summary>
        public override ListView this[ColumnClickEvent selector, System.Windows.Forms.ColumnClickEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ColumnClick += value;
                return this;
            }
        }

        public override ListView this[ColumnReorderedEvent selector, System.Windows.Forms.ColumnReorderedEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ColumnReordered += value;
                return this;
            }
        }

        public override ListView this[ColumnWidthChangedEvent selector, System.Windows.Forms.ColumnWidthChangedEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ColumnWidthChanged += value;
                return this;
            }
        }

        public override ListView this[ColumnWidthChangingEvent selector, System.Windows.Forms.ColumnWidthChangingEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ColumnWidthChanging += value;
                return this;
            }
        }

        /// <summary>
        /// Raised only while OwnerDraw is on.
        /// </summary>
        public override ListView this[DrawColumnHeaderEvent selector, System.Windows.Forms.DrawListViewColumnHeaderEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.DrawColumnHeader += value;
                return this;
            }
        }

        public override ListView this[DrawItemEvent selector, System.Windows.Forms.DrawListViewItemEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.DrawItem += value;
                return this;
            }
        }

        public override ListView this[DrawSubItemEvent selector, System.Windows.Forms.DrawListViewSubItemEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.DrawSubItem += value;
                return this;
            }
        }

        public override ListView this[ItemActivateEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ItemActivate += value;
                return this;
            }
        }

        /// <summary>
        /// e.Index is a native row index. It matches a position in base.Items only while no sorting
        /// reorders the rows.
        /// </summary>
        public override ListView this[ItemCheckEvent selector, System.Windows.Forms.ItemCheckEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ItemCheck += value;
                return this;
            }
        }

        public override ListView this[ItemCheckedEvent selector, System.Windows.Forms.ItemCheckedEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ItemChecked += value;
                return this;
            }
        }

        public override ListView this[ItemDragEvent selector, System.Windows.Forms.ItemDragEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ItemDrag += value;
                return this;
            }
        }

        public override ListView this[ItemMouseHoverEvent selector, System.Windows.Forms.ListViewItemMouseHoverEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ItemMouseHover += value;
                return this;
            }
        }

        /// <summary>
        /// Raised once for each row that gains or loses selection. It runs alongside the
        /// constructor's SelectedIndexChanged hook, which reports only the first selected index.
        /// </summary>
        public override ListView this[ItemSelectionChangedEvent selector, System.Windows.Forms.ListViewItemSelectionChangedEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ItemSelectionChanged += value;
                return this;
            }
        }

        public override ListView this[PaddingChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.PaddingChanged += value;
                return this;
            }
        }

        public override ListView this[PaintEvent selector, System.Windows.Forms.PaintEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.Paint += value;
                return this;
            }
        }

        /// <summary>
        /// In virtual mode, a handler must set e.Item for each requested index. This takes the
        /// place of the rows UpdateItems would otherwise supply.
        /// </summary>
        public override ListView this[RetrieveVirtualItemEvent selector, System.Windows.Forms.RetrieveVirtualItemEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.RetrieveVirtualItem += value;
                return this;
            }
        }

        public override ListView this[SearchForVirtualItemEvent selector, System.Windows.Forms.SearchForVirtualItemEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.SearchForVirtualItem += value;
                return this;
            }
        }

        /// <summary>
        /// Adds a handler alongside the constructor's own. Both run on each change, the
        /// constructor's first because it was attached earlier, so the index has already gone to
        /// UpdateInputValues by the time this one runs.
        /// </summary>
        public override ListView this[SelectedIndexChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.SelectedIndexChanged += value;
                return this;
            }
        }

        public override ListView this[VirtualItemsSelectionRangeChangedEvent selector, System.Windows.Forms.ListViewVirtualItemsSelectionRangeChangedEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.VirtualItemsSelectionRangeChanged += value;
                return this;
            }
        }

        public override ListView this[AutoSizeChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.AutoSizeChanged += value;
                return this;
            }
        }

        public override ListView this[BackColorChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.BackColorChanged += value;
                return this;
            }
        }

        public override ListView this[BackgroundImageChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.BackgroundImageChanged += value;
                return this;
            }
        }

        public override ListView this[BindingContextChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.BindingContextChanged += value;
                return this;
            }
        }

        public override ListView this[CausesValidationChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.CausesValidationChanged += value;
                return this;
            }
        }

        public override ListView this[ClientSizeChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ClientSizeChanged += value;
                return this;
            }
        }

        public override ListView this[ContextMenuChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ContextMenuChanged += value;
                return this;
            }
        }

        public override ListView this[ContextMenuStripChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ContextMenuStripChanged += value;
                return this;
            }
        }

        public override ListView this[CursorChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.CursorChanged += value;
                return this;
            }
        }

        public override ListView this[DockChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.DockChanged += value;
                return this;
            }
        }

        /// <summary>
        /// Fires for changes made through IsEnabled as well as through EnabledProperty, since both
        /// set the same native property.
        /// </summary>
        public override ListView this[EnabledChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.EnabledChanged += value;
                return this;
            }
        }

        public override ListView this[FontChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.FontChanged += value;
                return this;
            }
        }

        public override ListView this[ForeColorChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ForeColorChanged += value;
                return this;
            }
        }

        public override ListView this[LocationChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.LocationChanged += value;
                return this;
            }
        }

        public override ListView this[MarginChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.MarginChanged += value;
                return this;
            }
        }

        public override ListView this[RegionChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.RegionChanged += value;
                return this;
            }
        }

        public override ListView this[RightToLeftChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.RightToLeftChanged += value;
                return this;
            }
        }

        public override ListView this[SizeChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.SizeChanged += value;
                return this;
            }
        }

        public override ListView this[TabIndexChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.TabIndexChanged += value;
                return this;
            }
        }

        public override ListView this[TabStopChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.TabStopChanged += value;
                return this;
            }
        }

        public override ListView this[VisibleChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.VisibleChanged += value;
                return this;
            }
        }

        public override ListView this[ClickEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.Click += value;
                return this;
            }
        }

        public override ListView this[ControlAddedEvent selector, System.Windows.Forms.ControlEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ControlAdded += value;
                return this;
            }
        }

        public override ListView this[ControlRemovedEvent selector, System.Windows.Forms.ControlEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ControlRemoved += value;
                return this;
            }
        }

        public override ListView this[DragDropEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.DragDrop += value;
                return this;
            }
        }

        public override ListView this[DragEnterEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.DragEnter += value;
                return this;
            }
        }

        public override ListView this[DragOverEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.DragOver += value;
                return this;
            }
        }

        public override ListView this[DragLeaveEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.DragLeave += value;
                return this;
            }
        }

        public override ListView this[GiveFeedbackEvent selector, System.Windows.Forms.GiveFeedbackEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.GiveFeedback += value;
                return this;
            }
        }

        /// <summary>
        /// A handler added after the native handle already exists is not called for that earlier
        /// creation, so it must be attached before the control is first shown.
        /// </summary>
        public override ListView this[HandleCreatedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.HandleCreated += value;
                return this;
            }
        }

        public override ListView this[HandleDestroyedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.HandleDestroyed += value;
                return this;
            }
        }

        public override ListView this[HelpRequestedEvent selector, System.Windows.Forms.HelpEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.HelpRequested += value;
                return this;
            }
        }

        public override ListView this[InvalidatedEvent selector, System.Windows.Forms.InvalidateEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.Invalidated += value;
                return this;
            }
        }

        public override ListView this[QueryContinueDragEvent selector, System.Windows.Forms.QueryContinueDragEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.QueryContinueDrag += value;
                return this;
            }
        }

        public override ListView this[QueryAccessibilityHelpEvent selector, System.Windows.Forms.QueryAccessibilityHelpEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.QueryAccessibilityHelp += value;
                return this;
            }
        }

        public override ListView this[DoubleClickEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.DoubleClick += value;
                return this;
            }
        }

        public override ListView this[EnterEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.Enter += value;
                return this;
            }
        }

        public override ListView this[GotFocusEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.GotFocus += value;
                return this;
            }
        }

        /// <summary>
        /// Arrow keys move the native selection, which also runs the constructor's
        /// SelectedIndexChanged hook. Keyboard picks therefore reach UpdateInputValues the same way
        /// mouse picks do.
        /// </summary>
        public override ListView this[KeyDownEvent selector, System.Windows.Forms.KeyEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.KeyDown += value;
                return this;
            }
        }

        public override ListView this[KeyPressEvent selector, System.Windows.Forms.KeyPressEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.KeyPress += value;
                return this;
            }
        }

        public override ListView this[KeyUpEvent selector, System.Windows.Forms.KeyEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.KeyUp += value;
                return this;
            }
        }

        public override ListView this[LayoutEvent selector, System.Windows.Forms.LayoutEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.Layout += value;
                return this;
            }
        }

        public override ListView this[LeaveEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.Leave += value;
                return this;
            }
        }

        public override ListView this[LostFocusEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.LostFocus += value;
                return this;
            }
        }

        public override ListView this[MouseClickEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.MouseClick += value;
                return this;
            }
        }

        public override ListView this[MouseDoubleClickEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.MouseDoubleClick += value;
                return this;
            }
        }

        public override ListView this[MouseCaptureChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.MouseCaptureChanged += value;
                return this;
            }
        }

        public override ListView this[MouseDownEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.MouseDown += value;
                return this;
            }
        }

        public override ListView this[MouseEnterEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.MouseEnter += value;
                return this;
            }
        }

        public override ListView this[MouseLeaveEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.MouseLeave += value;
                return this;
            }
        }

        public override ListView this[MouseHoverEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.MouseHover += value;
                return this;
            }
        }

        public override ListView this[MouseMoveEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.MouseMove += value;
                return this;
            }
        }

        public override ListView this[MouseUpEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.MouseUp += value;
                return this;
            }
        }

        public override ListView this[MouseWheelEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.MouseWheel += value;
                return this;
            }
        }

        public override ListView this[MoveEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.Move += value;
                return this;
            }
        }

        public override ListView this[PreviewKeyDownEvent selector, System.Windows.Forms.PreviewKeyDownEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.PreviewKeyDown += value;
                return this;
            }
        }

        /// <summary>
        /// While Dock stays Fill, the parent's layout resizes the list, so this also fires whenever
        /// the parent changes size.
        /// </summary>
        public override ListView this[ResizeEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.Resize += value;
                return this;
            }
        }

        public override ListView this[ChangeUICuesEvent selector, System.Windows.Forms.UICuesEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ChangeUICues += value;
                return this;
            }
        }

        public override ListView this[StyleChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.StyleChanged += value;
                return this;
            }
        }

        public override ListView this[SystemColorsChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.SystemColorsChanged += value;
                return this;
            }
        }

        /// <summary>
        /// Setting e.Cancel to true keeps focus on the list.
        /// </summary>
        public override ListView this[ValidatingEvent selector, System.ComponentModel.CancelEventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.Validating += value;
                return this;
            }
        }

        public override ListView this[ValidatedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.Validated += value;
                return this;
            }
        }

        public override ListView this[ParentChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ParentChanged += value;
                return this;
            }
        }

        public override ListView this[ImeModeChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.ImeModeChanged += value;
                return this;
            }
        }

        /// <summary>
        /// Raised when the native control is disposed. _WFListView is not reset, so Control still
        /// returns the disposed instance afterwards.
        /// </summary>
        public override ListView this[DisposedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                    this._WFListView.Disposed += value;
                return this;
            }
        }
        #endregion
    }
}
