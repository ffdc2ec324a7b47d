/*
 * Copies the built assemblies into a fresh portable folder, compiles a user plug-in into its
 * Compiled subfolder, and runs the launcher executable under mono with command-line switches. The
 * first test reads the resulting plug-in cache back in a separate AppDomain based on that folder
 * and checks both plug-ins are listed. The second checks that the no-scan switch leaves no dynamic
 * cache file.
 */
using System;
using System.Diagnostics;
using System.IO;
using melretix.Application.PlugIns;
using Xunit;

namespace Tests
{
    public class LauncherTests
    {
        // A portable program folder (its own data folder) with a plug-in compiled into Compiled.
        static string MakeProgramFolder()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string folder = Path.Combine(Path.GetTempPath(), "launcher-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Compiled"));
            foreach (string file in Directory.GetFiles(bin))
                if (file.EndsWith(".dll") || file.EndsWith(".exe"))
                    File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(folder, "portable"), "");
            // References the melretix.dll in the copied folder, so the compiled plug-in's
            // attribute type comes from the same assembly the launcher loads.
            var parameters = new System.CodeDom.Compiler.CompilerParameters(
                new[] { Path.Combine(folder, "melretix.dll") }, Path.Combine(folder, "Compiled", "UserPlugIn.dll"));
            var results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "[melretix.Application.PlugIns.PlugIn(Name = \"compiled by the user\")] public class UserPlugIn { }");
            Assert.False(results.Errors.HasErrors);
            return folder;
        }

        static int Launch(string folder, string arguments)
        {
            // The working directory is the program folder, so the launcher finds its assemblies,
            // the portable marker and the Compiled folder there.
            var start = new ProcessStartInfo("mono", "drameNoStartup.exe " + arguments) { WorkingDirectory = folder, UseShellExecute = false };
            using (Process process = Process.Start(start))
            {
                // Waits at most 120 s; a launcher that hangs is killed and the test fails instead
                // of blocking the run.
                if (!process.WaitForExit(120000)) { process.Kill(); Assert.Fail("the launcher did not end"); }
                return process.ExitCode;
            }
        }

        /// <summary>
        /// Runs inside the read-back domain. DoCallBack cannot return a value, so the result
        /// travels back through the domain's data slot as a string array. Each entry is type name,
        /// attribute name and the type of a created instance, joined with '|'.
        /// </summary>
        static void ReadBack()
        {
            var found = new System.Collections.Generic.List<string>();
            foreach (PlugInInfo info in PlugIns.GetPlugInsFromCache(typeof(PlugInAttribute), false))
                found.Add(info.TypeName + "|" + ((PlugInAttribute)info.GetCustomAttribute(typeof(PlugInAttribute), false)).Name
                    + "|" + info.CreateInstance().GetType().FullName);
            AppDomain.CurrentDomain.SetData("found", found.ToArray());
        }

        [Fact]
        public void LauncherScansBothFoldersAndStopsWithClearAll()
        {
            string folder = MakeProgramFolder();
            // The launcher is expected to exit with code 0 for these switches.
            Assert.Equal(0, Launch(folder, "-static_pluginscan -clearall"));

            // read back the way the program does, in a domain based on the program folder
            AppDomain domain = AppDomain.CreateDomain("read-back", null, new AppDomainSetup { ApplicationBase = folder + "/" });
            try
            {
                domain.DoCallBack(ReadBack);
                // One entry comes from the copied Tests.dll in the program folder, the other from
                // the assembly compiled into Compiled.
                Assert.Equal(new[] { "Tests.ScannedPlugIn|scanned by the tests|Tests.ScannedPlugIn", "UserPlugIn|compiled by the user|UserPlugIn" },
                    (string[])domain.GetData("found"));
            }
            finally { AppDomain.Unload(domain); }
        }

        [Fact]
        public void NoPlugInsScanSkipsTheScanner()
        {
            string folder = MakeProgramFolder();
            Assert.Equal(0, Launch(folder, "-no_plugins_scan -clearall"));
            // The dynamic cache file must not exist after this run.
            Assert.False(File.Exists(Path.Combine(folder, "DynamicPlugIns.bcf")));
        }
    }
}
