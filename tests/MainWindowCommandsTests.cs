/*
 * Drives the File menu of a running program through program.Click, each command given the path its
 * file prompt would ask for, then checks the result by the text program.Workspaces returns or by
 * the saved files themselves. Most tests first make a new workspace or close the desktop, so they
 * start from a known state, since they all share one program.
 */
using System;
using System.IO;
using System.Text;
using melretix.Application.Framework.Documents;
using melretix.Application.Framework.Projects;
using Xunit;

namespace Tests
{
    // The File menu's commands on the running program, each as its menu item runs it: what one
    // writes loads back through the matching Open command.
    [Collection("Main window")]
    public class MainWindowCommandsTests
    {
        /// <summary>
        /// Shared with every test in the "Main window" collection, whose tests xUnit runs one at a
        /// time, so state left by one test is seen by the next.
        /// </summary>
        readonly ProgramDomain program;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder and the same
        /// file names never clash between tests.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "commands-" + Guid.NewGuid().ToString("N"));

        public MainWindowCommandsTests(RunningProgram running)
        {
            program = running.Program;
            Directory.CreateDirectory(folder);
        }

        // A new Project document saved as that file; with items, a folder and a new document made
        // through the project's own menu (the new document's window closed again), saved too.
        string MakeProject(string name, bool items)
        {
            string path = Path.Combine(folder, name);
            program.Click("File/New/Project", null);
            // The path answers the save prompt of the still unsaved document.
            program.Click("File/Save", path);
            if (items)
            {
                program.Click("Add New Folder", null, true);
                program.Click("New/Project", null, true);
                program.Click("File/Close", null);
                // No path here: the project already has one, so Save writes it in place.
                program.Click("File/Save", null);
            }
            return path;
        }

        [Fact]
        public void ProjectSavedWithItemsOpensWithThem()
        {
            program.Click("File/New/Workspace", null);
            string project = MakeProject("p.project", true);
            program.Click("File/Close", null);
            // Closing the project leaves only the untitled workspace, with nothing in it.
            Assert.Equal(new[] { "untitled:" }, program.Workspaces(false));

            program.Click("File/Open...", project);
            // Each entry reads as workspace:project(items), so the folder and new document came
            // back with the project.
            Assert.Equal(new[] { "untitled:p.project(New Folder New Document.project)" }, program.Workspaces(false));
            Assert.Contains("<FullPath>" + Path.Combine(folder, "New Folder") + "</FullPath>", File.ReadAllText(project));
        }

        [Fact]
        public void WorkspaceSavedWithAProjectOpensWithIt()
        {
            program.Click("File/New/Workspace", null);
            MakeProject("p.project", true);
            program.Click("File/Save Workspace As...", Path.Combine(folder, "w.workspace"));
            // Click returns the text the program shows while running the command.
            Assert.Equal("Closing Workspace", program.Click("File/Close Workspace", null));
            Assert.DoesNotContain(program.Workspaces(true), w => w.StartsWith("w:"));

            program.Click("File/Open Workspace...", Path.Combine(folder, "w.workspace"));
            Assert.Equal(new[] { "w:p.project(New Folder New Document.project)" }, program.Workspaces(false));
        }

        [Fact]
        public void DesktopSavedWithItsWorkspacesOpensWithThem()
        {
            program.Click("File/Desktop/Close Desktop", null);
            MakeProject("p.project", true);
            program.Click("File/New/Workspace", null);
            MakeProject("q.project", false);
            program.Click("File/Desktop/Save Desktop As...", Path.Combine(folder, "d.desktop"));
            string[] saved = program.Workspaces(true);
            // Both projects sit in untitled workspaces, in the order they were made.
            Assert.Equal(new[] { "untitled:p.project(New Folder New Document.project)", "untitled:q.project()" }, saved);

            program.Click("File/Desktop/Close Desktop", null);
            Assert.Equal(new[] { "untitled:" }, program.Workspaces(true));
            program.Click("File/Desktop/Open Desktop...", Path.Combine(folder, "d.desktop"));
            Assert.Equal(saved, program.Workspaces(true));
        }

        // A stored document renamed, then moved to another folder, keeps its content in one file
        // at its new path.
        [Fact]
        public void RenamedOrMovedDocumentKeepsItsFile()
        {
            var project = new Project();
            DocumentManager.Save(project, Path.Combine(folder, "old.project"));
            string content = File.ReadAllText(project.FullPath);

            Assert.True(project.Rename("new.project"));
            // The rename moves the file rather than copying it, so only the new name is left.
            Assert.Equal(new[] { Path.Combine(folder, "new.project") }, Directory.GetFiles(folder));
            Assert.Equal(content, File.ReadAllText(project.FullPath));

            string other = Directory.CreateDirectory(Path.Combine(folder, "other")).FullName;
            Assert.True(project.ModifyPath(other));
            // GetFiles lists files only, so the "other" folder itself does not count.
            Assert.Empty(Directory.GetFiles(folder));
            Assert.Equal(new[] { Path.Combine(other, "new.project") }, Directory.GetFiles(other));
            Assert.Equal(content, File.ReadAllText(project.FullPath));
        }

        [Fact]
        public void WorkspaceOfANewerFormatIsRefused()
        {
            string path = Path.Combine(folder, "newer.workspace");
            program.Click("File/New/Workspace", null);
            program.Click("File/Save Workspace As...", path);
            // the header's format version, a length-prefixed string after "SBS", "C" and "GZip"
            byte[] data = File.ReadAllBytes(path);
            string version = melretix.Application.ApplicationConfiguration.WorkspaceFormatVersion.ToString();
            // The +5 skips the four letters of "GZip" and the length character; with version "3"
            // the text is GZip, a character of code 1, then '3', and at points to the '3'.
            int at = Encoding.ASCII.GetString(data).IndexOf("GZip" + (char)version.Length + version) + 5;
            // The digits of version + 1 overwrite the stored digits in place.
            Encoding.ASCII.GetBytes((int.Parse(version) + 1).ToString()).CopyTo(data, at);
            File.WriteAllBytes(path, data);
            program.Click("File/Close Workspace", null);

            // The newer file is refused with an error, and no workspace named after it is added.
            Assert.Equal("Workspace opening error", program.Click("File/Open Workspace...", path));
            Assert.DoesNotContain(program.Workspaces(true), w => w.StartsWith("newer:"));
        }
    }
}
