/*
 * Runs a Windows Forms test bench that loads price bars for one instrument, follows them in real
 * time and can trade through a broker. A symbol-properties dialog supplies the instrument, data
 * range and providers. InitDataProviders then wires the historical provider, an optional real-time
 * provider and a broker into this form's handlers and the RunningDataProviders registry.
 * StartDataProviders serves bars from DataStorage when they are cached and asks the provider
 * otherwise. Delivered bars pass through OnBarsLoaded on the UI thread, which trims and merges
 * them, hands them to the real-time provider and fills the results list. Each load runs
 * ShutDownCurrentDataProviders, InitDataProviders and StartDataProviders in that order, all
 * sharing the _current_* fields and InstrumentBars.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using melretix;
using System.Threading;
using melretix.Collections;
using talmeZa;
using talmeZa.Data;
using talmeZa.Data.Collections;
using talmeZa.Data.Providers;
using talmeZa.UserInterface;
using talmeZa.Instruments;
using talmeZa.Trading;
using drameNo.DataBase;
using drameNo.StatusBar;
using drameNo.Data;


namespace DataProvidersTest
{
	public class DataProvidersTestMainForm : System.Windows.Forms.Form
	{
		
		#region Fields:
		
		/// <summary>
		/// Set by Update Bars and cleared by Load Bars. While true, LoadFromCache answers nothing,
		/// so the provider downloads. The flag is handed to StoreBars and reset after the first
		/// non-empty save.
		/// </summary>
		private bool ForceUpdate = false;
		
		#region Designer
		
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TextBox RealTimeResultsTextBox;
		private System.Windows.Forms.TextBox OutputTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView ResultsListView;
		private System.Windows.Forms.Button SymbolPropertiesButton;
		private System.Windows.Forms.Button ShutDownButton;
		private System.Windows.Forms.Button LoadBarsButton;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button UpdateBarsButton;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Panel TradingInterfacePanel;
		private System.Windows.Forms.StatusBar StatusBar;
		private System.Windows.Forms.TextBox BrokerOutputTextBox;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Button ClearCachedBarsButton;
		
		
		/// <summary>
		/// Designer component container, disposed in Dispose; null when the designer adds no
		/// components.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion
		
		/// <summary>
		/// Set by InitDataProviders. ShutDownHistoricalDataProvider clears it once bars arrive,
		/// unless the same object also serves real time.
		/// </summary>
		private IHistoricalBarDataProvider _current_data_provider = null;
		/// <summary>
		/// Can be the very same object as _current_data_provider, so every wiring and shutdown step
		/// compares the two by reference.
		/// </summary>
		private IRealTimeBarDataProvider _current_real_time_data_provider = null;
		/// <summary>
		/// Wired only when the data range is real time; given to TradingInterface at the end of
		/// StartDataProviders.
		/// </summary>
		private IBroker _current_broker = null;
		/// <summary>
		/// Its Control is hosted in TradingInterfacePanel; its Broker is set after a start and
		/// reset to null on shutdown.
		/// </summary>
		private SimpleTradingInterface TradingInterface = new SimpleTradingInterface();
		
		/// <summary>
		/// Selection from SymbolPropertiesForm; Load Bars stays disabled while this or the data
		/// range is null.
		/// </summary>
		private SymbolProperties _current_symbol_properties=null;
		private talmeZa.Instruments.InstrumentDataRange _current_instrument_data_range=null;
		/// <summary>
		/// Local storage id for DataStorage calls; -1 means none, which keeps Clear Cached Bars
		/// disabled.
		/// </summary>
		private int _current_local_instrument_id=-1;
		/// <summary>
		/// Backing field of InstrumentBars; assign through the property so the button states
		/// follow.
		/// </summary>
		private BarCollection _instrument_bars=null;
		
		#endregion
		
		
		#region Constructors and Setup:
		
		/// <summary>
		/// InitializeComponent must run first, because the following steps use the panel and status
		/// bar it creates.
		/// </summary>
		public DataProvidersTestMainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		
			
			 // The trading UI must be built before its Control is read on the next line.
			 this.TradingInterface.CreateUserInterface();
			 TradingInterfacePanel.Controls.Add(this.TradingInterface.Control);
			 // The trading controls stay disabled until LoadBarsButton_Click finds a broker on a
			 // real-time range.
			 set_controls_enabled_flag(TradingInterfacePanel.Controls,false);
			 
			DataProviders.Populate();
			 
			 //Initialize status bar
			 StatusBar.Panels.Add(new StatusBarPanel() { AutoSize=StatusBarPanelAutoSize.Spring} );
			 // The spring panel added before it takes the spare width, which pushes the
			 // connections panel to the right end of the bar.
			 StatusBar.Panels.Add(new ConnectionsStatusBarPanel(StatusBar));	 
			 StatusBar.ShowPanels = true;
			 // When the application context shuts down, Current_Shutdown stops the registered
			 // providers.
			 melretix.Application.Framework.UserApplicationContext.Current.Shutdown+=new EventHandler(Current_Shutdown);
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Designer-generated layout. Shut Down, Load Bars, Update Bars and Clear Cached Bars start
		/// disabled and are enabled by update_buttons_state. The three 8x8 picture boxes form a
		/// colour legend: the window-colour box is labelled Loaded, the Gainsboro box Updated and
		/// the red box Invalid. These match the row colours set in
		/// FillRequestResultsListViewWithBars.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.label4 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.RealTimeResultsTextBox = new System.Windows.Forms.TextBox();
			this.OutputTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.ResultsListView = new System.Windows.Forms.ListView();
			this.SymbolPropertiesButton = new System.Windows.Forms.Button();
			this.ShutDownButton = new System.Windows.Forms.Button();
			this.LoadBarsButton = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.UpdateBarsButton = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label6 = new System.Windows.Forms.Label();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.BrokerOutputTextBox = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.TradingInterfacePanel = new System.Windows.Forms.Panel();
			this.StatusBar = new System.Windows.Forms.StatusBar();
			this.ClearCachedBarsButton = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(608, 502);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this.pictureBox1);
			this.tabPage1.Controls.Add(this.RealTimeResultsTextBox);
			this.tabPage1.Controls.Add(this.OutputTextBox);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.ResultsListView);
			this.tabPage1.Controls.Add(this.SymbolPropertiesButton);
			this.tabPage1.Controls.Add(this.ShutDownButton);
			this.tabPage1.Controls.Add(this.ClearCachedBarsButton);
			this.tabPage1.Controls.Add(this.LoadBarsButton);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.UpdateBarsButton);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.label5);
			this.tabPage1.Controls.Add(this.pictureBox2);
			this.tabPage1.Controls.Add(this.label6);
			this.tabPage1.Controls.Add(this.pictureBox3);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(600, 476);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Data";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// label4
			// 
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label4.Location = new System.Drawing.Point(499, 57);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 23);
			this.label4.TabIndex = 0x1C;
			this.label4.Text = "Updated";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.BackColor = System.Drawing.Color.Gainsboro;
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox1.Location = new System.Drawing.Point(490, 65);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(8, 8);
			this.pictureBox1.TabIndex = 0x19;
			this.pictureBox1.TabStop = false;
			// 
			// RealTimeResultsTextBox
			// 
			this.RealTimeResultsTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.RealTimeResultsTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.RealTimeResultsTextBox.Location = new System.Drawing.Point(11, 265);
			this.RealTimeResultsTextBox.Name = "RealTimeResultsTextBox";
			this.RealTimeResultsTextBox.ReadOnly = true;
			this.RealTimeResultsTextBox.Size = new System.Drawing.Size(581, 20);
			this.RealTimeResultsTextBox.TabIndex = 0x17;
			// 
			// OutputTextBox
			// 
			this.OutputTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.OutputTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.OutputTextBox.Location = new System.Drawing.Point(11, 314);
			this.OutputTextBox.Multiline = true;
			this.OutputTextBox.Name = "OutputTextBox";
			this.OutputTextBox.ReadOnly = true;
			this.OutputTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.OutputTextBox.Size = new System.Drawing.Size(581, 131);
			this.OutputTextBox.TabIndex = 0x12;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 57);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 23);
			this.label1.TabIndex = 0x13;
			this.label1.Text = "Request Results";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ResultsListView
			// 
			this.ResultsListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ResultsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.ResultsListView.Location = new System.Drawing.Point(11, 83);
			this.ResultsListView.Name = "ResultsListView";
			this.ResultsListView.Size = new System.Drawing.Size(581, 153);
			this.ResultsListView.TabIndex = 0x11;
			this.ResultsListView.UseCompatibleStateImageBehavior = false;
			this.ResultsListView.View = System.Windows.Forms.View.Details;
			// 
			// SymbolPropertiesButton
			// 
			this.SymbolPropertiesButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.SymbolPropertiesButton.Location = new System.Drawing.Point(6, 6);
			this.SymbolPropertiesButton.Name = "SymbolPropertiesButton";
			this.SymbolPropertiesButton.Size = new System.Drawing.Size(120, 23);
			this.SymbolPropertiesButton.TabIndex = 13;
			this.SymbolPropertiesButton.Text = "Symbol Properties";
			this.SymbolPropertiesButton.Click += new System.EventHandler(this.SymbolPropertiesButton_Click);
			// 
			// ShutDownButton
			// 
			this.ShutDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ShutDownButton.Enabled = false;
			this.ShutDownButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ShutDownButton.Location = new System.Drawing.Point(472, 6);
			this.ShutDownButton.Name = "ShutDownButton";
			this.ShutDownButton.Size = new System.Drawing.Size(120, 23);
			this.ShutDownButton.TabIndex = 0x10;
			this.ShutDownButton.Text = "Shut Down";
			this.ShutDownButton.Click += new System.EventHandler(this.ShutDownButton_Click);
			// 
			// LoadBarsButton
			// 
			this.LoadBarsButton.Enabled = false;
			this.LoadBarsButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.LoadBarsButton.Location = new System.Drawing.Point(132, 5);
			this.LoadBarsButton.Name = "LoadBarsButton";
			this.LoadBarsButton.Size = new System.Drawing.Size(120, 23);
			this.LoadBarsButton.TabIndex = 15;
			this.LoadBarsButton.Text = "Load Bars";
			this.LoadBarsButton.Click += new System.EventHandler(this.LoadBarsButton_Click);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label2.Location = new System.Drawing.Point(8, 288);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 23);
			this.label2.TabIndex = 0x15;
			this.label2.Text = "Output";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// UpdateBarsButton
			// 
			this.UpdateBarsButton.Enabled = false;
			this.UpdateBarsButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.UpdateBarsButton.Location = new System.Drawing.Point(132, 30);
			this.UpdateBarsButton.Name = "UpdateBarsButton";
			this.UpdateBarsButton.Size = new System.Drawing.Size(120, 23);
			this.UpdateBarsButton.TabIndex = 14;
			this.UpdateBarsButton.Text = "Update Bars";
			this.UpdateBarsButton.Click += new System.EventHandler(this.UpdateBarsButton_Click);
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label3.Location = new System.Drawing.Point(8, 239);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 23);
			this.label3.TabIndex = 0x14;
			this.label3.Text = "Real Time Results";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.Location = new System.Drawing.Point(556, 57);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 23);
			this.label5.TabIndex = 0x1D;
			this.label5.Text = "Invalid";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox2.BackColor = System.Drawing.Color.Red;
			this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox2.Location = new System.Drawing.Point(547, 65);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(8, 8);
			this.pictureBox2.TabIndex = 0x18;
			this.pictureBox2.TabStop = false;
			// 
			// label6
			// 
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Location = new System.Drawing.Point(448, 57);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 23);
			this.label6.TabIndex = 0x1B;
			this.label6.Text = "Loaded";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox3.BackColor = System.Drawing.SystemColors.Window;
			this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBox3.Location = new System.Drawing.Point(439, 65);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(8, 8);
			this.pictureBox3.TabIndex = 0x1A;
			this.pictureBox3.TabStop = false;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.BrokerOutputTextBox);
			this.tabPage2.Controls.Add(this.label7);
			this.tabPage2.Controls.Add(this.TradingInterfacePanel);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(600, 476);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Trading";
			// 
			// BrokerOutputTextBox
			// 
			this.BrokerOutputTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.BrokerOutputTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.BrokerOutputTextBox.Location = new System.Drawing.Point(3, 339);
			this.BrokerOutputTextBox.Multiline = true;
			this.BrokerOutputTextBox.Name = "BrokerOutputTextBox";
			this.BrokerOutputTextBox.ReadOnly = true;
			this.BrokerOutputTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.BrokerOutputTextBox.Size = new System.Drawing.Size(594, 131);
			this.BrokerOutputTextBox.TabIndex = 0x20;
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label7.Location = new System.Drawing.Point(6, 313);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 23);
			this.label7.TabIndex = 0x21;
			this.label7.Text = "Output";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TradingInterfacePanel
			// 
			this.TradingInterfacePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.TradingInterfacePanel.Location = new System.Drawing.Point(3, 3);
			this.TradingInterfacePanel.Name = "TradingInterfacePanel";
			this.TradingInterfacePanel.Size = new System.Drawing.Size(594, 307);
			this.TradingInterfacePanel.TabIndex = 0x1F;
			// 
			// StatusBar
			// 
			this.StatusBar.Location = new System.Drawing.Point(0, 520);
			this.StatusBar.Name = "StatusBar";
			this.StatusBar.Size = new System.Drawing.Size(632, 22);
			this.StatusBar.TabIndex = 0x17;
			// 
			// ClearCachedBarsButton
			// 
			this.ClearCachedBarsButton.Enabled = false;
			this.ClearCachedBarsButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ClearCachedBarsButton.Location = new System.Drawing.Point(258, 6);
			this.ClearCachedBarsButton.Name = "ClearCachedBarsButton";
			this.ClearCachedBarsButton.Size = new System.Drawing.Size(120, 23);
			this.ClearCachedBarsButton.TabIndex = 15;
			this.ClearCachedBarsButton.Text = "Clear Cached Bars";
			this.ClearCachedBarsButton.Click += new System.EventHandler(this.ClearCachedBarsButton_Click);
			// 
			// DataProvidersTestMainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(632, 542);
			this.Controls.Add(this.StatusBar);
			this.Controls.Add(this.tabControl1);
			this.MinimumSize = new System.Drawing.Size(640, 500);
			this.Name = "DataProvidersTestMainForm";
			this.Text = "Data Providers Test";
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	
		#region Properties:

		/// <summary>
		/// Recomputes every button from the current fields. Load needs symbol properties and a
		/// range; Update also needs bars held; Shut Down needs a historical provider; Clear needs a
		/// local id of 0 or more.
		/// </summary>
		private void update_buttons_state()
		{
			bool flg = _current_symbol_properties!=null && _current_instrument_data_range!=null;
			LoadBarsButton.Enabled = flg;
			UpdateBarsButton.Enabled = flg && InstrumentBars!=null;
			// Because OnBarsLoaded releases a separate historical provider before it assigns
			// InstrumentBars, this usually turns false once bars have arrived.
			ShutDownButton.Enabled = _current_data_provider!=null;
			ClearCachedBarsButton.Enabled = _current_local_instrument_id >=0;
		}



		#endregion


		#region Methods:

		/// <summary>
		/// Detaches the eight handlers that InitDataProviders attached, begins the provider's
		/// shutdown, unregisters it, disposes it when it is IDisposable, and clears the field. It
		/// does nothing when no provider is held.
		/// </summary>
		private void ShutDownHistoricalDataProvider(bool disconnect)
		{
			IHistoricalBarDataProvider idp = _current_data_provider;
			if (idp!=null)
			{
				// Removal works with fresh delegate instances, because delegates compare equal
				// when their target and method match.
				idp.Error -= new ErrorEventHandler( this.CurrentDataProvider_Error );
				idp.ConnectionError -= new ConnectionErrorEventHandler( this.CurrentDataProvider_ConnectionError );
				idp.Message -= new MessageEventHandler( this.CurrentDataProvider_Message );
				idp.NewBars -= new NewBarsEventHandler( this.CurrentDataProvider_NewBars );
				idp.LoadFromCache -= new LoadFromCacheEventHandler(this.CurrentDataProvider_LoadFromCache);
				idp.SaveToCache -= new SaveToCacheEventHandler(this.CurrentDataProvider_SaveToCache);
				idp.SaveIntervalToCache -= new SaveToCacheEventHandler(this.CurrentDataProvider_SaveIntervalToCache);
				idp.PropertyChanged -= new EventHandler( this.CurrentDataProvider_PropertyChanged );
				idp.BeginShutdown();
				RunningDataProviders.UnRegister(idp);
				if (idp is IDisposable)
					((IDisposable) idp).Dispose();
				idp=null;
				// Clearing the field makes later calls do nothing and lets update_buttons_state
				// disable Shut Down.
				_current_data_provider = null;
			}
		}


		/// <summary>
		/// Releases the data provider, the real-time provider and the broker and disables the trading
		/// controls; fields are cleared even when nothing was held.
		/// </summary>
		private void ShutDownCurrentDataProviders()
		{
			// Snapshots the fields first; they are set to null only after all releases are done.
			IRealTimeBarDataProvider rtbdp = _current_real_time_data_provider;
			IBroker b = _current_broker;
			// When the real-time provider is the same object as the historical provider, only its
			// real-time handlers are removed here. Its shared handlers are removed, and it is shut
			// down and disposed, by ShutDownHistoricalDataProvider, called here.
			bool close_rt = (rtbdp!=null && !ReferenceEquals(_current_data_provider, rtbdp));
			if (rtbdp!=null)
			{
				if (close_rt)
				{
					rtbdp.Error -= new ErrorEventHandler( CurrentDataProvider_Error );
					rtbdp.ConnectionError -= new ConnectionErrorEventHandler( CurrentDataProvider_ConnectionError );
					rtbdp.Message -= new MessageEventHandler( CurrentDataProvider_Message );
					rtbdp.PropertyChanged -= new EventHandler( CurrentDataProvider_PropertyChanged );
				}
				// Handlers that only real-time providers raise are removed in both cases, shared
				// object or not.
				rtbdp.NewTrade -= new NewTradeEventHandler( CurrentRealTimeDataProvider_NewTrade );
				rtbdp.UpdateLastBar -= new UpdateBarHandler( this.CurrentRealTimeDataProvider_UpdateLastBar );
				rtbdp.UpdateHistoricalBars-= new EventHandler( this.CurrentRealTimeDataProvider_UpdateHistoricalBars );
				if (close_rt)
				{
					rtbdp.BeginShutdown();
				}
				RunningDataProviders.UnRegister(rtbdp);
				if (close_rt && rtbdp is IDisposable)
					((IDisposable) rtbdp).Dispose();
				rtbdp=null;
			}
			// The historical provider goes after the real-time one, so a shared object is shut
			// down and disposed only once, here.
			ShutDownHistoricalDataProvider(false);
			if (b!=null)
			{
				b.Error -= new ErrorEventHandler( CurrentBroker_Error );
				b.ConnectionError -= new ConnectionErrorEventHandler( CurrentBroker_ConnectionError );
				b.Message -= new MessageEventHandler( CurrentBroker_Message );
				// The broker was attached to the data-provider PropertyChanged handler, so that
				// same handler is removed here.
				b.PropertyChanged -= new EventHandler( CurrentDataProvider_PropertyChanged );
				b.OrderStatusChanged -= new OrderEventHandler( Broker_OrderStatusChanged );
				b.BeginShutdown();
				RunningDataProviders.UnRegister(b);
				if (b is IDisposable)
					((IDisposable) b).Dispose();
				b = null;
			}
			_current_real_time_data_provider = null;
			_current_broker = null;
			TradingInterface.Broker = null;
			// Disables the trading controls recursively until the next real-time load with a
			// broker enables them.
			set_controls_enabled_flag(TradingInterface.Control.Controls, false);
		}


		/// <summary>
		/// Builds a SymbolPropertiesForm without showing it, only to create the providers from the
		/// current selection. If the form returns no symbol properties, nothing is wired. The
		/// real-time provider comes from the properties, or else from the historical provider cast
		/// to IRealTimeBarDataProvider. The broker is wired only for a real-time range.
		/// </summary>
		private void InitDataProviders()
		{
			SymbolPropertiesForm spf = new SymbolPropertiesForm(_current_symbol_properties, _current_instrument_data_range, _current_local_instrument_id);
			spf.InitializeDataProviders();
			this._current_symbol_properties = spf.SymbolProperties;
			if (this._current_symbol_properties!=null)
			{
				this._current_instrument_data_range = spf.InstrumentDataRange;
				// Assumes a range comes with the properties; RealTime is read without a null
				// check.
				bool real_time = this._current_instrument_data_range.RealTime;
				
				_current_data_provider = this._current_symbol_properties.HistoricalBarDataProvider;
				if (_current_data_provider!=null)
				{
					// AppMainForm gives the provider this form as its main form.
					_current_data_provider.AppMainForm = this;
					_current_data_provider.Error += new ErrorEventHandler( CurrentDataProvider_Error );
					_current_data_provider.ConnectionError += new ConnectionErrorEventHandler( CurrentDataProvider_ConnectionError );
					_current_data_provider.Message += new MessageEventHandler( CurrentDataProvider_Message );
					_current_data_provider.NewBars += new NewBarsEventHandler( CurrentDataProvider_NewBars );
					_current_data_provider.LoadFromCache += new LoadFromCacheEventHandler(this.CurrentDataProvider_LoadFromCache);
					_current_data_provider.SaveToCache += new SaveToCacheEventHandler(this.CurrentDataProvider_SaveToCache);
					_current_data_provider.SaveIntervalToCache += new SaveToCacheEventHandler(this.CurrentDataProvider_SaveIntervalToCache);
					_current_data_provider.PropertyChanged += new EventHandler( CurrentDataProvider_PropertyChanged );
					RunningDataProviders.Register(_current_data_provider, FindForm());
				}

				if (real_time)
				{
					_current_real_time_data_provider = this._current_symbol_properties.RealTimeBarDataProvider;
					if (_current_real_time_data_provider==null)
						_current_real_time_data_provider = _current_data_provider as IRealTimeBarDataProvider;
					if (_current_real_time_data_provider!=null && _current_real_time_data_provider!=null)
					{
						// A shared object already got the common handlers and registration above,
						// so it is given only the real-time handlers below.
						if (!object.ReferenceEquals(this._current_real_time_data_provider, this._current_data_provider))
						{
							_current_real_time_data_provider.AppMainForm = this;
							_current_real_time_data_provider.Error += new ErrorEventHandler( CurrentDataProvider_Error );
							_current_real_time_data_provider.ConnectionError += new ConnectionErrorEventHandler( CurrentDataProvider_ConnectionError );
							_current_real_time_data_provider.Message += new MessageEventHandler( CurrentDataProvider_Message );
							_current_real_time_data_provider.PropertyChanged += new EventHandler( CurrentDataProvider_PropertyChanged );
							RunningDataProviders.Register(_current_real_time_data_provider, FindForm());
						}
						_current_real_time_data_provider.NewTrade += new NewTradeEventHandler( CurrentRealTimeDataProvider_NewTrade );
						_current_real_time_data_provider.UpdateLastBar += new UpdateBarHandler( this.CurrentRealTimeDataProvider_UpdateLastBar );
						_current_real_time_data_provider.UpdateHistoricalBars += new EventHandler( this.CurrentRealTimeDataProvider_UpdateHistoricalBars );
					}

					// Both callers run ShutDownCurrentDataProviders first, which leaves
					// _current_broker null, so any non-null broker gets wired here.
					if (!object.ReferenceEquals(this._current_broker, this._current_symbol_properties.Broker))
					{
						_current_broker = 	this._current_symbol_properties.Broker;
						if (_current_broker!=null)
						{
							_current_broker.AppMainForm = this;
							_current_broker.Error += new ErrorEventHandler( CurrentBroker_Error );
							_current_broker.ConnectionError += new ConnectionErrorEventHandler( CurrentBroker_ConnectionError );
							_current_broker.Message += new MessageEventHandler( CurrentBroker_Message );
							_current_broker.PropertyChanged += new EventHandler( CurrentDataProvider_PropertyChanged );
							_current_broker.OrderStatusChanged +=new OrderEventHandler(Broker_OrderStatusChanged);
							RunningDataProviders.Register(_current_broker, FindForm());
						}
					}
				}
			}
		}

		/// <summary>
		/// Raised by the broker, possibly off the UI thread; WriteBrokerOutputText marshals the
		/// line.
		/// </summary>
		private void Broker_OrderStatusChanged(BrokerTradeOrder order)
		{
			WriteBrokerOutputText("\r\nOrder " + order.ToString() + " status: " + order.StatusString);
		}

		private delegate void WriteOutputTextDelegate(string text);
		/// <summary>
		/// Appends text to the output box on the UI thread. Calls from other threads are re-posted
		/// with BeginInvoke and do not wait. Once the form is disposed the text is dropped.
		/// </summary>
		private void WriteOutputText(string text)
		{
			if (IsDisposed) return;
			
			if (! InvokeRequired)
			{
				lock (this)
				{
					OutputTextBox.AppendText(text);
				}
			}
			else
			{
				BeginInvoke(new WriteOutputTextDelegate(WriteOutputText), new object[] { text });
			}
		}
		
		private delegate void WriteBrokerOutputTextDelegate(string text);
		/// <summary>
		/// Same marshalling as WriteOutputText, but writes to the broker output box.
		/// </summary>
		private void WriteBrokerOutputText(string text)
		{
			if (! InvokeRequired)
			{
				if (IsDisposed) return;
				
				lock (this)
				{
					BrokerOutputTextBox.AppendText(text);
				}
			}
			else
			{
				if (IsDisposed) return;
				
				BeginInvoke(new WriteBrokerOutputTextDelegate(WriteBrokerOutputText), new object[] { text });
			}
		}

		/// <summary>
		/// Expects InitDataProviders to have set the symbol properties, the range and the
		/// historical provider; they are dereferenced without checks. It points every provider at
		/// the instrument, starts the real-time provider and the broker, then fills the bars from
		/// cache or from the provider.
		/// </summary>
		private void StartDataProviders()
		{
			bool real_time = this._current_instrument_data_range.RealTime;
				
			OutputTextBox.Text += "Waiting for data...\r\n";
				
			talmeZa.Instruments.InstrumentDataRange idr = this._current_instrument_data_range;
            
			_current_data_provider.SetInstrument(_current_symbol_properties.Instrument, _current_symbol_properties.HistoricalSymbolName);
			_current_data_provider.SetRealTime(real_time);
            
            if (real_time)
            {
            	// A separate real-time provider gets its own symbol name, request and Start. A
            	// shared one gets only the request, because it is the historical provider
            	// configured above.
            	if (_current_real_time_data_provider!=null && !object.ReferenceEquals(_current_real_time_data_provider, _current_data_provider))
            	{
					_current_real_time_data_provider.SetInstrument(_current_symbol_properties.Instrument, _current_symbol_properties.RealTimeSymbolName);
					_current_real_time_data_provider.RequestRealTimeBarData(idr, _current_symbol_properties.BarType, _current_symbol_properties.IntervalMultiplier, _current_symbol_properties.BarVolumeType, true);
                    _current_real_time_data_provider.SetRealTime(real_time);
	                if (! _current_real_time_data_provider.Start())
	                {
	                    CurrentDataProvider_Error(this, new ErrorEventArgs("Couldn't start data provider"));
	                }
            	}
            	else if (_current_real_time_data_provider!=null)
            		_current_real_time_data_provider.RequestRealTimeBarData(idr, _current_symbol_properties.BarType, _current_symbol_properties.IntervalMultiplier, _current_symbol_properties.BarVolumeType, true);
                
				if (_current_broker!=null)
				{
					_current_broker.SetInstrument(_current_symbol_properties.Instrument, _current_symbol_properties.BrokerSymbolName);
					// A broker start failure is reported through the data-provider error handler,
					// so it appears in OutputTextBox, not in the broker box.
					_current_broker.RequestBrokerage(true);
	                if (! _current_broker.Start())
	                {
	                    CurrentDataProvider_Error(this, new ErrorEventArgs("Couldn't start broker"));
	                }
				}
			}

            // Created unsignaled and passed to LoadBarsAtLeft as its event argument.
            AutoResetEvent ev = new AutoResetEvent(false);
            _current_data_provider = this._current_symbol_properties.HistoricalBarDataProvider;
           	bool isInCache=false;
            BarCollection loadedBars=null;
			// The cache is read only when no bars are held. Load Bars nulls InstrumentBars first,
			// but Update Bars keeps it. An update therefore leaves loadedBars null and always
			// takes the request branch.
			if (InstrumentBars == null)
				try
				{
					loadedBars = DataStorage.LoadBarsAtLeft(_current_local_instrument_id, this._current_symbol_properties.Instrument, _current_symbol_properties.BarType, _current_symbol_properties.IntervalMultiplier, idr.EndDate, idr, out isInCache, true, 0, true, ev);
				}catch (Exception ex)
				{
					OutputTextBox.Text += "Error:\r\n" + ex.Message + "\r\n\r\n";
				}
			if (!isInCache || loadedBars == null)
			{
	            _current_data_provider.RequestHistoricalBarData(idr, _current_symbol_properties.BarType, _current_symbol_properties.IntervalMultiplier, _current_symbol_properties.BarVolumeType);
			}
			else
			{
				_current_data_provider.SetHistoricalBars(this.InstrumentBars, isInCache);
				// Runs synchronously on the UI thread and may clear _current_data_provider. The
				// short-circuit in the next test keeps Start from being called on it after a cache
				// hit.
				OnBarsLoaded(loadedBars);
			}
			// The historical provider is started whenever history was requested from it; cached
			// bars are delivered directly through OnBarsLoaded.
			if ((!isInCache || loadedBars == null) && !this._current_data_provider.Start())
			{
				CurrentDataProvider_Error(this, new ErrorEventArgs("Couldn't start data provider"));
			}
			// Broker may be null here, which leaves the trading interface without one.
			TradingInterface.Broker=_current_broker;
		}



		#region IHistoricalBarDataProvider Events:

		/// <summary>
		/// Lets the provider ask the form for stored bars. Nothing is answered while ForceUpdate is
		/// set. With JustReturnEndTime only e.BarsAtLeftEndTime is filled, and no bars are
		/// returned. Offline mode loads leftward from EndTime with LoadBarsAtLeft. Storage
		/// exceptions are swallowed and leave e.LoadedBars unset.
		/// </summary>
		private void CurrentDataProvider_LoadFromCache(object sender, LoadFromCacheEventArgs e)
		{
			if (!ForceUpdate)
			{
				bool isInCache = false;
				BarCollection loadedBars = null;
				try 
				{
					if (e.JustReturnEndTime)
					{
						DataStorage.LoadLastDataInterval(this._current_local_instrument_id, _current_symbol_properties.Instrument, _current_symbol_properties.BarType, _current_symbol_properties.IntervalMultiplier, e.EndTime, this._current_instrument_data_range, out isInCache, false, e.BarsAlreadyLoaded, e.LoadOnlyIfAllBarsExist, e.ShutdownEvent, true, out e.BarsAtLeftEndTime);
					}
					else if (!e.OfflineMode)
					{
						// A provider loading back from EndTime gets the bars of the delivered
						// interval that reaches it, or none, and downloads.
						loadedBars = DataStorage.LoadLastDataInterval(this._current_local_instrument_id, _current_symbol_properties.Instrument, _current_symbol_properties.BarType, _current_symbol_properties.IntervalMultiplier, e.EndTime, this._current_instrument_data_range, out isInCache, true, e.BarsAlreadyLoaded, e.LoadOnlyIfAllBarsExist, e.ShutdownEvent, false, out e.BarsAtLeftEndTime);
					}
					else
					{
						loadedBars = DataStorage.LoadBarsAtLeft(this._current_local_instrument_id, _current_symbol_properties.Instrument, _current_symbol_properties.BarType, _current_symbol_properties.IntervalMultiplier, e.EndTime, this._current_instrument_data_range, out isInCache, true, e.BarsAlreadyLoaded, e.LoadOnlyIfAllBarsExist, e.ShutdownEvent);
					}
				}catch{}
                // Bars are handed back only when storage reports them cached; otherwise the
                // provider gets nothing and fetches them itself.
                if (isInCache)
                {
                    e.LoadedBars = loadedBars;
                }
			}
		}
		

		/// <summary>
		/// Null or empty batches are skipped. Otherwise the bars are stored with the current
		/// ForceUpdate flag, which is then reset, so only the first stored batch after Update Bars
		/// gets it.
		/// </summary>
		private void CurrentDataProvider_SaveToCache(object sender, SaveToCacheEventArgs e)
		{
			if ((e.BarsToSave!=null && e.BarsToSave.Count>0))
			{
				DataStorage.StoreBars(this._current_local_instrument_id, e.BarsToSave, this._current_instrument_data_range, this.ForceUpdate, false);
				this.ForceUpdate = false;
			}
		}

		/// <summary>
		/// Stores a whole delivered interval; null or empty batches are skipped. ForceUpdate is
		/// neither passed nor reset here.
		/// </summary>
		private void CurrentDataProvider_SaveIntervalToCache(object sender, SaveToCacheEventArgs e)
		{
			if (e.BarsToSave!=null && e.BarsToSave.Count>0)
			{
				DataStorage.StoreInterval(this._current_local_instrument_id, e.BarsToSave, this._current_instrument_data_range, false);
			}
		}
		
		/// <summary>
		/// Always posts with BeginInvoke, even on the UI thread, so OnBarsLoaded runs later on the
		/// UI thread, not during the provider's event.
		/// </summary>
		private void CurrentDataProvider_NewBars( object sender, NewBarsEventArgs e )
		{
			if (IsDisposed) return;
			BeginInvoke(new OnBarsLoadedHandler( OnBarsLoaded ), new object[] { e.Bars });
		}

		private delegate void OnBarsLoadedHandler(BarCollection loadedBars);
		/// <summary>
		/// Receives bars from the cache or the provider. It releases a separate historical
		/// provider, trims bars past the range, merges with held bars, hands the result to the
		/// real-time provider and shows it. With null or empty input it instead shuts everything
		/// down and clears the display.
		/// </summary>
		private void OnBarsLoaded(BarCollection loadedBars)
		{
			if (IsDisposed) return;
			
			//Shut Down Historical Data Provider, unless it serves the real time too
			if (!object.ReferenceEquals(_current_data_provider, _current_real_time_data_provider))
				ShutDownHistoricalDataProvider(false);
			
			lock (this) 
			{
				// The emptiness check comes before trimming, so bars trimmed down to zero still
				// take this branch.
				if (loadedBars!=null && loadedBars.Count>0)
				{
					// Walks back from the newest bar, dropping bars outside the range until one
					// inside is found. With bars 0 to 9 and only 8 and 9 outside, it removes 9,
					// then 8, and stops at 7. Earlier bars are not checked.
					for (int i=loadedBars.Count-1; i>=0; --i)
					{
						if (_current_instrument_data_range.Contains(loadedBars[i], 0))
							break;
						else
							loadedBars.RemoveAt(i);
					}
					
					BarCollection bars = InstrumentBars;
					if ((bars==null || bars.RealCount==0) && _current_instrument_data_range.DataRangeType==InstrumentDataRangeType.BarsBack)
					{
		                // A first load of a bars-back range sets the collection's capacity to the
		                // requested bar count.
		                loadedBars.Capacity = _current_instrument_data_range.BarsBack;
					}
					else if (bars!=null && bars.Count>0)
					{
						// Drops loaded bars that do not start after the newest held bar. With the
						// last held start at 10:05 and loaded bars at 10:00, 10:05 and 10:10, only
						// 10:10 is kept.
						while (loadedBars.Count>0 && loadedBars[0].StartTime <= bars[bars.Count-1].StartTime)
						{
							loadedBars.RemoveAt(0);
						}
					}
			                
					int updatedBars = 0;
					if (bars!=null && bars.RealCount>0)
					{
						// Counts the new bars only when merging into held bars. Zero tells
						// FillRequestResultsListViewWithBars to rebuild the list from scratch.
						updatedBars = loadedBars.Count;
						loadedBars = BarCollection.Merge(bars, loadedBars);
				    }
				    
				    // Assigning through the property also refreshes the button states.
				    InstrumentBars = loadedBars;
				    
					//Pass bars to current real time data provider
					if (this._current_real_time_data_provider!=null)
					{
						this._current_real_time_data_provider.SetHistoricalBars(loadedBars, true);
					}

					FillRequestResultsListViewWithBars(InstrumentBars, updatedBars);
					
				}
				else
				{
					//Remove current real-time objects
					ShutDownCurrentDataProviders();
					
					ResultsListView.Clear();
					ResultsListView.Columns.Clear();
					OutputTextBox.Text += "No bars returned\r\n";
					InstrumentBars = null;
				}
			}
		}

		private delegate void CurrentDataProvider_PropertyChangedHandler(object sender, EventArgs e);
		/// <summary>
		/// Empty; the providers and broker are attached to it and detached from it in the wiring
		/// and shutdown methods.
		/// </summary>
		private void CurrentDataProvider_PropertyChanged(object sender, EventArgs e)
		{
		}

		private delegate void CurrentDataProvider_ErrorHandler(object sender, ErrorEventArgs e);
		/// <summary>
		/// Re-posts itself to the UI thread with the same arguments. IsDisposed is checked again
		/// there, because the form can be disposed before the queued call runs.
		/// </summary>
		private void CurrentDataProvider_Error(object sender, ErrorEventArgs e)
		{
			if (InvokeRequired)
			{
				if (IsDisposed) return;
				BeginInvoke(new CurrentDataProvider_ErrorHandler(CurrentDataProvider_Error), new Object[] { sender, e } );
				return;
			}
			if (IsDisposed) return;
				
			lock (this) 
			{
				OutputTextBox.Text += "Error: \r\n" + e.ErrorDescription;
			}
		}

		private delegate void CurrentDataProvider_ConnectionErrorHandler(object sender, ConnectionErrorEventArgs e);
		/// <summary>
		/// Same marshalling as CurrentDataProvider_Error, with a connection-error prefix.
		/// </summary>
		private void CurrentDataProvider_ConnectionError(object sender, ConnectionErrorEventArgs e)
		{
			if (InvokeRequired)
			{
				if (IsDisposed) return;
				BeginInvoke(new CurrentDataProvider_ConnectionErrorHandler(CurrentDataProvider_ConnectionError), new Object[] { sender, e } );
				return;
			}
			if (IsDisposed) return;
				
			lock (this) 
			{
				OutputTextBox.Text += "Connection error: \r\n" + e.ErrorDescription;
			}
		}

		private delegate void CurrentDataProvider_MessageHandler(object sender, MessageEventArgs  e);
		/// <summary>
		/// Same marshalling; each provider message becomes one line of OutputTextBox.
		/// </summary>
		private void CurrentDataProvider_Message(object sender, MessageEventArgs  e)
		{
			if (InvokeRequired)
			{
				if (IsDisposed) return;
				BeginInvoke(new CurrentDataProvider_MessageHandler(CurrentDataProvider_Message), new Object[] { sender, e } );
				return;
			}
			if (IsDisposed) return;
				
			lock (this) 
			{
				OutputTextBox.Text += e.Message + "\r\n";
			}
		}
		#endregion

		#region IBroker Events:

		private delegate void CurrentBroker_ErrorHandler(object sender, ErrorEventArgs e);
		/// <summary>
		/// Broker counterpart of CurrentDataProvider_Error; writes to BrokerOutputTextBox.
		/// </summary>
		private void CurrentBroker_Error(object sender, ErrorEventArgs e)
		{
			if (InvokeRequired)
			{
				if (IsDisposed) return;
				BeginInvoke(new CurrentBroker_ErrorHandler(CurrentBroker_Error), new Object[] { sender, e } );
				return;
			}
			if (IsDisposed) return;
				
			lock (this) 
			{
				BrokerOutputTextBox.Text += "Error: \r\n" + e.ErrorDescription;
			}
		}

		private delegate void CurrentBroker_ConnectionErrorHandler(object sender, ConnectionErrorEventArgs e);
		/// <summary>
		/// Broker counterpart of CurrentDataProvider_ConnectionError.
		/// </summary>
		private void CurrentBroker_ConnectionError(object sender, ConnectionErrorEventArgs e)
		{
			if (InvokeRequired)
			{
				if (IsDisposed) return;
				BeginInvoke(new CurrentBroker_ConnectionErrorHandler(CurrentBroker_ConnectionError), new Object[] { sender, e } );
				return;
			}
			if (IsDisposed) return;
				
			lock (this) 
			{
				BrokerOutputTextBox.Text += "Connection error: \r\n" + e.ErrorDescription;
			}
		}

		private delegate void CurrentBroker_MessageHandler(object sender, MessageEventArgs  e);
		/// <summary>
		/// Broker counterpart of CurrentDataProvider_Message.
		/// </summary>
		private void CurrentBroker_Message(object sender, MessageEventArgs  e)
		{
			if (InvokeRequired)
			{
				if (IsDisposed) return;
				BeginInvoke(new CurrentBroker_MessageHandler(CurrentBroker_Message), new Object[] { sender, e } );
				return;
			}
			if (IsDisposed) return;
				
			lock (this) 
			{
				BrokerOutputTextBox.Text += e.Message + "\r\n";
			}
		}
		#endregion
		
		#region IRealTimeBarDataProvider Events:
		
		private delegate void CurrentRealTimeDataProvider_UpdateLastBarHandler( object sender, UpdateBarEventArgs e);
		/// <summary>
		/// On the UI thread it passes the provider's last bar to the held collection, then shows
		/// the newest bar. A count that grew, say from 100 to 101, means the update opened a bar,
		/// which is logged with its time. Updates that arrive before any bars are held are ignored.
		/// </summary>
		private void CurrentRealTimeDataProvider_UpdateLastBar( object sender, UpdateBarEventArgs e)
		{
			if (InvokeRequired)
			{
				lock(this)
				{
					if (IsDisposed) return;
					BeginInvoke(new CurrentRealTimeDataProvider_UpdateLastBarHandler(CurrentRealTimeDataProvider_UpdateLastBar), new Object[] { sender, e } );
				}
				return;
			}
			if (IsDisposed) return;
			
			{
				if (InstrumentBars!=null)
				{
					int count = InstrumentBars!=null ? InstrumentBars.Count : 0;
					((IBarCollectionModifier)InstrumentBars).OnLastBarChanged(e.LastBar);
					lock (this)
					{					
						// Comparing with the count taken before the update is what detects an
						// appended bar; the update itself returns nothing.
						if (count!=InstrumentBars.Count && InstrumentBars.Count > 0)
						{
							OutputTextBox.Text += String.Format("New Bar [{0}]\r\n", InstrumentBars[InstrumentBars.Count-1].Time.ToString() );
						}
						if (InstrumentBars!=null && InstrumentBars.Count > 0)
						{
							Bar bar=InstrumentBars[InstrumentBars.Count-1];
							string text = "ST={0} ET={1} O={2} H={3} L={4} C={5} V={6} OI={7} TI={8}";
							// TI shows the bar's TimeSpan split into parts; a five-minute bar
							// reads 0d 0h 5m 0s.
							text = String.Format(text, bar.StartTime.ToString(), bar.EndTime.ToString(), bar.Open.ToString(), bar.High.ToString(), bar.Low.ToString(), bar.Close.ToString(), bar.Volume.ToString(), bar.OpenInterest.ToString(), String.Format("{0}d {1}h {2}m {3}s", bar.TimeInterval.Days, bar.TimeInterval.Hours, bar.TimeInterval.Minutes, bar.TimeInterval.Seconds));
							RealTimeResultsTextBox.Text = text;
						}
					}
				}
			}
		}
		
		private delegate void CurrentRealTimeDataProvider_NewTradeHandler(object sender, TradeEventArgs e);
		/// <summary>
		/// Same flow as CurrentRealTimeDataProvider_UpdateLastBar, but feeds a single trade into
		/// the collection, which may extend the last bar or open a new one.
		/// </summary>
		private void CurrentRealTimeDataProvider_NewTrade(object sender, TradeEventArgs e)
		{
			if (InvokeRequired)
			{
				lock(this)
				{
					if (IsDisposed) return;
					BeginInvoke(new CurrentRealTimeDataProvider_NewTradeHandler(CurrentRealTimeDataProvider_NewTrade), new Object[] { sender, e } );
				}
				return;
			}
			if (IsDisposed) return;
			
			{
				if (InstrumentBars!=null)
				{
					int count = InstrumentBars!=null ? InstrumentBars.Count : 0;
					((IBarCollectionModifier)InstrumentBars).OnNewTrade(e.Trade);
					lock (this)
					{					
						if (count!=InstrumentBars.Count && InstrumentBars.Count > 0)
						{
							OutputTextBox.Text += String.Format("New Bar [{0}]\r\n", InstrumentBars[InstrumentBars.Count-1].Time.ToString() );
						}
						if (InstrumentBars!=null && InstrumentBars.Count > 0)
						{
							Bar bar=InstrumentBars[InstrumentBars.Count-1];
							string text = "ST={0} ET={1} O={2} H={3} L={4} C={5} V={6} OI={7} TI={8}";
							text = String.Format(text, bar.StartTime.ToString(), bar.EndTime.ToString(), bar.Open.ToString(), bar.High.ToString(), bar.Low.ToString(), bar.Close.ToString(), bar.Volume.ToString(), bar.OpenInterest.ToString(), String.Format("{0}d {1}h {2}m {3}s", bar.TimeInterval.Days, bar.TimeInterval.Hours, bar.TimeInterval.Minutes, bar.TimeInterval.Seconds));
							RealTimeResultsTextBox.Text = text;
						}
					}
				}
			}
		}

		private delegate void CurrentRealTimeDataProvider_UpdateHistoricalBarsHandler(object sender, EventArgs e);
		/// <summary>
		/// Empty; attached and detached with the other real-time handlers.
		/// </summary>
		private void CurrentRealTimeDataProvider_UpdateHistoricalBars( object sender, EventArgs e )
		{
		}
	    #endregion
		#endregion

		#region Button Events:

		/// <summary>
		/// Shows the properties dialog seeded with the current selection. After OK, a change is
		/// detected by comparing hash codes taken before the dialog, the instrument id and the
		/// dialog's provider-changed flag. A change adopts the new selection, releases all
		/// providers and clears every output. Cancel keeps everything.
		/// </summary>
		private void SymbolPropertiesButton_Click(object sender, EventArgs e)
		{
			SymbolPropertiesForm spf = new SymbolPropertiesForm(_current_symbol_properties, this._current_instrument_data_range, this._current_local_instrument_id);
			// 0 is used when nothing is selected yet.
			var symhash = (_current_symbol_properties!=null) ? _current_symbol_properties.GetHashCode() : 0;
			var idrhash = (_current_instrument_data_range!=null) ? _current_instrument_data_range.GetHashCode() : 0;
			if (spf.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				if (spf.SymbolProperties.GetHashCode()!=symhash ||
				    spf.InstrumentDataRange.GetHashCode()!=idrhash ||
					spf.InstrumentID!=this._current_local_instrument_id ||
					spf.DataProvidersPropertiesHasBeenChanged)
				{
					this._current_symbol_properties = spf.SymbolProperties;
					this._current_instrument_data_range = spf.InstrumentDataRange;
					this._current_local_instrument_id = spf.InstrumentID;
					ShutDownCurrentDataProviders();
					OutputTextBox.Clear();
					ResultsListView.Clear();
					RealTimeResultsTextBox.Clear();
					BrokerOutputTextBox.Clear();
					InstrumentBars = null;
				}
			}
			// Runs on OK and on cancel alike, so the buttons follow any adopted selection.
			update_buttons_state();
		}

		
		
		private talmeZa.Data.Collections.BarCollection InstrumentBars
		{
			get
			{
				return _instrument_bars;
			}
			set
			{
				// Assigning the same collection again does nothing, not even a button refresh.
				if (!object.ReferenceEquals(value,_instrument_bars))
				{
					_instrument_bars = value;
					update_buttons_state();
				}
			}
		}
		/// <summary>
		/// Full reload. Clearing ForceUpdate lets the cache answer, and nulling the bars makes
		/// StartDataProviders read storage. The providers are then rebuilt in shutdown, init, start
		/// order.
		/// </summary>
		private void LoadBarsButton_Click(object sender, EventArgs e)
        {
            ForceUpdate = false;
            
            InstrumentBars = null;
			OutputTextBox.Clear();
			RealTimeResultsTextBox.Clear();
			// Only the rows are cleared here; the columns are rebuilt when the first full fill
			// arrives with updatedBars at zero.
			ResultsListView.Items.Clear();
			
			ShutDownCurrentDataProviders();
			
			//Start loading data
			InitDataProviders();
			StartDataProviders();
			update_buttons_state();
			
			// Trading is possible only with a broker on a real-time range; otherwise the panel
			// stays disabled.
			if (_current_broker!=null && _current_instrument_data_range.RealTime)
			{
				set_controls_enabled_flag(TradingInterfacePanel.Controls, true);
			}
			else
			{
				set_controls_enabled_flag(TradingInterfacePanel.Controls, false);
			}
        }
		
		
		/// <summary>
		/// Depth-first: each child's own children are set before the child itself, so whole nested
		/// panels switch together.
		/// </summary>
		private void set_controls_enabled_flag(Control.ControlCollection controls, bool enabled)
		{
			for (int i=0; i<controls.Count; i++)
			{
				set_controls_enabled_flag(controls[i].Controls, enabled);
				controls[i].Enabled = enabled;
			}
		}

		/// <summary>
		/// Keeps InstrumentBars, so StartDataProviders skips local storage and requests from the
		/// provider. Setting ForceUpdate also stops LoadFromCache from answering. OnBarsLoaded then
		/// merges in only the bars newer than those held.
		/// </summary>
		private void UpdateBarsButton_Click(object sender, EventArgs e)
        {
        	ForceUpdate = true;
			
        	OutputTextBox.Clear();
			RealTimeResultsTextBox.Clear();
			
			//Reset result list view colors
			Color c = SystemColors.Window;
			// Resets row colours so that only rows from this update are highlighted.
			for (int i=0; i<ResultsListView.Items.Count; i++)
			{
				ResultsListView.Items[i].BackColor = c;
			}
			
			//Remove current real-time objects
			ShutDownCurrentDataProviders();
			
			//Start loading data
			InitDataProviders();
			StartDataProviders();
        }

		#endregion
		
		
		#region Results ListView:
		/// <summary>
		/// Shows bars newest first, so row 0 is the latest bar. A full fill rebuilds the columns
		/// and adds a row per bar. An update inserts the first updatedBars rows at the top and
		/// paints them Gainsboro. Invalid bars and bars earlier than their predecessor are painted
		/// red.
		/// </summary>
		private void FillRequestResultsListViewWithBars(BarCollection bars, int updatedBars)
		{
			lock (this)
			{
				// A full fill, or a list that has no columns yet, rebuilds the columns.
				if (updatedBars==0 || ResultsListView.Columns.Count==0)
				{
					ResultsListView.Clear();
					ResultsListView.Refresh();
					//Create columns
		           
					ColumnHeader ch;
					ch = new ColumnHeader();
					ch.Text = "#   ";
					ResultsListView.Columns.Add(ch);
					
					ch = new ColumnHeader();
					ch.Text = "Start Time                 ";
					ResultsListView.Columns.Add(ch);
					
					ch = new ColumnHeader();
					ch.Text = "End Time                   ";
					ResultsListView.Columns.Add(ch);
					
					ch = new ColumnHeader();
					ch.Text = "Open   ";
					ResultsListView.Columns.Add(ch);
					
					ch = new ColumnHeader();
					ch.Text = "High   ";
					ResultsListView.Columns.Add(ch);
					
					ch = new ColumnHeader();
					ch.Text = "Low    ";
					ResultsListView.Columns.Add(ch);
					
					ch = new ColumnHeader();
					ch.Text = "Close  ";
					ResultsListView.Columns.Add(ch);
					
					ch = new ColumnHeader();
					ch.Text = "Vol    ";
					ResultsListView.Columns.Add(ch);
					
					ch = new ColumnHeader();
					ch.Text = "OI     ";
					ResultsListView.Columns.Add(ch);
					
					ch = new ColumnHeader();
					ch.Text = "Time Interval";
					ResultsListView.Columns.Add(ch);
					
					int totalWidth=0;
					for (int i=0; i<ResultsListView.Columns.Count; i++)
					{
						// A width of -2 sizes each column to fit its header, since the list is
						// empty; the padded header texts set those widths.
						ResultsListView.Columns[i].Width = -2;
						totalWidth+=ResultsListView.Columns[i].Width;
					}
					
					// Gives the leftover width to the last column, allowing 2 pixels per column
					// plus 1. For a 581-pixel list with 10 columns totalling 500: 581 - 500 - 20 -
					// 1 = 60.
					int d = ResultsListView.Width - totalWidth - ResultsListView.Columns.Count * 2 - 1;
					ResultsListView.Columns[ResultsListView.Columns.Count-1].Width+=d;
				}
				
				for (int i=bars.Count-1; i>=0; --i)
				{
					Bar currBar = bars[i];
					// Row number counted from the newest bar: with 50 bars, i = 49 gives row 0.
					int ind = bars.Count-1-i;
					// Each of the first updatedBars bars gets a row inserted above the rows already
					// shown. These rows are painted Gainsboro to match the "Updated" legend box.
					bool itemFound = ind<updatedBars && ind <ResultsListView.Items.Count;
					
					ListViewItem item;
					if (itemFound)
					{
						item = ResultsListView.Items.Insert(ind, new ListViewItem(ind.ToString()));
					}
					else
					{
						//Create item
						item = new ListViewItem(ind.ToString());
					}
					
					ListViewItem.ListViewSubItemCollection subitems = item.SubItems;
					subitems.AddRange(
						new String[] { currBar.StartTime.ToString("d") + " " + currBar.StartTime.ToString("HH:mm:ss"),
									   currBar.EndTime.ToString("d") + " " + currBar.EndTime.ToString("HH:mm:ss"),
						               currBar.Open.ToString(),
						               currBar.High.ToString(),
						               currBar.Low.ToString(),
						               currBar.Close.ToString(),
						               currBar.Volume.ToString(),
						               currBar.OpenInterest.ToString(),
						               String.Format("{0}d {1}h {2}m {3}s", currBar.TimeInterval.Days, currBar.TimeInterval.Hours, currBar.TimeInterval.Minutes, currBar.TimeInterval.Seconds)}
					);
					if (itemFound)
						item.BackColor = Color.Gainsboro;
					else if (updatedBars > 0 && ind < ResultsListView.Items.Count)
					{
						if (item.BackColor == Color.White)
							break;	
						else
							item.BackColor = Color.White;
					}
					else
						ResultsListView.Items.Add(item);
						
					// Flags a bar whose time is earlier than the bar before it, for example 10:05
					// following 10:10.
					bool timeError = (i > 0 && bars[i].Time < bars[i-1].Time);
					if (!currBar.IsValid || timeError)
					{
						item.BackColor = Color.Red;
				        item.ForeColor = Color.White;
					}
				}
			}
	    }
		#endregion

		/// <summary>
		/// Ends the whole process right after the base class raises Closed, so nothing after it
		/// runs in this process.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			//Shutdown Application
			System.Diagnostics.Process.GetCurrentProcess().Kill();
			
				
		}
		
		//Treat this as an application and not only as main form
		#region General Events:
			
			private void Current_Shutdown(object sender, EventArgs e)
			{
				// Shuts down the providers and brokers held in the RunningDataProviders registry,
				// where InitDataProviders registered them.
				RunningDataProviders.DataProviders.Shutdown();
			}
			
		#endregion

		/// <summary>
		/// Releases everything and drops the held bars; the results list is left as it is.
		/// </summary>
		private void ShutDownButton_Click(object sender, EventArgs e)
		{
			ShutDownCurrentDataProviders();
			// Through the property setter, which also refreshes the buttons when bars were held.
			InstrumentBars = null;
			update_buttons_state();
		}

		/// <summary>
		/// Deletes the stored data for the local instrument id. Storage errors are swallowed, so a
		/// failure leaves no trace. Bars already held in memory are untouched.
		/// </summary>
		private void ClearCachedBarsButton_Click(object sender, System.EventArgs e)
		{
			try {
			if (_current_local_instrument_id >=0)
				DataStorage.DeleteInstrumentData(_current_local_instrument_id);
			}catch{}
		}
	}
}
