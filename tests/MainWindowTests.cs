using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using melretix.Application.Framework;
using melretix.Application.Framework.Documents;
using melretix.Application.Framework.Projects;
using Xunit;

namespace Tests
{
    // The main program is started once for all the tests of its window: Mono holds the
    // single-instance mutex for the whole test process.
    [CollectionDefinition("Main window")]
    public class MainWindowCollection : ICollectionFixture<RunningProgram> { }

    /// <summary>
    /// A portable program folder (the program, its resource files and what a user sets up once,
    /// with a docking panel and a binding of the Project document compiled into Compiled), and the
    /// program running in a domain based on it. Closing it through File.Exit saves the layout and
    /// the desktop.
    /// </summary>
    public class RunningProgram : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "nft-" + Guid.NewGuid().ToString("N"));
        public readonly ProgramDomain Program;
        readonly Thread running;
        int result = -1;

        public RunningProgram()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(Folder, "Compiled"));
            Directory.CreateDirectory(Path.Combine(Folder, "Desktops"));
            Directory.CreateDirectory(Path.Combine(Folder, "Resources"));
            foreach (string file in Directory.GetFiles(bin))
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            foreach (string file in Directory.GetFiles(Path.Combine(bin, "Resources")))
                File.Copy(file, Path.Combine(Folder, "Resources", Path.GetFileName(file)));
            File.WriteAllText(Path.Combine(Folder, "portable"), "");
            // plug-ins the user compiled, found by the dynamic scan
            var parameters = new System.CodeDom.Compiler.CompilerParameters(
                new[] { Path.Combine(Folder, "melretix.dll"), "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll" }, Path.Combine(Folder, "Compiled", "Panel.dll"));
            Assert.False(new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "using melretix.Application.Framework; using melretix.Application.PlugIns;" +
                "[PlugIn(Name = \"quotes\"), DockingPanel] public class QuotesPanel : System.Windows.Forms.UserControl { public QuotesPanel() { Name = \"Quotes\"; } }" +
                "[PlugIn(Name = \"projects\"), DocumentViewFrameBinding(typeof(melretix.Application.Framework.Projects.Project), typeof(melretix.Application.Framework.Documents.ControlView), typeof(FrameWithView))] public class ProjectBinding { }").Errors.HasErrors);
            using (Process scan = Process.Start(new ProcessStartInfo("mono", "PlugInScanner.exe -dynamic_pluginscan") { WorkingDirectory = Folder, UseShellExecute = false }))
                Assert.True(scan.WaitForExit(120000));

            AppDomain domain = AppDomain.CreateDomain("program", null, new AppDomainSetup { ApplicationBase = Folder + "/" });
            Program = (ProgramDomain)domain.CreateInstanceFromAndUnwrap(typeof(ProgramDomain).Assembly.Location, typeof(ProgramDomain).FullName);
            running = new Thread(() => result = Program.Run());
            running.Start();
            for (int i = 0; i < 600 && Program.Title == null; i++)
                Thread.Sleep(100);
        }

        public void Dispose()
        {
            Program.Click("File/Exit", null);
            Assert.True(running.Join(60000));
            Assert.Equal(0, result);
            // closing saved the window's layout and the desktop
            Assert.True(File.Exists(Path.Combine(Folder, "user.layout")));
            Assert.True(File.Exists(Path.Combine(Folder, "Desktops", "default.desktop")));
        }
    }

    /// <summary>
    /// The program's side: runs the program, and runs menu items on its UI thread as a click does.
    /// A timer answers the dialogs they open: a file dialog gets the file given with the command,
    /// a message box is answered No (or OK) and its title kept.
    /// </summary>
    public class ProgramDomain : MarshalByRefObject
    {
        static string file;
        static readonly List<string> messages = new List<string>();
        public string Handed;

        static Form Main { get { return UserApplicationContext.Current == null ? null : UserApplicationContext.Current.MainForm; } }

        public int Run()
        {
            melretix.Application.Settings.AppSettingsManager.ConfigFileName = melretix.Application.ApplicationConfiguration.CurrentVersionBaseDirectory + "configuration.xml";
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += Answer;
            timer.Start();
            return App.InitUserApplicationContext(new string[0], typeof(drameNo.drameNoApp), typeof(drameNo.drameNoMainForm));
        }

        static IEnumerable<Control> All(Control control)
        {
            return new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(All));
        }

        static void Answer(object sender, EventArgs e)
        {
            Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
            if (dialog == null)
                return;
            ComboBox name = All(dialog).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
            if (name != null)
                name.Text = file;
            else
                messages.Add(dialog.Text);
            All(dialog).OfType<Button>().First(b => new[] { "Save", "Open", "No", "OK" }.Contains(b.Text.Replace("&", ""))).PerformClick();
        }

        static T OnUI<T>(Func<T> function)
        {
            T value = default(T);
            Exception error = null;
            IAsyncResult call = Main.BeginInvoke((MethodInvoker)delegate { try { value = function(); } catch (Exception e) { error = e; } });
            if (!call.AsyncWaitHandle.WaitOne(60000))
                throw new TimeoutException("the window did not answer");
            if (error != null)
                throw error;
            return value;
        }

        public string Title
        {
            get { return Main != null && Main.Visible ? OnUI(() => Main.Text) : null; }
        }

        public string[] MenuItems()
        {
            return OnUI(() => (from MenuItem top in Main.Menu.MenuItems from MenuItem item in top.MenuItems select top.Text + "/" + item.Text).ToArray());
        }

        public void WatchStartupArguments()
        {
            OnUI(() =>
            {
                UserApplicationContext.Current.StartupArguments += (sender, e) =>
                    Handed = (e.NewInstance ? "new:" : "running:") + string.Concat(e.Arguments.Cast<string>().Select(a => " " + a));
                return 0;
            });
        }

        /// <summary>
        /// Clicks the item at that path of the main menu (texts without '&amp;'), or of the active
        /// project's own menu; returns the titles of the message boxes it showed.
        /// </summary>
        public string Click(string path, string fileName, bool projectMenu = false)
        {
            return OnUI(() =>
            {
                file = fileName;
                messages.Clear();
                Menu menu = projectMenu ? ((Project)((FrameWithView)((MainForm)Main).ActiveMdiForm).View.Document).Menu : Main.Menu;
                foreach (string text in path.Split('/'))
                    menu = menu.MenuItems.Cast<MenuItem>().First(item => item.Text.Replace("&", "") == text);
                ((MenuItem)menu).PerformClick();
                return string.Join("|", messages);
            });
        }

        /// <summary>
        /// Each workspace (the current one only, or all): its name ("untitled" without a file) and
        /// the documents of its frames, a project's with its items.
        /// </summary>
        public string[] Workspaces(bool all)
        {
            return OnUI(() =>
            {
                var found = new List<string>();
                Workspace current = Workspace.Current;
                foreach (Workspace workspace in all ? Workspace.Workspaces.Cast<Workspace>().ToArray() : new[] { current })
                {
                    Workspace.Current = workspace;
                    found.Add((string.IsNullOrEmpty(workspace.WorkspaceFileName) ? "untitled" : workspace.WorkspaceName) + ":" + string.Join(",",
                        Workspace.Forms.OfType<FrameWithView>().Select(frame => frame.View.Document).Select(d => Path.GetFileName(d.FullPath) +
                            (d is Project ? "(" + string.Join(" ", ((Project)d).Items.Cast<ProjectItem>().Select(item => item.Name)) + ")" : ""))));
                }
                Workspace.Current = current;
                return found.ToArray();
            });
        }
    }

    [Collection("Main window")]
    public class MainWindowTests
    {
        readonly RunningProgram running;

        public MainWindowTests(RunningProgram running)
        {
            this.running = running;
        }

        static void SecondStart()
        {
            AppDomain.CurrentDomain.SetData("result", UserApplicationContext.Run(new[] { "-open", "a.workspace" }, typeof(drameNo.drameNoApp)));
        }

        [Fact]
        public void MainWindowShowsItsMenusAndTakesASecondStart()
        {
            Assert.Contains(" - " + melretix.Application.ApplicationConfiguration.ApplicationName, running.Program.Title);
            var menu = running.Program.MenuItems();
            // the docking panel the user compiled, found by the dynamic scan, shows in the View menu
            foreach (string item in new[] { "&File/&New", "&File/&Open...", "&File/Close Works&pace", "&File/&Desktop", "&File/E&xit", "&View/Quotes", "&Window/&Cascade", "&Window/Tile &Vertically" })
                Assert.Contains(item, menu);

            // a second start hands its arguments to the running context
            running.Program.WatchStartupArguments();
            AppDomain second = AppDomain.CreateDomain("second", null, new AppDomainSetup { ApplicationBase = running.Folder + "/" });
            second.DoCallBack(SecondStart);
            Assert.Equal(0, second.GetData("result"));
            for (int i = 0; i < 100 && running.Program.Handed == null; i++)
                Thread.Sleep(100);
            Assert.Equal("running: -open a.workspace", running.Program.Handed);
        }

        // Four starts at once, each in a domain of its own, in a process with a home (and registry)
        // of its own: the three that lose the single-instance mutex hand their arguments to the
        // one that won, which then ends; a start that crashed is written as its exception.
        const string FourStarts =
            "using System; using System.Threading; using melretix.Application.Framework;" +
            "public class Ctx : UserApplicationContext { static int seconds; protected override void OnStartupArguments(StartupArgumentsEventArgs e) { if (!e.NewInstance && ++seconds == 3) ExitThread(); } }" +
            "public static class Start {" +
            "  static void Load() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UserApplicationContext).TypeHandle); }" +
            "  static void Go() { UserApplicationContext.Run(new string[0], typeof(Ctx)); }" +
            "  public static void Main() {" +
            "    string[] outcome = new string[4];" +
            "    Barrier together = new Barrier(4);" +
            "    for (int i = 0; i < 4; i++) {" +
            "      int k = i; AppDomain domain = AppDomain.CreateDomain(\"start\" + k, null, AppDomain.CurrentDomain.SetupInformation);" +
            "      domain.DoCallBack(Load);" +
            "      new Thread(() => { try { together.SignalAndWait(); domain.DoCallBack(Go); outcome[k] = \"ran\"; } catch (Exception e) { outcome[k] = e.GetType().Name; } }).Start();" +
            "    }" +
            "    for (int i = 0; i < 600 && Array.Exists(outcome, o => o == null) && Array.TrueForAll(outcome, o => o == null || o == \"ran\"); i++) Thread.Sleep(100);" +
            "    Console.WriteLine(\"outcome: \" + string.Join(\" \", outcome));" +
            "    Environment.Exit(0);" +
            "  }" +
            "}";

        [Fact]
        public void StartsAtOnceMakeOneInstance()
        {
            var parameters = new System.CodeDom.Compiler.CompilerParameters(
                new[] { Path.Combine(running.Folder, "melretix.dll"), "System.dll", "System.Windows.Forms.dll" }, Path.Combine(running.Folder, "FourStarts.exe")) { GenerateExecutable = true };
            Assert.False(new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters, FourStarts).Errors.HasErrors);
            var start = new ProcessStartInfo("mono", "FourStarts.exe") { WorkingDirectory = running.Folder, UseShellExecute = false, RedirectStandardOutput = true };
            start.EnvironmentVariables["HOME"] = Directory.CreateDirectory(Path.Combine(running.Folder, "home")).FullName;
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                Assert.True(process.WaitForExit(120000));
                Assert.Contains("outcome: ran ran ran ran", output);
            }
        }
    }
}
