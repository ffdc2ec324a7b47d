/*
 * Saves and restores the main window's placement, window state and docking-panel arrangement
 * through a binary serializer. SaveToFile builds a throwaway instance whose Serialize call writes
 * the main frame's current values. LoadFromFile runs the same Serialize in loading mode to fill
 * the fields. The caller then applies them with ApplyToMainForm and ApplyToMainFormDockingManager.
 * Every step reads the main frame from the workspace, so that frame must exist first.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace melretix.Application.Framework
{
	public class Layout
	{
		string Name;

		int Left;
		int Top;
		int Width;
		int Height;

		bool IsMdiContainer;
		FormWindowState WindowState;

		/// <summary>
		/// Set only on the load path, from the Base64 text in the file;
		/// ApplyToMainFormDockingManager hands it back to the docking manager.
		/// </summary>
		byte[] DockingManagerConfiguration;

		/// <summary>
		/// Private, so instances come only from SaveToFile and LoadFromFile.
		/// </summary>
		private Layout()
		{
		}

		/// <summary>
		/// One method serves both directions: each ElementAttribute call gets the main form's
		/// current value, and its result goes into the matching field. serializer.Saving decides
		/// whether the docking data is written or read.
		/// </summary>
		protected void Serialize(melretix.Serialization.Serializer serializer)
		{
			MainForm mainForm = melretix.Application.Framework.Workspace.MainFrame;

			try
			{
				// These two StartElement calls are closed by the two EndElement calls below, in
				// reverse order.
				serializer.StartElement("Layout");

				serializer.StartElement("MainFrame");
				Point location = mainForm.NormalLocation;
				Size size = mainForm.NormalSize;
				Name = serializer.ElementAttribute("Name", mainForm.Name);
				Left = serializer.ElementAttribute("Left", location.X);
				Top = serializer.ElementAttribute("Top", location.Y);
				Width = serializer.ElementAttribute("Width", size.Width);
				Height = serializer.ElementAttribute("Height", size.Height);
				IsMdiContainer = serializer.ElementAttribute("IsMdiContainer",
					mainForm.IsMdiContainer);
				WindowState = (FormWindowState)serializer.ElementAttribute("State",
					mainForm.WindowState, typeof(FormWindowState));

				if (serializer.Saving)
				{
					string s = Convert.ToBase64String(mainForm.DockingManager.SaveConfigToArray(Encoding.ASCII));
					serializer.DataElement("DockingPanelsLayout", s);
				}
				else // Loading
				{
					string s = serializer.DataElement("DockingPanelsLayout", "");
					DockingManagerConfiguration = Convert.FromBase64String(s);
				}

				serializer.EndElement();
				serializer.EndElement();
			}
			catch (Exception x)
			{
				// Errors are logged here and then passed on to the caller.
				melretix.Logging.ExceptionLogger.Default.OnException(x);
				throw x;
			}
		}

		public static void SaveToFile(string filename)
		{
			SaveToFile(filename, Encoding.Unicode);
		}

		public static void SaveToFile(string filename, Encoding encoding)
		{
			Layout layout = new Layout();
			FileStream fileStream = new FileStream(filename, FileMode.Create);
			layout.SaveToStream(fileStream, encoding);
			fileStream.Close();
		}

		public void SaveToStream(Stream stream, Encoding encoding)
		{
			// Saving and loading build the serializer with the same identity and format-version
			// arguments and differ only in the first of the three trailing flags.
			melretix.Serialization.Serializer serializer = new
				melretix.Serialization.SimpleBinarySerializer(
				stream,
				melretix.Application.ApplicationConfiguration.ApplicationManufacturer,
				melretix.Application.ApplicationConfiguration.ApplicationName,
				"Layout",
				melretix.Application.ApplicationConfiguration.LayoutFormatVersion,
				melretix.Application.ApplicationConfiguration.MinumumSupportedLayoutFormatVersion,
				true, false, true);
			Serialize(serializer);
			serializer.Close();
		}

		public static Layout LoadFromFile(string filename)
		{
			Layout layout = new Layout();
			FileStream fileStream = new FileStream(filename, FileMode.Open);
			layout.LoadFromStream(fileStream);
			fileStream.Close();
			return layout;
		}

		protected void LoadFromStream(Stream stream)
		{
			melretix.Serialization.Serializer serializer =
								new melretix.Serialization.SimpleBinarySerializer(
				stream,
				melretix.Application.ApplicationConfiguration.ApplicationManufacturer,
				melretix.Application.ApplicationConfiguration.ApplicationName,
				"Layout",
				melretix.Application.ApplicationConfiguration.LayoutFormatVersion,
				melretix.Application.ApplicationConfiguration.MinumumSupportedLayoutFormatVersion,
				false, false, true);
			Serialize(serializer);
			serializer.Close();
		}

		public void ApplyToMainForm()
		{
			MainForm mainForm = melretix.Application.Framework.Workspace.MainFrame;
			// A manual start position makes Windows Forms use the Location set below instead of
			// placing the window itself.
			mainForm.StartPosition = FormStartPosition.Manual;
			mainForm.IsMdiContainer = IsMdiContainer;
			mainForm.WindowState = WindowState;
			mainForm.Location = new Point(Left, Top);
			mainForm.Size = new Size(Width, Height);
		}

		public void ApplyToMainFormDockingManager()
		{
			MainForm mainForm = melretix.Application.Framework.Workspace.MainFrame;
			mainForm.DockingManager.LoadConfigFromArray(DockingManagerConfiguration);
		}
	}
}
