/*
 * Keeps a static list of indicator descriptions built from the registered graph components,
 * keeping only those whose plug-in carries AnalysisTechniqueAttribute. The static constructor
 * builds the list once and then subscribes to the new-graph-component event, and each later event
 * clears and rebuilds the whole list. CreateIndicator looks a name up in that list and
 * instantiates the matching plug-in type.
 */
using System;

using melretix;
using melretix.Application.PlugIns;
using melretix.Application.PlugIns.Collections;
using melretix.Drawing.Charts.Components;
using melretix.Drawing.Charts.Components.Collections;

namespace talmeZa.Analysis.Indicators.Collections
{
	public class Indicators
	{
		private static IndicatorInfoCollection _available_indicators;

		static Indicators()
		{
			_available_indicators = new IndicatorInfoCollection();
			populate_available_indicators_colection();
			
			// subscribe to the new graph component event
			GraphComponentInfoCollection.NewGraphComponent += new EventHandler(OnNewGraphComponent);
		}

		private static void populate_available_indicators_colection()
		{
			// Clearing first makes a rebuild replace the entries instead of appending duplicates
			// of components already listed.
			_available_indicators.Clear();
			for( int i = 0; i < GraphComponentInfoCollection.GraphComponents.Count; i++ )
			{
				GraphComponentInfo gci = GraphComponentInfoCollection.GraphComponents[i];

				// Components whose plug-in lacks this attribute are skipped, so the list holds
				// only a subset of all graph components.
				AnalysisTechniqueAttribute ridiaAttribute = (AnalysisTechniqueAttribute)gci.PlugInInfo.GetCustomAttribute( typeof( AnalysisTechniqueAttribute ), true );
				
				if ( ridiaAttribute != null )
				{
    				_available_indicators.Add(
						new IndicatorInfo( gci.Name, gci.Category, gci.UserCreatable, gci.PlugInInfo ) );
				}
			}
		}

		private static void OnNewGraphComponent( object sender, EventArgs e )
		{
			populate_available_indicators_colection();
		}

		public static Indicator CreateIndicator( string indicatorName )
		{
			// The null check below treats a null lookup result as an unknown name.
			IndicatorInfo indicator_info = AvailableIndicators[ indicatorName ];

			if ( indicator_info != null )
			{
				// The plug-in type must derive from Indicator, or this cast throws.
				return (Indicator)(ResolvingActivator.CreateInstance(indicator_info.PlugInInfo.GetPlugInType()));
			}
			else
			{
				throw new Exception( "Cannot create indicator " + indicatorName + " - no such indicator" );
			}
		}

		public Indicators() {}

		public static IndicatorInfoCollection AvailableIndicators
		{
			get { return _available_indicators; }
		}
	}
}
