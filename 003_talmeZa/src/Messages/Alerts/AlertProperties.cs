/*
 * Holds one set of alert settings: whether alerts fire, whether they fire on every tick or only at
 * bar close, visual and sound notification, and the sound file. Three pairs of properties are two
 * views of one field (TriggerAlertsOnBarClose, UseSoundFile and PlaySoundFileOnce are the
 * negations of their partners), so setting either member of a pair changes both. The class
 * attributes connect it to AlertPropertiesConverter for its text form and to AlertPropertiesEditor
 * for dialog editing. It round-trips through Serializer and raises static events so handlers can
 * load or save default settings.
 */
using System;
using melretix;
using melretix.Serialization;
using System.ComponentModel;
using System.Drawing.Design;
using melretix.Application;

namespace talmeZa.Messages.Alerts
{
	[Serializable]
	[TypeConverter(typeof(AlertPropertiesConverter))]
	[Editor(typeof(AlertPropertiesEditor), typeof(UITypeEditor))]
	public class AlertProperties : ICloneable
	{
		public AlertProperties()
		{
		}
		
		/// <summary>
		/// Construct an instance of AlertPropertiesclass from a string
		/// </summary>
		public AlertProperties(string alertPropertiesDescription)
		{			
		}
						
		public bool EnableAlerts
		{
			get { return this._EnableAlerts;  }
			set { this._EnableAlerts = value; }
			
		}
		private bool _EnableAlerts;
		/// <summary>
		/// Saved by Serialize but left out of the converter's text form, so ConvertFrom always
		/// leaves it false.
		/// </summary>
		public bool AskForIntrabar;
		
		public bool TriggerAlertsOnEveryTick
		{
			get { return this._TriggerAlertsOnEveryTick;  }
			set { this._TriggerAlertsOnEveryTick = value; }
        }
        private bool _TriggerAlertsOnEveryTick;

        /// <summary>
        /// Example: setting TriggerAlertsOnBarClose to true stores false in
        /// _TriggerAlertsOnEveryTick.
        /// </summary>
        public bool TriggerAlertsOnBarClose
        {
            get
            {
                return !this._TriggerAlertsOnEveryTick;
            }
            set
            {
                this._TriggerAlertsOnEveryTick = !value;
            }
        }
		
		public bool EnableVisualAlert
		{
			get { return this._EnableVisualAlert;  }
			set { this._EnableVisualAlert = value; }
		}
		private bool _EnableVisualAlert;
		
		
		
		public int NotificationShowTime
		{
			get { return this._NotificationShowTime;  }
			set { this._NotificationShowTime = value; }
		}
		private int _NotificationShowTime = 1;
		
		
		public bool EnableSoundAlert
		{
			get { return this._EnableSoundAlert;  }
			set { this._EnableSoundAlert = value; }
		}
		private bool _EnableSoundAlert;
		
		public bool UseSpeakerBeep
		{
			get { return this._UseSpeakerBeep;  }
			set { this._UseSpeakerBeep = value; }
		}
		/// <summary>
		/// The speaker beep is on by default, so UseSoundFile starts out false.
		/// </summary>
		private bool _UseSpeakerBeep = true;
		
        public bool UseSoundFile
        {
            get
            {
                return !this._UseSpeakerBeep;
            }
            set
            {
                this._UseSpeakerBeep = !value;
            }
        }
		
		public string SoundFile
		{
			get { return this._SoundFile;  }
			set 
			{ 
				// Only the placeholder followed by a backslash is replaced, and the backslash goes
				// with it: "%SOUNDS_FOLDER%\a.wav" becomes DefaultSoundsPath + "a.wav". The getter
				// returns the expanded path, so the placeholder is not kept. Null stays null.
				this._SoundFile = (value != null) ? value.Replace(@"%SOUNDS_FOLDER%\", ApplicationConfiguration.DefaultSoundsPath) : null; 
			}
		}
		private string _SoundFile = "";
		
		public bool RepeatSoundFile
		{
			get { return this._RepeatSoundFile;  }
			set { this._RepeatSoundFile = value; }
		}
		private bool _RepeatSoundFile;

        public bool PlaySoundFileOnce
        {
            get
            {
                return !this._RepeatSoundFile;
            }
            set
            {
                this._RepeatSoundFile = !value;
            }
        }
		
		public override String ToString()
		{
			return new AlertPropertiesConverter().ConvertToString(this);
		}
		
		#region Implementation of ICloneable
		
		/// <summary>
		/// Create a copy of this AlertProperties
		/// </summary>
		/// <returns>The copy of the created AlertProperties</returns>
		public object Clone()
		{
			AlertProperties newAlertProperties = base.MemberwiseClone() as AlertProperties;
			// Assigning SoundFile through its setter runs the placeholder expansion again on the
			// copy; every other field is a value type copied by MemberwiseClone.
			newAlertProperties.SoundFile = this.SoundFile.Clone() as string;
			
			return newAlertProperties;
		}
		
		#endregion

		#region Serialization
		public AlertProperties(Serializer serializer)
		{
			this.Serialize(serializer);
		}

		/// <summary>
		/// Assignments go through the property setters, so the SoundFile expansion and the paired
		/// negations apply on load. UseSpeakerBeep and UseSoundFile share a field, and UseSoundFile
		/// is read second, so its stored value wins.
		/// </summary>
		public void Serialize(Serializer serializer)
		{
			serializer.StartElement("AlertProperties");
			this.AskForIntrabar = serializer.DataElement("AskForIntrabar", this.AskForIntrabar);
			this.EnableAlerts = serializer.DataElement("EnableAlerts", this.EnableAlerts);
			this.TriggerAlertsOnEveryTick = serializer.DataElement("TriggerAlertsOnEveryTick", this.TriggerAlertsOnEveryTick);
			this.EnableVisualAlert = serializer.DataElement("EnableVisualAlert", this.EnableVisualAlert);
			this.NotificationShowTime = serializer.DataElement("NotificationShowTime", this.NotificationShowTime);
			this.EnableSoundAlert = serializer.DataElement("EnableSoundAlert", this.EnableSoundAlert);
			this.UseSpeakerBeep = serializer.DataElement("UseSpeakerBeep", this.UseSpeakerBeep);
			this.UseSoundFile = serializer.DataElement("UseSoundFile", this.UseSoundFile);
			this.SoundFile = serializer.DataElement("SoundFile", this.SoundFile);
			this.RepeatSoundFile = serializer.DataElement("RepeatSoundFile", this.RepeatSoundFile);
			serializer.EndElement();
		}
		#endregion

		public static event System.EventHandler LoadDefaultSettings;

		/// <summary>
		/// Subscribers run first, and then EnableAlerts is forced to false whatever they set.
		/// </summary>
		public void OnLoadDefaultSettings()
		{
			if (LoadDefaultSettings != null)
				LoadDefaultSettings(this, new System.EventArgs());
			this.EnableAlerts = false;
		}

		public static event System.EventHandler SaveSettingsAsDefault;

		public void OnSaveSettingsAsDefault()
		{
			if (SaveSettingsAsDefault != null)
				SaveSettingsAsDefault(this, new System.EventArgs());
		}

		/// <summary>
		/// True only while at least one handler is subscribed to SaveSettingsAsDefault.
		/// </summary>
		public static bool SaveSettingsAsDefaultEnabled
		{
			get
			{
				return SaveSettingsAsDefault != null;
			}
		}
	}
}
