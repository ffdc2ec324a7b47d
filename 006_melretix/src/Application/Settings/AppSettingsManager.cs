/*
 * Keeps one shared in-memory copy of the application's XML configuration file and reads and edits
 * the add elements under configuration/appSettings, where one key can hold a comma-separated list
 * of values. GetManager creates the instance on first use, loads the file, then runs the
 * default-value initialization with _replace_existing_values off, so indexer writes made during it
 * leave existing keys untouched. Edits through the indexer, AddValue, Replace, Remove and
 * RemoveValue change the XML document and set the dirty flag. Save writes the document back only
 * while that flag is set, and AbandonChanges reloads the file from disk.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Configuration;

namespace melretix.Application.Settings {
	public class AppSettingsManager
	{
		/// <summary>
		/// Set only after Load has parsed the file, so it stays false in design mode, when the file
		/// is missing, or when loading throws.
		/// </summary>
		public bool AppSettingsWasLoaded;

		#region Private Static Variables
		static AppSettingsManager asm;
		/// <summary>
		/// Must be set before the first GetManager call to take effect, because Load runs once and
		/// fills this with the executable path plus ".config" when it is empty.
		/// </summary>
		private static string configFileName = string.Empty;
		#endregion

		#region Private Members
		private XmlDocument xml;
		private XmlElement appSettingsElement;
		/// <summary>
		/// Set by every edit and cleared by Save and AbandonChanges.
		/// </summary>
		private bool dirty;
		#endregion

		#region Public Static Methods
		public static AppSettingsManager GetManager() {
			if (asm == null) {
				asm = new AppSettingsManager();
				asm.Load();
				try
				{
					// The finally block turns replacement back on even if initialization throws,
					// so later indexer writes overwrite again.
					asm._replace_existing_values = false;
					ApplicationSettings.Current.InitializeWithDefaultValues();
				}
				finally
				{
					asm._replace_existing_values = true;
				}
				return asm;
			} else {
				return asm ;
			}
		}

		public static string ConfigFileName {
			get {
				return configFileName;
			}
			set {
				configFileName = value;
			}
		}
	
		/// <summary>
		/// When false, the indexer setter ignores keys that already exist instead of removing and
		/// re-adding them.
		/// </summary>
		private bool _replace_existing_values = true;
		#endregion

		#region Constructor
		private AppSettingsManager() {}	
		#endregion
					
		#region Public Properties
		public static AppSettingsManager AppSettings {
			get {
				return GetManager();
			}
		}
		#endregion

		#region Indexers
		/// <summary>
		/// Setting an existing key removes the whole element before AddValue, so the value replaces
		/// the list instead of being appended: "x,y" becomes "z" here, but becomes "x,y,z" through
		/// AddValue.
		/// </summary>
		public string this[string key] {
			get {
				return GetValue(key);
			}
			set {
				if (KeyExists(key)) 
				{
					if (_replace_existing_values)
						Remove(key);
					else
						return;
				}
				AddValue(key, value);
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Load exceptions are swallowed. A missing appSettings section is appended in memory only
		/// and reaches disk after an edit and Save.
		/// </summary>
		private void Load() {
			if (!(Windows.Forms.HotFixes.InDesignMode )) {

				if (configFileName == null || configFileName == string.Empty)
					configFileName = System.Windows.Forms.Application.ExecutablePath + ".config";

				if (System.IO.File.Exists(configFileName)) {
					try {
						xml = new XmlDocument();
						xml.Load(configFileName);
						appSettingsElement = xml.SelectSingleNode("//configuration/appSettings") as XmlElement;
						if (appSettingsElement == null) {
							appSettingsElement = xml.CreateElement("appSettings");
							xml.DocumentElement.AppendChild(appSettingsElement);
						}
						AppSettingsWasLoaded = true;
					} catch {}
				}
			}
		}

		public string GetValue(string aKey) {
			// Returns the raw attribute, so a list comes back as "x,y" and encoded commas stay
			// encoded.
			XmlElement setting = appSettingsElement.SelectSingleNode("add[@key='" + aKey + "']") as XmlElement;
			if (setting != null) {
				return setting.GetAttribute("value");
			} else {
				return null;
			}
		}

		/// <summary>
		/// Only the string case turns encoded commas back into real ones. Other types go straight
		/// to Convert.ChangeType.
		/// </summary>
		public object GetValue(string aKey, Type aType) {
			string valueString = GetValue(aKey);
			if (valueString != null) {
				try {
					if (aType == typeof(string)) {
						string value = (string)Convert.ChangeType(valueString, TypeCode.String);
						return _decodeCommas(value);
					} else {
						return Convert.ChangeType(valueString, aType);
					}
				} catch (Exception ex) {
					throw ex;
				}
			} else {
				return null;
			}
		}

		/// <summary>
		/// Returns an object[] with one entry per comma-separated piece, or null when the key is
		/// absent.
		/// </summary>
		public object GetValues(string aKey, Type aType) {
			string[] valueStrings = _GetValues(aKey);
			if (valueStrings != null) {
				object[] values = new object[valueStrings.Length];
				try {
					for (int i = 0; i < valueStrings.Length; i++) {
						values[i] = Convert.ChangeType(valueStrings[i], aType);
					}
					return values;
				} catch (Exception ex) {
					throw ex;
				}
			} else {
				return null;
			}
		}

		public bool KeyExists(string aKey) {
			XmlElement settingsElement = (appSettingsElement.SelectSingleNode("add[@key='" + aKey + "']") as XmlElement);
			if (settingsElement == null) {
				return false;
			}
			return true;
		}

		public bool ValueExists(string aKey, object aValue) {
			string val;
			try {
				val = (string)Convert.ChangeType(aValue, TypeCode.String);
			} catch (Exception ex) {
				throw ex;
			}
			string[] values = _GetValues(aKey);
			// The trimmed value is matched against the stored pieces exactly as split.
			if (values == null || Array.IndexOf(values, val.Trim())< 0) {
				return false;
			}
			return true;
		}

		public void AddValue(string aKey, object newValue) {
			// If the given key is present in the config file, we merely
			// append the given value to the key's list. If the given
			// key is not defined in the config file, we create it and
			// set it to the given value.
			string[] values;
			string val;
			try {
				val = (string)Convert.ChangeType(newValue, TypeCode.String);
			} catch (Exception ex) {
				throw ex;
			}
			if (KeyExists(aKey)) {
				XmlElement settingsElement = _GetSettingsElement(aKey);
				values = _GetValues(aKey);
				// Example: with "x,y" stored, adding " y " trims to "y", is found and changes
				// nothing, while adding "z" yields "x,y,z".
				int index = Array.IndexOf(values, val.Trim());
				if (index >= 0) {
					// The value already exists in the config file. So, we
					// should not try to add it again.
					return;
				} else {
					// The existing raw value is kept as it is, and only the new piece has its
					// commas encoded.
					settingsElement.SetAttribute("value", GetValue(aKey) + "," + _encodeCommas(val.Trim()));
					dirty = true;
				}
			} else {
				_CreateSettingsElement(aKey, val.Trim());
			}
		}

		public void AddValues(string aKey, object[] newValues) {
			for (int i = 0; i < newValues.Length; i++) {
				try {
					AddValue(aKey, Convert.ChangeType(newValues[i], TypeCode.String));
				} catch (Exception ex) {
					throw ex;
				}
			}
		}

		public void Replace(string aKey, object oldValue, object newValue) {
			XmlElement settingsElement = _GetSettingsElement(aKey);
			if (settingsElement == null) {
				throw new ApplicationException("The key " + aKey + " does not exist.");
			}
			string[] values = _GetValues(aKey);
			string v, n;
			try {
				v = (string)Convert.ChangeType(oldValue, TypeCode.String);
				n = (string)Convert.ChangeType(newValue, TypeCode.String);
			} catch (Exception ex) {
				throw ex;
			}
			// Example: with "x,y" stored, Replace(key, "y", "w") stores "x,w". A missing key or
			// old value throws ApplicationException.
			int index = Array.IndexOf(values, v.Trim());
			if (index >= 0) {
				// We found the old value in the node. Now we replace it with
				// the new value.
				values[index] = n.Trim();
				// The array overload encodes the elements in place before they are joined.
				settingsElement.SetAttribute("value", string.Join(",", _encodeCommas(values)));
				dirty = true;
			} else {
				throw new ApplicationException("The value " + v.Trim() + " does not exist in the configuration setting with the key " + aKey + ".");
			}
		}

		public void Remove(string aKey) {
			XmlElement settingsElement = _GetSettingsElement(aKey);
			if (settingsElement != null && settingsElement.ParentNode != null) {
				settingsElement.ParentNode.RemoveChild(settingsElement);
				dirty = true;
			}
		}

		public void RemoveValue(string aKey, object aValue) {
			XmlElement settingsElement = _GetSettingsElement(aKey);
			if (settingsElement != null) {
				string[] values = _GetValues(aKey);
				if (values != null) {
					string val;
					try {
						val = (string)Convert.ChangeType(aValue, TypeCode.String);
					} catch (Exception ex) {
						throw ex;
					}
					int index = Array.IndexOf(values, val.Trim());
					if (index >= 0) {
						// We found the value we want to remove in the node. Now we remove
						// it from the list and save the modified config file.
						string[] newValues = new string[values.Length - 1];
						if (index == 0) {
							Array.Copy(values, 1, newValues, 0, values.Length - 1);
						} else {
							Array.Copy(values, 0, newValues, 0, index);
							Array.Copy(values, index + 1, newValues, index, (values.Length-(index+1)));
						}
						settingsElement.SetAttribute("value", string.Join(",", _encodeCommas(newValues)));
					}
					dirty = true;
				}
			}
		}

		public void Save() {
			// In design mode nothing is written, and the dirty flag stays set.
			if (!(melretix.Windows.Forms.HotFixes.InDesignMode )) {
				try {
					if (dirty) {
						xml.Save(configFileName);
						dirty = false;
					}
				} catch (Exception ex) {
					throw ex;
				}
			}
		}

		public bool HasPendingChanges {
			get {
				return dirty;
			}
		}

		/// <summary>
		/// Returns true when the value in memory differs from the application's own configuration.
		/// </summary>
		public bool HasSettingChanged(string aKey) {
			// Compares against the configuration the .NET configuration system loaded, not this
			// in-memory document. A key absent from both yields null on each side and counts as
			// unchanged.
			string tval = (string)Convert.ChangeType(ConfigurationSettings.AppSettings.Get(aKey), typeof(string));
			if (tval != GetValue(aKey)) {
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Reloads the file and points appSettingsElement into the newly loaded document.
		/// </summary>
		public void AbandonChanges() {
			// The file is loaded into a separate document first, so a failed load leaves the
			// current document and its pending edits untouched.
			XmlDocument tmpXml = new XmlDocument();
			try {
				tmpXml.Load(configFileName);
			} catch (Exception ex) {
				throw ex;
			}
			this.xml = tmpXml;
			appSettingsElement = xml.SelectSingleNode("//configuration/appSettings") as XmlElement;
			if (appSettingsElement == null) {
				appSettingsElement = xml.CreateElement("appSettings");
				xml.DocumentElement.AppendChild(appSettingsElement);
			}
			dirty = false;
		}

		/// <summary>
		/// Writes pending edits when the object is finalized, then drops the document.
		/// </summary>
		~AppSettingsManager() {
			try {
				Save();
			} finally {
				xml = null;
			}
		}
		#endregion

		#region Private Methods
		public XmlElement GetAppSettingsElement() {
			return appSettingsElement;
		}

		/// <summary>
		/// The element starts with an empty value and marks the document dirty.
		/// </summary>
		private XmlElement _CreateSettingsElement(string aKey) {
			XmlElement stEl = xml.CreateElement("add");
			stEl.SetAttribute("key", aKey);
			stEl.SetAttribute("value", "");
			appSettingsElement.AppendChild(stEl);
			dirty = true;
			return stEl;
		}

		private XmlElement _CreateSettingsElement(string aKey, string aValue) {
			XmlElement settingsElement = _CreateSettingsElement(aKey);
			settingsElement.SetAttribute("value", _encodeCommas(aValue));
			dirty = true;
			return settingsElement;
		}

		private XmlElement _GetSettingsElement(string aKey) {
			return (appSettingsElement.SelectSingleNode("add[@key='" + aKey + "']") as XmlElement);
		}

		private string[] _GetValues(string aKey) {
			XmlElement settingsElement = (appSettingsElement.SelectSingleNode("add[@key='" + aKey + "']") as XmlElement);
			if (settingsElement != null) {
				// Splitting on ',' is why commas inside single values are encoded on write.
				return settingsElement.GetAttribute("value").Split(',');
			} else {
				return null;
			}
		}

		private string _encodeCommas(string aValue) {
			// Turns each comma into a marker string, so a single value survives the split into
			// list pieces.
			return aValue.Replace(",", "&amp;comma;");
		}

		private string _decodeCommas(string aValue) {
			return aValue.Replace("&amp;comma;", ",");
		}

		private string[] _encodeCommas(string[] values) {
			for (int i = 0; i < values.Length; i++) {
				values[i] = _encodeCommas(values[i]);
			}
			return values;
		}

		private string[] _decodeCommas(string[] values) {
			for (int i = 0; i < values.Length; i++) {
				values[i] = _decodeCommas(values[i]);
			}
			return values;
		}
		#endregion
	}
}
