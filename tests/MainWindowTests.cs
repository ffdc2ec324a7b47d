using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using melretix.Application.Framework;
using Xunit;

namespace Tests
{
    public class MainWindowTests
    {
        // A portable program folder: the program, its resource files, and what a user sets up once.
        static string MakeProgramFolder()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string folder = Path.Combine(Path.GetTempPath(), "nft-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Compiled"));
            Directory.CreateDirectory(Path.Combine(folder, "Desktops"));
            Directory.CreateDirectory(Path.Combine(folder, "Resources"));
            foreach (string file in Directory.GetFiles(bin))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            foreach (string file in Directory.GetFiles(Path.Combine(bin, "Resources")))
                File.Copy(file, Path.Combine(folder, "Resources", Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(folder, "portable"), "");
            return folder;
        }

        // Runs in the program folder's domain: starts the application context, records the main
        // window's menus, and closes the window when a second start hands over its arguments.
        static void StartAndClose()
        {
            melretix.Application.Settings.AppSettingsManager.ConfigFileName = melretix.Application.ApplicationConfiguration.CurrentVersionBaseDirectory + "configuration.xml";
            var menu = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                Form main = UserApplicationContext.Current.MainForm;
                if (main == null || !main.Visible)
                    return;
                timer.Stop();
                foreach (MenuItem top in main.Menu.MenuItems)
                    foreach (MenuItem item in top.MenuItems)
                        menu.Add(top.Text + "/" + item.Text);
                UserApplicationContext.Current.StartupArguments += (sender, e) =>
                {
                    AppDomain.CurrentDomain.SetData("handed", (e.NewInstance ? "new:" : "running:") + string.Concat(System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<string>(e.Arguments), a => " " + a)));
                    main.Close();
                };
                AppDomain.CurrentDomain.SetData("shown", main.Text);
            };
            timer.Start();
            AppDomain.CurrentDomain.SetData("result", App.InitUserApplicationContext(new string[0], typeof(drameNo.drameNoApp), typeof(drameNo.drameNoMainForm)));
            AppDomain.CurrentDomain.SetData("menu", menu.ToArray());
        }

        static void SecondStart()
        {
            AppDomain.CurrentDomain.SetData("result", UserApplicationContext.Run(new[] { "-open", "a.workspace" }, typeof(drameNo.drameNoApp)));
        }

        // One program start in the test process: the single-instance mutex is held for the process.
        [Fact]
        public void MainWindowShowsItsMenusTakesASecondStartAndCloses()
        {
            string folder = MakeProgramFolder();
            // a docking panel the user compiled, found by the dynamic scan, shows in the View menu
            var parameters = new System.CodeDom.Compiler.CompilerParameters(
                new[] { Path.Combine(folder, "melretix.dll"), "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll" }, Path.Combine(folder, "Compiled", "Panel.dll"));
            Assert.False(new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "[melretix.Application.PlugIns.PlugIn(Name = \"quotes\"), melretix.Application.Framework.DockingPanel]" +
                "public class QuotesPanel : System.Windows.Forms.UserControl { public QuotesPanel() { Name = \"Quotes\"; } }").Errors.HasErrors);
            using (Process scan = Process.Start(new ProcessStartInfo("mono", "PlugInScanner.exe -dynamic_pluginscan") { WorkingDirectory = folder, UseShellExecute = false }))
                Assert.True(scan.WaitForExit(120000));

            AppDomain first = AppDomain.CreateDomain("first", null, new AppDomainSetup { ApplicationBase = folder + "/" });
            var running = new Thread(() => first.DoCallBack(StartAndClose));
            running.Start();
            for (int i = 0; i < 600 && first.GetData("shown") == null; i++)
                Thread.Sleep(100);
            Assert.EndsWith(" - TalriRa Studio", (string)first.GetData("shown"));

            // a second start hands its arguments to the running context, which closes its window on them
            AppDomain second = AppDomain.CreateDomain("second", null, new AppDomainSetup { ApplicationBase = folder + "/" });
            second.DoCallBack(SecondStart);
            Assert.Equal(0, second.GetData("result"));
            Assert.True(running.Join(60000));
            Assert.Equal("running: -open a.workspace", first.GetData("handed"));

            Assert.Equal(0, first.GetData("result"));
            var menu = new List<string>((string[])first.GetData("menu"));
            foreach (string item in new[] { "&File/&New", "&File/&Open...", "&File/Close Works&pace", "&File/E&xit", "&View/Quotes", "&Window/&Cascade", "&Window/Tile &Vertically" })
                Assert.Contains(item, menu);
            // closing saved the window's layout and the desktop
            Assert.True(File.Exists(Path.Combine(folder, "user.layout")));
            Assert.True(File.Exists(Path.Combine(folder, "Desktops", "default.desktop")));
        }
    }
}
