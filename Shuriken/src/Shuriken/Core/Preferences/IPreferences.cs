/*
 * Declares preference contracts: an indexer and typed Get with a fallback default, plus a backend
 * whose TryGet and TrySet report success as a bool.
 */
using Shuriken.Core.Utils;

namespace Shuriken.Core.Preferences
{
    public delegate void PreferenceChangedDelegate(object sender, PreferenceChangedEventArgs args);

    public interface IPreferences
    {
        object this[string key] { get; set; }
        T Get<T>(string key, T defaultValue);
        void Set<T>(string key, T value);
    }

    public interface IPreferencesBackend
    {
        bool TryGet<T>(string key, out T value);
        bool TrySet<T>(string key, T value);
    }
}
