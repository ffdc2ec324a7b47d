/*
 * Wraps a double-buffered Windows Forms user control behind the project's own UserControl base, so
 * that interface-building code can configure it through overloaded indexers instead of setting
 * properties directly. Each property indexer writes one property of the inner control and returns
 * the wrapper, and each event indexer attaches a handler to the inner control, so settings and
 * subscriptions can be chained in one expression. The constructor creates the inner control, which
 * the object then keeps. IsEnabled, IsVisible, ClientRectangle, Redraw and Control all read or act
 * on that same instance. Apart from that one reference, the class keeps no state of its own; every
 * setting lives in the inner control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace melretix.Application.InterfaceBuilder
{
	#region CLASS TYPES

	/// <summary>
	/// Double buffering paints into an off-screen buffer and copies the result to the screen in one
	/// step, which cuts flicker on redraw. DoubleBuffered is protected on Windows Forms controls,
	/// so a subclass is needed to switch it on, and this constructor does so before the control is
	/// used.
	/// </summary>
	internal class DoubleBufferedUserControl : System.Windows.Forms.UserControl
	{
		public DoubleBufferedUserControl() { DoubleBuffered = true; }
	}

	/// <summary>
	/// The base is the project's UserControl, which has the selector types such as AutoSizeProperty
	/// nested in it, not the Windows Forms class. In this namespace the bare name resolves to that
	/// base, so every Windows Forms type in the class is written fully qualified.
	/// </summary>
	public class WFUserControl : UserControl, IWFControl
	{
		#region Member Fields

		/// <summary>
		/// This is the single inner Windows Forms control that every member reads or writes. The
		/// constructor replaces the plain instance made here, so after construction it is a
		/// DoubleBufferedUserControl. Field initializers run before the base constructor, so code
		/// that runs during base construction would still see the plain instance.
		/// </summary>
		System.Windows.Forms.UserControl _WFUserControl = new System.Windows.Forms.UserControl();

		#endregion Member Fields

		#region Constructor

		public WFUserControl() : base()
		{
			// The double-buffered control is swapped in before any property is set. Settings
			// applied to the field-initializer instance would be lost along with it.
			_WFUserControl = new InterfaceBuilder.DoubleBufferedUserControl();
			// Padding takes left, top, right and bottom, so this gives 3 pixels of margin at each
			// side and 4 above and below. Layout panels use Margin for spacing between controls,
			// and the Margin indexer replaces this default.
			_WFUserControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
		}

		#endregion Constructor

		#region Implementation of IWFControl

		/// <summary>
		/// Both get and set go straight to the inner control, so this property and the Enabled
		/// indexer change the same state. While it is false, the inner control and its children
		/// receive no input.
		/// </summary>
		public override bool IsEnabled
		{
			get { return Control.Enabled; }
			set { Control.Enabled = value; }
		}

		/// <summary>
		/// This is the same pass-through as IsEnabled. In Windows Forms, Visible also reads false
		/// while a parent is hidden, even after it has been set to true.
		/// </summary>
		public override bool IsVisible
		{
			get { return Control.Visible; }
			set { Control.Visible = value; }
		}

		/// <summary>
		/// This reports the inner control's client area, meaning its size minus borders and scroll
		/// bars with the origin at 0,0, not anything measured on the wrapper.
		/// </summary>
		protected override System.Drawing.Rectangle ClientRectangle
		{
			get
			{
				return this._WFUserControl.ClientRectangle;
			}
		}

		/// <summary>
		/// Refresh invalidates the inner control and its children and repaints them at once. Paint
		/// handlers attached through the PaintEvent indexer therefore run before this returns, not
		/// on a later message.
		/// </summary>
		protected override void Redraw()
		{
			_WFUserControl.Refresh();
		}

		/// <summary>
		/// This exposes the inner control itself, so a caller can place it in a container, read its
		/// current property values, or remove handlers, which none of the event indexers can do.
		/// </summary>
		public System.Windows.Forms.Control Control
		{
			get
			{
				return _WFUserControl;
			}
		}

		#endregion Implementation of IWFControl

		#region Virtual Properties

		/// <summary>
		/// Property indexers are get-only and work through a side effect. Evaluating c[s, true]
		/// sets the inner control's AutoSize to true and returns c. The return type is the base
		/// UserControl, so a chain such as c[s, true][t, "Title"] dispatches back to these
		/// overrides. The selector argument only picks the overload and is never read. The write
		/// happens on every evaluation, so even reading the expression, for example in a debugger
		/// watch, applies the value again.
		/// </summary>
		public override UserControl this[UserControl.AutoSizeProperty selector, bool value]
		{
			get
			{
				_WFUserControl.AutoSize = value;
				return this;
			}
		}
		/// <summary>
		/// The cast converts by numeric value. If AutoSizeMode here names a separate enum, its
		/// members must keep the same numbers as the Windows Forms enum, or a different mode gets
		/// applied; the same holds for every enum cast below. The mode has an effect only while
		/// AutoSize is true: GrowOnly lets the control grow but not shrink below its set size, and
		/// GrowAndShrink fits it to its content.
		/// </summary>
		public override UserControl this[UserControl.AutoSizeModeProperty selector, AutoSizeMode value]
		{
			get
			{
				_WFUserControl.AutoSizeMode = (System.Windows.Forms.AutoSizeMode)value;
				return this;
			}
		}
		/// <summary>
		/// This decides whether children are validated when focus leaves them. It works together
		/// with the per-control CausesValidation indexer and the Validating event below.
		/// </summary>
		public override UserControl this[UserControl.AutoValidateProperty selector, AutoValidate value]
		{
			get
			{
				_WFUserControl.AutoValidate = (System.Windows.Forms.AutoValidate)value;
				return this;
			}
		}
		/// <summary>
		/// A border takes space from the client area, so ClientRectangle reports a smaller
		/// rectangle once a border other than None is set.
		/// </summary>
		public override UserControl this[UserControl.BorderStyleProperty selector, BorderStyle value]
		{
			get
			{
				_WFUserControl.BorderStyle = (System.Windows.Forms.BorderStyle)value;
				return this;
			}
		}
		public override UserControl this[UserControl.TextProperty selector, string value]
		{
			get
			{
				_WFUserControl.Text = value;
				return this;
			}
		}
		/// <summary>
		/// Auto scaling compares this design-time measure with the current one chosen by
		/// AutoScaleMode and scales by the ratio. For example, 6 by 13 at design time and 12 by 26
		/// now gives a factor of 2, so the sizes and positions of the control and its children
		/// double.
		/// </summary>
		public override UserControl this[UserControl.AutoScaleDimensionsProperty selector, System.Drawing.SizeF value]
		{
			get
			{
				_WFUserControl.AutoScaleDimensions = value;
				return this;
			}
		}
		public override UserControl this[UserControl.AutoScaleModeProperty selector, AutoScaleMode value]
		{
			get
			{
				_WFUserControl.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)value;
				return this;
			}
		}
		/// <summary>
		/// Children without a binding context of their own inherit this one, so their data bindings
		/// share its currency managers.
		/// </summary>
		public override UserControl this[UserControl.BindingContextProperty selector, System.Windows.Forms.BindingContext value]
		{
			get
			{
				_WFUserControl.BindingContext = value;
				return this;
			}
		}
		/// <summary>
		/// Windows Forms accepts only a control contained in the inner control here and throws
		/// ArgumentException for any other. That exception then comes out of this getter in the
		/// middle of a chain.
		/// </summary>
		public override UserControl this[UserControl.ActiveControlProperty selector, System.Windows.Forms.Control value]
		{
			get
			{
				_WFUserControl.ActiveControl = value;
				return this;
			}
		}
		/// <summary>
		/// Scroll bars appear only while this is true and the content, or AutoScrollMinSize, is
		/// larger than the client area.
		/// </summary>
		public override UserControl this[UserControl.AutoScrollProperty selector, bool value]
		{
			get
			{
				_WFUserControl.AutoScroll = value;
				return this;
			}
		}
		public override UserControl this[UserControl.AutoScrollMarginProperty selector, System.Drawing.Size value]
		{
			get
			{
				_WFUserControl.AutoScrollMargin = value;
				return this;
			}
		}
		/// <summary>
		/// The position is set with positive offsets but reads back negative. Setting (0, 40)
		/// scrolls down 40 pixels, and reading AutoScrollPosition afterwards gives (0, -40).
		/// </summary>
		public override UserControl this[UserControl.AutoScrollPositionProperty selector, System.Drawing.Point value]
		{
			get
			{
				_WFUserControl.AutoScrollPosition = value;
				return this;
			}
		}
		public override UserControl this[UserControl.AutoScrollMinSizeProperty selector, System.Drawing.Size value]
		{
			get
			{
				_WFUserControl.AutoScrollMinSize = value;
				return this;
			}
		}
		/// <summary>
		/// These texts and the AccessibleRole below are what accessibility clients, such as screen
		/// readers, are given for the inner control.
		/// </summary>
		public override UserControl this[UserControl.AccessibleDefaultActionDescriptionProperty selector, string value]
		{
			get
			{
				_WFUserControl.AccessibleDefaultActionDescription = value;
				return this;
			}
		}
		public override UserControl this[UserControl.AccessibleDescriptionProperty selector, string value]
		{
			get
			{
				_WFUserControl.AccessibleDescription = value;
				return this;
			}
		}
		public override UserControl this[UserControl.AccessibleNameProperty selector, string value]
		{
			get
			{
				_WFUserControl.AccessibleName = value;
				return this;
			}
		}
		public override UserControl this[UserControl.AccessibleRoleProperty selector, AccessibleRole value]
		{
			get
			{
				_WFUserControl.AccessibleRole = (System.Windows.Forms.AccessibleRole)value;
				return this;
			}
		}
		public override UserControl this[UserControl.AllowDropProperty selector, bool value]
		{
			get
			{
				_WFUserControl.AllowDrop = value;
				return this;
			}
		}
		/// <summary>
		/// Anchor and Dock overwrite each other in Windows Forms: setting Anchor clears Dock, and
		/// setting Dock resets Anchor. In a chain, whichever of the two is written last wins.
		/// </summary>
		public override UserControl this[UserControl.AnchorProperty selector, AnchorStyles value]
		{
			get
			{
				_WFUserControl.Anchor = (System.Windows.Forms.AnchorStyles)value;
				return this;
			}
		}
		/// <summary>
		/// This is read only when a parent scrolls the control into view with
		/// ScrollControlIntoView. It says where inside the parent the control should end up.
		/// </summary>
		public override UserControl this[UserControl.AutoScrollOffsetProperty selector, System.Drawing.Point value]
		{
			get
			{
				_WFUserControl.AutoScrollOffset = value;
				return this;
			}
		}
		public override UserControl this[UserControl.BackColorProperty selector, System.Drawing.Color value]
		{
			get
			{
				_WFUserControl.BackColor = value;
				return this;
			}
		}
		/// <summary>
		/// The control keeps a reference to the image, not its own copy. The caller keeps ownership
		/// and must not dispose the image while it is still assigned.
		/// </summary>
		public override UserControl this[UserControl.BackgroundImageProperty selector, System.Drawing.Image value]
		{
			get
			{
				_WFUserControl.BackgroundImage = value;
				return this;
			}
		}
		public override UserControl this[UserControl.BackgroundImageLayoutProperty selector, ImageLayout value]
		{
			get
			{
				_WFUserControl.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)value;
				return this;
			}
		}
		/// <summary>
		/// Bounds, Location, Size, Left, Top, Width, Height and ClientSize all write one rectangle,
		/// so the last write wins for the parts it covers. Size (100, 50) followed by Width 80
		/// gives 80 by 50, while Width 80 followed by Size (100, 50) gives 100 by 50. MinimumSize
		/// and MaximumSize still clamp the result.
		/// </summary>
		public override UserControl this[UserControl.BoundsProperty selector, System.Drawing.Rectangle value]
		{
			get
			{
				_WFUserControl.Bounds = value;
				return this;
			}
		}
		/// <summary>
		/// While Capture is true, mouse input goes to the inner control even outside its bounds.
		/// Windows can release the capture by itself, which raises MouseCaptureChanged.
		/// </summary>
		public override UserControl this[UserControl.CaptureProperty selector, bool value]
		{
			get
			{
				_WFUserControl.Capture = value;
				return this;
			}
		}
		public override UserControl this[UserControl.CausesValidationProperty selector, bool value]
		{
			get
			{
				_WFUserControl.CausesValidation = value;
				return this;
			}
		}
		/// <summary>
		/// ClientSize excludes the border, so with a border set, the outer Size comes out larger
		/// than the value given here.
		/// </summary>
		public override UserControl this[UserControl.ClientSizeProperty selector, System.Drawing.Size value]
		{
			get
			{
				_WFUserControl.ClientSize = value;
				return this;
			}
		}
		public override UserControl this[UserControl.ContextMenuProperty selector, System.Windows.Forms.ContextMenu value]
		{
			get
			{
				_WFUserControl.ContextMenu = value;
				return this;
			}
		}
		public override UserControl this[UserControl.ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value]
		{
			get
			{
				_WFUserControl.ContextMenuStrip = value;
				return this;
			}
		}
		public override UserControl this[UserControl.CursorProperty selector, System.Windows.Forms.Cursor value]
		{
			get
			{
				_WFUserControl.Cursor = value;
				return this;
			}
		}
		/// <summary>
		/// See Anchor: a Dock written here clears any Anchor set earlier in the chain. With Fill or
		/// an edge, the parent's layout then decides the size and replaces a Size written before
		/// it.
		/// </summary>
		public override UserControl this[UserControl.DockProperty selector, DockStyle value]
		{
			get
			{
				_WFUserControl.Dock = (System.Windows.Forms.DockStyle)value;
				return this;
			}
		}
		public override UserControl this[UserControl.EnabledProperty selector, bool value]
		{
			get
			{
				_WFUserControl.Enabled = value;
				return this;
			}
		}
		public override UserControl this[UserControl.FontProperty selector, System.Drawing.Font value]
		{
			get
			{
				_WFUserControl.Font = value;
				return this;
			}
		}
		public override UserControl this[UserControl.ForeColorProperty selector, System.Drawing.Color value]
		{
			get
			{
				_WFUserControl.ForeColor = value;
				return this;
			}
		}
		public override UserControl this[UserControl.HeightProperty selector, int value]
		{
			get
			{
				_WFUserControl.Height = value;
				return this;
			}
		}
		public override UserControl this[UserControl.IsAccessibleProperty selector, bool value]
		{
			get
			{
				_WFUserControl.IsAccessible = value;
				return this;
			}
		}
		public override UserControl this[UserControl.LeftProperty selector, int value]
		{
			get
			{
				_WFUserControl.Left = value;
				return this;
			}
		}
		public override UserControl this[UserControl.LocationProperty selector, System.Drawing.Point value]
		{
			get
			{
				_WFUserControl.Location = value;
				return this;
			}
		}
		public override UserControl this[UserControl.MarginProperty selector, System.Windows.Forms.Padding value]
		{
			get
			{
				_WFUserControl.Margin = value;
				return this;
			}
		}
		/// <summary>
		/// A MaximumSize smaller than the current size shrinks the control at once, and a
		/// MinimumSize larger than it enlarges it. A zero component of MaximumSize means no limit
		/// in that direction.
		/// </summary>
		public override UserControl this[UserControl.MaximumSizeProperty selector, System.Drawing.Size value]
		{
			get
			{
				_WFUserControl.MaximumSize = value;
				return this;
			}
		}
		public override UserControl this[UserControl.MinimumSizeProperty selector, System.Drawing.Size value]
		{
			get
			{
				_WFUserControl.MinimumSize = value;
				return this;
			}
		}
		/// <summary>
		/// Lookups by key in the parent's Controls collection, and Controls.Find, match against
		/// this name.
		/// </summary>
		public override UserControl this[UserControl.NameProperty selector, string value]
		{
			get
			{
				_WFUserControl.Name = value;
				return this;
			}
		}
		/// <summary>
		/// Setting Parent removes the inner control from any previous parent and adds it to this
		/// one's Controls; null detaches it. This is how the wrapped control gets onto a form
		/// through a chain.
		/// </summary>
		public override UserControl this[UserControl.ParentProperty selector, System.Windows.Forms.Control value]
		{
			get
			{
				_WFUserControl.Parent = value;
				return this;
			}
		}
		/// <summary>
		/// Pixels outside the Region are neither drawn nor hit-tested. The control uses the given
		/// Region object itself, so it must stay alive while assigned.
		/// </summary>
		public override UserControl this[UserControl.RegionProperty selector, System.Drawing.Region value]
		{
			get
			{
				_WFUserControl.Region = value;
				return this;
			}
		}
		public override UserControl this[UserControl.RightToLeftProperty selector, RightToLeft value]
		{
			get
			{
				_WFUserControl.RightToLeft = (System.Windows.Forms.RightToLeft)value;
				return this;
			}
		}
		public override UserControl this[UserControl.SiteProperty selector, System.ComponentModel.ISite value]
		{
			get
			{
				_WFUserControl.Site = value;
				return this;
			}
		}
		public override UserControl this[UserControl.SizeProperty selector, System.Drawing.Size value]
		{
			get
			{
				_WFUserControl.Size = value;
				return this;
			}
		}
		/// <summary>
		/// TabIndex orders focus only among siblings under the same parent. TabStop false only
		/// removes the control from Tab navigation; a click or code can still focus it.
		/// </summary>
		public override UserControl this[UserControl.TabIndexProperty selector, int value]
		{
			get
			{
				_WFUserControl.TabIndex = value;
				return this;
			}
		}
		public override UserControl this[UserControl.TabStopProperty selector, bool value]
		{
			get
			{
				_WFUserControl.TabStop = value;
				return this;
			}
		}
		/// <summary>
		/// Tag holds any object for the caller's own use. Windows Forms never reads it.
		/// </summary>
		public override UserControl this[UserControl.TagProperty selector, object value]
		{
			get
			{
				_WFUserControl.Tag = value;
				return this;
			}
		}
		public override UserControl this[UserControl.TopProperty selector, int value]
		{
			get
			{
				_WFUserControl.Top = value;
				return this;
			}
		}
		/// <summary>
		/// While this is true, the wait cursor shows over the inner control and its children,
		/// taking precedence over the Cursor indexer's value without changing it.
		/// </summary>
		public override UserControl this[UserControl.UseWaitCursorProperty selector, bool value]
		{
			get
			{
				_WFUserControl.UseWaitCursor = value;
				return this;
			}
		}
		public override UserControl this[UserControl.VisibleProperty selector, bool value]
		{
			get
			{
				_WFUserControl.Visible = value;
				return this;
			}
		}
		public override UserControl this[UserControl.WidthProperty selector, int value]
		{
			get
			{
				_WFUserControl.Width = value;
				return this;
			}
		}
		public override UserControl this[UserControl.WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value]
		{
			get
			{
				_WFUserControl.WindowTarget = value;
				return this;
			}
		}
		/// <summary>
		/// Padding is space inside the inner control, between its edge and its children, whereas
		/// Margin is space outside it. Docked children are placed within the Padding.
		/// </summary>
		public override UserControl this[UserControl.PaddingProperty selector, System.Windows.Forms.Padding value]
		{
			get
			{
				_WFUserControl.Padding = value;
				return this;
			}
		}
		public override UserControl this[UserControl.ImeModeProperty selector, ImeMode value]
		{
			get
			{
				_WFUserControl.ImeMode = (System.Windows.Forms.ImeMode)value;
				return this;
			}
		}

		#endregion Virtual Properties

		#region Virtual Events

		/// <summary>
		/// Event indexers attach handlers rather than replace them. Evaluating c[s, h] adds h to
		/// the inner control's event and returns c, and a null handler is skipped so the chain goes
		/// on. Passing the same handler twice subscribes it twice, so it then runs twice per event.
		/// No indexer detaches a handler; removal goes through Control.
		/// </summary>
		public override UserControl this[UserControl.AutoSizeChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.AutoSizeChanged += value;
				}
				return this;
			}
		}
		/// <summary>
		/// The inner control raises these events, so handlers receive it as sender, not this
		/// wrapper. A handler that casts sender must cast to the Windows Forms type.
		/// </summary>
		public override UserControl this[UserControl.AutoValidateChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.AutoValidateChanged += value;
				}
				return this;
			}
		}
		/// <summary>
		/// Load fires once, before the inner control is first shown, so a handler added after that
		/// point never runs.
		/// </summary>
		public override UserControl this[UserControl.LoadEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.Load += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.TextChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.TextChanged += value;
				}
				return this;
			}
		}
		/// <summary>
		/// This fires when the user scrolls the auto-scroll bars. ScrollEventArgs carries the old
		/// value, the new value and the orientation.
		/// </summary>
		public override UserControl this[UserControl.ScrollEvent selector, System.Windows.Forms.ScrollEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.Scroll += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.BackColorChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.BackColorChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.BackgroundImageChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.BackgroundImageChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.BackgroundImageLayoutChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.BackgroundImageLayoutChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.BindingContextChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.BindingContextChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.CausesValidationChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.CausesValidationChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.ClientSizeChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.ClientSizeChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.ContextMenuChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.ContextMenuChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.ContextMenuStripChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.ContextMenuStripChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.CursorChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.CursorChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.DockChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.DockChanged += value;
				}
				return this;
			}
		}
		/// <summary>
		/// The IsEnabled setter raises this too, since it writes the same property. Like
		/// VisibleChanged below, it fires only when the value actually changes.
		/// </summary>
		public override UserControl this[UserControl.EnabledChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.EnabledChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.FontChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.FontChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.ForeColorChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.ForeColorChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.LocationChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.LocationChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.MarginChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.MarginChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.RegionChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.RegionChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.RightToLeftChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.RightToLeftChanged += value;
				}
				return this;
			}
		}
		/// <summary>
		/// Any size change raises both SizeChanged and Resize, so a handler attached to both runs
		/// twice per change.
		/// </summary>
		public override UserControl this[UserControl.SizeChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.SizeChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.TabIndexChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.TabIndexChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.TabStopChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.TabStopChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.VisibleChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.VisibleChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.ClickEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.Click += value;
				}
				return this;
			}
		}
		/// <summary>
		/// This fires when a child joins the inner control's Controls, for example when another
		/// wrapped control's Parent indexer is given this Control.
		/// </summary>
		public override UserControl this[UserControl.ControlAddedEvent selector, System.Windows.Forms.ControlEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.ControlAdded += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.ControlRemovedEvent selector, System.Windows.Forms.ControlEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.ControlRemoved += value;
				}
				return this;
			}
		}
		/// <summary>
		/// DragEnter, DragOver and DragDrop fire only while AllowDrop is true. A DragEnter or
		/// DragOver handler must set a non-None Effect, or DragDrop is never raised.
		/// </summary>
		public override UserControl this[UserControl.DragDropEvent selector, System.Windows.Forms.DragEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.DragDrop += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.DragEnterEvent selector, System.Windows.Forms.DragEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.DragEnter += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.DragOverEvent selector, System.Windows.Forms.DragEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.DragOver += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.DragLeaveEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.DragLeave += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.GiveFeedbackEvent selector, System.Windows.Forms.GiveFeedbackEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.GiveFeedback += value;
				}
				return this;
			}
		}
		/// <summary>
		/// A window handle can be destroyed and created again, for example when RightToLeft
		/// changes, so these two events may fire more than once for the same control.
		/// </summary>
		public override UserControl this[UserControl.HandleCreatedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.HandleCreated += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.HandleDestroyedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.HandleDestroyed += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.HelpRequestedEvent selector, System.Windows.Forms.HelpEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.HelpRequested += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.InvalidatedEvent selector, System.Windows.Forms.InvalidateEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.Invalidated += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.PaddingChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.PaddingChanged += value;
				}
				return this;
			}
		}
		/// <summary>
		/// With double buffering, Paint handlers draw into the back buffer, and the result appears
		/// in one step. They run on each Redraw and whenever Windows asks for a repaint.
		/// </summary>
		public override UserControl this[UserControl.PaintEvent selector, System.Windows.Forms.PaintEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.Paint += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.QueryContinueDragEvent selector, System.Windows.Forms.QueryContinueDragEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.QueryContinueDrag += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.QueryAccessibilityHelpEvent selector, System.Windows.Forms.QueryAccessibilityHelpEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.QueryAccessibilityHelp += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.DoubleClickEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.DoubleClick += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.EnterEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.Enter += value;
				}
				return this;
			}
		}
		/// <summary>
		/// GotFocus and LostFocus concern the inner control alone. Enter and Leave also fire when
		/// focus moves into or out of one of its children.
		/// </summary>
		public override UserControl this[UserControl.GotFocusEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.GotFocus += value;
				}
				return this;
			}
		}
		/// <summary>
		/// Key events go to whichever control holds focus. If a focusable child has the focus,
		/// these fire on the child, not on the inner control.
		/// </summary>
		public override UserControl this[UserControl.KeyDownEvent selector, System.Windows.Forms.KeyEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.KeyDown += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.KeyPressEvent selector, System.Windows.Forms.KeyPressEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.KeyPress += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.KeyUpEvent selector, System.Windows.Forms.KeyEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.KeyUp += value;
				}
				return this;
			}
		}
		/// <summary>
		/// This fires when the inner control lays out its children, for example after a size change
		/// or when a child is added.
		/// </summary>
		public override UserControl this[UserControl.LayoutEvent selector, System.Windows.Forms.LayoutEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.Layout += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.LeaveEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.Leave += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.LostFocusEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.LostFocus += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.MouseClickEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.MouseClick += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.MouseDoubleClickEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.MouseDoubleClick += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.MouseCaptureChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.MouseCaptureChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.MouseDownEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.MouseDown += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.MouseEnterEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.MouseEnter += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.MouseLeaveEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.MouseLeave += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.MouseHoverEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.MouseHover += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.MouseMoveEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.MouseMove += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.MouseUpEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.MouseUp += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.MouseWheelEvent selector, System.Windows.Forms.MouseEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.MouseWheel += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.MoveEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.Move += value;
				}
				return this;
			}
		}
		/// <summary>
		/// This fires before KeyDown. Setting IsInputKey in the event arguments lets keys such as
		/// arrows or Tab reach KeyDown instead of being used for navigation.
		/// </summary>
		public override UserControl this[UserControl.PreviewKeyDownEvent selector, System.Windows.Forms.PreviewKeyDownEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.PreviewKeyDown += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.ResizeEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.Resize += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.ChangeUICuesEvent selector, System.Windows.Forms.UICuesEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.ChangeUICues += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.StyleChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.StyleChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.SystemColorsChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.SystemColorsChanged += value;
				}
				return this;
			}
		}
		/// <summary>
		/// Validating fires when focus leaves the inner control while CausesValidation is true.
		/// Setting Cancel keeps the focus in place, and Validated is then not raised.
		/// </summary>
		public override UserControl this[UserControl.ValidatingEvent selector, System.ComponentModel.CancelEventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.Validating += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.ValidatedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.Validated += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.ParentChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.ParentChanged += value;
				}
				return this;
			}
		}
		public override UserControl this[UserControl.ImeModeChangedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.ImeModeChanged += value;
				}
				return this;
			}
		}
		/// <summary>
		/// This fires when the inner control is disposed, which a parent does when it is disposed
		/// itself. It says nothing about the wrapper object.
		/// </summary>
		public override UserControl this[UserControl.DisposedEvent selector, System.EventHandler value]
		{
			get
			{
				if (value != null)
				{
					_WFUserControl.Disposed += value;
				}
				return this;
			}
		}

		#endregion Virtual Events

	}

	#endregion CLASS TYPES
}
