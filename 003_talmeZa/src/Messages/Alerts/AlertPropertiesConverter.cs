/*
 * Converts AlertProperties to and from a multi-line text of "Name= value" entries, used by
 * AlertProperties.ToString and by property grids. The first line is "Enabled" or "Disabled", and
 * the next seven lines hold the remaining settings in a fixed order. ConvertFrom reads the lines
 * by position rather than by name, so both methods must keep the same order.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace talmeZa.Messages.Alerts
{
	public class AlertPropertiesConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
				return true;
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value != null && value.GetType() == typeof(string))
			{
				AlertProperties alertProperties = new AlertProperties();

				// Removing "\r" before splitting on "\n" accepts both CRLF and LF line endings.
				// Fewer than eight lines throws IndexOutOfRangeException.
				string[] elements = ((string)value).Replace("\r", "").Split('\n');

				// A case-sensitive test; "Disabled" does not contain "Enabled", and the trailing
				// spaces ConvertTo writes are ignored.
				alertProperties.EnableAlerts = elements[0].Contains("Enabled");
				// bool.Parse accepts the "True" and "False" text that StringBuilder.Append writes
				// for bool values.
				alertProperties.TriggerAlertsOnEveryTick = bool.Parse(remove_property_name(elements[1]));
				alertProperties.EnableVisualAlert = bool.Parse(remove_property_name(elements[2]));
				alertProperties.NotificationShowTime = int.Parse(remove_property_name(elements[3]));
				alertProperties.EnableSoundAlert = bool.Parse(remove_property_name(elements[4]));
				alertProperties.UseSpeakerBeep = bool.Parse(remove_property_name(elements[5]));

				// Assigning through the setter expands the sounds-folder placeholder.
				alertProperties.SoundFile = remove_property_name(elements[6]).Trim();

				alertProperties.RepeatSoundFile = bool.Parse(remove_property_name(elements[7]));

				return alertProperties;
			} 
			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// Returns the trimmed text after the first '=', so "Show Time= 5" gives "5", and a sound
		/// path containing '=' keeps everything after the first one. A line with no '=' is returned
		/// whole and untrimmed.
		/// </summary>
		private string remove_property_name(string property)
		{
			int equalsign_index = property.IndexOf('=');
			if (equalsign_index >= 0)
				property = property.Substring(equalsign_index + 1, property.Length - (equalsign_index + 1)).Trim();
			return property;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
				return true;
			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Writes the lines in the exact order ConvertFrom reads them; AskForIntrabar is not
		/// included.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				AlertProperties alertProperties = value as AlertProperties;

				StringBuilder buffer = new StringBuilder();
				buffer.Append(alertProperties.EnableAlerts ? "Enabled" : "Disabled");
				buffer.Append("                \r\n");

				buffer.Append("Intrabar= ");
				buffer.Append(alertProperties.TriggerAlertsOnEveryTick);
				buffer.Append("\r\n");

				buffer.Append("Visual Alert= ");
				buffer.Append(alertProperties.EnableVisualAlert);
				buffer.Append("\r\n");

				buffer.Append("Show Time= ");
				buffer.Append(alertProperties.NotificationShowTime);
				buffer.Append("\r\n");

				buffer.Append("Sound Alert= ");
				buffer.Append(alertProperties.EnableSoundAlert);
				buffer.Append("\r\n");

				buffer.Append("Speaker Beep= ");
				buffer.Append(alertProperties.UseSpeakerBeep);
				buffer.Append("\r\n");

				buffer.Append("Sound File= ");
				buffer.Append(alertProperties.SoundFile);
				buffer.Append("\r\n");

				buffer.Append("Repeat Sound= ");
				buffer.Append(alertProperties.RepeatSoundFile);

				return buffer.ToString();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
