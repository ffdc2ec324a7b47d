/*
 * Tests three features: finding methods by their UserCommand attribute and invoking them,
 * disposing all child controls of a panel, and showing a folder in a FileSystemListView. Each test
 * builds its own objects.
 */
using System;
using System.IO;
using System.Windows.Forms;
using melretix.Windows.Forms;
using melretix.Windows.Forms.Collections;
using Xunit;

namespace Tests
{
    public class UserCommandTests
    {
        /// <summary>
        /// Has one method marked with UserCommand and one unmarked method with the same signature,
        /// so only the marked one should be collected.
        /// </summary>
        public class Owner
        {
            /// <summary>
            /// Set by OnFileOpen so the test can see which sender reached it.
            /// </summary>
            public object Sender;
            [UserCommand("File.Open")]
            public void OnFileOpen(object sender, EventArgs e) { Sender = sender; }
            public void NotACommand(object sender, EventArgs e) { }
        }

        [Fact]
        public void CommandsAreFoundByTheirAttributeAndInvokeTheirMethod()
        {
            var owner = new Owner();
            UserCommandCollection commands = UserCommandCollection.GetUserCommands(owner);
            // An entry for NotACommand would make this comparison fail.
            Assert.Equal(new object[] { "File.Open" }, commands.Keys);
            // The sender "menu" is passed through Invoke and read back from the owner.
            commands["File.Open"].Invoke("menu", EventArgs.Empty);
            Assert.Equal("menu", owner.Sender);
        }

        [Fact]
        public void ForceDisposeChildrenDisposesEveryChild()
        {
            using (var panel = new Panel())
            {
                var first = new Button();
                var second = new Button();
                panel.Controls.Add(first);
                panel.Controls.Add(second);
                HotFixes.ForceDisposeChildren(panel);
                Assert.True(first.IsDisposed);
                Assert.True(second.IsDisposed);
            }
        }

        [Fact]
        public void FileListShowsTheFolderItWasGiven()
        {
            // A GUID in the name keeps repeated runs from sharing a folder.
            string folder = Path.Combine(Path.GetTempPath(), "list-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "bars.csv"), "1");
            // The finally block deletes the folder recursively, together with bars.csv, even if an
            // assertion fails.
            try
            {
                using (var list = new FileSystemListView())
                {
                    // A missing path is shown first, then the real folder, and CurrentFolder must
                    // end on the real one.
                    list.DisplayFolder(Path.Combine(folder, "missing"));
                    list.DisplayFolder(folder);
                    Assert.Equal(folder, list.CurrentFolder);
                }
            }
            finally { Directory.Delete(folder, true); }
        }
    }
}
