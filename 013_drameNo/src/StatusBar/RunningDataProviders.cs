using System;
using System.Windows.Forms;
using System.Collections.Generic;

using talmeZa.Data.Providers;

namespace drameNo.StatusBar
{
	/// <summary>
	/// The data providers and brokers the program's windows have started, each with the window it
	/// works for. Changed is raised when one is registered or unregistered or its connection
	/// state changes.
	/// </summary>
	public class RunningDataProviders
	{
		private static readonly RunningDataProviders _data_providers = new RunningDataProviders();
		private readonly List<KeyValuePair<IDataProvider, Form>> _list = new List<KeyValuePair<IDataProvider, Form>>();

		public static event EventHandler Changed;

		private RunningDataProviders()
		{
		}

		public static RunningDataProviders DataProviders
		{
			get { return _data_providers; }
		}

		public static void Register(IDataProvider dataProvider, Form form)
		{
			lock (_data_providers._list)
			{
				if (_data_providers._list.Exists(p => ReferenceEquals(p.Key, dataProvider)))
					return;
				_data_providers._list.Add(new KeyValuePair<IDataProvider, Form>(dataProvider, form));
			}
			dataProvider.ConnectionStateChanged += new ConnectionStateEventHandler(DataProvider_ConnectionStateChanged);
			OnChanged();
		}

		public static void UnRegister(IDataProvider dataProvider)
		{
			lock (_data_providers._list)
			{
				if (_data_providers._list.RemoveAll(p => ReferenceEquals(p.Key, dataProvider)) == 0)
					return;
			}
			dataProvider.ConnectionStateChanged -= new ConnectionStateEventHandler(DataProvider_ConnectionStateChanged);
			OnChanged();
		}

		/// <summary>
		/// The registered providers working for the form (all of them for a null form).
		/// </summary>
		public IDataProvider[] GetDataProviders(Form form)
		{
			lock (_list)
			{
				return _list.FindAll(p => form == null || p.Value == form).ConvertAll(p => p.Key).ToArray();
			}
		}

		/// <summary>
		/// Stops every registered provider.
		/// </summary>
		public void Shutdown()
		{
			foreach (IDataProvider dataProvider in GetDataProviders(null))
				dataProvider.Shutdown();
		}

		private static void DataProvider_ConnectionStateChanged(object sender, ConnectionStateEventArgs e)
		{
			OnChanged();
		}

		private static void OnChanged()
		{
			EventHandler changed = Changed;
			if (changed != null)
				changed(_data_providers, EventArgs.Empty);
		}
	}
}
