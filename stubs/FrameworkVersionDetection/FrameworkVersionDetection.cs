// Stand-in for Campari.Software.FrameworkVersionDetection (outside code no registry serves),
// written from its one caller, drameNoApp.Main. It reads what a .NET Framework setup writes to
// the registry: HKLM\SOFTWARE\Microsoft\NET Framework Setup\NDP\<version>, values Install and SP.
using Microsoft.Win32;

namespace Campari.Software
{
    /// <summary>The framework versions the caller asks about.</summary>
    public enum FrameworkVersion
    {
        Fx35
    }

    public static class FrameworkVersionDetection
    {
        private static RegistryKey OpenSetupKey(FrameworkVersion version)
        {
            string name;
            switch (version)
            {
                case FrameworkVersion.Fx35: name = "v3.5"; break;
                default: return null;
            }
            return Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\" + name);
        }

        private static int? ReadValue(FrameworkVersion version, string valueName)
        {
            using (RegistryKey key = OpenSetupKey(version))
            {
                object value = key?.GetValue(valueName);
                return value == null ? (int?)null : System.Convert.ToInt32(value);
            }
        }

        /// <summary>True when the setup key of that version holds Install = 1.</summary>
        public static bool IsInstalled(FrameworkVersion version)
        {
            return ReadValue(version, "Install") == 1;
        }

        /// <summary>The SP value of that version's setup key; -1 when the version is not installed or
        /// records no service pack level.</summary>
        public static int GetServicePackLevel(FrameworkVersion version)
        {
            if (!IsInstalled(version))
                return -1;
            return ReadValue(version, "SP") ?? -1;
        }
    }
}
