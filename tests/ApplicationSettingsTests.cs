/*
 * Checks that application settings are read from a configuration.xml file, that defaults fill keys
 * the file lacks, and that a replaced value is saved. Start passes the file path into a new
 * AppDomain as domain data, runs Read or ReplaceAndSave there, reads back the string they leave,
 * and unloads the domain.
 */
using System;
using System.IO;
using melretix.Application.Settings;
using Xunit;

namespace Tests
{
    public class ApplicationSettingsTests
    {
        static void Read()
        {
            // The file name is set before ApplicationSettings.Current is first read in this
            // domain, so that it loads this file.
            AppSettingsManager.ConfigFileName = (string)AppDomain.CurrentDomain.GetData("file");
            ApplicationSettings settings = ApplicationSettings.Current;
            // The result joins three values with "|", for example "True|False|my.desktop".
            AppDomain.CurrentDomain.SetData("read", settings.LoadLastDesktopAtStartup + "|" + settings.SimplifiedDesktopSupport + "|" + settings.LastDesktopFileName);
        }

        static void ReplaceAndSave()
        {
            AppSettingsManager.ConfigFileName = (string)AppDomain.CurrentDomain.GetData("file");
            AppSettingsManager.AppSettings.Replace("LastDesktopFileName", "my.desktop", "other.desktop");
            // Gives "True|False": the replaced key counts as changed and an unknown key does not.
            // Save then writes the file.
            AppDomain.CurrentDomain.SetData("read", AppSettingsManager.AppSettings.HasSettingChanged("LastDesktopFileName") + "|" + AppSettingsManager.AppSettings.HasSettingChanged("NoSuchKey"));
            AppSettingsManager.AppSettings.Save();
        }

        // the settings are static, so each start gets its own domain
        static string Start(string file, CrossAppDomainDelegate call = null)
        {
            // The new domain gets the current setup information.
            AppDomain domain = AppDomain.CreateDomain("settings", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // Values cross with SetData and GetData because the callback runs in the other
                // domain and cannot share variables with this one.
                domain.SetData("file", file);
                domain.DoCallBack(call ?? Read);
                return (string)domain.GetData("read");
            }
            finally { AppDomain.Unload(domain); }
        }

        [Fact]
        public void SettingsComeFromConfigurationXmlAndDefaultsFillOnlyMissingKeys()
        {
            // A new folder for each run, so the first Start finds no file.
            string folder = Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N"));
            string file = Path.Combine(folder, "configuration.xml");

            // With no file, every key takes its default (True, True and an empty file name), and
            // the file is created.
            Assert.Equal("True|True|", Start(file));
            Assert.True(File.Exists(file));

            File.WriteAllText(file, "<configuration><appSettings><add key=\"SimplifiedDesktopSupport\" value=\"False\" />"
                + "<add key=\"LastDesktopFileName\" value=\"my.desktop\" /></appSettings></configuration>");
            // LoadLastDesktopAtStartup is absent from the written file and keeps its default True.
            // The two keys given override their defaults.
            Assert.Equal("True|False|my.desktop", Start(file));

            // a value replaced in a key is written by Save
            File.WriteAllText(file, "<configuration><appSettings><add key=\"LoadLastDesktopAtStartup\" value=\"True\" />"
                + "<add key=\"SimplifiedDesktopSupport\" value=\"False\" /><add key=\"LastDesktopFileName\" value=\"my.desktop\" /></appSettings></configuration>");
            // the replaced key reads as changed; a key set nowhere does not
            Assert.Equal("True|False", Start(file, ReplaceAndSave));
            // A fresh domain reads other.desktop, which shows that Save wrote the replaced value.
            Assert.Equal("True|False|other.desktop", Start(file));
        }
    }
}
