/*
 * Keeps one shared catalogue of analysis techniques, drawn from the registered graph components,
 * and creates a technique instance by name. The static constructor builds the catalogue on first
 * use of the class and subscribes to the component registry's new-component event, so each later
 * registration clears and rebuilds the whole list. A component is listed only when its plug-in
 * info returns an AnalysisTechniqueAttribute. CreateAnalysisTechnique looks the name up in this
 * catalogue and instantiates the plug-in type through ResolvingActivator.
 */
#region

using System;
using melretix;
using melretix.Drawing.Charts.Components;
using melretix.Drawing.Charts.Components.Collections;
using melretix.Logging;

#endregion

namespace talmeZa.Analysis.Collections
{
	public class AnalysisTechniques
	{
		#region Private variables
		/// <summary>
		/// One instance is created once and then refilled in place, so a reference taken from
		/// AvailableAnalysisTechniques keeps seeing later rebuilds.
		/// </summary>
		private static AnalysisTechniqueInfoCollection _available_analysis_techniques;
		#endregion

		#region Public constructors

		public AnalysisTechniques()
		{
		}

		#endregion

		#region Private static methods

		private static void populate_available_analysis_techniques_colection()
		{
			// Clearing first makes every call a full rebuild, so repeated registry events do not
			// leave duplicate entries.
			_available_analysis_techniques.Clear();

			// Go through graph components
			for (int i = 0; i < GraphComponentInfoCollection.GraphComponents.Count; i++)
			{
				GraphComponentInfo graphComponentInfo = GraphComponentInfoCollection.GraphComponents[i];

				AnalysisTechniqueAttribute analysisTechniqueAttribute =
					(AnalysisTechniqueAttribute)graphComponentInfo.PlugInInfo.GetCustomAttribute(typeof(AnalysisTechniqueAttribute), true);
				if (analysisTechniqueAttribute != null)
				{
					_available_analysis_techniques.Add(new AnalysisTechniqueInfo(
						graphComponentInfo.Name,
						graphComponentInfo.Category,
						graphComponentInfo.UserCreatable,
						graphComponentInfo.PlugInInfo));
				}
			}
		}

		private static void OnNewGraphComponent(object sender, EventArgs e)
		{
			populate_available_analysis_techniques_colection();
		}

		#endregion

		#region Public static methods

		public static AnalysisTechnique CreateAnalysisTechnique(string analysisTechniqueName)
		{
			// A null lookup result is treated as an unknown name and ends in the exception below.
			AnalysisTechniqueInfo info = AvailableAnalysisTechniques[analysisTechniqueName];
			if (info != null)
				return (AnalysisTechnique)ResolvingActivator.CreateInstance(info.PlugInInfo.GetPlugInType());
			throw new Exception("Cannot create analysis technique " + analysisTechniqueName + " - no such analysis technique");
		}

		#endregion

		#region Static constructor

		static AnalysisTechniques()
		{
			// The collection must exist before the populate call, which starts by clearing it.
			_available_analysis_techniques = new AnalysisTechniqueInfoCollection();

			populate_available_analysis_techniques_colection();

			// The subscription is made after the first fill, so only later registrations trigger a
			// rebuild.
			GraphComponentInfoCollection.NewGraphComponent += new EventHandler(OnNewGraphComponent);
		}

		#endregion

		#region Public properties
		public static AnalysisTechniqueInfoCollection AvailableAnalysisTechniques
		{
			get { return _available_analysis_techniques; }
		}
		#endregion
	}
}
