using System.Windows.Forms;

using Shuriken.Core.Preferences;

namespace Shuriken.Core
{
    /// <summary>
    /// The program's own preferences, kept in props.xml through ConfigPreferencesBackend under
    /// "Shuriken.Core.&lt;key&gt;". A key that was never set reads as its default.
    /// </summary>
    public class CorePreferences : IPreferences
    {
        private IPreferencesBackend m_Backend = new ConfigPreferencesBackend("Core");

        public object this[string key]
        {
            get { return Get<object>(key, null); }
            set { Set<object>(key, value); }
        }

        public T Get<T>(string key, T defaultValue)
        {
            T value;
            if (m_Backend.TryGet<T>(key, out value))
            {
                return value;
            }
            return defaultValue;
        }

        public void Set<T>(string key, T value)
        {
            m_Backend.TrySet<T>(key, value);
        }

        #region Preferences

        /// <summary>
        /// The global hotkey that shows and hides the search window.
        /// </summary>
        public Keys HotKey
        {
            get { return Get<Keys>("HotKey", Keys.Control | Keys.Space); }
            set { Set<Keys>("HotKey", value); }
        }

        /// <summary>
        /// Start with the desktop session.
        /// </summary>
        public bool AutoStart
        {
            get { return Get<bool>("AutoStart", false); }
            set { Set<bool>("AutoStart", value); }
        }

        /// <summary>
        /// Minutes between two scans of the stores.
        /// </summary>
        public int StoreRefreshInterval
        {
            get { return Get<int>("StoreRefreshInterval", 10); }
            set { Set<int>("StoreRefreshInterval", value); }
        }

        #endregion
    }
}
