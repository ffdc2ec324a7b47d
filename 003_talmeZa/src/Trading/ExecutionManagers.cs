/*
 * Builds a static, Guid-keyed sorted table of execution-manager plug-ins found in the plug-in
 * cache by ExecutionManagerAttribute. The table is exposed through an instance count and a
 * positional indexer. Populate must run first, and Count reports zero until it has. Entries are
 * ordered by Guid, so index i follows Guid order, not the order in which plug-ins were found.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using melretix.Application.PlugIns;

namespace talmeZa.Trading
{
	/// <summary>
	/// Summary description for ExecutionSystems.
	/// </summary>
	internal class ExecutionManagers
	{
		// -------------- static members
		private static object				Lock				= new object();
		private static SortedList<Guid, ExecutionManagerInfo>	_available_execution_managers = null;

		public static void Populate()
		{
			// Serializes concurrent Populate calls against each other.
			lock( Lock )
			{
				// A fresh list replaces the old one on each call, so repeated calls rebuild the
				// table instead of appending to it.
				_available_execution_managers = new SortedList<Guid,ExecutionManagerInfo>();

				melretix.Application.PlugIns.Collections.PlugInInfoCollection plug_ins =
					melretix.Application.PlugIns.PlugIns.GetPlugInsFromCache( typeof(ExecutionManagerAttribute), false );

				foreach( PlugInInfo plug_in in plug_ins )
				{
					Attribute attribute = plug_in.GetCustomAttribute( typeof(ExecutionManagerAttribute), false);
					if( attribute != null )
					{
						ExecutionManagerAttribute execution_manager_attribute = (ExecutionManagerAttribute)attribute;

						if( execution_manager_attribute != null )
						{
							// When two plug-ins share a Guid, a message box is shown and the first
							// one seen keeps its slot.
							if( _available_execution_managers.ContainsKey( execution_manager_attribute.Guid ) )
							{
								MessageBox.Show( "Error: Duplicate Execution Manager " + execution_manager_attribute.Name + " " +
									execution_manager_attribute.Guid.ToString() );
							}
							else
							{
								ExecutionManagerInfo info = new ExecutionManagerInfo( execution_manager_attribute, plug_in );
								_available_execution_managers.Add( execution_manager_attribute.Guid, info );
							}
						}
					}
				}
			}
		}
		public int Count
		{
			get
			{
				if( _available_execution_managers == null )
					return 0;
				else
					return _available_execution_managers.Count;
			}
		}
		public ExecutionManagerInfo this[int i]
		{
			// Requires Populate to have run; i is a position in Guid order, from 0 to Count - 1.
			get { return _available_execution_managers.Values[i]; }
		}
	}
}
