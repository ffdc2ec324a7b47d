using System;
using melretix.Windows.Forms;
using melretix.Windows.Forms.Collections;
using Xunit;

namespace Tests
{
    public class UserCommandTests
    {
        public class Owner
        {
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
            Assert.Equal(new object[] { "File.Open" }, commands.Keys);
            commands["File.Open"].Invoke("menu", EventArgs.Empty);
            Assert.Equal("menu", owner.Sender);
        }
    }
}
