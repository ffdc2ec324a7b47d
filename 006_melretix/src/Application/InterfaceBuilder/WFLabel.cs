/*
 * Adapts the program's Label abstraction onto a real Windows Forms label held in a private field,
 * which the Control property exposes for placing on a form or panel. Every typed indexer is a
 * fluent setter: reading it with a selector object and a value either writes that value to one
 * property of the inner label or subscribes the value as a handler to one of its events, then
 * returns this instance so further indexers can be chained. The selector argument only chooses the
 * overload and is never read. Text updates from InputValue and the IsEnabled and IsVisible states
 * pass straight through to the inner label as well.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace melretix.Application.InterfaceBuilder
{
    public class WFLabel : Label, IWFControl
    {
        /// <summary>
        /// The label that is actually shown. State set through this class lives here, not on the
        /// wrapper, and it is created together with the wrapper, so it exists before any indexer
        /// runs.
        /// </summary>
        private System.Windows.Forms.Label _WFLabel = new System.Windows.Forms.Label();

        /// <summary>
        /// Starting values for the inner label: text vertically centred at the left, size following
        /// the text, the Standard flat style, TextRenderer drawing, and a margin of 3, 8, 3, 0
        /// pixels (left, top, right, bottom) that layout panels keep around it.
        /// </summary>
        public WFLabel()
        {
            _WFLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            _WFLabel.AutoSize = true;
            _WFLabel.Margin = new Padding(3, 8, 3, 0);
            _WFLabel.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            _WFLabel.UseCompatibleTextRendering = false;
        }

        /// <summary>
        /// Runs the base handling first, then shows the value's ToString result. With AutoSize on,
        /// the label resizes to the new text, and any TextChanged handlers attached below fire. A
        /// null inputValue makes the ToString call throw.
        /// </summary>
        protected override void UpdateControlFromInputValue(InputValue inputValue)
        {
            base.UpdateControlFromInputValue(inputValue);
            _WFLabel.Text = inputValue.ToString();
        }

        /// <summary>
        /// Reads and writes the inner label, so the state reported is that of the displayed
        /// control, not a flag kept by the base class.
        /// </summary>
        public override bool IsEnabled
        {
            get { return this.Control.Enabled; }
            set { this.Control.Enabled = value; }
        }

        /// <summary>
        /// The getter follows WinForms rules and returns false while any parent of the inner label
        /// is hidden, even if Visible was last set to true.
        /// </summary>
        public override bool IsVisible
        {
            get { return this.Control.Visible; }
            set { this.Control.Visible = value; }
        }

        /// <summary>
        /// The WinForms control that draws the label; this is the instance to place in a WinForms
        /// container.
        /// </summary>
        public System.Windows.Forms.Control Control
        {
            get { return _WFLabel; }
        }

        /// <summary>
        /// Every property indexer follows this pattern: the getter writes the value and returns
        /// this, so calls chain. For example, label[s1, false][s2, "Total"] with an AutoSize
        /// selector s1 and a Text selector s2 turns auto-sizing off, then sets the text. Reading
        /// the same indexer twice just writes the value twice. After AutoSize is turned off, the
        /// label keeps its current size until Size, Width or Height is set.
        /// </summary>
        public override Label this[Label.AutoSizeProperty selector, bool value]
        {
            get { _WFLabel.AutoSize = value; return this; }
        }

        /// <summary>
        /// WinForms trims text with an ellipsis only while AutoSize is off, and the constructor
        /// turns it on.
        /// </summary>
        public override Label this[Label.AutoEllipsisProperty selector, bool value]
        {
            get { _WFLabel.AutoEllipsis = value; return this; }
        }

        /// <summary>
        /// Drawn behind the text and any Image; BackgroundImageLayout below decides how it fills
        /// the bounds.
        /// </summary>
        public override Label this[Label.BackgroundImageProperty selector, Image value]
        {
            get { _WFLabel.BackgroundImage = value; return this; }
        }

        /// <summary>
        /// An explicit enum cast keeps the underlying number, so the value passed in must number
        /// its members as the WinForms enum does. The same holds for every enum cast in this class.
        /// </summary>
        public override Label this[Label.BackgroundImageLayoutProperty selector, ImageLayout value]
        {
            get { _WFLabel.BackgroundImageLayout = (System.Windows.Forms.ImageLayout)value; return this; }
        }

        public override Label this[Label.BorderStyleProperty selector, BorderStyle value]
        {
            get { _WFLabel.BorderStyle = (System.Windows.Forms.BorderStyle)value; return this; }
        }

        /// <summary>
        /// Replaces the Standard style set in the constructor.
        /// </summary>
        public override Label this[Label.FlatStyleProperty selector, FlatStyle value]
        {
            get { _WFLabel.FlatStyle = (System.Windows.Forms.FlatStyle)value; return this; }
        }

        public override Label this[Label.ImageProperty selector, Image value]
        {
            get { _WFLabel.Image = value; return this; }
        }

        /// <summary>
        /// ImageIndex and ImageKey only pick an image out of ImageList, so they show nothing until
        /// an ImageList is set. WinForms keeps whichever of the two was set last.
        /// </summary>
        public override Label this[Label.ImageIndexProperty selector, int value]
        {
            get { _WFLabel.ImageIndex = value; return this; }
        }

        public override Label this[Label.ImageKeyProperty selector, string value]
        {
            get { _WFLabel.ImageKey = value; return this; }
        }

        public override Label this[Label.ImageListProperty selector, System.Windows.Forms.ImageList value]
        {
            get { _WFLabel.ImageList = value; return this; }
        }

        /// <summary>
        /// Places Image within the label's bounds, separately from where TextAlign puts the text.
        /// </summary>
        public override Label this[Label.ImageAlignProperty selector, ContentAlignment value]
        {
            get { _WFLabel.ImageAlign = (System.Drawing.ContentAlignment)value; return this; }
        }

        public override Label this[Label.ImeModeProperty selector, ImeMode value]
        {
            get { _WFLabel.ImeMode = (System.Windows.Forms.ImeMode)value; return this; }
        }

        public override Label this[Label.TabStopProperty selector, bool value]
        {
            get { _WFLabel.TabStop = value; return this; }
        }

        /// <summary>
        /// Replaces the MiddleLeft alignment set in the constructor.
        /// </summary>
        public override Label this[Label.TextAlignProperty selector, ContentAlignment value]
        {
            get { _WFLabel.TextAlign = (System.Drawing.ContentAlignment)value; return this; }
        }

        /// <summary>
        /// Sets the text directly; a later UpdateControlFromInputValue call overwrites it with the
        /// input value's text.
        /// </summary>
        public override Label this[Label.TextProperty selector, string value]
        {
            get { _WFLabel.Text = value; return this; }
        }

        /// <summary>
        /// Replaces the constructor's false. False draws with TextRenderer and true with GDI+
        /// Graphics, and the two can measure the same text to different widths, which changes the
        /// size of an auto-sized label.
        /// </summary>
        public override Label this[Label.UseCompatibleTextRenderingProperty selector, bool value]
        {
            get { _WFLabel.UseCompatibleTextRendering = value; return this; }
        }

        /// <summary>
        /// When on, an ampersand marks the next character as an access key and is not drawn; a
        /// doubled ampersand shows a literal one.
        /// </summary>
        public override Label this[Label.UseMnemonicProperty selector, bool value]
        {
            get { _WFLabel.UseMnemonic = value; return this; }
        }

        /// <summary>
        /// This string and the accessible strings that follow are read only by accessibility tools
        /// and do not change what is drawn.
        /// </summary>
        public override Label this[Label.AccessibleDefaultActionDescriptionProperty selector, string value]
        {
            get { _WFLabel.AccessibleDefaultActionDescription = value; return this; }
        }

        public override Label this[Label.AccessibleDescriptionProperty selector, string value]
        {
            get { _WFLabel.AccessibleDescription = value; return this; }
        }

        public override Label this[Label.AccessibleNameProperty selector, string value]
        {
            get { _WFLabel.AccessibleName = value; return this; }
        }

        public override Label this[Label.AccessibleRoleProperty selector, AccessibleRole value]
        {
            get { _WFLabel.AccessibleRole = (System.Windows.Forms.AccessibleRole)value; return this; }
        }

        /// <summary>
        /// Needed before the DragEnter, DragOver, DragLeave and DragDrop handlers below are raised.
        /// </summary>
        public override Label this[Label.AllowDropProperty selector, bool value]
        {
            get { _WFLabel.AllowDrop = value; return this; }
        }

        /// <summary>
        /// WinForms keeps only the last of Anchor and Dock to be set: setting one resets the other.
        /// </summary>
        public override Label this[Label.AnchorProperty selector, AnchorStyles value]
        {
            get { _WFLabel.Anchor = (System.Windows.Forms.AnchorStyles)value; return this; }
        }

        public override Label this[Label.AutoScrollOffsetProperty selector, Point value]
        {
            get { _WFLabel.AutoScrollOffset = value; return this; }
        }

        public override Label this[Label.BackColorProperty selector, Color value]
        {
            get { _WFLabel.BackColor = value; return this; }
        }

        public override Label this[Label.BindingContextProperty selector, System.Windows.Forms.BindingContext value]
        {
            get { _WFLabel.BindingContext = value; return this; }
        }

        /// <summary>
        /// Sets location and size in one step; while AutoSize is on, the size part is replaced by
        /// the size the text needs.
        /// </summary>
        public override Label this[Label.BoundsProperty selector, Rectangle value]
        {
            get { _WFLabel.Bounds = value; return this; }
        }

        /// <summary>
        /// Takes or releases mouse capture at the moment the indexer is read, not as a lasting
        /// setting.
        /// </summary>
        public override Label this[Label.CaptureProperty selector, bool value]
        {
            get { _WFLabel.Capture = value; return this; }
        }

        public override Label this[Label.CausesValidationProperty selector, bool value]
        {
            get { _WFLabel.CausesValidation = value; return this; }
        }

        public override Label this[Label.ClientSizeProperty selector, Size value]
        {
            get { _WFLabel.ClientSize = value; return this; }
        }

        public override Label this[Label.ContextMenuProperty selector, System.Windows.Forms.ContextMenu value]
        {
            get { _WFLabel.ContextMenu = value; return this; }
        }

        public override Label this[Label.ContextMenuStripProperty selector, System.Windows.Forms.ContextMenuStrip value]
        {
            get { _WFLabel.ContextMenuStrip = value; return this; }
        }

        public override Label this[Label.CursorProperty selector, Cursor value]
        {
            get { _WFLabel.Cursor = value; return this; }
        }

        public override Label this[Label.DockProperty selector, DockStyle value]
        {
            get { _WFLabel.Dock = (System.Windows.Forms.DockStyle)value; return this; }
        }

        /// <summary>
        /// Same effect as setting IsEnabled, but usable inside a chain.
        /// </summary>
        public override Label this[Label.EnabledProperty selector, bool value]
        {
            get { _WFLabel.Enabled = value; return this; }
        }

        public override Label this[Label.FontProperty selector, Font value]
        {
            get { _WFLabel.Font = value; return this; }
        }

        public override Label this[Label.ForeColorProperty selector, Color value]
        {
            get { _WFLabel.ForeColor = value; return this; }
        }

        /// <summary>
        /// While AutoSize is on, values set here, through Width or through Size are overridden
        /// because the label keeps resizing to fit its text.
        /// </summary>
        public override Label this[Label.HeightProperty selector, int value]
        {
            get { _WFLabel.Height = value; return this; }
        }

        public override Label this[Label.IsAccessibleProperty selector, bool value]
        {
            get { _WFLabel.IsAccessible = value; return this; }
        }

        /// <summary>
        /// Left, Top and Location are measured from the top left of the parent's client area.
        /// </summary>
        public override Label this[Label.LeftProperty selector, int value]
        {
            get { _WFLabel.Left = value; return this; }
        }

        public override Label this[Label.LocationProperty selector, Point value]
        {
            get { _WFLabel.Location = value; return this; }
        }

        /// <summary>
        /// Replaces the constructor's 3, 8, 3, 0 margin; it matters only when the parent is a
        /// layout container such as FlowLayoutPanel or TableLayoutPanel.
        /// </summary>
        public override Label this[Label.MarginProperty selector, Padding value]
        {
            get { _WFLabel.Margin = value; return this; }
        }

        /// <summary>
        /// An auto-sized label stays within MinimumSize and MaximumSize; a zero in either dimension
        /// means no limit there.
        /// </summary>
        public override Label this[Label.MaximumSizeProperty selector, Size value]
        {
            get { _WFLabel.MaximumSize = value; return this; }
        }

        public override Label this[Label.MinimumSizeProperty selector, Size value]
        {
            get { _WFLabel.MinimumSize = value; return this; }
        }

        public override Label this[Label.NameProperty selector, string value]
        {
            get { _WFLabel.Name = value; return this; }
        }

        /// <summary>
        /// Moves the inner label into the given control's Controls collection, removing it from any
        /// earlier parent; null detaches it. This does not go through any builder's AddControl.
        /// </summary>
        public override Label this[Label.ParentProperty selector, System.Windows.Forms.Control value]
        {
            get { _WFLabel.Parent = value; return this; }
        }

        /// <summary>
        /// Limits both drawing and mouse hit testing to the region's shape.
        /// </summary>
        public override Label this[Label.RegionProperty selector, Region value]
        {
            get { _WFLabel.Region = value; return this; }
        }

        public override Label this[Label.RightToLeftProperty selector, RightToLeft value]
        {
            get { _WFLabel.RightToLeft = (System.Windows.Forms.RightToLeft)value; return this; }
        }

        public override Label this[Label.SiteProperty selector, System.ComponentModel.ISite value]
        {
            get { _WFLabel.Site = value; return this; }
        }

        public override Label this[Label.SizeProperty selector, Size value]
        {
            get { _WFLabel.Size = value; return this; }
        }

        public override Label this[Label.TabIndexProperty selector, int value]
        {
            get { _WFLabel.TabIndex = value; return this; }
        }

        /// <summary>
        /// Stores any object on the inner label, which event handlers can read back from their
        /// sender.
        /// </summary>
        public override Label this[Label.TagProperty selector, object value]
        {
            get { _WFLabel.Tag = value; return this; }
        }

        public override Label this[Label.TopProperty selector, int value]
        {
            get { _WFLabel.Top = value; return this; }
        }

        public override Label this[Label.UseWaitCursorProperty selector, bool value]
        {
            get { _WFLabel.UseWaitCursor = value; return this; }
        }

        /// <summary>
        /// Same as setting IsVisible, but usable inside a chain.
        /// </summary>
        public override Label this[Label.VisibleProperty selector, bool value]
        {
            get { _WFLabel.Visible = value; return this; }
        }

        public override Label this[Label.WidthProperty selector, int value]
        {
            get { _WFLabel.Width = value; return this; }
        }

        public override Label this[Label.WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value]
        {
            get { _WFLabel.WindowTarget = value; return this; }
        }

        /// <summary>
        /// Space between the label's border and its text, unlike Margin, which lies outside the
        /// border.
        /// </summary>
        public override Label this[Label.PaddingProperty selector, Padding value]
        {
            get { _WFLabel.Padding = value; return this; }
        }

        /// <summary>
        /// Every event indexer from here on follows this pattern: a non-null handler is added to
        /// the inner label's event, a null one is ignored, and this is returned. Handlers are never
        /// removed here, and reading the same indexer twice with one handler subscribes it twice,
        /// so it then runs twice per event. The sender a handler receives is the inner WinForms
        /// label, not this wrapper.
        /// </summary>
        public override Label this[Label.AutoSizeChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.AutoSizeChanged += value; }; return this; }
        }

        public override Label this[Label.BackgroundImageChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.BackgroundImageChanged += value; }; return this; }
        }

        public override Label this[Label.BackgroundImageLayoutChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.BackgroundImageLayoutChanged += value; }; return this; }
        }

        public override Label this[Label.ImeModeChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.ImeModeChanged += value; }; return this; }
        }

        /// <summary>
        /// Key events are raised only while the inner label has keyboard focus.
        /// </summary>
        public override Label this[Label.KeyUpEvent selector, System.Windows.Forms.KeyEventHandler value]
        {
            get { if (value != null) { _WFLabel.KeyUp += value; }; return this; }
        }

        public override Label this[Label.KeyDownEvent selector, System.Windows.Forms.KeyEventHandler value]
        {
            get { if (value != null) { _WFLabel.KeyDown += value; }; return this; }
        }

        public override Label this[Label.KeyPressEvent selector, System.Windows.Forms.KeyPressEventHandler value]
        {
            get { if (value != null) { _WFLabel.KeyPress += value; }; return this; }
        }

        public override Label this[Label.TabStopChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.TabStopChanged += value; }; return this; }
        }

        public override Label this[Label.TextAlignChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.TextAlignChanged += value; }; return this; }
        }

        public override Label this[Label.BackColorChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.BackColorChanged += value; }; return this; }
        }

        public override Label this[Label.BindingContextChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.BindingContextChanged += value; }; return this; }
        }

        public override Label this[Label.CausesValidationChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.CausesValidationChanged += value; }; return this; }
        }

        public override Label this[Label.ClientSizeChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.ClientSizeChanged += value; }; return this; }
        }

        public override Label this[Label.ContextMenuChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.ContextMenuChanged += value; }; return this; }
        }

        public override Label this[Label.ContextMenuStripChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.ContextMenuStripChanged += value; }; return this; }
        }

        public override Label this[Label.CursorChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.CursorChanged += value; }; return this; }
        }

        public override Label this[Label.DockChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.DockChanged += value; }; return this; }
        }

        public override Label this[Label.EnabledChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.EnabledChanged += value; }; return this; }
        }

        public override Label this[Label.FontChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.FontChanged += value; }; return this; }
        }

        public override Label this[Label.ForeColorChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.ForeColorChanged += value; }; return this; }
        }

        public override Label this[Label.LocationChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.LocationChanged += value; }; return this; }
        }

        public override Label this[Label.MarginChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.MarginChanged += value; }; return this; }
        }

        public override Label this[Label.RegionChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.RegionChanged += value; }; return this; }
        }

        public override Label this[Label.RightToLeftChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.RightToLeftChanged += value; }; return this; }
        }

        public override Label this[Label.SizeChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.SizeChanged += value; }; return this; }
        }

        public override Label this[Label.TabIndexChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.TabIndexChanged += value; }; return this; }
        }

        /// <summary>
        /// Also raised by UpdateControlFromInputValue, because that method sets Text.
        /// </summary>
        public override Label this[Label.TextChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.TextChanged += value; }; return this; }
        }

        public override Label this[Label.VisibleChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.VisibleChanged += value; }; return this; }
        }

        /// <summary>
        /// Click is raised together with MouseClick below; MouseClick also carries the mouse
        /// position and button.
        /// </summary>
        public override Label this[Label.ClickEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.Click += value; }; return this; }
        }

        public override Label this[Label.ControlAddedEvent selector, System.Windows.Forms.ControlEventHandler value]
        {
            get { if (value != null) { _WFLabel.ControlAdded += value; }; return this; }
        }

        public override Label this[Label.ControlRemovedEvent selector, System.Windows.Forms.ControlEventHandler value]
        {
            get { if (value != null) { _WFLabel.ControlRemoved += value; }; return this; }
        }

        /// <summary>
        /// Raised only after AllowDrop has been set to true.
        /// </summary>
        public override Label this[Label.DragDropEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get { if (value != null) { _WFLabel.DragDrop += value; }; return this; }
        }

        public override Label this[Label.DragEnterEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get { if (value != null) { _WFLabel.DragEnter += value; }; return this; }
        }

        public override Label this[Label.DragOverEvent selector, System.Windows.Forms.DragEventHandler value]
        {
            get { if (value != null) { _WFLabel.DragOver += value; }; return this; }
        }

        public override Label this[Label.DragLeaveEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.DragLeave += value; }; return this; }
        }

        /// <summary>
        /// GiveFeedback and QueryContinueDrag are raised only while a drag started from the inner
        /// label with DoDragDrop is in progress.
        /// </summary>
        public override Label this[Label.GiveFeedbackEvent selector, System.Windows.Forms.GiveFeedbackEventHandler value]
        {
            get { if (value != null) { _WFLabel.GiveFeedback += value; }; return this; }
        }

        /// <summary>
        /// Raised once the inner label's window handle exists, which usually happens when it is
        /// first shown inside a parent.
        /// </summary>
        public override Label this[Label.HandleCreatedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.HandleCreated += value; }; return this; }
        }

        public override Label this[Label.HandleDestroyedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.HandleDestroyed += value; }; return this; }
        }

        public override Label this[Label.HelpRequestedEvent selector, System.Windows.Forms.HelpEventHandler value]
        {
            get { if (value != null) { _WFLabel.HelpRequested += value; }; return this; }
        }

        public override Label this[Label.InvalidatedEvent selector, System.Windows.Forms.InvalidateEventHandler value]
        {
            get { if (value != null) { _WFLabel.Invalidated += value; }; return this; }
        }

        public override Label this[Label.PaddingChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.PaddingChanged += value; }; return this; }
        }

        /// <summary>
        /// Handlers run after the label has painted its own text and image, and draw with the
        /// Graphics object in the event arguments.
        /// </summary>
        public override Label this[Label.PaintEvent selector, System.Windows.Forms.PaintEventHandler value]
        {
            get { if (value != null) { _WFLabel.Paint += value; }; return this; }
        }

        public override Label this[Label.QueryContinueDragEvent selector, System.Windows.Forms.QueryContinueDragEventHandler value]
        {
            get { if (value != null) { _WFLabel.QueryContinueDrag += value; }; return this; }
        }

        public override Label this[Label.QueryAccessibilityHelpEvent selector, System.Windows.Forms.QueryAccessibilityHelpEventHandler value]
        {
            get { if (value != null) { _WFLabel.QueryAccessibilityHelp += value; }; return this; }
        }

        public override Label this[Label.DoubleClickEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.DoubleClick += value; }; return this; }
        }

        public override Label this[Label.EnterEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.Enter += value; }; return this; }
        }

        public override Label this[Label.GotFocusEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.GotFocus += value; }; return this; }
        }

        public override Label this[Label.LayoutEvent selector, System.Windows.Forms.LayoutEventHandler value]
        {
            get { if (value != null) { _WFLabel.Layout += value; }; return this; }
        }

        public override Label this[Label.LeaveEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.Leave += value; }; return this; }
        }

        public override Label this[Label.LostFocusEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.LostFocus += value; }; return this; }
        }

        public override Label this[Label.MouseClickEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get { if (value != null) { _WFLabel.MouseClick += value; }; return this; }
        }

        public override Label this[Label.MouseDoubleClickEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get { if (value != null) { _WFLabel.MouseDoubleClick += value; }; return this; }
        }

        public override Label this[Label.MouseCaptureChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.MouseCaptureChanged += value; }; return this; }
        }

        public override Label this[Label.MouseDownEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get { if (value != null) { _WFLabel.MouseDown += value; }; return this; }
        }

        public override Label this[Label.MouseEnterEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.MouseEnter += value; }; return this; }
        }

        public override Label this[Label.MouseLeaveEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.MouseLeave += value; }; return this; }
        }

        public override Label this[Label.MouseHoverEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.MouseHover += value; }; return this; }
        }

        public override Label this[Label.MouseMoveEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get { if (value != null) { _WFLabel.MouseMove += value; }; return this; }
        }

        public override Label this[Label.MouseUpEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get { if (value != null) { _WFLabel.MouseUp += value; }; return this; }
        }

        public override Label this[Label.MouseWheelEvent selector, System.Windows.Forms.MouseEventHandler value]
        {
            get { if (value != null) { _WFLabel.MouseWheel += value; }; return this; }
        }

        public override Label this[Label.MoveEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.Move += value; }; return this; }
        }

        public override Label this[Label.PreviewKeyDownEvent selector, System.Windows.Forms.PreviewKeyDownEventHandler value]
        {
            get { if (value != null) { _WFLabel.PreviewKeyDown += value; }; return this; }
        }

        public override Label this[Label.ResizeEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.Resize += value; }; return this; }
        }

        public override Label this[Label.ChangeUICuesEvent selector, System.Windows.Forms.UICuesEventHandler value]
        {
            get { if (value != null) { _WFLabel.ChangeUICues += value; }; return this; }
        }

        public override Label this[Label.StyleChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.StyleChanged += value; }; return this; }
        }

        public override Label this[Label.SystemColorsChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.SystemColorsChanged += value; }; return this; }
        }

        /// <summary>
        /// Setting Cancel to true in the handler's arguments stops the focus change; Validated
        /// below follows only when Cancel stays false.
        /// </summary>
        public override Label this[Label.ValidatingEvent selector, System.ComponentModel.CancelEventHandler value]
        {
            get { if (value != null) { _WFLabel.Validating += value; }; return this; }
        }

        public override Label this[Label.ValidatedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.Validated += value; }; return this; }
        }

        public override Label this[Label.ParentChangedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.ParentChanged += value; }; return this; }
        }

        /// <summary>
        /// Raised when the inner label is disposed, for example together with the form that
        /// contains it.
        /// </summary>
        public override Label this[Label.DisposedEvent selector, EventHandler value]
        {
            get { if (value != null) { _WFLabel.Disposed += value; }; return this; }
        }

    }
}
