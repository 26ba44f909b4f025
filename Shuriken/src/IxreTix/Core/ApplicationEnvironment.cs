using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

using Shuriken.Core.Utils;

namespace Shuriken.Core
{
    /// <summary>
    /// Provides static access to the environment in which your application (domain) is running 
    /// including context information that might be of use to developers while debugging their 
    /// application. 
    /// </summary>
    public class ApplicationEnvironment
    {
        private static string m_ProductName;
        private static string m_InstallationDirectory;
        private static string m_ProductNameShort = string.Empty;
        private static string m_ProductVersion;
        private static string m_ProductBuildNumber;
        private static string m_FileVersion;
        private static string m_mainExecutableName;
        private static string m_ApplicationDataDirectory;
        private static string m_ApplicationPluginDirectory;
        private static string m_LocalApplicationDataDirectory;
        private static string m_LogFilePath;
        private static ApplicationDiagnostics m_ApplicationDiagnostics;
        private static CorePreferences m_Preferences;

        /// <summary>
        /// Initializes application data and settings.
        /// </summary>
        public static void Initialize()
        {
            //
            // First we retrieve the base directory (root) of our 'Shuriken 
            // installation (default - Program Files\Shuriken)
            Assembly appMain = Assembly.GetCallingAssembly();
            // The paths and version come from the assembly that called Initialize, not from this
            // one, so Initialize must be called from the main executable.
            m_InstallationDirectory = Path.GetDirectoryName(appMain.Location);
            m_mainExecutableName = Path.GetFileName(appMain.Location);

            FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(appMain.Location);
            m_ProductName = fileVersion.ProductName;
            // Only the major and minor parts are kept. For example, a product version of
            // 0.4.2392.2322 gives "0.4", and the build part gives "2392".
            m_ProductVersion = string.Format("{0}.{1}", fileVersion.ProductMajorPart, fileVersion.ProductMinorPart);
            m_ProductBuildNumber = fileVersion.ProductBuildPart.ToString();
            m_FileVersion = fileVersion.FileVersion.ToString();

            // The folder name is the ProductName read from the file version info. If that resource
            // is empty, the files go straight into the roaming AppData root.
            m_ApplicationDataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProductName);
            if (!Directory.Exists(m_ApplicationDataDirectory))
            {
                Directory.CreateDirectory(m_ApplicationDataDirectory);
            }
            m_LocalApplicationDataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), ProductName);
            if (!Directory.Exists(m_LocalApplicationDataDirectory))
            {
                Directory.CreateDirectory(m_LocalApplicationDataDirectory);
            }

            // The plugin folder sits beside the application base directory, not in AppData.
            // Creating it there can fail when that directory is read-only.
            m_ApplicationPluginDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "plugins");
            if (!Directory.Exists(m_ApplicationPluginDirectory))
            {
                Directory.CreateDirectory(m_ApplicationPluginDirectory);
            }
            
            // This must run after m_LocalApplicationDataDirectory is set, because the log path is
            // built from it.
            InitializeLogFilePath();
            m_ApplicationDiagnostics = new ApplicationDiagnostics(m_LogFilePath);
        }

        /// <summary>
        /// Initializes Log file path.
        /// </summary>
        private static void InitializeLogFilePath()
        {
            m_LogFilePath = m_LocalApplicationDataDirectory;
            // The log file lives in local AppData and is named after the product. For example, a
            // ProductName of "Shuriken" gives "<LocalAppData>\Shuriken\Shuriken.log".
            m_LogFilePath = Path.Combine(m_LogFilePath, string.Format("{0}.log", m_ProductName));
        }

        /// <summary>
        /// Appliction name
        /// </summary>
        public static string ProductName
        {
            get { return m_ProductName; }
        }

        /// <summary>
        /// Appliction short name.
        /// </summary>
        public static string ProductNameShort
        {
            get { return m_ProductNameShort; }
            set { m_ProductNameShort = value; }
        }

        /// <summary>
        /// Appliction Major and Minor version numbers.
        /// </summary>
        public static string ProductVersion
        {
            get { return m_ProductVersion; }
        }

        /// <summary>
        /// Build number.
        /// </summary>
        public static string ProductBuildNumber
        {
            get { return m_ProductBuildNumber; }
        }

        /// <summary>
        /// Product Version like 0.4.2392.2322 (MAJOR.MINOR.BUILD.REV)
        /// </summary>
        public static string FileVersion
        {
            get { return m_FileVersion; }
        }

        /// <summary>
        /// App Data Directory - Shuriken Program Data folder
        /// </summary>
        public static string ApplicationDataDirectory
        {
            get { return m_ApplicationDataDirectory; }
        }

        /// <summary>
        /// Local Application Data path
        /// </summary>
        public static string LocalApplicationDataDirectory
        {
            get { return m_LocalApplicationDataDirectory; }
        }

        /// <summary>
        /// Plugin directory path
        /// </summary>
        public static string ApplicationPluginDirectory
        {
            get { return m_ApplicationPluginDirectory; }
        }

        /// <summary>
        /// Path for the Shuriken executable
        /// </summary>
        public static string ExecutablePath
        {
            get { return Application.ExecutablePath; }
        }

        /// <summary>
        /// Log Message file path
        /// </summary>
        public static string LogFilePath
        {
            get { return m_LogFilePath; }
        }

        /// <summary>
        /// Application diagnostics object for output of 
        /// system information.
        /// </summary>
        public static ApplicationDiagnostics Diagnostics
        {
            get { return m_ApplicationDiagnostics; }
        }

        #region Settings

        /// <summary>
        /// Access the Shuriken Settings object
        /// </summary>
        internal static Properties.Settings Settings
        {
            get { return Properties.Settings.Default; }
        }
       
        /// <summary>
        /// Core Preferences object to access Preferences.
        /// </summary>
        public static CorePreferences Preferences
        {
            get 
            {
                // The preferences object is created lazily on first access. The check is not
                // synchronized, so the first access should happen on one thread.
                if(m_Preferences == null)
                {
                    m_Preferences = new CorePreferences();
                }
                return m_Preferences;
            }
        }

        #endregion
    }
}
