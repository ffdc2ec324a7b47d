/*
 * Adapts a WinForms horizontal scroll bar to the application's own HScrollBar base type, so the
 * rest of the program can configure it without touching WinForms directly. One WinForms scroll bar
 * is created with each wrapper and exposed through Control; IsEnabled and IsVisible read and write
 * that control's state. Apart from those two and Control, each member is an indexer whose first
 * argument's type picks the target property or event. Its getter assigns the value or subscribes
 * the handler on the wrapped control and then returns this, so settings can be chained in one
 * expression and are applied left to right. Enum-typed values are converted to the matching
 * WinForms enums by cast.
 */
using melretix.Application;
using System.Drawing;
using System.Windows.Forms;
using _System = System;
using _Windows = System.Windows;
using _Forms = System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder
{
  /// <summary>
  /// Holds one WinForms scroll bar for its whole life. The field is assigned only by its
  /// initializer, so a reference obtained through Control stays valid after any chain of indexer
  /// calls.
  /// </summary>
  public class WFHScrollBar : HScrollBar, IWFControl
  {
    /// <summary>
    /// The field initializer runs before the constructor body, so the constructor and every member
    /// can use the wrapped control without a null check.
    /// </summary>
    private _Forms.HScrollBar
      _WFHScrollBar = new _Forms.HScrollBar();
    /// <summary>
    /// Sets layout defaults that later MarginProperty or AnchorProperty indexer calls replace. The
    /// margin is 3 pixels left and right with none above or below.
    /// </summary>
    public WFHScrollBar()
    {
      // Margin is honoured by layout containers such as FlowLayoutPanel and TableLayoutPanel. A
      // parent that positions children by Location alone ignores it.
      Control.Margin =
      new _Windows.Forms.Padding(3, 0, 3, 0);
      // Anchoring to both Left and Right keeps the gap to each side fixed when the parent resizes,
      // so the bar's width follows the parent. A parent widened by 40 pixels widens the bar by 40
      // pixels, while Top keeps its vertical position.
      Control.Anchor =
      (_Windows.Forms.AnchorStyles.Top |
      _Windows.Forms.AnchorStyles.Left |
      _Windows.Forms.AnchorStyles.Right);
    }
    #region IWFControl
    /// <summary>
    /// Reads and writes Enabled on the wrapped control, the same flag the EnabledProperty indexer
    /// sets, so whichever runs last decides. A disabled bar ignores mouse and keyboard input.
    /// </summary>
    public override bool
      IsEnabled
    {
      get
      {
        return
        Control.Enabled;
      }
      set
      {
        Control.Enabled =
        value;
      }
    }
    /// <summary>
    /// The getter returns Visible as WinForms computes it, which is also false while any parent is
    /// hidden. A value just set to true can therefore read back false until the parent is shown.
    /// </summary>
    public override bool
      IsVisible
    {
      get
      {
        return
        Control.Visible;
      }
      set
      {
        Control.Visible =
        value;
      }
    }
    /// <summary>
    /// The bar appears only once this control is placed in a parent, either by adding it to a
    /// container's Controls or through the ParentProperty indexer.
    /// </summary>
    public _Forms.Control
      Control
    {
      get
      {
        return
        _WFHScrollBar;
      }
    }
    #endregion
    #region HScrollBar
    #region Properties
    /// <summary>
    /// Each property indexer works the same way: the selector argument is not read, and only its
    /// type chooses the overload. The getter assigns value to the matching property of the wrapped
    /// control and returns this. Reading the indexer therefore changes state, and an expression
    /// that evaluates it twice applies the value twice.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.AutoSizeProperty selector, bool value]
    {
      get
      {
        _WFHScrollBar.AutoSize = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.BackColorProperty selector, Color value]
    {
      get
      {
        _WFHScrollBar.BackColor = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.BackgroundImageProperty selector, Image value]
    {
      get
      {
        _WFHScrollBar.BackgroundImage = value;
        return this;
      }
    }
    /// <summary>
    /// The cast converts by underlying number, not by name. Each member of the ImageLayout type
    /// used here must keep the same numeric value as its WinForms counterpart, or a different
    /// layout is applied.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.BackgroundImageLayoutProperty selector,
      ImageLayout value]
    {
      get
      {
        _WFHScrollBar.BackgroundImageLayout =
        (System.Windows.Forms.ImageLayout)value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.ForeColorProperty selector, Color value]
    {
      get
      {
        _WFHScrollBar.ForeColor = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.FontProperty selector, Font value]
    {
      get
      {
        _WFHScrollBar.Font = value;
        return this;
      }
    }
    /// <summary>
    /// Same numeric-cast rule as for ImageLayout: the ImeMode members must line up value for value
    /// with the WinForms enum.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.ImeModeProperty selector, ImeMode value]
    {
      get
      {
        _WFHScrollBar.ImeMode =
        (System.Windows.Forms.ImeMode)value;
        return this;
      }
    }
    /// <summary>
    /// LargeChange is the step for clicks in the track and for Page Up and Page Down. It also
    /// limits dragging: the highest value a user can reach is Maximum - LargeChange + 1. With
    /// Maximum 100 and LargeChange 10, the thumb stops at 91, and only code can set 100.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.LargeChangeProperty selector, int value]
    {
      get
      {
        _WFHScrollBar.LargeChange = value;
        return this;
      }
    }
    /// <summary>
    /// In a chain, set Minimum and Maximum before Value. The WinForms Value setter throws
    /// ArgumentOutOfRangeException for a number outside Minimum..Maximum. With the default range
    /// 0..100, [ValueProperty, 150] throws unless [MaximumProperty, 200] has already run.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.MaximumProperty selector, int value]
    {
      get
      {
        _WFHScrollBar.Maximum = value;
        return this;
      }
    }
    /// <summary>
    /// Minimum corresponds to the thumb's leftmost position and is the lower bound that the Value
    /// indexer is checked against.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.MinimumProperty selector, int value]
    {
      get
      {
        _WFHScrollBar.Minimum = value;
        return this;
      }
    }
    /// <summary>
    /// SmallChange is the step for the arrow buttons and arrow keys. WinForms rejects a negative
    /// SmallChange or LargeChange with ArgumentOutOfRangeException.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.SmallChangeProperty selector, int value]
    {
      get
      {
        _WFHScrollBar.SmallChange = value;
        return this;
      }
    }
    /// <summary>
    /// When TabStop is false, the Tab key skips the bar, but it can still take focus by mouse or by
    /// code.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.TabStopProperty selector, bool value]
    {
      get
      {
        _WFHScrollBar.TabStop = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.TextProperty selector, string value]
    {
      get
      {
        _WFHScrollBar.Text = value;
        return this;
      }
    }
    /// <summary>
    /// Assigning Value raises ValueChanged only when the number differs from the current one. It
    /// does not raise Scroll, which reports user and keyboard scrolling. Handlers attached through
    /// ValueChangedEvent earlier in the same chain see this assignment; handlers attached later do
    /// not.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.ValueProperty selector, int value]
    {
      get
      {
        _WFHScrollBar.Value = value;
        return this;
      }
    }
    /// <summary>
    /// The Accessible indexers only fill in the information given to screen readers and other
    /// accessibility clients. They do not change how the bar looks or behaves.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.AccessibleDefaultActionDescriptionProperty selector,
      string value]
    {
      get
      {
        _WFHScrollBar.AccessibleDefaultActionDescription =
        value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.AccessibleDescriptionProperty selector, string value]
    {
      get
      {
        _WFHScrollBar.AccessibleDescription =
        value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.AccessibleNameProperty selector, string value]
    {
      get
      {
        _WFHScrollBar.AccessibleName =
        value;
        return this;
      }
    }
    /// <summary>
    /// Same numeric-cast rule as the other enum indexers, applied to AccessibleRole.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.AccessibleRoleProperty selector, AccessibleRole value]
    {
      get
      {
        _WFHScrollBar.AccessibleRole =
        (System.Windows.Forms.AccessibleRole)value;
        return this;
      }
    }
    /// <summary>
    /// AllowDrop must be true before the DragEnter, DragOver and DragDrop handlers attached further
    /// down are called for drops onto the bar.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.AllowDropProperty selector, bool value]
    {
      get
      {
        _WFHScrollBar.AllowDrop = value;
        return this;
      }
    }
    /// <summary>
    /// Replaces the Top, Left and Right anchoring set in the constructor as a whole rather than
    /// adding to it. The cast follows the same numeric rule as the other enums.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.AnchorProperty selector, AnchorStyles value]
    {
      get
      {
        _WFHScrollBar.Anchor =
        (System.Windows.Forms.AnchorStyles)value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.AutoScrollOffsetProperty selector,
      System.Drawing.Point value]
    {
      get
      {
        _WFHScrollBar.AutoScrollOffset = value;
        return this;
      }
    }
    /// <summary>
    /// Data bindings on the bar, such as one on Value, resolve through this BindingContext. When
    /// none is set, the parent's context is used.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.BindingContextProperty selector,
      System.Windows.Forms.BindingContext value]
    {
      get
      {
        _WFHScrollBar.BindingContext = value;
        return this;
      }
    }
    /// <summary>
    /// Bounds, Location, Size, Left, Top, Width and Height all write the same rectangle, so in a
    /// chain the last call that touches a coordinate wins. For example, Bounds followed by Width
    /// keeps Bounds' position and height but takes the new width.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.BoundsProperty selector,
      System.Drawing.Rectangle value]
    {
      get
      {
        _WFHScrollBar.Bounds = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.CaptureProperty selector, bool value]
    {
      get
      {
        _WFHScrollBar.Capture = value;
        return this;
      }
    }
    /// <summary>
    /// CausesValidation on the control that receives focus decides whether the control losing focus
    /// raises Validating and Validated. With false here, moving focus onto the bar skips that
    /// validation.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.CausesValidationProperty selector, bool value]
    {
      get
      {
        _WFHScrollBar.CausesValidation = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.ClientSizeProperty selector,
      System.Drawing.Size value]
    {
      get
      {
        _WFHScrollBar.ClientSize = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.ContextMenuProperty selector,
      System.Windows.Forms.ContextMenu value]
    {
      get
      {
        _WFHScrollBar.ContextMenu = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.ContextMenuStripProperty selector,
      System.Windows.Forms.ContextMenuStrip value]
    {
      get
      {
        _WFHScrollBar.ContextMenuStrip = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.CursorProperty selector,
      System.Windows.Forms.Cursor value]
    {
      get
      {
        _WFHScrollBar.Cursor = value;
        return this;
      }
    }
    /// <summary>
    /// WinForms applies only one of Dock and Anchor, so a Dock other than None takes over from the
    /// constructor's anchoring. Bottom, for example, stretches the bar along the parent's bottom
    /// edge at its own height.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.DockProperty selector, DockStyle value]
    {
      get
      {
        _WFHScrollBar.Dock =
        (System.Windows.Forms.DockStyle)value;
        return this;
      }
    }
    /// <summary>
    /// Writes the same flag as the IsEnabled property.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.EnabledProperty selector, bool value]
    {
      get
      {
        _WFHScrollBar.Enabled = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.HeightProperty selector, int value]
    {
      get
      {
        _WFHScrollBar.Height = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.IsAccessibleProperty selector, bool value]
    {
      get
      {
        _WFHScrollBar.IsAccessible = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.LeftProperty selector, int value]
    {
      get
      {
        _WFHScrollBar.Left = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.LocationProperty selector,
      System.Drawing.Point value]
    {
      get
      {
        _WFHScrollBar.Location = value;
        return this;
      }
    }
    /// <summary>
    /// Replaces the constructor's 3, 0, 3, 0 margin as a whole. Padding is a value with all four
    /// sides, so pass every side wanted.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.MarginProperty selector,
      System.Windows.Forms.Padding value]
    {
      get
      {
        _WFHScrollBar.Margin = value;
        return this;
      }
    }
    /// <summary>
    /// MinimumSize and MaximumSize clamp every later size change, including those caused by the
    /// constructor's anchoring when the parent resizes. A zero width or height means no limit on
    /// that side.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.MaximumSizeProperty selector,
      System.Drawing.Size value]
    {
      get
      {
        _WFHScrollBar.MaximumSize = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.MinimumSizeProperty selector,
      System.Drawing.Size value]
    {
      get
      {
        _WFHScrollBar.MinimumSize = value;
        return this;
      }
    }
    /// <summary>
    /// Name is the key that a parent's Controls.Find and the string indexer of Controls match
    /// against.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.NameProperty selector, string value]
    {
      get
      {
        _WFHScrollBar.Name = value;
        return this;
      }
    }
    /// <summary>
    /// Assigning a parent adds the wrapped bar to that control's Controls collection, and null
    /// removes it. The bar is laid out and drawn only while it has a visible parent.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.ParentProperty selector,
      System.Windows.Forms.Control value]
    {
      get
      {
        _WFHScrollBar.Parent = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.RegionProperty selector,
      System.Drawing.Region value]
    {
      get
      {
        _WFHScrollBar.Region = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.RightToLeftProperty selector, RightToLeft value]
    {
      get
      {
        _WFHScrollBar.RightToLeft =
        (System.Windows.Forms.RightToLeft)value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.SiteProperty selector,
      System.ComponentModel.ISite value]
    {
      get
      {
        _WFHScrollBar.Site = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.SizeProperty selector, System.Drawing.Size value]
    {
      get
      {
        _WFHScrollBar.Size = value;
        return this;
      }
    }
    /// <summary>
    /// TabIndex orders focus among sibling controls that have TabStop set; the lowest index is
    /// reached first.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.TabIndexProperty selector, int value]
    {
      get
      {
        _WFHScrollBar.TabIndex = value;
        return this;
      }
    }
    /// <summary>
    /// Tag keeps the given reference rather than a copy, so later changes to a mutable object show
    /// through Tag. It has no effect on the control itself.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.TagProperty selector, object value]
    {
      get
      {
        _WFHScrollBar.Tag = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.TopProperty selector, int value]
    {
      get
      {
        _WFHScrollBar.Top = value;
        return this;
      }
    }
    /// <summary>
    /// While true, the wait cursor shows over the bar and its children in place of Cursor.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.UseWaitCursorProperty selector, bool value]
    {
      get
      {
        _WFHScrollBar.UseWaitCursor = value;
        return this;
      }
    }
    /// <summary>
    /// Writes the same flag that the IsVisible property exposes.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.VisibleProperty selector, bool value]
    {
      get
      {
        _WFHScrollBar.Visible = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.WidthProperty selector, int value]
    {
      get
      {
        _WFHScrollBar.Width = value;
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.WindowTargetProperty selector,
      System.Windows.Forms.IWindowTarget value]
    {
      get
      {
        _WFHScrollBar.WindowTarget = value;
        return this;
      }
    }
    /// <summary>
    /// Padding is space inside the bar's bounds and is separate from the Margin set in the
    /// constructor.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.PaddingProperty selector,
      System.Windows.Forms.Padding value]
    {
      get
      {
        _WFHScrollBar.Padding = value;
        return this;
      }
    }
    #endregion
    #region Events
    /// <summary>
    /// Each event indexer follows one pattern: a null handler is ignored, a non-null one is added
    /// to the wrapped control's event, and then this is returned. Handlers are only added here,
    /// none is removed, and passing the same delegate twice adds it twice, so it then runs twice
    /// for each event.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.AutoSizeChangedEvent selector,
      System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.AutoSizeChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.BackColorChangedEvent selector,
      System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.BackColorChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.BackgroundImageChangedEvent selector,
      System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.BackgroundImageChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.BackgroundImageLayoutChangedEvent selector,
      System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.BackgroundImageLayoutChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.ForeColorChangedEvent selector,
      System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.ForeColorChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.FontChangedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.FontChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.ImeModeChangedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.ImeModeChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.TextChangedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.TextChanged += value;
        }
        return this;
      }
    }
    /// <summary>
    /// Ordinary use of the arrows, track and thumb does not raise Click or DoubleClick, since the
    /// scroll bar turns off WinForms' standard click handling. Scroll and ValueChanged are the
    /// events that report movement.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.ClickEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.Click += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.PaintEvent selector,
      System.Windows.Forms.PaintEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.Paint += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.DoubleClickEvent selector,
      System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.DoubleClick += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.MouseClickEvent selector,
      System.Windows.Forms.MouseEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.MouseClick += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.MouseDoubleClickEvent selector,
      System.Windows.Forms.MouseEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.MouseDoubleClick += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.MouseDownEvent selector,
      System.Windows.Forms.MouseEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.MouseDown += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.MouseUpEvent selector,
      System.Windows.Forms.MouseEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.MouseUp += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.MouseMoveEvent selector,
      System.Windows.Forms.MouseEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.MouseMove += value;
        }
        return this;
      }
    }
    /// <summary>
    /// Scroll carries a ScrollEventArgs with the step type and the new value. Dragging the thumb
    /// raises it repeatedly while the thumb moves and once more with EndScroll when the drag
    /// finishes.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.ScrollEvent selector,
      System.Windows.Forms.ScrollEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.Scroll += value;
        }
        return this;
      }
    }
    /// <summary>
    /// ValueChanged fires for any change of Value, including assignments through the ValueProperty
    /// indexer. It is the event to use when both code-driven and user-driven moves must be seen.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.ValueChangedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.ValueChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.BindingContextChangedEvent selector,
      System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.BindingContextChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.CausesValidationChangedEvent selector,
      System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.CausesValidationChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.ClientSizeChangedEvent selector,
      System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.ClientSizeChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.ContextMenuChangedEvent selector,
      System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.ContextMenuChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.ContextMenuStripChangedEvent selector,
      System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.ContextMenuStripChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.CursorChangedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.CursorChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.DockChangedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.DockChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.EnabledChangedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.EnabledChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.LocationChangedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.LocationChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.MarginChangedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.MarginChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.RegionChangedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.RegionChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.RightToLeftChangedEvent selector,
      System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.RightToLeftChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.SizeChangedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.SizeChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.TabIndexChangedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.TabIndexChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.TabStopChangedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.TabStopChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.VisibleChangedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.VisibleChanged += value;
        }
        return this;
      }
    }
    /// <summary>
    /// ControlAdded and ControlRemoved report children added to or removed from the bar itself, not
    /// the bar being placed in a parent; ParentChanged reports that.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.ControlAddedEvent selector,
      System.Windows.Forms.ControlEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.ControlAdded += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.ControlRemovedEvent selector,
      System.Windows.Forms.ControlEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.ControlRemoved += value;
        }
        return this;
      }
    }
    /// <summary>
    /// The drag events fire only while AllowDrop is true. A DragEnter or DragOver handler must set
    /// the event's Effect to something other than None for DragDrop to follow.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.DragDropEvent selector,
      System.Windows.Forms.DragEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.DragDrop += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.DragEnterEvent selector,
      System.Windows.Forms.DragEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.DragEnter += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.DragOverEvent selector,
      System.Windows.Forms.DragEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.DragOver += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.DragLeaveEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.DragLeave += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.GiveFeedbackEvent selector,
      System.Windows.Forms.GiveFeedbackEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.GiveFeedback += value;
        }
        return this;
      }
    }
    /// <summary>
    /// HandleCreated fires when the window behind the bar is created, typically when it is first
    /// shown. A handler attached after that point does not see the earlier creation.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.HandleCreatedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.HandleCreated += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.HandleDestroyedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.HandleDestroyed += value;
        }
        return this;
      }
    }
    /// <summary>
    /// HelpRequested is raised when the user asks for help, for example with F1, while the bar has
    /// focus. Setting Handled stops the request from going on to the parent.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.HelpRequestedEvent selector,
      System.Windows.Forms.HelpEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.HelpRequested += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.InvalidatedEvent selector,
      System.Windows.Forms.InvalidateEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.Invalidated += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.PaddingChangedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.PaddingChanged += value;
        }
        return this;
      }
    }
    /// <summary>
    /// QueryContinueDrag fires on the drag source, so it applies only to drags started from this
    /// bar with DoDragDrop.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.QueryContinueDragEvent selector,
      System.Windows.Forms.QueryContinueDragEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.QueryContinueDrag += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.QueryAccessibilityHelpEvent selector,
      System.Windows.Forms.QueryAccessibilityHelpEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.QueryAccessibilityHelp += value;
        }
        return this;
      }
    }
    /// <summary>
    /// For keyboard focus changes, Enter comes before GotFocus. On the way out the order is Leave,
    /// then Validating and Validated, then LostFocus.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.EnterEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.Enter += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.GotFocusEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.GotFocus += value;
        }
        return this;
      }
    }
    /// <summary>
    /// KeyDown, KeyPress and KeyUp arrive in that order for a key that produces a character. Keys
    /// that produce no character raise only KeyDown and KeyUp.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.KeyDownEvent selector,
      System.Windows.Forms.KeyEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.KeyDown += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.KeyPressEvent selector,
      System.Windows.Forms.KeyPressEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.KeyPress += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.KeyUpEvent selector,
      System.Windows.Forms.KeyEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.KeyUp += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.LayoutEvent selector,
      System.Windows.Forms.LayoutEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.Layout += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.LeaveEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.Leave += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.LostFocusEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.LostFocus += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.MouseCaptureChangedEvent selector,
      System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.MouseCaptureChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.MouseEnterEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.MouseEnter += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.MouseLeaveEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.MouseLeave += value;
        }
        return this;
      }
    }
    /// <summary>
    /// MouseHover fires once after the pointer rests over the bar. It fires again only after the
    /// pointer has left and re-entered.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.MouseHoverEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.MouseHover += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.MouseWheelEvent selector,
      System.Windows.Forms.MouseEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.MouseWheel += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.MoveEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.Move += value;
        }
        return this;
      }
    }
    /// <summary>
    /// PreviewKeyDown runs before KeyDown. Setting IsInputKey in it lets a key such as Tab reach
    /// KeyDown instead of moving focus.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.PreviewKeyDownEvent selector,
      System.Windows.Forms.PreviewKeyDownEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.PreviewKeyDown += value;
        }
        return this;
      }
    }
    /// <summary>
    /// Because of the constructor's anchoring, resizing the parent changes the bar's width and
    /// raises Resize, together with SizeChanged.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.ResizeEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.Resize += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.ChangeUICuesEvent selector,
      System.Windows.Forms.UICuesEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.ChangeUICues += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.StyleChangedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.StyleChanged += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.SystemColorsChangedEvent selector,
      System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.SystemColorsChanged += value;
        }
        return this;
      }
    }
    /// <summary>
    /// Setting Cancel in a Validating handler keeps focus on the bar and suppresses Validated.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.ValidatingEvent selector,
      System.ComponentModel.CancelEventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.Validating += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.ValidatedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.Validated += value;
        }
        return this;
      }
    }
    public override HScrollBar
      this[HScrollBar.ParentChangedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.ParentChanged += value;
        }
        return this;
      }
    }
    /// <summary>
    /// Disposed fires when the wrapped control is disposed, which includes disposing a form that
    /// contains it. This wrapper keeps its reference, so Control then returns a disposed control.
    /// </summary>
    public override HScrollBar
      this[HScrollBar.DisposedEvent selector, System.EventHandler value]
    {
      get
      {
        if (value != null)
        {
          _WFHScrollBar.Disposed += value;
        }
        return this;
      }
    }
    #endregion
    #endregion
  }
}
