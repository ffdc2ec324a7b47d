/*
 * Delegate signatures for interface builder events: a bare notification, an object or integer
 * value, and calls handed a combo box, list box or list view to fill.
 */
namespace melretix.Application.InterfaceBuilder
{
    public delegate void ParameterlessEventHandler();
    public delegate void ObjectValueEventHandler(object value);
    public delegate void IntegerValueEventHandler(int value);
    public delegate void PopulateComboBoxEventHandler(ComboBox comboBox);
    public delegate void PopulateListBoxEventHandler(ListBox listBox);
    public delegate void PopulateListViewEventHandler(ListView listView);
}
