using System;
using System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder
{
	/// <summary>
	/// Represents a Windows text box control.
	/// </summary>
	internal class WFTextBox : TextBox, IWFControl
	{
		/// <summary>
		/// The native Windows Forms box that every setting and subscription below is forwarded to.
		/// Only this instance is placed on a form, through the Control property; the adapter itself
		/// holds no state of its own.
		/// </summary>
		private System.Windows.Forms.TextBox _WFTextBox = new System.Windows.Forms.TextBox();

		/// <summary>
		/// Constructor.
		/// </summary>
		public WFTextBox()
		{
			// This subscription is made in the constructor, before any caller can add a Validating
			// handler through the ValidatingEvent indexer. Handlers run in the order they were
			// added, so the write-back to the input value always runs first. Caller handlers that
			// set Cancel run after the value has already been written.
			this._WFTextBox.Validating += new System.ComponentModel.CancelEventHandler(TextBox_Validating);
			// The top margin is 5 and the other sides are 3. This is only the starting value: a
			// later MarginProperty call replaces all four sides at once, not just the top.
			this._WFTextBox.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
		}

		/// <summary>
		/// Copies the entered text to the bound input value whenever the box validates. It ignores
		/// sender and never sets e.Cancel, so it cannot stop focus from leaving the box.
		/// </summary>
		void TextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The text is read at validation time, not on every keystroke, so the input value lags
			// behind typing until focus leaves or validation is forced. With Multiline on, this
			// single string holds every line joined by the box's own line breaks.
			string newValue = this._WFTextBox.Text;
			// The raw text is passed unchanged, with no trimming or conversion. An empty box
			// passes an empty string, never null.
			this.UpdateInputValues(newValue);
		}

		/// <summary>
		/// <see cref="M:IWFControl.Control"/>
		/// </summary>
		#region IWFControl Members
		public System.Windows.Forms.Control Control
		{
			// Returns the one native box created with this object. Callers add it to a form
			// through this property.
			get
			{
				// This is always the same instance, so layout code and IsEnabled/IsVisible all act
				// on the very box the indexers configure.
				return this._WFTextBox;
			}
		} 
		#endregion

		#region Public Properties
		
		/// <summary>
		/// Gets or set the AcceptsReturn property.
		/// </summary>
		public override TextBox this[TextBox.AcceptsReturnProperty selector, bool value]
		{
			// Every indexer here follows one rule: reading it applies the value to the native box
			// and returns this object. That allows chains such as box[TextProperty,
			// "a"][ReadOnlyProperty, true]. The selector argument is never read; only its type
			// picks the overload. Settings are applied in the order they appear in the chain.
			get
			{
				// Without Multiline, pressing Return inserts no line break. The setting has a
				// visible effect only when Multiline is on.
				this._WFTextBox.AcceptsReturn = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the AutoCompleteMode property.
		/// </summary>
		public override TextBox this[TextBox.AutoCompleteModeProperty selector, AutoCompleteMode value]
		{
			// The enum casts below convert by numeric value. They rely on each local enum having
			// the same underlying numbers as the Windows Forms enum of the same name. A value with
			// no matching member reaches the native setter as-is, and Windows Forms may throw an
			// InvalidEnumArgumentException for it.
			get
			{
				// Completion suggestions also need AutoCompleteSource to be set. The order of the
				// two calls in a chain does not matter.
				this._WFTextBox.AutoCompleteMode = (System.Windows.Forms.AutoCompleteMode)value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the AutoCompleteSource property.
		/// </summary>
		public override TextBox this[TextBox.AutoCompleteSourceProperty selector, AutoCompleteSource value]
		{
			get
			{
				// When the source is CustomSource, the suggestions come from
				// AutoCompleteCustomSource.
				this._WFTextBox.AutoCompleteSource = (System.Windows.Forms.AutoCompleteSource)value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the AutoCompleteCustomSource property.
		/// </summary>
		public override TextBox this[TextBox.AutoCompleteCustomSourceProperty selector, System.Windows.Forms.AutoCompleteStringCollection value]
		{
			get
			{
				// The collection is passed by reference. Adding to it later changes what the box
				// suggests.
				this._WFTextBox.AutoCompleteCustomSource = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the CharacterCasing property.
		/// </summary>
		public override TextBox this[TextBox.CharacterCasingProperty selector, CharacterCasing value]
		{
			get
			{
				// Setting the casing also converts text already in the box, not only text typed
				// later. That changed text reaches the input value at the next validation.
				this._WFTextBox.CharacterCasing = (System.Windows.Forms.CharacterCasing)value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Multiline property.
		/// </summary>
		public override TextBox this[TextBox.MultilineProperty selector, bool value]
		{
			get
			{
				// Turning Multiline on lets Height, ScrollBars, WordWrap and AcceptsReturn take
				// effect. Set it before Height in a chain, because a single-line box sizes its
				// height from its font.
				this._WFTextBox.Multiline = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the PasswordChar property.
		/// </summary>
		public override TextBox this[TextBox.PasswordCharProperty selector, char value]
		{
			get
			{
				// The character (char)0 means no masking. Any other character replaces each
				// displayed character, but Text and the written-back input value still hold the
				// real text.
				this._WFTextBox.PasswordChar = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the ScrollBars property.
		/// </summary>
		public override TextBox this[TextBox.ScrollBarsProperty selector, ScrollBars value]
		{
			get
			{
				// Scroll bars are shown only for a multiline box. Horizontal bars also need
				// WordWrap off.
				this._WFTextBox.ScrollBars = (System.Windows.Forms.ScrollBars)value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Text property.
		/// </summary>
		public override TextBox this[TextBox.TextProperty selector, string value]
		{
			get
			{
				// Setting Text here raises TextChanged but not Validating. The input value is
				// therefore not updated until the box next validates.
				this._WFTextBox.Text = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the TextAlign property.
		/// </summary>
		public override TextBox this[TextBox.TextAlignProperty selector, HorizontalAlignment value]
		{
			get
			{
				this._WFTextBox.TextAlign = (System.Windows.Forms.HorizontalAlignment)value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the UseSystemPasswordChar property.
		/// </summary>
		public override TextBox this[TextBox.UseSystemPasswordCharProperty selector, bool value]
		{
			get
			{
				// When this is true it takes precedence over any PasswordChar set in the same
				// chain.
				this._WFTextBox.UseSystemPasswordChar = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the AcceptsTab property.
		/// </summary>
		public override TextBox this[TextBox.AcceptsTabProperty selector, bool value]
		{
			get
			{
				// With AcceptsTab on, Tab inserts a tab character in a multiline box instead of
				// moving focus. Focus then leaves only by mouse or code, which delays the
				// validation write-back.
				this._WFTextBox.AcceptsTab = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the ShortcutsEnabled property.
		/// </summary>
		public override TextBox this[TextBox.ShortcutsEnabledProperty selector, bool value]
		{
			get
			{
				// Turning shortcuts off also removes the default context menu unless ContextMenu
				// or ContextMenuStrip is set.
				this._WFTextBox.ShortcutsEnabled = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the AutoSize property.
		/// </summary>
		public override TextBox this[TextBox.AutoSizeProperty selector, bool value]
		{
			get
			{
				// For a text box this ties height to the font. A later Height or Size setting may
				// be adjusted back while AutoSize is on.
				this._WFTextBox.AutoSize = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the BackColor property.
		/// </summary>
		public override TextBox this[TextBox.BackColorProperty selector, System.Drawing.Color value]
		{
			get
			{
				this._WFTextBox.BackColor = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the BackgroundImage property.
		/// </summary>
		public override TextBox this[TextBox.BackgroundImageProperty selector, System.Drawing.Image value]
		{
			get
			{
				this._WFTextBox.BackgroundImage = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the BackgroundImageLayout property.
		/// </summary>
		public override TextBox this[TextBox.BackgroundImageLayoutProperty selector, ImageLayout value]
		{
			get
			{
				// The cast follows the same rule as above: the local enum must match the Windows
				// Forms numbering.
				this._WFTextBox.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the BorderStyle property.
		/// </summary>
		public override TextBox this[TextBox.BorderStyleProperty selector, BorderStyle value]
		{
			get
			{
				this._WFTextBox.BorderStyle = (System.Windows.Forms.BorderStyle)value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the ForeColor property.
		/// </summary>
		public override TextBox this[TextBox.ForeColorProperty selector, System.Drawing.Color value]
		{
			get
			{
				this._WFTextBox.ForeColor = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the HideSelection property.
		/// </summary>
		public override TextBox this[TextBox.HideSelectionProperty selector, bool value]
		{
			get
			{
				this._WFTextBox.HideSelection = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Lines property.
		/// </summary>
		public override TextBox this[TextBox.LinesProperty selector, string[] value]
		{
			get
			{
				// Lines replaces the whole Text. The array is joined with line breaks, and an
				// empty array clears the box. Like Text, this does not trigger the write-back.
				this._WFTextBox.Lines = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the MaxLength property.
		/// </summary>
		public override TextBox this[TextBox.MaxLengthProperty selector, int value]
		{
			get
			{
				// Windows Forms rejects a negative value with an ArgumentOutOfRangeException. The
				// limit applies to typing and pasting only; text set through Text or Lines is not
				// cut to this length.
				this._WFTextBox.MaxLength = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Modified property.
		/// </summary>
		public override TextBox this[TextBox.ModifiedProperty selector, bool value]
		{
			get
			{
				// Modified is set to true by user edits and is not cleared by the write-back. A
				// chain can reset it here, for example after loading a value.
				this._WFTextBox.Modified = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Padding property.
		/// </summary>
		public override TextBox this[TextBox.PaddingProperty selector, System.Windows.Forms.Padding value]
		{
			get
			{
				this._WFTextBox.Padding = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the ReadOnly property.
		/// </summary>
		public override TextBox this[TextBox.ReadOnlyProperty selector, bool value]
		{
			get
			{
				// A read-only box still takes focus and validates, so its unchanged text is still
				// written back to the input value.
				this._WFTextBox.ReadOnly = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the SelectedText property.
		/// </summary>
		public override TextBox this[TextBox.SelectedTextProperty selector, string value]
		{
			get
			{
				// This replaces the current selection, or inserts at the caret if nothing is
				// selected. It acts on the text present when the chain reaches this step, so it
				// should come after Text or Lines.
				this._WFTextBox.SelectedText = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the SelectionLength property.
		/// </summary>
		public override TextBox this[TextBox.SelectionLengthProperty selector, int value]
		{
			get
			{
				// A negative length throws ArgumentOutOfRangeException. Set SelectionStart first,
				// because a length set before the start is measured from the old caret position.
				this._WFTextBox.SelectionLength = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the SelectionStart property.
		/// </summary>
		public override TextBox this[TextBox.SelectionStartProperty selector, int value]
		{
			get
			{
				// A negative start throws ArgumentOutOfRangeException. A start beyond the text is
				// clamped to the end of the text.
				this._WFTextBox.SelectionStart = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the WordWrap property.
		/// </summary>
		public override TextBox this[TextBox.WordWrapProperty selector, bool value]
		{
			get
			{
				// This applies only when Multiline is on. Turning it off is needed for a
				// horizontal scroll bar to appear.
				this._WFTextBox.WordWrap = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the AccessibleDefaultActionDescription property.
		/// </summary>
		public override TextBox this[TextBox.AccessibleDefaultActionDescriptionProperty selector, string value]
		{
			get
			{
				this._WFTextBox.AccessibleDefaultActionDescription = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the AccessibleDescription property.
		/// </summary>
		public override TextBox this[TextBox.AccessibleDescriptionProperty selector, string value]
		{
			get
			{
				this._WFTextBox.AccessibleDescription = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the AccessibleName property.
		/// </summary>
		public override TextBox this[TextBox.AccessibleNameProperty selector, string value]
		{
			get
			{
				this._WFTextBox.AccessibleName = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the AccessibleRole property.
		/// </summary>
		public override TextBox this[TextBox.AccessibleRoleProperty selector, AccessibleRole value]
		{
			get
			{
				this._WFTextBox.AccessibleRole = (System.Windows.Forms.AccessibleRole)value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the AllowDrop property.
		/// </summary>
		public override TextBox this[TextBox.AllowDropProperty selector, bool value]
		{
			get
			{
				// This only allows drop events. Inserting dropped text still needs
				// DragEnter/DragDrop handlers added through the event indexers below.
				this._WFTextBox.AllowDrop = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Anchor property.
		/// </summary>
		public override TextBox this[TextBox.AnchorProperty selector, AnchorStyles value]
		{
			get
			{
				// Anchor and Dock override each other, so the one set last in a chain wins.
				this._WFTextBox.Anchor = (System.Windows.Forms.AnchorStyles)value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the AutoScrollOffset property.
		/// </summary>
		public override TextBox this[TextBox.AutoScrollOffsetProperty selector, System.Drawing.Point value]
		{
			get
			{
				this._WFTextBox.AutoScrollOffset = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the BindingContext property.
		/// </summary>
		public override TextBox this[TextBox.BindingContextProperty selector, System.Windows.Forms.BindingContext value]
		{
			get
			{
				this._WFTextBox.BindingContext = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Bounds property.
		/// </summary>
		public override TextBox this[TextBox.BoundsProperty selector, System.Drawing.Rectangle value]
		{
			get
			{
				// Bounds sets Left, Top, Width and Height at once. It overrides any of those set
				// earlier in the chain and is overridden by any set later.
				this._WFTextBox.Bounds = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Capture property.
		/// </summary>
		public override TextBox this[TextBox.CaptureProperty selector, bool value]
		{
			get
			{
				// Capture works only while the box has a window handle, so setting it during
				// building, before the box is shown, has no lasting effect.
				this._WFTextBox.Capture = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the CausesValidation property.
		/// </summary>
		public override TextBox this[TextBox.CausesValidationProperty selector, bool value]
		{
			get
			{
				// Turning this off stops the Validating event, and with it the only path that
				// copies typed text to the input value.
				this._WFTextBox.CausesValidation = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the ClientSize property.
		/// </summary>
		public override TextBox this[TextBox.ClientSizeProperty selector, System.Drawing.Size value]
		{
			get
			{
				this._WFTextBox.ClientSize = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the ContextMenu property.
		/// </summary>
		public override TextBox this[TextBox.ContextMenuProperty selector, System.Windows.Forms.ContextMenu value]
		{
			get
			{
				this._WFTextBox.ContextMenu = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the ContextMenuStrip property.
		/// </summary>
		public override TextBox this[TextBox.ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value]
		{
			get
			{
				this._WFTextBox.ContextMenuStrip = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Cursor property.
		/// </summary>
		public override TextBox this[TextBox.CursorProperty selector, System.Windows.Forms.Cursor value]
		{
			get
			{
				this._WFTextBox.Cursor = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Dock property.
		/// </summary>
		public override TextBox this[TextBox.DockProperty selector, DockStyle value]
		{
			get
			{
				// Docking overrides Anchor and the position and size set earlier. The parent's
				// layout decides the final bounds.
				this._WFTextBox.Dock = (System.Windows.Forms.DockStyle)value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Enabled property.
		/// </summary>
		public override TextBox this[TextBox.EnabledProperty selector, bool value]
		{
			get
			{
				this._WFTextBox.Enabled = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Font property.
		/// </summary>
		public override TextBox this[TextBox.FontProperty selector, System.Drawing.Font value]
		{
			get
			{
				this._WFTextBox.Font = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Height property.
		/// </summary>
		public override TextBox this[TextBox.HeightProperty selector, int value]
		{
			get
			{
				// Height is kept for a single-line box, or while AutoSize is on, so the value may
				// not stay as given.
				this._WFTextBox.Height = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the IsAccessible property.
		/// </summary>
		public override TextBox this[TextBox.IsAccessibleProperty selector, bool value]
		{
			get
			{
				this._WFTextBox.IsAccessible = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Left property.
		/// </summary>
		public override TextBox this[TextBox.LeftProperty selector, int value]
		{
			get
			{
				this._WFTextBox.Left = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Location property.
		/// </summary>
		public override TextBox this[TextBox.LocationProperty selector, System.Drawing.Point value]
		{
			get
			{
				this._WFTextBox.Location = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Margin property.
		/// </summary>
		public override TextBox this[TextBox.MarginProperty selector, System.Windows.Forms.Padding value]
		{
			get
			{
				// This replaces the constructor's default margin of 3, 5, 3, 3 as a whole.
				this._WFTextBox.Margin = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the MaximumSize property.
		/// </summary>
		public override TextBox this[TextBox.MaximumSizeProperty selector, System.Drawing.Size value]
		{
			get
			{
				this._WFTextBox.MaximumSize = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the MinimumSize property.
		/// </summary>
		public override TextBox this[TextBox.MinimumSizeProperty selector, System.Drawing.Size value]
		{
			get
			{
				this._WFTextBox.MinimumSize = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Name property.
		/// </summary>
		public override TextBox this[TextBox.NameProperty selector, string value]
		{
			get
			{
				this._WFTextBox.Name = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Parent property.
		/// </summary>
		public override TextBox this[TextBox.ParentProperty selector, System.Windows.Forms.Control value]
		{
			get
			{
				// Setting Parent adds the native box to that control's Controls collection.
				// Passing null removes it. The Control property gives the same result when used
				// with Controls.Add.
				this._WFTextBox.Parent = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Region property.
		/// </summary>
		public override TextBox this[TextBox.RegionProperty selector, System.Drawing.Region value]
		{
			get
			{
				this._WFTextBox.Region = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the RightToLeft property.
		/// </summary>
		public override TextBox this[TextBox.RightToLeftProperty selector, RightToLeft value]
		{
			get
			{
				this._WFTextBox.RightToLeft = (System.Windows.Forms.RightToLeft)value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Site property.
		/// </summary>
		public override TextBox this[TextBox.SiteProperty selector, System.ComponentModel.ISite value]
		{
			get
			{
				// A site ties the box to a designer container, and it is used only by design-time
				// tooling.
				this._WFTextBox.Site = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Size property.
		/// </summary>
		public override TextBox this[TextBox.SizeProperty selector, System.Drawing.Size value]
		{
			get
			{
				this._WFTextBox.Size = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the TabIndex property.
		/// </summary>
		public override TextBox this[TextBox.TabIndexProperty selector, int value]
		{
			get
			{
				// Tab order decides when focus leaves this box, and leaving focus is what triggers
				// the validation write-back.
				this._WFTextBox.TabIndex = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the TabStop property.
		/// </summary>
		public override TextBox this[TextBox.TabStopProperty selector, bool value]
		{
			get
			{
				this._WFTextBox.TabStop = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Tag property.
		/// </summary>
		public override TextBox this[TextBox.TagProperty selector, object value]
		{
			get
			{
				// Tag is stored on the native box, not on this adapter.
				this._WFTextBox.Tag = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Top property.
		/// </summary>
		public override TextBox this[TextBox.TopProperty selector, int value]
		{
			get
			{
				this._WFTextBox.Top = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the UseWaitCursor property.
		/// </summary>
		public override TextBox this[TextBox.UseWaitCursorProperty selector, bool value]
		{
			get
			{
				this._WFTextBox.UseWaitCursor = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Visible property.
		/// </summary>
		public override TextBox this[TextBox.VisibleProperty selector, bool value]
		{
			get
			{
				this._WFTextBox.Visible = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the Width property.
		/// </summary>
		public override TextBox this[TextBox.WidthProperty selector, int value]
		{
			get
			{
				this._WFTextBox.Width = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the WindowTarget property.
		/// </summary>
		public override TextBox this[TextBox.WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value]
		{
			get
			{
				this._WFTextBox.WindowTarget = value;
				return this;
			}
		}
		
		
		/// <summary>
		/// Gets or set the ImeMode property.
		/// </summary>
		public override TextBox this[TextBox.ImeModeProperty selector, ImeMode value]
		{
			get
			{
				// The cast follows the same rule: the local ImeMode must match the Windows Forms
				// numbering.
				this._WFTextBox.ImeMode = (System.Windows.Forms.ImeMode)value;
				return this;
			}
		}
		
		#endregion
		
		
		#region Public Events

		/// <summary>
		/// Occurs when the <see cref="P:TextAlign"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.TextAlignChangedEvent selector, EventHandler value]
		{
			// All event indexers follow one rule: a null handler is ignored, and this object is
			// still returned so the chain goes on. Each call adds a further subscription, so
			// passing the same handler twice makes it run twice. Nothing here removes a handler.
			get
			{
				if(value != null)
				{
					this._WFTextBox.TextAlignChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:AcceptsTab"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.AcceptsTabChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.AcceptsTabChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:AutoSize"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.AutoSizeChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.AutoSizeChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:BackgroundImage"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.BackgroundImageChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.BackgroundImageChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:BackgroundImageLayout"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.BackgroundImageLayoutChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.BackgroundImageLayoutChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:BorderStyle"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.BorderStyleChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.BorderStyleChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the control is clicked.
		/// </summary>
		public override TextBox this[TextBox.ClickEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					// Click and MouseClick are separate events. Subscribing to one does not
					// receive the other.
					this._WFTextBox.Click += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the control is clicked.
		/// </summary>
		public override TextBox this[TextBox.MouseClickEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.MouseClick += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:HideSelection"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.HideSelectionChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.HideSelectionChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:Modified"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.ModifiedChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.ModifiedChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:Multiline"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.MultilineChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.MultilineChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:Padding"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.PaddingChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.PaddingChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:ReadOnly"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.ReadOnlyChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.ReadOnlyChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the control is redrawn.
		/// </summary>
		public override TextBox this[TextBox.PaintEvent selector, System.Windows.Forms.PaintEventHandler value]
		{
			get
			{
				if(value != null)
				{
					// A text box draws itself natively, so Paint handlers may not be called unless
					// user painting is turned on.
					this._WFTextBox.Paint += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:BackColor"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.BackColorChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.BackColorChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:BindingContext"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.BindingContextChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.BindingContextChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:CausesValidation"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.CausesValidationChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.CausesValidationChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:ClientSize"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.ClientSizeChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.ClientSizeChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:ContextMenu"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.ContextMenuChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.ContextMenuChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:ContextMenuStrip"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.ContextMenuStripChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.ContextMenuStripChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:Cursor"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.CursorChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.CursorChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:Dock"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.DockChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.DockChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:Enabled"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.EnabledChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.EnabledChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:Font"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.FontChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.FontChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:ForeColor"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.ForeColorChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.ForeColorChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:Location"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.LocationChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.LocationChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:Margin"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.MarginChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.MarginChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:Region"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.RegionChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.RegionChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:RightToLeft"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.RightToLeftChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.RightToLeftChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:Size"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.SizeChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.SizeChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:TabIndex"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.TabIndexChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.TabIndexChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:TabStop"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.TabStopChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.TabStopChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:Text"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.TextChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					// TextChanged fires on every edit and on programmatic Text changes, including
					// the refresh from the input value below. It does not update the input value
					// by itself.
					this._WFTextBox.TextChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:Visible"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.VisibleChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.VisibleChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when a new control is added to the <see cref="T:System.Windows.Forms.Control.ControlCollection"/>.
		/// </summary>
		public override TextBox this[TextBox.ControlAddedEvent selector, System.Windows.Forms.ControlEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.ControlAdded += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when a control is removed from the <see cref="T:System.Windows.Forms.Control.ControlCollection"/>.
		/// </summary>
		public override TextBox this[TextBox.ControlRemovedEvent selector, System.Windows.Forms.ControlEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.ControlRemoved += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when a drag-and-drop operation is completed.
		/// </summary>
		public override TextBox this[TextBox.DragDropEvent selector, System.Windows.Forms.DragEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.DragDrop += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when an object is dragged into the control's bounds.
		/// </summary>
		public override TextBox this[TextBox.DragEnterEvent selector, System.Windows.Forms.DragEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.DragEnter += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when an object is dragged over the control's bounds.
		/// </summary>
		public override TextBox this[TextBox.DragOverEvent selector, System.Windows.Forms.DragEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.DragOver += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when an object is dragged out of the control's bounds.
		/// </summary>
		public override TextBox this[TextBox.DragLeaveEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.DragLeave += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs during a drag operation.
		/// </summary>
		public override TextBox this[TextBox.GiveFeedbackEvent selector, System.Windows.Forms.GiveFeedbackEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.GiveFeedback += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when a handle is created for the control.
		/// </summary>
		public override TextBox this[TextBox.HandleCreatedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					// Recreating the handle, for example after some style changes, raises
					// HandleCreated again, so these handlers can run more than once.
					this._WFTextBox.HandleCreated += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the control's handle is in the process of being destroyed.
		/// </summary>
		public override TextBox this[TextBox.HandleDestroyedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.HandleDestroyed += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the user requests help for a control.
		/// </summary>
		public override TextBox this[TextBox.HelpRequestedEvent selector, System.Windows.Forms.HelpEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.HelpRequested += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when a control's display requires redrawing.
		/// </summary>
		public override TextBox this[TextBox.InvalidatedEvent selector, System.Windows.Forms.InvalidateEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.Invalidated += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs during a drag-and-drop operation.
		/// </summary>
		public override TextBox this[TextBox.QueryContinueDragEvent selector, System.Windows.Forms.QueryContinueDragEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.QueryContinueDrag += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when an Accessible Client is querying
		/// for AccessibleObjects.
		/// </summary>
		public override TextBox this[TextBox.QueryAccessibilityHelpEvent selector, System.Windows.Forms.QueryAccessibilityHelpEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.QueryAccessibilityHelp += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the control is double-clicked.
		/// </summary>
		public override TextBox this[TextBox.DoubleClickEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.DoubleClick += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the control is entered.
		/// </summary>
		public override TextBox this[TextBox.EnterEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.Enter += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the control receives focus.
		/// </summary>
		public override TextBox this[TextBox.GotFocusEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					// GotFocus and LostFocus are low-level events. Enter and Leave are the ones
					// that come in order with validation.
					this._WFTextBox.GotFocus += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when a key is pressed while the control has focus.
		/// </summary>
		public override TextBox this[TextBox.KeyDownEvent selector, System.Windows.Forms.KeyEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.KeyDown += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when a key is pressed while the control has focus.
		/// </summary>
		public override TextBox this[TextBox.KeyPressEvent selector, System.Windows.Forms.KeyPressEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.KeyPress += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when a key is released while the control has focus.
		/// </summary>
		public override TextBox this[TextBox.KeyUpEvent selector, System.Windows.Forms.KeyEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.KeyUp += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the control is layed out.
		/// </summary>
		public override TextBox this[TextBox.LayoutEvent selector, System.Windows.Forms.LayoutEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.Layout += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the input focus leaves the control.
		/// </summary>
		public override TextBox this[TextBox.LeaveEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.Leave += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the control loses focus.
		/// </summary>
		public override TextBox this[TextBox.LostFocusEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					// Validation follows Leave, so at Leave time the input value still holds the
					// old text.
					this._WFTextBox.LostFocus += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the control is double-clicked.
		/// </summary>
		public override TextBox this[TextBox.MouseDoubleClickEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.MouseDoubleClick += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the control loses mouse capture.
		/// </summary>
		public override TextBox this[TextBox.MouseCaptureChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.MouseCaptureChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the mouse pointer is over the control and a mouse button is pressed.
		/// </summary>
		public override TextBox this[TextBox.MouseDownEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.MouseDown += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the mouse pointer enters the control.
		/// </summary>
		public override TextBox this[TextBox.MouseEnterEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.MouseEnter += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the mouse pointer leaves the control.
		/// </summary>
		public override TextBox this[TextBox.MouseLeaveEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.MouseLeave += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the mouse pointer hovers over the control.
		/// </summary>
		public override TextBox this[TextBox.MouseHoverEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.MouseHover += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the mouse pointer is moved over the control.
		/// </summary>
		public override TextBox this[TextBox.MouseMoveEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.MouseMove += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the mouse pointer is over the control and a mouse button is released.
		/// </summary>
		public override TextBox this[TextBox.MouseUpEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.MouseUp += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the mouse wheel moves while the control has focus.
		/// </summary>
		public override TextBox this[TextBox.MouseWheelEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.MouseWheel += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the control is moved.
		/// </summary>
		public override TextBox this[TextBox.MoveEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.Move += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when a key is pressed while focus is on the control.
		/// </summary>
		public override TextBox this[TextBox.PreviewKeyDownEvent selector, System.Windows.Forms.PreviewKeyDownEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.PreviewKeyDown += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the control is resized.
		/// </summary>
		public override TextBox this[TextBox.ResizeEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.Resize += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the state of the user interface cues for a
		/// control has a new value.
		/// </summary>
		public override TextBox this[TextBox.ChangeUICuesEvent selector, System.Windows.Forms.UICuesEventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.ChangeUICues += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the system style has been changed.
		/// </summary>
		public override TextBox this[TextBox.StyleChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.StyleChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the user changes the system colors.
		/// </summary>
		public override TextBox this[TextBox.SystemColorsChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.SystemColorsChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the control is validating.
		/// </summary>
		public override TextBox this[TextBox.ValidatingEvent selector, System.ComponentModel.CancelEventHandler value]
		{
			get
			{
				if(value != null)
				{
					// Caller handlers are added after the internal one set in the constructor, so
					// they run after the input value has already been updated. Setting e.Cancel
					// keeps focus in the box but does not undo that update.
					this._WFTextBox.Validating += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the control is finished validating.
		/// </summary>
		public override TextBox this[TextBox.ValidatedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					// Validated fires only when no Validating handler cancelled. By then the input
					// value already holds the text.
					this._WFTextBox.Validated += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:Parent"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.ParentChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.ParentChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the <see cref="P:ImeMode"/> property value changes.
		/// </summary>
		public override TextBox this[TextBox.ImeModeChangedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					this._WFTextBox.ImeModeChanged += value;
				}
				return this;
			}
		}
		
		
		/// <summary>
		/// Occurs when the component is disposed by a call to the <see cref="M:Dispose"/> method.
		/// </summary>
		public override TextBox this[TextBox.DisposedEvent selector, EventHandler value]
		{
			get
			{
				if(value != null)
				{
					// The native box is disposed only when its parent is disposed or Dispose is
					// called on it. The adapter does not dispose it itself.
					this._WFTextBox.Disposed += value;
				}
				return this;
			}
		}
		
		#endregion

		
		/// <summary>
		/// <see cref="P:Control.IsEnabled"/>
		/// </summary>
		public override bool IsEnabled
		{
			// This reads and writes the same native box that the Enabled indexer and the Enabled
			// changed event use, so all three stay in step.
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
		/// <see cref="P:Control.IsVisible"/>
		/// </summary>
		public override bool IsVisible
		{
			// This reflects the native Visible flag. A box whose parent is hidden reads as false
			// even if Visible was set to true.
			get
			{
				return this.Control.Visible;
			}
			set
			{
				this.Control.Visible = value;
			}
		}

		/// <summary>
		/// <see cref="M:IInputValueObserver.UpdateControlFromInputValue(InputValue)"/>
		/// </summary>
		#region IInputValueObserver Members

		protected override void UpdateControlFromInputValue(InputValue inputValue)
		{
			// The base handling runs first, then the box shows the value's text. The argument must
			// not be null, since ToString is called on it.
			base.UpdateControlFromInputValue(inputValue);
			// This replaces whatever is in the box, including text typed but not yet validated. It
			// raises TextChanged but not Validating, so the refresh does not write back into the
			// input value and cause a loop.
			this._WFTextBox.Text = inputValue.ToString();
		}

		#endregion
	}
}
