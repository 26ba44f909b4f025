/*
 * Turns launching at user logon on or off, and picks the mechanism by how the program was
 * deployed. The public static entry points each build a short-lived instance and branch on
 * ApplicationDeployment.IsNetworkDeployed. Network-deployed (ClickOnce) installs copy or delete an
 * .appref-ms shortcut in the user's Startup folder. Other installs write or remove a value, named
 * by the short product name, under the current user's Run registry key. Each path returns false
 * only when its precondition is missing (the registry key, or the shortcut beside the executable);
 * registry and file-system exceptions are not caught.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;
using System.Deployment.Application;

namespace Shuriken.Core
{
    public class AutoStart
    {
        public static bool EnableAutoStart()
        {
            return ChangeAutoStart(true);
        }
        public static bool DisableAutoStart()
        {
            return ChangeAutoStart(false);
        }
        private static bool ChangeAutoStart(bool enable)
        {
            AutoStart autoStart = new AutoStart();
            // The deployment check runs on every call, so the same build can take either branch
            // depending on how it was installed.
            if (autoStart.ClickOnceDeployment)
            {
                return enable ? autoStart.EnableClickOnceAutoStart() : autoStart.DisableClickOnceAutoStart();
            }
            else
            {
                return enable ? autoStart.EnableXCOPYAutoStart() : autoStart.DisableXCOPYAutoStart();
            }
        }
        bool ClickOnceDeployment
        {
            get
            {
                return ApplicationDeployment.IsNetworkDeployed;
            }
        }

        /// <summary>
        /// This path is relative to HKEY_CURRENT_USER; the shell starts each value's command at
        /// logon, so the value's data must be the full executable path.
        /// </summary>
        private string m_AutoStartRegistryKey = @"Software\Microsoft\Windows\CurrentVersion\Run";
        bool EnableXCOPYAutoStart()
        {
            string productName = ApplicationEnvironment.ProductNameShort;
            string productPath = ApplicationEnvironment.ExecutablePath;
            bool writableRegKey = true;
            bool retVal = true;
            // OpenSubKey returns null when the key does not exist, and that case is reported as
            // false instead of creating the key.
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(m_AutoStartRegistryKey, writableRegKey))
            {
                if (rk != null)
                {
                    // SetValue overwrites any existing value of the same name, so enabling twice
                    // leaves a single entry.
                    rk.SetValue(productName, productPath, RegistryValueKind.String);
                }
                else
                {
                    retVal = false;
                }
            }
            return retVal;
        }
        bool DisableXCOPYAutoStart()
        {
            string productName = ApplicationEnvironment.ProductNameShort;
            bool writableRegKey = true;
            bool retVal = true;

            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(m_AutoStartRegistryKey, writableRegKey))
            {
                if (rk != null)
                {
                    // The value is checked first because DeleteValue with a name that does not
                    // exist throws, so disabling when never enabled still returns true.
                    object existingValue = rk.GetValue(productName);
                    if (existingValue != null)
                    {
                        rk.DeleteValue(productName);

                    }
                }
                else
                {
                    retVal = false;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Skips the deployment check and always uses the Startup-folder shortcut, even for
        /// installs that are not network-deployed.
        /// </summary>
        public static bool ChangeClickOnceAutoStart(bool enable)
        {
            AutoStart autoStart = new AutoStart();
            return enable ? autoStart.EnableClickOnceAutoStart() : autoStart.DisableClickOnceAutoStart();
        }
        bool EnableClickOnceAutoStart()
        {
            string appFile = ApplicationEnvironment.ProductNameShort + ".appref-ms";
            string autoStartLink = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), appFile);
            // The shortcut is expected beside the executable; if it is absent nothing is copied to
            // Startup and false is returned.
            string appLink = Path.Combine(Path.GetDirectoryName(ApplicationEnvironment.ExecutablePath), appFile);
            if (!File.Exists(appLink))
            {
                return false;
            }
            // Overwrite is true so re-enabling replaces an older shortcut instead of throwing.
            File.Copy(appLink, autoStartLink, true);
            return true;
        }
        bool DisableClickOnceAutoStart()
        {
            string appFile = ApplicationEnvironment.ProductNameShort + ".appref-ms";
            string autoStartLink = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), appFile);
            if(File.Exists(autoStartLink))
            {
                File.Delete(autoStartLink);
            }
            // True is returned whether or not a shortcut existed to delete.
            return true;
        }

    }
}
