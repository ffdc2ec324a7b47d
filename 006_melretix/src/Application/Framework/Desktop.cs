using System;
using System.IO;
using System.Text;

using melretix.Serialization;

namespace melretix.Application.Framework
{
    /// <summary>
    /// The main form's desktop: the global frames (frames that belong to no workspace) and the
    /// desktop file, which holds every open workspace.
    /// </summary>
    public class Desktop
    {
        private FormCollection _global_frames = new FormCollection();
        private string _file_name;

        /// <summary>
        /// Frames shown over all workspaces; Frame registers and unregisters them.
        /// </summary>
        public FormCollection GlobalFrames
        {
            get { return _global_frames; }
        }

        /// <summary>
        /// The desktop file, or null when the desktop was never saved or loaded.
        /// </summary>
        public string FileName
        {
            get { return _file_name; }
            set { _file_name = value; }
        }

        /// <summary>
        /// The desktop file's name without extension; empty without a file.
        /// </summary>
        public string Name
        {
            get { return string.IsNullOrEmpty(_file_name) ? "" : Path.GetFileNameWithoutExtension(_file_name); }
        }

        /// <summary>
        /// Brings the visible global frames to the front, in their list order.
        /// </summary>
        public void UpdateGlobalFramesZOrder()
        {
            for (int i = 0; i < _global_frames.Count; i++)
                if (_global_frames[i].Visible)
                    _global_frames[i].BringToFront();
        }

        /// <summary>
        /// Closes every global frame; one that does not leave the list on closing is dropped from it.
        /// </summary>
        public void CloseGlobalFrames()
        {
            while (_global_frames.Count > 0)
            {
                int count = _global_frames.Count;
                _global_frames[count - 1].Close();
                if (_global_frames.Count == count)
                    _global_frames.RemoveAt(count - 1);
            }
        }

        public void SaveToStream(Stream stream, Encoding encoding)
        {
            Serializer serializer = new SimpleBinarySerializer(stream, ApplicationConfiguration.ApplicationManufacturer, ApplicationConfiguration.ApplicationName, "Desktop", ApplicationConfiguration.DesktopFormatVersion, ApplicationConfiguration.MinumumSupportedDesktopFormatVersion, true, false, true);
            Serialize(serializer);
            serializer.Close();
        }

        /// <summary>
        /// Opens the desktop's workspaces; the first goes into the current workspace when that is
        /// empty, each other one into a new workspace.
        /// </summary>
        public void LoadFromStream(Stream stream)
        {
            Serializer serializer = new SimpleBinarySerializer(stream, ApplicationConfiguration.ApplicationManufacturer, ApplicationConfiguration.ApplicationName, "Desktop", ApplicationConfiguration.DesktopFormatVersion, ApplicationConfiguration.MinumumSupportedDesktopFormatVersion, false, false, true);
            Serialize(serializer);
            serializer.Close();
        }

        /// <summary>
        /// Each workspace is held whole (Workspace.SaveToArray) with its file name.
        /// </summary>
        private void Serialize(Serializer serializer)
        {
            Workspace current = Workspace.Current;
            try
            {
                serializer.StartElement("Desktop");
                int count = serializer.ElementAttribute("Count", Workspace.Count);
                for (int i = 0; i < count; i++)
                {
                    serializer.StartElement("Workspace");
                    if (serializer.Saving)
                    {
                        // SaveToArray works on the current workspace.
                        Workspace.Current = Workspace.Workspaces[i];
                        serializer.ElementAttribute("FileName", Workspace.FileName ?? "");
                        serializer.DataElement("Data", Workspace.SaveToArray());
                    }
                    else
                    {
                        string file_name = serializer.ElementAttribute("FileName", "");
                        byte[] data = serializer.DataElement("Data", (byte[])null);
                        if (i > 0 || !Workspace.IsEmpty)
                            Workspace.CreateNewWorkspace(null, Workspace.MainFrame);
                        Workspace.LoadFromArray(data);
                        if (file_name != "")
                            Workspace.FileName = file_name;
                    }
                    serializer.EndElement();
                }
                serializer.EndElement();
            }
            finally
            {
                if (serializer.Saving)
                    Workspace.Current = current;
            }
        }
    }
}
