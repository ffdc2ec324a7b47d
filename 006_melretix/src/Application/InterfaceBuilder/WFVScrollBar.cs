using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace melretix.Application.InterfaceBuilder
{
	/// <summary>
	/// Provides the <see cref="melretix.Application.InterfaceBuilder.VScrollBar"/> and <see cref="melretix.Application.InterfaceBuilder.IWFControl"/> implementations
	/// for a <see cref="System.Windows.Forms.VScrollBar"/>
	/// </summary>
    public class WFVScrollBar : VScrollBar, IWFControl
    {

		/// <summary>
		/// The underlying wrapped-around control
		/// </summary>
        private System.Windows.Forms.VScrollBar _WFVScrollBar = new System.Windows.Forms.VScrollBar();
        /// <summary>
        /// Initializes a new instance of the <see cref="WFVScrollBar"/> class.
        /// </summary>
        public WFVScrollBar() {
            // Every new wrapper starts with a 3-pixel top margin and a 4-pixel bottom margin and
            // is anchored top, bottom and left, so a parent layout stretches it vertically. The
            // margin and anchor indexers below can override these defaults later.
            this.Control.Margin = new Padding(0, 3, 0, 4);
            // Right is left out of the anchor, so the bar keeps its width and stays on the left
            // edge while its parent grows.
            this.Control.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        }

		/// <summary>
		/// Gets or sets a value indicating whether this control is enabled.
		/// </summary>
        public override bool IsEnabled {
            // This reads straight from the wrapped control, so it always agrees with whatever the
            // enabled indexer set last.
            get { return Control.Enabled; }
            // This writes the same property as the enabled indexer, so either route leaves the
            // wrapped control in one shared state.
            set { Control.Enabled = value; }
        }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is visible.
		/// </summary>
        public override bool IsVisible {
            // This reports the wrapped control's own Visible flag, which Windows Forms also
            // reports as false while a parent is hidden.
            get { return Control.Visible; }
            // This writes the same property as the visible indexer, so the two routes stay in
            // step.
            set { Control.Visible = value; }
        }

		/// <summary>
		/// Returns the underlying wrapped-around control
		/// </summary>
        public System.Windows.Forms.Control Control {
            // The wrapped control is created with this instance and never replaced, so every call
            // returns the same object.
            get { return _WFVScrollBar; }
        }

        #region IWFScrollBar Members

		/// <summary>
		/// Assigns a <see cref="VScrollBar.RightToLeftProperty"/> to a new <see cref="RightToLeft"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.RightToLeftProperty"/> that will be assigned a new <see cref="RightToLeft"/></param>
		/// <param name="value">The <see cref="RightToLeft"/> that will be assigned to the <see cref="VScrollBar.RightToLeftProperty"/></param>
        public override VScrollBar this[VScrollBar.RightToLeftProperty selector, RightToLeft value] {
			// This setter is a getter so that calls can be chained, and each read assigns the
			// value and returns this same wrapper. The toolkit's own RightToLeft value is cast to
			// the Windows Forms enum, which only works while both enums share the same underlying
			// numbers.
			get { _WFVScrollBar.RightToLeft = (System.Windows.Forms.RightToLeft)value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.AutoSizeProperty"/> to a new <see cref="bool"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.AutoSizeProperty"/> that will be assigned a new <see cref="bool"/></param>
		/// <param name="value">The <see cref="bool"/> that will be assigned to the <see cref="VScrollBar.AutoSizeProperty"/></param>
		public override VScrollBar this[VScrollBar.AutoSizeProperty selector, bool value] {
			// Like every indexer here, this writes the wrapped control as a side effect of a read
			// and hands back this wrapper for the next call in the chain.
			get { _WFVScrollBar.AutoSize = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.BackColorProperty"/> to a new <see cref="Color"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.BackColorProperty"/> that will be assigned a new <see cref="Color"/></param>
		/// <param name="value">The <see cref="Color"/> that will be assigned to the <see cref="VScrollBar.BackColorProperty"/></param>
		public override VScrollBar this[VScrollBar.BackColorProperty selector, Color value] {
			// The color goes straight to the wrapped control with nothing checked here, so Windows
			// Forms decides how to treat it.
			get { _WFVScrollBar.BackColor = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.BackgroundImageProperty"/> to a new <see cref="Image"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.BackgroundImageProperty"/> that will be assigned a new <see cref="Image"/></param>
		/// <param name="value">The <see cref="Image"/> that will be assigned to the <see cref="VScrollBar.BackgroundImageProperty"/></param>
		public override VScrollBar this[VScrollBar.BackgroundImageProperty selector, Image value] {
			// The image is passed by reference to the wrapped control, and this wrapper never
			// takes ownership of it or disposes it.
			get { _WFVScrollBar.BackgroundImage = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.BackgroundImageLayoutProperty"/> to a new <see cref="ImageLayout"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.BackgroundImageLayoutProperty"/> that will be assigned a new <see cref="ImageLayout"/></param>
		/// <param name="value">The <see cref="ImageLayout"/> that will be assigned to the <see cref="VScrollBar.BackgroundImageLayoutProperty"/></param>
        public override VScrollBar this[VScrollBar.BackgroundImageLayoutProperty selector, ImageLayout value] {
			// The toolkit layout value is cast numerically to the Windows Forms enum, so the two
			// enums must keep the same numbering.
			get { _WFVScrollBar.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ForeColorProperty"/> to a new <see cref="Color"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ForeColorProperty"/> that will be assigned a new <see cref="Color"/></param>
		/// <param name="value">The <see cref="Color"/> that will be assigned to the <see cref="VScrollBar.ForeColorProperty"/></param>
		public override VScrollBar this[VScrollBar.ForeColorProperty selector, Color value] {
			// The color is passed through unchanged, and any rules on it are those of Windows
			// Forms.
			get { _WFVScrollBar.ForeColor = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.FontProperty"/> to a new <see cref="Font"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.FontProperty"/> that will be assigned a new <see cref="Font"/></param>
		/// <param name="value">The <see cref="Font"/> that will be assigned to the <see cref="VScrollBar.FontProperty"/></param>
		public override VScrollBar this[VScrollBar.FontProperty selector, Font value] {
			// The font is passed by reference, and this wrapper never disposes it.
			get { _WFVScrollBar.Font = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ImeModeProperty"/> to a new <see cref="ImeMode"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ImeModeProperty"/> that will be assigned a new <see cref="ImeMode"/></param>
		/// <param name="value">The <see cref="ImeMode"/> that will be assigned to the <see cref="VScrollBar.ImeModeProperty"/></param>
		public override VScrollBar this[VScrollBar.ImeModeProperty selector, ImeMode value] {
			// This is a numeric cast from the toolkit enum to the Windows Forms ImeMode, so the
			// member values of the two enums must line up.
			get { _WFVScrollBar.ImeMode = (System.Windows.Forms.ImeMode)value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.LargeChangeProperty"/> to a new <see cref="int"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.LargeChangeProperty"/> that will be assigned a new <see cref="int"/></param>
		/// <param name="value">The <see cref="int"/> that will be assigned to the <see cref="VScrollBar.LargeChangeProperty"/></param>
		public override VScrollBar this[VScrollBar.LargeChangeProperty selector, int value] {
			// Windows Forms itself rejects a negative large change. Order matters when several
			// range indexers are chained: setting Maximum before LargeChange changes how far the
			// bar can scroll.
			get { _WFVScrollBar.LargeChange = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.MaximumProperty"/> to a new <see cref="int"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.MaximumProperty"/> that will be assigned a new <see cref="int"/></param>
		/// <param name="value">The <see cref="int"/> that will be assigned to the <see cref="VScrollBar.MaximumProperty"/></param>
		public override VScrollBar this[VScrollBar.MaximumProperty selector, int value] {
			// Windows Forms pulls Minimum and Value into range when Maximum drops below them. Set
			// Maximum before Value in a chain so the value is not clamped.
			get { _WFVScrollBar.Maximum = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.MinimumProperty"/> to a new <see cref="int"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.MinimumProperty"/> that will be assigned a new <see cref="int"/></param>
		/// <param name="value">The <see cref="int"/> that will be assigned to the <see cref="VScrollBar.MinimumProperty"/></param>
		public override VScrollBar this[VScrollBar.MinimumProperty selector, int value] {
			// Windows Forms raises Maximum and Value when Minimum goes above them, so the order of
			// chained range indexers decides the final numbers.
			get { _WFVScrollBar.Minimum = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.SmallChangeProperty"/> to a new <see cref="int"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.SmallChangeProperty"/> that will be assigned a new <see cref="int"/></param>
		/// <param name="value">The <see cref="int"/> that will be assigned to the <see cref="VScrollBar.SmallChangeProperty"/></param>
		public override VScrollBar this[VScrollBar.SmallChangeProperty selector, int value] {
			// Windows Forms rejects a negative small change and limits it to no more than
			// LargeChange.
			get { _WFVScrollBar.SmallChange = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.TabStopProperty"/> to a new <see cref="bool"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.TabStopProperty"/> that will be assigned a new <see cref="bool"/></param>
		/// <param name="value">The <see cref="bool"/> that will be assigned to the <see cref="VScrollBar.TabStopProperty"/></param>
		public override VScrollBar this[VScrollBar.TabStopProperty selector, bool value] {
			// This only controls whether the Tab key can reach the bar, and the tab index indexer
			// sets the order separately.
			get { _WFVScrollBar.TabStop = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.TextProperty"/> to a new <see cref="string"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.TextProperty"/> that will be assigned a new <see cref="string"/></param>
		/// <param name="value">The <see cref="string"/> that will be assigned to the <see cref="VScrollBar.TextProperty"/></param>
		public override VScrollBar this[VScrollBar.TextProperty selector, string value] {
			// The text is stored on the wrapped control, where a scroll bar does not draw it.
			get { _WFVScrollBar.Text = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ValueProperty"/> to a new <see cref="int"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ValueProperty"/> that will be assigned a new <see cref="int"/></param>
		/// <param name="value">The <see cref="int"/> that will be assigned to the <see cref="VScrollBar.ValueProperty"/></param>
        public override VScrollBar this[VScrollBar.ValueProperty selector, int value] {
			// Windows Forms throws when the value is outside Minimum to Maximum. Chain this after
			// the range indexers. For example, with the default 0 to 100, setting 150 throws
			// unless Maximum has been raised first.
			get { _WFVScrollBar.Value = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.AccessibleDefaultActionDescriptionProperty"/> to a new <see cref="string"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.AccessibleDefaultActionDescriptionProperty"/> that will be assigned a new <see cref="string"/></param>
		/// <param name="value">The <see cref="string"/> that will be assigned to the <see cref="VScrollBar.AccessibleDefaultActionDescriptionProperty"/></param>
		public override VScrollBar this[VScrollBar.AccessibleDefaultActionDescriptionProperty selector, string value] {
			// The string is passed to accessibility clients unchanged.
			get { _WFVScrollBar.AccessibleDefaultActionDescription = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.AccessibleDescriptionProperty"/> to a new <see cref="string"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.AccessibleDescriptionProperty"/> that will be assigned a new <see cref="string"/></param>
		/// <param name="value">The <see cref="string"/> that will be assigned to the <see cref="VScrollBar.AccessibleDescriptionProperty"/></param>
		public override VScrollBar this[VScrollBar.AccessibleDescriptionProperty selector, string value] {
			// The string is passed to accessibility clients unchanged.
			get { _WFVScrollBar.AccessibleDescription = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.AccessibleNameProperty"/> to a new <see cref="string"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.AccessibleNameProperty"/> that will be assigned a new <see cref="string"/></param>
		/// <param name="value">The <see cref="string"/> that will be assigned to the <see cref="VScrollBar.AccessibleNameProperty"/></param>
		public override VScrollBar this[VScrollBar.AccessibleNameProperty selector, string value] {
			// The string is passed to accessibility clients unchanged.
			get { _WFVScrollBar.AccessibleName = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.AccessibleRoleProperty"/> to a new <see cref="AccessibleRole"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.AccessibleRoleProperty"/> that will be assigned a new <see cref="AccessibleRole"/></param>
		/// <param name="value">The <see cref="AccessibleRole"/> that will be assigned to the <see cref="VScrollBar.AccessibleRoleProperty"/></param>
		public override VScrollBar this[VScrollBar.AccessibleRoleProperty selector, AccessibleRole value] {
			// This is a numeric cast from the toolkit role enum, so the member values must match
			// the Windows Forms AccessibleRole values.
			get { _WFVScrollBar.AccessibleRole = (System.Windows.Forms.AccessibleRole)value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.AllowDropProperty"/> to a new <see cref="bool"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.AllowDropProperty"/> that will be assigned a new <see cref="bool"/></param>
		/// <param name="value">The <see cref="bool"/> that will be assigned to the <see cref="VScrollBar.AllowDropProperty"/></param>
		public override VScrollBar this[VScrollBar.AllowDropProperty selector, bool value] {
			// Enabling drop does nothing useful until a drag handler is also attached through the
			// event indexers below.
			get { _WFVScrollBar.AllowDrop = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.AnchorProperty"/> to a new <see cref="AnchorStyles"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.AnchorProperty"/> that will be assigned a new <see cref="AnchorStyles"/></param>
		/// <param name="value">The <see cref="AnchorStyles"/> that will be assigned to the <see cref="VScrollBar.AnchorProperty"/></param>
		public override VScrollBar this[VScrollBar.AnchorProperty selector, AnchorStyles value] {
			// This replaces the default anchor of top, bottom and left that the constructor set.
			get { _WFVScrollBar.Anchor = (System.Windows.Forms.AnchorStyles)value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.AutoScrollOffsetProperty"/> to a new <see cref="Point"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.AutoScrollOffsetProperty"/> that will be assigned a new <see cref="Point"/></param>
		/// <param name="value">The <see cref="Point"/> that will be assigned to the <see cref="VScrollBar.AutoScrollOffsetProperty"/></param>
		public override VScrollBar this[VScrollBar.AutoScrollOffsetProperty selector, Point value] {
			// The point is copied into the wrapped control.
			get { _WFVScrollBar.AutoScrollOffset = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.BindingContextProperty"/> to a new <see cref="BindingContext"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.BindingContextProperty"/> that will be assigned a new <see cref="BindingContext"/></param>
		/// <param name="value">The <see cref="BindingContext"/> that will be assigned to the <see cref="VScrollBar.BindingContextProperty"/></param>
		public override VScrollBar this[VScrollBar.BindingContextProperty selector, BindingContext value] {
			// The binding context is shared by reference.
			get { _WFVScrollBar.BindingContext = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.BoundsProperty"/> to a new <see cref="Rectangle"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.BoundsProperty"/> that will be assigned a new <see cref="Rectangle"/></param>
		/// <param name="value">The <see cref="Rectangle"/> that will be assigned to the <see cref="VScrollBar.BoundsProperty"/></param>
		public override VScrollBar this[VScrollBar.BoundsProperty selector, Rectangle value] {
			// Setting the bounds moves and resizes the control in one step, and it can overwrite
			// earlier Location or Size calls in the same chain.
			get { _WFVScrollBar.Bounds = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.CaptureProperty"/> to a new <see cref="bool"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.CaptureProperty"/> that will be assigned a new <see cref="bool"/></param>
		/// <param name="value">The <see cref="bool"/> that will be assigned to the <see cref="VScrollBar.CaptureProperty"/></param>
		public override VScrollBar this[VScrollBar.CaptureProperty selector, bool value] {
			// Setting this to true grabs the mouse for the wrapped control until it is released.
			get { _WFVScrollBar.Capture = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.CausesValidationProperty"/> to a new <see cref="bool"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.CausesValidationProperty"/> that will be assigned a new <see cref="bool"/></param>
		/// <param name="value">The <see cref="bool"/> that will be assigned to the <see cref="VScrollBar.CausesValidationProperty"/></param>
		public override VScrollBar this[VScrollBar.CausesValidationProperty selector, bool value] {
			// This decides whether moving focus onto the bar runs validation on the control that
			// is losing focus.
			get { _WFVScrollBar.CausesValidation = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ClientSizeProperty"/> to a new <see cref="Size"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ClientSizeProperty"/> that will be assigned a new <see cref="Size"/></param>
		/// <param name="value">The <see cref="Size"/> that will be assigned to the <see cref="VScrollBar.ClientSizeProperty"/></param>
		public override VScrollBar this[VScrollBar.ClientSizeProperty selector, Size value] {
			// The size is applied through Windows Forms, which adds the non-client border to get
			// the outer size.
			get { _WFVScrollBar.ClientSize = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ContextMenuProperty"/> to a new <see cref="ContextMenu"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ContextMenuProperty"/> that will be assigned a new <see cref="ContextMenu"/></param>
		/// <param name="value">The <see cref="ContextMenu"/> that will be assigned to the <see cref="VScrollBar.ContextMenuProperty"/></param>
		public override VScrollBar this[VScrollBar.ContextMenuProperty selector, ContextMenu value] {
			// The menu is shared by reference, and this wrapper never disposes it.
			get { _WFVScrollBar.ContextMenu = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ContextMenuStripProperty"/> to a new <see cref="ContextMenuStrip"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ContextMenuStripProperty"/> that will be assigned a new <see cref="ContextMenuStrip"/></param>
		/// <param name="value">The <see cref="ContextMenuStrip"/> that will be assigned to the <see cref="VScrollBar.ContextMenuStripProperty"/></param>
		public override VScrollBar this[VScrollBar.ContextMenuStripProperty selector, ContextMenuStrip value] {
			// The menu strip is shared by reference, and this wrapper never disposes it.
			get { _WFVScrollBar.ContextMenuStrip = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.CursorProperty"/> to a new <see cref="Cursor"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.CursorProperty"/> that will be assigned a new <see cref="Cursor"/></param>
		/// <param name="value">The <see cref="Cursor"/> that will be assigned to the <see cref="VScrollBar.CursorProperty"/></param>
		public override VScrollBar this[VScrollBar.CursorProperty selector, Cursor value] {
			// The cursor is shared by reference, and this wrapper never disposes it.
			get { _WFVScrollBar.Cursor = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.DockProperty"/> to a new <see cref="DockStyle"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.DockProperty"/> that will be assigned a new <see cref="DockStyle"/></param>
		/// <param name="value">The <see cref="DockStyle"/> that will be assigned to the <see cref="VScrollBar.DockProperty"/></param>
        public override VScrollBar this[VScrollBar.DockProperty selector, DockStyle value] {
			// Docking overrides the anchor the constructor set. The toolkit value is cast
			// numerically, so the two enums must match.
			get { _WFVScrollBar.Dock = (System.Windows.Forms.DockStyle)value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.EnabledProperty"/> to a new <see cref="bool"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.EnabledProperty"/> that will be assigned a new <see cref="bool"/></param>
		/// <param name="value">The <see cref="bool"/> that will be assigned to the <see cref="VScrollBar.EnabledProperty"/></param>
		public override VScrollBar this[VScrollBar.EnabledProperty selector, bool value] {
			// This writes the same property that IsEnabled reads.
			get { _WFVScrollBar.Enabled = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.HeightProperty"/> to a new <see cref="int"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.HeightProperty"/> that will be assigned a new <see cref="int"/></param>
		/// <param name="value">The <see cref="int"/> that will be assigned to the <see cref="VScrollBar.HeightProperty"/></param>
		public override VScrollBar this[VScrollBar.HeightProperty selector, int value] {
			// With top and bottom anchoring in effect, a later resize of the parent can change
			// this height again.
			get { _WFVScrollBar.Height = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.IsAccessibleProperty"/> to a new <see cref="bool"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.IsAccessibleProperty"/> that will be assigned a new <see cref="bool"/></param>
		/// <param name="value">The <see cref="bool"/> that will be assigned to the <see cref="VScrollBar.IsAccessibleProperty"/></param>
		public override VScrollBar this[VScrollBar.IsAccessibleProperty selector, bool value] {
			// The flag is stored on the wrapped control only.
			get { _WFVScrollBar.IsAccessible = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.LeftProperty"/> to a new <see cref="int"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.LeftProperty"/> that will be assigned a new <see cref="int"/></param>
		/// <param name="value">The <see cref="int"/> that will be assigned to the <see cref="VScrollBar.LeftProperty"/></param>
		public override VScrollBar this[VScrollBar.LeftProperty selector, int value] {
			// The position is in the parent's client coordinates.
			get { _WFVScrollBar.Left = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.LocationProperty"/> to a new <see cref="Point"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.LocationProperty"/> that will be assigned a new <see cref="Point"/></param>
		/// <param name="value">The <see cref="Point"/> that will be assigned to the <see cref="VScrollBar.LocationProperty"/></param>
		public override VScrollBar this[VScrollBar.LocationProperty selector, Point value] {
			// The point is copied, and it can be overwritten by a later Bounds or Left/Top call in
			// the same chain.
			get { _WFVScrollBar.Location = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.MarginProperty"/> to a new <see cref="Padding"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.MarginProperty"/> that will be assigned a new <see cref="Padding"/></param>
		/// <param name="value">The <see cref="Padding"/> that will be assigned to the <see cref="VScrollBar.MarginProperty"/></param>
		public override VScrollBar this[VScrollBar.MarginProperty selector, Padding value] {
			// This replaces the default margin from the constructor, 0 on the left and right, 3 on
			// top and 4 on the bottom.
			get { _WFVScrollBar.Margin = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.MaximumSizeProperty"/> to a new <see cref="Size"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.MaximumSizeProperty"/> that will be assigned a new <see cref="Size"/></param>
		/// <param name="value">The <see cref="Size"/> that will be assigned to the <see cref="VScrollBar.MaximumSizeProperty"/></param>
		public override VScrollBar this[VScrollBar.MaximumSizeProperty selector, Size value] {
			// Windows Forms treats a zero width or height as no limit for that side.
			get { _WFVScrollBar.MaximumSize = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.MinimumSizeProperty"/> to a new <see cref="Size"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.MinimumSizeProperty"/> that will be assigned a new <see cref="Size"/></param>
		/// <param name="value">The <see cref="Size"/> that will be assigned to the <see cref="VScrollBar.MinimumSizeProperty"/></param>
		public override VScrollBar this[VScrollBar.MinimumSizeProperty selector, Size value] {
			// Windows Forms grows the control at once if it is smaller than this.
			get { _WFVScrollBar.MinimumSize = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.NameProperty"/> to a new <see cref="string"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.NameProperty"/> that will be assigned a new <see cref="string"/></param>
		/// <param name="value">The <see cref="string"/> that will be assigned to the <see cref="VScrollBar.NameProperty"/></param>
		public override VScrollBar this[VScrollBar.NameProperty selector, string value] {
			// The name is stored as given, and nothing here checks it for being unique.
			get { _WFVScrollBar.Name = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ParentProperty"/> to a new <see cref="System.Windows.Forms.Control"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ParentProperty"/> that will be assigned a new <see cref="System.Windows.Forms.Control"/></param>
		/// <param name="value">The <see cref="System.Windows.Forms.Control"/> that will be assigned to the <see cref="VScrollBar.ParentProperty"/></param>
		public override VScrollBar this[VScrollBar.ParentProperty selector, System.Windows.Forms.Control value] {
			// This adds the wrapped control to the given parent's Controls, and a null value
			// detaches it.
			get { _WFVScrollBar.Parent = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.RegionProperty"/> to a new <see cref="Region"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.RegionProperty"/> that will be assigned a new <see cref="Region"/></param>
		/// <param name="value">The <see cref="Region"/> that will be assigned to the <see cref="VScrollBar.RegionProperty"/></param>
		public override VScrollBar this[VScrollBar.RegionProperty selector, Region value] {
			// The region is shared by reference, and this wrapper never disposes it.
			get { _WFVScrollBar.Region = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.SiteProperty"/> to a new <see cref="ISite"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.SiteProperty"/> that will be assigned a new <see cref="ISite"/></param>
		/// <param name="value">The <see cref="ISite"/> that will be assigned to the <see cref="VScrollBar.SiteProperty"/></param>
		public override VScrollBar this[VScrollBar.SiteProperty selector, ISite value] {
			// This sets the designer site on the wrapped control.
			get { _WFVScrollBar.Site = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.SizeProperty"/> to a new <see cref="Size"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.SizeProperty"/> that will be assigned a new <see cref="Size"/></param>
		/// <param name="value">The <see cref="Size"/> that will be assigned to the <see cref="VScrollBar.SizeProperty"/></param>
		public override VScrollBar this[VScrollBar.SizeProperty selector, Size value] {
			// The size is copied, and it is later subject to Minimum and Maximum size and to
			// anchoring.
			get { _WFVScrollBar.Size = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.TabIndexProperty"/> to a new <see cref="int"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.TabIndexProperty"/> that will be assigned a new <see cref="int"/></param>
		/// <param name="value">The <see cref="int"/> that will be assigned to the <see cref="VScrollBar.TabIndexProperty"/></param>
		public override VScrollBar this[VScrollBar.TabIndexProperty selector, int value] {
			// Windows Forms rejects a negative tab index.
			get { _WFVScrollBar.TabIndex = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.TagProperty"/> to a new <see cref="object"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.TagProperty"/> that will be assigned a new <see cref="object"/></param>
		/// <param name="value">The <see cref="object"/> that will be assigned to the <see cref="VScrollBar.TagProperty"/></param>
		public override VScrollBar this[VScrollBar.TagProperty selector, object value] {
			// Any object can be stored here, held by reference and never read by this wrapper.
			get { _WFVScrollBar.Tag = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.TopProperty"/> to a new <see cref="int"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.TopProperty"/> that will be assigned a new <see cref="int"/></param>
		/// <param name="value">The <see cref="int"/> that will be assigned to the <see cref="VScrollBar.TopProperty"/></param>
		public override VScrollBar this[VScrollBar.TopProperty selector, int value] {
			// The position is in the parent's client coordinates.
			get { _WFVScrollBar.Top = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.UseWaitCursorProperty"/> to a new <see cref="bool"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.UseWaitCursorProperty"/> that will be assigned a new <see cref="bool"/></param>
		/// <param name="value">The <see cref="bool"/> that will be assigned to the <see cref="VScrollBar.UseWaitCursorProperty"/></param>
		public override VScrollBar this[VScrollBar.UseWaitCursorProperty selector, bool value] {
			// This shows the wait cursor over the bar and over any child controls it has.
			get { _WFVScrollBar.UseWaitCursor = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.VisibleProperty"/> to a new <see cref="bool"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.VisibleProperty"/> that will be assigned a new <see cref="bool"/></param>
		/// <param name="value">The <see cref="bool"/> that will be assigned to the <see cref="VScrollBar.VisibleProperty"/></param>
		public override VScrollBar this[VScrollBar.VisibleProperty selector, bool value] {
			// This writes the same property that IsVisible reads.
			get { _WFVScrollBar.Visible = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.WidthProperty"/> to a new <see cref="int"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.WidthProperty"/> that will be assigned a new <see cref="int"/></param>
		/// <param name="value">The <see cref="int"/> that will be assigned to the <see cref="VScrollBar.WidthProperty"/></param>
		public override VScrollBar this[VScrollBar.WidthProperty selector, int value] {
			// Anchoring never changes the width, because the right side is not anchored by
			// default.
			get { _WFVScrollBar.Width = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.WindowTargetProperty"/> to a new <see cref="IWindowTarget"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.WindowTargetProperty"/> that will be assigned a new <see cref="IWindowTarget"/></param>
		/// <param name="value">The <see cref="IWindowTarget"/> that will be assigned to the <see cref="VScrollBar.WindowTargetProperty"/></param>
        public override VScrollBar this[VScrollBar.WindowTargetProperty selector, IWindowTarget value] {
			// This replaces the message target of the wrapped control and changes how its window
			// messages are routed.
			get { _WFVScrollBar.WindowTarget = value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.PaddingProperty"/> to a new <see cref="Padding"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.PaddingProperty"/> that will be assigned a new <see cref="Padding"/></param>
		/// <param name="value">The <see cref="Padding"/> that will be assigned to the <see cref="VScrollBar.PaddingProperty"/></param>
        public override VScrollBar this[VScrollBar.PaddingProperty selector, System.Windows.Forms.Padding value] {
            // The padding is copied to the wrapped control.
            get { _WFVScrollBar.Padding = value; return this; }
        }

        #endregion

        #region IWFScrollBar Members

		/// <summary>
		/// Assigns a <see cref="VScrollBar.RightToLeftChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.RightToLeftChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.RightToLeftChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.RightToLeftChangedEvent selector, EventHandler value] {
			// Every event indexer ignores a null handler and returns this wrapper. Handlers are
			// only ever added, never removed, so passing the same handler twice makes it run
			// twice.
			get { if(value != null) _WFVScrollBar.RightToLeftChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.AutoSizeChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.AutoSizeChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.AutoSizeChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.AutoSizeChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.AutoSizeChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.BackColorChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.BackColorChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.BackColorChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.BackColorChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.BackColorChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.BackgroundImageChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.BackgroundImageChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.BackgroundImageChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.BackgroundImageChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.BackgroundImageChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.BackgroundImageLayoutChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.BackgroundImageLayoutChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.BackgroundImageLayoutChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.BackgroundImageLayoutChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.BackgroundImageLayoutChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ForeColorChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ForeColorChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.ForeColorChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.ForeColorChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.ForeColorChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.FontChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.FontChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.FontChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.FontChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.FontChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ImeModeChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ImeModeChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.ImeModeChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.ImeModeChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.ImeModeChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.TextChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.TextChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.TextChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.TextChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.TextChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ClickEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ClickEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.ClickEvent"/></param>
		public override VScrollBar this[VScrollBar.ClickEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.Click += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.PaintEvent"/> to a new <see cref="PaintEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.PaintEvent"/> that will be assigned a new <see cref="PaintEventHandler"/></param>
		/// <param name="value">The <see cref="PaintEventHandler"/> that will be assigned to the <see cref="VScrollBar.PaintEvent"/></param>
		public override VScrollBar this[VScrollBar.PaintEvent selector, PaintEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.Paint += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.DoubleClickEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.DoubleClickEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.DoubleClickEvent"/></param>
		public override VScrollBar this[VScrollBar.DoubleClickEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.DoubleClick += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.MouseClickEvent"/> to a new <see cref="MouseEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.MouseClickEvent"/> that will be assigned a new <see cref="MouseEventHandler"/></param>
		/// <param name="value">The <see cref="MouseEventHandler"/> that will be assigned to the <see cref="VScrollBar.MouseClickEvent"/></param>
		public override VScrollBar this[VScrollBar.MouseClickEvent selector, MouseEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.MouseClick += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.MouseDoubleClickEvent"/> to a new <see cref="MouseEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.MouseDoubleClickEvent"/> that will be assigned a new <see cref="MouseEventHandler"/></param>
		/// <param name="value">The <see cref="MouseEventHandler"/> that will be assigned to the <see cref="VScrollBar.MouseDoubleClickEvent"/></param>
		public override VScrollBar this[VScrollBar.MouseDoubleClickEvent selector, MouseEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.MouseDoubleClick += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.MouseDownEvent"/> to a new <see cref="MouseEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.MouseDownEvent"/> that will be assigned a new <see cref="MouseEventHandler"/></param>
		/// <param name="value">The <see cref="MouseEventHandler"/> that will be assigned to the <see cref="VScrollBar.MouseDownEvent"/></param>
		public override VScrollBar this[VScrollBar.MouseDownEvent selector, MouseEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.MouseDown += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.MouseUpEvent"/> to a new <see cref="MouseEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.MouseUpEvent"/> that will be assigned a new <see cref="MouseEventHandler"/></param>
		/// <param name="value">The <see cref="MouseEventHandler"/> that will be assigned to the <see cref="VScrollBar.MouseUpEvent"/></param>
		public override VScrollBar this[VScrollBar.MouseUpEvent selector, MouseEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.MouseUp += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.MouseMoveEvent"/> to a new <see cref="MouseEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.MouseMoveEvent"/> that will be assigned a new <see cref="MouseEventHandler"/></param>
		/// <param name="value">The <see cref="MouseEventHandler"/> that will be assigned to the <see cref="VScrollBar.MouseMoveEvent"/></param>
		public override VScrollBar this[VScrollBar.MouseMoveEvent selector, MouseEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.MouseMove += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ScrollEvent"/> to a new <see cref="ScrollEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ScrollEvent"/> that will be assigned a new <see cref="ScrollEventHandler"/></param>
		/// <param name="value">The <see cref="ScrollEventHandler"/> that will be assigned to the <see cref="VScrollBar.ScrollEvent"/></param>
		public override VScrollBar this[VScrollBar.ScrollEvent selector, ScrollEventHandler value] {
			// Scroll fires for user actions on the bar, while ValueChanged below also fires when
			// code sets the value.
			get { if(value != null) _WFVScrollBar.Scroll += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ValueChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ValueChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.ValueChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.ValueChangedEvent selector, EventHandler value] {
			// This handler also runs when the value indexer changes the value, not only when the
			// user scrolls.
			get { if(value != null) _WFVScrollBar.ValueChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.BindingContextChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.BindingContextChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.BindingContextChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.BindingContextChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.BindingContextChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.CausesValidationChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.CausesValidationChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.CausesValidationChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.CausesValidationChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.CausesValidationChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ClientSizeChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ClientSizeChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.ClientSizeChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.ClientSizeChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.ClientSizeChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ContextMenuChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ContextMenuChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.ContextMenuChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.ContextMenuChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.ContextMenuChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ContextMenuStripChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ContextMenuStripChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.ContextMenuStripChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.ContextMenuStripChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.ContextMenuStripChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.CursorChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.CursorChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.CursorChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.CursorChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.CursorChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.DockChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.DockChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.DockChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.DockChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.DockChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.EnabledChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.EnabledChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.EnabledChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.EnabledChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.EnabledChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.LocationChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.LocationChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.LocationChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.LocationChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.LocationChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.MarginChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.MarginChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.MarginChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.MarginChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.MarginChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.RegionChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.RegionChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.RegionChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.RegionChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.RegionChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.SizeChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.SizeChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.SizeChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.SizeChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.SizeChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.TabIndexChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.TabIndexChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.TabIndexChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.TabIndexChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.TabIndexChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.TabStopChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.TabStopChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.TabStopChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.TabStopChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.TabStopChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.VisibleChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.VisibleChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.VisibleChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.VisibleChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.VisibleChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ControlAddedEvent"/> to a new <see cref="ControlEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ControlAddedEvent"/> that will be assigned a new <see cref="ControlEventHandler"/></param>
		/// <param name="value">The <see cref="ControlEventHandler"/> that will be assigned to the <see cref="VScrollBar.ControlAddedEvent"/></param>
		public override VScrollBar this[VScrollBar.ControlAddedEvent selector, ControlEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.ControlAdded += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ControlRemovedEvent"/> to a new <see cref="ControlEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ControlRemovedEvent"/> that will be assigned a new <see cref="ControlEventHandler"/></param>
		/// <param name="value">The <see cref="ControlEventHandler"/> that will be assigned to the <see cref="VScrollBar.ControlRemovedEvent"/></param>
		public override VScrollBar this[VScrollBar.ControlRemovedEvent selector, ControlEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.ControlRemoved += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.DragDropEvent"/> to a new <see cref="DragEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.DragDropEvent"/> that will be assigned a new <see cref="DragEventHandler"/></param>
		/// <param name="value">The <see cref="DragEventHandler"/> that will be assigned to the <see cref="VScrollBar.DragDropEvent"/></param>
		public override VScrollBar this[VScrollBar.DragDropEvent selector, DragEventHandler value] {
			// Drop events only arrive once AllowDrop has been set to true through its indexer.
			get { if(value != null) _WFVScrollBar.DragDrop += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.DragEnterEvent"/> to a new <see cref="DragEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.DragEnterEvent"/> that will be assigned a new <see cref="DragEventHandler"/></param>
		/// <param name="value">The <see cref="DragEventHandler"/> that will be assigned to the <see cref="VScrollBar.DragEnterEvent"/></param>
		public override VScrollBar this[VScrollBar.DragEnterEvent selector, DragEventHandler value] {
			// Drop events only arrive once AllowDrop has been set to true through its indexer.
			get { if(value != null) _WFVScrollBar.DragEnter += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.DragOverEvent"/> to a new <see cref="DragEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.DragOverEvent"/> that will be assigned a new <see cref="DragEventHandler"/></param>
		/// <param name="value">The <see cref="DragEventHandler"/> that will be assigned to the <see cref="VScrollBar.DragOverEvent"/></param>
		public override VScrollBar this[VScrollBar.DragOverEvent selector, DragEventHandler value] {
			// Drop events only arrive once AllowDrop has been set to true through its indexer.
			get { if(value != null) _WFVScrollBar.DragOver += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.DragLeaveEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.DragLeaveEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.DragLeaveEvent"/></param>
		public override VScrollBar this[VScrollBar.DragLeaveEvent selector, EventHandler value] {
			// Drop events only arrive once AllowDrop has been set to true through its indexer.
			get { if(value != null) _WFVScrollBar.DragLeave += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.GiveFeedbackEvent"/> to a new <see cref="GiveFeedbackEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.GiveFeedbackEvent"/> that will be assigned a new <see cref="GiveFeedbackEventHandler"/></param>
		/// <param name="value">The <see cref="GiveFeedbackEventHandler"/> that will be assigned to the <see cref="VScrollBar.GiveFeedbackEvent"/></param>
		public override VScrollBar this[VScrollBar.GiveFeedbackEvent selector, GiveFeedbackEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.GiveFeedback += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.HandleCreatedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.HandleCreatedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.HandleCreatedEvent"/></param>
		public override VScrollBar this[VScrollBar.HandleCreatedEvent selector, EventHandler value] {
			// A handler added after the window handle already exists will not see that earlier
			// creation.
			get { if(value != null) _WFVScrollBar.HandleCreated += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.HandleDestroyedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.HandleDestroyedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.HandleDestroyedEvent"/></param>
		public override VScrollBar this[VScrollBar.HandleDestroyedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.HandleDestroyed += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.HelpRequestedEvent"/> to a new <see cref="HelpEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.HelpRequestedEvent"/> that will be assigned a new <see cref="HelpEventHandler"/></param>
		/// <param name="value">The <see cref="HelpEventHandler"/> that will be assigned to the <see cref="VScrollBar.HelpRequestedEvent"/></param>
		public override VScrollBar this[VScrollBar.HelpRequestedEvent selector, HelpEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.HelpRequested += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.InvalidatedEvent"/> to a new <see cref="InvalidateEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.InvalidatedEvent"/> that will be assigned a new <see cref="InvalidateEventHandler"/></param>
		/// <param name="value">The <see cref="InvalidateEventHandler"/> that will be assigned to the <see cref="VScrollBar.InvalidatedEvent"/></param>
		public override VScrollBar this[VScrollBar.InvalidatedEvent selector, InvalidateEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.Invalidated += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.PaddingChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.PaddingChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.PaddingChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.PaddingChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.PaddingChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.QueryContinueDragEvent"/> to a new <see cref="QueryContinueDragEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.QueryContinueDragEvent"/> that will be assigned a new <see cref="QueryContinueDragEventHandler"/></param>
		/// <param name="value">The <see cref="QueryContinueDragEventHandler"/> that will be assigned to the <see cref="VScrollBar.QueryContinueDragEvent"/></param>
		public override VScrollBar this[VScrollBar.QueryContinueDragEvent selector, QueryContinueDragEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.QueryContinueDrag += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.QueryAccessibilityHelpEvent"/> to a new <see cref="QueryAccessibilityHelpEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.QueryAccessibilityHelpEvent"/> that will be assigned a new <see cref="QueryAccessibilityHelpEventHandler"/></param>
		/// <param name="value">The <see cref="QueryAccessibilityHelpEventHandler"/> that will be assigned to the <see cref="VScrollBar.QueryAccessibilityHelpEvent"/></param>
		public override VScrollBar this[VScrollBar.QueryAccessibilityHelpEvent selector, QueryAccessibilityHelpEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.QueryAccessibilityHelp += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.EnterEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.EnterEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.EnterEvent"/></param>
		public override VScrollBar this[VScrollBar.EnterEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.Enter += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.GotFocusEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.GotFocusEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.GotFocusEvent"/></param>
		public override VScrollBar this[VScrollBar.GotFocusEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.GotFocus += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.KeyDownEvent"/> to a new <see cref="KeyEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.KeyDownEvent"/> that will be assigned a new <see cref="KeyEventHandler"/></param>
		/// <param name="value">The <see cref="KeyEventHandler"/> that will be assigned to the <see cref="VScrollBar.KeyDownEvent"/></param>
		public override VScrollBar this[VScrollBar.KeyDownEvent selector, KeyEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.KeyDown += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.KeyPressEvent"/> to a new <see cref="KeyPressEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.KeyPressEvent"/> that will be assigned a new <see cref="KeyPressEventHandler"/></param>
		/// <param name="value">The <see cref="KeyPressEventHandler"/> that will be assigned to the <see cref="VScrollBar.KeyPressEvent"/></param>
		public override VScrollBar this[VScrollBar.KeyPressEvent selector, KeyPressEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.KeyPress += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.KeyUpEvent"/> to a new <see cref="KeyEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.KeyUpEvent"/> that will be assigned a new <see cref="KeyEventHandler"/></param>
		/// <param name="value">The <see cref="KeyEventHandler"/> that will be assigned to the <see cref="VScrollBar.KeyUpEvent"/></param>
		public override VScrollBar this[VScrollBar.KeyUpEvent selector, KeyEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.KeyUp += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.LayoutEvent"/> to a new <see cref="LayoutEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.LayoutEvent"/> that will be assigned a new <see cref="LayoutEventHandler"/></param>
		/// <param name="value">The <see cref="LayoutEventHandler"/> that will be assigned to the <see cref="VScrollBar.LayoutEvent"/></param>
		public override VScrollBar this[VScrollBar.LayoutEvent selector, LayoutEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.Layout += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.LeaveEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.LeaveEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.LeaveEvent"/></param>
		public override VScrollBar this[VScrollBar.LeaveEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.Leave += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.LostFocusEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.LostFocusEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.LostFocusEvent"/></param>
		public override VScrollBar this[VScrollBar.LostFocusEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.LostFocus += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.MouseCaptureChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.MouseCaptureChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.MouseCaptureChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.MouseCaptureChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.MouseCaptureChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.MouseEnterEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.MouseEnterEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.MouseEnterEvent"/></param>
		public override VScrollBar this[VScrollBar.MouseEnterEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.MouseEnter += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.MouseLeaveEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.MouseLeaveEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.MouseLeaveEvent"/></param>
		public override VScrollBar this[VScrollBar.MouseLeaveEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.MouseLeave += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.MouseHoverEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.MouseHoverEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.MouseHoverEvent"/></param>
		public override VScrollBar this[VScrollBar.MouseHoverEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.MouseHover += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.MouseWheelEvent"/> to a new <see cref="MouseEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.MouseWheelEvent"/> that will be assigned a new <see cref="MouseEventHandler"/></param>
		/// <param name="value">The <see cref="MouseEventHandler"/> that will be assigned to the <see cref="VScrollBar.MouseWheelEvent"/></param>
		public override VScrollBar this[VScrollBar.MouseWheelEvent selector, MouseEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.MouseWheel += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.MoveEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.MoveEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.MoveEvent"/></param>
		public override VScrollBar this[VScrollBar.MoveEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.Move += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.PreviewKeyDownEvent"/> to a new <see cref="PreviewKeyDownEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.PreviewKeyDownEvent"/> that will be assigned a new <see cref="PreviewKeyDownEventHandler"/></param>
		/// <param name="value">The <see cref="PreviewKeyDownEventHandler"/> that will be assigned to the <see cref="VScrollBar.PreviewKeyDownEvent"/></param>
		public override VScrollBar this[VScrollBar.PreviewKeyDownEvent selector, PreviewKeyDownEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.PreviewKeyDown += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ResizeEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ResizeEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.ResizeEvent"/></param>
		public override VScrollBar this[VScrollBar.ResizeEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.Resize += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ChangeUICuesEvent"/> to a new <see cref="UICuesEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ChangeUICuesEvent"/> that will be assigned a new <see cref="UICuesEventHandler"/></param>
		/// <param name="value">The <see cref="UICuesEventHandler"/> that will be assigned to the <see cref="VScrollBar.ChangeUICuesEvent"/></param>
		public override VScrollBar this[VScrollBar.ChangeUICuesEvent selector, UICuesEventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.ChangeUICues += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.StyleChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.StyleChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.StyleChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.StyleChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.StyleChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.SystemColorsChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.SystemColorsChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.SystemColorsChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.SystemColorsChangedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.SystemColorsChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ValidatingEvent"/> to a new <see cref="CancelEventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ValidatingEvent"/> that will be assigned a new <see cref="CancelEventHandler"/></param>
		/// <param name="value">The <see cref="CancelEventHandler"/> that will be assigned to the <see cref="VScrollBar.ValidatingEvent"/></param>
		public override VScrollBar this[VScrollBar.ValidatingEvent selector, CancelEventHandler value] {
			// This only fires when validation runs as focus leaves, which depends on
			// CausesValidation.
			get { if(value != null) _WFVScrollBar.Validating += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ValidatedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ValidatedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.ValidatedEvent"/></param>
		public override VScrollBar this[VScrollBar.ValidatedEvent selector, EventHandler value] {
			// This adds the handler to the wrapped control's event, and nothing in this wrapper
			// removes it later.
			get { if(value != null) _WFVScrollBar.Validated += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.ParentChangedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.ParentChangedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.ParentChangedEvent"/></param>
		public override VScrollBar this[VScrollBar.ParentChangedEvent selector, EventHandler value] {
			// This also fires when the parent indexer assigns or clears the parent.
			get { if(value != null) _WFVScrollBar.ParentChanged += value; return this; }
		}

		/// <summary>
		/// Assigns a <see cref="VScrollBar.DisposedEvent"/> to a new <see cref="EventHandler"/>
		/// </summary>
		/// <param name="selector">The <see cref="VScrollBar.DisposedEvent"/> that will be assigned a new <see cref="EventHandler"/></param>
		/// <param name="value">The <see cref="EventHandler"/> that will be assigned to the <see cref="VScrollBar.DisposedEvent"/></param>
		public override VScrollBar this[VScrollBar.DisposedEvent selector, EventHandler value] {
			// A handler added after the wrapped control is disposed will never run.
			get { if(value != null) _WFVScrollBar.Disposed += value; return this; }
		}

        #endregion
    }
}
