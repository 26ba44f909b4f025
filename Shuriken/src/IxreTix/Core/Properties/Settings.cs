/*
 * Keeps three per-user boolean flags, each defaulting to true, stored through
 * ApplicationSettingsBase and read or written by key through its string indexer. One synchronized
 * instance, created once in a static field and exposed by Default, is the copy callers share. The
 * constructor hooks the change, saving and property-changed events to handlers whose bodies are
 * empty.
 */
namespace Shuriken.Core.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the new instance in a thread-safe wrapper, so reads and writes
        /// through Default from several threads are serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public Settings() {
            // All three handlers below have empty bodies, so a change or save goes through
            // unaltered and the CancelEventArgs passed on saving is never cancelled.
            this.SettingChanging += new global::System.Configuration.SettingChangingEventHandler(this.SettingChangingEventHandler);
            this.SettingsSaving += new global::System.Configuration.SettingsSavingEventHandler(this.SettingsSavingEventHandler);
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.SettingPropertyChanged);
        }

        void SettingPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {}
        
        void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {}
        
        void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {}

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool StartMenuStoreEnabled {
            get {
                // The key must match the property name, because ApplicationSettingsBase finds the
                // setting by that name; the cast assumes a bool is stored. A user who never saved
                // a value reads true from the DefaultSettingValue attribute.
                return ((bool)(this["StartMenuStoreEnabled"]));
            }
            set {
                this["StartMenuStoreEnabled"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ControlPanelStoreEnabled {
            get {
                // Same pattern as above: looked up by property name, cast to bool, true until the
                // user stores otherwise.
                return ((bool)(this["ControlPanelStoreEnabled"]));
            }
            set {
                this["ControlPanelStoreEnabled"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FavoritesStoreEnabled {
            get {
                // Same pattern as above: looked up by property name, cast to bool, true until the
                // user stores otherwise.
                return ((bool)(this["FavoritesStoreEnabled"]));
            }
            set {
                this["FavoritesStoreEnabled"] = value;
            }
        }
    }
}
