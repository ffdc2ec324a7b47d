/*
 * Holds the name and Guid from an ExecutionManagerAttribute along with the plug-in info that
 * builds the manager, and creates a new instance on each Create call.
 */
using System;
using System.Windows.Forms;

using melretix.Application.PlugIns;

namespace talmeZa.Trading
{
	/// <summary>
	/// Summary description for ExecutionManagerInfo.
	/// </summary>
	internal class ExecutionManagerInfo
	{
		private string _name;
		private Guid _guid;

		private PlugInInfo _execution_manager;

		public ExecutionManagerInfo(ExecutionManagerAttribute executionManagerAttribute, PlugInInfo executionManager)
		{
			_name = executionManagerAttribute.Name;
			_guid = executionManagerAttribute.Guid;

			_execution_manager = executionManager;
		}

		public IExecutionManager Create(Form appMainForm)
		{
			// A direct cast, so a plug-in instance that does not implement IExecutionManager
			// throws InvalidCastException.
			IExecutionManager analysis_technique = (IExecutionManager)_execution_manager.CreateInstance();

			return analysis_technique;
		}

		public string Name
		{
			get
			{
				return _name;
			}
		}

		public Guid Guid
		{
			get
			{
				return _guid;
			}
		}
	}
}
