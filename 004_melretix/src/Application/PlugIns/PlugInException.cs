/*
 * Carries plug-in failures and can name the plug-in file. The overloads taking pluginName set
 * PluginName and append it after a space, so ("a.dll", "Cannot load Plug-In") reads "Cannot load
 * Plug-In a.dll"; the other overloads leave PluginName empty.
 */
using System;

namespace melretix.Application.PlugIns
{
	/// <summary>
	/// Represents exceptions thrown from the PlugIns functions.
	/// </summary>
	[Serializable]
	public class PlugInException : System.ApplicationException
	{
		public string PluginName = string.Empty;

		public PlugInException(string message)
			: base(message)
		{
		}

		public PlugInException(string pluginName, string message)
			: base(message+" "+pluginName)
		{
			PluginName = pluginName;
		}

		public PlugInException(string message, Exception innerException)
			: base(message, innerException)
		{
		}


		public PlugInException(string pluginName, string message, Exception innerException)
			: base(message+" "+pluginName, innerException)
		{
			PluginName = pluginName;
		}

	}
}
