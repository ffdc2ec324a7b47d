/*
 * Wraps a System.Windows.Forms.RadioButton held in a private field and configures it through a
 * long set of get-only indexers, one per selector type, each of which applies its argument to the
 * inner control and returns this so calls can be chained. This object derives from a RadioButton
 * base that declares those indexers as overridable, but all on-screen state lives in the inner
 * control, reached through Control, IsEnabled and IsVisible. The constructor sets layout defaults
 * and subscribes to CheckedChanged, so each check-state change is pushed out as a string through
 * UpdateInputValues. In the other direction, UpdateControlFromInputValue writes an incoming
 * boolean into Checked. Event indexers only add handlers and skip null ones, and in a chain a
 * later setting of a property overwrites an earlier one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using melretix;
using melretix.Application.InterfaceBuilder;

namespace melretix.Application.InterfaceBuilder
{
	//	___________________________________________________________________________________________
	// _|																						   |_
	// |  Radio Buttons										         Updated .NET v.1.0.4607 20110906  |
	// |___________________________________________________________________________________________|

	//	RadioButton
	//	    Appearance
	//		AutoCheck  
	//		CheckAlign
	//		Checked
	//		TabStop
	//		TextAlign
	//		AutoEllipsis
	//		AutoSize
	//		BackColor
	//		FlatStyle
	//		Image
	//		ImageAlign
	//		ImageIndex
	//		ImageKey
	//		ImageList
	//		ImeMode
	//		Text
	//		TextImageRelation
	//		UseMnemonic
	//		UseCompatibleTextRendering
	//		UseVisualStyleBackColor
	//		AccessibleDefaultActionDescription
	//		AccessibleDescription
	//		AccessibleName
	//		AccessibleRole
	//		AllowDrop
	//		Anchor
	//		AutoScrollOffset
	//		BackgroundImage
	//		BackgroundImageLayout
	//		BindingContext
	//		Bounds
	//		Capture
	//		CausesValidation
	//		ClientSize
	//		ContextMenu
	//		ContextMenuStrip
	//		Cursor
	//		Dock
	//		Enabled
	//		Font
	//		ForeColor
	//		Height
	//		IsAccessible
	//		Left
	//		Location
	//		Margin
	//		MaximumSize
	//		MinimumSize
	//		Name
	//		Parent
	//		Region
	//		RightToLeft
	//		Site
	//		Size
	//		TabIndex
	//		Tag
	//		Top
	//		UseWaitCursor
	//		Visible
	//		Width
	//		WindowTarget
	//		Padding

	internal class WFRadioButton : RadioButton, IWFControl
	{
	#region Internal Properties	
		/// <summary>
		/// The WinForms control that is actually shown; every indexer, property and handler in this
		/// class reads or writes this instance rather than inherited members of this object, and it
		/// is not reassigned anywhere in the class.
		/// </summary>
		private System.Windows.Forms.RadioButton _WFRadioButton	=	new System.Windows.Forms.RadioButton();			
	#endregion
		
	#region Initialization

		/// <summary>
		/// Default constructor.
		/// </summary>
		public WFRadioButton()  
		{	
			// With AutoSize true the control sizes itself to its text and glyph, so Size, Width or
			// Height values set through the indexers below may be replaced until AutoSize is
			// switched off with the AutoSizeProperty indexer.
			_WFRadioButton.AutoSize          				=	true;			
			// Subscribed before any handler added through the CheckedChangedEvent indexer, so it
			// runs first when the event fires, since multicast delegates are invoked in
			// subscription order.
			_WFRadioButton.CheckedChanged   				+=	new EventHandler(RadioButton_CheckedChanged);			
			// Padding takes left, top, right, bottom: 3 px at the sides and bottom and 6 px above,
			// which a layout container honouring margins turns into extra space over the button.
			_WFRadioButton.Margin							=	new System.Windows.Forms.Padding(3, 6, 3, 3);
			_WFRadioButton.FlatStyle						=	System.Windows.Forms.FlatStyle.Standard;
			// False makes the control draw its text with GDI TextRenderer instead of GDI+ Graphics
			// text drawing.
			_WFRadioButton.UseCompatibleTextRendering		=	false;
		}
		
		/// <summary>
		/// Status del RadioButton
		/// </summary>
		private void RadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Checked.ToString() yields "True" or "False", so the value passed on is a string, not
			// a bool. When an auto-check button becomes checked, WinForms clears its auto-check
			// siblings in the same parent, so one switch raises this event on both buttons.
			UpdateInputValues(_WFRadioButton.Checked.ToString());
		}
		
		/// <summary>
		/// Applies an incoming value to the control: the base handling runs first, then the value
		/// is read as the check state.
		/// </summary>
		protected override void UpdateControlFromInputValue(InputValue inputValue)
		{
			base.UpdateControlFromInputValue(inputValue);
			// The explicit cast goes through BooleanValue before bool. If the state actually
			// changes, the inner control raises CheckedChanged, which runs
			// RadioButton_CheckedChanged and sends the new state back through UpdateInputValues;
			// assigning the value Checked already has raises nothing.
			_WFRadioButton.Checked = (bool)(BooleanValue)inputValue;
		}

	#endregion 
		
	#region Controls that are common to all dems

		/// <summary>
		/// Reads and writes the inner control's Enabled, the same flag the EnabledProperty indexer
		/// sets, so the last of the two to run wins.
		/// </summary>
		public override bool IsEnabled	
		{
			get	{ return Control.Enabled; }
			set	{ Control.Enabled = value; }
		}
		
		/// <summary>
		/// Goes through the inner control's Visible; a WinForms control reports false while any
		/// parent is hidden, so reading this can give false right after true was assigned.
		/// </summary>
		public override bool IsVisible	
		{
			get	{ return Control.Visible; }
			set	{ Control.Visible = value; }
		}
		
		/// <summary>
		/// Returns the inner control, the same instance every indexer configures; IsEnabled and
		/// IsVisible reach it through this property.
		/// </summary>
		public System.Windows.Forms.Control  Control 
		{
			get	{ return _WFRadioButton; }
		}
		
		
		#endregion


	#region ElementOf implementation
	/// <summary>
	/// Each property indexer below is get-only yet changes state: reading this[selector, value]
	/// assigns value to the matching property of the inner control and returns this, so settings
	/// chain, as in rb[a, true][b, x]. The selector argument is never read; only its type picks the
	/// overload. With AutoCheck false, clicking no longer changes Checked or clears siblings, so
	/// the state changes only through code.
	/// </summary>
	public override RadioButton this [ RadioButton.AutoCheckProperty selector, bool value ]
	{
		get	{ _WFRadioButton.AutoCheck = value; return this; }
	}
	
	/// <summary>
	/// The value is cast to the WinForms enum; Button draws the control as a toggle button instead
	/// of a round glyph.
	/// </summary>
	public override RadioButton this [ RadioButton.AppearanceProperty selector, Appearance value ]
	{
		get	{ _WFRadioButton.Appearance = (System.Windows.Forms.Appearance)value; return this; }
	}
	
	/// <summary>
	/// Places the round check glyph within the control's bounds; the value is cast to
	/// System.Drawing.ContentAlignment.
	/// </summary>
	public override RadioButton this [ RadioButton.CheckAlignProperty selector, ContentAlignment value ]
	{
		get	{ _WFRadioButton.CheckAlign = (System.Drawing.ContentAlignment)value; return this; }
	}
	
	/// <summary>
	/// Setting true on a button with AutoCheck on clears the other auto-check radio buttons in the
	/// same parent. Any change raises CheckedChanged, so it also reaches UpdateInputValues through
	/// the constructor's handler.
	/// </summary>
	public override RadioButton this [ RadioButton.CheckedProperty selector, bool value ]
	{
		get	{ _WFRadioButton.Checked = value; return this; }
	}
	
	public override RadioButton this [ RadioButton.TabStopProperty selector, bool value ]
	{
		get
		{
			_WFRadioButton.TabStop = value;
			return this;
		}
	}
	
	/// <summary>
	/// Positions the text within the control's bounds; with AutoSize true the bounds fit the
	/// content, so the alignment shows little until the control is larger than its text.
	/// </summary>
	public override RadioButton this [ RadioButton.TextAlignProperty selector, ContentAlignment value ]
	{
		get
		{
			_WFRadioButton.TextAlign = (System.Drawing.ContentAlignment)value;
			return this;
		}
	}

	public override RadioButton this [ RadioButton.AutoEllipsisProperty selector, bool value ]
	{
		get
		{
			_WFRadioButton.AutoEllipsis = value;
			return this;
		}
	}

	/// <summary>
	/// Overrides the true set in the constructor; turn it off before Size, Width or Height if those
	/// values must hold.
	/// </summary>
	public override RadioButton this [ RadioButton.AutoSizeProperty selector, bool value ]
	{
		get
		{
			_WFRadioButton.AutoSize = value;
			return this;
		}
	}
	
	public override RadioButton this [ RadioButton.BackColorProperty selector, Color value ]
	{
		get
		{
			_WFRadioButton.BackColor = value;
			return this;
		}
	}
	
	/// <summary>
	/// Overrides the Standard style chosen in the constructor; the value is cast to the WinForms
	/// enum.
	/// </summary>
	public override RadioButton this [ RadioButton.FlatStyleProperty selector, FlatStyle value ]
	{
		get
		{
			_WFRadioButton.FlatStyle = (System.Windows.Forms.FlatStyle)value;
			return this;
		}
	}
	
	public override RadioButton this [ RadioButton.ImageProperty selector, Image value ]
	{
		get
		{
			_WFRadioButton.Image = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.ImageAlignProperty selector, ContentAlignment value ]
	{
		get
		{
			_WFRadioButton.ImageAlign = (System.Drawing.ContentAlignment)value;
			return this;
		}
	}
	
	/// <summary>
	/// ImageIndex and ImageKey both select from ImageList, and setting one clears the other, so in
	/// a chain the later one wins; neither shows an image without an ImageList.
	/// </summary>
	public override RadioButton this [RadioButton.ImageIndexProperty selector, int value ]
	{
		get
		{
			_WFRadioButton.ImageIndex = value;
			return this;
		}
	}

	public override RadioButton this [RadioButton.ImageKeyProperty selector, string value ]
	{
		get
		{
			_WFRadioButton.ImageKey = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.ImageListProperty selector, ImageList value ]
	{
		get
		{
			_WFRadioButton.ImageList = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.ImeModeProperty selector, ImeMode value ]
	{
		get
		{
			_WFRadioButton.ImeMode = (System.Windows.Forms.ImeMode)value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.TextProperty selector, string value ]
	{
		get
		{
			_WFRadioButton.Text = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.TextImageRelationProperty selector, TextImageRelation value ]
	{
		get
		{
			_WFRadioButton.TextImageRelation = (System.Windows.Forms.TextImageRelation)value;
			return this;
		}
	}
	

	public override RadioButton this [RadioButton.UseMnemonicProperty selector, bool value ]
	{
		get
		{
			_WFRadioButton.UseMnemonic = value;
			return this;
		}
	}
	
	/// <summary>
	/// Overrides the false set in the constructor, switching text drawing back to GDI+.
	/// </summary>
	public override RadioButton this [RadioButton.UseCompatibleTextRenderingProperty selector, bool value ]
	{
		get
		{
			_WFRadioButton.UseCompatibleTextRendering = value;
			return this;
		}		
	}
	
	public override RadioButton this [RadioButton.UseVisualStyleBackColorProperty selector, bool value ]
	{
		get
		{
			_WFRadioButton.UseVisualStyleBackColor = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.AccessibleDefaultActionDescriptionProperty selector, string value ]
	{
		get
		{
			_WFRadioButton.AccessibleDefaultActionDescription = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.AccessibleDescriptionProperty selector, string value ]
	{
		get
		{
			_WFRadioButton.AccessibleDescription = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.AccessibleNameProperty selector, string value ]
	{
		get
		{
			_WFRadioButton.AccessibleName = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.AccessibleRoleProperty selector, AccessibleRole value ]
	{
		get
		{
			_WFRadioButton.AccessibleRole = (System.Windows.Forms.AccessibleRole)value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.AllowDropProperty selector, bool value ]
	{
		get
		{
			_WFRadioButton.AllowDrop = value;
			return this;
		}
	}
	
	/// <summary>
	/// Setting Anchor resets Dock to None, and a Dock other than None replaces the anchors, so in a
	/// chain only the later of the two takes effect.
	/// </summary>
	public override RadioButton this [RadioButton.AnchorProperty selector, AnchorStyles value ]
	{
		get
		{
			_WFRadioButton.Anchor = (System.Windows.Forms.AnchorStyles)value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.AutoScrollOffsetProperty selector, Point value ]
	{
		get
		{
			_WFRadioButton.AutoScrollOffset = value;
			return this;
		}
	}

	public override RadioButton this [RadioButton.BackgroundImageProperty selector, Image value ]
	{
		get
		{
			_WFRadioButton.BackgroundImage = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.BackgroundImageLayoutProperty selector, ImageLayout value ]
	{
		get
		{
			_WFRadioButton.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.BindingContextProperty selector, BindingContext value ]
	{
		get
		{
			_WFRadioButton.BindingContext = value;
			return this;
		}
	}
	
	/// <summary>
	/// Sets location and size together, so it replaces any earlier Location, Left, Top, Size, Width
	/// or Height in a chain, and later ones replace the matching part of it.
	/// </summary>
	public override RadioButton this [RadioButton.BoundsProperty selector, Rectangle value ]
	{
		get
		{
			_WFRadioButton.Bounds = value;
			return this;
		}
	}

	public override RadioButton this [RadioButton.CaptureProperty selector, bool value ]
	{
		get
		{
			_WFRadioButton.Capture = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.CausesValidationProperty selector, bool value ]
	{
		get
		{
			_WFRadioButton.CausesValidation = value;
			return this;
		}
	}
	
	/// <summary>
	/// ClientSize excludes borders; for a radio button it normally matches Size, and it is subject
	/// to AutoSize the same way.
	/// </summary>
	public override RadioButton this [RadioButton.ClientSizeProperty selector, Size value ]
	{
		get
		{
			_WFRadioButton.ClientSize = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.ContextMenuProperty selector, ContextMenu value ]
	{
		get
		{
			_WFRadioButton.ContextMenu = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.ContextMenuStripProperty selector, ContextMenuStrip value ]
	{
		get
		{ 
			_WFRadioButton.ContextMenuStrip = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.CursorProperty selector, Cursor value ]
	{
		get
		{
			_WFRadioButton.Cursor = value;
			return this;
		}
	}
	
	/// <summary>
	/// A Dock other than None makes the parent's layout set the bounds, overriding earlier Location
	/// and Size values.
	/// </summary>
	public override RadioButton this [RadioButton.DockProperty selector, DockStyle value ]
	{
		get
		{
			_WFRadioButton.Dock = (System.Windows.Forms.DockStyle)value;
			return this;
		}
	}
	
	/// <summary>
	/// The same flag the IsEnabled property writes.
	/// </summary>
	public override RadioButton this [RadioButton.EnabledProperty selector, bool value ]
	{
		get
		{
			_WFRadioButton.Enabled = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.FontProperty selector, Font value ]
	{
		get
		{
			_WFRadioButton.Font = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.ForeColorProperty selector, Color value ]
	{
		get
		{
			_WFRadioButton.ForeColor = value;
			return this;
		}
	}

	public override RadioButton this [RadioButton.HeightProperty selector, int value ]
	{
		get
		{
			_WFRadioButton.Height = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.IsAccessibleProperty selector, bool value ]
	{
		get
		{
			_WFRadioButton.IsAccessible = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.LeftProperty selector, int value ]
	{
		get
		{
			_WFRadioButton.Left = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.LocationProperty selector, Point value ]
	{
		get
		{
			_WFRadioButton.Location = value;
			return this;
		}
	}
	
	/// <summary>
	/// Overrides the 3, 6, 3, 3 margin set in the constructor.
	/// </summary>
	public override RadioButton this [RadioButton.MarginProperty selector, System.Windows.Forms.Padding value ]
	{
		get
		{ 
			_WFRadioButton.Margin = value;
			return this;
		}
	}
	
	/// <summary>
	/// A zero component means no upper limit in that dimension; later Size values are clamped to
	/// the maximum.
	/// </summary>
	public override RadioButton this [RadioButton.MaximumSizeProperty selector, Size value ]
	{
		get
		{
			_WFRadioButton.MaximumSize = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.MinimumSizeProperty selector, Size value ]
	{
		get
		{
			_WFRadioButton.MinimumSize = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.NameProperty selector, string value ]
	{
		get
		{
			_WFRadioButton.Name = value;
			return this;
		}
	}
	
	/// <summary>
	/// Assigning a parent adds the inner control to that parent's Controls collection and removes
	/// it from any former parent; null detaches it.
	/// </summary>
	public override RadioButton this [RadioButton.ParentProperty selector, System.Windows.Forms.Control value ]
	{
		get
		{
			_WFRadioButton.Parent = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.RegionProperty selector, Region value ]
	{
		get
		{
			_WFRadioButton.Region = value;
			return this;
		}
	}

	public override RadioButton this [RadioButton.RightToLeftProperty selector, RightToLeft value ]
	{
		get
		{
			_WFRadioButton.RightToLeft = (System.Windows.Forms.RightToLeft)value;
			return this;
		}
	}

	public override RadioButton this [RadioButton.SiteProperty selector, ISite value ]
	{
		get
		{
			_WFRadioButton.Site = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.SizeProperty selector, Size value ]
	{
		get
		{
			_WFRadioButton.Size = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.TabIndexProperty selector, int value ]
	{
		get
		{
			_WFRadioButton.TabIndex = value;
			return this;
		}
	}
	
	/// <summary>
	/// Stores any object on the inner control without affecting how it is drawn.
	/// </summary>
	public override RadioButton this [RadioButton.TagProperty selector, object value ]
	{
		get
		{
			_WFRadioButton.Tag = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.TopProperty selector, int value ]
	{
		get
		{
			_WFRadioButton.Top = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.UseWaitCursorProperty selector, bool value ]
	{
		get
		{
			_WFRadioButton.UseWaitCursor = value;
			return this;
		}
	}
	
	/// <summary>
	/// The same flag the IsVisible property writes.
	/// </summary>
	public override RadioButton this [RadioButton.VisibleProperty selector, bool value ]
	{
		get
		{
			_WFRadioButton.Visible = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.WidthProperty selector, int value ]
	{
		get
		{
			_WFRadioButton.Width = value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.WindowTargetProperty selector, IWindowTarget value ]
	{
		get
		{
			_WFRadioButton.WindowTarget = value;
			return this;
		}
	}
	

	public override RadioButton this [RadioButton.PaddingProperty selector, System.Windows.Forms.Padding value ]
	{
		get
		{
			_WFRadioButton.Padding = value;
			return this;
		}
	}

	

	/// <summary>
	/// Each event indexer below adds value to the matching event of the inner control only when it
	/// is non-null, and returns this either way, so a null handler is skipped without breaking a
	/// chain. Nothing here removes handlers, and passing the same delegate twice subscribes it
	/// twice, so it then runs twice per event. Handlers receive the inner WinForms control as
	/// sender, not this object.
	/// </summary>
	public override RadioButton this [RadioButton.AppearanceChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.AppearanceChanged += value;
			return this;
		}
	}

	public override RadioButton this [RadioButton.DoubleClickEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.DoubleClick += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.MouseDoubleClickEvent selector, MouseEventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.MouseDoubleClick += value;
			return this;
		}
	}
	
	/// <summary>
	/// Handlers added here run after the constructor's RadioButton_CheckedChanged, so by then
	/// UpdateInputValues has already received the new state.
	/// </summary>
	public override RadioButton this [RadioButton.CheckedChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.CheckedChanged += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.AutoSizeChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.AutoSizeChanged += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.ImeModeChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.ImeModeChanged += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.BackColorChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.BackColorChanged += value;
			return this;
		}
	}

	public override RadioButton this [RadioButton.BackgroundImageChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.BackgroundImageChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.BackgroundImageLayoutChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.BackgroundImageLayoutChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.BindingContextChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.BindingContextChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.CausesValidationChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.CausesValidationChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.ClientSizeChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.ClientSizeChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.ContextMenuChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.ContextMenuChanged += value;
			return this;
		}
	}

	public override RadioButton this [RadioButton.ContextMenuStripChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.ContextMenuStripChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.CursorChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.CursorChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.DockChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.DockChanged += value;
			return this;
		}
	}
	
	
	public override RadioButton this [RadioButton.EnabledChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.EnabledChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.FontChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.FontChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.ForeColorChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.ForeColorChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.LocationChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.LocationChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.MarginChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.MarginChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.RegionChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.RegionChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.RightToLeftChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.RightToLeftChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.SizeChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.SizeChanged += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.TabIndexChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.TabIndexChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.TabStopChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.TabStopChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.TextChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 			
				_WFRadioButton.TextChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.VisibleChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value )
				_WFRadioButton.VisibleChanged += value;
			return this;
		}
	}

	public override RadioButton this [RadioButton.ClickEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.Click += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.ControlAddedEvent selector, ControlEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.ControlAdded += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.ControlRemovedEvent selector, ControlEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.ControlRemoved += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.DragDropEvent selector, DragEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.DragDrop += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.DragEnterEvent selector, DragEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.DragEnter += value;
			return this;
		}
	}
	
	/// <summary>
	/// DragOver and DragEnter fire only when AllowDrop is true, which the AllowDropProperty indexer
	/// sets.
	/// </summary>
	public override RadioButton this [RadioButton.DragOverEvent selector, DragEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.DragOver += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.DragLeaveEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.DragLeave += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.GiveFeedbackEvent selector, GiveFeedbackEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.GiveFeedback += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.HandleCreatedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.HandleCreated += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.HandleDestroyedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.HandleDestroyed += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.HelpRequestedEvent selector, HelpEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.HelpRequested += value;
			return this;
		}
	}
	
	/// <summary>
	/// Raised each time part of the inner control is marked for repainting, including after the
	/// property changes made by the indexers above.
	/// </summary>
	public override RadioButton this [RadioButton.InvalidatedEvent selector, InvalidateEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.Invalidated += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.PaddingChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.PaddingChanged += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.PaintEvent selector, PaintEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.Paint += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.QueryContinueDragEvent selector, QueryContinueDragEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.QueryContinueDrag += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.QueryAccessibilityHelpEvent selector, QueryAccessibilityHelpEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.QueryAccessibilityHelp += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.EnterEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.Enter += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.GotFocusEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.GotFocus += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.KeyDownEvent selector, KeyEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.KeyDown += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.KeyPressEvent selector, KeyPressEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.KeyPress += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.KeyUpEvent selector, KeyEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.KeyUp += value;
			return this;
		}
	}
	
	/// <summary>
	/// Raised when the inner control lays out, which includes size changes caused by AutoSize.
	/// </summary>
	public override RadioButton this [RadioButton.LayoutEvent selector, LayoutEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.Layout += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.LeaveEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.Leave += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.LostFocusEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.LostFocus += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.MouseClickEvent selector, MouseEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.MouseClick += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.MouseCaptureChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.MouseCaptureChanged += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.MouseDownEvent selector, MouseEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.MouseDown += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.MouseEnterEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.MouseEnter += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.MouseLeaveEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.MouseLeave += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.MouseHoverEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.MouseHover += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.MouseMoveEvent selector, MouseEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.MouseMove += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.MouseUpEvent selector, MouseEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.MouseUp += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.MouseWheelEvent selector, MouseEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.MouseWheel += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.MoveEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.Move += value;
			return this;
		}
	}
	
	/// <summary>
	/// A handler can set IsInputKey on the event arguments to have a key delivered to KeyDown
	/// instead of being used for navigation.
	/// </summary>
	public override RadioButton this [RadioButton.PreviewKeyDownEvent selector, PreviewKeyDownEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.PreviewKeyDown += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.ResizeEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.Resize += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.ChangeUICuesEvent selector, UICuesEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.ChangeUICues += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.StyleChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.StyleChanged += value;
			return this;
		}
	}
	
	public override RadioButton this [RadioButton.SystemColorsChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.SystemColorsChanged += value;
			return this;
		}
	}
	
	/// <summary>
	/// Raised on the inner control as it loses focus, only when the control receiving focus has
	/// CausesValidation true; a handler that sets Cancel keeps focus here and suppresses Validated.
	/// </summary>
	public override RadioButton this [RadioButton.ValidatingEvent selector, System.ComponentModel.CancelEventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.Validating += value;
			return this;
		}
	}

	
	/// <summary>
	/// Raised after Validating completes without Cancel being set.
	/// </summary>
	public override RadioButton this [RadioButton.ValidatedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.Validated += value;
			return this;
		}
	}

	
	public override RadioButton this [RadioButton.ParentChangedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.ParentChanged += value;
			return this;
		}
	}

	/// <summary>
	/// Raised when the inner control is disposed, for example when a parent container disposes its
	/// child controls.
	/// </summary>
	public override RadioButton this [RadioButton.DisposedEvent selector, EventHandler value ]
	{
		get
		{
			if( null != value ) 
				_WFRadioButton.Disposed += value;
			return this;
		}
	}	
		
	
	#endregion

	}
}
