namespace drameNo
{
    /// <summary>
    /// The main window of NFT.exe: the framework's main form under the program's name.
    /// </summary>
    public class drameNoMainForm : melretix.Application.Framework.MainForm
    {
        public drameNoMainForm()
        {
            ApplicationName = melretix.Application.ApplicationConfiguration.ApplicationName;
            UpdateTitle();
        }
    }
}
