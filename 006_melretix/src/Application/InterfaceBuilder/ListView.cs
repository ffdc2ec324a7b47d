/*
 * Declares an abstract list control that is configured through chained indexers. Each indexer
 * takes a selector object and a value and returns a ListView, so the next pair of brackets applies
 * to the result, as in list[ListView.View, View.Details][ListView.GridLines, true]. The selectors
 * are shared static instances of empty nested classes. Only their type matters: it steers overload
 * resolution to the matching indexer, and concrete subclasses implement the abstract indexers that
 * apply each setting. AddSubControl routes a Header and the list items into fields. Triggers
 * registered through an indexer fire OnPopulateTriggerSet, which runs the populate handlers first
 * and then the subclass's UpdateItems.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using melretix.Application.InterfaceBuilder.Collections;

namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// Concrete subclasses must implement UpdateItems and every abstract indexer in the properties
    /// region. The members with bodies here cover the sizing shortcuts, input values, populate
    /// handlers and triggers, and the routing of sub-controls into Header and Items.
    /// </summary>
    public abstract class ListView : Control, IUpdatebleItems, ICompositeControl
    {
        /// <summary>
        /// Runs at the end of every trigger-driven populate cycle, after the populate handlers have
        /// run. Whatever those handlers changed is therefore already in place when this is called.
        /// The implementation lives in the subclass.
        /// </summary>
        public abstract void UpdateItems();

        /// <summary>
        /// Holds the triggers registered through this[Trigger]. It is built by a field initializer,
        /// which runs before the constructor body. The collection is therefore never null when the
        /// constructor subscribes to its TriggerSet event.
        /// </summary>
        private TriggerCollection PopulateTriggers = new TriggerCollection();

        /// <summary>
        /// The only constructor in this type. Its single job is to connect the trigger collection
        /// to the populate cycle. Subclasses reach it implicitly, so every instance has the
        /// subscription in place before any trigger can be added.
        /// </summary>
        public ListView()
        {
            // Because the handler is attached to the collection, not to individual triggers,
            // triggers added later through this[Trigger] feed into the same handler with no extra
            // wiring. This relies on the collection raising TriggerSet for its members.
            PopulateTriggers.TriggerSet += OnPopulateTriggerSet;
        }

        /// <summary>
        /// Runs the populate cycle. The registered populate handlers run first and receive this
        /// list, then UpdateItems runs. An override that does not call the base version skips both
        /// steps, so the list is no longer populated or refreshed when a trigger fires.
        /// </summary>
        protected virtual void OnPopulateTriggerSet()
        {
            // The delegate field stays null until the first this[PopulateListViewEventHandler]
            // call. Invoking a null delegate throws NullReferenceException, so this check lets a
            // list with triggers but no handlers still reach UpdateItems.
            if (PopulateEventHandler != null)
                PopulateEventHandler(this);
            // This call is outside the null check, so UpdateItems runs on every trigger whether or
            // not any populate handler is registered.
            UpdateItems();
        }

        /// <summary>
        /// A shortcut for giving the control a fixed size. For example, list[200, 100] expands to
        /// AutoSize false, then Dock None, then Size 200×100. The overload is chosen by arity: two
        /// ints land here and four land on the x, y, width, height indexer below.
        /// </summary>
        public virtual ListView this[int width, int height]
        {
            // Each bracket is applied to the ListView returned by the previous one, so the steps
            // run left to right. Names such as AutoSize, Dock and Size resolve to this class's
            // static selector properties, not to inherited instance members. Turning auto-sizing
            // off and docking to None before setting Size keeps those settings from overriding the
            // explicit size.
            get { return this[AutoSize, false][Dock, DockStyle.None][Size, new Size(width, height)]; }
        }

        /// <summary>
        /// Like the two-int shortcut, but it also places the control. For example, list[10, 20,
        /// 200, 100] sets AutoSize false, Dock None, Location (10, 20) and Size 200×100, in that
        /// order.
        /// </summary>
        public virtual ListView this[int x, int y, int width, int height]
        {
            get
            {
                // Location is set after Dock is cleared, so docking does not reposition the
                // control away from the given point. Size comes last, as in the two-int form.
                return this[AutoSize, false][Dock, DockStyle.None]
                    [Location, new Point(x, y)][Size, new Size(width, height)];
            }
        }

        /// <summary>
        /// Registers an input value through AddInputValue and returns this list for chaining. The
        /// indexer has a side effect in its getter, so each evaluation registers the value again.
        /// An indexer access on its own is not a valid C# statement, so the chain must sit inside
        /// an expression such as an assignment or an argument.
        /// </summary>
        public virtual ListView this[IntegerValue inputValue]
        {
            get
            {
                // The registration happens before the return, so the value is recorded even if the
                // caller discards the returned reference.
                AddInputValue(inputValue);
                // Returns this instance directly rather than a new object, so every link in a
                // chain configures the same control.
                return this;
            }
        }

        /// <summary>
        /// Sets the callback that InputValueChangedHandler holds. The delegate type takes no
        /// arguments, so the callback is not told which value changed.
        /// </summary>
        public virtual ListView this[ParameterlessEventHandler inputValueChanged]
        {
            get
            {
                // Plain assignment, not +=. A second call replaces the earlier handler instead of
                // adding to it, which differs from how populate handlers accumulate.
                InputValueChangedHandler = inputValueChanged;
                return this;
            }
        }

        /// <summary>
        /// A multicast delegate that holds every populate handler. It is null until the first
        /// registration, which is why OnPopulateTriggerSet checks it before invoking.
        /// </summary>
        private PopulateListViewEventHandler PopulateEventHandler;
        /// <summary>
        /// Adds a populate handler that OnPopulateTriggerSet calls with this list each time a
        /// trigger fires, before UpdateItems runs.
        /// </summary>
        public virtual ListView this[PopulateListViewEventHandler populate]
        {
            get
            {
                // += appends, so handlers accumulate and run in the order they were registered.
                // Registering the same delegate twice makes it run twice per trigger.
                PopulateEventHandler += populate;
                return this;
            }
        }

        /// <summary>
        /// Adds a trigger that starts the populate cycle when it fires. Reading this indexer again
        /// with the same trigger calls Add again. Whether that duplicates the trigger depends on
        /// TriggerCollection.
        /// </summary>
        public virtual ListView this[Trigger populateTrigger]
        {
            get
            {
                // Any further wiring happens inside the collection. The constructor's TriggerSet
                // subscription is what ties an added trigger to OnPopulateTriggerSet.
                PopulateTriggers.Add(populateTrigger);
                return this;
            }
        }

        /// <summary>
        /// Set by AddSubControl when a Header sub-control arrives. It stays null if none is ever
        /// added, so readers must allow for that. If several headers are added, the last one wins.
        /// The field is public and can also be assigned directly.
        /// </summary>
        public Header Header = null;

        /// <summary>
        /// The backing list behind Items, created with the instance, so Items is never null.
        /// </summary>
        private System.Collections.Generic.List<ListViewItem> _items = new System.Collections.Generic.List<ListViewItem>();

        /// <summary>
        /// Returns the same mutable list each time, with no copy. Callers and AddSubControl all
        /// change this one list, and there is no setter to replace it.
        /// </summary>
        public System.Collections.Generic.List<ListViewItem> Items
        {
            get { return _items; }
        }

        /// <summary>
        /// Routes a sub-control by its runtime type. A Header is stored in the Header field, a
        /// ListViewItem is appended to Items, and anything else goes to OnUnknownSubControl.
        /// </summary>
        public void AddSubControl(SubControl subControl)
        {
            // The Header test comes first. A sub-control that is a Header is stored there and
            // never reaches the item check, even if it also matched ListViewItem.
            if (subControl is Header)
            {
                // The is test above has already succeeded, so as cannot produce null here. An
                // earlier header is overwritten.
                Header = subControl as Header;
                return;
            }
            // The is operator returns false for null, so a null sub-control fails both type tests
            // and falls through to OnUnknownSubControl.
            if (subControl is ListViewItem)
            {
                // Appended with no duplicate check, so adding the same item twice makes it appear
                // twice in Items.
                Items.Add(subControl as ListViewItem);
                return;
            }
            // The fallback for any other sub-control type, including null. How it is handled is
            // decided by OnUnknownSubControl.
            OnUnknownSubControl(subControl);
        }

        #region properties

        /// <summary>
        /// Each abstract indexer pairs one selector type with the value type of the setting or
        /// event it represents, and returns a ListView so calls chain. The selector argument
        /// carries no data: its compile-time type alone picks the overload, so
        /// list[ListView.CheckBoxes, true] can only reach this CheckBoxesProperty/bool pair.
        /// Subclasses decide how each value is applied.
        /// </summary>
        public abstract ListView this[ActivationProperty selector, ItemActivation value]
        { get; }
        public abstract ListView this[AlignmentProperty selector, ListViewAlignment value]
        { get; }
        public abstract ListView this[AllowColumnReorderProperty selector, bool value]
        { get; }
        public abstract ListView this[AutoArrangeProperty selector, bool value]
        { get; }
        public abstract ListView this[BackColorProperty selector, Color value]
        { get; }
        public abstract ListView this[BackgroundImageLayoutProperty selector, ImageLayout value]
        { get; }
        public abstract ListView this[BackgroundImageTiledProperty selector, bool value]
        { get; }
        public abstract ListView this[BorderStyleProperty selector, BorderStyle value]
        { get; }
        public abstract ListView this[CheckBoxesProperty selector, bool value]
        { get; }
        /// <summary>
        /// The value is the Windows Forms item type, written out in full, not the ListViewItem type
        /// that AddSubControl collects in Items.
        /// </summary>
        public abstract ListView this[FocusedItemProperty selector, System.Windows.Forms.ListViewItem value]
        { get; }
        public abstract ListView this[ForeColorProperty selector, Color value]
        { get; }
        public abstract ListView this[FullRowSelectProperty selector, bool value]
        { get; }
        public abstract ListView this[GridLinesProperty selector, bool value]
        { get; }
        public abstract ListView this[HeaderStyleProperty selector, ColumnHeaderStyle value]
        { get; }
        public abstract ListView this[HideSelectionProperty selector, bool value]
        { get; }
        public abstract ListView this[HotTrackingProperty selector, bool value]
        { get; }
        public abstract ListView this[HoverSelectionProperty selector, bool value]
        { get; }
        public abstract ListView this[LabelEditProperty selector, bool value]
        { get; }
        public abstract ListView this[LabelWrapProperty selector, bool value]
        { get; }
        /// <summary>
        /// Takes a Windows Forms ImageList. The small and state image list indexers below accept
        /// the same type and are distinguished only by their selector.
        /// </summary>
        public abstract ListView this[LargeImageListProperty selector, System.Windows.Forms.ImageList value]
        { get; }
        /// <summary>
        /// Accepts any non-generic IComparer, so the comparer is typed as object comparisons.
        /// Sorting direction is set separately through the Sorting selector with a SortOrder.
        /// </summary>
        public abstract ListView this[ListViewItemSorterProperty selector, System.Collections.IComparer value]
        { get; }
        public abstract ListView this[MultiSelectProperty selector, bool value]
        { get; }
        public abstract ListView this[OwnerDrawProperty selector, bool value]
        { get; }
        public abstract ListView this[RightToLeftLayoutProperty selector, bool value]
        { get; }
        public abstract ListView this[ScrollableProperty selector, bool value]
        { get; }
        public abstract ListView this[ShowGroupsProperty selector, bool value]
        { get; }
        public abstract ListView this[SmallImageListProperty selector, System.Windows.Forms.ImageList value]
        { get; }
        public abstract ListView this[ShowItemToolTipsProperty selector, bool value]
        { get; }
        public abstract ListView this[SortingProperty selector, SortOrder value]
        { get; }
        public abstract ListView this[StateImageListProperty selector, System.Windows.Forms.ImageList value]
        { get; }
        public abstract ListView this[TextProperty selector, string value]
        { get; }
        public abstract ListView this[TileSizeProperty selector, System.Drawing.Size value]
        { get; }
        /// <summary>
        /// Like FocusedItem, this takes the fully qualified Windows Forms item type.
        /// </summary>
        public abstract ListView this[TopItemProperty selector, System.Windows.Forms.ListViewItem value]
        { get; }
        public abstract ListView this[UseCompatibleStateImageBehaviorProperty selector, bool value]
        { get; }
        /// <summary>
        /// The View selector and the View enum share a name. In the parameter list, View is the
        /// System.Windows.Forms enum type. In expressions inside this class, View means the static
        /// selector property declared below.
        /// </summary>
        public abstract ListView this[ViewProperty selector, View value]
        { get; }
        /// <summary>
        /// Takes a plain int. Because the selector type differs, list[ListView.VirtualListSize, 50]
        /// cannot be confused with Height, Left, Top, Width or TabIndex, which also take ints.
        /// </summary>
        public abstract ListView this[VirtualListSizeProperty selector, int value]
        { get; }
        public abstract ListView this[VirtualModeProperty selector, bool value]
        { get; }
        public abstract ListView this[PaddingProperty selector, Padding value]
        { get; }
        public abstract ListView this[AccessibleDefaultActionDescriptionProperty selector, string value]
        { get; }
        public abstract ListView this[AccessibleDescriptionProperty selector, string value]
        { get; }
        public abstract ListView this[AccessibleNameProperty selector, string value]
        { get; }
        public abstract ListView this[AccessibleRoleProperty selector, AccessibleRole value]
        { get; }
        public abstract ListView this[AllowDropProperty selector, bool value]
        { get; }
        public abstract ListView this[AnchorProperty selector, AnchorStyles value]
        { get; }
        /// <summary>
        /// The two sizing shortcuts near the top call this with false before applying a size.
        /// </summary>
        public abstract ListView this[AutoSizeProperty selector, bool value]
        { get; }
        public abstract ListView this[AutoScrollOffsetProperty selector, Point value]
        { get; }
        public abstract ListView this[BackgroundImageProperty selector, Image value]
        { get; }
        public abstract ListView this[BindingContextProperty selector, BindingContext value]
        { get; }
        /// <summary>
        /// Takes a whole Rectangle. This overlaps with the separate Location, Size, Left, Top,
        /// Width and Height selectors. When several of them appear in one chain, the left-to-right
        /// order decides which value is applied last.
        /// </summary>
        public abstract ListView this[BoundsProperty selector, Rectangle value]
        { get; }
        public abstract ListView this[CaptureProperty selector, bool value]
        { get; }
        public abstract ListView this[CausesValidationProperty selector, bool value]
        { get; }
        public abstract ListView this[ClientSizeProperty selector, Size value]
        { get; }
        public abstract ListView this[ContextMenuProperty selector, System.Windows.Forms.ContextMenu value]
        { get; }
        public abstract ListView this[ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value]
        { get; }
        public abstract ListView this[CursorProperty selector, System.Windows.Forms.Cursor value]
        { get; }
        /// <summary>
        /// The sizing shortcuts call this with DockStyle.None before setting Size or Location.
        /// </summary>
        public abstract ListView this[DockProperty selector, DockStyle value]
        { get; }
        public abstract ListView this[EnabledProperty selector, bool value]
        { get; }
        public abstract ListView this[FontProperty selector, System.Drawing.Font value]
        { get; }
        public abstract ListView this[HeightProperty selector, int value]
        { get; }
        public abstract ListView this[IsAccessibleProperty selector, bool value]
        { get; }
        public abstract ListView this[LeftProperty selector, int value]
        { get; }
        /// <summary>
        /// Used by the four-int shortcut to place the control at the given x and y.
        /// </summary>
        public abstract ListView this[LocationProperty selector, Point value]
        { get; }
        public abstract ListView this[MarginProperty selector, Padding value]
        { get; }
        public abstract ListView this[MaximumSizeProperty selector, Size value]
        { get; }
        public abstract ListView this[MinimumSizeProperty selector, Size value]
        { get; }
        public abstract ListView this[NameProperty selector, string value]
        { get; }
        /// <summary>
        /// Takes a Windows Forms Control as the value. This is spelled out in full to distinguish
        /// it from the Control base class of this type.
        /// </summary>
        public abstract ListView this[ParentProperty selector, System.Windows.Forms.Control value]
        { get; }
        public abstract ListView this[RegionProperty selector, Region value]
        { get; }
        public abstract ListView this[RightToLeftProperty selector, RightToLeft value]
        { get; }
        public abstract ListView this[SiteProperty selector, System.ComponentModel.ISite value]
        { get; }
        /// <summary>
        /// The last step of both sizing shortcuts, fed a Size built from their width and height
        /// arguments.
        /// </summary>
        public abstract ListView this[SizeProperty selector, Size value]
        { get; }
        public abstract ListView this[TabIndexProperty selector, int value]
        { get; }
        public abstract ListView this[TabStopProperty selector, bool value]
        { get; }
        /// <summary>
        /// Takes object, so any value, including null, is accepted at compile time.
        /// </summary>
        public abstract ListView this[TagProperty selector, Object value]
        { get; }
        public abstract ListView this[TopProperty selector, int value]
        { get; }
        public abstract ListView this[UseWaitCursorProperty selector, bool value]
        { get; }
        public abstract ListView this[VisibleProperty selector, bool value]
        { get; }
        public abstract ListView this[WidthProperty selector, int value]
        { get; }
        public abstract ListView this[WindowTargetProperty selector, IWindowTarget value]
        { get; }
        public abstract ListView this[ImeModeProperty selector, ImeMode value]
        { get; }
        /// <summary>
        /// From here on, the selectors name events and the values are delegates of the matching
        /// Windows Forms handler types. Whether a call adds a handler or replaces one is up to the
        /// subclass implementation.
        /// </summary>
        public abstract ListView this[BackgroundImageLayoutChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[RightToLeftLayoutChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[TextChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[AfterLabelEditEvent selector, LabelEditEventHandler value]
        { get; }
        public abstract ListView this[BeforeLabelEditEvent selector, LabelEditEventHandler value]
        { get; }
        /// <summary>
        /// The virtual-mode events (CacheVirtualItems, RetrieveVirtualItem, SearchForVirtualItem
        /// and VirtualItemsSelectionRangeChanged) each have their own delegate type, so the
        /// compiler rejects a handler whose signature does not match.
        /// </summary>
        public abstract ListView this[CacheVirtualItemsEvent selector, CacheVirtualItemsEventHandler value]
        { get; }
        public abstract ListView this[ColumnClickEvent selector, ColumnClickEventHandler value]
        { get; }
        public abstract ListView this[ColumnReorderedEvent selector, ColumnReorderedEventHandler value]
        { get; }
        public abstract ListView this[ColumnWidthChangedEvent selector, ColumnWidthChangedEventHandler value]
        { get; }
        public abstract ListView this[ColumnWidthChangingEvent selector, ColumnWidthChangingEventHandler value]
        { get; }
        public abstract ListView this[DrawColumnHeaderEvent selector, DrawListViewColumnHeaderEventHandler value]
        { get; }
        public abstract ListView this[DrawItemEvent selector, DrawListViewItemEventHandler value]
        { get; }
        public abstract ListView this[DrawSubItemEvent selector, DrawListViewSubItemEventHandler value]
        { get; }
        public abstract ListView this[ItemActivateEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[ItemCheckEvent selector, ItemCheckEventHandler value]
        { get; }
        public abstract ListView this[ItemCheckedEvent selector, ItemCheckedEventHandler value]
        { get; }
        public abstract ListView this[ItemDragEvent selector, ItemDragEventHandler value]
        { get; }
        public abstract ListView this[ItemMouseHoverEvent selector, ListViewItemMouseHoverEventHandler value]
        { get; }
        public abstract ListView this[ItemSelectionChangedEvent selector, ListViewItemSelectionChangedEventHandler value]
        { get; }
        public abstract ListView this[PaddingChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[PaintEvent selector, PaintEventHandler value]
        { get; }
        /// <summary>
        /// Pairs with the VirtualMode and VirtualListSize settings above. Each selector is
        /// independent, so the compiler does not require these to be configured together.
        /// </summary>
        public abstract ListView this[RetrieveVirtualItemEvent selector, RetrieveVirtualItemEventHandler value]
        { get; }
        public abstract ListView this[SearchForVirtualItemEvent selector, SearchForVirtualItemEventHandler value]
        { get; }
        public abstract ListView this[SelectedIndexChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[VirtualItemsSelectionRangeChangedEvent selector, ListViewVirtualItemsSelectionRangeChangedEventHandler value]
        { get; }
        public abstract ListView this[AutoSizeChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[BackColorChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[BackgroundImageChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[BindingContextChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[CausesValidationChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[ClientSizeChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[ContextMenuChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[ContextMenuStripChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[CursorChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[DockChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[EnabledChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[FontChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[ForeColorChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[LocationChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[MarginChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[RegionChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[RightToLeftChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[SizeChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[TabIndexChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[TabStopChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[VisibleChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[ClickEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[ControlAddedEvent selector, ControlEventHandler value]
        { get; }
        public abstract ListView this[ControlRemovedEvent selector, ControlEventHandler value]
        { get; }
        public abstract ListView this[DragDropEvent selector, DragEventHandler value]
        { get; }
        public abstract ListView this[DragEnterEvent selector, DragEventHandler value]
        { get; }
        public abstract ListView this[DragOverEvent selector, DragEventHandler value]
        { get; }
        public abstract ListView this[DragLeaveEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[GiveFeedbackEvent selector, GiveFeedbackEventHandler value]
        { get; }
        public abstract ListView this[HandleCreatedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[HandleDestroyedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[HelpRequestedEvent selector, HelpEventHandler value]
        { get; }
        public abstract ListView this[InvalidatedEvent selector, InvalidateEventHandler value]
        { get; }
        public abstract ListView this[QueryContinueDragEvent selector, QueryContinueDragEventHandler value]
        { get; }
        public abstract ListView this[QueryAccessibilityHelpEvent selector, QueryAccessibilityHelpEventHandler value]
        { get; }
        public abstract ListView this[DoubleClickEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[EnterEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[GotFocusEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[KeyDownEvent selector, KeyEventHandler value]
        { get; }
        public abstract ListView this[KeyPressEvent selector, KeyPressEventHandler value]
        { get; }
        public abstract ListView this[KeyUpEvent selector, KeyEventHandler value]
        { get; }
        public abstract ListView this[LayoutEvent selector, LayoutEventHandler value]
        { get; }
        public abstract ListView this[LeaveEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[LostFocusEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[MouseClickEvent selector, MouseEventHandler value]
        { get; }
        public abstract ListView this[MouseDoubleClickEvent selector, MouseEventHandler value]
        { get; }
        public abstract ListView this[MouseCaptureChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[MouseDownEvent selector, MouseEventHandler value]
        { get; }
        public abstract ListView this[MouseEnterEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[MouseLeaveEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[MouseHoverEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[MouseMoveEvent selector, MouseEventHandler value]
        { get; }
        public abstract ListView this[MouseUpEvent selector, MouseEventHandler value]
        { get; }
        public abstract ListView this[MouseWheelEvent selector, MouseEventHandler value]
        { get; }
        public abstract ListView this[MoveEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[PreviewKeyDownEvent selector, PreviewKeyDownEventHandler value]
        { get; }
        public abstract ListView this[ResizeEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[ChangeUICuesEvent selector, UICuesEventHandler value]
        { get; }
        public abstract ListView this[StyleChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[SystemColorsChangedEvent selector, EventHandler value]
        { get; }
        /// <summary>
        /// The only handler here of type System.ComponentModel.CancelEventHandler, fully qualified
        /// because that namespace is not imported.
        /// </summary>
        public abstract ListView this[ValidatingEvent selector, System.ComponentModel.CancelEventHandler value]
        { get; }
        public abstract ListView this[ValidatedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[ParentChangedEvent selector, EventHandler value]
        { get; }
        public abstract ListView this[ImeModeChangedEvent selector, EventHandler value]
        { get; }
        /// <summary>
        /// The last abstract indexer. Any new setting must be added here as an abstract indexer and
        /// implemented in every concrete subclass, or those subclasses stop compiling.
        /// </summary>
        public abstract ListView this[DisposedEvent selector, EventHandler value]
        { get; }

        /// <summary>
        /// Each static property exposes one shared selector instance and is the name callers write
        /// inside the brackets. Declared in this class, these names hide any inherited member with
        /// the same name, such as BackColor, Size or Text. Inside ListView and its subclasses,
        /// reaching such an inherited instance member needs a cast to the base type.
        /// </summary>
        public static ActivationProperty Activation
        { get { return _Activation; } }
        public static AlignmentProperty Alignment
        { get { return _Alignment; } }
        public static AllowColumnReorderProperty AllowColumnReorder
        { get { return _AllowColumnReorder; } }
        public static AutoArrangeProperty AutoArrange
        { get { return _AutoArrange; } }
        public static BackColorProperty BackColor
        { get { return _BackColor; } }
        public static BackgroundImageLayoutProperty BackgroundImageLayout
        { get { return _BackgroundImageLayout; } }
        public static BackgroundImageTiledProperty BackgroundImageTiled
        { get { return _BackgroundImageTiled; } }
        public static BorderStyleProperty BorderStyle
        { get { return _BorderStyle; } }
        public static CheckBoxesProperty CheckBoxes
        { get { return _CheckBoxes; } }
        public static FocusedItemProperty FocusedItem
        { get { return _FocusedItem; } }
        public static ForeColorProperty ForeColor
        { get { return _ForeColor; } }
        public static FullRowSelectProperty FullRowSelect
        { get { return _FullRowSelect; } }
        public static GridLinesProperty GridLines
        { get { return _GridLines; } }
        public static HeaderStyleProperty HeaderStyle
        { get { return _HeaderStyle; } }
        public static HideSelectionProperty HideSelection
        { get { return _HideSelection; } }
        public static HotTrackingProperty HotTracking
        { get { return _HotTracking; } }
        public static HoverSelectionProperty HoverSelection
        { get { return _HoverSelection; } }
        public static LabelEditProperty LabelEdit
        { get { return _LabelEdit; } }
        public static LabelWrapProperty LabelWrap
        { get { return _LabelWrap; } }
        public static LargeImageListProperty LargeImageList
        { get { return _LargeImageList; } }
        public static ListViewItemSorterProperty ListViewItemSorter
        { get { return _ListViewItemSorter; } }
        public static MultiSelectProperty MultiSelect
        { get { return _MultiSelect; } }
        public static OwnerDrawProperty OwnerDraw
        { get { return _OwnerDraw; } }
        public static RightToLeftLayoutProperty RightToLeftLayout
        { get { return _RightToLeftLayout; } }
        public static ScrollableProperty Scrollable
        { get { return _Scrollable; } }
        public static ShowGroupsProperty ShowGroups
        { get { return _ShowGroups; } }
        public static SmallImageListProperty SmallImageList
        { get { return _SmallImageList; } }
        public static ShowItemToolTipsProperty ShowItemToolTips
        { get { return _ShowItemToolTips; } }
        public static SortingProperty Sorting
        { get { return _Sorting; } }
        public static StateImageListProperty StateImageList
        { get { return _StateImageList; } }
        /// <summary>
        /// Inside this class, Text means this selector, not a caption string. Writing this[Text,
        /// "Files"] reaches the TextProperty/string indexer.
        /// </summary>
        public static TextProperty Text
        { get { return _Text; } }
        public static TileSizeProperty TileSize
        { get { return _TileSize; } }
        public static TopItemProperty TopItem
        { get { return _TopItem; } }
        public static UseCompatibleStateImageBehaviorProperty UseCompatibleStateImageBehavior
        { get { return _UseCompatibleStateImageBehavior; } }
        public static ViewProperty View
        { get { return _View; } }
        public static VirtualListSizeProperty VirtualListSize
        { get { return _VirtualListSize; } }
        public static VirtualModeProperty VirtualMode
        { get { return _VirtualMode; } }
        public static PaddingProperty Padding
        { get { return _Padding; } }
        public static AccessibleDefaultActionDescriptionProperty AccessibleDefaultActionDescription
        { get { return _AccessibleDefaultActionDescription; } }
        public static AccessibleDescriptionProperty AccessibleDescription
        { get { return _AccessibleDescription; } }
        public static AccessibleNameProperty AccessibleName
        { get { return _AccessibleName; } }
        public static AccessibleRoleProperty AccessibleRole
        { get { return _AccessibleRole; } }
        public static AllowDropProperty AllowDrop
        { get { return _AllowDrop; } }
        public static AnchorProperty Anchor
        { get { return _Anchor; } }
        /// <summary>
        /// Read by both sizing shortcuts as the first step of their chains.
        /// </summary>
        public static AutoSizeProperty AutoSize
        { get { return _AutoSize; } }
        public static AutoScrollOffsetProperty AutoScrollOffset
        { get { return _AutoScrollOffset; } }
        public static BackgroundImageProperty BackgroundImage
        { get { return _BackgroundImage; } }
        public static BindingContextProperty BindingContext
        { get { return _BindingContext; } }
        public static BoundsProperty Bounds
        { get { return _Bounds; } }
        public static CaptureProperty Capture
        { get { return _Capture; } }
        public static CausesValidationProperty CausesValidation
        { get { return _CausesValidation; } }
        public static ClientSizeProperty ClientSize
        { get { return _ClientSize; } }
        public static ContextMenuProperty ContextMenu
        { get { return _ContextMenu; } }
        public static ContextMenuStripProperty ContextMenuStrip
        { get { return _ContextMenuStrip; } }
        public static CursorProperty Cursor
        { get { return _Cursor; } }
        /// <summary>
        /// Read by both sizing shortcuts, which always pass DockStyle.None through it.
        /// </summary>
        public static DockProperty Dock
        { get { return _Dock; } }
        public static EnabledProperty Enabled
        { get { return _Enabled; } }
        public static FontProperty Font
        { get { return _Font; } }
        public static HeightProperty Height
        { get { return _Height; } }
        public static IsAccessibleProperty IsAccessible
        { get { return _IsAccessible; } }
        public static LeftProperty Left
        { get { return _Left; } }
        /// <summary>
        /// Read only by the four-int shortcut among the members with bodies here.
        /// </summary>
        public static LocationProperty Location
        { get { return _Location; } }
        public static MarginProperty Margin
        { get { return _Margin; } }
        public static MaximumSizeProperty MaximumSize
        { get { return _MaximumSize; } }
        public static MinimumSizeProperty MinimumSize
        { get { return _MinimumSize; } }
        public static NameProperty Name
        { get { return _Name; } }
        public static ParentProperty Parent
        { get { return _Parent; } }
        public static RegionProperty Region
        { get { return _Region; } }
        public static RightToLeftProperty RightToLeft
        { get { return _RightToLeft; } }
        public static SiteProperty Site
        { get { return _Site; } }
        /// <summary>
        /// Read by both sizing shortcuts as their final step.
        /// </summary>
        public static SizeProperty Size
        { get { return _Size; } }
        public static TabIndexProperty TabIndex
        { get { return _TabIndex; } }
        public static TabStopProperty TabStop
        { get { return _TabStop; } }
        public static TagProperty Tag
        { get { return _Tag; } }
        public static TopProperty Top
        { get { return _Top; } }
        public static UseWaitCursorProperty UseWaitCursor
        { get { return _UseWaitCursor; } }
        public static VisibleProperty Visible
        { get { return _Visible; } }
        public static WidthProperty Width
        { get { return _Width; } }
        public static WindowTargetProperty WindowTarget
        { get { return _WindowTarget; } }
        public static ImeModeProperty ImeMode
        { get { return _ImeMode; } }
        /// <summary>
        /// Event selectors follow the same pattern as the property selectors. Only the type of the
        /// returned instance matters.
        /// </summary>
        public static BackgroundImageLayoutChangedEvent BackgroundImageLayoutChanged
        { get { return _BackgroundImageLayoutChanged; } }
        public static RightToLeftLayoutChangedEvent RightToLeftLayoutChanged
        { get { return _RightToLeftLayoutChanged; } }
        public static TextChangedEvent TextChanged
        { get { return _TextChanged; } }
        public static AfterLabelEditEvent AfterLabelEdit
        { get { return _AfterLabelEdit; } }
        public static BeforeLabelEditEvent BeforeLabelEdit
        { get { return _BeforeLabelEdit; } }
        public static CacheVirtualItemsEvent CacheVirtualItems
        { get { return _CacheVirtualItems; } }
        public static ColumnClickEvent ColumnClick
        { get { return _ColumnClick; } }
        public static ColumnReorderedEvent ColumnReordered
        { get { return _ColumnReordered; } }
        public static ColumnWidthChangedEvent ColumnWidthChanged
        { get { return _ColumnWidthChanged; } }
        public static ColumnWidthChangingEvent ColumnWidthChanging
        { get { return _ColumnWidthChanging; } }
        public static DrawColumnHeaderEvent DrawColumnHeader
        { get { return _DrawColumnHeader; } }
        public static DrawItemEvent DrawItem
        { get { return _DrawItem; } }
        public static DrawSubItemEvent DrawSubItem
        { get { return _DrawSubItem; } }
        public static ItemActivateEvent ItemActivate
        { get { return _ItemActivate; } }
        public static ItemCheckEvent ItemCheck
        { get { return _ItemCheck; } }
        public static ItemCheckedEvent ItemChecked
        { get { return _ItemChecked; } }
        public static ItemDragEvent ItemDrag
        { get { return _ItemDrag; } }
        public static ItemMouseHoverEvent ItemMouseHover
        { get { return _ItemMouseHover; } }
        public static ItemSelectionChangedEvent ItemSelectionChanged
        { get { return _ItemSelectionChanged; } }
        public static PaddingChangedEvent PaddingChanged
        { get { return _PaddingChanged; } }
        public static PaintEvent Paint
        { get { return _Paint; } }
        public static RetrieveVirtualItemEvent RetrieveVirtualItem
        { get { return _RetrieveVirtualItem; } }
        public static SearchForVirtualItemEvent SearchForVirtualItem
        { get { return _SearchForVirtualItem; } }
        public static SelectedIndexChangedEvent SelectedIndexChanged
        { get { return _SelectedIndexChanged; } }
        public static VirtualItemsSelectionRangeChangedEvent VirtualItemsSelectionRangeChanged
        { get { return _VirtualItemsSelectionRangeChanged; } }
        public static AutoSizeChangedEvent AutoSizeChanged
        { get { return _AutoSizeChanged; } }
        public static BackColorChangedEvent BackColorChanged
        { get { return _BackColorChanged; } }
        public static BackgroundImageChangedEvent BackgroundImageChanged
        { get { return _BackgroundImageChanged; } }
        public static BindingContextChangedEvent BindingContextChanged
        { get { return _BindingContextChanged; } }
        public static CausesValidationChangedEvent CausesValidationChanged
        { get { return _CausesValidationChanged; } }
        public static ClientSizeChangedEvent ClientSizeChanged
        { get { return _ClientSizeChanged; } }
        public static ContextMenuChangedEvent ContextMenuChanged
        { get { return _ContextMenuChanged; } }
        public static ContextMenuStripChangedEvent ContextMenuStripChanged
        { get { return _ContextMenuStripChanged; } }
        public static CursorChangedEvent CursorChanged
        { get { return _CursorChanged; } }
        public static DockChangedEvent DockChanged
        { get { return _DockChanged; } }
        public static EnabledChangedEvent EnabledChanged
        { get { return _EnabledChanged; } }
        public static FontChangedEvent FontChanged
        { get { return _FontChanged; } }
        public static ForeColorChangedEvent ForeColorChanged
        { get { return _ForeColorChanged; } }
        public static LocationChangedEvent LocationChanged
        { get { return _LocationChanged; } }
        public static MarginChangedEvent MarginChanged
        { get { return _MarginChanged; } }
        public static RegionChangedEvent RegionChanged
        { get { return _RegionChanged; } }
        public static RightToLeftChangedEvent RightToLeftChanged
        { get { return _RightToLeftChanged; } }
        public static SizeChangedEvent SizeChanged
        { get { return _SizeChanged; } }
        public static TabIndexChangedEvent TabIndexChanged
        { get { return _TabIndexChanged; } }
        public static TabStopChangedEvent TabStopChanged
        { get { return _TabStopChanged; } }
        public static VisibleChangedEvent VisibleChanged
        { get { return _VisibleChanged; } }
        public static ClickEvent Click
        { get { return _Click; } }
        public static ControlAddedEvent ControlAdded
        { get { return _ControlAdded; } }
        public static ControlRemovedEvent ControlRemoved
        { get { return _ControlRemoved; } }
        public static DragDropEvent DragDrop
        { get { return _DragDrop; } }
        public static DragEnterEvent DragEnter
        { get { return _DragEnter; } }
        public static DragOverEvent DragOver
        { get { return _DragOver; } }
        public static DragLeaveEvent DragLeave
        { get { return _DragLeave; } }
        public static GiveFeedbackEvent GiveFeedback
        { get { return _GiveFeedback; } }
        public static HandleCreatedEvent HandleCreated
        { get { return _HandleCreated; } }
        public static HandleDestroyedEvent HandleDestroyed
        { get { return _HandleDestroyed; } }
        public static HelpRequestedEvent HelpRequested
        { get { return _HelpRequested; } }
        public static InvalidatedEvent Invalidated
        { get { return _Invalidated; } }
        public static QueryContinueDragEvent QueryContinueDrag
        { get { return _QueryContinueDrag; } }
        public static QueryAccessibilityHelpEvent QueryAccessibilityHelp
        { get { return _QueryAccessibilityHelp; } }
        public static DoubleClickEvent DoubleClick
        { get { return _DoubleClick; } }
        public static EnterEvent Enter
        { get { return _Enter; } }
        public static GotFocusEvent GotFocus
        { get { return _GotFocus; } }
        public static KeyDownEvent KeyDown
        { get { return _KeyDown; } }
        public static KeyPressEvent KeyPress
        { get { return _KeyPress; } }
        public static KeyUpEvent KeyUp
        { get { return _KeyUp; } }
        public static LayoutEvent Layout
        { get { return _Layout; } }
        public static LeaveEvent Leave
        { get { return _Leave; } }
        public static LostFocusEvent LostFocus
        { get { return _LostFocus; } }
        public static MouseClickEvent MouseClick
        { get { return _MouseClick; } }
        public static MouseDoubleClickEvent MouseDoubleClick
        { get { return _MouseDoubleClick; } }
        public static MouseCaptureChangedEvent MouseCaptureChanged
        { get { return _MouseCaptureChanged; } }
        public static MouseDownEvent MouseDown
        { get { return _MouseDown; } }
        public static MouseEnterEvent MouseEnter
        { get { return _MouseEnter; } }
        public static MouseLeaveEvent MouseLeave
        { get { return _MouseLeave; } }
        public static MouseHoverEvent MouseHover
        { get { return _MouseHover; } }
        public static MouseMoveEvent MouseMove
        { get { return _MouseMove; } }
        public static MouseUpEvent MouseUp
        { get { return _MouseUp; } }
        public static MouseWheelEvent MouseWheel
        { get { return _MouseWheel; } }
        public static MoveEvent Move
        { get { return _Move; } }
        public static PreviewKeyDownEvent PreviewKeyDown
        { get { return _PreviewKeyDown; } }
        public static ResizeEvent Resize
        { get { return _Resize; } }
        public static ChangeUICuesEvent ChangeUICues
        { get { return _ChangeUICues; } }
        public static StyleChangedEvent StyleChanged
        { get { return _StyleChanged; } }
        public static SystemColorsChangedEvent SystemColorsChanged
        { get { return _SystemColorsChanged; } }
        public static ValidatingEvent Validating
        { get { return _Validating; } }
        public static ValidatedEvent Validated
        { get { return _Validated; } }
        public static ParentChangedEvent ParentChanged
        { get { return _ParentChanged; } }
        public static ImeModeChangedEvent ImeModeChanged
        { get { return _ImeModeChanged; } }
        /// <summary>
        /// The last selector property. Each getter returns the same instance every time, so
        /// comparing two reads by reference gives equal results.
        /// </summary>
        public static DisposedEvent Disposed
        { get { return _Disposed; } }

        /// <summary>
        /// The backing instances are created once, in textual order, when the type is initialized.
        /// They are shared by every ListView and hold no state, so sharing them across instances or
        /// threads carries no mutable state. Nothing else in the class assigns these fields.
        /// </summary>
        private static ActivationProperty _Activation = new ActivationProperty();
        private static AlignmentProperty _Alignment = new AlignmentProperty();
        private static AllowColumnReorderProperty _AllowColumnReorder = new AllowColumnReorderProperty();
        private static AutoArrangeProperty _AutoArrange = new AutoArrangeProperty();
        private static BackColorProperty _BackColor = new BackColorProperty();
        private static BackgroundImageLayoutProperty _BackgroundImageLayout = new BackgroundImageLayoutProperty();
        private static BackgroundImageTiledProperty _BackgroundImageTiled = new BackgroundImageTiledProperty();
        private static BorderStyleProperty _BorderStyle = new BorderStyleProperty();
        private static CheckBoxesProperty _CheckBoxes = new CheckBoxesProperty();
        private static FocusedItemProperty _FocusedItem = new FocusedItemProperty();
        private static ForeColorProperty _ForeColor = new ForeColorProperty();
        private static FullRowSelectProperty _FullRowSelect = new FullRowSelectProperty();
        private static GridLinesProperty _GridLines = new GridLinesProperty();
        private static HeaderStyleProperty _HeaderStyle = new HeaderStyleProperty();
        private static HideSelectionProperty _HideSelection = new HideSelectionProperty();
        private static HotTrackingProperty _HotTracking = new HotTrackingProperty();
        private static HoverSelectionProperty _HoverSelection = new HoverSelectionProperty();
        private static LabelEditProperty _LabelEdit = new LabelEditProperty();
        private static LabelWrapProperty _LabelWrap = new LabelWrapProperty();
        private static LargeImageListProperty _LargeImageList = new LargeImageListProperty();
        private static ListViewItemSorterProperty _ListViewItemSorter = new ListViewItemSorterProperty();
        private static MultiSelectProperty _MultiSelect = new MultiSelectProperty();
        private static OwnerDrawProperty _OwnerDraw = new OwnerDrawProperty();
        private static RightToLeftLayoutProperty _RightToLeftLayout = new RightToLeftLayoutProperty();
        private static ScrollableProperty _Scrollable = new ScrollableProperty();
        private static ShowGroupsProperty _ShowGroups = new ShowGroupsProperty();
        private static SmallImageListProperty _SmallImageList = new SmallImageListProperty();
        private static ShowItemToolTipsProperty _ShowItemToolTips = new ShowItemToolTipsProperty();
        private static SortingProperty _Sorting = new SortingProperty();
        private static StateImageListProperty _StateImageList = new StateImageListProperty();
        private static TextProperty _Text = new TextProperty();
        private static TileSizeProperty _TileSize = new TileSizeProperty();
        private static TopItemProperty _TopItem = new TopItemProperty();
        private static UseCompatibleStateImageBehaviorProperty _UseCompatibleStateImageBehavior = new UseCompatibleStateImageBehaviorProperty();
        private static ViewProperty _View = new ViewProperty();
        private static VirtualListSizeProperty _VirtualListSize = new VirtualListSizeProperty();
        private static VirtualModeProperty _VirtualMode = new VirtualModeProperty();
        private static PaddingProperty _Padding = new PaddingProperty();
        private static AccessibleDefaultActionDescriptionProperty _AccessibleDefaultActionDescription = new AccessibleDefaultActionDescriptionProperty();
        private static AccessibleDescriptionProperty _AccessibleDescription = new AccessibleDescriptionProperty();
        private static AccessibleNameProperty _AccessibleName = new AccessibleNameProperty();
        private static AccessibleRoleProperty _AccessibleRole = new AccessibleRoleProperty();
        private static AllowDropProperty _AllowDrop = new AllowDropProperty();
        private static AnchorProperty _Anchor = new AnchorProperty();
        /// <summary>
        /// The instance behind AutoSize, which the sizing shortcuts read.
        /// </summary>
        private static AutoSizeProperty _AutoSize = new AutoSizeProperty();
        private static AutoScrollOffsetProperty _AutoScrollOffset = new AutoScrollOffsetProperty();
        private static BackgroundImageProperty _BackgroundImage = new BackgroundImageProperty();
        private static BindingContextProperty _BindingContext = new BindingContextProperty();
        private static BoundsProperty _Bounds = new BoundsProperty();
        private static CaptureProperty _Capture = new CaptureProperty();
        private static CausesValidationProperty _CausesValidation = new CausesValidationProperty();
        private static ClientSizeProperty _ClientSize = new ClientSizeProperty();
        private static ContextMenuProperty _ContextMenu = new ContextMenuProperty();
        private static ContextMenuStripProperty _ContextMenuStrip = new ContextMenuStripProperty();
        private static CursorProperty _Cursor = new CursorProperty();
        /// <summary>
        /// The instance behind Dock, which the sizing shortcuts read.
        /// </summary>
        private static DockProperty _Dock = new DockProperty();
        private static EnabledProperty _Enabled = new EnabledProperty();
        private static FontProperty _Font = new FontProperty();
        private static HeightProperty _Height = new HeightProperty();
        private static IsAccessibleProperty _IsAccessible = new IsAccessibleProperty();
        private static LeftProperty _Left = new LeftProperty();
        /// <summary>
        /// The instance behind Location, which the four-int shortcut reads.
        /// </summary>
        private static LocationProperty _Location = new LocationProperty();
        private static MarginProperty _Margin = new MarginProperty();
        private static MaximumSizeProperty _MaximumSize = new MaximumSizeProperty();
        private static MinimumSizeProperty _MinimumSize = new MinimumSizeProperty();
        private static NameProperty _Name = new NameProperty();
        private static ParentProperty _Parent = new ParentProperty();
        private static RegionProperty _Region = new RegionProperty();
        private static RightToLeftProperty _RightToLeft = new RightToLeftProperty();
        private static SiteProperty _Site = new SiteProperty();
        /// <summary>
        /// The instance behind Size, which both sizing shortcuts read.
        /// </summary>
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
        /// Backing instances for the event selectors, created the same way as the property ones.
        /// </summary>
        private static BackgroundImageLayoutChangedEvent _BackgroundImageLayoutChanged = new BackgroundImageLayoutChangedEvent();
        private static RightToLeftLayoutChangedEvent _RightToLeftLayoutChanged = new RightToLeftLayoutChangedEvent();
        private static TextChangedEvent _TextChanged = new TextChangedEvent();
        private static AfterLabelEditEvent _AfterLabelEdit = new AfterLabelEditEvent();
        private static BeforeLabelEditEvent _BeforeLabelEdit = new BeforeLabelEditEvent();
        private static CacheVirtualItemsEvent _CacheVirtualItems = new CacheVirtualItemsEvent();
        private static ColumnClickEvent _ColumnClick = new ColumnClickEvent();
        private static ColumnReorderedEvent _ColumnReordered = new ColumnReorderedEvent();
        private static ColumnWidthChangedEvent _ColumnWidthChanged = new ColumnWidthChangedEvent();
        private static ColumnWidthChangingEvent _ColumnWidthChanging = new ColumnWidthChangingEvent();
        private static DrawColumnHeaderEvent _DrawColumnHeader = new DrawColumnHeaderEvent();
        private static DrawItemEvent _DrawItem = new DrawItemEvent();
        private static DrawSubItemEvent _DrawSubItem = new DrawSubItemEvent();
        private static ItemActivateEvent _ItemActivate = new ItemActivateEvent();
        private static ItemCheckEvent _ItemCheck = new ItemCheckEvent();
        private static ItemCheckedEvent _ItemChecked = new ItemCheckedEvent();
        private static ItemDragEvent _ItemDrag = new ItemDragEvent();
        private static ItemMouseHoverEvent _ItemMouseHover = new ItemMouseHoverEvent();
        private static ItemSelectionChangedEvent _ItemSelectionChanged = new ItemSelectionChangedEvent();
        private static PaddingChangedEvent _PaddingChanged = new PaddingChangedEvent();
        private static PaintEvent _Paint = new PaintEvent();
        private static RetrieveVirtualItemEvent _RetrieveVirtualItem = new RetrieveVirtualItemEvent();
        private static SearchForVirtualItemEvent _SearchForVirtualItem = new SearchForVirtualItemEvent();
        private static SelectedIndexChangedEvent _SelectedIndexChanged = new SelectedIndexChangedEvent();
        private static VirtualItemsSelectionRangeChangedEvent _VirtualItemsSelectionRangeChanged = new VirtualItemsSelectionRangeChangedEvent();
        private static AutoSizeChangedEvent _AutoSizeChanged = new AutoSizeChangedEvent();
        private static BackColorChangedEvent _BackColorChanged = new BackColorChangedEvent();
        private static BackgroundImageChangedEvent _BackgroundImageChanged = new BackgroundImageChangedEvent();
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
        /// The last backing field. A new selector needs one of these, a static property and an
        /// abstract indexer, all using the same nested class.
        /// </summary>
        private static DisposedEvent _Disposed = new DisposedEvent();

        /// <summary>
        /// Every selector class is empty. It exists only as a distinct type that gives each indexer
        /// a unique signature, since many settings share a value type such as bool, int, Color or
        /// EventHandler. The classes are public so callers outside the hierarchy can name the
        /// selector types, and each must stay distinct from the others.
        /// </summary>
        public class ActivationProperty { }
        public class AlignmentProperty { }
        public class AllowColumnReorderProperty { }
        public class AutoArrangeProperty { }
        public class BackColorProperty { }
        public class BackgroundImageLayoutProperty { }
        public class BackgroundImageTiledProperty { }
        public class BorderStyleProperty { }
        public class CheckBoxesProperty { }
        public class FocusedItemProperty { }
        public class ForeColorProperty { }
        public class FullRowSelectProperty { }
        public class GridLinesProperty { }
        public class HeaderStyleProperty { }
        public class HideSelectionProperty { }
        public class HotTrackingProperty { }
        public class HoverSelectionProperty { }
        public class LabelEditProperty { }
        public class LabelWrapProperty { }
        public class LargeImageListProperty { }
        public class ListViewItemSorterProperty { }
        public class MultiSelectProperty { }
        public class OwnerDrawProperty { }
        public class RightToLeftLayoutProperty { }
        public class ScrollableProperty { }
        public class ShowGroupsProperty { }
        public class SmallImageListProperty { }
        public class ShowItemToolTipsProperty { }
        public class SortingProperty { }
        public class StateImageListProperty { }
        public class TextProperty { }
        public class TileSizeProperty { }
        public class TopItemProperty { }
        public class UseCompatibleStateImageBehaviorProperty { }
        public class ViewProperty { }
        public class VirtualListSizeProperty { }
        public class VirtualModeProperty { }
        public class PaddingProperty { }
        public class AccessibleDefaultActionDescriptionProperty { }
        public class AccessibleDescriptionProperty { }
        public class AccessibleNameProperty { }
        public class AccessibleRoleProperty { }
        public class AllowDropProperty { }
        public class AnchorProperty { }
        /// <summary>
        /// Distinct from AutoArrangeProperty and AutoScrollOffsetProperty even though the names are
        /// close. Swapping the selector would reach a different indexer.
        /// </summary>
        public class AutoSizeProperty { }
        public class AutoScrollOffsetProperty { }
        public class BackgroundImageProperty { }
        public class BindingContextProperty { }
        public class BoundsProperty { }
        public class CaptureProperty { }
        public class CausesValidationProperty { }
        public class ClientSizeProperty { }
        public class ContextMenuProperty { }
        public class ContextMenuStripProperty { }
        public class CursorProperty { }
        /// <summary>
        /// The type of the shared Dock selector that both sizing shortcuts pass.
        /// </summary>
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
        /// <summary>
        /// The type of the shared Size selector. A Size value passed with any other selector, such
        /// as ClientSizeProperty or TileSizeProperty, reaches a different indexer.
        /// </summary>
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
        /// <summary>
        /// The event marker classes start here. They are as empty as the property ones and are
        /// named with an Event suffix so they do not clash with the property selector types.
        /// </summary>
        public class BackgroundImageLayoutChangedEvent { }
        public class RightToLeftLayoutChangedEvent { }
        public class TextChangedEvent { }
        public class AfterLabelEditEvent { }
        public class BeforeLabelEditEvent { }
        public class CacheVirtualItemsEvent { }
        public class ColumnClickEvent { }
        public class ColumnReorderedEvent { }
        public class ColumnWidthChangedEvent { }
        public class ColumnWidthChangingEvent { }
        public class DrawColumnHeaderEvent { }
        public class DrawItemEvent { }
        public class DrawSubItemEvent { }
        public class ItemActivateEvent { }
        public class ItemCheckEvent { }
        public class ItemCheckedEvent { }
        public class ItemDragEvent { }
        public class ItemMouseHoverEvent { }
        public class ItemSelectionChangedEvent { }
        public class PaddingChangedEvent { }
        public class PaintEvent { }
        public class RetrieveVirtualItemEvent { }
        public class SearchForVirtualItemEvent { }
        public class SelectedIndexChangedEvent { }
        public class VirtualItemsSelectionRangeChangedEvent { }
        public class AutoSizeChangedEvent { }
        public class BackColorChangedEvent { }
        public class BackgroundImageChangedEvent { }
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
        public class VisibleChangedEvent { }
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
        public class MouseClickEvent { }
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
        /// <summary>
        /// The last marker class. Adding one without the matching field, static property and
        /// abstract indexer leaves it with nothing to select.
        /// </summary>
        public class DisposedEvent { }

        #endregion
    }
}
