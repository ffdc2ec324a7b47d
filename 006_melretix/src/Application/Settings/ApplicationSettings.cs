using System;
using System.IO;

namespace melretix.Application.Settings {
	/// <summary>
	/// The application's settings, kept as keys of the appSettings section of the file that the
	/// programs name in AppSettingsManager.ConfigFileName at start (configuration.xml).
	/// </summary>
	public class ApplicationSettings
	{
		static ApplicationSettings current;

		public static ApplicationSettings Current {
			get {
				if (current == null)
					current = new ApplicationSettings();
				return current;
			}
		}

		/// <summary>
		/// AppSettingsManager reads nothing from a missing file, so an empty one is made here the
		/// first time.
		/// </summary>
		private ApplicationSettings() {
			string fileName = AppSettingsManager.ConfigFileName;
			if (fileName != null && fileName != string.Empty && !File.Exists(fileName)) {
				Directory.CreateDirectory(Path.GetDirectoryName(fileName));
				File.WriteAllText(fileName, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<configuration>\r\n  <appSettings />\r\n</configuration>\r\n");
			}
		}

		/// <summary>
		/// Called by AppSettingsManager with replacement turned off, so only missing keys are set.
		/// </summary>
		public void InitializeWithDefaultValues() {
			AppSettingsManager.AppSettings["LoadLastDesktopAtStartup"] = true.ToString();
			AppSettingsManager.AppSettings["SimplifiedDesktopSupport"] = true.ToString();
		}

		public bool LoadLastDesktopAtStartup {
			get {
				return (bool)AppSettingsManager.AppSettings.GetValue("LoadLastDesktopAtStartup", typeof(bool));
			}
		}

		public bool SimplifiedDesktopSupport {
			get {
				return (bool)AppSettingsManager.AppSettings.GetValue("SimplifiedDesktopSupport", typeof(bool));
			}
		}

		/// <summary>
		/// Null when no desktop file was ever stored.
		/// </summary>
		public string LastDesktopFileName {
			get {
				return (string)AppSettingsManager.AppSettings.GetValue("LastDesktopFileName", typeof(string));
			}
		}
	}
}
