/*
 * Stores typed preference values in one XML properties file under the local application data
 * directory, prefixing each key with a fixed root and the preference name given to the
 * constructor. Both accessors build the key path, load the file on first use, and then delegate to
 * the loaded backend, which is kept for later calls.
 */
using System;
using System.Windows;
using Ascend;
using System.Deployment.Application;

namespace Shuriken.Core.Preferences
{ 
    public class ConfigPreferencesBackend : IPreferencesBackend
    {
        /// <summary>
        /// Middle part of every key path, fixed for the lifetime of the instance.
        /// </summary>
        private string preferenceName;
        /// <summary>
        /// Null until the first get or set; CheckIfBackendLoaded fills it and later calls reuse it.
        /// </summary>
        private XmlPropertiesBackend backend;
        private string config_root = "Shuriken";

        public ConfigPreferencesBackend(string prefName)
        {
            this.preferenceName = prefName;
        }

        /// <summary>
        /// Joins the root, preference name and key with dots; for preference name "Window" and key
        /// "Left" the path is "Shuriken.Window.Left".
        /// </summary>
        public string MakeKeyPath(string key)
        {
            return string.Format("{0}.{1}.{2}",
                                 config_root,
                                 preferenceName,
                                 key);
        }

        /// <summary>
        /// Returns false instead of throwing when the backend, or loading it, raises an exception.
        /// </summary>
        public bool TryGet<T>(string key, out T value)
        {
            bool retVal = true;
            // Set before the try so the out parameter holds default(T) if loading throws before
            // the backend assigns it.
            value = default(T);

            string keyPath = MakeKeyPath(key);

            try
            {
                CheckIfBackendLoaded();
                retVal = backend.TryGet<T>(keyPath, out value);
            }
            catch (Exception)
            {
                retVal = false;
            }

            return retVal;

        }

        public bool TrySet<T>(string key, T value)
        {
            bool retVal = true;

            string keyPath = MakeKeyPath(key);

            try
            {
                CheckIfBackendLoaded();

                retVal = this.backend.TrySet<T>(keyPath, value);

                // Each set writes the whole file right away, so values persist without a separate
                // save step. A value the backend refused leaves the file as it is.
                if (retVal)
                {
                    backend.Save(ConfigurationFileName);
                }
            }
            catch (Exception)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// If Load returns null, an empty backend is used so a later set can still write the file.
        /// An exception from Load reaches the caller's catch and leaves backend null, so the next
        /// call tries to load again.
        /// </summary>
        private void CheckIfBackendLoaded()
        {
            if (backend == null)
            {
                backend = XmlPropertiesBackend.Load(ConfigurationFileName);
            }

            if (backend == null)
            {
                backend = new XmlPropertiesBackend();
            }
        }

        string ConfigurationFileName
        {
            get
            {
                // Built by plain concatenation with a backslash separator.
                return ApplicationEnvironment.LocalApplicationDataDirectory + @"\props.xml";
            }
        }
    }
}
