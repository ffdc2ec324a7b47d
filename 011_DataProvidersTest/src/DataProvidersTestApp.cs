/*
 * Boots a Windows Forms test application. Main sets up visual styles and US English culture, then
 * runs a scanner executable and waits for it to finish. It opens a native handle, stores it under
 * the "Cocoon" key in the AppDomain data and hooks assembly resolution, then runs the app on the
 * current thread and closes the handle afterwards. StartInCurrentThread registers exception
 * logging, sets the config path, initializes two database components and hands control to
 * InitUserApplicationContext, whose result becomes the exit code.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using melretix;
using melretix.Application;
using melretix.Application.Framework;
using melretix.Logging;

namespace DataProvidersTest
{
    public class DataProvidersTestApp : melretix.Application.Framework.App
    {
        private static string StartingAssemblyName;
        public int StartInCurrentThread(string[] args)
        {
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            // The path is the version base directory with "\\configuration.xml" appended.
            melretix.Application.Settings.AppSettingsManager.ConfigFileName = ApplicationConfiguration.CurrentVersionBaseDirectory + "\\configuration.xml";

            drameNo.DataBase.PlatformDataBase.Initialize();

            drameNo.DataBase.DataStorage.Initialize();
            
            Workspace.LoadFromAnotherPathEnabled = false;
            return InitUserApplicationContext(args, typeof(DataProvidersTestApp), typeof(DataProvidersTestMainForm));
        }

        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.DoEvents();

            System.Security.SecurityManager.SecurityEnabled = false;

            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-us");
            Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-us");

//plug-in scanning
            System.Diagnostics.Process p = System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + "PlugInScanner.exe", " -dynamic_pluginscan");
            // Blocking here makes sure the scan has finished before the handle is opened and the
            // app starts.
            p.WaitForExit();

            IntPtr cocoon = IntPtr.Zero;
            //cocoon open
            drameNo.CCocoonHost.CocoonOpenCocoon("NFT.cocoon", ref cocoon);
            AppDomain.CurrentDomain.SetData("Cocoon", cocoon);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(drameNo.CCocoonHost.AssemblyResolveHandler);

            string[] asC = { "NFT" };

            StartingAssemblyName = asC[0];
            // Closing the handle below happens only after the application context returns.
            int i = (new DataProvidersTestApp()).StartInCurrentThread(args);
            //cocoon close 
            drameNo.CCocoonHost.CocoonCloseCocoon(cocoon);

            return i;
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            ExceptionLogger.Default.OnException((Exception)e.ExceptionObject, false);

            // When the runtime is not already terminating, the process is killed after logging so
            // it does not keep running past an unhandled exception.
            if (!e.IsTerminating)
                System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
    }
}
