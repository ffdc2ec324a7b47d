/*
 * Starts the program and supplies an assembly resolver. Main sets US English culture on the main
 * thread, points the settings manager at the configuration file and reads its switches. It then
 * optionally runs a plug-in scanner and waits for it, and runs the main executable in a new
 * application domain with shadow copying, returning that program's exit code. CCocoonHost reads
 * streams from a native container whose handle must already be stored in the current domain's data
 * under "Cocoon". It loads assemblies from those bytes and caches each one by short name behind a
 * shared lock.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Runtime.InteropServices;
using melretix.Application.Settings;
using melretix.Application;
using System.Security.Policy;
using System.Security;
using System.Security.Permissions;

namespace drameNoStartup
{
    internal class CCocoonHost
{
	public static System.Reflection.Assembly AssemblyResolveHandler(object sender, ResolveEventArgs e)
	{
		string text = new System.Reflection.AssemblyName(e.Name).Name;
		System.Reflection.Assembly value;
		lock (CCocoonHost._loaded_assemblies_lock)
		{
			if (CCocoonHost._loaded_assemblies.TryGetValue(text, out value))
			{
				return value;
			}
		}
		System.Reflection.Assembly result;
		// The cast sits outside the try, so an absent or non-pointer "Cocoon" entry throws out of
		// the handler instead of yielding null.
		System.IntPtr data = (System.IntPtr)Thread.GetDomain().GetData("Cocoon");
		try
		{
			System.IntPtr pStream = System.IntPtr.Zero;
			CCocoonHost.CocoonOpenStream(data, text, ref pStream);
			if (pStream != System.IntPtr.Zero)
			{
				int size = 0;
				CCocoonHost.CocoonGetStreamSize(pStream, ref size);
				System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
				// The full display name, not the short name, decides which native read function
				// fills the buffer.
				if (e.Name != CCocoonHost.StartingAssemblyName)
				{
					CCocoonHost.CocoonGetStreamBytes2(pStream, intPtr);
				}
				else
				{
					CCocoonHost.CocoonGetStreamBytes(pStream, intPtr);
				}
				// The bytes are copied into managed memory and the unmanaged buffer is freed
				// before loading.
				byte[] array = new byte[size];
				System.Runtime.InteropServices.Marshal.Copy(intPtr, array, 0, size);
				System.Runtime.InteropServices.Marshal.FreeHGlobal(intPtr);
				CCocoonHost.CocoonCloseStream(pStream);
				System.Reflection.Assembly assembly = System.Reflection.Assembly.Load(array);
				lock (CCocoonHost._loaded_assemblies_lock)
				{
					// A name another thread loaded after the first lookup keeps that thread's
					// assembly, so both requests get the same one.
					if (CCocoonHost._loaded_assemblies.TryGetValue(text, out value))
						assembly = value;
					else
						CCocoonHost._loaded_assemblies.Add(text, assembly);
				}
				result = assembly;
			}
			else
			{
				result = null;
			}
		}
		catch
		{
			result = null;
		}
		return result;
	}

	public CCocoonHost()
	{
	}

	[DllImport("CocoonReader.dll", CharSet = CharSet.Unicode)]
	public static extern int CocoonOpenCocoon(string cocoonName, ref System.IntPtr pCocoon);

	[DllImport("CocoonReader.dll", CharSet = CharSet.Unicode)]
	public static extern int CocoonCloseCocoon(System.IntPtr pCocoon);

	[DllImport("CocoonReader.dll", CharSet = CharSet.Unicode)]
	public static extern int CocoonOpenStream(System.IntPtr pCocoon, string streamName, ref System.IntPtr pStream);

	[DllImport("CocoonReader.dll", CharSet = CharSet.Unicode)]
	public static extern int CocoonCloseStream(System.IntPtr pStream);

	[DllImport("CocoonReader.dll", CharSet = CharSet.Unicode)]
	public static extern int CocoonGetStreamSize(System.IntPtr pStream, ref int size);

	[DllImport("CocoonReader.dll", CharSet = CharSet.Unicode)]
	public static extern int CocoonGetStreamBytes(System.IntPtr pStream, System.IntPtr streamBytes);

	[DllImport("CocoonReader.dll", CharSet = CharSet.Unicode)]
	public static extern int CocoonGetStreamBytes2(System.IntPtr pStream, System.IntPtr streamBytes);

	/// <summary>
	/// Reads the "_entryPoint" stream as UTF-16 text. Each character takes two bytes, so 40 bytes
	/// give 20 characters, and an odd trailing byte is dropped.
	/// </summary>
	public static string GetTypeNameString()
	{
		System.IntPtr data = (System.IntPtr)Thread.GetDomain().GetData("Cocoon");
		System.IntPtr pStream = System.IntPtr.Zero;
		CCocoonHost.CocoonOpenStream(data, "_entryPoint", ref pStream);
		int size = 0;
		CCocoonHost.CocoonGetStreamSize(pStream, ref size);
		System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
		CCocoonHost.CocoonGetStreamBytes(pStream, intPtr);
		char[] array = new char[size / 2];
		System.Runtime.InteropServices.Marshal.Copy(intPtr, array, 0, size / 2);
		string text = new string(array, 0, size / 2);
		System.Runtime.InteropServices.Marshal.FreeHGlobal(intPtr);
		CCocoonHost.CocoonCloseStream(pStream);
		return text;
	}

	private static string StartingAssemblyName;

	/// <summary>
	/// Maps short assembly names to loaded assemblies. It is read and written only while holding
	/// the lock object below.
	/// </summary>
	private static System.Collections.Generic.SortedDictionary<string, System.Reflection.Assembly>
		_loaded_assemblies = new System.Collections.Generic.SortedDictionary<string, System.Reflection.Assembly>();

	private static object
		_loaded_assemblies_lock = new object();
}

    internal class AutoUpdateStartUp
    {
        /// <summary>
        /// Returns 0 when -clearall is given. Otherwise it returns whatever the executed program
        /// returns.
        /// </summary>
        [STAThread] public static int Main(string[] args)
        {
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture("en-us");
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
            // Code access security checks are switched off for the process before the child domain
            // is created.
            System.Security.SecurityManager.SecurityEnabled = false;

            AppSettingsManager.ConfigFileName =
                ApplicationConfiguration.CurrentVersionBaseDirectory + "\\configuration.xml";

            // Each argument is rejoined with a trailing space, so "a" and "b" become "a b ".
            // Switch matching ignores case.
            StringBuilder arguments = new StringBuilder();
            bool clearAll = false, noPlugInsScan = false;
            for (int i = 0; i < args.Length; i++)
            {
                arguments.Append(args[i]);
                arguments.Append(' ');
                if (String.Compare(args[i], "-clearall", true) == 0)
                    clearAll = true;
                else if (String.Compare(args[i], "-nosplash", true) == 0)
                {
                    //Skip; is no longer used
                }
                else if (String.Compare(args[i], "-no_plugins_scan", true) == 0)
                    noPlugInsScan = true;
            }

            clear_temp_files();


            // The scanner is started from the base directory with the original arguments plus
            // -dynamic_pluginscan. Main blocks until it exits and ignores its exit code.
            if(!noPlugInsScan)
            {
                System.Diagnostics.Process Proc = System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + "PlugInScanner.exe", arguments.ToString()
                    + " -dynamic_pluginscan");
                Proc.WaitForExit();
            }

            // With -clearall, the temp-file clearing and plug-in scan still run, but nothing is
            // launched.
            if (clearAll) return 0;

            int RetCode = -1;

            // Shadow copying covers the directory built here. Files there are copied before
            // loading, so the originals are not kept in use.
            AppDomainSetup domainSetup = new AppDomainSetup();
            domainSetup.ShadowCopyFiles = "true";
            domainSetup.ShadowCopyDirectories = ApplicationConfiguration.CurrentVersionBaseDirectory + "Compiled";
            domainSetup.ApplicationName = "NeedForTrade";

            Evidence baseEvidence = AppDomain.CurrentDomain.Evidence;
            // The child domain's evidence starts from the current domain's evidence and adds
            // entries for the executable.
            Evidence evidence = new Evidence(baseEvidence);
            evidence.AddAssembly("NFT.exe");
            evidence.AddHost(AppDomain.CurrentDomain.Evidence);
            AppDomain domain = AppDomain.CreateDomain("NeedForTrade", evidence, domainSetup);

            PolicyLevel pl = PolicyLevel.CreateAppDomainLevel();
            PermissionSet ps = new PermissionSet(PermissionState.Unrestricted);
            pl.RootCodeGroup.PolicyStatement = new PolicyStatement(ps);

            //Execute the program
            RetCode = domain.ExecuteAssembly(AppDomain.CurrentDomain.BaseDirectory + "NFT.exe", evidence, args);

            clear_temp_files();

            return RetCode;
        }

        private static void clear_temp_files()
        {
        }

        /// <summary>
        /// Counts running processes whose name matches exactly, with case significant. The current
        /// process is included in that count, so more than one match means another instance is
        /// running.
        /// </summary>
        private static bool IsDuplicateProcess(string processName)
        {
            // Check how often this process is running, if more then one, return true
            System.Diagnostics.Process[] Procs = System.Diagnostics.Process.GetProcesses();
            int SameProcCount = 0;
            foreach (System.Diagnostics.Process Proc in Procs)
            {
                if (Proc.ProcessName.Equals(processName))
                    SameProcCount++;
            }
            // We run + Run = 2 instances 
            if (SameProcCount > 1)
                return true;
            return false;
        }
    }
}
