/*
 * Rebuilds a plug-in cache file. It deletes any existing file, scans the folder that holds the
 * file (or a subfolder of it) for every type in its .dll and .exe assemblies, and writes the
 * combined PlugInInfoCollection back with BinaryFormatter. Passing null as the attribute filter
 * records all types, and PlugIns.GetPlugInsFromCache later picks out plug-ins by their stored
 * attributes.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace melretix.Application.PlugIns
{
    /// <summary>
    /// Provides static methods for scanning plugin directories and creating StaticPlugIns.bcf files.
    /// </summary>
    public class PlugInScanner
    {
        private PlugInScanner()
        {
        }

        /// <summary>
        /// Scans Application Base directory for assemblies containing PlugIns and creates the StaticPlugIns.bcf file
        /// with the result of the scan.
        /// </summary>
        public static void Scan(string pluginsFile, bool scanSubdirectories)
        {
            Scan(true, pluginsFile, scanSubdirectories);
        }

        public static void Scan(bool performScan, string pluginsFile, bool scanSubdirectories)
        {
            Scan(performScan, pluginsFile, "", scanSubdirectories);
        }

        public static void Scan(bool performScan, string pluginsFile, string subDirectory, bool scanSubdirectories)
        {
            string scanFileName = pluginsFile;
            // Ends with a separator because PlugIns.Scan appends subfolder names straight to it;
            // for "C:\App\StaticPlugIns.bcf" and subDirectory "Tools" this gives "C:\App\Tools\",
            // and with an empty subDirectory "C:\App\\".
            string scanDirectory = Path.GetDirectoryName(pluginsFile) + "\\" + subDirectory + "\\";

            // The old file is removed before performScan is checked, so a call with performScan
            // false just clears the cache.
            if (File.Exists(scanFileName))
                File.Delete(scanFileName);

            if (!performScan)
                return;

            Collections.PlugInInfoCollection plugIns;

            if (subDirectory == String.Empty && ApplicationConfiguration.ApplicationBaseDirectory != ApplicationConfiguration.CurrentVersionBaseDirectory)
            {
                // DLLs are scanned in the folder and, if requested, in its immediate subfolders;
                // EXEs only in the folder itself.
                plugIns = 
                     PlugIns.Scan(scanDirectory, "dll", null, scanSubdirectories)
                    + PlugIns.Scan(scanDirectory, "exe", null, false);
            }
            else
            {
                plugIns =
                     PlugIns.Scan(scanDirectory, "dll", null, scanSubdirectories)
                    + PlugIns.Scan(scanDirectory,  "exe", null, false);
            }
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

            Stream stream = new FileStream(scanFileName, FileMode.Create, FileAccess.Write, FileShare.None);
            try
            {
                formatter.Serialize(stream, plugIns);
            }
            catch (Exception E)
            {
                // A serialization failure is shown to the user and not rethrown, and the stream is
                // still closed in finally.
                MessageBox.Show("PlugIn Scanner Exception: " + E.Message);
            }
            finally
            {
                stream.Close();
            }
        }
    }
}
