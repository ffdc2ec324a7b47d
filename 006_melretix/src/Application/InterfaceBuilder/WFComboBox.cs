/*
 * Wraps a Windows Forms drop-down list behind the base ComboBox type: a private
 * System.Windows.Forms.ComboBox does the real work, and Control hands it to the hosting container.
 * When the selection changes, the selection handler writes the index, the item text or the item
 * object into each bound input value of the matching kind. Only if one of them actually changed
 * does it call the registered change callbacks. In the other direction,
 * UpdateControlFromInputValue moves one bound value onto the selection, and UpdateItems rebuilds
 * the entry list from the inherited Items. The many two-argument indexers form a fluent builder:
 * each getter either sets one property on the inner control or subscribes one handler to one of
 * its events, then returns this so calls can be chained.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// Derives from the base ComboBox type rather than the Windows Forms one, and fills in its
    /// overridable members (UpdateItems, UpdateControlFromInputValue, IsEnabled, IsVisible and the
    /// selector indexers) against the inner control. The wrapper keeps no state of its own beyond
    /// that control; Items and InputValues come from the base type.
    /// </summary>
    internal class WFComboBox : ComboBox, IWFControl
    {
        /// <summary>
        /// The single real control behind the wrapper, created with the object and never reassigned
        /// in this class, so every setting and subscription below lands on the same instance. The
        /// base-class state (Items, InputValues) reaches it only through UpdateItems,
        /// UpdateControlFromInputValue and the selection handler.
        /// </summary>
        private System.Windows.Forms.ComboBox _WFComboBox = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// Sets the defaults that hold until a caller overrides them through the indexers. It also
        /// wires the selection handler here, so that handler runs before any handler added later
        /// through the SelectedIndexChangedEvent indexer, since event handlers are invoked in
        /// subscription order.
        /// </summary>
        public WFComboBox()
        {
            _WFComboBox.AutoSize = true;
            // Fill stretches the box over the parent's client area or its layout cell. While Dock
            // stays Fill, the parent's layout resets position and size on each pass, which
            // overrides the Location, Size and Bounds indexers further down.
            _WFComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            _WFComboBox.SelectedIndexChanged += new System.EventHandler(ComboBox_SelectedIndexChanged);
            // The values are pixels, with the top one pixel larger than the others. Margin is
            // honoured by layout containers such as TableLayoutPanel and FlowLayoutPanel.
            _WFComboBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            // DropDownList lets the user pick only existing entries and never type free text. It
            // also makes UpdateControlFromInputValue ignore StringValue inputs until another style
            // is set through the DropDownStyleProperty indexer.
            _WFComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Pushes the current selection into every bound value, choosing what to write by each
        /// value's kind: an IntegerValue gets SelectedIndex, a StringValue gets the selected item's
        /// ToString(), an ObjectValue gets the item itself, and other kinds are left alone. It runs
        /// for user picks and also for programmatic selection changes, because Windows Forms raises
        /// SelectedIndexChanged in both cases, for example from the SelectedIndex indexer or
        /// UpdateControlFromInputValue.
        /// </summary>
        private void ComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Set only when some bound value really differed, so reselecting the current state
            // notifies nobody. With three bound values of which two change, the callbacks still
            // fire once, after the loop.
            bool valueChanged = false;
            foreach (InputValue v in InputValues)
            {
                // The type checks run in this order, and a value is handled by the first branch it
                // matches only.
                if (v is IntegerValue)
                {
                    // Copies SelectedIndex even when it is -1 (nothing selected), so an integer
                    // value can become -1 here, although UpdateControlFromInputValue refuses to
                    // apply -1 back. Example: the value holds 2 and the user picks the fourth
                    // entry, so the value becomes 3 and valueChanged is set.
                    if (((IntegerValue)v).Value != _WFComboBox.SelectedIndex)
                    {
                        ((IntegerValue)v).Value = _WFComboBox.SelectedIndex;
                        valueChanged = true;
                    }
                }
                else if (v is StringValue)
                {
                    // With no selection, the string value keeps its old text instead of being
                    // cleared, unlike the integer case above.
                    if (_WFComboBox.SelectedItem != null)
                    {
                        // The stored text is the item's ToString(), not the text shown for it, so
                        // the two differ when DisplayMember, FormatString or a Format handler is
                        // set through the indexers.
                        String s = _WFComboBox.SelectedItem.ToString();
                        if (((StringValue)v).Value != s)
                        {
                            ((StringValue)v).Value = s;
                            valueChanged = true;
                        }
                    }
                }
                else if (v is ObjectValue)
                {
                    // Same rule as for strings: a null selection leaves the object value as it
                    // was.
                    if (_WFComboBox.SelectedItem != null)
                    {
                        Object o = _WFComboBox.SelectedItem;
                        if (((ObjectValue)v).Value != o)
                        {
                            ((ObjectValue)v).Value = o;
                            valueChanged = true;
                        }
                    }
                }
            }
            // The callbacks run only after every bound value has been updated, so a callback that
            // reads any of them already sees the new selection.
            if (valueChanged)
            {
                // Each callback is checked for null on its own, so any mix of them may be
                // registered. They run in a fixed order: the parameterless one, then the index
                // one, then the item one.
                if (InputValueChangedHandler != null)
                {
                    InputValueChangedHandler();
                }
                if (IntegerInputValueChangedHandler != null)
                {
                    // Passes the live SelectedIndex, which is -1 if the change cleared the
                    // selection.
                    IntegerInputValueChangedHandler(_WFComboBox.SelectedIndex);
                }
                if (ObjectInputValueChangedHandler != null)
                {
                    // Passes SelectedItem, which is null when nothing is selected.
                    ObjectInputValueChangedHandler(_WFComboBox.SelectedItem);
                }
            }
        }

        /// <summary>
        /// Moves one bound value into the control, the reverse of the selection handler. The base
        /// implementation runs first; then the value's kind picks the target: the index, the edit
        /// text or the selected item. A resulting selection change raises SelectedIndexChanged, so
        /// the handler above writes the new selection into the other bound values and fires the
        /// callbacks. Example: applying IntegerValue 1 with a bound ObjectValue sets that object to
        /// the second entry.
        /// </summary>
        protected override void UpdateControlFromInputValue(InputValue inputValue)
        {
            base.UpdateControlFromInputValue(inputValue);
            if (inputValue is IntegerValue)
            {
                IntegerValue i = (IntegerValue)inputValue;
                // Only indexes inside the current list are applied. -1, other negatives and values
                // at or past Items.Count fall through and change nothing, so the old selection
                // stays. Example: with 3 entries, 2 selects the last one and 3 is ignored. Values
                // applied before UpdateItems has filled the list are dropped.
                if (i.Value >= 0 && i.Value < _WFComboBox.Items.Count)
                {
                    _WFComboBox.SelectedIndex = i.Value;
                    return;
                }
            }
            else if (inputValue is StringValue && _WFComboBox.DropDownStyle != System.Windows.Forms.ComboBoxStyle.DropDownList)
            {
                // Reached only when the style allows typing. The assignment relies on a conversion
                // from StringValue to string that StringValue itself defines.
                _WFComboBox.Text = inputValue as StringValue;
                return;
            }
            else if (inputValue is ObjectValue)
            {
                // The control looks the object up among its entries and selects the match, which
                // then flows through the selection handler.
                _WFComboBox.SelectedItem = ((ObjectValue)inputValue).Value;
                return;
            }
        }

        /// <summary>
        /// Rebuilds the inner control's entries from the inherited Items in the same order,
        /// replacing everything it held before. Clearing drops the current selection, and nothing
        /// here reapplies the bound values, so call UpdateControlFromInputValue afterwards if the
        /// selection should survive. An empty Items leaves the list empty.
        /// </summary>
        public override void UpdateItems()
        {
            // Layout is held off while entries are added, then recalculated once on resume.
            _WFComboBox.SuspendLayout();
            // Windows Forms throws when Items is changed while DataSource is set, so this method
            // cannot be combined with the DataSourceProperty indexer.
            _WFComboBox.Items.Clear();
            for (int i = 0; i < Items.Count; ++i)
            {
                // With Sorted on, the control places each entry in sorted position as it is added.
                // Indexes it reports, and so any IntegerValue, may then differ from positions in
                // the inherited Items.
                _WFComboBox.Items.Add(Items[i]);
            }
            _WFComboBox.ResumeLayout();
        }

        /// <summary>
        /// Reads and writes Enabled on the inner control. This is the same flag the EnabledProperty
        /// indexer sets, so whichever route runs last wins.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return Control.Enabled;
            }
            set
            {
                Control.Enabled = value;
            }
        }

        /// <summary>
        /// Maps to Visible on the inner control, the same flag the VisibleProperty indexer sets.
        /// The Windows Forms getter reflects the whole parent chain, so this reads false while any
        /// parent is hidden, even after true was set.
        /// </summary>
        public override bool IsVisible
        {
            get
            {
                return Control.Visible;
            }
            set
            {
                Control.Visible = value;
            }
        }

        /// <summary>
        /// The hosting code adds this control to a form or container to show it, and IsEnabled and
        /// IsVisible route through it. Selection changes made on it directly still raise the
        /// handler wired in the constructor, so bound values stay in step.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get
            {
                return _WFComboBox;
            }
        }

        /// <summary>
        /// First of the property indexers. Each one is read-only and is used for its side effect:
        /// reading combo[selector, value] assigns value to one inner property and returns this, so
        /// settings chain in one expression. The selector argument is never read; only its type
        /// picks the overload. Reading the same indexer twice simply assigns twice.
        /// </summary>
        public override ComboBox this[AutoCompleteModeProperty selector, AutoCompleteMode value]
        {
            get
            {
                // If the AutoCompleteMode named here is a separate enum from the Windows Forms
                // one, this cast maps by underlying number, so both must keep the same member
                // values. The same holds for every enum cast below.
                _WFComboBox.AutoCompleteMode = (System.Windows.Forms.AutoCompleteMode)value;
                return this;
            }
        }
        public override ComboBox this[AutoCompleteSourceProperty selector, AutoCompleteSource value]
        {
            get
            {
                _WFComboBox.AutoCompleteSource = (System.Windows.Forms.AutoCompleteSource)value;
                return this;
            }
        }
        public override ComboBox this[AutoCompleteCustomSourceProperty selector, AutoCompleteStringCollection value]
        {
            get
            {
                // Takes effect only while AutoCompleteSource is set to CustomSource through the
                // indexer above.
                _WFComboBox.AutoCompleteCustomSource = value;
                return this;
            }
        }
        public override ComboBox this[BackColorProperty selector, Color value]
        {
            get
            {
                _WFComboBox.BackColor = value;
                return this;
            }
        }
        public override ComboBox this[BackgroundImageProperty selector, Image value]
        {
            get
            {
                _WFComboBox.BackgroundImage = value;
                return this;
            }
        }
        public override ComboBox this[BackgroundImageLayoutProperty selector, ImageLayout value]
        {
            get
            {
                _WFComboBox.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)value;
                return this;
            }
        }
        /// <summary>
        /// Binding a data source makes the control build its entries from it. From then on the
        /// Items collection cannot be changed, and UpdateItems throws. DisplayMember and
        /// ValueMember below choose which member is shown and which one SelectedValue returns.
        /// </summary>
        public override ComboBox this[DataSourceProperty selector, object value]
        {
            get
            {
                _WFComboBox.DataSource = value;
                return this;
            }
        }
        /// <summary>
        /// The owner-draw modes stop the control from painting entries itself. They rely on
        /// handlers added through the DrawItemEvent indexer and, for variable height, the
        /// MeasureItemEvent indexer.
        /// </summary>
        public override ComboBox this[DrawModeProperty selector, DrawMode value]
        {
            get
            {
                _WFComboBox.DrawMode = (System.Windows.Forms.DrawMode)value;
                return this;
            }
        }
        public override ComboBox this[DropDownWidthProperty selector, int value]
        {
            get
            {
                _WFComboBox.DropDownWidth = value;
                return this;
            }
        }
        public override ComboBox this[DropDownHeightProperty selector, int value]
        {
            get
            {
                _WFComboBox.DropDownHeight = value;
                return this;
            }
        }
        public override ComboBox this[DroppedDownProperty selector, bool value]
        {
            get
            {
                // Opens or closes the list at the moment the indexer is read; it is an action, not
                // a stored setting.
                _WFComboBox.DroppedDown = value;
                return this;
            }
        }
        public override ComboBox this[FlatStyleProperty selector, FlatStyle value]
        {
            get
            {
                _WFComboBox.FlatStyle = (System.Windows.Forms.FlatStyle)value;
                return this;
            }
        }
        public override ComboBox this[ForeColorProperty selector, Color value]
        {
            get
            {
                _WFComboBox.ForeColor = value;
                return this;
            }
        }
        public override ComboBox this[IntegralHeightProperty selector, bool value]
        {
            get
            {
                _WFComboBox.IntegralHeight = value;
                return this;
            }
        }
        public override ComboBox this[ItemHeightProperty selector, int value]
        {
            get
            {
                // Applies when DrawMode is OwnerDrawFixed; in the normal mode the font determines
                // entry height.
                _WFComboBox.ItemHeight = value;
                return this;
            }
        }
        public override ComboBox this[MaxDropDownItemsProperty selector, int value]
        {
            get
            {
                _WFComboBox.MaxDropDownItems = value;
                return this;
            }
        }
        public override ComboBox this[MaximumSizeProperty selector, Size value]
        {
            get
            {
                _WFComboBox.MaximumSize = value;
                return this;
            }
        }
        public override ComboBox this[MinimumSizeProperty selector, Size value]
        {
            get
            {
                _WFComboBox.MinimumSize = value;
                return this;
            }
        }
        public override ComboBox this[MaxLengthProperty selector, int value]
        {
            get
            {
                // Limits typed text only; under the DropDownList style set in the constructor,
                // nothing can be typed.
                _WFComboBox.MaxLength = value;
                return this;
            }
        }
        public override ComboBox this[PaddingProperty selector, System.Windows.Forms.Padding value]
        {
            get
            {
                _WFComboBox.Padding = value;
                return this;
            }
        }
        public override ComboBox this[SelectedIndexProperty selector, int value]
        {
            get
            {
                // Out-of-range indexes make Windows Forms throw ArgumentOutOfRangeException,
                // unlike UpdateControlFromInputValue, which checks the range first. A valid change
                // raises SelectedIndexChanged, so bound values and callbacks update as if the user
                // had picked the entry.
                _WFComboBox.SelectedIndex = value;
                return this;
            }
        }
        public override ComboBox this[SelectedItemProperty selector, object value]
        {
            get
            {
                // Goes through the same selection path as the SelectedIndex indexer, so a found
                // item also updates bound values and fires the callbacks.
                _WFComboBox.SelectedItem = value;
                return this;
            }
        }
        public override ComboBox this[SelectedTextProperty selector, string value]
        {
            get
            {
                // Replaces the highlighted part of the edit text, so it matters only for styles
                // that allow typing.
                _WFComboBox.SelectedText = value;
                return this;
            }
        }
        public override ComboBox this[SelectionLengthProperty selector, int value]
        {
            get
            {
                _WFComboBox.SelectionLength = value;
                return this;
            }
        }
        public override ComboBox this[SelectionStartProperty selector, int value]
        {
            get
            {
                _WFComboBox.SelectionStart = value;
                return this;
            }
        }
        public override ComboBox this[SortedProperty selector, bool value]
        {
            get
            {
                // Reorders entries alphabetically, so SelectedIndex and any IntegerValue refer to
                // the sorted order. Windows Forms refuses to sort while a DataSource is set.
                _WFComboBox.Sorted = value;
                return this;
            }
        }
        public override ComboBox this[DropDownStyleProperty selector, ComboBoxStyle value]
        {
            get
            {
                // Switching away from DropDownList lets users type and lets
                // UpdateControlFromInputValue apply StringValue inputs. Typed text that matches no
                // entry changes no bound value, since only SelectedIndexChanged is handled here.
                _WFComboBox.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)value;
                return this;
            }
        }
        public override ComboBox this[TextProperty selector, string value]
        {
            get
            {
                // Under DropDownList the edit area only ever shows the selected entry, so free
                // text cannot be displayed there.
                _WFComboBox.Text = value;
                return this;
            }
        }
        public override ComboBox this[DisplayMemberProperty selector, string value]
        {
            get
            {
                _WFComboBox.DisplayMember = value;
                return this;
            }
        }
        public override ComboBox this[FormatInfoProperty selector, IFormatProvider value]
        {
            get
            {
                _WFComboBox.FormatInfo = value;
                return this;
            }
        }
        public override ComboBox this[FormatStringProperty selector, string value]
        {
            get
            {
                // FormatInfo and FormatString only take effect while FormattingEnabled is true.
                // They change the displayed text, not the ToString() the selection handler stores
                // in a StringValue.
                _WFComboBox.FormatString = value;
                return this;
            }
        }
        public override ComboBox this[FormattingEnabledProperty selector, bool value]
        {
            get
            {
                _WFComboBox.FormattingEnabled = value;
                return this;
            }
        }
        public override ComboBox this[ValueMemberProperty selector, string value]
        {
            get
            {
                _WFComboBox.ValueMember = value;
                return this;
            }
        }
        public override ComboBox this[SelectedValueProperty selector, object value]
        {
            get
            {
                // Matching uses the member named by ValueMember on the bound data source; a
                // successful match changes the selection and runs the selection handler.
                _WFComboBox.SelectedValue = value;
                return this;
            }
        }
        public override ComboBox this[AccessibleDefaultActionDescriptionProperty selector, string value]
        {
            get
            {
                _WFComboBox.AccessibleDefaultActionDescription = value;
                return this;
            }
        }
        public override ComboBox this[AccessibleDescriptionProperty selector, string value]
        {
            get
            {
                _WFComboBox.AccessibleDescription = value;
                return this;
            }
        }
        public override ComboBox this[AccessibleNameProperty selector, string value]
        {
            get
            {
                _WFComboBox.AccessibleName = value;
                return this;
            }
        }
        public override ComboBox this[AccessibleRoleProperty selector, AccessibleRole value]
        {
            get
            {
                _WFComboBox.AccessibleRole = (System.Windows.Forms.AccessibleRole)value;
                return this;
            }
        }
        public override ComboBox this[AllowDropProperty selector, bool value]
        {
            get
            {
                _WFComboBox.AllowDrop = value;
                return this;
            }
        }
        public override ComboBox this[AnchorProperty selector, AnchorStyles value]
        {
            get
            {
                // A control is either docked or anchored, and the last one set wins, so setting
                // Anchor clears the Fill docking from the constructor.
                _WFComboBox.Anchor = (System.Windows.Forms.AnchorStyles)value;
                return this;
            }
        }
        public override ComboBox this[AutoSizeProperty selector, bool value]
        {
            get
            {
                _WFComboBox.AutoSize = value;
                return this;
            }
        }
        public override ComboBox this[AutoScrollOffsetProperty selector, Point value]
        {
            get
            {
                _WFComboBox.AutoScrollOffset = value;
                return this;
            }
        }
        public override ComboBox this[BindingContextProperty selector, System.Windows.Forms.BindingContext value]
        {
            get
            {
                _WFComboBox.BindingContext = value;
                return this;
            }
        }
        public override ComboBox this[BoundsProperty selector, Rectangle value]
        {
            get
            {
                // While Dock is Fill, the parent's layout overrides Bounds, Size, Location, Left,
                // Top, Width and Height on its next pass; these indexers matter mostly after Dock
                // has been changed.
                _WFComboBox.Bounds = value;
                return this;
            }
        }
        public override ComboBox this[CaptureProperty selector, bool value]
        {
            get
            {
                _WFComboBox.Capture = value;
                return this;
            }
        }
        public override ComboBox this[CausesValidationProperty selector, bool value]
        {
            get
            {
                _WFComboBox.CausesValidation = value;
                return this;
            }
        }
        public override ComboBox this[ClientSizeProperty selector, Size value]
        {
            get
            {
                _WFComboBox.ClientSize = value;
                return this;
            }
        }
        public override ComboBox this[ContextMenuProperty selector, System.Windows.Forms.ContextMenu value]
        {
            get
            {
                _WFComboBox.ContextMenu = value;
                return this;
            }
        }
        public override ComboBox this[ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value]
        {
            get
            {
                _WFComboBox.ContextMenuStrip = value;
                return this;
            }
        }
        public override ComboBox this[CursorProperty selector, System.Windows.Forms.Cursor value]
        {
            get
            {
                _WFComboBox.Cursor = value;
                return this;
            }
        }
        public override ComboBox this[DockProperty selector, DockStyle value]
        {
            get
            {
                // Replaces the Fill set in the constructor; setting a Dock value also clears any
                // Anchor set earlier.
                _WFComboBox.Dock = (System.Windows.Forms.DockStyle)value;
                return this;
            }
        }
        public override ComboBox this[EnabledProperty selector, bool value]
        {
            get
            {
                // Same flag as IsEnabled; a disabled box neither opens nor changes selection
                // through user input.
                _WFComboBox.Enabled = value;
                return this;
            }
        }
        public override ComboBox this[FontProperty selector, Font value]
        {
            get
            {
                _WFComboBox.Font = value;
                return this;
            }
        }
        public override ComboBox this[HeightProperty selector, int value]
        {
            get
            {
                _WFComboBox.Height = value;
                return this;
            }
        }
        public override ComboBox this[IsAccessibleProperty selector, bool value]
        {
            get
            {
                _WFComboBox.IsAccessible = value;
                return this;
            }
        }
        public override ComboBox this[LeftProperty selector, int value]
        {
            get
            {
                _WFComboBox.Left = value;
                return this;
            }
        }
        public override ComboBox this[LocationProperty selector, Point value]
        {
            get
            {
                _WFComboBox.Location = value;
                return this;
            }
        }
        public override ComboBox this[MarginProperty selector, System.Windows.Forms.Padding value]
        {
            get
            {
                _WFComboBox.Margin = value;
                return this;
            }
        }
        public override ComboBox this[NameProperty selector, string value]
        {
            get
            {
                // Identifies the inner control, for example for lookups through a parent's
                // Controls.Find.
                _WFComboBox.Name = value;
                return this;
            }
        }
        public override ComboBox this[ParentProperty selector, System.Windows.Forms.Control value]
        {
            get
            {
                // Setting Parent adds the inner control to that container's Controls, which is an
                // alternative to adding Control by hand; null removes it again.
                _WFComboBox.Parent = value;
                return this;
            }
        }
        public override ComboBox this[RegionProperty selector, System.Drawing.Region value]
        {
            get
            {
                _WFComboBox.Region = value;
                return this;
            }
        }
        public override ComboBox this[RightToLeftProperty selector, RightToLeft value]
        {
            get
            {
                _WFComboBox.RightToLeft = (System.Windows.Forms.RightToLeft)value;
                return this;
            }
        }
        public override ComboBox this[SiteProperty selector, System.ComponentModel.ISite value]
        {
            get
            {
                _WFComboBox.Site = value;
                return this;
            }
        }
        public override ComboBox this[SizeProperty selector, Size value]
        {
            get
            {
                _WFComboBox.Size = value;
                return this;
            }
        }
        public override ComboBox this[TabIndexProperty selector, int value]
        {
            get
            {
                _WFComboBox.TabIndex = value;
                return this;
            }
        }
        public override ComboBox this[TabStopProperty selector, bool value]
        {
            get
            {
                _WFComboBox.TabStop = value;
                return this;
            }
        }
        public override ComboBox this[TagProperty selector, object value]
        {
            get
            {
                _WFComboBox.Tag = value;
                return this;
            }
        }
        public override ComboBox this[TopProperty selector, int value]
        {
            get
            {
                _WFComboBox.Top = value;
                return this;
            }
        }
        public override ComboBox this[UseWaitCursorProperty selector, bool value]
        {
            get
            {
                _WFComboBox.UseWaitCursor = value;
                return this;
            }
        }
        public override ComboBox this[VisibleProperty selector, bool value]
        {
            get
            {
                // Same flag as IsVisible.
                _WFComboBox.Visible = value;
                return this;
            }
        }
        public override ComboBox this[WidthProperty selector, int value]
        {
            get
            {
                _WFComboBox.Width = value;
                return this;
            }
        }
        public override ComboBox this[WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value]
        {
            get
            {
                _WFComboBox.WindowTarget = value;
                return this;
            }
        }
        public override ComboBox this[ImeModeProperty selector, ImeMode value]
        {
            get
            {
                _WFComboBox.ImeMode = (System.Windows.Forms.ImeMode)value;
                return this;
            }
        }
        /// <summary>
        /// First of the event indexers: reading one subscribes value to the matching event of the
        /// inner control and returns this for chaining. Each read adds another subscription, so
        /// reading twice with the same handler makes it run twice, and none of these indexers
        /// removes a handler. Handlers receive the inner Windows Forms control as sender, not this
        /// wrapper.
        /// </summary>
        public override ComboBox this[BackgroundImageChangedEvent selector, EventHandler value]
        {
            get
            {
                // A null handler is skipped, so optional handlers can be passed through without a
                // check at the call site.
                if (value != null)
                {
                    _WFComboBox.BackgroundImageChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[BackgroundImageLayoutChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.BackgroundImageLayoutChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[PaddingChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.PaddingChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[DoubleClickEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.DoubleClick += value;
                }
                return this;
            }
        }
        public override ComboBox this[DrawItemEvent selector, System.Windows.Forms.DrawItemEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    // Needed for the owner-draw modes set through the DrawModeProperty indexer.
                    // The event's Index is -1 when the edit area is drawn with no selection.
                    _WFComboBox.DrawItem += value;
                }
                return this;
            }
        }
        public override ComboBox this[DropDownEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.DropDown += value;
                }
                return this;
            }
        }
        public override ComboBox this[MeasureItemEvent selector, System.Windows.Forms.MeasureItemEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.MeasureItem += value;
                }
                return this;
            }
        }
        public override ComboBox this[SelectedIndexChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    // These handlers join after the one wired in the constructor, so they run
                    // after the bound values have been updated and the callbacks have fired for
                    // the new selection. They also run for programmatic changes, including those
                    // made by UpdateControlFromInputValue.
                    _WFComboBox.SelectedIndexChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[SelectionChangeCommittedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    // Unlike SelectedIndexChanged, this is raised only when the user commits a
                    // choice, not for programmatic selection changes. That makes it suited to
                    // reactions that must ignore UpdateControlFromInputValue.
                    _WFComboBox.SelectionChangeCommitted += value;
                }
                return this;
            }
        }
        public override ComboBox this[DropDownStyleChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.DropDownStyleChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[PaintEvent selector, System.Windows.Forms.PaintEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.Paint += value;
                }
                return this;
            }
        }
        public override ComboBox this[TextUpdateEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    // Raised for user edits of the text in styles that allow typing, so it stays
                    // silent under DropDownList.
                    _WFComboBox.TextUpdate += value;
                }
                return this;
            }
        }
        public override ComboBox this[DropDownClosedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.DropDownClosed += value;
                }
                return this;
            }
        }
        public override ComboBox this[DataSourceChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.DataSourceChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[DisplayMemberChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.DisplayMemberChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[FormatEvent selector, System.Windows.Forms.ListControlConvertEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    // Raised for each entry's display text only while FormattingEnabled is true;
                    // whatever it produces does not reach StringValue, which uses ToString().
                    _WFComboBox.Format += value;
                }
                return this;
            }
        }
        public override ComboBox this[FormatInfoChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.FormatInfoChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[FormatStringChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.FormatStringChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[FormattingEnabledChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.FormattingEnabledChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[ValueMemberChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.ValueMemberChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[SelectedValueChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.SelectedValueChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[AutoSizeChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.AutoSizeChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[BackColorChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.BackColorChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[BindingContextChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.BindingContextChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[CausesValidationChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.CausesValidationChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[ClientSizeChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.ClientSizeChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[ContextMenuChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.ContextMenuChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[ContextMenuStripChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.ContextMenuStripChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[CursorChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.CursorChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[DockChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.DockChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[EnabledChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    // Also raised through the IsEnabled setter, since it writes the same property.
                    _WFComboBox.EnabledChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[FontChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.FontChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[ForeColorChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.ForeColorChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[LocationChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.LocationChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[MarginChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.MarginChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[RegionChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.RegionChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[RightToLeftChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.RightToLeftChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[SizeChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.SizeChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[TabIndexChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.TabIndexChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[TabStopChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.TabStopChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[TextChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.TextChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[VisibleChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    // Also raised through the IsVisible setter, since it writes the same property.
                    _WFComboBox.VisibleChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[ClickEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.Click += value;
                }
                return this;
            }
        }
        public override ComboBox this[ControlAddedEvent selector, System.Windows.Forms.ControlEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.ControlAdded += value;
                }
                return this;
            }
        }
        public override ComboBox this[ControlRemovedEvent selector, System.Windows.Forms.ControlEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.ControlRemoved += value;
                }
                return this;
            }
        }
        public override ComboBox this[DragDropEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.DragDrop += value;
                }
                return this;
            }
        }
        public override ComboBox this[DragEnterEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.DragEnter += value;
                }
                return this;
            }
        }
        public override ComboBox this[DragOverEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.DragOver += value;
                }
                return this;
            }
        }
        public override ComboBox this[DragLeaveEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.DragLeave += value;
                }
                return this;
            }
        }
        public override ComboBox this[GiveFeedbackEvent selector, System.Windows.Forms.GiveFeedbackEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.GiveFeedback += value;
                }
                return this;
            }
        }
        public override ComboBox this[HandleCreatedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    // The native window can be created more than once over the control's life, so
                    // handlers here should tolerate repeat calls.
                    _WFComboBox.HandleCreated += value;
                }
                return this;
            }
        }
        public override ComboBox this[HandleDestroyedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.HandleDestroyed += value;
                }
                return this;
            }
        }
        public override ComboBox this[HelpRequestedEvent selector, System.Windows.Forms.HelpEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.HelpRequested += value;
                }
                return this;
            }
        }
        public override ComboBox this[InvalidatedEvent selector, System.Windows.Forms.InvalidateEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.Invalidated += value;
                }
                return this;
            }
        }
        public override ComboBox this[QueryContinueDragEvent selector, System.Windows.Forms.QueryContinueDragEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.QueryContinueDrag += value;
                }
                return this;
            }
        }
        public override ComboBox this[QueryAccessibilityHelpEvent selector, System.Windows.Forms.QueryAccessibilityHelpEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.QueryAccessibilityHelp += value;
                }
                return this;
            }
        }
        public override ComboBox this[EnterEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.Enter += value;
                }
                return this;
            }
        }
        public override ComboBox this[GotFocusEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.GotFocus += value;
                }
                return this;
            }
        }
        public override ComboBox this[KeyDownEvent selector, System.Windows.Forms.KeyEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.KeyDown += value;
                }
                return this;
            }
        }
        public override ComboBox this[KeyPressEvent selector, System.Windows.Forms.KeyPressEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.KeyPress += value;
                }
                return this;
            }
        }
        public override ComboBox this[KeyUpEvent selector, System.Windows.Forms.KeyEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.KeyUp += value;
                }
                return this;
            }
        }
        public override ComboBox this[LayoutEvent selector, System.Windows.Forms.LayoutEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.Layout += value;
                }
                return this;
            }
        }
        public override ComboBox this[LeaveEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.Leave += value;
                }
                return this;
            }
        }
        public override ComboBox this[LostFocusEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.LostFocus += value;
                }
                return this;
            }
        }
        public override ComboBox this[MouseClickEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.MouseClick += value;
                }
                return this;
            }
        }
        public override ComboBox this[MouseDoubleClickEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.MouseDoubleClick += value;
                }
                return this;
            }
        }
        public override ComboBox this[MouseCaptureChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.MouseCaptureChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[MouseDownEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.MouseDown += value;
                }
                return this;
            }
        }
        public override ComboBox this[MouseEnterEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.MouseEnter += value;
                }
                return this;
            }
        }
        public override ComboBox this[MouseLeaveEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.MouseLeave += value;
                }
                return this;
            }
        }
        public override ComboBox this[MouseHoverEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.MouseHover += value;
                }
                return this;
            }
        }
        public override ComboBox this[MouseMoveEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.MouseMove += value;
                }
                return this;
            }
        }
        public override ComboBox this[MouseUpEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.MouseUp += value;
                }
                return this;
            }
        }
        public override ComboBox this[MouseWheelEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.MouseWheel += value;
                }
                return this;
            }
        }
        public override ComboBox this[MoveEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.Move += value;
                }
                return this;
            }
        }
        public override ComboBox this[PreviewKeyDownEvent selector, System.Windows.Forms.PreviewKeyDownEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    // Lets a handler mark keys such as arrows as input keys before KeyDown is
                    // raised.
                    _WFComboBox.PreviewKeyDown += value;
                }
                return this;
            }
        }
        public override ComboBox this[ResizeEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.Resize += value;
                }
                return this;
            }
        }
        public override ComboBox this[ChangeUICuesEvent selector, System.Windows.Forms.UICuesEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.ChangeUICues += value;
                }
                return this;
            }
        }
        public override ComboBox this[StyleChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.StyleChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[SystemColorsChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.SystemColorsChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[ValidatingEvent selector, System.ComponentModel.CancelEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    // Raised only while CausesValidation is true (see its indexer above); setting
                    // Cancel in the event arguments keeps focus in the box.
                    _WFComboBox.Validating += value;
                }
                return this;
            }
        }
        public override ComboBox this[ValidatedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.Validated += value;
                }
                return this;
            }
        }
        public override ComboBox this[ParentChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.ParentChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[ImeModeChangedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFComboBox.ImeModeChanged += value;
                }
                return this;
            }
        }
        public override ComboBox this[DisposedEvent selector, EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    // Tied to the inner control's lifetime: once it sits in a container, disposing
                    // that container disposes it and raises this event.
                    _WFComboBox.Disposed += value;
                }
                return this;
            }
        }
    }
}
