/*
 * Holds the BarChart account and connection settings, grouped by category and described through
 * ComponentModel attributes so a property editor can show them. Login and Password are required,
 * and PropertiesAreComplete checks only those two. Port is entered as text but stored as an
 * unsigned 16-bit number, with 0 meaning blank, and GetPort hands that raw number to callers.
 */
using System;
using System.ComponentModel;
using talmeZa;
using talmeZa.Data;
using talmeZa.Data.Providers;

namespace DataProviders.BarChart
{
    class BarChartDataProviderGlobalProperties : DataProviderGlobalProperties
    {   
        /// <summary>
        /// 0 is the "not set" value; the Port getter shows it as an empty string.
        /// </summary>
        private ushort _Port = 0;
        private string _Username = "";
        private string _Password = "";
        private string _Server = "";

        public BarChartDataProviderGlobalProperties()
        { }

        /// <summary>
        /// BarChart connection login.
        /// </summary>
        [CategoryAttribute("Account")]
        [System.ComponentModel.DescriptionAttribute("BarChart Account Username")]    
        public string Login
        {
            get { return _Username; }
            set { _Username = value; }
        }

        /// <summary>
        /// BarChart connection password.
        /// </summary>
        [CategoryAttribute("Account")]
        [PasswordPropertyText(true)]
        [System.ComponentModel.DescriptionAttribute("BarChart Account Password")]
        public string Password
        {
        	get { return _Password; }
        	set { _Password = value; }
        }

        /// <summary>
        /// Server and Port are optional, so leaving them blank still counts as complete.
        /// </summary>
        public override bool PropertiesAreComplete
        {
            get
            {
                return !String.IsNullOrEmpty(Login) && !String.IsNullOrEmpty(Password);
            }
        }

        /// <summary>
        /// BarChart connection server name.
        /// </summary>
        [CategoryAttribute("Connection [Optional]")]
        [System.ComponentModel.DescriptionAttribute("Server name or IP address of the BarChart server. Leave blank to connect to default server.")]
        public string Server
        {
            get { return _Server; }
            set { _Server = value; }
        }

        /// <summary>
        /// BarChart port.
        /// </summary>
        [CategoryAttribute("Connection [Optional]"),
         System.ComponentModel.DescriptionAttribute("BarChart Port. Leave blank to connect using default port.")]
        public string Port
        {
            get
            {
                // Because _Port is unsigned, "<= 0" only matches 0; e.g. 0 gives "" and 8080 gives
                // "8080".
                return _Port <= 0 ? "" : _Port.ToString();
            }
            set
            {
                // Whitespace-only text clears the port back to 0 rather than failing.
                if (String.IsNullOrEmpty(value.Trim()))
                {
                    _Port = 0;
                    return;
                }

                ushort port;
                // Non-numeric text, values above 65535 and "0" all fall through to the exception;
                // e.g. "70000", "abc" and "0" throw, while "443" is stored.
                if (ushort.TryParse(value, out port) && port > 0)
                {
                    _Port = port;
                    return;
                }

                throw new Exception("Posrt must be > 0 or blank");
            }
        }

        /// <summary>
        /// Gets the BarChart port.
        /// </summary>
        /// <returns>Port number as <see cref="UInt16"/>.  Blank is returned as 0.</returns>
        public UInt16 GetPort()
        {
            return _Port;
        }
    }
}
