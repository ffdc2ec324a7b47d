/*
 * Finds plug-in types in .dll and .exe files and serves them back from the cache files written by
 * PlugInScanner. Scanning walks a folder, and optionally its immediate subfolders, filters file
 * names, and checks each file's PE header before loading it. Each matching type becomes a
 * PlugInInfo. GetPlugInsFromCache lazily reads the static and dynamic cache files into one shared
 * static collection, then filters it by attribute on each call without loading assemblies.
 */
using System;
using System.IO;
using System.Reflection;

namespace melretix.Application.PlugIns
{
	[Serializable]
	public class PlugIns : System.MarshalByRefObject
	{
		/// <summary>
		/// Shared by all callers; stays null until LoadCachedPlugIns reads at least one cache file,
		/// and while it is null each GetPlugInsFromCache call tries loading again.
		/// </summary>
		private static Collections.PlugInInfoCollection _cached_plugins = null;

		/// <summary>
		/// Scan specified dll/exe file for a plug-in with specified type attribute and add it to plugins.
		/// </summary>
		public static void Scan(String file_name, Type plugInAttributeType, Collections.PlugInInfoCollection plugins)
		{
			ScanSingleFile(file_name, plugInAttributeType, plugins);
		}

        /// <summary>
        /// Tests whether a file is a .NET assembly.
        /// </summary>
        /// <param name="file">FilePath, which has to be tested.</param>
        /// <returns>true if .NET false if not or an exception occured.</returns>
        public static bool IsDotNetAssembly(string file)
        {

            uint headerpos=0;

            // Headerposition and every rva
            UInt16 ushpos = 0;
            uint[] rva = new uint[16];
            uint[] entry = new uint[16];
            // The file is opened outside the try, so a missing or locked file throws to the
            // caller, where ScanSingleFile swallows it; read errors after this point return false.
            Stream input = new FileStream(file, FileMode.Open, FileAccess.Read);
            try
            {
                System.IO.BinaryReader binreader = new BinaryReader(input);

                // Pos 60 to 63 headerposition
                input.Position = 60;
                // The 32-bit value at offset 60 gives the header position that the following reads
                // start from.
                headerpos = binreader.ReadUInt32();
                input.Position = (long)headerpos;

                // Machinetype and architecture
                binreader.ReadUInt32();
                binreader.ReadUInt16();
                binreader.ReadUInt16();

                // Creation of assembly, ignored
                binreader.ReadUInt32();
                binreader.ReadUInt32();
                binreader.ReadUInt32();

                // Ignore
                binreader.ReadUInt16();
                binreader.ReadUInt16();

                // Position of win header +minus header
                UInt16 magic = binreader.ReadUInt16();
                // After 24 skipped bytes, the next 16-bit value chooses the data directory offset:
                // 0x20b adds 112, any other value 96, counted from where that value starts. With
                // the header at 128 the value sits at 152, so the directories start at 248, or at
                // 264 for 0x20b.
                ushpos = System.Convert.ToUInt16(System.Convert.ToUInt16(input.Position - 2) + (magic == 0x20b ? 112 : 96));

                input.Position = (long)ushpos;

                // Reads 15 (address, size) pairs; by the PE format, entry 14 is the CLR runtime
                // header directory, so a nonzero address there marks a .NET assembly.
                for (int i = 0; i < 15; i++)
                {
                    rva[i] = binreader.ReadUInt32();
                    entry[i] = binreader.ReadUInt32();
                }

                if (rva[14] == 0)
                {
                    input.Close();
                    return false;
                }
                else
                {
                    input.Close();
                    return true;
                }

            }
            catch (Exception) { return false; }
            finally
            {
                input.Close();
            }
        }

		private static void ScanSingleFile(String file_name, Type plugInAttributeType, Collections.PlugInInfoCollection plugins)
		{
			try
			{
                bool isDotNetAssembly=false;
                try { isDotNetAssembly = IsDotNetAssembly(file_name); }
                catch { } // just skip to the next step

                if (!isDotNetAssembly)
                    return; // this is not a .NET assembly, skip it!

                Assembly ass = null;
                try
                {
				    // Files that fail to load are skipped without an error.
				    ass = Assembly.LoadFrom(file_name);
                }
                catch
                {
                    return;
                }

                try
                {
				    System.Type[] types = ass.GetTypes();

				    // A null plugInAttributeType keeps every type; otherwise only types that
				    // declare that attribute directly (inherit false) are kept.
				    foreach( Type t in types)
					    if ( plugInAttributeType == null || t.IsDefined(plugInAttributeType, false) == true)
					    {
						    // PlugInInfo's constructor loads the type to read its attributes, so
						    // one failing type stops the scan of the rest of this file.
						    try
						    {
							    // create a new plug-in intance here
							    PlugInInfo inf = new PlugInInfo(String.Copy(t.FullName), file_name, String.Copy(System.Reflection.AssemblyName.GetAssemblyName(file_name).Name));
							
							
							    if (!(plugins.Contains(inf))) plugins.Add(inf);
						    }
						    catch(Exception E)
						    {
							    throw new PlugInException(file_name, "Cannot load Plug-In", E.InnerException);
						    }
					    }
                }
                catch (Exception E)
                {
                    throw new PlugInException(file_name, "Cannot load Plug-In", E.InnerException);
                }
			}
			catch(Exception E)
			{
				// Failures from the inner blocks are wrapped again here, so callers see this
				// message with the file name appended. Because each wrap passes on
				// E.InnerException, the inner exception they receive is the InnerException of the
				// first error raised.
				throw new PlugInException(file_name, "Specified Plug-In is not exe or dll file", E.InnerException);
			}
		}
		
		private static Collections.PlugInInfoCollection PerformScan(string directory, String extension, Type plugInAttributeType)
		{
			Collections.PlugInInfoCollection rv = new Collections.PlugInInfoCollection();
			
			// A missing folder throws instead of yielding an empty collection.
			if ( Directory.Exists(directory) == false)
				throw new PlugInException(String.Format("The specified Plug-Ins directory \"{0}\" cannot be found", directory));
			
			string[] filenames = Directory.GetFiles(directory, "*." + extension);
					
			foreach(string filename in filenames)
			{
				// A three-letter pattern such as "*.dll" also matches longer extensions like
				// ".dllx" in Directory.GetFiles, so the exact, case-sensitive extension check is
				// needed; names containing the listed substrings are skipped.
				if (String.Compare(Path.GetExtension(filename), "."+extension) == 0 && !filename.Contains("vshost") && !filename.Contains("AxInterop.") && !filename.Contains("Interop.") && !filename.Contains("SourceGrid.") && !filename.Contains("ICSharp"))
					ScanSingleFile(filename, plugInAttributeType, rv);
			}
			
			return rv;
		
		}

		public static Collections.PlugInInfoCollection Scan(String extension)
		{
			return Scan("", extension, typeof(PlugInAttribute));
		}
		
		public static Collections.PlugInInfoCollection Scan(String subDirectory, String extension)
		{
			return Scan(subDirectory, extension, typeof(PlugInAttribute));
		}

		public static Collections.PlugInInfoCollection Scan(String extension, Type plugInAttributeType)
		{
			return Scan("", extension, plugInAttributeType);
		}
        
		private Collections.PlugInInfoCollection InternalPerformScan(String subDirectory, String extension, Type plugInAttributeType)
		{
			return PerformScan(subDirectory, extension, plugInAttributeType);
		}

		public static Collections.PlugInInfoCollection Scan(String subDirectory, String extension, Type plugInAttributeType)
		{
			return PerformScan(subDirectory, extension, plugInAttributeType);
		}

        /// <summary>
        /// Goes only one level deep, so subfolders of subfolders are not visited. directory must
        /// end with a separator because subfolder names are appended directly, e.g. "C:\App\" +
        /// "Tools". Results are joined with +, so a type found in several folders appears once per
        /// folder.
        /// </summary>
        public static Collections.PlugInInfoCollection Scan(string directory, String extension, Type plugInAttributeType, bool scan_in_one_level_subdirs)
        {
                     
            if (!scan_in_one_level_subdirs)
                return Scan(directory, extension, plugInAttributeType);

            Collections.PlugInInfoCollection rv = PerformScan(directory, extension, plugInAttributeType);
            DirectoryInfo info = new DirectoryInfo(directory);
            foreach (DirectoryInfo d in info.GetDirectories())
            {
                rv = rv + PerformScan(directory + d.Name, extension, plugInAttributeType);
            }

            return rv;
        }

        /// <summary>
        /// Filtering uses the attributes each PlugInInfo captured when it was scanned, so no
        /// assembly is loaded here. A fresh collection is returned, and it is empty when no cache
        /// file could be read.
        /// </summary>
        public static Collections.PlugInInfoCollection GetPlugInsFromCache(Type plugInAttributeType, bool inherit)
        {
            Collections.PlugInInfoCollection plugins = new Collections.PlugInInfoCollection();

            if (_cached_plugins == null)
            {
                LoadCachedPlugIns();
            }

            if (_cached_plugins != null)
            {
                for (int i = 0; i < _cached_plugins.Count; i++)
                {
                    if (_cached_plugins[i].GetCustomAttribute(plugInAttributeType, inherit) != null)
                    {
                        plugins.Add(_cached_plugins[i]);
                    }
                }
            }
            return plugins;
        }

        private static void LoadCachedPlugIns()
        {
            // The static file lives in the application base folder and the dynamic one in the
            // current version folder; both are read, static first.
            string scanFileName = ApplicationConfiguration.ApplicationBaseDirectory + "StaticPlugIns.bcf";
            string dynScanFileName = ApplicationConfiguration.CurrentVersionBaseDirectory + "DynamicPlugIns.bcf";
            _cached_plugins=null;

            if (File.Exists(scanFileName))
            {
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                Stream stream = new FileStream(scanFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                try
                {
                    // An unreadable or corrupt file is logged and otherwise ignored, leaving
                    // _cached_plugins null so that the dynamic file alone can fill it.
                    _cached_plugins = (Collections.PlugInInfoCollection)formatter.Deserialize(stream);
                }
                catch (Exception E)
                {
                    Logging.ExceptionLogger.Default.OnException(E, false);
                }
                finally
                {
                    stream.Close();
                }
            }

            if (File.Exists(dynScanFileName))
            {
                System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                Stream stream = new FileStream(dynScanFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                try
                {
                    Collections.PlugInInfoCollection dyn_plugins = (Collections.PlugInInfoCollection)formatter.Deserialize(stream);
                    
                    // If the static file was missing or failed, the dynamic collection is taken as
                    // is; otherwise its entries are appended after the static ones.
                    if (_cached_plugins == null)
                    {
                        _cached_plugins = dyn_plugins;
                    }
                    else
                    {
                        _cached_plugins.AddRange(dyn_plugins); // this operations doesn't check whether we have multiple assemblies of the same plugin
                    }
                }
                catch (Exception E)
                {
                    Logging.ExceptionLogger.Default.OnException(E, false); 
                }
                finally
                {
                    stream.Close();
                }
            }
        }
    }
}
