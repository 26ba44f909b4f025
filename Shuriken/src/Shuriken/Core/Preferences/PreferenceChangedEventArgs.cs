/*
 * Holds the key of a changed preference, set once by the constructor and afterwards only readable
 * through the Key property.
 */
using System;

namespace Shuriken.Core.Preferences
{
    /// <summary>
    /// Names the preference that changed.
    /// </summary>
    public class PreferenceChangedEventArgs : EventArgs
    {
        private string m_Key;

        public PreferenceChangedEventArgs(string key)
        {
            m_Key = key;
        }

        public string Key
        {
            get { return m_Key; }
        }
    }
}
