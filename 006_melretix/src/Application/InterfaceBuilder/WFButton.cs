/*
 * Wraps one Windows Forms button behind the builder's abstract Button type: each instance owns a
 * private System.Windows.Forms.Button and passes each setting and event subscription it exposes on
 * to that button. Settings and subscriptions go through overloaded indexer getters. The first
 * argument is a selector object whose type picks the overload. Each getter writes the second
 * argument into the wrapped button and returns this, so several calls can chain in one expression.
 * IsEnabled, IsVisible, Control and the indexers all act on the same wrapped instance, so a change
 * made through one is seen by the others. Calls may come in any order; when two writes touch
 * overlapping properties, the later one wins.
 */
using System;
using System.Drawing;
using melretix.Application.InterfaceBuilder;
using System.Runtime.Remoting;
using System.Windows.Forms;

namespace melretix.Application.InterfaceBuilder
{
    /// <summary>
    /// Implements the abstract Button surface over a real Windows Forms button and exposes it as a
    /// Control through IWFControl. A caller reaches the on-screen control only through the Control
    /// property.
    /// </summary>
    public class WFButton : global::melretix.Application.InterfaceBuilder.Button, IWFControl
    {
        /// <summary>
        /// The single native button this wrapper drives. The initializer runs before the
        /// constructor body, so the constructor and every indexer see a live object. Nothing here
        /// replaces it, so it lives as long as the wrapper.
        /// </summary>
        System.Windows.Forms.Button _WFButton = new System.Windows.Forms.Button();
        /// <summary>
        /// Gives each new button the same starting look. A later FlatStyleProperty or
        /// UseCompatibleTextRenderingProperty call can override either setting.
        /// </summary>
        public WFButton()
        {
            // Standard style draws the classic raised button. It is set explicitly so that the
            // FlatStyle indexer further down starts from a known value.
            _WFButton.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            // False selects GDI text drawing through TextRenderer instead of GDI+ Graphics text,
            // which changes glyph spacing and measured size. An AutoSize button can therefore come
            // out a little wider or narrower when this is switched.
            _WFButton.UseCompatibleTextRendering = false;


        }

        /// <summary>
        /// Reads and writes Enabled on the same object that Control returns. The getter gives the
        /// effective state, so it reads false while a parent container is disabled even if this
        /// button was never disabled itself.
        /// </summary>
        public override bool IsEnabled
        {
            get
            {
                return Control.Enabled;
            }
            set
            {
                // Writes the same property as the EnabledProperty indexer, so the two paths are
                // interchangeable and the last write wins.
                Control.Enabled = value;
            }
        }
        /// <summary>
        /// Passes straight through to Visible on the wrapped button. Windows Forms reports Visible
        /// as false while any parent is hidden, so reading this can give false right after it was
        /// set to true.
        /// </summary>
        public override bool IsVisible
        {
            get
            {
                return Control.Visible;
            }
            set
            {
                // Setting true only marks the button as shown. It appears on screen only once it
                // has a parent that is itself visible, for example after the ParentProperty
                // indexer or code that adds Control to a container.
                Control.Visible = value;
            }
        }
        /// <summary>
        /// Hands out the wrapped button as a plain Control so the caller can place it in a form or
        /// panel. The same instance comes back on every read, so settings made through the indexers
        /// before or after placement all land on the control that is on screen.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get
            {
                return _WFButton;
            }
        }

        #region Properties
        #region Button
        /// <summary>
        /// Every indexer below follows one pattern: the selector argument is never read, only its
        /// static type picks the overload, and reading the indexer is what applies the value. C#
        /// does not accept a bare indexer read as a statement, so callers must use the returned
        /// Button, either by chaining another indexer onto it or by assigning it.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.AutoSizeModeProperty selector, AutoSizeMode value]
        {
            get
            {
                // An explicit enum cast keeps the underlying number and does not match by name. A
                // value outside the Windows Forms enum's range reaches the setter unchanged.
                _WFButton.AutoSizeMode = (System.Windows.Forms.AutoSizeMode)value;
                return this;
            }
        }
        /// <summary>
        /// When this button is clicked on a form shown modally, the form takes this DialogResult
        /// and closes. Setting None leaves the form open.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.DialogResultProperty selector, DialogResult value]
        {
            get
            {
                // Same numeric enum cast as above: the parameter's number becomes the Windows
                // Forms DialogResult value as is.
                _WFButton.DialogResult = (System.Windows.Forms.DialogResult)value;
                return this;
            }
        }
        /// <summary>
        /// With AutoEllipsis on, text that does not fit is cut and ends in an ellipsis, and the
        /// full text shows as a tooltip. This matters most when AutoSize is off or a MaximumSize
        /// limits the width.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.AutoEllipsisProperty selector, bool value]
        {
            get
            {
                _WFButton.AutoEllipsis = value;
                return this;
            }
        }
        /// <summary>
        /// AutoSize lets the button resize itself to its content within MinimumSize and
        /// MaximumSize. AutoSizeMode decides whether it may also shrink below the size it was
        /// given.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.AutoSizeProperty selector, bool value]
        {
            get
            {
                // Once AutoSize is on, later Size, Width or Height writes can be overridden by the
                // computed preferred size, so the effective size depends on text, font and
                // padding.
                _WFButton.AutoSize = value;
                return this;
            }
        }
        /// <summary>
        /// Sets the fill color. With UseVisualStyleBackColor still true, the themed background is
        /// drawn instead, so a custom color may not show until that flag is false.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.BackColorProperty selector, Color value]
        {
            get
            {
                _WFButton.BackColor = value;
                return this;
            }
        }
        /// <summary>
        /// Changes how the border and face are drawn. Some styles also change whether BackColor is
        /// honored, so the order between this, BackColor and UseVisualStyleBackColor matters only
        /// in that the last write of each wins.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.FlatStyleProperty selector, FlatStyle value]
        {
            get
            {
                // The enum number passes through unchanged to the wrapped button's FlatStyle.
                _WFButton.FlatStyle = (System.Windows.Forms.FlatStyle)value;
                return this;
            }
        }
        /// <summary>
        /// Shows a single image on the face, placed by ImageAlign and laid out against the text by
        /// TextImageRelation.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ImageProperty selector, Image value]
        {
            get
            {
                _WFButton.Image = value;
                return this;
            }
        }
        /// <summary>
        /// Positions the image inside the client area, for example MiddleLeft puts it at the left
        /// edge, centered vertically.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ImageAlignProperty selector, ContentAlignment value]
        {
            get
            {
                // The same cast passes the number straight to System.Drawing.ContentAlignment,
                // which uses distinct flag-like values for each of its nine positions.
                _WFButton.ImageAlign = (System.Drawing.ContentAlignment)value;
                return this;
            }
        }
        /// <summary>
        /// Picks an image from ImageList by position. ImageIndex and ImageKey exclude each other in
        /// Windows Forms, so setting one resets the other and only the last call of the two counts.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ImageIndexProperty selector, int value]
        {
            get
            {
                _WFButton.ImageIndex = value;
                return this;
            }
        }
        /// <summary>
        /// Picks an image from ImageList by key. A key that is not in the list shows no image and
        /// does not throw here.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ImageKeyProperty selector, string value]
        {
            get
            {
                _WFButton.ImageKey = value;
                return this;
            }
        }
        /// <summary>
        /// Supplies the list that ImageIndex and ImageKey point into. Setting it after the index or
        /// key is allowed, since lookup happens when the button paints.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ImageListProperty selector, ImageList value]
        {
            get
            {
                _WFButton.ImageList = value;
                return this;
            }
        }


        /// <summary>
        /// Controls the input method editor state while this button has focus. It matters only for
        /// languages that use one.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ImeModeProperty selector, ImeMode value]
        {
            get
            {
                _WFButton.ImeMode = (System.Windows.Forms.ImeMode)value;
                return this;
            }
        }
        /// <summary>
        /// Sets the caption. With UseMnemonic true, an ampersand marks the access key: "&amp;Save"
        /// shows as Save with S underlined, and Alt+S clicks the button. A doubled "&amp;&amp;"
        /// shows one literal ampersand.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.TextProperty selector, string value]
        {
            get
            {
                _WFButton.Text = value;
                return this;
            }
        }
        /// <summary>
        /// Aligns the caption within the area left over after the image is placed under
        /// TextImageRelation.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.TextAlignProperty selector, ContentAlignment value]
        {
            get
            {
                _WFButton.TextAlign = (System.Drawing.ContentAlignment)value;
                return this;
            }
        }
        /// <summary>
        /// Decides how image and text share space. ImageBeforeText puts the image to the left of
        /// the text. Overlay lets ImageAlign and TextAlign place each one on its own.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.TextImageRelationProperty selector, TextImageRelation value]
        {
            get
            {
                _WFButton.TextImageRelation = (System.Windows.Forms.TextImageRelation)value;
                return this;
            }
        }
        /// <summary>
        /// When false, ampersands in Text are drawn literally and no access key is created.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.UseMnemonicProperty selector, bool value]
        {
            get
            {
                _WFButton.UseMnemonic = value;
                return this;
            }
        }
        /// <summary>
        /// Overrides the constructor's default. True draws with GDI+ and can change the measured
        /// width of an AutoSize button.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.UseCompatibleTextRenderingProperty selector, bool value]
        {
            get
            {
                _WFButton.UseCompatibleTextRendering = value;
                return this;
            }
        }
        /// <summary>
        /// True lets the current visual style paint the background and hides a custom BackColor.
        /// Set it to false for BackColor to take effect.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.UseVisualStyleBackColorProperty selector, bool value]
        {
            get
            {
                _WFButton.UseVisualStyleBackColor = value;
                return this;
            }
        }
        /// <summary>
        /// The accessible fields below only feed assistive technology and never change what is
        /// drawn. This one describes the default action, such as what pressing the button does.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.AccessibleDefaultActionDescriptionProperty selector, string value]
        {
            get
            {
                _WFButton.AccessibleDefaultActionDescription = value;
                return this;
            }
        }
        /// <summary>
        /// Longer description that screen readers can announce after the name.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.AccessibleDescriptionProperty selector, string value]
        {
            get
            {
                _WFButton.AccessibleDescription = value;
                return this;
            }
        }
        /// <summary>
        /// Name that screen readers announce. Without it they fall back to the button's text.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.AccessibleNameProperty selector, string value]
        {
            get
            {
                _WFButton.AccessibleName = value;
                return this;
            }
        }
        /// <summary>
        /// Overrides the role reported to accessibility clients. The enum number passes through
        /// unchanged.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.AccessibleRoleProperty selector, AccessibleRole value]
        {
            get
            {
                _WFButton.AccessibleRole = (System.Windows.Forms.AccessibleRole)value;
                return this;
            }
        }
        /// <summary>
        /// Lets this button accept drops. The DragEnter, DragOver, DragDrop and DragLeave handlers
        /// below fire only once this is true.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.AllowDropProperty selector, bool value]
        {
            get
            {
                _WFButton.AllowDrop = value;
                return this;
            }
        }
        /// <summary>
        /// Keeps chosen edges at a fixed distance from the parent's edges while the parent resizes.
        /// Anchor and Dock exclude each other in Windows Forms, so the last one set takes effect.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.AnchorProperty selector, AnchorStyles value]
        {
            get
            {
                _WFButton.Anchor = (System.Windows.Forms.AnchorStyles)value;
                return this;
            }
        }
        /// <summary>
        /// Sets the offset used when a scrolling parent scrolls this control into view.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.AutoScrollOffsetProperty selector, Point value]
        {
            get
            {
                _WFButton.AutoScrollOffset = value;
                return this;
            }
        }

        /// <summary>
        /// Draws an image behind the face content, laid out by BackgroundImageLayout. It is
        /// separate from the Image property.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.BackgroundImageProperty selector, System.Drawing.Image value]
        {
            get
            {
                _WFButton.BackgroundImage = value;
                return this;
            }
        }
        /// <summary>
        /// Stretch, Zoom, Tile, Center or None for the background image. The enum number passes
        /// straight through.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.BackgroundImageLayoutProperty selector, ImageLayout value]
        {
            get
            {
                _WFButton.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)value;
                return this;
            }
        }
        /// <summary>
        /// Supplies the binding context that data bindings on this control resolve against.
        /// Assigning it raises BindingContextChanged.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.BindingContextProperty selector, System.Windows.Forms.BindingContext value]
        {
            get
            {
                _WFButton.BindingContext = value;
                return this;
            }
        }
        /// <summary>
        /// Sets location and size in one write in parent coordinates. For example, Rectangle(10,
        /// 20, 100, 30) puts the top-left at (10, 20) and makes the button 100 by 30. Any later
        /// Left, Top, Width, Height, Location or Size write replaces the matching part.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.BoundsProperty selector, System.Drawing.Rectangle value]
        {
            get
            {
                _WFButton.Bounds = value;
                return this;
            }
        }
        /// <summary>
        /// True routes all mouse input to this button until capture is released. This is a
        /// momentary state rather than a lasting setting.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.CaptureProperty selector, bool value]
        {
            get
            {
                _WFButton.Capture = value;
                return this;
            }
        }
        /// <summary>
        /// When true, focus entering this button first validates the control that is losing focus.
        /// A Validating handler there can cancel the move.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.CausesValidationProperty selector, bool value]
        {
            get
            {
                _WFButton.CausesValidation = value;
                return this;
            }
        }
        /// <summary>
        /// Sets the size of the inner drawing area. The outer Size is derived from it by adding the
        /// border, so the two are not independent.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ClientSizeProperty selector, System.Drawing.Size value]
        {
            get
            {
                _WFButton.ClientSize = value;
                return this;
            }
        }
        /// <summary>
        /// Attaches a classic right-click menu. ContextMenuStrip is the newer counterpart below.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ContextMenuProperty selector, System.Windows.Forms.ContextMenu value]
        {
            get
            {
                _WFButton.ContextMenu = value;
                return this;
            }
        }
        /// <summary>
        /// Attaches a strip menu shown on right-click or the menu key.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value]
        {
            get
            {
                _WFButton.ContextMenuStrip = value;
                return this;
            }
        }
        /// <summary>
        /// Cursor shown while the pointer is over this button. UseWaitCursor can show the wait
        /// cursor in its place.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.CursorProperty selector, System.Windows.Forms.Cursor value]
        {
            get
            {
                _WFButton.Cursor = value;
                return this;
            }
        }
        /// <summary>
        /// Sticks the button to one edge of the parent or fills it. Since Dock and Anchor exclude
        /// each other, setting Dock after Anchor drops the anchoring.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.DockProperty selector, DockStyle value]
        {
            get
            {
                _WFButton.Dock = (System.Windows.Forms.DockStyle)value;
                return this;
            }
        }
        /// <summary>
        /// Same effect as assigning IsEnabled, offered as a chainable form. A disabled button
        /// ignores clicks and draws grayed.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.EnabledProperty selector, bool value]
        {
            get
            {
                _WFButton.Enabled = value;
                return this;
            }
        }
        /// <summary>
        /// Sets the caption font. Unless a font is set here, the button follows its parent's font.
        /// With AutoSize on, a larger font makes the button larger.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.FontProperty selector, System.Drawing.Font value]
        {
            get
            {
                _WFButton.Font = value;
                return this;
            }
        }
        /// <summary>
        /// Caption color. Disabled buttons ignore it and draw their text grayed.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ForeColorProperty selector, System.Drawing.Color value]
        {
            get
            {
                _WFButton.ForeColor = value;
                return this;
            }
        }
        /// <summary>
        /// Height, Width, Left and Top each change one part of Bounds. If Size is (100, 30) and
        /// then Width 80 is applied, the button becomes 80 by 30.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.HeightProperty selector, int value]
        {
            get
            {
                _WFButton.Height = value;
                return this;
            }
        }
        /// <summary>
        /// Flags the control as visible to accessibility clients.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.IsAccessibleProperty selector, bool value]
        {
            get
            {
                _WFButton.IsAccessible = value;
                return this;
            }
        }
        /// <summary>
        /// Moves the left edge in parent coordinates and leaves the width alone.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.LeftProperty selector, int value]
        {
            get
            {
                _WFButton.Left = value;
                return this;
            }
        }
        /// <summary>
        /// Moves the top-left corner without changing size.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.LocationProperty selector, System.Drawing.Point value]
        {
            get
            {
                _WFButton.Location = value;
                return this;
            }
        }
        /// <summary>
        /// Outer spacing, honored by layout containers such as flow and table panels. Absolute
        /// positioning ignores it.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.MarginProperty selector, System.Windows.Forms.Padding value]
        {
            get
            {
                _WFButton.Margin = value;
                return this;
            }
        }
        /// <summary>
        /// Upper limit applied to size changes, including AutoSize growth. Zero in a dimension
        /// means that dimension has no limit.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.MaximumSizeProperty selector, System.Drawing.Size value]
        {
            get
            {
                _WFButton.MaximumSize = value;
                return this;
            }
        }
        /// <summary>
        /// Lower limit applied to size changes. A Size or Width smaller than this is raised to it.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.MinimumSizeProperty selector, System.Drawing.Size value]
        {
            get
            {
                _WFButton.MinimumSize = value;
                return this;
            }
        }
        /// <summary>
        /// Gives the control a name, for example for lookup by key in its parent's Controls
        /// collection. It is not shown to the user.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.NameProperty selector, string value]
        {
            get
            {
                _WFButton.Name = value;
                return this;
            }
        }
        /// <summary>
        /// Setting Parent adds the button to that control's Controls collection and removes it from
        /// any former parent. Passing null detaches it. This is one way to put the button on screen
        /// besides adding Control by hand.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ParentProperty selector, System.Windows.Forms.Control value]
        {
            get
            {
                _WFButton.Parent = value;
                return this;
            }
        }
        /// <summary>
        /// Clips the button to a shape, and clicks outside the shape do not reach it. The Region
        /// object is shared with the caller rather than copied here.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.RegionProperty selector, System.Drawing.Region value]
        {
            get
            {
                _WFButton.Region = value;
                return this;
            }
        }
        /// <summary>
        /// Mirrors text and image placement for right-to-left languages. Inherit follows the
        /// parent. The enum number passes straight through.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.RightToLeftProperty selector, RightToLeft value]
        {
            get
            {
                _WFButton.RightToLeft = (System.Windows.Forms.RightToLeft)value;
                return this;
            }
        }
        /// <summary>
        /// Associates the control with a component container site, which the design-time
        /// infrastructure uses.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.SiteProperty selector, System.ComponentModel.ISite value]
        {
            get
            {
                _WFButton.Site = value;
                return this;
            }
        }
        /// <summary>
        /// Sets width and height together and leaves the location alone. Overlaps with Width,
        /// Height, Bounds and ClientSize, and the last write wins.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.SizeProperty selector, System.Drawing.Size value]
        {
            get
            {
                _WFButton.Size = value;
                return this;
            }
        }
        /// <summary>
        /// Position in the parent's Tab order. Equal values are ordered by their z-order in the
        /// container.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.TabIndexProperty selector, int value]
        {
            get
            {
                _WFButton.TabIndex = value;
                return this;
            }
        }
        /// <summary>
        /// False skips this button when tabbing, though it can still be clicked.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.TabStopProperty selector, bool value]
        {
            get
            {
                _WFButton.TabStop = value;
                return this;
            }
        }
        /// <summary>
        /// Stores any caller object on the control without interpreting it, handy for finding
        /// context from an event handler's sender.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.TagProperty selector, object value]
        {
            get
            {
                _WFButton.Tag = value;
                return this;
            }
        }
        /// <summary>
        /// Moves the top edge in parent coordinates and leaves the height alone.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.TopProperty selector, int value]
        {
            get
            {
                _WFButton.Top = value;
                return this;
            }
        }
        /// <summary>
        /// True shows the wait cursor over this button and its children, taking precedence over
        /// Cursor.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.UseWaitCursorProperty selector, bool value]
        {
            get
            {
                _WFButton.UseWaitCursor = value;
                return this;
            }
        }
        /// <summary>
        /// Chainable form of IsVisible, with the same parent-dependent effect.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.VisibleProperty selector, bool value]
        {
            get
            {
                _WFButton.Visible = value;
                return this;
            }
        }
        /// <summary>
        /// Changes only the width; MinimumSize, MaximumSize and AutoSize can still adjust the final
        /// value.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.WidthProperty selector, int value]
        {
            get
            {
                _WFButton.Width = value;
                return this;
            }
        }
        /// <summary>
        /// Replaces the object that receives window messages for this control. This is a low-level
        /// hook that few callers need.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value]
        {
            get
            {
                _WFButton.WindowTarget = value;
                return this;
            }
        }
        /// <summary>
        /// Inner spacing between the border and the content. With AutoSize on, padding adds to the
        /// preferred size: padding 5 on each side widens the button by 10.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.PaddingProperty selector, System.Windows.Forms.Padding value]
        {
            get
            {
                _WFButton.Padding = value;
                return this;
            }
        }


        #endregion


        #endregion
        #region Events
        #region Button
        /// <summary>
        /// The event indexers work like the property ones, but they add a handler instead of
        /// assigning a value. A null handler is skipped and the button is returned unchanged.
        /// Passing the same handler twice subscribes it twice, so it runs twice per event. No
        /// indexer here removes a handler.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.DoubleClickEvent selector, System.EventHandler value]
        {
            get
            {
                // The null check means passing null is a harmless way to keep a chain going.
                if (value != null)
                {
                    _WFButton.DoubleClick += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Mouse variant of the double-click, and it carries the button and position in
        /// MouseEventArgs.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.MouseDoubleClickEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.MouseDoubleClick += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when the AutoSize flag itself changes, not when the button resizes because of it.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.AutoSizeChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.AutoSizeChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after ImeMode changes.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ImeModeChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.ImeModeChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after BackColor changes, including changes inherited from the parent.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.BackColorChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.BackColorChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after BackgroundImage is replaced.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.BackgroundImageChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.BackgroundImageChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after BackgroundImageLayout changes.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.BackgroundImageLayoutChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.BackgroundImageLayoutChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after BindingContext is set or inherited from a new parent.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.BindingContextChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.BindingContextChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after the CausesValidation flag changes.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.CausesValidationChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.CausesValidationChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when the inner area changes size, which also happens when Size, Width or Height
        /// change.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ClientSizeChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.ClientSizeChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after the classic ContextMenu is replaced.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ContextMenuChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.ContextMenuChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after ContextMenuStrip is replaced.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ContextMenuStripChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.ContextMenuStripChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after Cursor is changed.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.CursorChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.CursorChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after Dock changes.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.DockChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.DockChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when Enabled changes, through either IsEnabled or EnabledProperty.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.EnabledChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.EnabledChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after the font changes, including a font inherited from a new parent.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.FontChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.FontChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after ForeColor changes.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ForeColorChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.ForeColorChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after the position changes through Left, Top, Location or Bounds.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.LocationChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.LocationChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after Margin changes.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.MarginChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.MarginChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after Region is replaced.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.RegionChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.RegionChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after RightToLeft changes.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.RightToLeftChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.RightToLeftChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after the outer size changes, including resizes caused by AutoSize or docking.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.SizeChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.SizeChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after TabIndex changes.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.TabIndexChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.TabIndexChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after TabStop changes.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.TabStopChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.TabStopChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after Text is changed through TextProperty or directly on Control.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.TextChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.TextChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when Visible changes, which includes a parent being shown or hidden.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.VisibleChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.VisibleChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when the button is activated by mouse, by Enter or Space while focused, or by its
        /// access key. It does not fire while the button is disabled.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ClickEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.Click += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when a child control is added to this button's own Controls collection.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ControlAddedEvent selector, System.Windows.Forms.ControlEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.ControlAdded += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when a child control is removed from that collection.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ControlRemovedEvent selector, System.Windows.Forms.ControlEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.ControlRemoved += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Fires on a drop only when AllowDrop is true and DragOver set an allowed effect.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.DragDropEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.DragDrop += value;
                }
                return this;
            }
        }
        /// <summary>
        /// First drag event as the pointer enters, and the usual place to set e.Effect. If no
        /// effect is set, no drop is allowed.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.DragEnterEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.DragEnter += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised repeatedly while a drag moves over the button. It can update e.Effect based on
        /// position or modifier keys.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.DragOverEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.DragOver += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when a drag leaves the button without dropping.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.DragLeaveEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.DragLeave += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised on the drag source during a drag so it can change the cursor feedback.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.GiveFeedbackEvent selector, System.Windows.Forms.GiveFeedbackEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.GiveFeedback += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Windows Forms creates the native handle lazily, usually when the button is first shown.
        /// A handler added before then sees that first creation, and a handler added later sees
        /// only re-creations.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.HandleCreatedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.HandleCreated += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when the native handle is destroyed, for example on dispose or when a style
        /// change forces the window to be recreated.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.HandleDestroyedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.HandleDestroyed += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when the user asks for help, typically with F1, while this button has focus.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.HelpRequestedEvent selector, System.Windows.Forms.HelpEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.HelpRequested += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when part of the button is marked for repainting.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.InvalidatedEvent selector, System.Windows.Forms.InvalidateEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.Invalidated += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after Padding changes.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.PaddingChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.PaddingChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised each time the button is drawn. The handler receives a Graphics limited to the
        /// clip rectangle.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.PaintEvent selector, System.Windows.Forms.PaintEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.Paint += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised on the drag source to decide whether a drag continues, for example cancelling it
        /// on Escape.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.QueryContinueDragEvent selector, System.Windows.Forms.QueryContinueDragEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.QueryContinueDrag += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when an accessibility client asks for help text.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.QueryAccessibilityHelpEvent selector, System.Windows.Forms.QueryAccessibilityHelpEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.QueryAccessibilityHelp += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Enter and Leave track focus at the control level and fire together with validation.
        /// GotFocus and LostFocus below are the lower-level focus notifications.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.EnterEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.Enter += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Low-level focus notification, raised after the button receives focus.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.GotFocusEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.GotFocus += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised for each key press while the button has focus, and it carries modifier state.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.KeyDownEvent selector, System.Windows.Forms.KeyEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.KeyDown += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised for character keys only and carries the resulting char.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.KeyPressEvent selector, System.Windows.Forms.KeyPressEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.KeyPress += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when a key is released while the button has focus.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.KeyUpEvent selector, System.Windows.Forms.KeyEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.KeyUp += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when the button lays out its content, for example after a size or child change.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.LayoutEvent selector, System.Windows.Forms.LayoutEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.Layout += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when focus leaves the button, before Validating and Validated.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.LeaveEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.Leave += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Low-level counterpart of Leave, raised after focus is lost.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.LostFocusEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.LostFocus += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Mouse-only click with position and mouse button, raised alongside Click when a mouse
        /// click activates the button.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.MouseClickEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.MouseClick += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when mouse capture is lost, including after a Capture release.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.MouseCaptureChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.MouseCaptureChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when a mouse button is pressed over the control.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.MouseDownEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.MouseDown += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised as the pointer enters the button's area.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.MouseEnterEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.MouseEnter += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised as the pointer leaves the button's area.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.MouseLeaveEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.MouseLeave += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised once after the pointer rests over the button for the system hover time.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.MouseHoverEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.MouseHover += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised for every pointer move over the button, so handlers should be quick.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.MouseMoveEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.MouseMove += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when a mouse button is released over the control or while it holds capture.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.MouseUpEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.MouseUp += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised for wheel input while the button has focus. Delta is positive when the wheel
        /// turns away from the user.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.MouseWheelEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.MouseWheel += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when the button moves, alongside LocationChanged.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.MoveEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.Move += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised before KeyDown. Setting IsInputKey true lets keys such as arrows reach KeyDown
        /// instead of being used for navigation.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.PreviewKeyDownEvent selector, System.Windows.Forms.PreviewKeyDownEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.PreviewKeyDown += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when the size changes, alongside SizeChanged.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ResizeEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.Resize += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when focus or keyboard cue display changes, for example when access key
        /// underlines appear after Alt is pressed.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ChangeUICuesEvent selector, System.Windows.Forms.UICuesEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.ChangeUICues += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when the control's window style changes.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.StyleChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.StyleChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when the system color scheme changes, so custom colors can be refreshed.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.SystemColorsChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.SystemColorsChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Setting e.Cancel to true in this handler keeps focus on the button and suppresses
        /// Validated. It runs only when the control receiving focus has CausesValidation true.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ValidatingEvent selector, System.ComponentModel.CancelEventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.Validating += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised after Validating finishes without cancelling.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ValidatedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.Validated += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when the button gets a new parent, whether through ParentProperty or by adding
        /// Control to a container.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.ParentChangedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.ParentChanged += value;
                }
                return this;
            }
        }
        /// <summary>
        /// Raised when the wrapped button is disposed, for example when its parent form is
        /// disposed. After that, the indexers above write to a disposed control.
        /// </summary>
        public override melretix.Application.InterfaceBuilder.Button this[Button.DisposedEvent selector, System.EventHandler value]
        {
            get
            {
                if (value != null)
                {
                    _WFButton.Disposed += value;
                }
                return this;
            }
        }

        #endregion

        #endregion

    }
}
