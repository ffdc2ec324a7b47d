using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ComboBoxClassName = melretix.Application.InterfaceBuilder.ComboBox;

namespace melretix.Application.InterfaceBuilder
{
	/// <summary>
	/// Abstract class for ComboBox purposes.
	/// </summary>
	public abstract class ComboBox : Control, IUpdatebleItems, ICompositeControl
	{
		/// <summary>
		/// Initializes a new ComboBox.
		/// </summary>
		public ComboBox()
		{
			// The field initializer on line 27 runs before this constructor body, so
			// PopulateTriggers is already built when the subscription happens. From here on,
			// setting any trigger in the collection calls OnPopulateTriggerSet for this instance.
			PopulateTriggers.TriggerSet += new ParameterlessEventHandler(OnPopulateTriggerSet);
		}

		/// <summary>
		/// Each instance owns its own trigger collection. A trigger added through the Trigger
		/// indexer only repopulates this ComboBox, not every ComboBox.
		/// </summary>
		private melretix.Application.InterfaceBuilder.Collections.TriggerCollection PopulateTriggers = new melretix.Application.InterfaceBuilder.Collections.TriggerCollection();
		
		/// <summary>
		/// The subroutine called when the populate trigger is set.
		/// </summary>
		protected virtual void OnPopulateTriggerSet()
		{
			// When no populate handler is connected, a trigger does nothing at all. UpdateItems is
			// skipped as well, so the displayed items stay as they were.
			if (PopulateEventHandler != null)
			{
				// The handler runs first so it can fill Items. UpdateItems then pushes the result
				// to the control. Swapping these two calls would display the list as it was before
				// the handler changed it.
				PopulateEventHandler(this);
				// UpdateItems is abstract, so how Items reaches the screen is decided by the
				// concrete control.
				UpdateItems();
			}
		}

		/// <summary>
		/// Called when the PopulateEvent is fired.
		/// </summary>
		private PopulateComboBoxEventHandler PopulateEventHandler;
		
		/// <summary>
		/// The event handler for an Object value changes.
		/// </summary>
		protected ObjectValueEventHandler ObjectInputValueChangedHandler;

		/// <summary>
		/// The event handler for an Integer value changes.
		/// </summary>
		protected IntegerValueEventHandler IntegerInputValueChangedHandler;

		/// <summary>
		/// Updates the control's items.
		/// </summary>
		public abstract void UpdateItems();

		/// <summary>
		/// Sets the default size of the control.
		/// </summary>
		/// <param name="width">is the width of the control.</param>
		/// <param name="height">is the height of the control.</param>
		public virtual ComboBoxClassName this[int width, int height]
		{
			// Reading this indexer has side effects. It changes AutoSize, Dock and Size on this
			// control and then returns the same instance, so calls can be chained.
			get
			{
				// AutoSize, Dock and Size here are the static selector objects of this class. Each
				// one picks the matching abstract two-argument indexer. AutoSize is turned off and
				// Dock is set to None before Size is applied, so neither automatic sizing nor
				// docking overrides the requested width and height. For example, this[120, 21]
				// leaves the control 120 by 21 and undocked.
				return this
					[AutoSize, false]
					[Dock, DockStyle.None]
					[Size, new Size(width, height)];
			}
		}


		/// <summary>
		/// Sets the default size and location of the control.
		/// </summary>
		/// <param name="x">is the X position of the control.</param>
		/// <param name="y">is the Y position of the control.</param>
		/// <param name="width">is the width of the control.</param>
		/// <param name="height">is the height of the control.</param>
		public virtual ComboBoxClassName this[int x, int y, int width, int height]
		{
			// Like the two-argument form, reading this indexer changes the control and returns the
			// same instance.
			get
			{
				// Location is set before Size, and both are set after AutoSize and Dock are
				// cleared, so the given position and size are the ones that stay. For example,
				// this[10, 40, 120, 21] places the control at (10, 40) with size 120 by 21.
				return this
					[AutoSize, false]
					[Dock, DockStyle.None]
					[Location, new Point(x, y)]
					[Size, new Size(width, height)];
			}
		}
		
		/// <summary>
		/// Connects the given IntegerValue to the ComboBox.
		/// </summary>
		/// <param name="inputValue">is the IntegerValue to connect.</param>
		public virtual ComboBoxClassName this
			[IntegerValue inputValue]
		{
			get
			{
				// Every read of this indexer calls AddInputValue again. Reading it twice with the
				// same value passes that value twice.
				AddInputValue(inputValue);
				return this;
			}
		}
		
		/// <summary>
		/// Connects the given StringValue to the ComboBox.
		/// </summary>
		/// <param name="inputValue">is the StringValue to connect.</param>
		public virtual ComboBoxClassName this
			[StringValue inputValue]
		{
			get
			{
				// Every read of this indexer calls AddInputValue again, just like the IntegerValue
				// overload.
				AddInputValue(inputValue);
				return this;
			}
		}
		
		/// <summary>
		/// Connects the given ObjectValue to the ComboBox.
		/// </summary>
		/// <param name="inputValue">is the ObjectValue to connect.</param>
		public virtual ComboBoxClassName this
			[ObjectValue inputValue]
		{
			get
			{
				// Every read of this indexer calls AddInputValue again, just like the IntegerValue
				// overload.
				AddInputValue(inputValue);
				return this;
			}
		}
		
		/// <summary>
		/// Connects a given InputValueChanged handler for the ComboBox.
		/// </summary>
		/// <param name="inputValueChanged">is the source of the evented InputValueChanged for this ComboBox.</param>
		public virtual ComboBoxClassName this
			[ParameterlessEventHandler inputValueChanged]
		{
			get
			{
				// This assigns rather than adds. Connecting a second parameterless handler
				// replaces the first, and passing null clears it.
				InputValueChangedHandler = inputValueChanged;
				return this;
			}
		}

		/// <summary>
		/// Connects a given InputValueChanged handler for the ComboBox.
		/// </summary>
		/// <param name="inputValueChanged">is the source of the evented InputValueChanged for this ComboBox.</param>
		public virtual ComboBoxClassName this
			[ObjectValueEventHandler inputValueChanged]
		{
			get
			{
				// This assigns rather than adds. Only the last ObjectValueEventHandler connected
				// is kept, and subclasses read it through the protected field.
				ObjectInputValueChangedHandler = inputValueChanged;
				return this;
			}
		}

		/// <summary>
		/// Connects a given InputValueChanged handler for the ComboBox.
		/// </summary>
		/// <param name="inputValueChanged">is the source of the evented InputValueChanged for this ComboBox.</param>
		public virtual ComboBoxClassName this
			[IntegerValueEventHandler inputValueChanged]
		{
			get
			{
				// This assigns rather than adds. Only the last IntegerValueEventHandler connected
				// is kept, and subclasses read it through the protected field.
				IntegerInputValueChangedHandler = inputValueChanged;
				return this;
			}
		}

		/// <summary>
		/// Connects a given PopulateComboBoxEventHandler for the ComboBox.
		/// </summary>
		/// <param name="populate">is the PopulateComboBoxEventHandler called to add items to the ComboBox.</param>
		public virtual ComboBoxClassName this
			[PopulateComboBoxEventHandler populate]
		{
			get
			{
				// Unlike the value-changed handlers, populate handlers are combined with +=. Every
				// handler connected runs on each trigger, in the order it was connected.
				// Connecting the same handler twice makes it run twice.
				PopulateEventHandler += populate;
				return this;
			}
		}
		
		/// <summary>
		/// Connects a given Trigger to the ComboBox.
		/// </summary>
		/// <param name="populateTrigger">is the Trigger that calls PopulateComboBoxEventHandler.</param>
		public virtual ComboBoxClassName this
			[Trigger populateTrigger]
		{
			get
			{
				// Each trigger added is watched through the TriggerSet subscription made in the
				// constructor. Items are refilled only when a populate handler has also been
				// connected.
				PopulateTriggers.Add(populateTrigger);
				return this;
			}
		}
		
		/// <summary>
		/// This method adds the given subControl as an item in the ComboBox.
		/// This works for ComboBoxItems.
		/// </summary>
		/// <param name="subControl">is the ComboBoxItem to add.</param>
		public void AddSubControl(SubControl subControl)
		{
			// A null subControl fails the type test, so it goes to OnUnknownSubControl just like
			// any other type that is not a ComboBoxItem.
			if (subControl is ComboBoxItem)
			{
				// The item is stored as a plain object in the list. It only reaches the control
				// when UpdateItems runs.
				Items.Add((ComboBoxItem)subControl);
			}
			else
				OnUnknownSubControl(subControl);
		}

		/// <summary>
		/// The list is created once per instance and is never replaced. Items hands out this same
		/// list, so anything added or removed through it changes what the next UpdateItems call
		/// sees.
		/// </summary>
		private List<object> _items = new List<object>();
		/// <summary>
		/// A list of the items in the ComboBox.
		/// </summary>
		public List<object> Items
		{
			// This returns the live list, not a copy. Callers and populate handlers change it
			// directly.
			get
			{
				return _items;
			}
		}
		
		#region Properties
		
		/// <summary>
		/// This represents the Property AutoCompleteMode for ComboBox.
		/// </summary>
		public static AutoCompleteModeProperty AutoCompleteMode
		{
			// The selector is a single static instance shared by every ComboBox. It carries no
			// data. Only its type matters, because the type chooses which abstract indexer
			// overload receives the value.
			get
			{
				return _AutoCompleteMode;
			}
		}

		/// <summary>
		/// This represents the Property AutoCompleteMode for ComboBox.
		/// </summary>
		private static AutoCompleteModeProperty _AutoCompleteMode = new AutoCompleteModeProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class AutoCompleteModeProperty
		{
			/// <summary>
			/// The constructor is public and the class has no state. Any instance of this class
			/// selects the same indexer overload as the shared static one.
			/// </summary>
			public AutoCompleteModeProperty() {}
		}
		
		/// <summary>
		/// This represents the Property AutoCompleteSource for ComboBox.
		/// </summary>
		public static AutoCompleteSourceProperty AutoCompleteSource
		{
			get
			{
				return _AutoCompleteSource;
			}
		}

		/// <summary>
		/// This represents the Property AutoCompleteSource for ComboBox.
		/// </summary>
		private static AutoCompleteSourceProperty _AutoCompleteSource = new AutoCompleteSourceProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class AutoCompleteSourceProperty
		{
			public AutoCompleteSourceProperty() {}
		}
		
		/// <summary>
		/// This represents the Property AutoCompleteCustomSource for ComboBox.
		/// </summary>
		public static AutoCompleteCustomSourceProperty AutoCompleteCustomSource
		{
			get
			{
				return _AutoCompleteCustomSource;
			}
		}

		/// <summary>
		/// This represents the Property AutoCompleteCustomSource for ComboBox.
		/// </summary>
		private static AutoCompleteCustomSourceProperty _AutoCompleteCustomSource = new AutoCompleteCustomSourceProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class AutoCompleteCustomSourceProperty
		{
			public AutoCompleteCustomSourceProperty() {}
		}
		
		/// <summary>
		/// This represents the Property BackColor for ComboBox.
		/// </summary>
		public static BackColorProperty BackColor
		{
			get
			{
				return _BackColor;
			}
		}

		/// <summary>
		/// This represents the Property BackColor for ComboBox.
		/// </summary>
		private static BackColorProperty _BackColor = new BackColorProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class BackColorProperty
		{
			public BackColorProperty() {}
		}
		
		/// <summary>
		/// This represents the Property BackgroundImage for ComboBox.
		/// </summary>
		public static BackgroundImageProperty BackgroundImage
		{
			get
			{
				return _BackgroundImage;
			}
		}

		/// <summary>
		/// This represents the Property BackgroundImage for ComboBox.
		/// </summary>
		private static BackgroundImageProperty _BackgroundImage = new BackgroundImageProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class BackgroundImageProperty
		{
			public BackgroundImageProperty() {}
		}
		
		/// <summary>
		/// This represents the Property BackgroundImageLayout for ComboBox.
		/// </summary>
		public static BackgroundImageLayoutProperty BackgroundImageLayout
		{
			get
			{
				return _BackgroundImageLayout;
			}
		}

		/// <summary>
		/// This represents the Property BackgroundImageLayout for ComboBox.
		/// </summary>
		private static BackgroundImageLayoutProperty _BackgroundImageLayout = new BackgroundImageLayoutProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class BackgroundImageLayoutProperty
		{
			public BackgroundImageLayoutProperty() {}
		}
		
		/// <summary>
		/// This represents the Property DataSource for ComboBox.
		/// </summary>
		public static DataSourceProperty DataSource
		{
			get
			{
				return _DataSource;
			}
		}

		/// <summary>
		/// This represents the Property DataSource for ComboBox.
		/// </summary>
		private static DataSourceProperty _DataSource = new DataSourceProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class DataSourceProperty
		{
			public DataSourceProperty() {}
		}
		
		/// <summary>
		/// This represents the Property DrawMode for ComboBox.
		/// </summary>
		public static DrawModeProperty DrawMode
		{
			get
			{
				return _DrawMode;
			}
		}

		/// <summary>
		/// This represents the Property DrawMode for ComboBox.
		/// </summary>
		private static DrawModeProperty _DrawMode = new DrawModeProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class DrawModeProperty
		{
			public DrawModeProperty() {}
		}
		
		/// <summary>
		/// This represents the Property DropDownWidth for ComboBox.
		/// </summary>
		public static DropDownWidthProperty DropDownWidth
		{
			get
			{
				return _DropDownWidth;
			}
		}

		/// <summary>
		/// This represents the Property DropDownWidth for ComboBox.
		/// </summary>
		private static DropDownWidthProperty _DropDownWidth = new DropDownWidthProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class DropDownWidthProperty
		{
			public DropDownWidthProperty() {}
		}
		
		/// <summary>
		/// This represents the Property DropDownHeight for ComboBox.
		/// </summary>
		public static DropDownHeightProperty DropDownHeight
		{
			get
			{
				return _DropDownHeight;
			}
		}

		/// <summary>
		/// This represents the Property DropDownHeight for ComboBox.
		/// </summary>
		private static DropDownHeightProperty _DropDownHeight = new DropDownHeightProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class DropDownHeightProperty
		{
			public DropDownHeightProperty() {}
		}
		
		/// <summary>
		/// This represents the Property DroppedDown for ComboBox.
		/// </summary>
		public static DroppedDownProperty DroppedDown
		{
			get
			{
				return _DroppedDown;
			}
		}

		/// <summary>
		/// This represents the Property DroppedDown for ComboBox.
		/// </summary>
		private static DroppedDownProperty _DroppedDown = new DroppedDownProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class DroppedDownProperty
		{
			public DroppedDownProperty() {}
		}
		
		/// <summary>
		/// This represents the Property FlatStyle for ComboBox.
		/// </summary>
		public static FlatStyleProperty FlatStyle
		{
			get
			{
				return _FlatStyle;
			}
		}

		/// <summary>
		/// This represents the Property FlatStyle for ComboBox.
		/// </summary>
		private static FlatStyleProperty _FlatStyle = new FlatStyleProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class FlatStyleProperty
		{
			public FlatStyleProperty() {}
		}
		
		/// <summary>
		/// This represents the Property ForeColor for ComboBox.
		/// </summary>
		public static ForeColorProperty ForeColor
		{
			get
			{
				return _ForeColor;
			}
		}

		/// <summary>
		/// This represents the Property ForeColor for ComboBox.
		/// </summary>
		private static ForeColorProperty _ForeColor = new ForeColorProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class ForeColorProperty
		{
			public ForeColorProperty() {}
		}
		
		/// <summary>
		/// This represents the Property IntegralHeight for ComboBox.
		/// </summary>
		public static IntegralHeightProperty IntegralHeight
		{
			get
			{
				return _IntegralHeight;
			}
		}

		/// <summary>
		/// This represents the Property IntegralHeight for ComboBox.
		/// </summary>
		private static IntegralHeightProperty _IntegralHeight = new IntegralHeightProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class IntegralHeightProperty
		{
			public IntegralHeightProperty() {}
		}
		
		/// <summary>
		/// This represents the Property ItemHeight for ComboBox.
		/// </summary>
		public static ItemHeightProperty ItemHeight
		{
			get
			{
				return _ItemHeight;
			}
		}

		/// <summary>
		/// This represents the Property ItemHeight for ComboBox.
		/// </summary>
		private static ItemHeightProperty _ItemHeight = new ItemHeightProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class ItemHeightProperty
		{
			public ItemHeightProperty() {}
		}
		
		/// <summary>
		/// This represents the Property MaxDropDownItems for ComboBox.
		/// </summary>
		public static MaxDropDownItemsProperty MaxDropDownItems
		{
			get
			{
				return _MaxDropDownItems;
			}
		}

		/// <summary>
		/// This represents the Property MaxDropDownItems for ComboBox.
		/// </summary>
		private static MaxDropDownItemsProperty _MaxDropDownItems = new MaxDropDownItemsProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class MaxDropDownItemsProperty
		{
			public MaxDropDownItemsProperty() {}
		}
		
		/// <summary>
		/// This represents the Property MaximumSize for ComboBox.
		/// </summary>
		public static MaximumSizeProperty MaximumSize
		{
			get
			{
				return _MaximumSize;
			}
		}

		/// <summary>
		/// This represents the Property MaximumSize for ComboBox.
		/// </summary>
		private static MaximumSizeProperty _MaximumSize = new MaximumSizeProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class MaximumSizeProperty
		{
			public MaximumSizeProperty() {}
		}
		
		/// <summary>
		/// This represents the Property MinimumSize for ComboBox.
		/// </summary>
		public static MinimumSizeProperty MinimumSize
		{
			get
			{
				return _MinimumSize;
			}
		}

		/// <summary>
		/// This represents the Property MinimumSize for ComboBox.
		/// </summary>
		private static MinimumSizeProperty _MinimumSize = new MinimumSizeProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class MinimumSizeProperty
		{
			public MinimumSizeProperty() {}
		}
		
		/// <summary>
		/// This represents the Property MaxLength for ComboBox.
		/// </summary>
		public static MaxLengthProperty MaxLength
		{
			get
			{
				return _MaxLength;
			}
		}

		/// <summary>
		/// This represents the Property MaxLength for ComboBox.
		/// </summary>
		private static MaxLengthProperty _MaxLength = new MaxLengthProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class MaxLengthProperty
		{
			public MaxLengthProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Padding for ComboBox.
		/// </summary>
		public static PaddingProperty Padding
		{
			get
			{
				return _Padding;
			}
		}

		/// <summary>
		/// This represents the Property Padding for ComboBox.
		/// </summary>
		private static PaddingProperty _Padding = new PaddingProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class PaddingProperty
		{
			public PaddingProperty() {}
		}
		
		/// <summary>
		/// This represents the Property SelectedIndex for ComboBox.
		/// </summary>
		public static SelectedIndexProperty SelectedIndex
		{
			get
			{
				return _SelectedIndex;
			}
		}

		/// <summary>
		/// This represents the Property SelectedIndex for ComboBox.
		/// </summary>
		private static SelectedIndexProperty _SelectedIndex = new SelectedIndexProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class SelectedIndexProperty
		{
			public SelectedIndexProperty() {}
		}
		
		/// <summary>
		/// This represents the Property SelectedItem for ComboBox.
		/// </summary>
		public static SelectedItemProperty SelectedItem
		{
			get
			{
				return _SelectedItem;
			}
		}

		/// <summary>
		/// This represents the Property SelectedItem for ComboBox.
		/// </summary>
		private static SelectedItemProperty _SelectedItem = new SelectedItemProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class SelectedItemProperty
		{
			public SelectedItemProperty() {}
		}
		
		/// <summary>
		/// This represents the Property SelectedText for ComboBox.
		/// </summary>
		public static SelectedTextProperty SelectedText
		{
			get
			{
				return _SelectedText;
			}
		}

		/// <summary>
		/// This represents the Property SelectedText for ComboBox.
		/// </summary>
		private static SelectedTextProperty _SelectedText = new SelectedTextProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class SelectedTextProperty
		{
			public SelectedTextProperty() {}
		}
		
		/// <summary>
		/// This represents the Property SelectionLength for ComboBox.
		/// </summary>
		public static SelectionLengthProperty SelectionLength
		{
			get
			{
				return _SelectionLength;
			}
		}

		/// <summary>
		/// This represents the Property SelectionLength for ComboBox.
		/// </summary>
		private static SelectionLengthProperty _SelectionLength = new SelectionLengthProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class SelectionLengthProperty
		{
			public SelectionLengthProperty() {}
		}
		
		/// <summary>
		/// This represents the Property SelectionStart for ComboBox.
		/// </summary>
		public static SelectionStartProperty SelectionStart
		{
			get
			{
				return _SelectionStart;
			}
		}

		/// <summary>
		/// This represents the Property SelectionStart for ComboBox.
		/// </summary>
		private static SelectionStartProperty _SelectionStart = new SelectionStartProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class SelectionStartProperty
		{
			public SelectionStartProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Sorted for ComboBox.
		/// </summary>
		public static SortedProperty Sorted
		{
			get
			{
				return _Sorted;
			}
		}

		/// <summary>
		/// This represents the Property Sorted for ComboBox.
		/// </summary>
		private static SortedProperty _Sorted = new SortedProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class SortedProperty
		{
			public SortedProperty() {}
		}
		
		/// <summary>
		/// This represents the Property DropDownStyle for ComboBox.
		/// </summary>
		public static DropDownStyleProperty DropDownStyle
		{
			get
			{
				return _DropDownStyle;
			}
		}

		/// <summary>
		/// This represents the Property DropDownStyle for ComboBox.
		/// </summary>
		private static DropDownStyleProperty _DropDownStyle = new DropDownStyleProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class DropDownStyleProperty
		{
			public DropDownStyleProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Text for ComboBox.
		/// </summary>
		public static TextProperty Text
		{
			get
			{
				return _Text;
			}
		}

		/// <summary>
		/// This represents the Property Text for ComboBox.
		/// </summary>
		private static TextProperty _Text = new TextProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class TextProperty
		{
			public TextProperty() {}
		}
		
		/// <summary>
		/// This represents the Property DisplayMember for ComboBox.
		/// </summary>
		public static DisplayMemberProperty DisplayMember
		{
			get
			{
				return _DisplayMember;
			}
		}

		/// <summary>
		/// This represents the Property DisplayMember for ComboBox.
		/// </summary>
		private static DisplayMemberProperty _DisplayMember = new DisplayMemberProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class DisplayMemberProperty
		{
			public DisplayMemberProperty() {}
		}
		
		/// <summary>
		/// This represents the Property FormatInfo for ComboBox.
		/// </summary>
		public static FormatInfoProperty FormatInfo
		{
			get
			{
				return _FormatInfo;
			}
		}

		/// <summary>
		/// This represents the Property FormatInfo for ComboBox.
		/// </summary>
		private static FormatInfoProperty _FormatInfo = new FormatInfoProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class FormatInfoProperty
		{
			public FormatInfoProperty() {}
		}
		
		/// <summary>
		/// This represents the Property FormatString for ComboBox.
		/// </summary>
		public static FormatStringProperty FormatString
		{
			get
			{
				return _FormatString;
			}
		}

		/// <summary>
		/// This represents the Property FormatString for ComboBox.
		/// </summary>
		private static FormatStringProperty _FormatString = new FormatStringProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class FormatStringProperty
		{
			public FormatStringProperty() {}
		}
		
		/// <summary>
		/// This represents the Property FormattingEnabled for ComboBox.
		/// </summary>
		public static FormattingEnabledProperty FormattingEnabled
		{
			get
			{
				return _FormattingEnabled;
			}
		}

		/// <summary>
		/// This represents the Property FormattingEnabled for ComboBox.
		/// </summary>
		private static FormattingEnabledProperty _FormattingEnabled = new FormattingEnabledProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class FormattingEnabledProperty
		{
			public FormattingEnabledProperty() {}
		}
		
		/// <summary>
		/// This represents the Property ValueMember for ComboBox.
		/// </summary>
		public static ValueMemberProperty ValueMember
		{
			get
			{
				return _ValueMember;
			}
		}

		/// <summary>
		/// This represents the Property ValueMember for ComboBox.
		/// </summary>
		private static ValueMemberProperty _ValueMember = new ValueMemberProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class ValueMemberProperty
		{
			public ValueMemberProperty() {}
		}
		
		/// <summary>
		/// This represents the Property SelectedValue for ComboBox.
		/// </summary>
		public static SelectedValueProperty SelectedValue
		{
			get
			{
				return _SelectedValue;
			}
		}

		/// <summary>
		/// This represents the Property SelectedValue for ComboBox.
		/// </summary>
		private static SelectedValueProperty _SelectedValue = new SelectedValueProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class SelectedValueProperty
		{
			public SelectedValueProperty() {}
		}
		
		/// <summary>
		/// This represents the Property AccessibleDefaultActionDescription for ComboBox.
		/// </summary>
		public static AccessibleDefaultActionDescriptionProperty AccessibleDefaultActionDescription
		{
			get
			{
				return _AccessibleDefaultActionDescription;
			}
		}

		/// <summary>
		/// This represents the Property AccessibleDefaultActionDescription for ComboBox.
		/// </summary>
		private static AccessibleDefaultActionDescriptionProperty _AccessibleDefaultActionDescription = new AccessibleDefaultActionDescriptionProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class AccessibleDefaultActionDescriptionProperty
		{
			public AccessibleDefaultActionDescriptionProperty() {}
		}
		
		/// <summary>
		/// This represents the Property AccessibleDescription for ComboBox.
		/// </summary>
		public static AccessibleDescriptionProperty AccessibleDescription
		{
			get
			{
				return _AccessibleDescription;
			}
		}

		/// <summary>
		/// This represents the Property AccessibleDescription for ComboBox.
		/// </summary>
		private static AccessibleDescriptionProperty _AccessibleDescription = new AccessibleDescriptionProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class AccessibleDescriptionProperty
		{
			public AccessibleDescriptionProperty() {}
		}
		
		/// <summary>
		/// This represents the Property AccessibleName for ComboBox.
		/// </summary>
		public static AccessibleNameProperty AccessibleName
		{
			get
			{
				return _AccessibleName;
			}
		}

		/// <summary>
		/// This represents the Property AccessibleName for ComboBox.
		/// </summary>
		private static AccessibleNameProperty _AccessibleName = new AccessibleNameProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class AccessibleNameProperty
		{
			public AccessibleNameProperty() {}
		}
		
		/// <summary>
		/// This represents the Property AccessibleRole for ComboBox.
		/// </summary>
		public static AccessibleRoleProperty AccessibleRole
		{
			get
			{
				return _AccessibleRole;
			}
		}

		/// <summary>
		/// This represents the Property AccessibleRole for ComboBox.
		/// </summary>
		private static AccessibleRoleProperty _AccessibleRole = new AccessibleRoleProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class AccessibleRoleProperty
		{
			public AccessibleRoleProperty() {}
		}
		
		/// <summary>
		/// This represents the Property AllowDrop for ComboBox.
		/// </summary>
		public static AllowDropProperty AllowDrop
		{
			get
			{
				return _AllowDrop;
			}
		}

		/// <summary>
		/// This represents the Property AllowDrop for ComboBox.
		/// </summary>
		private static AllowDropProperty _AllowDrop = new AllowDropProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class AllowDropProperty
		{
			public AllowDropProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Anchor for ComboBox.
		/// </summary>
		public static AnchorProperty Anchor
		{
			get
			{
				return _Anchor;
			}
		}

		/// <summary>
		/// This represents the Property Anchor for ComboBox.
		/// </summary>
		private static AnchorProperty _Anchor = new AnchorProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class AnchorProperty
		{
			public AnchorProperty() {}
		}
		
		/// <summary>
		/// This represents the Property AutoSize for ComboBox.
		/// </summary>
		public static AutoSizeProperty AutoSize
		{
			// AutoSize is the selector used inside the size and location indexers above. Changing
			// its type would stop those chains from compiling.
			get
			{
				return _AutoSize;
			}
		}

		/// <summary>
		/// This represents the Property AutoSize for ComboBox.
		/// </summary>
		private static AutoSizeProperty _AutoSize = new AutoSizeProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class AutoSizeProperty
		{
			public AutoSizeProperty() {}
		}
		
		/// <summary>
		/// This represents the Property AutoScrollOffset for ComboBox.
		/// </summary>
		public static AutoScrollOffsetProperty AutoScrollOffset
		{
			get
			{
				return _AutoScrollOffset;
			}
		}

		/// <summary>
		/// This represents the Property AutoScrollOffset for ComboBox.
		/// </summary>
		private static AutoScrollOffsetProperty _AutoScrollOffset = new AutoScrollOffsetProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class AutoScrollOffsetProperty
		{
			public AutoScrollOffsetProperty() {}
		}
		
		/// <summary>
		/// This represents the Property BindingContext for ComboBox.
		/// </summary>
		public static BindingContextProperty BindingContext
		{
			get
			{
				return _BindingContext;
			}
		}

		/// <summary>
		/// This represents the Property BindingContext for ComboBox.
		/// </summary>
		private static BindingContextProperty _BindingContext = new BindingContextProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class BindingContextProperty
		{
			public BindingContextProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Bounds for ComboBox.
		/// </summary>
		public static BoundsProperty Bounds
		{
			get
			{
				return _Bounds;
			}
		}

		/// <summary>
		/// This represents the Property Bounds for ComboBox.
		/// </summary>
		private static BoundsProperty _Bounds = new BoundsProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class BoundsProperty
		{
			public BoundsProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Capture for ComboBox.
		/// </summary>
		public static CaptureProperty Capture
		{
			get
			{
				return _Capture;
			}
		}

		/// <summary>
		/// This represents the Property Capture for ComboBox.
		/// </summary>
		private static CaptureProperty _Capture = new CaptureProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class CaptureProperty
		{
			public CaptureProperty() {}
		}
		
		/// <summary>
		/// This represents the Property CausesValidation for ComboBox.
		/// </summary>
		public static CausesValidationProperty CausesValidation
		{
			get
			{
				return _CausesValidation;
			}
		}

		/// <summary>
		/// This represents the Property CausesValidation for ComboBox.
		/// </summary>
		private static CausesValidationProperty _CausesValidation = new CausesValidationProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class CausesValidationProperty
		{
			public CausesValidationProperty() {}
		}
		
		/// <summary>
		/// This represents the Property ClientSize for ComboBox.
		/// </summary>
		public static ClientSizeProperty ClientSize
		{
			get
			{
				return _ClientSize;
			}
		}

		/// <summary>
		/// This represents the Property ClientSize for ComboBox.
		/// </summary>
		private static ClientSizeProperty _ClientSize = new ClientSizeProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class ClientSizeProperty
		{
			public ClientSizeProperty() {}
		}
		
		/// <summary>
		/// This represents the Property ContextMenu for ComboBox.
		/// </summary>
		public static ContextMenuProperty ContextMenu
		{
			get
			{
				return _ContextMenu;
			}
		}

		/// <summary>
		/// This represents the Property ContextMenu for ComboBox.
		/// </summary>
		private static ContextMenuProperty _ContextMenu = new ContextMenuProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class ContextMenuProperty
		{
			public ContextMenuProperty() {}
		}
		
		/// <summary>
		/// This represents the Property ContextMenuStrip for ComboBox.
		/// </summary>
		public static ContextMenuStripProperty ContextMenuStrip
		{
			get
			{
				return _ContextMenuStrip;
			}
		}

		/// <summary>
		/// This represents the Property ContextMenuStrip for ComboBox.
		/// </summary>
		private static ContextMenuStripProperty _ContextMenuStrip = new ContextMenuStripProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class ContextMenuStripProperty
		{
			public ContextMenuStripProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Cursor for ComboBox.
		/// </summary>
		public static CursorProperty Cursor
		{
			get
			{
				return _Cursor;
			}
		}

		/// <summary>
		/// This represents the Property Cursor for ComboBox.
		/// </summary>
		private static CursorProperty _Cursor = new CursorProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class CursorProperty
		{
			public CursorProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Dock for ComboBox.
		/// </summary>
		public static DockProperty Dock
		{
			// Dock is the selector used inside the size and location indexers above. Changing its
			// type would stop those chains from compiling.
			get
			{
				return _Dock;
			}
		}

		/// <summary>
		/// This represents the Property Dock for ComboBox.
		/// </summary>
		private static DockProperty _Dock = new DockProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class DockProperty
		{
			public DockProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Enabled for ComboBox.
		/// </summary>
		public static EnabledProperty Enabled
		{
			get
			{
				return _Enabled;
			}
		}

		/// <summary>
		/// This represents the Property Enabled for ComboBox.
		/// </summary>
		private static EnabledProperty _Enabled = new EnabledProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class EnabledProperty
		{
			public EnabledProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Font for ComboBox.
		/// </summary>
		public static FontProperty Font
		{
			get
			{
				return _Font;
			}
		}

		/// <summary>
		/// This represents the Property Font for ComboBox.
		/// </summary>
		private static FontProperty _Font = new FontProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class FontProperty
		{
			public FontProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Height for ComboBox.
		/// </summary>
		public static HeightProperty Height
		{
			get
			{
				return _Height;
			}
		}

		/// <summary>
		/// This represents the Property Height for ComboBox.
		/// </summary>
		private static HeightProperty _Height = new HeightProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class HeightProperty
		{
			public HeightProperty() {}
		}
		
		/// <summary>
		/// This represents the Property IsAccessible for ComboBox.
		/// </summary>
		public static IsAccessibleProperty IsAccessible
		{
			get
			{
				return _IsAccessible;
			}
		}

		/// <summary>
		/// This represents the Property IsAccessible for ComboBox.
		/// </summary>
		private static IsAccessibleProperty _IsAccessible = new IsAccessibleProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class IsAccessibleProperty
		{
			public IsAccessibleProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Left for ComboBox.
		/// </summary>
		public static LeftProperty Left
		{
			get
			{
				return _Left;
			}
		}

		/// <summary>
		/// This represents the Property Left for ComboBox.
		/// </summary>
		private static LeftProperty _Left = new LeftProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class LeftProperty
		{
			public LeftProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Location for ComboBox.
		/// </summary>
		public static LocationProperty Location
		{
			get
			{
				// Location is the selector used inside the four-argument indexer above.
				return _Location;
			}
		}

		/// <summary>
		/// This represents the Property Location for ComboBox.
		/// </summary>
		private static LocationProperty _Location = new LocationProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class LocationProperty
		{
			public LocationProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Margin for ComboBox.
		/// </summary>
		public static MarginProperty Margin
		{
			get
			{
				return _Margin;
			}
		}

		/// <summary>
		/// This represents the Property Margin for ComboBox.
		/// </summary>
		private static MarginProperty _Margin = new MarginProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class MarginProperty
		{
			public MarginProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Name for ComboBox.
		/// </summary>
		public static NameProperty Name
		{
			get
			{
				return _Name;
			}
		}

		/// <summary>
		/// This represents the Property Name for ComboBox.
		/// </summary>
		private static NameProperty _Name = new NameProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class NameProperty
		{
			public NameProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Parent for ComboBox.
		/// </summary>
		public static ParentProperty Parent
		{
			get
			{
				return _Parent;
			}
		}

		/// <summary>
		/// This represents the Property Parent for ComboBox.
		/// </summary>
		private static ParentProperty _Parent = new ParentProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class ParentProperty
		{
			public ParentProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Region for ComboBox.
		/// </summary>
		public static RegionProperty Region
		{
			get
			{
				return _Region;
			}
		}

		/// <summary>
		/// This represents the Property Region for ComboBox.
		/// </summary>
		private static RegionProperty _Region = new RegionProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class RegionProperty
		{
			public RegionProperty() {}
		}
		
		/// <summary>
		/// This represents the Property RightToLeft for ComboBox.
		/// </summary>
		public static RightToLeftProperty RightToLeft
		{
			get
			{
				return _RightToLeft;
			}
		}

		/// <summary>
		/// This represents the Property RightToLeft for ComboBox.
		/// </summary>
		private static RightToLeftProperty _RightToLeft = new RightToLeftProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class RightToLeftProperty
		{
			public RightToLeftProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Site for ComboBox.
		/// </summary>
		public static SiteProperty Site
		{
			get
			{
				return _Site;
			}
		}

		/// <summary>
		/// This represents the Property Site for ComboBox.
		/// </summary>
		private static SiteProperty _Site = new SiteProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class SiteProperty
		{
			public SiteProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Size for ComboBox.
		/// </summary>
		public static SizeProperty Size
		{
			get
			{
				// Size is the selector used inside both the two-argument and four-argument
				// indexers above.
				return _Size;
			}
		}

		/// <summary>
		/// This represents the Property Size for ComboBox.
		/// </summary>
		private static SizeProperty _Size = new SizeProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class SizeProperty
		{
			public SizeProperty() {}
		}
		
		/// <summary>
		/// This represents the Property TabIndex for ComboBox.
		/// </summary>
		public static TabIndexProperty TabIndex
		{
			get
			{
				return _TabIndex;
			}
		}

		/// <summary>
		/// This represents the Property TabIndex for ComboBox.
		/// </summary>
		private static TabIndexProperty _TabIndex = new TabIndexProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class TabIndexProperty
		{
			public TabIndexProperty() {}
		}
		
		/// <summary>
		/// This represents the Property TabStop for ComboBox.
		/// </summary>
		public static TabStopProperty TabStop
		{
			get
			{
				return _TabStop;
			}
		}

		/// <summary>
		/// This represents the Property TabStop for ComboBox.
		/// </summary>
		private static TabStopProperty _TabStop = new TabStopProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class TabStopProperty
		{
			public TabStopProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Tag for ComboBox.
		/// </summary>
		public static TagProperty Tag
		{
			get
			{
				return _Tag;
			}
		}

		/// <summary>
		/// This represents the Property Tag for ComboBox.
		/// </summary>
		private static TagProperty _Tag = new TagProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class TagProperty
		{
			public TagProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Top for ComboBox.
		/// </summary>
		public static TopProperty Top
		{
			get
			{
				return _Top;
			}
		}

		/// <summary>
		/// This represents the Property Top for ComboBox.
		/// </summary>
		private static TopProperty _Top = new TopProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class TopProperty
		{
			public TopProperty() {}
		}
		
		/// <summary>
		/// This represents the Property UseWaitCursor for ComboBox.
		/// </summary>
		public static UseWaitCursorProperty UseWaitCursor
		{
			get
			{
				return _UseWaitCursor;
			}
		}

		/// <summary>
		/// This represents the Property UseWaitCursor for ComboBox.
		/// </summary>
		private static UseWaitCursorProperty _UseWaitCursor = new UseWaitCursorProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class UseWaitCursorProperty
		{
			public UseWaitCursorProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Visible for ComboBox.
		/// </summary>
		public static VisibleProperty Visible
		{
			get
			{
				return _Visible;
			}
		}

		/// <summary>
		/// This represents the Property Visible for ComboBox.
		/// </summary>
		private static VisibleProperty _Visible = new VisibleProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class VisibleProperty
		{
			public VisibleProperty() {}
		}
		
		/// <summary>
		/// This represents the Property Width for ComboBox.
		/// </summary>
		public static WidthProperty Width
		{
			get
			{
				return _Width;
			}
		}

		/// <summary>
		/// This represents the Property Width for ComboBox.
		/// </summary>
		private static WidthProperty _Width = new WidthProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class WidthProperty
		{
			public WidthProperty() {}
		}
		
		/// <summary>
		/// This represents the Property WindowTarget for ComboBox.
		/// </summary>
		public static WindowTargetProperty WindowTarget
		{
			get
			{
				return _WindowTarget;
			}
		}

		/// <summary>
		/// This represents the Property WindowTarget for ComboBox.
		/// </summary>
		private static WindowTargetProperty _WindowTarget = new WindowTargetProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class WindowTargetProperty
		{
			public WindowTargetProperty() {}
		}
		
		/// <summary>
		/// This represents the Property ImeMode for ComboBox.
		/// </summary>
		public static ImeModeProperty ImeMode
		{
			get
			{
				return _ImeMode;
			}
		}

		/// <summary>
		/// This represents the Property ImeMode for ComboBox.
		/// </summary>
		private static ImeModeProperty _ImeMode = new ImeModeProperty();

		/// <summary>
		/// A singlton class that is a member of this associated ComboBox.
		/// </summary>
		public class ImeModeProperty
		{
			public ImeModeProperty() {}
		}
		#endregion
		
		#region Events
		
		/// <summary>
		/// This represents the Event BackgroundImageChanged.
		/// This is raised when the BackgroundImage property changes.
		/// </summary>
		public static BackgroundImageChangedEvent BackgroundImageChanged
		{
			// Event selectors follow the same pattern as the property selectors. One stateless
			// static instance is shared by all ComboBoxes, and its type picks the abstract indexer
			// that connects the handler to this instance only.
			get
			{
				return _BackgroundImageChanged;
			}
		}

		/// <summary>
		/// This represents the Event BackgroundImageChanged.
		/// This is raised when the BackgroundImage property changes.
		/// </summary>
		private static BackgroundImageChangedEvent _BackgroundImageChanged = new BackgroundImageChangedEvent();

		/// <summary>
		/// A class to represent the event BackgroundImageChanged.
		/// This is raised when the BackgroundImage property changes.
		/// </summary>
		public class BackgroundImageChangedEvent
		{
			/// <summary>
			/// The constructor is public and the class has no state. Any instance works as a
			/// selector just as well as the shared one.
			/// </summary>
			public BackgroundImageChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event BackgroundImageLayoutChanged.
		/// This is raised when the BackgroundImageLayout property changes.
		/// </summary>
		public static BackgroundImageLayoutChangedEvent BackgroundImageLayoutChanged
		{
			get
			{
				return _BackgroundImageLayoutChanged;
			}
		}

		/// <summary>
		/// This represents the Event BackgroundImageLayoutChanged.
		/// This is raised when the BackgroundImageLayout property changes.
		/// </summary>
		private static BackgroundImageLayoutChangedEvent _BackgroundImageLayoutChanged = new BackgroundImageLayoutChangedEvent();

		/// <summary>
		/// A class to represent the event BackgroundImageLayoutChanged.
		/// This is raised when the BackgroundImageLayout property changes.
		/// </summary>
		public class BackgroundImageLayoutChangedEvent
		{
			public BackgroundImageLayoutChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event PaddingChanged.
		/// This occurs when the value of the Padding property changes.
		/// </summary>
		public static PaddingChangedEvent PaddingChanged
		{
			get
			{
				return _PaddingChanged;
			}
		}

		/// <summary>
		/// This represents the Event PaddingChanged.
		/// This occurs when the value of the Padding property changes.
		/// </summary>
		private static PaddingChangedEvent _PaddingChanged = new PaddingChangedEvent();

		/// <summary>
		/// A class to represent the event PaddingChanged.
		/// This occurs when the value of the Padding property changes.
		/// </summary>
		public class PaddingChangedEvent
		{
			public PaddingChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event DoubleClick.
		/// This occurs when the control is double-clicked.
		/// </summary>
		public static DoubleClickEvent DoubleClick
		{
			get
			{
				return _DoubleClick;
			}
		}

		/// <summary>
		/// This represents the Event DoubleClick.
		/// This occurs when the control is double-clicked.
		/// </summary>
		private static DoubleClickEvent _DoubleClick = new DoubleClickEvent();

		/// <summary>
		/// A class to represent the event DoubleClick.
		/// This occurs when the control is double-clicked.
		/// </summary>
		public class DoubleClickEvent
		{
			public DoubleClickEvent() {}
		}
		
		/// <summary>
		/// This represents the Event DrawItem.
		/// This occurs when a visible change to the owner-drawn ComboBox occurs.
		/// </summary>
		public static DrawItemEvent DrawItem
		{
			get
			{
				return _DrawItem;
			}
		}

		/// <summary>
		/// This represents the Event DrawItem.
		/// This occurs when a visible change to the owner-drawn ComboBox occurs.
		/// </summary>
		private static DrawItemEvent _DrawItem = new DrawItemEvent();

		/// <summary>
		/// A class to represent the event DrawItem.
		/// This occurs when a visible change to the owner-drawn ComboBox occurs.
		/// </summary>
		public class DrawItemEvent
		{
			public DrawItemEvent() {}
		}
		
		/// <summary>
		/// This represents the Event DropDown.
		/// This occurs when the drop-down portion of the ComboBox is shown.
		/// </summary>
		public static DropDownEvent DropDown
		{
			get
			{
				return _DropDown;
			}
		}

		/// <summary>
		/// This represents the Event DropDown.
		/// This occurs when the drop-down portion of the ComboBox is shown.
		/// </summary>
		private static DropDownEvent _DropDown = new DropDownEvent();

		/// <summary>
		/// A class to represent the event DropDown.
		/// This occurs when the drop-down portion of the ComboBox is shown.
		/// </summary>
		public class DropDownEvent
		{
			public DropDownEvent() {}
		}
		
		/// <summary>
		/// This represents the Event MeasureItem.
		/// This occurs when an owner-drawn ComboBox is created, and sizing information is requested.
		/// </summary>
		public static MeasureItemEvent MeasureItem
		{
			get
			{
				return _MeasureItem;
			}
		}

		/// <summary>
		/// This represents the Event MeasureItem.
		/// This occurs when an owner-drawn ComboBox is created, and sizing information is requested.
		/// </summary>
		private static MeasureItemEvent _MeasureItem = new MeasureItemEvent();

		/// <summary>
		/// A class to represent the event MeasureItem.
		/// This occurs when an owner-drawn ComboBox is created, and sizing information is requested.
		/// </summary>
		public class MeasureItemEvent
		{
			public MeasureItemEvent() {}
		}
		
		/// <summary>
		/// This represents the Event SelectedIndexChanged.
		/// This occurs when the SelectedIndex property has changed.
		/// </summary>
		public static SelectedIndexChangedEvent SelectedIndexChanged
		{
			get
			{
				return _SelectedIndexChanged;
			}
		}

		/// <summary>
		/// This represents the Event SelectedIndexChanged.
		/// This occurs when the SelectedIndex property has changed.
		/// </summary>
		private static SelectedIndexChangedEvent _SelectedIndexChanged = new SelectedIndexChangedEvent();

		/// <summary>
		/// A class to represent the event SelectedIndexChanged.
		/// This occurs when the SelectedIndex property has changed.
		/// </summary>
		public class SelectedIndexChangedEvent
		{
			public SelectedIndexChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event SelectionChangeCommitted.
		/// This occurs when the selected item has changed, and this change has been committed.
		/// </summary>
		public static SelectionChangeCommittedEvent SelectionChangeCommitted
		{
			get
			{
				return _SelectionChangeCommitted;
			}
		}

		/// <summary>
		/// This represents the Event SelectionChangeCommitted.
		/// This occurs when the selected item has changed, and this change has been committed.
		/// </summary>
		private static SelectionChangeCommittedEvent _SelectionChangeCommitted = new SelectionChangeCommittedEvent();

		/// <summary>
		/// A class to represent the event SelectionChangeCommitted.
		/// This occurs when the selected item has changed, and this change has been committed.
		/// </summary>
		public class SelectionChangeCommittedEvent
		{
			public SelectionChangeCommittedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event DropDownStyleChanged.
		/// This occurs when the DropDownStyle property has changed.
		/// </summary>
		public static DropDownStyleChangedEvent DropDownStyleChanged
		{
			get
			{
				return _DropDownStyleChanged;
			}
		}

		/// <summary>
		/// This represents the Event DropDownStyleChanged.
		/// This occurs when the DropDownStyle property has changed.
		/// </summary>
		private static DropDownStyleChangedEvent _DropDownStyleChanged = new DropDownStyleChangedEvent();

		/// <summary>
		/// A class to represent the event DropDownStyleChanged.
		/// This occurs when the DropDownStyle property has changed.
		/// </summary>
		public class DropDownStyleChangedEvent
		{
			public DropDownStyleChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event Paint.
		/// This occurs when the ComboBox is painted.
		/// </summary>
		public static PaintEvent Paint
		{
			get
			{
				return _Paint;
			}
		}

		/// <summary>
		/// This represents the Event Paint.
		/// This occurs when the ComboBox is painted.
		/// </summary>
		private static PaintEvent _Paint = new PaintEvent();

		/// <summary>
		/// A class to represent the event Paint.
		/// This occurs when the ComboBox is painted.
		/// </summary>
		public class PaintEvent
		{
			public PaintEvent() {}
		}
		
		/// <summary>
		/// This represents the Event TextUpdate.
		/// This occurs when the control has formatted the text, but before the text is displayed.
		/// </summary>
		public static TextUpdateEvent TextUpdate
		{
			get
			{
				return _TextUpdate;
			}
		}

		/// <summary>
		/// This represents the Event TextUpdate.
		/// This occurs when the control has formatted the text, but before the text is displayed.
		/// </summary>
		private static TextUpdateEvent _TextUpdate = new TextUpdateEvent();

		/// <summary>
		/// A class to represent the event TextUpdate.
		/// This occurs when the control has formatted the text, but before the text is displayed.
		/// </summary>
		public class TextUpdateEvent
		{
			public TextUpdateEvent() {}
		}
		
		/// <summary>
		/// This represents the Event DropDownClosed.
		/// This occurs when the drop-down portion of the ComboBox is no longer visible.
		/// </summary>
		public static DropDownClosedEvent DropDownClosed
		{
			get
			{
				return _DropDownClosed;
			}
		}

		/// <summary>
		/// This represents the Event DropDownClosed.
		/// This occurs when the drop-down portion of the ComboBox is no longer visible.
		/// </summary>
		private static DropDownClosedEvent _DropDownClosed = new DropDownClosedEvent();

		/// <summary>
		/// A class to represent the event DropDownClosed.
		/// This occurs when the drop-down portion of the ComboBox is no longer visible.
		/// </summary>
		public class DropDownClosedEvent
		{
			public DropDownClosedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event DataSourceChanged.
		/// This occurs when the ComboBox's DataSource property has changed.
		/// </summary>
		public static DataSourceChangedEvent DataSourceChanged
		{
			get
			{
				return _DataSourceChanged;
			}
		}

		/// <summary>
		/// This represents the Event DataSourceChanged.
		/// This occurs when the ComboBox's DataSource property has changed.
		/// </summary>
		private static DataSourceChangedEvent _DataSourceChanged = new DataSourceChangedEvent();

		/// <summary>
		/// A class to represent the event DataSourceChanged.
		/// This occurs when the ComboBox's DataSource property has changed.
		/// </summary>
		public class DataSourceChangedEvent
		{
			public DataSourceChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event DisplayMemberChanged.
		/// This occurs when the ComboBox's DisplayMember property has changed.
		/// </summary>
		public static DisplayMemberChangedEvent DisplayMemberChanged
		{
			get
			{
				return _DisplayMemberChanged;
			}
		}

		/// <summary>
		/// This represents the Event DisplayMemberChanged.
		/// This occurs when the ComboBox's DisplayMember property has changed.
		/// </summary>
		private static DisplayMemberChangedEvent _DisplayMemberChanged = new DisplayMemberChangedEvent();

		/// <summary>
		/// A class to represent the event DisplayMemberChanged.
		/// This occurs when the ComboBox's DisplayMember property has changed.
		/// </summary>
		public class DisplayMemberChangedEvent
		{
			public DisplayMemberChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event Format.
		/// This occurs just before an item displays in the ComboBox.
		/// </summary>
		public static FormatEvent Format
		{
			get
			{
				return _Format;
			}
		}

		/// <summary>
		/// This represents the Event Format.
		/// This occurs just before an item displays in the ComboBox.
		/// </summary>
		private static FormatEvent _Format = new FormatEvent();

		/// <summary>
		/// A class to represent the event Format.
		/// This occurs just before an item displays in the ComboBox.
		/// </summary>
		public class FormatEvent
		{
			public FormatEvent() {}
		}
		
		/// <summary>
		/// This represents the Event FormatInfoChanged.
		/// This occurs when the ComboBox's FormatInfo property has changed.
		/// </summary>
		public static FormatInfoChangedEvent FormatInfoChanged
		{
			get
			{
				return _FormatInfoChanged;
			}
		}

		/// <summary>
		/// This represents the Event FormatInfoChanged.
		/// This occurs when the ComboBox's FormatInfo property has changed.
		/// </summary>
		private static FormatInfoChangedEvent _FormatInfoChanged = new FormatInfoChangedEvent();

		/// <summary>
		/// A class to represent the event FormatInfoChanged.
		/// This occurs when the ComboBox's FormatInfo property has changed.
		/// </summary>
		public class FormatInfoChangedEvent
		{
			public FormatInfoChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event FormatStringChanged.
		/// This occurs when the ComboBox's FormatString property has changed.
		/// </summary>
		public static FormatStringChangedEvent FormatStringChanged
		{
			get
			{
				return _FormatStringChanged;
			}
		}

		/// <summary>
		/// This represents the Event FormatStringChanged.
		/// This occurs when the ComboBox's FormatString property has changed.
		/// </summary>
		private static FormatStringChangedEvent _FormatStringChanged = new FormatStringChangedEvent();

		/// <summary>
		/// A class to represent the event FormatStringChanged.
		/// This occurs when the ComboBox's FormatString property has changed.
		/// </summary>
		public class FormatStringChangedEvent
		{
			public FormatStringChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event FormattingEnabledChanged.
		/// This occurs when the ComboBox's FormattingEnabled property has changed.
		/// </summary>
		public static FormattingEnabledChangedEvent FormattingEnabledChanged
		{
			get
			{
				return _FormattingEnabledChanged;
			}
		}

		/// <summary>
		/// This represents the Event FormattingEnabledChanged.
		/// This occurs when the ComboBox's FormattingEnabled property has changed.
		/// </summary>
		private static FormattingEnabledChangedEvent _FormattingEnabledChanged = new FormattingEnabledChangedEvent();

		/// <summary>
		/// A class to represent the event FormattingEnabledChanged.
		/// This occurs when the ComboBox's FormattingEnabled property has changed.
		/// </summary>
		public class FormattingEnabledChangedEvent
		{
			public FormattingEnabledChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event ValueMemberChanged.
		/// This occurs when the ComboBox's ValueMember property has changed.
		/// </summary>
		public static ValueMemberChangedEvent ValueMemberChanged
		{
			get
			{
				return _ValueMemberChanged;
			}
		}

		/// <summary>
		/// This represents the Event ValueMemberChanged.
		/// This occurs when the ComboBox's ValueMember property has changed.
		/// </summary>
		private static ValueMemberChangedEvent _ValueMemberChanged = new ValueMemberChangedEvent();

		/// <summary>
		/// A class to represent the event ValueMemberChanged.
		/// This occurs when the ComboBox's ValueMember property has changed.
		/// </summary>
		public class ValueMemberChangedEvent
		{
			public ValueMemberChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event SelectedValueChanged.
		/// This occurs when the ComboBox's SelectedValue property has changed.
		/// </summary>
		public static SelectedValueChangedEvent SelectedValueChanged
		{
			get
			{
				return _SelectedValueChanged;
			}
		}

		/// <summary>
		/// This represents the Event SelectedValueChanged.
		/// This occurs when the ComboBox's SelectedValue property has changed.
		/// </summary>
		private static SelectedValueChangedEvent _SelectedValueChanged = new SelectedValueChangedEvent();

		/// <summary>
		/// A class to represent the event SelectedValueChanged.
		/// This occurs when the ComboBox's SelectedValue property has changed.
		/// </summary>
		public class SelectedValueChangedEvent
		{
			public SelectedValueChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event AutoSizeChanged.
		/// This occurs when the ComboBox's AutoSize property has changed.
		/// </summary>
		public static AutoSizeChangedEvent AutoSizeChanged
		{
			get
			{
				return _AutoSizeChanged;
			}
		}

		/// <summary>
		/// This represents the Event AutoSizeChanged.
		/// This occurs when the ComboBox's AutoSize property has changed.
		/// </summary>
		private static AutoSizeChangedEvent _AutoSizeChanged = new AutoSizeChangedEvent();

		/// <summary>
		/// A class to represent the event AutoSizeChanged.
		/// This occurs when the ComboBox's AutoSize property has changed.
		/// </summary>
		public class AutoSizeChangedEvent
		{
			public AutoSizeChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event BackColorChanged.
		/// This occurs when the ComboBox's BackColor property has changed.
		/// </summary>
		public static BackColorChangedEvent BackColorChanged
		{
			get
			{
				return _BackColorChanged;
			}
		}

		/// <summary>
		/// This represents the Event BackColorChanged.
		/// This occurs when the ComboBox's BackColor property has changed.
		/// </summary>
		private static BackColorChangedEvent _BackColorChanged = new BackColorChangedEvent();

		/// <summary>
		/// A class to represent the event BackColorChanged.
		/// This occurs when the ComboBox's BackColor property has changed.
		/// </summary>
		public class BackColorChangedEvent
		{
			public BackColorChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event BindingContextChanged.
		/// This occurs when the ComboBox's BindingContext property has changed.
		/// </summary>
		public static BindingContextChangedEvent BindingContextChanged
		{
			get
			{
				return _BindingContextChanged;
			}
		}

		/// <summary>
		/// This represents the Event BindingContextChanged.
		/// This occurs when the ComboBox's BindingContext property has changed.
		/// </summary>
		private static BindingContextChangedEvent _BindingContextChanged = new BindingContextChangedEvent();

		/// <summary>
		/// A class to represent the event BindingContextChanged.
		/// This occurs when the ComboBox's BindingContext property has changed.
		/// </summary>
		public class BindingContextChangedEvent
		{
			public BindingContextChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event CausesValidationChanged.
		/// This occurs when the ComboBox's CausesValidation property has changed.
		/// </summary>
		public static CausesValidationChangedEvent CausesValidationChanged
		{
			get
			{
				return _CausesValidationChanged;
			}
		}

		/// <summary>
		/// This represents the Event CausesValidationChanged.
		/// This occurs when the ComboBox's CausesValidation property has changed.
		/// </summary>
		private static CausesValidationChangedEvent _CausesValidationChanged = new CausesValidationChangedEvent();

		/// <summary>
		/// A class to represent the event CausesValidationChanged.
		/// This occurs when the ComboBox's CausesValidation property has changed.
		/// </summary>
		public class CausesValidationChangedEvent
		{
			public CausesValidationChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event ClientSizeChanged.
		/// This occurs when the ComboBox's ClientSize property has changed.
		/// </summary>
		public static ClientSizeChangedEvent ClientSizeChanged
		{
			get
			{
				return _ClientSizeChanged;
			}
		}

		/// <summary>
		/// This represents the Event ClientSizeChanged.
		/// This occurs when the ComboBox's ClientSize property has changed.
		/// </summary>
		private static ClientSizeChangedEvent _ClientSizeChanged = new ClientSizeChangedEvent();

		/// <summary>
		/// A class to represent the event ClientSizeChanged.
		/// This occurs when the ComboBox's ClientSize property has changed.
		/// </summary>
		public class ClientSizeChangedEvent
		{
			public ClientSizeChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event ContextMenuChanged.
		/// This occurs when the ComboBox's ContextMenu property has changed.
		/// </summary>
		public static ContextMenuChangedEvent ContextMenuChanged
		{
			get
			{
				return _ContextMenuChanged;
			}
		}

		/// <summary>
		/// This represents the Event ContextMenuChanged.
		/// This occurs when the ComboBox's ContextMenu property has changed.
		/// </summary>
		private static ContextMenuChangedEvent _ContextMenuChanged = new ContextMenuChangedEvent();

		/// <summary>
		/// A class to represent the event ContextMenuChanged.
		/// This occurs when the ComboBox's ContextMenu property has changed.
		/// </summary>
		public class ContextMenuChangedEvent
		{
			public ContextMenuChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event ContextMenuStripChanged.
		/// This occurs when the ComboBox's ContextMenuStrip property has changed.
		/// </summary>
		public static ContextMenuStripChangedEvent ContextMenuStripChanged
		{
			get
			{
				return _ContextMenuStripChanged;
			}
		}

		/// <summary>
		/// This represents the Event ContextMenuStripChanged.
		/// This occurs when the ComboBox's ContextMenuStrip property has changed.
		/// </summary>
		private static ContextMenuStripChangedEvent _ContextMenuStripChanged = new ContextMenuStripChangedEvent();

		/// <summary>
		/// A class to represent the event ContextMenuStripChanged.
		/// This occurs when the ComboBox's ContextMenuStrip property has changed.
		/// </summary>
		public class ContextMenuStripChangedEvent
		{
			public ContextMenuStripChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event CursorChanged.
		/// This occurs when the ComboBox's Cursor property has changed.
		/// </summary>
		public static CursorChangedEvent CursorChanged
		{
			get
			{
				return _CursorChanged;
			}
		}

		/// <summary>
		/// This represents the Event CursorChanged.
		/// This occurs when the ComboBox's Cursor property has changed.
		/// </summary>
		private static CursorChangedEvent _CursorChanged = new CursorChangedEvent();

		/// <summary>
		/// A class to represent the event CursorChanged.
		/// This occurs when the ComboBox's Cursor property has changed.
		/// </summary>
		public class CursorChangedEvent
		{
			public CursorChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event DockChanged.
		/// This occurs when the ComboBox's Dock property has changed.
		/// </summary>
		public static DockChangedEvent DockChanged
		{
			get
			{
				return _DockChanged;
			}
		}

		/// <summary>
		/// This represents the Event DockChanged.
		/// This occurs when the ComboBox's Dock property has changed.
		/// </summary>
		private static DockChangedEvent _DockChanged = new DockChangedEvent();

		/// <summary>
		/// A class to represent the event DockChanged.
		/// This occurs when the ComboBox's Dock property has changed.
		/// </summary>
		public class DockChangedEvent
		{
			public DockChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event EnabledChanged.
		/// This occurs when the ComboBox's Enabled property has changed.
		/// </summary>
		public static EnabledChangedEvent EnabledChanged
		{
			get
			{
				return _EnabledChanged;
			}
		}

		/// <summary>
		/// This represents the Event EnabledChanged.
		/// This occurs when the ComboBox's Enabled property has changed.
		/// </summary>
		private static EnabledChangedEvent _EnabledChanged = new EnabledChangedEvent();

		/// <summary>
		/// A class to represent the event EnabledChanged.
		/// This occurs when the ComboBox's Enabled property has changed.
		/// </summary>
		public class EnabledChangedEvent
		{
			public EnabledChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event FontChanged.
		/// This occurs when the ComboBox's Font property has changed.
		/// </summary>
		public static FontChangedEvent FontChanged
		{
			get
			{
				return _FontChanged;
			}
		}

		/// <summary>
		/// This represents the Event FontChanged.
		/// This occurs when the ComboBox's Font property has changed.
		/// </summary>
		private static FontChangedEvent _FontChanged = new FontChangedEvent();

		/// <summary>
		/// A class to represent the event FontChanged.
		/// This occurs when the ComboBox's Font property has changed.
		/// </summary>
		public class FontChangedEvent
		{
			public FontChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event ForeColorChanged.
		/// This occurs when the ComboBox's ForeColor property has changed.
		/// </summary>
		public static ForeColorChangedEvent ForeColorChanged
		{
			get
			{
				return _ForeColorChanged;
			}
		}

		/// <summary>
		/// This represents the Event ForeColorChanged.
		/// This occurs when the ComboBox's ForeColor property has changed.
		/// </summary>
		private static ForeColorChangedEvent _ForeColorChanged = new ForeColorChangedEvent();

		/// <summary>
		/// A class to represent the event ForeColorChanged.
		/// This occurs when the ComboBox's ForeColor property has changed.
		/// </summary>
		public class ForeColorChangedEvent
		{
			public ForeColorChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event LocationChanged.
		/// This occurs when the ComboBox's Location property has changed.
		/// </summary>
		public static LocationChangedEvent LocationChanged
		{
			get
			{
				return _LocationChanged;
			}
		}

		/// <summary>
		/// This represents the Event LocationChanged.
		/// This occurs when the ComboBox's Location property has changed.
		/// </summary>
		private static LocationChangedEvent _LocationChanged = new LocationChangedEvent();

		/// <summary>
		/// A class to represent the event LocationChanged.
		/// This occurs when the ComboBox's Location property has changed.
		/// </summary>
		public class LocationChangedEvent
		{
			public LocationChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event MarginChanged.
		/// This occurs when the ComboBox's Margin property has changed.
		/// </summary>
		public static MarginChangedEvent MarginChanged
		{
			get
			{
				return _MarginChanged;
			}
		}

		/// <summary>
		/// This represents the Event MarginChanged.
		/// This occurs when the ComboBox's Margin property has changed.
		/// </summary>
		private static MarginChangedEvent _MarginChanged = new MarginChangedEvent();

		/// <summary>
		/// A class to represent the event MarginChanged.
		/// This occurs when the ComboBox's Margin property has changed.
		/// </summary>
		public class MarginChangedEvent
		{
			public MarginChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event RegionChanged.
		/// This occurs when the ComboBox's Region property has changed.
		/// </summary>
		public static RegionChangedEvent RegionChanged
		{
			get
			{
				return _RegionChanged;
			}
		}

		/// <summary>
		/// This represents the Event RegionChanged.
		/// This occurs when the ComboBox's Region property has changed.
		/// </summary>
		private static RegionChangedEvent _RegionChanged = new RegionChangedEvent();

		/// <summary>
		/// A class to represent the event RegionChanged.
		/// This occurs when the ComboBox's Region property has changed.
		/// </summary>
		public class RegionChangedEvent
		{
			public RegionChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event RightToLeftChanged.
		/// This occurs when the ComboBox's RightToLeft property has changed.
		/// </summary>
		public static RightToLeftChangedEvent RightToLeftChanged
		{
			get
			{
				return _RightToLeftChanged;
			}
		}

		/// <summary>
		/// This represents the Event RightToLeftChanged.
		/// This occurs when the ComboBox's RightToLeft property has changed.
		/// </summary>
		private static RightToLeftChangedEvent _RightToLeftChanged = new RightToLeftChangedEvent();

		/// <summary>
		/// A class to represent the event RightToLeftChanged.
		/// This occurs when the ComboBox's RightToLeft property has changed.
		/// </summary>
		public class RightToLeftChangedEvent
		{
			public RightToLeftChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event SizeChanged.
		/// This occurs when the ComboBox's Size property has changed.
		/// </summary>
		public static SizeChangedEvent SizeChanged
		{
			get
			{
				return _SizeChanged;
			}
		}

		/// <summary>
		/// This represents the Event SizeChanged.
		/// This occurs when the ComboBox's Size property has changed.
		/// </summary>
		private static SizeChangedEvent _SizeChanged = new SizeChangedEvent();

		/// <summary>
		/// A class to represent the event SizeChanged.
		/// This occurs when the ComboBox's Size property has changed.
		/// </summary>
		public class SizeChangedEvent
		{
			public SizeChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event TabIndexChanged.
		/// This occurs when the ComboBox's TabIndex property has changed.
		/// </summary>
		public static TabIndexChangedEvent TabIndexChanged
		{
			get
			{
				return _TabIndexChanged;
			}
		}

		/// <summary>
		/// This represents the Event TabIndexChanged.
		/// This occurs when the ComboBox's TabIndex property has changed.
		/// </summary>
		private static TabIndexChangedEvent _TabIndexChanged = new TabIndexChangedEvent();

		/// <summary>
		/// A class to represent the event TabIndexChanged.
		/// This occurs when the ComboBox's TabIndex property has changed.
		/// </summary>
		public class TabIndexChangedEvent
		{
			public TabIndexChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event TabStopChanged.
		/// This occurs when the ComboBox's TabStop property has changed.
		/// </summary>
		public static TabStopChangedEvent TabStopChanged
		{
			get
			{
				return _TabStopChanged;
			}
		}

		/// <summary>
		/// This represents the Event TabStopChanged.
		/// This occurs when the ComboBox's TabStop property has changed.
		/// </summary>
		private static TabStopChangedEvent _TabStopChanged = new TabStopChangedEvent();

		/// <summary>
		/// A class to represent the event TabStopChanged.
		/// This occurs when the ComboBox's TabStop property has changed.
		/// </summary>
		public class TabStopChangedEvent
		{
			public TabStopChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event TextChanged.
		/// This occurs when the ComboBox's Text property has changed.
		/// </summary>
		public static TextChangedEvent TextChanged
		{
			get
			{
				return _TextChanged;
			}
		}

		/// <summary>
		/// This represents the Event TextChanged.
		/// This occurs when the ComboBox's Text property has changed.
		/// </summary>
		private static TextChangedEvent _TextChanged = new TextChangedEvent();

		/// <summary>
		/// A class to represent the event TextChanged.
		/// This occurs when the ComboBox's Text property has changed.
		/// </summary>
		public class TextChangedEvent
		{
			public TextChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event VisibleChanged.
		/// This occurs when the ComboBox's Visible property has changed.
		/// </summary>
		public static VisibleChangedEvent VisibleChanged
		{
			get
			{
				return _VisibleChanged;
			}
		}

		/// <summary>
		/// This represents the Event VisibleChanged.
		/// This occurs when the ComboBox's Visible property has changed.
		/// </summary>
		private static VisibleChangedEvent _VisibleChanged = new VisibleChangedEvent();

		/// <summary>
		/// A class to represent the event VisibleChanged.
		/// This occurs when the ComboBox's Visible property has changed.
		/// </summary>
		public class VisibleChangedEvent
		{
			public VisibleChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event Click.
		/// This occurs when the Control has been clicked.
		/// </summary>
		public static ClickEvent Click
		{
			get
			{
				return _Click;
			}
		}

		/// <summary>
		/// This represents the Event Click.
		/// This occurs when the Control has been clicked.
		/// </summary>
		private static ClickEvent _Click = new ClickEvent();

		/// <summary>
		/// A class to represent the event Click.
		/// This occurs when the Control has been clicked.
		/// </summary>
		public class ClickEvent
		{
			public ClickEvent() {}
		}
		
		/// <summary>
		/// This represents the Event ControlAdded.
		/// This occurs when a new control is added to the Control.ControlCollection.
		/// </summary>
		public static ControlAddedEvent ControlAdded
		{
			get
			{
				return _ControlAdded;
			}
		}

		/// <summary>
		/// This represents the Event ControlAdded.
		/// This occurs when a new control is added to the Control.ControlCollection.
		/// </summary>
		private static ControlAddedEvent _ControlAdded = new ControlAddedEvent();

		/// <summary>
		/// A class to represent the event ControlAdded.
		/// This occurs when a new control is added to the Control.ControlCollection.
		/// </summary>
		public class ControlAddedEvent
		{
			public ControlAddedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event ControlRemoved.
		/// This occurs when a control is removed from the Control.ControlCollection.
		/// </summary>
		public static ControlRemovedEvent ControlRemoved
		{
			get
			{
				return _ControlRemoved;
			}
		}

		/// <summary>
		/// This represents the Event ControlRemoved.
		/// This occurs when a control is removed from the Control.ControlCollection.
		/// </summary>
		private static ControlRemovedEvent _ControlRemoved = new ControlRemovedEvent();

		/// <summary>
		/// A class to represent the event ControlRemoved.
		/// This occurs when a control is removed from the Control.ControlCollection.
		/// </summary>
		public class ControlRemovedEvent
		{
			public ControlRemovedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event DragDrop.
		/// This occurs when a drag-and-drop operation is completed.
		/// </summary>
		public static DragDropEvent DragDrop
		{
			get
			{
				return _DragDrop;
			}
		}

		/// <summary>
		/// This represents the Event DragDrop.
		/// This occurs when a drag-and-drop operation is completed.
		/// </summary>
		private static DragDropEvent _DragDrop = new DragDropEvent();

		/// <summary>
		/// A class to represent the event DragDrop.
		/// This occurs when a drag-and-drop operation is completed.
		/// </summary>
		public class DragDropEvent
		{
			public DragDropEvent() {}
		}
		
		/// <summary>
		/// This represents the Event DragEnter.
		/// This occurs when an object is dragged into the control's bounds.
		/// </summary>
		public static DragEnterEvent DragEnter
		{
			get
			{
				return _DragEnter;
			}
		}

		/// <summary>
		/// This represents the Event DragEnter.
		/// This occurs when an object is dragged into the control's bounds.
		/// </summary>
		private static DragEnterEvent _DragEnter = new DragEnterEvent();

		/// <summary>
		/// A class to represent the event DragEnter.
		/// This occurs when an object is dragged into the control's bounds.
		/// </summary>
		public class DragEnterEvent
		{
			public DragEnterEvent() {}
		}
		
		/// <summary>
		/// This represents the Event DragOver.
		/// This occurs when an object is dragged over the control's bounds.
		/// </summary>
		public static DragOverEvent DragOver
		{
			get
			{
				return _DragOver;
			}
		}

		/// <summary>
		/// This represents the Event DragOver.
		/// This occurs when an object is dragged over the control's bounds.
		/// </summary>
		private static DragOverEvent _DragOver = new DragOverEvent();

		/// <summary>
		/// A class to represent the event DragOver.
		/// This occurs when an object is dragged over the control's bounds.
		/// </summary>
		public class DragOverEvent
		{
			public DragOverEvent() {}
		}
		
		/// <summary>
		/// This represents the Event DragLeave.
		/// This occurs when an object is dragged out of the control's bounds.
		/// </summary>
		public static DragLeaveEvent DragLeave
		{
			get
			{
				return _DragLeave;
			}
		}

		/// <summary>
		/// This represents the Event DragLeave.
		/// This occurs when an object is dragged out of the control's bounds.
		/// </summary>
		private static DragLeaveEvent _DragLeave = new DragLeaveEvent();

		/// <summary>
		/// A class to represent the event DragLeave.
		/// This occurs when an object is dragged out of the control's bounds.
		/// </summary>
		public class DragLeaveEvent
		{
			public DragLeaveEvent() {}
		}
		
		/// <summary>
		/// This represents the Event GiveFeedback.
		/// This occurs during a drag operation.
		/// </summary>
		public static GiveFeedbackEvent GiveFeedback
		{
			get
			{
				return _GiveFeedback;
			}
		}

		/// <summary>
		/// This represents the Event GiveFeedback.
		/// This occurs during a drag operation.
		/// </summary>
		private static GiveFeedbackEvent _GiveFeedback = new GiveFeedbackEvent();

		/// <summary>
		/// A class to represent the event GiveFeedback.
		/// This occurs during a drag operation.
		/// </summary>
		public class GiveFeedbackEvent
		{
			public GiveFeedbackEvent() {}
		}
		
		/// <summary>
		/// This represents the Event HandleCreated.
		/// This occurs when a handle is assigned to the control.
		/// </summary>
		public static HandleCreatedEvent HandleCreated
		{
			get
			{
				return _HandleCreated;
			}
		}

		/// <summary>
		/// This represents the Event HandleCreated.
		/// This occurs when a handle is assigned to the control.
		/// </summary>
		private static HandleCreatedEvent _HandleCreated = new HandleCreatedEvent();

		/// <summary>
		/// A class to represent the event HandleCreated.
		/// This occurs when a handle is assigned to the control.
		/// </summary>
		public class HandleCreatedEvent
		{
			public HandleCreatedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event HandleDestroyed.
		/// This occurs when a control's handle is being destroyed.
		/// </summary>
		public static HandleDestroyedEvent HandleDestroyed
		{
			get
			{
				return _HandleDestroyed;
			}
		}

		/// <summary>
		/// This represents the Event HandleDestroyed.
		/// This occurs when a control's handle is being destroyed.
		/// </summary>
		private static HandleDestroyedEvent _HandleDestroyed = new HandleDestroyedEvent();

		/// <summary>
		/// A class to represent the event HandleDestroyed.
		/// This occurs when a control's handle is being destroyed.
		/// </summary>
		public class HandleDestroyedEvent
		{
			public HandleDestroyedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event HelpRequested.
		/// This occurs when the user requests help for a control.
		/// </summary>
		public static HelpRequestedEvent HelpRequested
		{
			get
			{
				return _HelpRequested;
			}
		}

		/// <summary>
		/// This represents the Event HelpRequested.
		/// This occurs when the user requests help for a control.
		/// </summary>
		private static HelpRequestedEvent _HelpRequested = new HelpRequestedEvent();

		/// <summary>
		/// A class to represent the event HelpRequested.
		/// This occurs when the user requests help for a control.
		/// </summary>
		public class HelpRequestedEvent
		{
			public HelpRequestedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event Invalidated.
		/// This occurs when an area of the control needs redrawing.
		/// </summary>
		public static InvalidatedEvent Invalidated
		{
			get
			{
				return _Invalidated;
			}
		}

		/// <summary>
		/// This represents the Event Invalidated.
		/// This occurs when an area of the control needs redrawing.
		/// </summary>
		private static InvalidatedEvent _Invalidated = new InvalidatedEvent();

		/// <summary>
		/// A class to represent the event Invalidated.
		/// This occurs when an area of the control needs redrawing.
		/// </summary>
		public class InvalidatedEvent
		{
			public InvalidatedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event QueryContinueDrag.
		/// This occurs during a drag-and-drop operation and allows the drag source to determine whether the drag-and-drop operation should be canceled.
		/// </summary>
		public static QueryContinueDragEvent QueryContinueDrag
		{
			get
			{
				return _QueryContinueDrag;
			}
		}

		/// <summary>
		/// This represents the Event QueryContinueDrag.
		/// This occurs during a drag-and-drop operation and allows the drag source to determine whether the drag-and-drop operation should be canceled.
		/// </summary>
		private static QueryContinueDragEvent _QueryContinueDrag = new QueryContinueDragEvent();

		/// <summary>
		/// A class to represent the event QueryContinueDrag.
		/// This occurs during a drag-and-drop operation and allows the drag source to determine whether the drag-and-drop operation should be canceled.
		/// </summary>
		public class QueryContinueDragEvent
		{
			public QueryContinueDragEvent() {}
		}
		
		/// <summary>
		/// This represents the Event QueryAccessibilityHelp.
		/// This occurs when Help for a control is requested.
		/// </summary>
		public static QueryAccessibilityHelpEvent QueryAccessibilityHelp
		{
			get
			{
				return _QueryAccessibilityHelp;
			}
		}

		/// <summary>
		/// This represents the Event QueryAccessibilityHelp.
		/// This occurs when Help for a control is requested.
		/// </summary>
		private static QueryAccessibilityHelpEvent _QueryAccessibilityHelp = new QueryAccessibilityHelpEvent();

		/// <summary>
		/// A class to represent the event QueryAccessibilityHelp.
		/// This occurs when Help for a control is requested.
		/// </summary>
		public class QueryAccessibilityHelpEvent
		{
			public QueryAccessibilityHelpEvent() {}
		}
		
		/// <summary>
		/// This represents the Event Enter.
		/// This occurs when the control is entered.
		/// </summary>
		public static EnterEvent Enter
		{
			get
			{
				return _Enter;
			}
		}

		/// <summary>
		/// This represents the Event Enter.
		/// This occurs when the control is entered.
		/// </summary>
		private static EnterEvent _Enter = new EnterEvent();

		/// <summary>
		/// A class to represent the event Enter.
		/// This occurs when the control is entered.
		/// </summary>
		public class EnterEvent
		{
			public EnterEvent() {}
		}
		
		/// <summary>
		/// This represents the Event GotFocus.
		/// This occurs when the control receives focus.
		/// </summary>
		public static GotFocusEvent GotFocus
		{
			get
			{
				return _GotFocus;
			}
		}

		/// <summary>
		/// This represents the Event GotFocus.
		/// This occurs when the control receives focus.
		/// </summary>
		private static GotFocusEvent _GotFocus = new GotFocusEvent();

		/// <summary>
		/// A class to represent the event GotFocus.
		/// This occurs when the control receives focus.
		/// </summary>
		public class GotFocusEvent
		{
			public GotFocusEvent() {}
		}
		
		/// <summary>
		/// This represents the Event KeyDown.
		/// This occurs when a key on the control is pressed.
		/// </summary>
		public static KeyDownEvent KeyDown
		{
			get
			{
				return _KeyDown;
			}
		}

		/// <summary>
		/// This represents the Event KeyDown.
		/// This occurs when a key on the control is pressed.
		/// </summary>
		private static KeyDownEvent _KeyDown = new KeyDownEvent();

		/// <summary>
		/// A class to represent the event KeyDown.
		/// This occurs when a key on the control is pressed.
		/// </summary>
		public class KeyDownEvent
		{
			public KeyDownEvent() {}
		}
		
		/// <summary>
		/// This represents the Event KeyPress.
		/// This occurs when a key on the control is pressed, any subsequent key presses are fired until the key is released.
		/// </summary>
		public static KeyPressEvent KeyPress
		{
			get
			{
				return _KeyPress;
			}
		}

		/// <summary>
		/// This represents the Event KeyPress.
		/// This occurs when a key on the control is pressed, any subsequent key presses are fired until the key is released.
		/// </summary>
		private static KeyPressEvent _KeyPress = new KeyPressEvent();

		/// <summary>
		/// A class to represent the event KeyPress.
		/// This occurs when a key on the control is pressed, any subsequent key presses are fired until the key is released.
		/// </summary>
		public class KeyPressEvent
		{
			public KeyPressEvent() {}
		}
		
		/// <summary>
		/// This represents the Event KeyUp.
		/// This occurs when a key on the control is released.
		/// </summary>
		public static KeyUpEvent KeyUp
		{
			get
			{
				return _KeyUp;
			}
		}

		/// <summary>
		/// This represents the Event KeyUp.
		/// This occurs when a key on the control is released.
		/// </summary>
		private static KeyUpEvent _KeyUp = new KeyUpEvent();

		/// <summary>
		/// A class to represent the event KeyUp.
		/// This occurs when a key on the control is released.
		/// </summary>
		public class KeyUpEvent
		{
			public KeyUpEvent() {}
		}
		
		/// <summary>
		/// This represents the Event Layout.
		/// This occurs when a control should reposition its child controls.
		/// </summary>
		public static LayoutEvent Layout
		{
			get
			{
				return _Layout;
			}
		}

		/// <summary>
		/// This represents the Event Layout.
		/// This occurs when a control should reposition its child controls.
		/// </summary>
		private static LayoutEvent _Layout = new LayoutEvent();

		/// <summary>
		/// A class to represent the event Layout.
		/// This occurs when a control should reposition its child controls.
		/// </summary>
		public class LayoutEvent
		{
			public LayoutEvent() {}
		}
		
		/// <summary>
		/// This represents the Event Leave.
		/// This occurs when the input focus leaves the control.
		/// </summary>
		public static LeaveEvent Leave
		{
			get
			{
				return _Leave;
			}
		}

		/// <summary>
		/// This represents the Event Leave.
		/// This occurs when the input focus leaves the control.
		/// </summary>
		private static LeaveEvent _Leave = new LeaveEvent();

		/// <summary>
		/// A class to represent the event Leave.
		/// This occurs when the input focus leaves the control.
		/// </summary>
		public class LeaveEvent
		{
			public LeaveEvent() {}
		}
		
		/// <summary>
		/// This represents the Event LostFocus.
		/// This occurs when the control loses focus.
		/// </summary>
		public static LostFocusEvent LostFocus
		{
			get
			{
				return _LostFocus;
			}
		}

		/// <summary>
		/// This represents the Event LostFocus.
		/// This occurs when the control loses focus.
		/// </summary>
		private static LostFocusEvent _LostFocus = new LostFocusEvent();

		/// <summary>
		/// A class to represent the event LostFocus.
		/// This occurs when the control loses focus.
		/// </summary>
		public class LostFocusEvent
		{
			public LostFocusEvent() {}
		}
		
		/// <summary>
		/// This represents the Event MouseClick.
		/// This occurs when the control is clicked by the mouse.
		/// </summary>
		public static MouseClickEvent MouseClick
		{
			get
			{
				return _MouseClick;
			}
		}

		/// <summary>
		/// This represents the Event MouseClick.
		/// This occurs when the control is clicked by the mouse.
		/// </summary>
		private static MouseClickEvent _MouseClick = new MouseClickEvent();

		/// <summary>
		/// A class to represent the event MouseClick.
		/// This occurs when the control is clicked by the mouse.
		/// </summary>
		public class MouseClickEvent
		{
			public MouseClickEvent() {}
		}
		
		/// <summary>
		/// This represents the Event MouseDoubleClick.
		/// This occurs when the control is double clicked by the mouse.
		/// </summary>
		public static MouseDoubleClickEvent MouseDoubleClick
		{
			get
			{
				return _MouseDoubleClick;
			}
		}

		/// <summary>
		/// This represents the Event MouseDoubleClick.
		/// This occurs when the control is double clicked by the mouse.
		/// </summary>
		private static MouseDoubleClickEvent _MouseDoubleClick = new MouseDoubleClickEvent();

		/// <summary>
		/// A class to represent the event MouseDoubleClick.
		/// This occurs when the control is double clicked by the mouse.
		/// </summary>
		public class MouseDoubleClickEvent
		{
			public MouseDoubleClickEvent() {}
		}
		
		/// <summary>
		/// This represents the Event MouseCaptureChanged.
		/// This occurs when the control loses mouse capture.
		/// </summary>
		public static MouseCaptureChangedEvent MouseCaptureChanged
		{
			get
			{
				return _MouseCaptureChanged;
			}
		}

		/// <summary>
		/// This represents the Event MouseCaptureChanged.
		/// This occurs when the control loses mouse capture.
		/// </summary>
		private static MouseCaptureChangedEvent _MouseCaptureChanged = new MouseCaptureChangedEvent();

		/// <summary>
		/// A class to represent the event MouseCaptureChanged.
		/// This occurs when the control loses mouse capture.
		/// </summary>
		public class MouseCaptureChangedEvent
		{
			public MouseCaptureChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event MouseDown.
		/// This occurs when the mouse pointer is over the control and a mouse button is pressed.
		/// </summary>
		public static MouseDownEvent MouseDown
		{
			get
			{
				return _MouseDown;
			}
		}

		/// <summary>
		/// This represents the Event MouseDown.
		/// This occurs when the mouse pointer is over the control and a mouse button is pressed.
		/// </summary>
		private static MouseDownEvent _MouseDown = new MouseDownEvent();

		/// <summary>
		/// A class to represent the event MouseDown.
		/// This occurs when the mouse pointer is over the control and a mouse button is pressed.
		/// </summary>
		public class MouseDownEvent
		{
			public MouseDownEvent() {}
		}
		
		/// <summary>
		/// This represents the Event MouseEnter.
		/// This occurs when the mouse pointer enters the control.
		/// </summary>
		public static MouseEnterEvent MouseEnter
		{
			get
			{
				return _MouseEnter;
			}
		}

		/// <summary>
		/// This represents the Event MouseEnter.
		/// This occurs when the mouse pointer enters the control.
		/// </summary>
		private static MouseEnterEvent _MouseEnter = new MouseEnterEvent();

		/// <summary>
		/// A class to represent the event MouseEnter.
		/// This occurs when the mouse pointer enters the control.
		/// </summary>
		public class MouseEnterEvent
		{
			public MouseEnterEvent() {}
		}
		
		/// <summary>
		/// This represents the Event MouseLeave.
		/// This occurs when the mouse pointer leaves the control.
		/// </summary>
		public static MouseLeaveEvent MouseLeave
		{
			get
			{
				return _MouseLeave;
			}
		}

		/// <summary>
		/// This represents the Event MouseLeave.
		/// This occurs when the mouse pointer leaves the control.
		/// </summary>
		private static MouseLeaveEvent _MouseLeave = new MouseLeaveEvent();

		/// <summary>
		/// A class to represent the event MouseLeave.
		/// This occurs when the mouse pointer leaves the control.
		/// </summary>
		public class MouseLeaveEvent
		{
			public MouseLeaveEvent() {}
		}
		
		/// <summary>
		/// This represents the Event MouseHover.
		/// This occurs when the mouse pointer rests on the control.
		/// </summary>
		public static MouseHoverEvent MouseHover
		{
			get
			{
				return _MouseHover;
			}
		}

		/// <summary>
		/// This represents the Event MouseHover.
		/// This occurs when the mouse pointer rests on the control.
		/// </summary>
		private static MouseHoverEvent _MouseHover = new MouseHoverEvent();

		/// <summary>
		/// A class to represent the event MouseHover.
		/// This occurs when the mouse pointer rests on the control.
		/// </summary>
		public class MouseHoverEvent
		{
			public MouseHoverEvent() {}
		}
		
		/// <summary>
		/// This represents the Event MouseMove.
		/// This occurs when the mouse pointer is moved over the control.
		/// </summary>
		public static MouseMoveEvent MouseMove
		{
			get
			{
				return _MouseMove;
			}
		}

		/// <summary>
		/// This represents the Event MouseMove.
		/// This occurs when the mouse pointer is moved over the control.
		/// </summary>
		private static MouseMoveEvent _MouseMove = new MouseMoveEvent();

		/// <summary>
		/// A class to represent the event MouseMove.
		/// This occurs when the mouse pointer is moved over the control.
		/// </summary>
		public class MouseMoveEvent
		{
			public MouseMoveEvent() {}
		}
		
		/// <summary>
		/// This represents the Event MouseUp.
		/// This occurs when the mouse pointer is over the control and a mouse button is released.
		/// </summary>
		public static MouseUpEvent MouseUp
		{
			get
			{
				return _MouseUp;
			}
		}

		/// <summary>
		/// This represents the Event MouseUp.
		/// This occurs when the mouse pointer is over the control and a mouse button is released.
		/// </summary>
		private static MouseUpEvent _MouseUp = new MouseUpEvent();

		/// <summary>
		/// A class to represent the event MouseUp.
		/// This occurs when the mouse pointer is over the control and a mouse button is released.
		/// </summary>
		public class MouseUpEvent
		{
			public MouseUpEvent() {}
		}
		
		/// <summary>
		/// This represents the Event MouseWheel.
		/// This occurs when the mouse wheel moves while the control has focus.
		/// </summary>
		public static MouseWheelEvent MouseWheel
		{
			get
			{
				return _MouseWheel;
			}
		}

		/// <summary>
		/// This represents the Event MouseWheel.
		/// This occurs when the mouse wheel moves while the control has focus.
		/// </summary>
		private static MouseWheelEvent _MouseWheel = new MouseWheelEvent();

		/// <summary>
		/// A class to represent the event MouseWheel.
		/// This occurs when the mouse wheel moves while the control has focus.
		/// </summary>
		public class MouseWheelEvent
		{
			public MouseWheelEvent() {}
		}
		
		/// <summary>
		/// This represents the Event Move.
		/// This occurs when the control is moved.
		/// </summary>
		public static MoveEvent Move
		{
			get
			{
				return _Move;
			}
		}

		/// <summary>
		/// This represents the Event Move.
		/// This occurs when the control is moved.
		/// </summary>
		private static MoveEvent _Move = new MoveEvent();

		/// <summary>
		/// A class to represent the event Move.
		/// This occurs when the control is moved.
		/// </summary>
		public class MoveEvent
		{
			public MoveEvent() {}
		}
		
		/// <summary>
		/// This represents the Event PreviewKeyDown.
		/// This occurs before the KeyDown event when a key is pressed while focus is on this control.
		/// </summary>
		public static PreviewKeyDownEvent PreviewKeyDown
		{
			get
			{
				return _PreviewKeyDown;
			}
		}

		/// <summary>
		/// This represents the Event PreviewKeyDown.
		/// This occurs before the KeyDown event when a key is pressed while focus is on this control.
		/// </summary>
		private static PreviewKeyDownEvent _PreviewKeyDown = new PreviewKeyDownEvent();

		/// <summary>
		/// A class to represent the event PreviewKeyDown.
		/// This occurs before the KeyDown event when a key is pressed while focus is on this control.
		/// </summary>
		public class PreviewKeyDownEvent
		{
			public PreviewKeyDownEvent() {}
		}
		
		/// <summary>
		/// This represents the Event Resize.
		/// This occurs when the control is resized.
		/// </summary>
		public static ResizeEvent Resize
		{
			get
			{
				return _Resize;
			}
		}

		/// <summary>
		/// This represents the Event Resize.
		/// This occurs when the control is resized.
		/// </summary>
		private static ResizeEvent _Resize = new ResizeEvent();

		/// <summary>
		/// A class to represent the event Resize.
		/// This occurs when the control is resized.
		/// </summary>
		public class ResizeEvent
		{
			public ResizeEvent() {}
		}
		
		/// <summary>
		/// This represents the Event ChangeUICues.
		/// This occurs when the focus or keyboard user interface (UI) cues change.
		/// </summary>
		public static ChangeUICuesEvent ChangeUICues
		{
			get
			{
				return _ChangeUICues;
			}
		}

		/// <summary>
		/// This represents the Event ChangeUICues.
		/// This occurs when the focus or keyboard user interface (UI) cues change.
		/// </summary>
		private static ChangeUICuesEvent _ChangeUICues = new ChangeUICuesEvent();

		/// <summary>
		/// A class to represent the event ChangeUICues.
		/// This occurs when the focus or keyboard user interface (UI) cues change.
		/// </summary>
		public class ChangeUICuesEvent
		{
			public ChangeUICuesEvent() {}
		}
		
		/// <summary>
		/// This represents the Event StyleChanged.
		/// This occurs when the control style changes.
		/// </summary>
		public static StyleChangedEvent StyleChanged
		{
			get
			{
				return _StyleChanged;
			}
		}

		/// <summary>
		/// This represents the Event StyleChanged.
		/// This occurs when the control style changes.
		/// </summary>
		private static StyleChangedEvent _StyleChanged = new StyleChangedEvent();

		/// <summary>
		/// A class to represent the event StyleChanged.
		/// This occurs when the control style changes.
		/// </summary>
		public class StyleChangedEvent
		{
			public StyleChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event SystemColorsChanged.
		/// This occurs when the system colors change.
		/// </summary>
		public static SystemColorsChangedEvent SystemColorsChanged
		{
			get
			{
				return _SystemColorsChanged;
			}
		}

		/// <summary>
		/// This represents the Event SystemColorsChanged.
		/// This occurs when the system colors change.
		/// </summary>
		private static SystemColorsChangedEvent _SystemColorsChanged = new SystemColorsChangedEvent();

		/// <summary>
		/// A class to represent the event SystemColorsChanged.
		/// This occurs when the system colors change.
		/// </summary>
		public class SystemColorsChangedEvent
		{
			public SystemColorsChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event Validating.
		/// This occurs when the control is validating.
		/// </summary>
		public static ValidatingEvent Validating
		{
			get
			{
				return _Validating;
			}
		}

		/// <summary>
		/// This represents the Event Validating.
		/// This occurs when the control is validating.
		/// </summary>
		private static ValidatingEvent _Validating = new ValidatingEvent();

		/// <summary>
		/// A class to represent the event Validating.
		/// This occurs when the control is validating.
		/// </summary>
		public class ValidatingEvent
		{
			public ValidatingEvent() {}
		}
		
		/// <summary>
		/// This represents the Event Validated.
		/// This occurs when the control is finished validating.
		/// </summary>
		public static ValidatedEvent Validated
		{
			get
			{
				return _Validated;
			}
		}

		/// <summary>
		/// This represents the Event Validated.
		/// This occurs when the control is finished validating.
		/// </summary>
		private static ValidatedEvent _Validated = new ValidatedEvent();

		/// <summary>
		/// A class to represent the event Validated.
		/// This occurs when the control is finished validating.
		/// </summary>
		public class ValidatedEvent
		{
			public ValidatedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event ParentChanged.
		/// This occurs when the ComboBox's Parent property has changed.
		/// </summary>
		public static ParentChangedEvent ParentChanged
		{
			get
			{
				return _ParentChanged;
			}
		}

		/// <summary>
		/// This represents the Event ParentChanged.
		/// This occurs when the ComboBox's Parent property has changed.
		/// </summary>
		private static ParentChangedEvent _ParentChanged = new ParentChangedEvent();

		/// <summary>
		/// A class to represent the event ParentChanged.
		/// This occurs when the ComboBox's Parent property has changed.
		/// </summary>
		public class ParentChangedEvent
		{
			public ParentChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event ImeModeChanged.
		/// This occurs when the ComboBox's ImeMode property has changed.
		/// </summary>
		public static ImeModeChangedEvent ImeModeChanged
		{
			get
			{
				return _ImeModeChanged;
			}
		}

		/// <summary>
		/// This represents the Event ImeModeChanged.
		/// This occurs when the ComboBox's ImeMode property has changed.
		/// </summary>
		private static ImeModeChangedEvent _ImeModeChanged = new ImeModeChangedEvent();

		/// <summary>
		/// A class to represent the event ImeModeChanged.
		/// This occurs when the ComboBox's ImeMode property has changed.
		/// </summary>
		public class ImeModeChangedEvent
		{
			public ImeModeChangedEvent() {}
		}
		
		/// <summary>
		/// This represents the Event Disposed.
		/// This occurs when the component is disposed by a call to the Dispose method.
		/// </summary>
		public static DisposedEvent Disposed
		{
			get
			{
				return _Disposed;
			}
		}

		/// <summary>
		/// This represents the Event Disposed.
		/// This occurs when the component is disposed by a call to the Dispose method.
		/// </summary>
		private static DisposedEvent _Disposed = new DisposedEvent();

		/// <summary>
		/// A class to represent the event Disposed.
		/// This occurs when the component is disposed by a call to the Dispose method.
		/// </summary>
		public class DisposedEvent
		{
			public DisposedEvent() {}
		}
		#endregion

		/// <summary>
		/// Connects a handler to the BackgroundImageChanged event of a ComboBox.
		/// This is raised when the BackgroundImage property changes.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.BackgroundImageChanged event.</param>
		public abstract ComboBox this
			[ComboBox.BackgroundImageChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the BackgroundImageLayoutChanged event of a ComboBox.
		/// This is raised when the BackgroundImageLayout property changes.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.BackgroundImageLayoutChanged event.</param>
		public abstract ComboBox this
			[ComboBox.BackgroundImageLayoutChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the PaddingChanged event of a ComboBox.
		/// This occurs when the value of the Padding property changes.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.PaddingChanged event.</param>
		public abstract ComboBox this
			[ComboBox.PaddingChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the DoubleClick event of a ComboBox.
		/// This occurs when the control is double-clicked.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.DoubleClick event.</param>
		public abstract ComboBox this
			[ComboBox.DoubleClickEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the DrawItem event of a ComboBox.
		/// This occurs when a visible change to the owner-drawn ComboBox occurs.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.DrawItem event.</param>
		public abstract ComboBox this
			[ComboBox.DrawItemEvent selector, DrawItemEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the DropDown event of a ComboBox.
		/// This occurs when the drop-down portion of the ComboBox is shown.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.DropDown event.</param>
		public abstract ComboBox this
			[ComboBox.DropDownEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the MeasureItem event of a ComboBox.
		/// This occurs when an owner-drawn ComboBox is created, and sizing information is requested.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.MeasureItem event.</param>
		public abstract ComboBox this
			[ComboBox.MeasureItemEvent selector, MeasureItemEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the SelectedIndexChanged event of a ComboBox.
		/// This occurs when the SelectedIndex property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.SelectedIndexChanged event.</param>
		public abstract ComboBox this
			[ComboBox.SelectedIndexChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the SelectionChangeCommitted event of a ComboBox.
		/// This occurs when the selected item has changed, and this change has been committed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.SelectionChangeCommitted event.</param>
		public abstract ComboBox this
			[ComboBox.SelectionChangeCommittedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the DropDownStyleChanged event of a ComboBox.
		/// This occurs when the DropDownStyle property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.DropDownStyleChanged event.</param>
		public abstract ComboBox this
			[ComboBox.DropDownStyleChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the Paint event of a ComboBox.
		/// This occurs when the ComboBox is painted.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.Paint event.</param>
		public abstract ComboBox this
			[ComboBox.PaintEvent selector, PaintEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the TextUpdate event of a ComboBox.
		/// This occurs when the control has formatted the text, but before the text is displayed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.TextUpdate event.</param>
		public abstract ComboBox this
			[ComboBox.TextUpdateEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the DropDownClosed event of a ComboBox.
		/// This occurs when the drop-down portion of the ComboBox is no longer visible.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.DropDownClosed event.</param>
		public abstract ComboBox this
			[ComboBox.DropDownClosedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the DataSourceChanged event of a ComboBox.
		/// This occurs when the ComboBox's DataSource property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.DataSourceChanged event.</param>
		public abstract ComboBox this
			[ComboBox.DataSourceChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the DisplayMemberChanged event of a ComboBox.
		/// This occurs when the ComboBox's DisplayMember property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.DisplayMemberChanged event.</param>
		public abstract ComboBox this
			[ComboBox.DisplayMemberChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the Format event of a ComboBox.
		/// This occurs just before an item displays in the ComboBox.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.Format event.</param>
		public abstract ComboBox this
			[ComboBox.FormatEvent selector, ListControlConvertEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the FormatInfoChanged event of a ComboBox.
		/// This occurs when the ComboBox's FormatInfo property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.FormatInfoChanged event.</param>
		public abstract ComboBox this
			[ComboBox.FormatInfoChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the FormatStringChanged event of a ComboBox.
		/// This occurs when the ComboBox's FormatString property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.FormatStringChanged event.</param>
		public abstract ComboBox this
			[ComboBox.FormatStringChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the FormattingEnabledChanged event of a ComboBox.
		/// This occurs when the ComboBox's FormattingEnabled property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.FormattingEnabledChanged event.</param>
		public abstract ComboBox this
			[ComboBox.FormattingEnabledChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the ValueMemberChanged event of a ComboBox.
		/// This occurs when the ComboBox's ValueMember property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.ValueMemberChanged event.</param>
		public abstract ComboBox this
			[ComboBox.ValueMemberChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the SelectedValueChanged event of a ComboBox.
		/// This occurs when the ComboBox's SelectedValue property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.SelectedValueChanged event.</param>
		public abstract ComboBox this
			[ComboBox.SelectedValueChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the AutoSizeChanged event of a ComboBox.
		/// This occurs when the ComboBox's AutoSize property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.AutoSizeChanged event.</param>
		public abstract ComboBox this
			[ComboBox.AutoSizeChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the BackColorChanged event of a ComboBox.
		/// This occurs when the ComboBox's BackColor property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.BackColorChanged event.</param>
		public abstract ComboBox this
			[ComboBox.BackColorChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the BindingContextChanged event of a ComboBox.
		/// This occurs when the ComboBox's BindingContext property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.BindingContextChanged event.</param>
		public abstract ComboBox this
			[ComboBox.BindingContextChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the CausesValidationChanged event of a ComboBox.
		/// This occurs when the ComboBox's CausesValidation property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.CausesValidationChanged event.</param>
		public abstract ComboBox this
			[ComboBox.CausesValidationChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the ClientSizeChanged event of a ComboBox.
		/// This occurs when the ComboBox's ClientSize property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.ClientSizeChanged event.</param>
		public abstract ComboBox this
			[ComboBox.ClientSizeChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the ContextMenuChanged event of a ComboBox.
		/// This occurs when the ComboBox's ContextMenu property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.ContextMenuChanged event.</param>
		public abstract ComboBox this
			[ComboBox.ContextMenuChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the ContextMenuStripChanged event of a ComboBox.
		/// This occurs when the ComboBox's ContextMenuStrip property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.ContextMenuStripChanged event.</param>
		public abstract ComboBox this
			[ComboBox.ContextMenuStripChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the CursorChanged event of a ComboBox.
		/// This occurs when the ComboBox's Cursor property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.CursorChanged event.</param>
		public abstract ComboBox this
			[ComboBox.CursorChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the DockChanged event of a ComboBox.
		/// This occurs when the ComboBox's Dock property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.DockChanged event.</param>
		public abstract ComboBox this
			[ComboBox.DockChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the EnabledChanged event of a ComboBox.
		/// This occurs when the ComboBox's Enabled property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.EnabledChanged event.</param>
		public abstract ComboBox this
			[ComboBox.EnabledChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the FontChanged event of a ComboBox.
		/// This occurs when the ComboBox's Font property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.FontChanged event.</param>
		public abstract ComboBox this
			[ComboBox.FontChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the ForeColorChanged event of a ComboBox.
		/// This occurs when the ComboBox's ForeColor property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.ForeColorChanged event.</param>
		public abstract ComboBox this
			[ComboBox.ForeColorChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the LocationChanged event of a ComboBox.
		/// This occurs when the ComboBox's Location property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.LocationChanged event.</param>
		public abstract ComboBox this
			[ComboBox.LocationChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the MarginChanged event of a ComboBox.
		/// This occurs when the ComboBox's Margin property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.MarginChanged event.</param>
		public abstract ComboBox this
			[ComboBox.MarginChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the RegionChanged event of a ComboBox.
		/// This occurs when the ComboBox's Region property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.RegionChanged event.</param>
		public abstract ComboBox this
			[ComboBox.RegionChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the RightToLeftChanged event of a ComboBox.
		/// This occurs when the ComboBox's RightToLeft property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.RightToLeftChanged event.</param>
		public abstract ComboBox this
			[ComboBox.RightToLeftChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the SizeChanged event of a ComboBox.
		/// This occurs when the ComboBox's Size property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.SizeChanged event.</param>
		public abstract ComboBox this
			[ComboBox.SizeChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the TabIndexChanged event of a ComboBox.
		/// This occurs when the ComboBox's TabIndex property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.TabIndexChanged event.</param>
		public abstract ComboBox this
			[ComboBox.TabIndexChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the TabStopChanged event of a ComboBox.
		/// This occurs when the ComboBox's TabStop property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.TabStopChanged event.</param>
		public abstract ComboBox this
			[ComboBox.TabStopChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the TextChanged event of a ComboBox.
		/// This occurs when the ComboBox's Text property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.TextChanged event.</param>
		public abstract ComboBox this
			[ComboBox.TextChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the VisibleChanged event of a ComboBox.
		/// This occurs when the ComboBox's Visible property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.VisibleChanged event.</param>
		public abstract ComboBox this
			[ComboBox.VisibleChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the Click event of a ComboBox.
		/// This occurs when the Control has been clicked.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.Click event.</param>
		public abstract ComboBox this
			[ComboBox.ClickEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the ControlAdded event of a ComboBox.
		/// This occurs when a new control is added to the Control.ControlCollection.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.ControlAdded event.</param>
		public abstract ComboBox this
			[ComboBox.ControlAddedEvent selector, ControlEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the ControlRemoved event of a ComboBox.
		/// This occurs when a control is removed from the Control.ControlCollection.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.ControlRemoved event.</param>
		public abstract ComboBox this
			[ComboBox.ControlRemovedEvent selector, ControlEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the DragDrop event of a ComboBox.
		/// This occurs when a drag-and-drop operation is completed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.DragDrop event.</param>
		public abstract ComboBox this
			[ComboBox.DragDropEvent selector, DragEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the DragEnter event of a ComboBox.
		/// This occurs when an object is dragged into the control's bounds.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.DragEnter event.</param>
		public abstract ComboBox this
			[ComboBox.DragEnterEvent selector, DragEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the DragOver event of a ComboBox.
		/// This occurs when an object is dragged over the control's bounds.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.DragOver event.</param>
		public abstract ComboBox this
			[ComboBox.DragOverEvent selector, DragEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the DragLeave event of a ComboBox.
		/// This occurs when an object is dragged out of the control's bounds.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.DragLeave event.</param>
		public abstract ComboBox this
			[ComboBox.DragLeaveEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the GiveFeedback event of a ComboBox.
		/// This occurs during a drag operation.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.GiveFeedback event.</param>
		public abstract ComboBox this
			[ComboBox.GiveFeedbackEvent selector, GiveFeedbackEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the HandleCreated event of a ComboBox.
		/// This occurs when a handle is assigned to the control.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.HandleCreated event.</param>
		public abstract ComboBox this
			[ComboBox.HandleCreatedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the HandleDestroyed event of a ComboBox.
		/// This occurs when a control's handle is being destroyed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.HandleDestroyed event.</param>
		public abstract ComboBox this
			[ComboBox.HandleDestroyedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the HelpRequested event of a ComboBox.
		/// This occurs when the user requests help for a control.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.HelpRequested event.</param>
		public abstract ComboBox this
			[ComboBox.HelpRequestedEvent selector, HelpEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the Invalidated event of a ComboBox.
		/// This occurs when an area of the control needs redrawing.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.Invalidated event.</param>
		public abstract ComboBox this
			[ComboBox.InvalidatedEvent selector, InvalidateEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the QueryContinueDrag event of a ComboBox.
		/// This occurs during a drag-and-drop operation and allows the drag source to determine whether the drag-and-drop operation should be canceled.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.QueryContinueDrag event.</param>
		public abstract ComboBox this
			[ComboBox.QueryContinueDragEvent selector, QueryContinueDragEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the QueryAccessibilityHelp event of a ComboBox.
		/// This occurs when Help for a control is requested.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.QueryAccessibilityHelp event.</param>
		public abstract ComboBox this
			[ComboBox.QueryAccessibilityHelpEvent selector, QueryAccessibilityHelpEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the Enter event of a ComboBox.
		/// This occurs when the control is entered.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.Enter event.</param>
		public abstract ComboBox this
			[ComboBox.EnterEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the GotFocus event of a ComboBox.
		/// This occurs when the control receives focus.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.GotFocus event.</param>
		public abstract ComboBox this
			[ComboBox.GotFocusEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the KeyDown event of a ComboBox.
		/// This occurs when a key on the control is pressed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.KeyDown event.</param>
		public abstract ComboBox this
			[ComboBox.KeyDownEvent selector, KeyEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the KeyPress event of a ComboBox.
		/// This occurs when a key on the control is pressed, any subsequent key presses are fired until the key is released.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.KeyPress event.</param>
		public abstract ComboBox this
			[ComboBox.KeyPressEvent selector, KeyPressEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the KeyUp event of a ComboBox.
		/// This occurs when a key on the control is released.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.KeyUp event.</param>
		public abstract ComboBox this
			[ComboBox.KeyUpEvent selector, KeyEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the Layout event of a ComboBox.
		/// This occurs when a control should reposition its child controls.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.Layout event.</param>
		public abstract ComboBox this
			[ComboBox.LayoutEvent selector, LayoutEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the Leave event of a ComboBox.
		/// This occurs when the input focus leaves the control.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.Leave event.</param>
		public abstract ComboBox this
			[ComboBox.LeaveEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the LostFocus event of a ComboBox.
		/// This occurs when the control loses focus.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.LostFocus event.</param>
		public abstract ComboBox this
			[ComboBox.LostFocusEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the MouseClick event of a ComboBox.
		/// This occurs when the control is clicked by the mouse.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.MouseClick event.</param>
		public abstract ComboBox this
			[ComboBox.MouseClickEvent selector, MouseEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the MouseDoubleClick event of a ComboBox.
		/// This occurs when the control is double clicked by the mouse.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.MouseDoubleClick event.</param>
		public abstract ComboBox this
			[ComboBox.MouseDoubleClickEvent selector, MouseEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the MouseCaptureChanged event of a ComboBox.
		/// This occurs when the control loses mouse capture.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.MouseCaptureChanged event.</param>
		public abstract ComboBox this
			[ComboBox.MouseCaptureChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the MouseDown event of a ComboBox.
		/// This occurs when the mouse pointer is over the control and a mouse button is pressed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.MouseDown event.</param>
		public abstract ComboBox this
			[ComboBox.MouseDownEvent selector, MouseEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the MouseEnter event of a ComboBox.
		/// This occurs when the mouse pointer enters the control.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.MouseEnter event.</param>
		public abstract ComboBox this
			[ComboBox.MouseEnterEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the MouseLeave event of a ComboBox.
		/// This occurs when the mouse pointer leaves the control.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.MouseLeave event.</param>
		public abstract ComboBox this
			[ComboBox.MouseLeaveEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the MouseHover event of a ComboBox.
		/// This occurs when the mouse pointer rests on the control.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.MouseHover event.</param>
		public abstract ComboBox this
			[ComboBox.MouseHoverEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the MouseMove event of a ComboBox.
		/// This occurs when the mouse pointer is moved over the control.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.MouseMove event.</param>
		public abstract ComboBox this
			[ComboBox.MouseMoveEvent selector, MouseEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the MouseUp event of a ComboBox.
		/// This occurs when the mouse pointer is over the control and a mouse button is released.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.MouseUp event.</param>
		public abstract ComboBox this
			[ComboBox.MouseUpEvent selector, MouseEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the MouseWheel event of a ComboBox.
		/// This occurs when the mouse wheel moves while the control has focus.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.MouseWheel event.</param>
		public abstract ComboBox this
			[ComboBox.MouseWheelEvent selector, MouseEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the Move event of a ComboBox.
		/// This occurs when the control is moved.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.Move event.</param>
		public abstract ComboBox this
			[ComboBox.MoveEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the PreviewKeyDown event of a ComboBox.
		/// This occurs before the KeyDown event when a key is pressed while focus is on this control.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.PreviewKeyDown event.</param>
		public abstract ComboBox this
			[ComboBox.PreviewKeyDownEvent selector, PreviewKeyDownEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the Resize event of a ComboBox.
		/// This occurs when the control is resized.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.Resize event.</param>
		public abstract ComboBox this
			[ComboBox.ResizeEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the ChangeUICues event of a ComboBox.
		/// This occurs when the focus or keyboard user interface (UI) cues change.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.ChangeUICues event.</param>
		public abstract ComboBox this
			[ComboBox.ChangeUICuesEvent selector, UICuesEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the StyleChanged event of a ComboBox.
		/// This occurs when the control style changes.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.StyleChanged event.</param>
		public abstract ComboBox this
			[ComboBox.StyleChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the SystemColorsChanged event of a ComboBox.
		/// This occurs when the system colors change.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.SystemColorsChanged event.</param>
		public abstract ComboBox this
			[ComboBox.SystemColorsChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the Validating event of a ComboBox.
		/// This occurs when the control is validating.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.Validating event.</param>
		public abstract ComboBox this
			[ComboBox.ValidatingEvent selector, System.ComponentModel.CancelEventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the Validated event of a ComboBox.
		/// This occurs when the control is finished validating.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.Validated event.</param>
		public abstract ComboBox this
			[ComboBox.ValidatedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the ParentChanged event of a ComboBox.
		/// This occurs when the ComboBox's Parent property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.ParentChanged event.</param>
		public abstract ComboBox this
			[ComboBox.ParentChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the ImeModeChanged event of a ComboBox.
		/// This occurs when the ComboBox's ImeMode property has changed.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.ImeModeChanged event.</param>
		public abstract ComboBox this
			[ComboBox.ImeModeChangedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Connects a handler to the Disposed event of a ComboBox.
		/// This occurs when the component is disposed by a call to the Dispose method.
		/// This modifies the behavior of this instance of this class specifically and will not alter the behavior of other instances of this class.
		/// </summary>
		/// <param name="value">is the subroutine to connect to the ComboBox.Disposed event.</param>
		public abstract ComboBox this
			[ComboBox.DisposedEvent selector, EventHandler value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property AutoCompleteMode and returns this for chainability
		/// </summary>
		/// <param name="value">sets AutoCompleteMode</param>
		public abstract ComboBox this
			[ComboBox.AutoCompleteModeProperty selector, AutoCompleteMode value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property AutoCompleteSource and returns this for chainability
		/// </summary>
		/// <param name="value">sets AutoCompleteSource</param>
		public abstract ComboBox this
			[ComboBox.AutoCompleteSourceProperty selector, AutoCompleteSource value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property AutoCompleteCustomSource and returns this for chainability
		/// </summary>
		/// <param name="value">sets AutoCompleteCustomSource</param>
		public abstract ComboBox this
			[ComboBox.AutoCompleteCustomSourceProperty selector, AutoCompleteStringCollection value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property BackColor and returns this for chainability
		/// </summary>
		/// <param name="value">sets BackColor</param>
		public abstract ComboBox this
			[ComboBox.BackColorProperty selector, Color value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property BackgroundImage and returns this for chainability
		/// </summary>
		/// <param name="value">sets BackgroundImage</param>
		public abstract ComboBox this
			[ComboBox.BackgroundImageProperty selector, Image value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property BackgroundImageLayout and returns this for chainability
		/// </summary>
		/// <param name="value">sets BackgroundImageLayout</param>
		public abstract ComboBox this
			[ComboBox.BackgroundImageLayoutProperty selector, ImageLayout value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property DataSource and returns this for chainability
		/// </summary>
		/// <param name="value">sets DataSource</param>
		public abstract ComboBox this
			[ComboBox.DataSourceProperty selector, object value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property DrawMode and returns this for chainability
		/// </summary>
		/// <param name="value">sets DrawMode</param>
		public abstract ComboBox this
			[ComboBox.DrawModeProperty selector, DrawMode value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property DropDownWidth and returns this for chainability
		/// </summary>
		/// <param name="value">sets DropDownWidth</param>
		public abstract ComboBox this
			[ComboBox.DropDownWidthProperty selector, int value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property DropDownHeight and returns this for chainability
		/// </summary>
		/// <param name="value">sets DropDownHeight</param>
		public abstract ComboBox this
			[ComboBox.DropDownHeightProperty selector, int value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property DroppedDown and returns this for chainability
		/// </summary>
		/// <param name="value">sets DroppedDown</param>
		public abstract ComboBox this
			[ComboBox.DroppedDownProperty selector, bool value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property FlatStyle and returns this for chainability
		/// </summary>
		/// <param name="value">sets FlatStyle</param>
		public abstract ComboBox this
			[ComboBox.FlatStyleProperty selector, FlatStyle value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property ForeColor and returns this for chainability
		/// </summary>
		/// <param name="value">sets ForeColor</param>
		public abstract ComboBox this
			[ComboBox.ForeColorProperty selector, Color value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property IntegralHeight and returns this for chainability
		/// </summary>
		/// <param name="value">sets IntegralHeight</param>
		public abstract ComboBox this
			[ComboBox.IntegralHeightProperty selector, bool value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property ItemHeight and returns this for chainability
		/// </summary>
		/// <param name="value">sets ItemHeight</param>
		public abstract ComboBox this
			[ComboBox.ItemHeightProperty selector, int value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property MaxDropDownItems and returns this for chainability
		/// </summary>
		/// <param name="value">sets MaxDropDownItems</param>
		public abstract ComboBox this
			[ComboBox.MaxDropDownItemsProperty selector, int value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property MaximumSize and returns this for chainability
		/// </summary>
		/// <param name="value">sets MaximumSize</param>
		public abstract ComboBox this
			[ComboBox.MaximumSizeProperty selector, Size value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property MinimumSize and returns this for chainability
		/// </summary>
		/// <param name="value">sets MinimumSize</param>
		public abstract ComboBox this
			[ComboBox.MinimumSizeProperty selector, Size value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property MaxLength and returns this for chainability
		/// </summary>
		/// <param name="value">sets MaxLength</param>
		public abstract ComboBox this
			[ComboBox.MaxLengthProperty selector, int value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Padding and returns this for chainability
		/// </summary>
		/// <param name="value">sets Padding</param>
		public abstract ComboBox this
			[ComboBox.PaddingProperty selector, Padding value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property SelectedIndex and returns this for chainability
		/// </summary>
		/// <param name="value">sets SelectedIndex</param>
		public abstract ComboBox this
			[ComboBox.SelectedIndexProperty selector, int value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property SelectedItem and returns this for chainability
		/// </summary>
		/// <param name="value">sets SelectedItem</param>
		public abstract ComboBox this
			[ComboBox.SelectedItemProperty selector, object value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property SelectedText and returns this for chainability
		/// </summary>
		/// <param name="value">sets SelectedText</param>
		public abstract ComboBox this
			[ComboBox.SelectedTextProperty selector, string value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property SelectionLength and returns this for chainability
		/// </summary>
		/// <param name="value">sets SelectionLength</param>
		public abstract ComboBox this
			[ComboBox.SelectionLengthProperty selector, int value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property SelectionStart and returns this for chainability
		/// </summary>
		/// <param name="value">sets SelectionStart</param>
		public abstract ComboBox this
			[ComboBox.SelectionStartProperty selector, int value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Sorted and returns this for chainability
		/// </summary>
		/// <param name="value">sets Sorted</param>
		public abstract ComboBox this
			[ComboBox.SortedProperty selector, bool value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property DropDownStyle and returns this for chainability
		/// </summary>
		/// <param name="value">sets DropDownStyle</param>
		public abstract ComboBox this
			[ComboBox.DropDownStyleProperty selector, ComboBoxStyle value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Text and returns this for chainability
		/// </summary>
		/// <param name="value">sets Text</param>
		public abstract ComboBox this
			[ComboBox.TextProperty selector, string value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property DisplayMember and returns this for chainability
		/// </summary>
		/// <param name="value">sets DisplayMember</param>
		public abstract ComboBox this
			[ComboBox.DisplayMemberProperty selector, string value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property FormatInfo and returns this for chainability
		/// </summary>
		/// <param name="value">sets FormatInfo</param>
		public abstract ComboBox this
			[ComboBox.FormatInfoProperty selector, IFormatProvider value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property FormatString and returns this for chainability
		/// </summary>
		/// <param name="value">sets FormatString</param>
		public abstract ComboBox this
			[ComboBox.FormatStringProperty selector, string value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property FormattingEnabled and returns this for chainability
		/// </summary>
		/// <param name="value">sets FormattingEnabled</param>
		public abstract ComboBox this
			[ComboBox.FormattingEnabledProperty selector, bool value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property ValueMember and returns this for chainability
		/// </summary>
		/// <param name="value">sets ValueMember</param>
		public abstract ComboBox this
			[ComboBox.ValueMemberProperty selector, string value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property SelectedValue and returns this for chainability
		/// </summary>
		/// <param name="value">sets SelectedValue</param>
		public abstract ComboBox this
			[ComboBox.SelectedValueProperty selector, object value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property AccessibleDefaultActionDescription and returns this for chainability
		/// </summary>
		/// <param name="value">sets AccessibleDefaultActionDescription</param>
		public abstract ComboBox this
			[ComboBox.AccessibleDefaultActionDescriptionProperty selector, string value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property AccessibleDescription and returns this for chainability
		/// </summary>
		/// <param name="value">sets AccessibleDescription</param>
		public abstract ComboBox this
			[ComboBox.AccessibleDescriptionProperty selector, string value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property AccessibleName and returns this for chainability
		/// </summary>
		/// <param name="value">sets AccessibleName</param>
		public abstract ComboBox this
			[ComboBox.AccessibleNameProperty selector, string value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property AccessibleRole and returns this for chainability
		/// </summary>
		/// <param name="value">sets AccessibleRole</param>
		public abstract ComboBox this
			[ComboBox.AccessibleRoleProperty selector, AccessibleRole value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property AllowDrop and returns this for chainability
		/// </summary>
		/// <param name="value">sets AllowDrop</param>
		public abstract ComboBox this
			[ComboBox.AllowDropProperty selector, bool value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Anchor and returns this for chainability
		/// </summary>
		/// <param name="value">sets Anchor</param>
		public abstract ComboBox this
			[ComboBox.AnchorProperty selector, AnchorStyles value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property AutoSize and returns this for chainability
		/// </summary>
		/// <param name="value">sets AutoSize</param>
		public abstract ComboBox this
			[ComboBox.AutoSizeProperty selector, bool value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property AutoScrollOffset and returns this for chainability
		/// </summary>
		/// <param name="value">sets AutoScrollOffset</param>
		public abstract ComboBox this
			[ComboBox.AutoScrollOffsetProperty selector, Point value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property BindingContext and returns this for chainability
		/// </summary>
		/// <param name="value">sets BindingContext</param>
		public abstract ComboBox this
			[ComboBox.BindingContextProperty selector, BindingContext value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Bounds and returns this for chainability
		/// </summary>
		/// <param name="value">sets Bounds</param>
		public abstract ComboBox this
			[ComboBox.BoundsProperty selector, Rectangle value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Capture and returns this for chainability
		/// </summary>
		/// <param name="value">sets Capture</param>
		public abstract ComboBox this
			[ComboBox.CaptureProperty selector, bool value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property CausesValidation and returns this for chainability
		/// </summary>
		/// <param name="value">sets CausesValidation</param>
		public abstract ComboBox this
			[ComboBox.CausesValidationProperty selector, bool value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property ClientSize and returns this for chainability
		/// </summary>
		/// <param name="value">sets ClientSize</param>
		public abstract ComboBox this
			[ComboBox.ClientSizeProperty selector, Size value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property ContextMenu and returns this for chainability
		/// </summary>
		/// <param name="value">sets ContextMenu</param>
		public abstract ComboBox this
			[ComboBox.ContextMenuProperty selector, System.Windows.Forms.ContextMenu value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property ContextMenuStrip and returns this for chainability
		/// </summary>
		/// <param name="value">sets ContextMenuStrip</param>
		public abstract ComboBox this
			[ComboBox.ContextMenuStripProperty selector, ContextMenuStrip value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Cursor and returns this for chainability
		/// </summary>
		/// <param name="value">sets Cursor</param>
		public abstract ComboBox this
			[ComboBox.CursorProperty selector, Cursor value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Dock and returns this for chainability
		/// </summary>
		/// <param name="value">sets Dock</param>
		public abstract ComboBox this
			[ComboBox.DockProperty selector, DockStyle value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Enabled and returns this for chainability
		/// </summary>
		/// <param name="value">sets Enabled</param>
		public abstract ComboBox this
			[ComboBox.EnabledProperty selector, bool value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Font and returns this for chainability
		/// </summary>
		/// <param name="value">sets Font</param>
		public abstract ComboBox this
			[ComboBox.FontProperty selector, System.Drawing.Font value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Height and returns this for chainability
		/// </summary>
		/// <param name="value">sets Height</param>
		public abstract ComboBox this
			[ComboBox.HeightProperty selector, int value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property IsAccessible and returns this for chainability
		/// </summary>
		/// <param name="value">sets IsAccessible</param>
		public abstract ComboBox this
			[ComboBox.IsAccessibleProperty selector, bool value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Left and returns this for chainability
		/// </summary>
		/// <param name="value">sets Left</param>
		public abstract ComboBox this
			[ComboBox.LeftProperty selector, int value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Location and returns this for chainability
		/// </summary>
		/// <param name="value">sets Location</param>
		public abstract ComboBox this
			[ComboBox.LocationProperty selector, Point value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Margin and returns this for chainability
		/// </summary>
		/// <param name="value">sets Margin</param>
		public abstract ComboBox this
			[ComboBox.MarginProperty selector, Padding value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Name and returns this for chainability
		/// </summary>
		/// <param name="value">sets Name</param>
		public abstract ComboBox this
			[ComboBox.NameProperty selector, string value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Parent and returns this for chainability
		/// </summary>
		/// <param name="value">sets Parent</param>
		public abstract ComboBox this
			[ComboBox.ParentProperty selector, System.Windows.Forms.Control value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Region and returns this for chainability
		/// </summary>
		/// <param name="value">sets Region</param>
		public abstract ComboBox this
			[ComboBox.RegionProperty selector, Region value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property RightToLeft and returns this for chainability
		/// </summary>
		/// <param name="value">sets RightToLeft</param>
		public abstract ComboBox this
			[ComboBox.RightToLeftProperty selector, RightToLeft value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Site and returns this for chainability
		/// </summary>
		/// <param name="value">sets Site</param>
		public abstract ComboBox this
			[ComboBox.SiteProperty selector, System.ComponentModel.ISite value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Size and returns this for chainability
		/// </summary>
		/// <param name="value">sets Size</param>
		public abstract ComboBox this
			[ComboBox.SizeProperty selector, Size value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property TabIndex and returns this for chainability
		/// </summary>
		/// <param name="value">sets TabIndex</param>
		public abstract ComboBox this
			[ComboBox.TabIndexProperty selector, int value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property TabStop and returns this for chainability
		/// </summary>
		/// <param name="value">sets TabStop</param>
		public abstract ComboBox this
			[ComboBox.TabStopProperty selector, bool value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Tag and returns this for chainability
		/// </summary>
		/// <param name="value">sets Tag</param>
		public abstract ComboBox this
			[ComboBox.TagProperty selector, object value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Top and returns this for chainability
		/// </summary>
		/// <param name="value">sets Top</param>
		public abstract ComboBox this
			[ComboBox.TopProperty selector, int value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property UseWaitCursor and returns this for chainability
		/// </summary>
		/// <param name="value">sets UseWaitCursor</param>
		public abstract ComboBox this
			[ComboBox.UseWaitCursorProperty selector, bool value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Visible and returns this for chainability
		/// </summary>
		/// <param name="value">sets Visible</param>
		public abstract ComboBox this
			[ComboBox.VisibleProperty selector, bool value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property Width and returns this for chainability
		/// </summary>
		/// <param name="value">sets Width</param>
		public abstract ComboBox this
			[ComboBox.WidthProperty selector, int value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property WindowTarget and returns this for chainability
		/// </summary>
		/// <param name="value">sets WindowTarget</param>
		public abstract ComboBox this
			[ComboBox.WindowTargetProperty selector, System.Windows.Forms.IWindowTarget value]
		{
			get;
		}

		/// <summary>
		/// Sets the Property ImeMode and returns this for chainability
		/// </summary>
		/// <param name="value">sets ImeMode</param>
		public abstract ComboBox this
			[ComboBox.ImeModeProperty selector, ImeMode value]
		{
			get;
		}
	}
}
