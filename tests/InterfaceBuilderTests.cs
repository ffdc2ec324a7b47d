/*
 * Builds a small trading panel through the interface builder's Start/Add/End nesting, shows it in
 * a dialog, and checks the Windows Forms controls that come out. It then drives those controls and
 * checks that edits, clicks and selections reach the panel's bound values and handlers. The
 * panel's public fields are shared between the builder callbacks and the test, which reads them
 * after each action. A second test checks only how UseReverseControlsOrder decides where each
 * newly added control lands among its parent's children.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IB = melretix.Application.InterfaceBuilder;
using Xunit;

namespace Tests
{
    public class InterfaceBuilderTests
    {
        /// <summary>A trading panel built the way SimpleTradingInterface builds its own.</summary>
        class TradingPanel : talmeZa.UserInterface.UserInterface
        {
            public IB.IntegerValue Quantity = new IB.IntegerValue(100);
            public IB.IntegerValue OrderType = new IB.IntegerValue(0);
            public IB.FloatValue Price = new IB.FloatValue(0);
            public IB.Trigger PopulatePendingOrders = new IB.Trigger();
            public IB.TextBox PriceTextBox;
            public string Orders = "";

            public override void CreateUserInterface()
            {
                // The layout assertions in the test expect the docked controls to stack top to
                // bottom in the order they are added here: the order row first, the filled list
                // last.
                UseReverseControlsOrder = true;
                Start(New.FlowLayoutPanel(FlowDirection.LeftToRight, DockStyle.Top));
                {
                    Add(New.Label("Quantity:"));
                    Add(New.TextBox()[(IB.InputValue)Quantity]);
                    Add(New.Button("Buy")[IB.Button.BackColor, Color.Green][new IB.ParameterlessEventHandler(() => Orders += "Buy " + Quantity.Value)]);
                    Add(New.Button("Sell")[IB.Button.BackColor, Color.Red][new IB.ParameterlessEventHandler(() => Orders += "Sell " + Quantity.Value)]);
                    // The combo box is bound to OrderType, and its handler enables the price box
                    // for any non-zero index. The handler reads PriceTextBox, which is only
                    // assigned further down, so the method's last two statements set the starting
                    // state directly.
                    Start(New.ComboBox()[OrderType][new IB.ParameterlessEventHandler(() => PriceTextBox.IsEnabled = OrderType.Value != 0)]);
                    {
                        Add(New.ComboBoxItem("Market"));
                        Add(New.ComboBoxItem("Stop/Limit"));
                    }
                    End();
                    // Kept in a field as well as added, so the combo handler and the end of this
                    // method can switch its IsEnabled.
                    PriceTextBox = New.TextBox()[(IB.InputValue)Price];
                    Add(PriceTextBox);
                }
                End();
                Add(New.Label("Pending Orders:")[IB.Label.Dock, DockStyle.Top]);
                // Binds the pending list to the PopulatePendingOrders trigger. The test calls Set
                // on the trigger and then expects OnPopulatePendingOrders to have filled the list.
                Start(New.ListView(100, 200)[IB.ListView.Dock, DockStyle.Top][PopulatePendingOrders][new IB.PopulateListViewEventHandler(OnPopulatePendingOrders)]);
                {
                    Add(New.Header()["Symbol"]["Exchange"]["Quantity"]);
                }
                End();
                Add(New.Label("Filled Orders:")[IB.Label.Dock, DockStyle.Top]);
                Start(New.ListView(100, 200)[IB.ListView.Dock, DockStyle.Fill]);
                {
                    Add(New.Header()["Symbol"]["Exchange"]["Quantity"]);
                }
                End();
                // Index 0 ("Market") leaves the price box disabled, which the test asserts before
                // any selection is made.
                OrderType.Value = 0;
                PriceTextBox.IsEnabled = OrderType.Value != 0;
            }

            /// <summary>
            /// Clears first, so populating again replaces the row instead of appending a second
            /// one. The quantity column reads Quantity at call time, for example "250" after the
            /// test typed 250.
            /// </summary>
            void OnPopulatePendingOrders(IB.ListView listView)
            {
                listView.Items.Clear();
                listView.Items.Add(New.ListViewItem("MSFT")["NASDAQ"][Quantity.Value.ToString()]);
            }
        }

        /// <summary>
        /// Depth first: each child is followed by all its descendants, and the starting control
        /// itself is not included.
        /// </summary>
        static IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// Becomes the application context's main form only when no context exists yet, so repeated
        /// runs in one test process reuse the first one.
        /// </summary>
        static readonly Form MainForm = new Form();

        [Fact]
        public void TradingPanelShowsItsControlsAndRunsItsHandlers()
        {
            if (melretix.Application.Framework.UserApplicationContext.Current == null)
                new melretix.Application.Framework.UserApplicationContext { MainForm = MainForm };
            var panel = new TradingPanel();
            using (Form dialog = panel.CreateDialog("Trading", new Size(520, 420)))
            {
                dialog.Show();
                Application.DoEvents();
                List<Control> controls = All(dialog).ToList();
                Control row = controls.OfType<FlowLayoutPanel>().Single();
                // Read in the order the controls were added. "100" is Quantity's initial value,
                // "Market" is the combo's first item and "0" is the empty Price.
                Assert.Equal(new[] { "Quantity:", "100", "Buy", "Sell", "Market", "0" }, row.Controls.Cast<Control>().Select(c => c.Text));
                Assert.Equal(new object[] { "Market", "Stop/Limit" }, ((ComboBox)row.Controls[4]).Items.Cast<object>().Select(i => i.ToString()));
                Assert.False(row.Controls[5].Enabled);
                // Docked in the order they were added: the order row on top, the filled orders at the bottom.
                var labels = controls.OfType<Label>().Where(l => l.Parent != row).ToList();
                var lists = controls.OfType<ListView>().ToList();
                Control pending = lists.Single(l => l.Dock == DockStyle.Top), filled = lists.Single(l => l.Dock == DockStyle.Fill);
                Assert.Equal(new[] { row, labels.Single(l => l.Text == "Pending Orders:"), pending, labels.Single(l => l.Text == "Filled Orders:"), filled },
                    new[] { row, labels[0], labels[1], pending, filled }.OrderBy(c => c.Top));

                // The text is set while the quantity box has focus, then focus moves to the Buy
                // button and DoEvents processes the resulting messages; only after that is
                // Quantity expected to read 250.
                row.Controls[1].Focus();
                row.Controls[1].Text = "250";
                row.Controls[2].Focus();
                Application.DoEvents();
                Assert.Equal(250, panel.Quantity.Value);
                ((Button)row.Controls[2]).PerformClick();
                ((Button)row.Controls[3]).PerformClick();
                // Each handler appends with no separator, so one Buy and one Sell click give "Buy
                // 250Sell 250".
                Assert.Equal("Buy 250Sell 250", panel.Orders);

                ((ComboBox)row.Controls[4]).SelectedIndex = 1;
                Assert.Equal(1, panel.OrderType.Value);
                Assert.True(row.Controls[5].Enabled);

                // The test expects Set to run the populate handler synchronously, since the list
                // is read right after it.
                panel.PopulatePendingOrders.Set();
                ListView list = (ListView)pending;
                Assert.Equal(new[] { "Symbol", "Exchange", "Quantity" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                Assert.Equal(new[] { "MSFT", "NASDAQ", "250" }, list.Items.Cast<ListViewItem>().Single().SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            }
        }

        [Fact]
        public void OnlyWithReverseControlsOrderEachNewControlGoesInFront()
        {
            // With false the labels keep their add order. With true each new control goes in
            // front, so "second" ends up before "first".
            foreach (bool reverse in new[] { false, true })
            {
                var root = new IB.WFInterfaceBuilder(new Control()) { UseReverseControlsOrder = reverse };
                root.Add(root.New.Label("first"));
                root.Add(root.New.Label("second"));
                Assert.Equal(reverse ? new[] { "second", "first" } : new[] { "first", "second" },
                    root.Control.Controls.Cast<Control>().Select(c => c.Text));
            }
        }
    }
}
