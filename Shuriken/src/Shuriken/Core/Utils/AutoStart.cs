/*
 * Turns starting at user logon on or off by one of two routes, chosen by whether the application
 * runs as a ClickOnce network deployment. Other installs write or remove a value under the current
 * user's Run registry key. ClickOnce installs copy or delete the .appref-ms shortcut in the user's
 * Startup folder. The static entry points create a throwaway instance because the registry path is
 * an instance field.
 */
using Ascend;
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Deployment.Application;

namespace Shuriken.Core.Utils
{
    public class AutoStart
    {
        private string m_AutoStartRegistryKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        public static bool EnableAutoStart()
        {
            return ChangeAutoStart(true);
        }

        public static bool DisableAutoStart()
        {
            return ChangeAutoStart(false);
        }

        /// <summary>
        /// Returns the result of the chosen route. Exceptions from the registry or file calls are
        /// not caught here and reach the caller.
        /// </summary>
        private static bool ChangeAutoStart(bool enable)
        {
            AutoStart autostartUtil = new AutoStart();
            if (autostartUtil.ClickOnceDeployment)
            {
                if (!enable)
                {
                    return autostartUtil.DisableClickOnceAutoStart();
                }
                else
                {
                    return autostartUtil.EnableClickOnceAutoStart();
                }
            }
            else
            {
                if (!enable)
                {
                    return autostartUtil.DisableXCOPYAutoStart();
                }
                else
                {
                    return autostartUtil.EnableXCOPYAutoStart();
                }
            }
        }


        /*
         * Checks if the application is effectively being deployed via ClickOnce.
         */
        private bool ClickOnceDeployment
        {
            get
            {
                return ApplicationDeployment.IsNetworkDeployed;
            }
        }
        #region XCOPY AutoStart
        /// <summary>
        /// Stores the executable path under the product's short name, replacing any earlier value.
        /// Returns false only when the Run key cannot be opened for writing under the current user.
        /// </summary>
        private bool EnableXCOPYAutoStart()
        {
            string startupKey = ApplicationEnvironment.ProductNameShort;
            string execPath = ApplicationEnvironment.ExecutablePath;

            bool success = true;
            const bool writableRegKey = true;

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(m_AutoStartRegistryKey, writableRegKey))
            {

                if (key != null)
                {
                    key.SetValue(startupKey, execPath, RegistryValueKind.String);
                }
                else
                {
                    success = false;
                }
            }
            return success;
        }

        /// <summary>
        /// Deleting is skipped when no value exists, and that still counts as success. The result
        /// is false only when the Run key itself cannot be opened.
        /// </summary>
        private bool DisableXCOPYAutoStart()
        {
            string startupKey = ApplicationEnvironment.ProductNameShort;

            bool success = true;
            const bool writableRegKey = true;

            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(m_AutoStartRegistryKey, writableRegKey))
            {

                if (key != null)
                {
                    object value = key.GetValue(startupKey);

                    if (value != null)
                    {
                        key.DeleteValue(startupKey);
                    }
                }
                else
                {
                    success = false;
                }
            }
            return success;
        }
        #endregion
        #region ClickOnce AutoStart
        /// <summary>
        /// Unlike EnableAutoStart and DisableAutoStart, this skips the deployment check and always
        /// uses the Startup folder shortcut route.
        /// </summary>
        public static bool ChangeClickOnceAutoStart(bool enable)
        {
            AutoStart autostartUtil = new AutoStart();
            if (!enable)
            {
                return autostartUtil.DisableClickOnceAutoStart();
            }
            else
            {
                return autostartUtil.EnableClickOnceAutoStart();
            }
        }

        /// <summary>
        /// Copies the shortcut found next to the executable into Startup, overwriting any existing
        /// copy. Returns false and leaves Startup unchanged when that source shortcut is absent.
        /// </summary>
        private bool EnableClickOnceAutoStart()
        {
            string fileName = ApplicationEnvironment.ProductNameShort + ".appref-ms";
            string startupPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), fileName);
            string execPath = Path.Combine(Path.GetDirectoryName(ApplicationEnvironment.ExecutablePath), fileName);

            if (!File.Exists(execPath))
            {
                return false;
            }
            else
            {
                File.Copy(execPath, startupPath, true);
            }
            return true;
        }

        /// <summary>
        /// Returns true whether or not a shortcut was present, so disabling twice in a row still
        /// succeeds.
        /// </summary>
        private bool DisableClickOnceAutoStart()
        {
            string fileName = ApplicationEnvironment.ProductNameShort + ".appref-ms";
            string startupPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), fileName);

            if (File.Exists(startupPath))
            {
                File.Delete(startupPath);
            }
            return true;
        }
        #endregion
    }
}
