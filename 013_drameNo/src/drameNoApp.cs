/*
 * Starts the application: if .NET Framework 3.5 is present without a service pack it shows the
 * install prompt and returns 0; otherwise it opens the cocoon container, publishes its handle for
 * the assembly resolver, sets the config file path and runs the app framework, which ends by
 * killing the process.
 */
#pragma warning disable 1591

namespace drameNo
{
    public class drameNoApp : melretix.Application.Framework.App
    {
        [System.STAThread]
        public static int Main(string[] args)
        {
            int result;
            // If 3.5 is not installed at all, this condition is false and startup continues.
            if (Campari.Software.FrameworkVersionDetection.IsInstalled(Campari.Software.FrameworkVersion.Fx35) && Campari.Software.FrameworkVersionDetection.GetServicePackLevel(Campari.Software.FrameworkVersion.Fx35) < 1)
            {
                new InstallNetFramework().ShowDialog();
                result = 0;
            }
            else
            {
                System.IntPtr hCocoon = System.IntPtr.Zero;
                CCocoonHost.CocoonOpenCocoon("NFT.cocoon", ref hCocoon);

                // Stored before the resolver is attached, because AssemblyResolveHandler reads
                // this "Cocoon" data on every call.
                System.AppDomain.CurrentDomain.SetData("Cocoon", hCocoon);
                string startingAssemblyName = "NFT";

                System.AppDomain.CurrentDomain.AssemblyResolve += new System.ResolveEventHandler(CCocoonHost.AssemblyResolveHandler);

                StartingAssemblyName = startingAssemblyName;
                melretix.Application.Settings.AppSettingsManager.ConfigFileName = melretix.Application.ApplicationConfiguration.CurrentVersionBaseDirectory + "\\configuration.xml";
                System.AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
                int num = new drameNoApp().StartInCurrentThread(args);
                CCocoonHost.CocoonCloseCocoon(hCocoon);
                result = num;
            }
            return result;
        }

        private static void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
        {
            // Logs only exceptions that will end the process; thrown objects that are not
            // System.Exception are ignored.
            if (e.IsTerminating && e.ExceptionObject != null && e.ExceptionObject is System.Exception exception)
            {
                melretix.Logging.ExceptionLogger.Default.OnException(exception, false);
            }
        }

        public int StartInCurrentThread(string[] args)
        {
            melretix.Application.Framework.Workspace.LoadFromAnotherPathEnabled = false;

            // Stays -1 if InitUserApplicationContext throws; the exception is logged instead.
            int result = -1;
            try
            {
                result = melretix.Application.Framework.App.InitUserApplicationContext(args, typeof(drameNoApp), typeof(drameNoMainForm));
            }
            catch (System.Exception ex)
            {
                melretix.Logging.ExceptionLogger.Default.OnException(ex, false);
            }

            // Kill ends the process, including any threads still running, once the framework
            // returns or throws.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
            return result;
        }

        private static string StartingAssemblyName;
    }
}
