using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Shuriken.Core;
using Shuriken.Core.Utils;
using Shuriken.Core.Store;
using Shuriken.Core.UI.Controls;


namespace Shuriken
{
    public partial class frmSettings : Form
    {
        /// <summary>
        /// Holds the previous hotkey so it can be restored when registering the new one fails.
        /// </summary>
        private Keys m_Hotkey;

        public frmSettings()
        {
            InitializeComponent();
            this.Text = ApplicationEnvironment.ProductNameShort +
                        " Settings";
        }

        private void frmSettings_Load(object sender, EventArgs e)
        {
            ListViewGroup group;
            Dictionary<string, ListViewGroup> groups = new Dictionary<string, ListViewGroup>();

            //Clear items from list view
            listViewStore.Items.Clear();
            listViewStore.Groups.Clear();

            //Set up stores
            foreach (IStore item in StoreManager.GetDefaultInstance().StoreList)
            {
                //Create foreach category a list item
                if (groups.ContainsKey(item.StoreCategory))
                {
                    group = groups[item.StoreCategory];
                }
                else
                {
                    group = new ListViewGroup(item.StoreCategory, item.StoreCategory);
                    groups.Add(item.StoreCategory, group);
                    listViewStore.Groups.Add(group);
                }

                string status = item.StoreEnabled ? "Enabled" : "Disabled";

                ListViewItem listitem = new ListViewItem(new string[] { item.StoreName, item.Count.ToString(), status },-1);
                // Tag holds the pending enabled state; it is written back to the stores only on
                // Save.
                listitem.Tag = item.StoreEnabled;
                listitem.Group = group;
                listViewStore.Items.Add(listitem);                
            }

            //Stops the hotkey to get in the way when editing it.
            hotkeyEditor1.Shortcut = ApplicationEnvironment.Preferences.HotKey;
            // Releases the global hotkey while the dialog is open; Save, Cancel and the close box
            // acquire it again.
            Hotkey.ReleaseHotkeyTemporarily();
            checkAutoStart.Checked = ApplicationEnvironment.Preferences.AutoStart;
        }

        /// <summary>
        /// Write back preferences
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            bool done;

            //Set up stores according to settings
            List<IStore> storelist = StoreManager.GetDefaultInstance().StoreList;
            // Relies on list view items being in the same order as StoreList, as they were added
            // on load; grouping changes only the display.
            for(int i = 0; i < storelist.Count;i++)
            {
                IStore item = storelist[i];
                item.StoreEnabled = (bool)this.listViewStore.Items[i].Tag;
            }

            if (ApplicationEnvironment.Preferences.HotKey.Equals(this.hotkeyEditor1.Shortcut) == false)
            {
                m_Hotkey = ApplicationEnvironment.Preferences.HotKey;
                // The preference is changed before registering, so the catch below must put the
                // old value back.
                ApplicationEnvironment.Preferences.HotKey = this.hotkeyEditor1.Shortcut;

                try
                {
                    done = Hotkey.RegisterFormHotkey(this.hotkeyEditor1.Shortcut);
                }
                catch (Exception exc)
                {
                    //Registration failed!
                    MessageBox.Show("There were problems registering the changes you made. " + exc.Message + "!");

                    //Register back the old hotkey if new failed
                    ApplicationEnvironment.Preferences.HotKey = m_Hotkey;
                    // Re-registers the old hotkey, which was released when the dialog loaded.
                    Hotkey.AcquireHotkeyAgain();
                }
            }
            else
            {
                //Register back the old hotkey including the framework wide one
                Hotkey.AcquireHotkeyAgain();
            }

            if (checkAutoStart.Checked != ApplicationEnvironment.Preferences.AutoStart)
            {
                done = false;
                //Autostart preference changed! Write it ?
                if (checkAutoStart.Checked)
                {
                    done = AutoStart.EnableAutoStart();
                }
                else
                {
                    done = AutoStart.DisableAutoStart();
                }

                // The preference is stored only when the autostart change succeeded, so it matches
                // the real state.
                if (done)
                    ApplicationEnvironment.Preferences.AutoStart = checkAutoStart.Checked;
            }
        }

        /// <summary>
        /// Registers back the main menu hotkey
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            //Register back the old hotkey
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

        private void listViewStore_DoubleClick(object sender, EventArgs e)
        {
            if (listViewStore.SelectedIndices.Count == 1)
            {
                int selectedindex = listViewStore.SelectedIndices[0];
                ListViewItem item = listViewStore.Items[selectedindex];
                // Flips the pending state of the single selected row and its Status text; nothing
                // is applied until Save.
                bool status = !(bool)listViewStore.Items[selectedindex].Tag;
                item.Tag = status;
                item.SubItems[2].Text = status ? "Enabled" : "Disabled";
            }
        }
    }
}
