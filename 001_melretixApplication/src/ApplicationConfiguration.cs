/*
 * Holds the program's fixed settings and resolves its data directories once, in the static
 * constructor, on first use of the class. The constructor picks one of three layouts: per-user
 * folders by default, or the executable's own folder when a "portable" marker file sits beside it,
 * or a "Data" folder two levels above it when a "portableapps" marker exists. Path properties
 * built on BaseDirectory (templates, desktops, plug-ins, sounds) follow whichever layout was
 * chosen. Help, resources and the initial desktop stay tied to the executable folder. The
 * remaining members are version numbers, branding strings switched by WhiteLabel and serialization
 * format bounds.
 */
using System;
using System.IO;

namespace melretix.Application
{
    public sealed class ApplicationConfiguration
    {
        public static int ApplicationVersion = 35;

        /// <summary>
        /// Both versions are assigned only in the static constructor and exposed read-only through
        /// the properties below.
        /// </summary>
        private static Version _InternalApplicationVersion;
        private static Version _PublicApplicationVersion;

        // This contains the dynamic 'base' path for the application
        private static string _BaseDirectory;
        private static string _CurrentVersionBaseDirectory;

        /// <summary>
        /// Order matters here: the internal version must be set before the per-version path is
        /// built, because that path calls ToString on it and a null there would fail type
        /// initialization.
        /// </summary>
        static ApplicationConfiguration()
        {
            _InternalApplicationVersion = new Version(2, 0);
            _PublicApplicationVersion = new Version(5, 0);

            _BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            _CurrentVersionBaseDirectory = AppDomain.CurrentDomain.BaseDirectory;

            // By default, shared data goes under the user's documents folder. Per-version data
            // goes under the roaming application-data folder with a version segment, so Version(2,
            // 0) gives a path ending in "\2.0\".
            _BaseDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\NeedForTrade\Studio Lite\";
            _CurrentVersionBaseDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\NeedForTrade\Studio Lite\" + InternalApplicationVersion.ToString() + @"\";

            // The "portable" marker is checked first, so if both marker files exist the all-in-one
            // layout wins and the other check never runs.
            if (IsForcedAllInOneFolder)
            {
                // hard configuration - we are working from our application directory
                _CurrentVersionBaseDirectory = _BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            }
            else
            {
                // Example: with the executable in "X:\P\App\Name\", GetParent on that
                // trailing-separator path yields "X:\P\App\Name". Two more Parent steps reach
                // "X:\P", so both directories become "X:\P\Data\".
                if (IsPortableAppsComFormat)
                {
                    // Assumes a portable layout, which has the app under "App\appname"
                    DirectoryInfo di = Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory);
                    string path = di.Parent.Parent.FullName + @"\Data\";
                    _CurrentVersionBaseDirectory = _BaseDirectory = path;
                }
            }
        }

        /// <summary>
        /// The private constructor blocks instances; every member is static.
        /// </summary>
        private ApplicationConfiguration()
        {
        }

        public static Version InternalApplicationVersion
        {
            get
            {
                return _InternalApplicationVersion;
            }
        }

        public static Version PublicApplicationVersion
        {
            get
            {
                return _PublicApplicationVersion;
            }
        }

        // This does not change
        // For registry saves we will use BaseDirectory in order to avoid version conflicts.
        public static string ApplicationBaseDirectory
        {
            get
            {
                // Reads the executable folder directly, so the marker-file layouts never change
                // this value.
                return AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        // This contains the 'base' path for the dynamic application data directories
        public static string BaseDirectory
        {
            get
            {
                return _BaseDirectory;
            }
        }

        public static string CurrentVersionBaseDirectory
        {
            get
            {
                return _CurrentVersionBaseDirectory;
            }
        }

        /// <summary>
        /// Ends with the platform's separator: images in it are opened by the native GDI+ library,
        /// which Mono's path mapping does not reach.
        /// </summary>
        public static string ResourcesDirectory
        {
            get
            {
                return (AppDomain.CurrentDomain.BaseDirectory + "Resources" + Path.DirectorySeparatorChar);
            }
        }

        public static string TemplatesDirectory
        {
            get
            {
                // Built on BaseDirectory, so templates move with the portable layouts, unlike
                // resources, which stay beside the executable.
                return (BaseDirectory + @"Templates\");
            }
        }

        public static string ApplicationManufacturer
        {
            get
            {
                return "TalriRa.com";
            }
        }

        //
        // Product name & branding
        //
        public static string ApplicationName
        {
            get
            {
                return "TalriRa Studio";
            }
        }

        public static string PublicApplicationName
        {
            get
            {
                // While WhiteLabel returns false, this and the company name always give the
                // default branding.
                return WhiteLabel ? WhiteLabelShortName : "TalriRa Studio Lite";
            }
        }

        public static string PublicCompanyName
        {
            get
            {
                return WhiteLabel ? WhiteLabelPublicCompanyName : "TalriRa";
            }
        }

        /// <summary>
        /// The single switch for partner branding: turning it on swaps the public names and hides
        /// the about dialog, start page, home page and start tutorials.
        /// </summary>
        public static bool WhiteLabel
        {
            get
            {
                return false;
            }
        }

        public static string WhiteLabelShortName
        {
            get
            {
                return "Sample Partner Group";
            }
        }

        public static string WhiteLabelFullName
        {
            get
            {
                return "Sample Partner Group Platform";
            }
        }

        public static string WhiteLabelPublicCompanyName
        {
            get
            {
                return "Sample Partner Group";
            }
        }

        public static bool ShowAboutDialog
        {
            get
            {
                return !WhiteLabel;
            }
        }

        public static bool ShowStartPage
        {
            get
            {
                return !WhiteLabel;
            }
        }

        public static bool ShowHomePage
        {
            get
            {
                return !WhiteLabel;
            }
        }

        public static bool ShowStartTutorials
        {
            get
            {
                return !WhiteLabel;
            }
        }

        //
        // Serialization & versioning
        //
        public static int WorkspaceFormatVersion
        {
            get
            {
                // Current workspace format number, 23; the minimum below, 2, is the oldest one
                // named as supported.
                return 23;
            }
        }

        public static int MinumumSupportedWorkspaceFormatVersion
        {
            get
            {
                return 2;
            }
        }

        public static int DesktopFormatVersion
        {
            get
            {
                // Desktop and layout formats are both at their first version, with current and
                // minimum equal.
                return 1;
            }
        }

        public static int MinumumSupportedDesktopFormatVersion
        {
            get
            {
                return 1;
            }
        }

        public static int LayoutFormatVersion
        {
            get
            {
                return 1;
            }
        }

        public static int MinumumSupportedLayoutFormatVersion
        {
            get
            {
                return 1;
            }
        }

        public static string HelpUrl
        {
            get
            {
                // Resolved from the executable folder, so the compiled help file is not moved by
                // the portable layouts.
                return ApplicationBaseDirectory + @"Help\TalriRa.chm";
            }
        }

        public static string HelpDefaultNamespace
        {
            get
            {
                return "TradingPlatform/HTML/";
            }
        }

        private static bool IsForcedAllInOneFolder
        {
            get
            {
                // The file system is checked on every read; in this class the check is only read
                // from the static constructor.
                return File.Exists(ApplicationBaseDirectory + "portable");
            }
        }

        private static bool IsPortableAppsComFormat
        {
            get
            {
                return File.Exists(ApplicationBaseDirectory + "portableapps");
            }
        }

        public static string InitialDefaultDesktopFileName
        {
            get
            {
                // This shipped desktop beside the executable differs from DefaultDesktopFileName,
                // which lives in the user's data directory.
                return ApplicationBaseDirectory + "_default.desktop";
            }
        }

        public static string DefaultDesktopFileName
        {
            get
            {
                return BaseDirectory + @"Desktops\default.desktop";
            }
        }

        public static string DefaultPlugInsPath
        {
            get
            {
                // These folder paths end with a backslash, so callers can append file names
                // directly.
                return BaseDirectory + @"PlugIns\";
            }
        }

        public static string DefaultSoundsPath
        {
            get
            {
                return BaseDirectory + @"Sounds\";
            }
        }
    }
}
