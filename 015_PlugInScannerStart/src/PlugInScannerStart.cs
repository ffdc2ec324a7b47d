/*
 * Scans plug-ins into configuration files without a GUI. The constructor reads flags from the
 * arguments, then calls PlugInScanner.Scan for the static file under the application base
 * directory, the dynamic file under the current version directory, or both. Any failure is shown
 * in a message box and rethrown.
 */
using System;
using System.Windows.Forms;
using melretix.Application;
using melretix.Application.PlugIns;

namespace PlugInScannerStart {
	
	public class PlugInScannerStart {
		
		public PlugInScannerStart(string[] args) {
			try {
                // check for flags that indicate that we don't want to be a GUI application, but instead silently do our
                // large plugin setup.
                bool bNoPlugInScan = false;
                bool bDynamicPlugInScan = false;
                bool bStaticPlugInScan = false;
                // Flags match case-insensitively. "-nosplash" is accepted but changes nothing, and
                // unknown arguments are ignored.
                for (int iArg = 0; iArg < args.Length; iArg++) {
                    if (String.Compare(args[iArg], "-nosplash", true) == 0) {
                    } else if (String.Compare(args[iArg], "-nopluginscan", true) == 0) {
                        bNoPlugInScan = true;
                    } else if (String.Compare(args[iArg], "-static_pluginscan", true) == 0) {
                        bStaticPlugInScan = true;
                    } else if (String.Compare(args[iArg], "-dynamic_pluginscan", true) == 0) {
                        bDynamicPlugInScan = true;
                    }
                }
                // The two scans are independent, so without either scan flag nothing is scanned.
                if (bStaticPlugInScan)
                {
                    string bcfStaticPlugIns = ApplicationConfiguration.ApplicationBaseDirectory + "StaticPlugIns.bcf";
                    // "-nopluginscan" affects only this static scan, through its negated first
                    // argument.
                    PlugInScanner.Scan(!bNoPlugInScan, bcfStaticPlugIns, false);
                }
                if (bDynamicPlugInScan)
                {
                    string bcfDynamicPlugIns = ApplicationConfiguration.CurrentVersionBaseDirectory + "DynamicPlugIns.bcf";
                    PlugInScanner.Scan(true, bcfDynamicPlugIns, "Compiled", false);
                }
			}
			catch ( Exception ex ) {
				string error = ex.Message;
				if ( ex.InnerException!= null  &&  ex.InnerException.Message!=null ) {
					// Adds the inner exception's message so the box also shows the underlying
					// cause.
					error += "\r\n\r\n\r\nInner exception:\r\n" + ex.InnerException.Message;
				}
				MessageBox.Show(error, "PlugInScanner Error");
				throw ex;
			}
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>

		[STAThread]
		static void Main(string[] args) {
			// All work happens in the constructor.
			new PlugInScannerStart(args);
		}
	}
}
