/*
 * The constructor fills the controls from the given symbol properties and data range, then hooks
 * the change handlers and runs the provider handler once. That handler keeps three provider
 * instances in step with the combo boxes. It also rebuilds the list whose entries put a provider's
 * global or private properties into the grid. OK checks the input, then replaces the symbol
 * properties, data range and instrument id. The caller reads these through the properties at the
 * end, along with whether anything was edited in the grid. InitializeDataProviders works apart
 * from the dialog and makes fresh providers that carry the old ones' saved properties.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using melretix;
using talmeZa.Data;
using talmeZa.Data.Providers;
using talmeZa.Instruments;
using talmeZa.Instruments.Collections;
using talmeZa.Trading;
using drameNo.DataBase;

namespace drameNo.Data
{
	/// <summary>
	/// Picks the data provider, the real-time provider and broker, the symbol, the bars and the
	/// data range, from the providers found by DataProviders. The providers' global and private
	/// properties can be edited here. Real time takes a provider of its own, of the data
	/// provider's kind unless another is chosen. A new symbol becomes a stock traded every day
	/// from 0:00 to 23:59 in universal time, listed in the data base for its local id.
	/// </summary>
	public class SymbolPropertiesForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Only the broker combo gets this item. Chosen returns null for a name the provider list
		/// does not contain, which is how this item comes to mean no broker.
		/// </summary>
		private const string NoBroker = "(none)";
		/// <summary>
		/// Zero offset; used for the time zone, exchange, calendar and session of every instrument
		/// that OK creates.
		/// </summary>
		private static readonly TimeZone UniversalTimeZone = new CustomTimeZone("UTC", "UTC", 0);

		private System.Windows.Forms.ComboBox HistoricalComboBox;
		private System.Windows.Forms.ComboBox RealTimeComboBox;
		private System.Windows.Forms.ComboBox BrokerComboBox;
		private System.Windows.Forms.TextBox SymbolTextBox;
		private System.Windows.Forms.TextBox HistoricalSymbolTextBox;
		private System.Windows.Forms.TextBox RealTimeSymbolTextBox;
		private System.Windows.Forms.TextBox BrokerSymbolTextBox;
		private System.Windows.Forms.ComboBox BarTypeComboBox;
		private System.Windows.Forms.NumericUpDown IntervalUpDown;
		private System.Windows.Forms.ComboBox VolumeTypeComboBox;
		private System.Windows.Forms.RadioButton BarsBackRadioButton;
		private System.Windows.Forms.NumericUpDown BarsBackUpDown;
		private System.Windows.Forms.RadioButton DatesRadioButton;
		private System.Windows.Forms.DateTimePicker FromDateTimePicker;
		private System.Windows.Forms.DateTimePicker ToDateTimePicker;
		private System.Windows.Forms.CheckBox RealTimeCheckBox;
		private System.Windows.Forms.ComboBox PropertiesComboBox;
		private System.Windows.Forms.PropertyGrid PropertiesGrid;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button CancelDialogButton;

		/// <summary>
		/// These four fields keep the constructor's values until OK or InitializeDataProviders
		/// replaces them, so after Cancel the properties return what was passed in.
		/// </summary>
		private SymbolProperties _symbol_properties;
		private InstrumentDataRange _instrument_data_range;
		private int _instrument_id;
		/// <summary>
		/// Set by any grid edit and never reset, so it stays true even if a value is edited back.
		/// </summary>
		private bool _data_providers_properties_has_been_changed = false;

		/// <summary>
		/// Instances matching the combo selections, or null. Grid edits reach the instances the
		/// grid is showing, and OK puts these instances into the new symbol properties.
		/// </summary>
		private IDataProvider _historical = null;
		private IDataProvider _real_time = null;
		private IDataProvider _broker = null;

		public SymbolPropertiesForm(SymbolProperties symbolProperties, InstrumentDataRange instrumentDataRange, int instrumentID)
		{
			_symbol_properties = symbolProperties;
			_instrument_data_range = instrumentDataRange;
			_instrument_id = instrumentID;

			InitializeComponent();

			if (symbolProperties != null)
			{
				// Read before Fill so that Fill can select the held providers by name.
				_historical = symbolProperties.HistoricalBarDataProvider;
				_real_time = symbolProperties.RealTimeBarDataProvider;
				_broker = symbolProperties.Broker;
			}
			Fill(HistoricalComboBox, null, DataProviders.AvailableHistoricalBarDataProviders, _historical);
			// Real time has a provider of its own, by default one of the same kind as the data
			// provider.
			Fill(RealTimeComboBox, null, DataProviders.AvailableRealTimeBarDataProviders, _real_time != null ? _real_time : _historical);
			Fill(BrokerComboBox, NoBroker, DataProviders.AvailableBrokers, _broker);
			// GetValues lists a value once for each name, so aliased names would give duplicate
			// items; Distinct keeps one of each.
			BarTypeComboBox.Items.AddRange(Enum.GetValues(typeof(BarType)).Cast<object>().Distinct().ToArray());
			VolumeTypeComboBox.Items.AddRange(Enum.GetValues(typeof(BarVolumeType)).Cast<object>().Distinct().ToArray());
			// Defaults for a new symbol; the block below overwrites them when symbol properties
			// are given.
			BarTypeComboBox.SelectedItem = BarType.Intraday;
			VolumeTypeComboBox.SelectedIndex = 0;
			ToDateTimePicker.Value = DateTime.Today;
			FromDateTimePicker.Value = DateTime.Today.AddDays(-7);

			if (symbolProperties != null)
			{
				// A given SymbolProperties must have an Instrument, or this line throws.
				SymbolTextBox.Text = symbolProperties.Instrument.SymbolName;
				HistoricalSymbolTextBox.Text = symbolProperties.HistoricalSymbolName;
				RealTimeSymbolTextBox.Text = symbolProperties.RealTimeSymbolName;
				BrokerSymbolTextBox.Text = symbolProperties.BrokerSymbolName;
				BarTypeComboBox.SelectedItem = symbolProperties.BarType;
				// Setting Value throws unless the number lies within 1 to 100000, the range set in
				// InitializeComponent.
				IntervalUpDown.Value = symbolProperties.IntervalMultiplier;
				VolumeTypeComboBox.SelectedItem = symbolProperties.BarVolumeType;
			}
			if (instrumentDataRange != null)
			{
				// Only one of the two range fields is restored; the other keeps its default, 200
				// bars or today less 7 days.
				BarsBackRadioButton.Checked = instrumentDataRange.DataRangeType == InstrumentDataRangeType.BarsBack;
				DatesRadioButton.Checked = !BarsBackRadioButton.Checked;
				if (instrumentDataRange.DataRangeType == InstrumentDataRangeType.BarsBack)
					BarsBackUpDown.Value = instrumentDataRange.RealBarsBack;
				else
					FromDateTimePicker.Value = instrumentDataRange.StartDate;
				ToDateTimePicker.Value = instrumentDataRange.EndDate;
				RealTimeCheckBox.Checked = instrumentDataRange.RealTime;
			}
			// Hooked only after every selection is set, so that Fill and the restoring code do not
			// run the handlers with half-filled controls.
			HistoricalComboBox.SelectedIndexChanged += new EventHandler(ProviderComboBox_SelectedIndexChanged);
			RealTimeComboBox.SelectedIndexChanged += new EventHandler(ProviderComboBox_SelectedIndexChanged);
			BrokerComboBox.SelectedIndexChanged += new EventHandler(ProviderComboBox_SelectedIndexChanged);
			PropertiesComboBox.SelectedIndexChanged += new EventHandler(PropertiesComboBox_SelectedIndexChanged);
			PropertiesGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(PropertiesGrid_PropertyValueChanged);
			// Called by hand with this as sender, so the real-time choice restored above is not
			// replaced by the data provider's name.
			ProviderComboBox_SelectedIndexChanged(this, EventArgs.Empty);
		}

		private void InitializeComponent()
		{
			this.HistoricalComboBox = new System.Windows.Forms.ComboBox();
			this.RealTimeComboBox = new System.Windows.Forms.ComboBox();
			this.BrokerComboBox = new System.Windows.Forms.ComboBox();
			this.SymbolTextBox = new System.Windows.Forms.TextBox();
			this.HistoricalSymbolTextBox = new System.Windows.Forms.TextBox();
			this.RealTimeSymbolTextBox = new System.Windows.Forms.TextBox();
			this.BrokerSymbolTextBox = new System.Windows.Forms.TextBox();
			this.BarTypeComboBox = new System.Windows.Forms.ComboBox();
			this.IntervalUpDown = new System.Windows.Forms.NumericUpDown();
			this.VolumeTypeComboBox = new System.Windows.Forms.ComboBox();
			this.BarsBackRadioButton = new System.Windows.Forms.RadioButton();
			this.BarsBackUpDown = new System.Windows.Forms.NumericUpDown();
			this.DatesRadioButton = new System.Windows.Forms.RadioButton();
			this.FromDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.ToDateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.RealTimeCheckBox = new System.Windows.Forms.CheckBox();
			this.PropertiesComboBox = new System.Windows.Forms.ComboBox();
			this.PropertiesGrid = new System.Windows.Forms.PropertyGrid();
			this.OKButton = new System.Windows.Forms.Button();
			this.CancelDialogButton = new System.Windows.Forms.Button();

			int y = 12;
			AddRow("Data provider:", this.HistoricalComboBox, ref y);
			AddRow("Real-time provider:", this.RealTimeComboBox, ref y);
			AddRow("Broker:", this.BrokerComboBox, ref y);
			AddRow("Symbol:", this.SymbolTextBox, ref y);
			AddRow("Data provider's symbol:", this.HistoricalSymbolTextBox, ref y);
			AddRow("Real-time symbol:", this.RealTimeSymbolTextBox, ref y);
			AddRow("Broker's symbol:", this.BrokerSymbolTextBox, ref y);
			AddRow("Bar type:", this.BarTypeComboBox, ref y);
			AddRow("Interval:", this.IntervalUpDown, ref y);
			AddRow("Volume:", this.VolumeTypeComboBox, ref y);
			foreach (ComboBox combo in new ComboBox[] { this.HistoricalComboBox, this.RealTimeComboBox, this.BrokerComboBox, this.BarTypeComboBox, this.VolumeTypeComboBox, this.PropertiesComboBox })
				combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.IntervalUpDown.Minimum = 1;
			this.IntervalUpDown.Maximum = 100000;
			// 
			// data range
			// 
			this.BarsBackRadioButton.Text = "Bars back:";
			this.BarsBackRadioButton.Checked = true;
			this.BarsBackRadioButton.Location = new System.Drawing.Point(12, y);
			this.BarsBackRadioButton.Size = new System.Drawing.Size(140, 21);
			this.BarsBackUpDown.Minimum = 1;
			this.BarsBackUpDown.Maximum = 1000000;
			this.BarsBackUpDown.Value = 200;
			this.BarsBackUpDown.Location = new System.Drawing.Point(160, y);
			this.BarsBackUpDown.Size = new System.Drawing.Size(100, 21);
			y += 27;
			this.DatesRadioButton.Text = "From date:";
			this.DatesRadioButton.Location = new System.Drawing.Point(12, y);
			this.DatesRadioButton.Size = new System.Drawing.Size(140, 21);
			this.FromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.FromDateTimePicker.Location = new System.Drawing.Point(160, y);
			this.FromDateTimePicker.Size = new System.Drawing.Size(100, 21);
			y += 27;
			this.ToDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			AddRow("End date:", this.ToDateTimePicker, ref y);
			this.ToDateTimePicker.Width = 100;
			this.RealTimeCheckBox.Text = "Real time";
			this.RealTimeCheckBox.Location = new System.Drawing.Point(12, y);
			this.RealTimeCheckBox.Size = new System.Drawing.Size(140, 21);
			y += 27;
			AddRow("Properties of:", this.PropertiesComboBox, ref y);
			this.PropertiesGrid.Location = new System.Drawing.Point(12, y);
			this.PropertiesGrid.Size = new System.Drawing.Size(408, 150);
			this.PropertiesGrid.ToolbarVisible = false;
			y += 158;
			// 
			// buttons
			// 
			this.OKButton.Text = "OK";
			this.OKButton.Location = new System.Drawing.Point(264, y);
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			this.CancelDialogButton.Text = "Cancel";
			this.CancelDialogButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelDialogButton.Location = new System.Drawing.Point(345, y);
			this.CancelDialogButton.Size = new System.Drawing.Size(75, 23);
			// 
			// SymbolPropertiesForm
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.BarsBackRadioButton, this.BarsBackUpDown, this.DatesRadioButton, this.FromDateTimePicker,
				this.RealTimeCheckBox, this.PropertiesGrid, this.OKButton, this.CancelDialogButton });
			this.AcceptButton = this.OKButton;
			this.CancelButton = this.CancelDialogButton;
			this.ClientSize = new System.Drawing.Size(432, y + 35);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "SymbolPropertiesForm";
			this.Text = "Symbol Properties";
		}

		/// <summary>
		/// Lays out one row: label at x 12, control at x 160 and 260 wide, rows 27 apart. For
		/// example, the first row has y 12, its label sits at 15, and the next row starts at 39.
		/// </summary>
		private void AddRow(string text, Control control, ref int y)
		{
			Label label = new Label();
			label.Text = text;
			label.Location = new System.Drawing.Point(12, y + 3);
			label.Size = new System.Drawing.Size(140, 18);
			control.Location = new System.Drawing.Point(160, y);
			control.Size = new System.Drawing.Size(260, 21);
			this.Controls.Add(label);
			this.Controls.Add(control);
			y += 27;
		}

		#region Data providers

		/// <summary>
		/// Only names go into the combo, never the instances. The held provider is selected by its
		/// name; if it is missing, the first item is selected, or -1 when the list is empty.
		/// Example: broker with no held broker gives index -1, then 0, which is "(none)".
		/// </summary>
		private static void Fill(ComboBox combo, string noneItem, DataProviders dataProviders, IDataProvider selected)
		{
			if (noneItem != null)
				combo.Items.Add(noneItem);
			for (int i = 0; dataProviders != null && i < dataProviders.Count; i++)
				combo.Items.Add(dataProviders[i].Name);
			int index = selected != null ? combo.Items.IndexOf(selected.Name) : -1;
			combo.SelectedIndex = index >= 0 ? index : (combo.Items.Count > 0 ? 0 : -1);
		}

		/// <summary>
		/// The provider chosen in the combo box: the one held when its name did not change, else a
		/// new one. Null for the "none" item.
		/// </summary>
		private static IDataProvider Chosen(ComboBox combo, DataProviders dataProviders, IDataProvider held)
		{
			string name = combo.SelectedItem as string;
			if (name == null || dataProviders == null || !dataProviders.Contains(name))
				return null;
			// Reusing the held instance keeps properties edited earlier. A changed name creates a
			// fresh instance with Create(null), and edits to the old one are dropped.
			if (held != null && held.Name == name)
				return held;
			return dataProviders[name].Create(null);
		}

		private void ProviderComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Choosing a data provider moves the real-time choice to the same name when the
			// real-time list has it. That change fires this handler again in a nested call, and
			// the outer call then reuses the instances the nested call created.
			if (sender == HistoricalComboBox && RealTimeComboBox.Items.Contains(HistoricalComboBox.SelectedItem))
				RealTimeComboBox.SelectedItem = HistoricalComboBox.SelectedItem;
			_historical = Chosen(HistoricalComboBox, DataProviders.AvailableHistoricalBarDataProviders, _historical);
			_real_time = Chosen(RealTimeComboBox, DataProviders.AvailableRealTimeBarDataProviders, _real_time);
			_broker = Chosen(BrokerComboBox, DataProviders.AvailableBrokers, _broker);

			// Rebuilt on every change: two entries for each chosen provider, up to six in all.
			// Selecting the first one fills the grid through
			// PropertiesComboBox_SelectedIndexChanged.
			PropertiesComboBox.Items.Clear();
			AddProperties("Data provider", _historical);
			AddProperties("Real-time provider", _real_time);
			AddProperties("Broker", _broker);
			if (PropertiesComboBox.Items.Count > 0)
				PropertiesComboBox.SelectedIndex = 0;
			else
				PropertiesGrid.SelectedObject = null;
		}

		/// <summary>
		/// ToString gives the text the combo box shows for an entry.
		/// </summary>
		private class PropertiesItem
		{
			public string Text;
			public object Properties;

			public override string ToString()
			{
				return Text;
			}
		}

		private void AddProperties(string role, IDataProvider dataProvider)
		{
			if (dataProvider == null)
				return;
			PropertiesComboBox.Items.Add(new PropertiesItem() { Text = role + " (" + dataProvider.Name + "): global", Properties = dataProvider.GlobalProperties });
			PropertiesComboBox.Items.Add(new PropertiesItem() { Text = role + " (" + dataProvider.Name + "): private", Properties = dataProvider.PrivateProperties });
		}

		private void PropertiesComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			PropertiesItem item = PropertiesComboBox.SelectedItem as PropertiesItem;
			PropertiesGrid.SelectedObject = item != null ? item.Properties : null;
		}

		/// <summary>
		/// Tells the caller only that some value changed, not which provider it belongs to.
		/// </summary>
		private void PropertiesGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			_data_providers_properties_has_been_changed = true;
		}

		/// <summary>
		/// Replaces the providers of the symbol properties by new ones of the same kinds, with the
		/// same global and private properties, ready to be started.
		/// </summary>
		public void InitializeDataProviders()
		{
			SymbolProperties old = _symbol_properties;
			if (old == null)
				return;

			// A new object is built rather than changing the old one, so code still holding the
			// old object keeps the old providers.
			_symbol_properties = new SymbolProperties()
			{
				Instrument = old.Instrument,
				HistoricalBarDataProvider = (IHistoricalBarDataProvider)Renew(old.HistoricalBarDataProvider, DataProviders.AvailableHistoricalBarDataProviders),
				RealTimeBarDataProvider = (IRealTimeBarDataProvider)Renew(old.RealTimeBarDataProvider, DataProviders.AvailableRealTimeBarDataProviders),
				Broker = (IBroker)Renew(old.Broker, DataProviders.AvailableBrokers),
				HistoricalSymbolName = old.HistoricalSymbolName,
				RealTimeSymbolName = old.RealTimeSymbolName,
				BrokerSymbolName = old.BrokerSymbolName,
				BarType = old.BarType,
				IntervalMultiplier = old.IntervalMultiplier,
				BarVolumeType = old.BarVolumeType
			};
		}

		private static IDataProvider Renew(IDataProvider dataProvider, DataProviders dataProviders)
		{
			if (dataProvider == null)
				return null;
			// The provider is looked up by name in the list of its own kind.
			IDataProvider renewed = dataProviders[dataProvider.Name].Create(null);
			MemoryStream stream = new MemoryStream();
			if (dataProvider.SaveGlobalProperties(stream))
				renewed.LoadGlobalProperties(new MemoryStream(stream.ToArray()));
			// A fresh stream keeps the private properties from following the global bytes.
			stream = new MemoryStream();
			if (dataProvider.SavePrivateProperties(stream))
				renewed.LoadPrivateProperties(new MemoryStream(stream.ToArray()));
			return renewed;
		}

		#endregion

		private void OKButton_Click(object sender, EventArgs e)
		{
			string symbol = SymbolTextBox.Text.Trim();
			// Blank or whitespace symbols are refused. DialogResult stays unset, so the dialog
			// stays open.
			if (_historical == null || symbol.Length == 0)
			{
				MessageBox.Show(this, "Choose a data provider and enter a symbol.", Text);
				return;
			}

			Instrument instrument = _symbol_properties != null ? _symbol_properties.Instrument : null;
			// The old instrument is kept only while the symbol is unchanged. Otherwise a new stock
			// is made whose session runs from Sunday 0:00 to Saturday 23:59 in universal time.
			if (instrument == null || instrument.SymbolName != symbol)
			{
				Calendar calendar = new Calendar(new TradingSessionCollection(new TradingSession[] {
					new TradingSession(UniversalTimeZone, DayOfWeek.Sunday, 0, 0, DayOfWeek.Saturday, 23, 59) }), UniversalTimeZone);
				instrument = new Stock(symbol, symbol, symbol, null, null, new Exchange("Local", "Local", UniversalTimeZone, calendar), calendar,
					0.01, 0.01, 1, InstrumentPriceScale.CreatePriceScale(InstrumentPriceScaleType.Scale_AsIs));
			}

			BarType barType = (BarType)BarTypeComboBox.SelectedItem;
			_symbol_properties = new SymbolProperties()
			{
				Instrument = instrument,
				HistoricalBarDataProvider = (IHistoricalBarDataProvider)_historical,
				RealTimeBarDataProvider = _real_time as IRealTimeBarDataProvider,
				Broker = _broker as IBroker,
				HistoricalSymbolName = SymbolName(HistoricalSymbolTextBox, symbol),
				RealTimeSymbolName = SymbolName(RealTimeSymbolTextBox, symbol),
				BrokerSymbolName = SymbolName(BrokerSymbolTextBox, symbol),
				BarType = barType,
				IntervalMultiplier = (int)IntervalUpDown.Value,
				BarVolumeType = (BarVolumeType)VolumeTypeComboBox.SelectedItem
			};
			// Both ranges end on the To date with its time of day dropped. The bars-back range
			// counts BarsBackUpDown bars back from that date, and the dates range starts at the
			// From date.
			if (BarsBackRadioButton.Checked)
				_instrument_data_range = new InstrumentDataRange(instrument.Calendar, instrument.TimeZone, ToDateTimePicker.Value.Date, (int)BarsBackUpDown.Value, RealTimeCheckBox.Checked, barType);
			else
				_instrument_data_range = new InstrumentDataRange(instrument.Calendar, instrument.TimeZone, FromDateTimePicker.Value.Date, ToDateTimePicker.Value.Date, RealTimeCheckBox.Checked, barType);
			// The id is looked up by the trimmed symbol and replaces the one passed to the
			// constructor.
			_instrument_id = PlatformDataBase.GetInstrumentID(symbol);

			// Setting DialogResult closes the modal dialog with OK.
			DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		/// <summary>
		/// A blank box falls back to the main symbol. For example, "  " with symbol "ABC" gives
		/// "ABC".
		/// </summary>
		private static string SymbolName(TextBox textBox, string symbol)
		{
			return textBox.Text.Trim().Length > 0 ? textBox.Text.Trim() : symbol;
		}

		#region Properties

		/// <summary>
		/// Read after the dialog closes; after Cancel these return the constructor's values.
		/// </summary>
		public SymbolProperties SymbolProperties
		{
			get { return _symbol_properties; }
		}

		public InstrumentDataRange InstrumentDataRange
		{
			get { return _instrument_data_range; }
		}

		public int InstrumentID
		{
			get { return _instrument_id; }
		}

		public bool DataProvidersPropertiesHasBeenChanged
		{
			get { return _data_providers_properties_has_been_changed; }
		}

		#endregion
	}
}
