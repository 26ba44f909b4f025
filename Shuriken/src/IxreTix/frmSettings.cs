using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Shuriken.Core;
using Shuriken.Core.Store;
using Shuriken.Core.Utils;

namespace Shuriken
{
    /// <summary>
    /// Dialog to edit the general preferences and to enable or disable the stores.
    /// </summary>
    public partial class frmSettings : Form
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public frmSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the store list grouped by category and shows the current preferences.
        /// </summary>
        private void frmSettings_Load(object sender, EventArgs e)
        {
            // The list is rebuilt from StoreManager on every load, so the item order matches
            // StoreList; btnAccept_Click relies on this to map each row back to its store by
            // index.
            ListViewGroup group;
            Dictionary<string, ListViewGroup> groups = new Dictionary<string, ListViewGroup>();
            // Clearing removes the sample rows and groups the designer adds, so only real stores
            // are shown.
            listViewStore.Items.Clear();
            listViewStore.Groups.Clear();
            string status;
            ListViewItem item;
            foreach (IStore store in StoreManager.GetDefaultInstance().StoreList)
            {
                // Groups are keyed by StoreCategory, and stores with the same category share one
                // group, which is created on first use.
                if (groups.ContainsKey(store.StoreCategory))
                {
                    group = groups[store.StoreCategory];
                }
                else
                {
                    group = new ListViewGroup(store.StoreCategory, store.StoreCategory);
                    groups.Add(store.StoreCategory, group);
                    listViewStore.Groups.Add(group);
                }
                status = store.StoreEnabled ? "Enabled" : "Disabled";
                item = new ListViewItem(new string[] { store.StoreName, store.Count.ToString(), status }, -1);
                // The Tag holds the pending enabled state, so double-click toggles change nothing
                // until Save writes them back to the stores.
                item.Tag = store.StoreEnabled;
                item.Group = group;
                listViewStore.Items.Add(item);
            }
            hotkeyEditor1.Shortcut = ApplicationEnvironment.Preferences.HotKey;
            // The global hotkey is released while the dialog is open, so that pressing it here
            // reaches the editor box. Save, Cancel and the close box call AcquireHotkeyAgain or
            // RegisterFormHotkey to take it back.
            Hotkey.ReleaseHotkeyTemporarily();
            checkAutoStart.Checked = ApplicationEnvironment.Preferences.AutoStart;
        }

        /// <summary>
        /// Applies the store states, the hotkey and the autostart option and saves the settings.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            bool success;
            List<IStore> stores = StoreManager.GetDefaultInstance().StoreList;
            // Row i is mapped to stores[i], which holds only while the store list keeps the order
            // and count it had at load.
            for (int i = 0; i < stores.Count; i++)
            {
                IStore store = stores[i];
                store.StoreEnabled = (bool)listViewStore.Items[i].Tag;
            }

            if (!ApplicationEnvironment.Preferences.HotKey.Equals(hotkeyEditor1.Shortcut))
            {
                // The old key is kept so it can be restored if registering the new one throws.
                m_Hotkey = ApplicationEnvironment.Preferences.HotKey;
                ApplicationEnvironment.Preferences.HotKey = hotkeyEditor1.Shortcut;
                try
                {
                    success = Hotkey.RegisterFormHotkey(hotkeyEditor1.Shortcut);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("There were problems registering the changes you made. " + ex.Message + "!");
                    ApplicationEnvironment.Preferences.HotKey = m_Hotkey;
                    Hotkey.AcquireHotkeyAgain();
                }
            }
            else
            {
                Hotkey.AcquireHotkeyAgain();
            }

            // The preference changes only when the registry or startup change reports success, so
            // a failed toggle leaves the stored value as it was.
            if (checkAutoStart.Checked != ApplicationEnvironment.Preferences.AutoStart)
            {
                success = false;
                if (checkAutoStart.Checked)
                {
                    success = AutoStart.EnableAutoStart();
                }
                else
                {
                    success = AutoStart.DisableAutoStart();
                }
                if (success)
                {
                    ApplicationEnvironment.Preferences.AutoStart = checkAutoStart.Checked;
                }
            }
            ApplicationEnvironment.Settings.Save();
        }

        /// <summary>
        /// Takes the hotkey back without changes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Hotkey.AcquireHotkeyAgain();
        }

        /// <summary>
        /// Closing by the window's close box takes the hotkey back as Cancel does.
        /// </summary>
        private void frmSettings_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                Hotkey.AcquireHotkeyAgain();
            }
        }

        /// <summary>
        /// Toggles the enabled state of the selected store.
        /// </summary>
        private void listViewStore_DoubleClick(object sender, EventArgs e)
        {
            if (listViewStore.SelectedIndices.Count == 1)
            {
                int index = listViewStore.SelectedIndices[0];
                ListViewItem item = listViewStore.Items[index];
                bool enabled = !(bool)listViewStore.Items[index].Tag;
                item.Tag = enabled;
                item.SubItems[2].Text = enabled ? "Enabled" : "Disabled";
            }
        }
    }
}
