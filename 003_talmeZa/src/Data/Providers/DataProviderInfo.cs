/*
 * Describes one data-provider plug-in by the name and Guid taken from its DataProviderAttribute,
 * and keeps the plug-in record so new provider instances can be made on demand.
 */
namespace talmeZa.Data.Providers
{
    using System;
    using System.Windows.Forms;
    using melretix.Application.PlugIns;
    using talmeZa.Messages;

    public class DataProviderInfo
    {
        private string _name;
        private Guid    _guid;
        private PlugInInfo _data_provider;

        public DataProviderInfo(DataProviderAttribute dataProviderAttribute, PlugInInfo dataProvider)
        {
            _name = dataProviderAttribute.Name;
            _guid = dataProviderAttribute.Guid;
            _data_provider = dataProvider;
        }

        public string Name
        {
            get { return _name; }
        }

        public Guid Guid
        {
            get { return _guid; }
        }

        public IDataProvider Create(System.Windows.Forms.Form appMainForm)
        {
            // Each call makes a new instance. The cast throws InvalidCastException if the
            // plug-in's object does not implement IDataProvider.
            IDataProvider provider = (IDataProvider)_data_provider.CreateInstance();
            return provider;
        }
    }
}
