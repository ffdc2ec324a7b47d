namespace drameNo
{
    /// <summary>
    /// The main window of NFT.exe: the framework's main form under the program's name, with
    /// several workspaces, desktops and document templates.
    /// </summary>
    public class drameNoMainForm : melretix.Application.Framework.MainForm
    {
        public drameNoMainForm()
        {
            ApplicationName = melretix.Application.ApplicationConfiguration.ApplicationName;
            UpdateTitle();
        }

        protected override void SetSupportedFeatures()
        {
            MultipleWorkspacesSupport = true;
            DesktopSupport = true;
            FileSaveAsTemplateMenu = true;
        }
    }
}
